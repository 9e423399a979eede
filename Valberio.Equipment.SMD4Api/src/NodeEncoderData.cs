/*
 * Helper that a NodeEncoderDataReadOnly creates, passing itself as parent, to do the actual text
 * read. It sends its Mnemonic as a text command and hands the reply's argument list to the
 * EncoderData constructor, which parses it.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeEncoderData : NodeCommon
    {
        private readonly NodeEncoderDataReadOnly p;

        public NodeEncoderData(NodeEncoderDataReadOnly parent) : base(parent)
        {
            p = parent;
        }

        public override int RegisterCount => throw new NotImplementedException();

        public EncoderData ReadTextProtocol() => new EncoderData(Coms.SendReceiveText(Mnemonic).Args);
        public ProfileItem ReadModbusProtocol() => throw new NotImplementedException();

        public void WriteModbusProtocol(double value) => throw new NotImplementedException();
    }
}
