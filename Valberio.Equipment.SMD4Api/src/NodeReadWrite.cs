/*
 * Read-write parameter base whose read and written types may differ. Read and Write dispatch
 * through Node, by Coms.Protocol, to the subclass handlers.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeReadWrite<R,W> : Node, INodeRead<R>, INodeWrite<W>
    {
        public NodeReadWrite(ISendReceive coms) : base(coms)
        {

        }

        public R Read()
        {
            return Read(this);
        }

        public void Write(W value)
        {
            Write(this, value);
        }


        public abstract R ReadModbusProtocol();

        public abstract R ReadTextProtocol();

        /// <summary>
        /// The default text write sends the invariant string form of the value.
        /// </summary>
        public virtual void WriteTextProtocol(W value)
        {
            WriteTextProtocol<W>(value);
        }

        public abstract void WriteModbusProtocol(W value);
    }
}
