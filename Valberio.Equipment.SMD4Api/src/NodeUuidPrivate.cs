/*
 * Read/write counterpart of NodeUuid that sends the same SYS:UUID command. PrivateApi.Uuid uses it
 * both to read and to set the identifier.
 */
namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Device access to system device serial number
    /// </summary>
    internal class NodeUuidPrivate : NodeUuidReadWrite
    {
        public NodeUuidPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:UUID";

        public override int RegisterCount => throw new System.NotImplementedException();

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
