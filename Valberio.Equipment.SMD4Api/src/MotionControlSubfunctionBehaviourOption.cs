using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Selector for motion control sub function check behaviour.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum MotionControlSubfunctionBehaviourOption
	{
		/// <summary>
		/// Functionality disabled.
		/// </summary>
		[Description("Function disabled")]
		None = 0,

		/// <summary>
		/// On failure, generate a warning.
		/// </summary>
		[Description("Enabled, warn on failure")]
		Warning = 1,

		/// <summary>
		/// On failure, generate a fault.
		/// </summary>
		[Description("Enabled, fault on failure")]
		Fault = 2
	}
}
