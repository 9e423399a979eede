/*
 * Read-write integer parameter. Text reads parse Int32 directly, text writes use the inherited
 * invariant-string default, and Modbus goes through NodeInt32's holding registers.
 */
using System;
using System.Globalization;
using System.Linq;
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeInt32ReadWrite : NodeReadWrite<int, int>
    {
        private NodeInt32 node;

        public override int RegisterCount => node.RegisterCount;


        protected NodeInt32ReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeInt32(this);
        }

        public override int ReadTextProtocol()
        {
            // Unlike NodeInt32.ReadTextProtocol, which gives a double, this returns an int and
            // throws FormatException on "1.5".
            return Convert.ToInt32(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);
        }

        public override int ReadModbusProtocol()
        {
            return node.ReadModbusProtocol();
        }

        public override void WriteModbusProtocol(int value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
