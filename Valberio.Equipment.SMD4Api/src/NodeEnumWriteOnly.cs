/*
 * Write-only enum parameter. Over text, NodeEnum sends Direction as "+" or "-" and other enums as
 * their integer value; over Modbus it writes that integer to a single register.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeEnumWriteOnly<T> : NodeWriteOnly<T> where T : Enum
    {
        private NodeEnum node;

        protected NodeEnumWriteOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeEnum(this);
        }

        public override int RegisterCount => node.RegisterCount;

        public override void WriteTextProtocol(T value)
        {
            node.WriteTextProtocol(value);
        }

        public override void WriteModbusProtocol(T value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
