/*
 * Gives a read-only enum parameter a NodeEnum helper. Text replies are cut at any '(' and parsed
 * as an integer before the cast to T, and Modbus takes the first input register.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Read-only enum parameter; Modbus reads use input registers, not holding registers.
    /// </summary>
    internal abstract class NodeEnumReadOnly<T> : NodeReadOnly<T> where T: Enum
    {
        private NodeEnum node;

        internal NodeEnumReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeEnum(this);
        }

        public override int RegisterCount => node.RegisterCount;
        public override T ReadTextProtocol()
        {
            return node.ReadTextProtocol<T>();
        }

        public override T ReadModbusProtocol()
        {
            return node.ReadOnlyModbusProtocol<T>();
        }
    }
}
