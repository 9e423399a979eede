/*
 * Abstract base for string settings. Text reads are delegated to a NodeString helper built with
 * this node as its parent; writes are left to derived classes and the base.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeStringReadWrite : NodeReadWrite<string, string>
    {
        private NodeString node;
        protected NodeStringReadWrite(ISendReceive coms) : base(coms)
        {
            // The helper copies RegisterCount at this point, so that property has to be usable
            // during construction.
            node = new NodeString(this);
        }
        public override string ReadModbusProtocol() => throw new NotImplementedException();
        public override string ReadTextProtocol() => node.ReadTextProtocol();
    }
}
