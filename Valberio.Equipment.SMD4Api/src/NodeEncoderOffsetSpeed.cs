/*
 * Floating-point encoder setting on mnemonic ENC:SOFS, via NodeFloatReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderOffsetSpeed : NodeFloatReadWrite
    {
        public override string Mnemonic => "ENC:SOFS";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderOffsetSpeed(ISendReceive coms) : base(coms)
        {
        }
    }
}
