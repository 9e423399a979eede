/*
 * Abstract base for read/write Guid settings over the text protocol. Reads parse the first reply
 * argument with Guid.Parse. Writes send the Guid as the command's argument.
 */
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeUuidReadWrite : NodeReadWrite<Guid, Guid>
    {
        public NodeUuidReadWrite(ISendReceive coms) : base(coms)
        {
        }

        public override Guid ReadModbusProtocol() => throw new NotImplementedException();
        public override Guid ReadTextProtocol() => Guid.Parse(Coms.SendReceiveText(Mnemonic).Args.First());
        /// <summary>
        /// Guid.ToString() gives the hyphenated 8-4-4-4-12 hex form that a read parses back. The
        /// reply to the write is not used.
        /// </summary>
        public override void WriteTextProtocol(Guid value) => Coms.SendReceiveText(Mnemonic, value.ToString());
        public override void WriteModbusProtocol(Guid value) => throw new NotImplementedException();
    }
}
