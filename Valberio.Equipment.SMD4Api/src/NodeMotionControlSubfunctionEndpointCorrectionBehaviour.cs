/*
 * Reads and writes endpoint correction behaviour as a MotionControlSubfunctionBehaviourOption enum
 * on mnemonic MCON:SF:EPC.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlSubfunctionEndpointCorrectionBehaviour : NodeEnumReadWrite<MotionControlSubfunctionBehaviourOption>
    {
        public override string Mnemonic => "MCON:SF:EPC";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeMotionControlSubfunctionEndpointCorrectionBehaviour(ISendReceive coms) : base(coms) { }
    }
}
