using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Represents signal polarity.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum SignalPolarity
	{
		/// <summary>
		/// Signal is active high.
		/// </summary>
		[Description("H")]
		Active_High = 0,

		/// <summary>
		/// Signal is active low.
		/// </summary>
		[Description("L")]
		Active_Low = 1
	}
}
