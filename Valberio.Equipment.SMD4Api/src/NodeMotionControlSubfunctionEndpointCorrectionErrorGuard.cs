/*
 * Boolean endpoint correction setting on mnemonic MCON:SF:EPC:EG, read and written via
 * NodeBoolReadWrite.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlSubfunctionEndpointCorrectionErrorGuard : NodeBoolReadWrite
    {
        public NodeMotionControlSubfunctionEndpointCorrectionErrorGuard(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "MCON:SF:EPC:EG";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
