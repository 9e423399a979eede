/*
 * Reads and writes the incremental limit stop mode as a LimitStopMode enum through mnemonic
 * ENC:INC:LIMITS:STOPMODE.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalPqLimitsStopMode : NodeEnumReadWrite<LimitStopMode>
    {
        public NodeEncoderIncrementalPqLimitsStopMode(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:LIMITS:STOPMODE";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
