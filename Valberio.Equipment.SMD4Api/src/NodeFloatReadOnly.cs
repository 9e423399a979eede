/*
 * Read-only floating-point parameter that forwards text reads and input-register reads to a
 * NodeFloat bound to itself.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeFloatReadOnly : NodeReadOnly<double>
    {
        private NodeFloat node;

        protected NodeFloatReadOnly(ISendReceive coms) : base(coms)
        {
            // The helper takes the mnemonic and address from this node on each call.
            node = new NodeFloat(this);
        }

        public override int RegisterCount => node.RegisterCount;

        public override double ReadModbusProtocol()
        {
            return node.ReadOnlyModbusProtocol();
        }

        public override double ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }
    }
}
