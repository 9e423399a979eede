using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// In triggered step mode the microstep resolution is defined by the encoder.
	/// </summary>
	public enum StepDirectionMode
	{
		/// <summary>
		/// Microstep resolution setting is used.
		/// </summary>
		[Description("Normal")]
		Normal = 0,

		/// <summary>
		/// Microstep resolution is defined as whole step position change divided by rotary encoder resolution(abZh).
		/// </summary>
		[Description("Triggered")]
		Triggered = 1
	}
}
