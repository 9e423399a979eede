namespace Valberio.Equipment.SMD4Api
{	
    /// <summary>
    /// Clear and read access to the device's outbound messaging message.
    /// </summary>
    public class OutboundMessagingApi
    {
		internal NodeOutboundMessagingClear clear;
		internal NodeOutboundMessagingMessage message;

		public OutboundMessagingApi(ISendReceive coms)
        {
			this.clear = new NodeOutboundMessagingClear(coms);
			this.message = new NodeOutboundMessagingMessage(coms);
        }

		/// <summary>
		/// Clears the outbound messaging message [NodeOutboundMessagingClear]
		/// </summary>
		public void Clear() => clear.Write(null);

		/// <summary>
		/// Request the outbound messaging message [NodeOutboundMessagingMessage]
		/// </summary>
		public OutboundMessagingMessage GetMessage() => message.Read();
	}
}
