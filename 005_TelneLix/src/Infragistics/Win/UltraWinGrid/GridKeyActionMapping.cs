using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Maps a key, together with the grid states and special keys it requires or forbids, to an
	/// <see cref="UltraGridAction"/>. <see cref="GridKeyActionMappings"/> holds the grid's mappings.
	/// </summary>
	public class GridKeyActionMapping : KeyActionMappingBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new mapping of the key to the action.
		/// </summary>
		/// <param name="keyCode">The key that triggers the mapping.</param>
		/// <param name="actionCode">The action the key performs.</param>
		/// <param name="stateDisallowed">The mapping is used only if none of these grid states are set.</param>
		/// <param name="stateRequired">The mapping is used only if all of these grid states are set.</param>
		/// <param name="specialKeysDisallowed">The mapping is used only if none of these special keys are pressed.</param>
		/// <param name="specialKeysRequired">The mapping is used only if all of these special keys are pressed.</param>
		public GridKeyActionMapping( Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// Initializes a new mapping of the key to the action.
		/// </summary>
		/// <param name="keyCode">The key that triggers the mapping.</param>
		/// <param name="actionCode">The action the key performs.</param>
		/// <param name="stateDisallowed">The mapping is used only if none of these grid states are set.</param>
		/// <param name="stateRequired">The mapping is used only if all of these grid states are set.</param>
		/// <param name="specialKeysDisallowed">The mapping is used only if none of these special keys are pressed.</param>
		/// <param name="specialKeysRequired">The mapping is used only if all of these special keys are pressed.</param>
		/// <param name="byPassTrailingActions">True to stop processing the mappings that follow once this one has been performed.</param>
		public GridKeyActionMapping( Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired, bool byPassTrailingActions )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired, byPassTrailingActions )
		{
		}

		#endregion //Constructors
	}
}
