/*
 * Base for commands that send only their mnemonic over the text protocol, using SendText rather
 * than the SendReceiveText call other nodes use.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    abstract class NodeParameterlessCommandNoReply : NodeWriteOnly<object>
    {
        protected NodeParameterlessCommandNoReply(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount => 1;

        /// <summary>
        /// The value argument is ignored; only the mnemonic goes out.
        /// </summary>
        protected override void WriteTextProtocol<T>(T value)
        {
            this.Coms.SendText(this.Mnemonic);
        }

        public override void WriteModbusProtocol(object value)
        {
            throw new NotImplementedException();
        }
    }
}
