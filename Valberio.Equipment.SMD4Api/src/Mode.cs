using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Represents possible operating mode of the motor which defines the motion signal interface.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum Mode
	{
		/// <summary>
		/// Step and direction mode.
		/// </summary>
		[Description("Step and direction")]
		StepDir = 0,

		/// <summary>
		/// Motor moves in response to position commands.
		/// </summary>
		[Description("Normal")]
		Normal = 1,

		/// <summary>
		/// Bake mode.
		/// </summary>
		[Description("Bake")]
		Bake = 3,

		/// <summary>
		/// Local mode.
		/// </summary>
		[Description("Local")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		Local = 4,

		/// <summary>
		/// Soak mode.
		/// </summary>
		[Description("Soak")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		Soak = 5
	}
}
