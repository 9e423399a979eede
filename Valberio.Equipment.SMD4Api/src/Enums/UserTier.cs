using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api.Enums
{
	/// <summary>
	/// Rights for the user defined commands.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum UserTier
	{
		/// <summary>
		/// Tier O: Only accessible interally
		/// </summary>
		Private = 0,

		/// <summary>
		/// Tier 1: Avaliable for user
		/// </summary>
		Public = 1
	}
}
