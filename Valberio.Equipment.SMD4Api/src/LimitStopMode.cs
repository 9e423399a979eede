using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Selector for the limit switch behaviour.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum LimitStopMode
	{
		/// <summary>
		/// The limit switch stop the motor immediately
		/// </summary>
		[Description("Hard")]
		Hard_Stop,

		/// <summary>
		/// The limit switches engage a soft limit at the step position when the limit is detected.
		/// </summary>
		[Description("Soft")]
		Soft_Stop
	}
}
