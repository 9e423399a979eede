using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api.Enums
{
	/// <summary>
	/// List of available sounds to be played on device's buzzer
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum Sound
	{
		/// <summary>
		/// Scale sound in C
		/// </summary>
		ScaleInC = 0,

		/// <summary>
		/// Single click sound
		/// </summary>
		SingleClick = 1,

		/// <summary>
		/// Ascending sound
		/// </summary>
		Ascending = 2,

		/// <summary>
		/// Leave soak sound
		/// </summary>
		LeaveSoak = 3
	}
}
