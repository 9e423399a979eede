/*
 * Boolean switch for the encoder's incremental P/Q limits, on mnemonic ENC:INC:LIMITS:EN.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalPqLimitsEnable : NodeBoolReadWrite
    {
        public NodeEncoderIncrementalPqLimitsEnable(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:LIMITS:EN";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
