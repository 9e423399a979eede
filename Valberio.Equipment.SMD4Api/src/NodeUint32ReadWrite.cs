/*
 * Abstract base for read/write unsigned 32-bit settings. Text reads parse the first reply argument
 * in the invariant culture. Modbus traffic uses a NodeUint32 helper over two holding registers.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeUint32ReadWrite : NodeReadWrite<uint, uint>
    {
        private NodeUint32 node;

        /// <summary>
        /// This delegates to the helper, so the count is always 2.
        /// </summary>
        public override int RegisterCount => node.RegisterCount;

        protected NodeUint32ReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeUint32(this);
        }

        public override uint ReadTextProtocol() => Convert.ToUInt32(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public override uint ReadModbusProtocol() => node.ReadModbusProtocol();

        public override void WriteModbusProtocol(uint value) => node.WriteModbusProtocol(value);
    }
}
