/*
 * Helper that a NodeEncoderDataRawReadOnly creates, passing itself as parent, to read unprocessed
 * encoder values. It sends its Mnemonic as a text command and passes the reply's argument list
 * straight to the EncoderDataRaw constructor.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{


    internal class NodeEncoderDataRaw : NodeCommon
    {
        private readonly NodeEncoderDataRawReadOnly p;

        public NodeEncoderDataRaw(NodeEncoderDataRawReadOnly parent) : base(parent)
        {
            p = parent;
        }

        public override int RegisterCount => throw new NotImplementedException();

        public EncoderDataRaw ReadTextProtocol() => new EncoderDataRaw(Coms.SendReceiveText(Mnemonic).Args);
        public ProfileItem ReadModbusProtocol() => throw new NotImplementedException();

        public void WriteModbusProtocol(double value) => throw new NotImplementedException();
    }
}
