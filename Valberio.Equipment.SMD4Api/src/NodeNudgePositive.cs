/*
 * Command node on mnemonic MCON:NUDGE:RUN:POS; the negative nudge node mirrors it.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeNudgePositive: NodeParameterlessCommand
    {
        public NodeNudgePositive(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "MCON:NUDGE:RUN:POS";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
