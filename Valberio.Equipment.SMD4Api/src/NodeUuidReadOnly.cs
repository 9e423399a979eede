/*
 * Abstract base for read-only Guid values. A text read parses the first reply argument with
 * Guid.Parse.
 */
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeUuidReadOnly : NodeReadOnly<Guid>
    {
        protected NodeUuidReadOnly(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount => throw new NotImplementedException();
        /// <summary>
        /// Guid.Parse throws FormatException on text that is not a GUID, and First() throws on an
        /// empty reply.
        /// </summary>
        public override Guid ReadTextProtocol() => Guid.Parse(Coms.SendReceiveText(Mnemonic).Args.First());
        public override Guid ReadModbusProtocol() => throw new NotImplementedException();
    }
}
