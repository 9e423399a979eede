namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Modbus function codes.
	/// </summary>
	public enum ModbusFunctionCode
	{
		/// <summary>
		/// These member values are zero-based positions, not Modbus function numbers. For example,
		/// FC15 is 6 and FC16 is 7.
		/// </summary>
		FC01 = 0,
		FC02 = 1,
		FC03 = 2,
		FC04 = 3,
		FC05 = 4,
		FC06 = 5,
		FC15 = 6,
		FC16 = 7
	}
}
