/*
 * Read-only node for the raw encoder reading on ENC:DATR. The text read comes from
 * NodeEncoderDataRawReadOnly, and only the mnemonic and Modbus members are set here.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderReadingRaw : NodeEncoderDataRawReadOnly
    {
        public NodeEncoderReadingRaw(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:DATR";

        public override int RegisterCount => throw new NotImplementedException();

        public override int ModbusAddress => throw new NotImplementedException();

        public override EncoderDataRaw ReadModbusProtocol()
        {
            throw new NotImplementedException();
        }
    }
}
