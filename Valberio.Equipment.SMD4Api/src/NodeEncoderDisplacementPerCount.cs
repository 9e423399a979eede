/*
 * Floating-point encoder setting read and written through mnemonic ENC:DPC, with all conversion
 * inherited from NodeFloatReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderDisplacementPerCount : NodeFloatReadWrite
    {
        public override string Mnemonic => "ENC:DPC";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderDisplacementPerCount(ISendReceive coms) : base(coms)
        {
        }
    }
}
