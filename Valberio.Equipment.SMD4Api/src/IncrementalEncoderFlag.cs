/*
 * Bit flags P, Q and E at values 1, 2 and 4 combine freely, so P | E is 5; None (0) means no flag
 * is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	[TypeConverter(typeof(MyDescriptionConverter))]
	[Flags]
	public enum IncrementalEncoderFlag
	{
		[Description("None")]
		None = 0,
		[Description("P")]
		P = 1,
		[Description("Q")]
		Q = 2,
		[Description("E")]
		E = 4
	}
}
