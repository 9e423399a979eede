/*
 * Floating-point read/write parameter sent as MCON:SF:ROML:1. It is the first of the two
 * range-of-motion limiter values.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionRangeOfMotionLimiterValueOne : NodeFloatReadWrite
    {
        public NodeMotionControlSubfunctionRangeOfMotionLimiterValueOne(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:ROML:1";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
