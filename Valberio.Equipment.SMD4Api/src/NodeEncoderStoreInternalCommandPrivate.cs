/*
 * Command node on mnemonic ENC:STORE, with its behaviour inherited from NodeParameterlessCommand.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderStoreInternalCommandPrivate : NodeParameterlessCommand
    {
        public NodeEncoderStoreInternalCommandPrivate(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:STORE";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
