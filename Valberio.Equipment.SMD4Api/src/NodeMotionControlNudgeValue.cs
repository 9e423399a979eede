/*
 * Floating-point nudge setting on mnemonic MCON:NUDGE:VALUE, handled by NodeFloatReadWrite.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlNudgeValue: NodeFloatReadWrite
    {
        public NodeMotionControlNudgeValue(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "MCON:NUDGE:VALUE";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
