/*
 * Read-write boolean parameter that forwards all four protocol operations to a NodeBool bound to
 * itself, so Modbus goes through coils and text writes send "1" or "0".
 */
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeBoolReadWrite : NodeReadWrite<bool, bool>
    {
        private NodeBool node;

        protected NodeBoolReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeBool(this);
        }

        public override int RegisterCount => node.RegisterCount;

        public override bool ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }

        /// <summary>
        /// Overrides the base default, which would send "True" or "False" instead of a digit.
        /// </summary>
        public override void WriteTextProtocol(bool value)
        {
            node.WriteTextProtocol(value);
        }

        public override bool ReadModbusProtocol()
        {
            return node.ReadModbusProtocol();
        }

        public override void WriteModbusProtocol(bool value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
