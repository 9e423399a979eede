using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Represents motor temperarure sensor type.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum TemperatureSensorType
	{
		/// <summary>
		/// Use thermocouple.
		/// </summary>
		[Description("Thermocouple")]
		Thermocouple = 0,

		/// <summary>
		/// Use RTD.
		/// </summary>
		[Description("RTD")]
		RTD = 1
	}
}
