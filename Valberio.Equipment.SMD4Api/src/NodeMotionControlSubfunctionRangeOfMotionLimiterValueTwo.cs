/*
 * Floating-point read/write parameter sent as MCON:SF:ROML:2. It is the second range-of-motion
 * limiter value, paired with MCON:SF:ROML:1.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionRangeOfMotionLimiterValueTwo : NodeFloatReadWrite
    {
        public NodeMotionControlSubfunctionRangeOfMotionLimiterValueTwo(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:ROML:2";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
