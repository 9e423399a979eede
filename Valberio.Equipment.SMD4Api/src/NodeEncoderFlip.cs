/*
 * Boolean encoder setting read and written through mnemonic ENC:FLIP via NodeBoolReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderFlip : NodeBoolReadWrite
    {
        public NodeEncoderFlip(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:FLIP";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
