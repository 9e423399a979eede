/*
 * Bit flags for six pins, with two group masks: Sdeio covers bits 0 to 2 (value 7) and Lifo covers
 * bits 3 to 5 (value 56).
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
	[Flags]
	public enum SdelfioPin
	{
		None = 0,
		Step = 1 << 0,
		Direction = 1 << 1,
		Enable = 1 << 2,
		FaultReset = 1 << 3,
		Limit1 = 1 << 4,
		Limit2 = 1 << 5,
		Lifo = Limit1 | Limit2 | FaultReset,
		Sdeio = Step | Direction | Enable
	}
}
