namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// List of outbound messages that device can generate
	/// </summary>
	public enum OutboundMessagingMessage
	{
		/// <summary>
		/// No messages are configured
		/// </summary>
		OM_MSG_NONE	= 0,

		/// <summary>
		/// Internal communication or message overflow occurred
		/// </summary>
		OM_MSG_OVERFLOW = 1,

		/// <summary>
		/// Encoder feedback direction changes
		/// </summary>
		OM_MSG_INTCHANGE_ENCODER_FLIP = 100
	}
}
