using System;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// I/O state of the joystick interface.
	/// </summary>
	[Flags]
	public enum JoystickPin
	{
		/// <summary>
		/// no active IO
		/// </summary>
		None = 0,
		/// <summary>
		/// clockwise movement requested
		/// </summary>
		CW = 1 << 0,
		/// <summary>
		/// counter-clockwise movement requested
		/// </summary>
		CCW = 1 << 1,
		/// <summary>
		/// joystick is plugged in
		/// </summary>
		PLUGGED = 1 << 2,
	}
}
