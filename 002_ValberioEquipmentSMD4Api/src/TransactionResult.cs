namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Result bahaviour for text protocol transaction
	/// </summary>
	public enum TransactionResult
	{
		/// <summary>
		/// Stop Motor First
		/// </summary>
		StopMotorFirst = -1,

		/// <summary>
		/// Argument validation failed
		/// </summary>
		ArgumentValidation = -2,

		/// <summary>
		/// Unable to get
		/// </summary>
		UnableToGet = -3,

		/// <summary>
		/// Profile is invalid
		/// </summary>
		ProfileInvalidated = -4,

		/// <summary>
		/// Action failed
		/// </summary>
		ActionFailed = -5,

		/// <summary>
		/// Fails in mode
		/// </summary>
		NotPossibleInMode = -6,

		/// <summary>
		/// Fails when motor disabled
		/// </summary>
		NotPossibleWhenMotorDisabled = -7,

		/// <summary>
		/// No error
		/// </summary>
		None = 0,

		/// <summary>
		/// Command was not allowed at the requesting authority
		/// </summary>
		AccessDenied = -100,

		/// <summary>
		/// Command parameter type does not match the command
		/// </summary>
		ArgumentType = -101,

		/// <summary>
		/// Invalid number of parameter passed to the command
		/// </summary>
		ArgumentCount = -102,

		/// <summary>
		/// Mnemonic does not exist
		/// </summary>
		InvalidMnemonic = -103
	}
}
