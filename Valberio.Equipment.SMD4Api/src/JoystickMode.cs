using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Selector for joystick operating mode.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum JoystickMode
	{
		/// <summary>
		/// Move to next step position.
		/// </summary>
		[Description("Single step")]
		Single_Step,

		/// <summary>
		/// Move while joystick is engaged.
		/// </summary>
		[Description("Continuous")]
		Continuous,

		/// <summary>
		/// Move slightly to next step position while joystick is engaged.
		/// </summary>
		[Description("Nudge")]
		Nudge
	}
}
