/*
 * Write-only parameter base. Write dispatches by Coms.Protocol, and the default text write sends
 * the value's invariant string form.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeWriteOnly<W> : Node, INodeWrite<W>
    {
        public NodeWriteOnly(ISendReceive coms) : base(coms)
        {

        }

        public void Write(W value)
        {
            Write(this, value);
        }

        public virtual void WriteTextProtocol(W value)
        {
            WriteTextProtocol<W>(value);
        }

        public abstract void WriteModbusProtocol(W value);
    }
}
