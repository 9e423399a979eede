using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Encoder type.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum EncoderType
	{
		/// <summary>
		/// None.
		/// </summary>
		[Description("None")]
		None = 0,

		/// <summary>
		/// Incremental.
		/// </summary>
		[Description("Incremental")]
		Incremental = 1,

		/// <summary>
		/// Absolute.
		/// </summary>
		[Description("Absolute")]
		Absolute = 2
	}
}
