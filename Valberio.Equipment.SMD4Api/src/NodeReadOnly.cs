/*
 * Read-only parameter base. Read dispatches through Node, by Coms.Protocol, to the text or Modbus
 * reader that the subclass supplies.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeReadOnly<R> : Node, INodeRead<R>
    {
        public NodeReadOnly(ISendReceive coms) : base(coms)
        {

        }

        public abstract R ReadModbusProtocol();
        public abstract R ReadTextProtocol();
        public R Read()
        {
            return Read(this);
        }
    }
}
