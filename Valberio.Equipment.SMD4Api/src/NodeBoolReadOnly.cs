/*
 * Read-only boolean parameter that hands text reads and Modbus discrete-input reads to a NodeBool
 * bound to itself. Mnemonic and ModbusAddress come from the subclass.
 */
namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Wraps NodeBool; Modbus reads use discrete inputs, not coils.
    /// </summary>
    internal abstract class NodeBoolReadOnly : NodeReadOnly<bool>
    {
        private NodeBool node;

        protected NodeBoolReadOnly(ISendReceive coms) : base(coms)
        {
            // The helper reads this node's members on each call.
            node = new NodeBool(this);
        }

        public override int RegisterCount => node.RegisterCount;
        public override bool ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }

        public override bool ReadModbusProtocol()
        {
            return node.ReadOnlyModbusProtocol();
        }
    }
}
