using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Type of serial communication mode.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum SerialMode
	{
		/// <summary>
		/// Use RS232 mode.
		/// </summary>
		[Description("RS232")]
		RS232 = 0,

		/// <summary>
		/// Use RS485 mode.
		/// </summary>
		[Description("RS485")]
		RS485 = 1
	}
}
