/*
 * Floating-point encoder setting on mnemonic ENC:OFS2, with conversion inherited from
 * NodeFloatReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderOffsetPositionRelative : NodeFloatReadWrite
    {
        public override string Mnemonic => "ENC:OFS2";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderOffsetPositionRelative(ISendReceive coms) : base(coms)
        {
        }
    }
}
