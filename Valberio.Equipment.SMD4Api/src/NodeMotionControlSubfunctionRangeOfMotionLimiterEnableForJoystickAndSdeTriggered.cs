/*
 * Boolean range-of-motion limiter setting on mnemonic MCON:SF:ROML:J, read and written through
 * NodeBoolReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlSubfunctionRangeOfMotionLimiterEnableForJoystickAndSdeTriggered : NodeBoolReadWrite
    {
        public NodeMotionControlSubfunctionRangeOfMotionLimiterEnableForJoystickAndSdeTriggered(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "MCON:SF:ROML:J";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
