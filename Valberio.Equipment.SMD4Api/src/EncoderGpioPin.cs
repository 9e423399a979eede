/*
 * Numbers the five auxiliary encoder GPIO pins so each value equals its pin number, 1 to 5, and
 * hides them from editor browsing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Auxiliary encoder GPIO pin.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum EncoderGpioPin
	{
		GPIO1_RESET = 1,
		GPIO2 = 2,
		GPIO3_TRIG_AB = 3,
		GPIO4 = 4,
		GPIO5 = 5,
	}
}
