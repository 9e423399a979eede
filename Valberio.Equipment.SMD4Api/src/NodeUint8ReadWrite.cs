/*
 * Abstract base for read/write byte settings. Text reads are parsed directly in the invariant
 * culture. Modbus access goes through a NodeUint8 helper that uses one holding register.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{

    internal abstract class NodeUint8ReadWrite : NodeReadWrite<byte, byte>
    {
        private NodeUint8 node;

        public override int RegisterCount => node.RegisterCount;

        protected NodeUint8ReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeUint8(this);
        }

        /// <summary>
        /// A reply outside 0 to 255 throws OverflowException, and an empty argument list throws
        /// InvalidOperationException.
        /// </summary>
        public override byte ReadTextProtocol() => Convert.ToByte(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public override byte ReadModbusProtocol() => node.ReadModbusProtocol();

        public override void WriteModbusProtocol(byte value) => node.WriteModbusProtocol(value);
    }
}
