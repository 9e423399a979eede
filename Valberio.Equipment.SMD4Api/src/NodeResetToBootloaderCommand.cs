/*
 * Parameterless command sent as "SYS:PROG". Reading its ModbusAddress throws
 * NotSupportedException, so any Modbus path that uses the address fails.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeResetToBootloaderCommand : NodeParameterlessCommandNoReply
    {
        public NodeResetToBootloaderCommand(ISendReceive coms) : base(coms)
        {

        }

        public override string Mnemonic => "SYS:PROG";

        public override int ModbusAddress => throw new System.NotSupportedException();
    }
}
