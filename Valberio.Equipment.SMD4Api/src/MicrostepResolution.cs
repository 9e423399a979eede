using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Defines the motor controller pulses per revolution with the motor setup in step and direction mode.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum MicrostepResolution
	{
		/// <summary>
		/// The number of microsteps per step is set to 8.
		/// </summary>
		[Description("8")]
		MicroStep_8 = 8,

		/// <summary>
		/// The number of microsteps per step is set to 16.
		/// </summary>
		[Description("16")]
		MicroStep_16 = 16,

		/// <summary>
		/// The number of microsteps per step is set to 32.
		/// </summary>
		[Description("32")]
		MicroStep_32 = 32,

		/// <summary>
		/// The number of microsteps per step is set to 64.
		/// </summary>
		[Description("64")]
		MicroStep_64 = 64,

		/// <summary>
		/// The number of microsteps per step is set to 128.
		/// </summary>
		[Description("128")]
		MicroStep_128 = 128,

		/// <summary>
		/// The number of microsteps per step is set to 256.
		/// </summary>
		[Description("256")]
		MicroStep_256 = 256
	}
}
