/*
 * Parameterless command sent as "SYS:STOREPRIVATE" over text; over Modbus it sets coil 16 to true.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeStoreInternalCommand : NodeParameterlessCommand
    {
        public NodeStoreInternalCommand(ISendReceive coms) : base(coms)
        {

        }

        public override string Mnemonic => "SYS:STOREPRIVATE";
        public override int ModbusAddress => 16;
    }
}
