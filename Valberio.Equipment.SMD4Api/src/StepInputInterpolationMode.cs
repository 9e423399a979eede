using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Step signal input interpolation mode.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum StepInputInterpolationMode
	{
		/// <summary>
		/// Off means input steps match the current microstep resolution.
		/// </summary>
		[Description("None")]
		Normal = 0,

		/// <summary>
		/// On means each input step is multiplied by 256.
		/// </summary>
		[Description("256x")]
		Interp256Microstep = 1
	}
}
