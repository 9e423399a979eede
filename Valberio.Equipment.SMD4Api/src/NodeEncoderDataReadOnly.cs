/*
 * Abstract base for read-only nodes that return parsed EncoderData. Text reads are forwarded to a
 * NodeEncoderData helper that the constructor creates with this node as its parent.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeEncoderDataReadOnly : NodeReadOnly<EncoderData>
    {
        private NodeEncoderData node;
        protected NodeEncoderDataReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeEncoderData(this);
        }

        public override EncoderData ReadTextProtocol() => node.ReadTextProtocol();
    }
}
