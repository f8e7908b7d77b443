using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Maps a key, in the masked edit states given, to a masked edit action (see <see cref="KeyActionMappings"/>).
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Creates a mapping of a key to a masked edit action.
		/// </summary>
		/// <param name="keyCode">The key that performs the action.</param>
		/// <param name="actionCode">The action performed.</param>
		/// <param name="stateDisallowed">The states in which the action is not performed.</param>
		/// <param name="stateRequired">The states that must be on for the action to be performed.</param>
		/// <param name="specialKeysDisallowed">The shift keys that must not be down.</param>
		/// <param name="specialKeysRequired">The shift keys that must be down.</param>
		public KeyActionMapping( Keys keyCode, MaskedEditAction actionCode,
			MaskedEditState stateDisallowed, MaskedEditState stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
	}
}
