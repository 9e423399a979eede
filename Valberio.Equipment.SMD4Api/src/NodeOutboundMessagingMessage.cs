/*
 * Reads one OutboundMessagingMessage enum value with the OM:GET text command. It derives from
 * NodeEnumReadOnly, so nothing can be written back.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodeOutboundMessagingMessage : NodeEnumReadOnly<OutboundMessagingMessage>
    {
        public NodeOutboundMessagingMessage(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount => throw new System.NotImplementedException();

        public override string Mnemonic => "OM:GET";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
