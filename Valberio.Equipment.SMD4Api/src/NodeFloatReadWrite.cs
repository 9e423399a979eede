/*
 * Read-write floating-point parameter that delegates reads and Modbus writes to a NodeFloat bound
 * to itself.
 */
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Text writes use the inherited default, which sends the invariant string of the double, so
    /// 1.25 is sent as "1.25".
    /// </summary>
    internal abstract class NodeFloatReadWrite : NodeReadWrite<double, double>
    {
        private NodeFloat node;

        protected NodeFloatReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeFloat(this);
        }

        public override int RegisterCount => node.RegisterCount;

        public override double ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }

        public override double ReadModbusProtocol()
        {
            return node.ReadModbusProtocol();
        }

        public override void WriteModbusProtocol(double value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
