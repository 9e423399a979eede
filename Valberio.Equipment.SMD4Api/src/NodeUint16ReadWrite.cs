/*
 * Abstract base for read/write unsigned 16-bit settings. Modbus reads and writes go through a
 * NodeUint16 helper that shares this node's address. Text reads are parsed directly from the first
 * reply argument.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeUint16ReadWrite : NodeReadWrite<ushort, ushort>
    {
        private NodeUint16 node;

        /// <summary>
        /// This delegates to the helper, which always reports 1.
        /// </summary>
        public override int RegisterCount => node.RegisterCount;

        protected NodeUint16ReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeUint16(this);
        }

        /// <summary>
        /// This repeats the helper's parsing. A missing argument throws InvalidOperationException,
        /// and an out-of-range value throws OverflowException.
        /// </summary>
        public override ushort ReadTextProtocol() => Convert.ToUInt16(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public override ushort ReadModbusProtocol() => node.ReadModbusProtocol();

        public override void WriteModbusProtocol(ushort value) => node.WriteModbusProtocol(value);
    }
}
