using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Maps a key, together with the combo states and special keys it requires or forbids, to an
	/// <see cref="UltraComboAction"/>. <see cref="ComboKeyActionMappings"/> holds the combo's mappings.
	/// </summary>
	public class ComboKeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new mapping of the key to the action.
		/// </summary>
		/// <param name="keyCode">The key that triggers the mapping.</param>
		/// <param name="actionCode">The action the key performs.</param>
		/// <param name="stateDisallowed">The mapping is used only if none of these combo states are set.</param>
		/// <param name="stateRequired">The mapping is used only if all of these combo states are set.</param>
		/// <param name="specialKeysDisallowed">The mapping is used only if none of these special keys are pressed.</param>
		/// <param name="specialKeysRequired">The mapping is used only if all of these special keys are pressed.</param>
		public ComboKeyActionMapping( Keys keyCode, UltraComboAction actionCode, UltraComboState stateDisallowed, UltraComboState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#endregion //Constructor
	}
}
