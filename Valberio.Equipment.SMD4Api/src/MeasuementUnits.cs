using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Distance/angle units
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum MeasuementUnits
	{
		#region Distance
		/// <summary>
		/// step
		/// </summary>
		[Description("step")]
		[UnitSymbol("step")]
		UNIT_STEP	= 0,
		/// <summary>
		/// metre
		/// </summary>
		[Description("meter")]
		[UnitSymbol("m")]
		UNIT_METER  = 100,
		/// <summary>
		/// inch
		/// </summary>
		[Description("inch")]
		[UnitSymbol("in")]
		UNIT_INCH = 101,
		/// <summary>
		/// millimetre
		/// </summary>
		[Description("millimetre")]
		[UnitSymbol("mm")]
		UNIT_MILLIMETER = 102,
		/// <summary>
		/// micron
		/// </summary>
		[Description("micron")]
		[UnitSymbol("μm")]
		UNIT_MICRON	= 103,
		#endregion
 
 		#region Angle
		/// <summary>
		/// degree
		/// </summary>
		[Description("degree")]
		[UnitSymbol("°")]
		UNIT_DEGREE = 200,
		/// <summary>
		/// radian
		/// </summary>
		[Description("radian")]
		[UnitSymbol("rad")]
		UNIT_RADIAN = 201,
		/// <summary>
		/// revolution
		/// </summary>
		[Description("revolution")]
		[UnitSymbol("rev")]
		UNIT_REVOLUTION = 202
		#endregion
	}
}
