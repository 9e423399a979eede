using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Represents step and direction interface signal type.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum StepDirectionEdge
	{
		/// <summary>
		/// Step and direction signals are interpreted on rising edges.
		/// </summary>
		[Description("Rising")]
		Rising = 0,

		/// <summary>
		/// Step and direction signals are interpreted on rising and falling edges.
		/// </summary>
		[Description("Rising and falling")]
		Both = 1
	}
}
