/*
 * Boolean setting on mnemonic ENC:INC:LIMITS:P:EN; the Q-signal node follows the same pattern.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalPqLimitsUsePsignal : NodeBoolReadWrite
    {
        public NodeEncoderIncrementalPqLimitsUsePsignal(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:LIMITS:P:EN";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
