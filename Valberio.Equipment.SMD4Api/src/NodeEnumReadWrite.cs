/*
 * Read-write enum parameter that delegates to a NodeEnum bound to itself. Modbus reads the first
 * holding register and writes one register holding the enum's integer value.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeEnumReadWrite<T> : NodeReadWrite<T, T> where T : Enum
    {
        protected NodeEnum node;

        protected NodeEnumReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeEnum(this);
        }

        public override int RegisterCount => node.RegisterCount;

        public override T ReadTextProtocol()
        {
            return node.ReadTextProtocol<T>();
        }

        /// <summary>
        /// Direction goes out as "+" or "-", and other enums as their integer, so a value of 3 is
        /// sent as "3".
        /// </summary>
        public override void WriteTextProtocol(T value)
        {
            node.WriteTextProtocol(value);
        }

        public override T ReadModbusProtocol()
        {
            return node.ReadModbusProtocol<T>();
        }

        public override void WriteModbusProtocol(T value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
