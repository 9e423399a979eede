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
		InvalidMnemonic = -103,

		/// <summary>
		/// Value can only be reported, not set
		/// </summary>
		ReportLimited = -104,

		/// <summary>
		/// Mnemonic is a command and has nothing to report
		/// </summary>
		CommandOnly = -105,

		/// <summary>
		/// Parameter could not be parsed
		/// </summary>
		ParseError = -106,

		/// <summary>
		/// No error; same as <see cref="None"/>
		/// </summary>
		Ok = None,

		/// <summary>
		/// Parameter out of range; same as <see cref="ArgumentValidation"/>
		/// </summary>
		InvalidArgumentRange = ArgumentValidation,

		/// <summary>
		/// Same as <see cref="ArgumentType"/>
		/// </summary>
		InvalidArgumentType = ArgumentType,

		/// <summary>
		/// Same as <see cref="ArgumentCount"/>
		/// </summary>
		InvalidArgumentCount = ArgumentCount
	}
}
