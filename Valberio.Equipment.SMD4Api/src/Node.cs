/*
 * Base for device parameters. Each holds the shared ISendReceive link, and Read and Write pick the
 * text or Modbus handler on every call from Coms.Protocol. Derived classes supply the mnemonic,
 * register address and register count. Any protocol other than Text or Modbus throws
 * ArgumentException.
 */
using System;
using System.Globalization;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class Node
    {
        /// <summary>
        /// Helpers built on this node read this link through their parent on each use, so a
        /// replaced link is seen by them too.
        /// </summary>
        public ISendReceive Coms;

        public abstract string Mnemonic { get; }

        public abstract int RegisterCount { get; }

        public abstract int ModbusAddress { get; }

        public Node(ISendReceive coms)
        {
            Coms = coms;
        }

        protected T Read<T>(INodeRead<T> node)
        {
            switch (Coms.Protocol)
            {
                case ComsProtocol.Text: return node.ReadTextProtocol();
                case ComsProtocol.Modbus: return node.ReadModbusProtocol();
                default: throw new ArgumentException(string.Format("Protocol '{0}' is not valid on a node", Coms.Protocol));
            }
        }

        protected void Write<T>(INodeWrite<T> node, T value)
        {
            switch (Coms.Protocol)
            {
                case ComsProtocol.Text: node.WriteTextProtocol(value); break;
                case ComsProtocol.Modbus: node.WriteModbusProtocol(value); break;
                default: throw new ArgumentException(string.Format("Protocol '{0}' is not valid on a node", Coms.Protocol));
            }
        }

        protected virtual void WriteTextProtocol<T>(T value)
        {
            // The invariant culture keeps the decimal point, so 0.5 goes out as "0.5" whatever the
            // host locale.
            var s = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            Coms.SendReceiveText(Mnemonic, s);
        }
    }
}
