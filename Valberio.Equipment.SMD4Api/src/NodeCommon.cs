/*
 * Base for protocol helpers that borrow the mnemonic, link and address from a parent Node. They
 * read these on each access, so the parent's overrides apply.
 */
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeCommon
    {
        protected Node Parent { get; set; }

        protected string Mnemonic { get => Parent.Mnemonic;}
        protected ISendReceive Coms { get => Parent.Coms;}
        protected int ModbusAddress { get => Parent.ModbusAddress;}
        public abstract int RegisterCount { get; }

        protected readonly ModbusClient.RegisterOrder RegisterOrder;

        public NodeCommon(Node parent)
        {
            Parent = parent;
        }
    }
}
