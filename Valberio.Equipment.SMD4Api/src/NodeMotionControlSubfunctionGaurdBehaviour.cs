/*
 * Reads and writes the guard subfunction's behaviour as a MotionControlSubfunctionBehaviourOption
 * through MCON:SF:GUARD. The range-of-motion limiter node uses the same enum.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionGaurdBehaviour : NodeEnumReadWrite<MotionControlSubfunctionBehaviourOption>
    {
        public NodeMotionControlSubfunctionGaurdBehaviour(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:GUARD";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
