/*
 * Read-only integer parameter. Text replies are parsed here as Int32, and Modbus reads come from
 * input registers through NodeInt32.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeInt32ReadOnly : NodeReadOnly<int>
    {
        private NodeInt32 node;

        protected NodeInt32ReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeInt32(this);
        }
        public override int RegisterCount => node.RegisterCount;

        public override int ReadTextProtocol()
        {
            // Invariant parsing of the first argument: "-12" gives -12, while "1.5" throws
            // FormatException.
            return Convert.ToInt32(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);
        }

        public override int ReadModbusProtocol()
        {
            return node.ReadonlyModbusProtocol();
        }
    }
}
