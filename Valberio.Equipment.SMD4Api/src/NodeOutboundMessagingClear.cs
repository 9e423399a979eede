/*
 * Command node on mnemonic OM:CLR, with its behaviour inherited from NodeParameterlessCommand.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeOutboundMessagingClear : NodeParameterlessCommand
    {
        public NodeOutboundMessagingClear(ISendReceive coms) : base(coms) { }
        public override string Mnemonic => "OM:CLR";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
