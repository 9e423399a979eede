/*
 * Floating-point encoder setting on mnemonic ENC:SOFS2, paired with the ENC:SOFS node.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderOffsetSpeedRelative : NodeFloatReadWrite
    {
        public override string Mnemonic => "ENC:SOFS2";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderOffsetSpeedRelative(ISendReceive coms) : base(coms)
        {
        }
    }
}
