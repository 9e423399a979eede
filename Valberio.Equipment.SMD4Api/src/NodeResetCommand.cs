/*
 * Sends SYS:RESET as a parameterless command through NodeParameterlessCommandNoReply, whose name
 * indicates that no reply is awaited.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeResetCommand : NodeParameterlessCommandNoReply
    {
        public NodeResetCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:RESET";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
