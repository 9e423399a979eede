/*
 * Command node on mnemonic ENC:FLIP:AUTOSET, with its behaviour inherited from
 * NodeParameterlessCommand.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderFlipAutoset : NodeParameterlessCommand
    {
        public NodeEncoderFlipAutoset(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:FLIP:AUTOSET";

        public override int ModbusAddress => throw new NotImplementedException();
    }

}
