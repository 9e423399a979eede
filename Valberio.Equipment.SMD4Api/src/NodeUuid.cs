/*
 * Read-only access to the device UUID through the SYS:UUID text command.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUuid : NodeUuidReadOnly
    {
        public NodeUuid(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:UUID";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
