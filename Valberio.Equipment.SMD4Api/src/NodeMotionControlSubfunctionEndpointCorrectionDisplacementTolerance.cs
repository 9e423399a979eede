/*
 * Floating-point endpoint correction tolerance on mnemonic MCON:SF:EPC:T, read and written through
 * NodeFloatReadWrite.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlSubfunctionEndpointCorrectionDisplacementTolerance : NodeFloatReadWrite
    {     
        public override string Mnemonic => "MCON:SF:EPC:T";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeMotionControlSubfunctionEndpointCorrectionDisplacementTolerance(ISendReceive coms) : base(coms) { }
    }
}
