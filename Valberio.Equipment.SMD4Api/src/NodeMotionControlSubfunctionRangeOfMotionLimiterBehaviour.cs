/*
 * Reads and writes the range-of-motion limiter's behaviour through MCON:SF:ROML. It uses the same
 * MotionControlSubfunctionBehaviourOption enum as the guard behaviour node.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionRangeOfMotionLimiterBehaviour : NodeEnumReadWrite<MotionControlSubfunctionBehaviourOption>
    {
        public NodeMotionControlSubfunctionRangeOfMotionLimiterBehaviour(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:ROML";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
