/*
 * Abstract base for read-only unsigned 32-bit values. Text reads parse the first reply argument.
 * Modbus reads go through a NodeUint32 helper that shares this node's address.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeUint32ReadOnly : NodeReadOnly<uint>
    {
        private NodeUint32 node;

        protected NodeUint32ReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeUint32(this);
        }
        public override uint ReadTextProtocol() => Convert.ToUInt32(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public override int RegisterCount => node.RegisterCount;

        /// <summary>
        /// This uses the input-register area, the read-only Modbus space, rather than holding
        /// registers.
        /// </summary>
        public override uint ReadModbusProtocol() => node.ReadonlyModbusProtocol();
    }
}
