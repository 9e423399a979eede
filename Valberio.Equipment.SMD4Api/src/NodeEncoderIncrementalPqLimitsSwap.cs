/*
 * Boolean setting on mnemonic ENC:INC:LIMITS:SWAP, read and written through NodeBoolReadWrite.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalPqLimitsSwap : NodeBoolReadWrite
    {
        public NodeEncoderIncrementalPqLimitsSwap(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:LIMITS:SWAP";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
