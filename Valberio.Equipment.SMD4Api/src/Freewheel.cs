using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Selector for the motor coil output configuration. Normal, freewheeling or coil shorted to power, low side (LS) enable.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum Freewheel
	{
		/// <summary>
		/// Normal.
		/// </summary>
		[Description("Normal")]
		Normal_Operation,

		/// <summary>
		/// Phase is disabled and is floating.
		/// </summary>
		[Description("Freewheel")]
		Freewheel,

		/// <summary>
		/// Both phase outputs are shorted to power supply ground, low side enable.
		/// </summary>
		[Description("Phase shorted")]
		CoilShortedLS
	}
}
