/*
 * Command node on mnemonic MCON:NUDGE:RUN:NEG; the positive nudge node mirrors it.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeNudgeNegative: NodeParameterlessCommand
    {
        public NodeNudgeNegative(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "MCON:NUDGE:RUN:NEG";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
