/*
 * Boolean encoder setting on mnemonic ENC:USEINCE, read and written via NodeBoolReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalUseSignalE : NodeBoolReadWrite
    {
        public override string Mnemonic => "ENC:USEINCE";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderIncrementalUseSignalE(ISendReceive coms) : base(coms)
        {
        }
    }
}
