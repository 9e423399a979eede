/*
 * Write-only integer parameter. Text writes send the invariant string of the value, and Modbus
 * writes split it into two registers through NodeInt32.
 */
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeInt32WriteOnly : NodeWriteOnly<int>
    {
        private NodeInt32 node;

        public override int RegisterCount => node.RegisterCount;

        protected NodeInt32WriteOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeInt32(this);
        }

        public override void WriteModbusProtocol(int value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
