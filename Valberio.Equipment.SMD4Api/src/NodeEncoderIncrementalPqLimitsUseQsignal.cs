/*
 * Boolean setting on mnemonic ENC:INC:LIMITS:Q:EN, handled entirely by NodeBoolReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalPqLimitsUseQsignal : NodeBoolReadWrite
    {
        public NodeEncoderIncrementalPqLimitsUseQsignal(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:LIMITS:Q:EN";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
