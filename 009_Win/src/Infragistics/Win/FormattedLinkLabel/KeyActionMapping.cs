#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Maps a keystroke to a <see cref="FormattedLinkEditorAction"/>.
	/// </summary>
	/// <seealso cref="KeyActionMappings"/>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="keyCode">The Key code that triggers this mapping</param>
		/// <param name="actionCode">Action code the keycode is mapped to</param>
		/// <param name="stateDisallowed">This mapping is only triggered if none of these states are set.</param>
		/// <param name="stateRequired">This mapping is only triggered if each of these states are set.</param>
		/// <param name="specialKeysDisallowed">This mapping is only triggered if none of these special keys are pressed.</param>
		/// <param name="specialKeysRequired">This mapping is only triggered if each of these special keys are pressed.</param>
		public KeyActionMapping(
			System.Windows.Forms.Keys keyCode,
			FormattedLinkEditorAction actionCode,
			FormattedLinkEditorState stateDisallowed,
			FormattedLinkEditorState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired
			)
			: base(keyCode, actionCode, (long)(int)stateDisallowed, (long)(int)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}

		/// <summary>
		/// Gets or sets the action triggered by this mapping.
		/// </summary>
		public new FormattedLinkEditorAction ActionCode
		{
			get { return (FormattedLinkEditorAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// Gets or sets the state that must not be set in order for the action to be performed.
		/// </summary>
		public new FormattedLinkEditorState StateDisallowed
		{
			get { return (FormattedLinkEditorState)(int)base.StateDisallowed; }
			set { base.StateDisallowed = (int)value; }
		}

		/// <summary>
		/// Gets or sets the state that must be set in order for the action to be performed.
		/// </summary>
		public new FormattedLinkEditorState StateRequired
		{
			get { return (FormattedLinkEditorState)(int)base.StateRequired; }
			set { base.StateRequired = (int)value; }
		}
	}
}
