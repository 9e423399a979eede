/*
 * Abstract base for read-only nodes that return EncoderDataRaw. Text reads are forwarded to a
 * NodeEncoderDataRaw helper that the constructor builds with this node as its parent.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeEncoderDataRawReadOnly : NodeReadOnly<EncoderDataRaw>
    {
        private NodeEncoderDataRaw node;
        protected NodeEncoderDataRawReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeEncoderDataRaw(this);
        }
        public override EncoderDataRaw ReadTextProtocol() => node.ReadTextProtocol();
    }
}
