/*
 * Holds the masked editor's default keyboard table. LoadDefaultMappings fills the collection with
 * KeyActionMapping rows. Each row ties one key to one MaskedEditAction, qualified by two
 * MaskedEditState values and two SpecialKeys values. Many keys have several rows that differ only
 * in those state or modifier arguments, so one key can produce different actions depending on the
 * modifiers held and the editor's state. CreateActionStateMappingsCollection builds a separate
 * table that pairs each action with two state masks, mostly repeating the state arguments used in
 * the key rows. The typed indexer and CopyTo work over the base collection's storage.
 */
using Infragistics.Shared;
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// This class contains a listing of possible mapping that a keyboard key can have.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the KeyActionMappings class.
		/// </summary>
		public KeyActionMappings()
			: base( 10 )
		{
		}

		/// <summary>
		/// Initializes this object with the list of the default key action mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// The three movement rows for Right split on Ctrl. NextCharacter puts Ctrl in the
			// fifth argument, while NextSection and AfterLastCharacter put it in the sixth. So
			// Ctrl decides whether Right steps by character or by section. NextSection and
			// AfterLastCharacter are then told apart by LastSection, which sits in the third
			// argument of one row and the fourth argument of the other.
			this.Add(new KeyActionMapping(Keys.Right,	MaskedEditAction.NextCharacter,				MaskedEditState.None,		MaskedEditState.Character,											SpecialKeys.Ctrl,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Right,	MaskedEditAction.NextSection,				MaskedEditState.LastSection,MaskedEditState.Character,											SpecialKeys.None,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.Right,	MaskedEditAction.AfterLastCharacter,		MaskedEditState.None,		MaskedEditState.LastSection,										SpecialKeys.None,			SpecialKeys.Ctrl));
			// Right, Left, Home and End each close with a SetPivot row. Each of these rows has
			// UnInitialized and None as its states and Shift in the fifth argument. Key order is
			// kept, so SetPivot always follows its key's movement rows in the collection.
			this.Add(new KeyActionMapping(Keys.Right,	MaskedEditAction.SetPivot,					MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.Shift,			SpecialKeys.None));
			
			// Left mirrors Right. Where Right uses None or LastSection, Left uses FirstCharacter
			// or FirstSection. PrevCharacter again carries Ctrl in the fifth argument, and the
			// section rows carry it in the sixth.
			this.Add(new KeyActionMapping(Keys.Left,	MaskedEditAction.PrevCharacter,				MaskedEditState.FirstCharacter,MaskedEditState.None,											SpecialKeys.Ctrl,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Left,	MaskedEditAction.PrevSection,				MaskedEditState.FirstSection,MaskedEditState.None,												SpecialKeys.None,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.Left,	MaskedEditAction.FirstCharacter,			MaskedEditState.FirstCharacter,MaskedEditState.FirstSection,									SpecialKeys.None,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.Left,	MaskedEditAction.SetPivot,					MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.Shift,			SpecialKeys.None));

			// Home and End each have a single movement row with SpecialKeys.None in both modifier
			// arguments. Each also has its own SetPivot row.
			this.Add(new KeyActionMapping(Keys.Home,	MaskedEditAction.FirstCharacter,			MaskedEditState.FirstCharacter,MaskedEditState.None,											SpecialKeys.None,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Home,	MaskedEditAction.SetPivot,					MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.Shift,			SpecialKeys.None));

			this.Add(new KeyActionMapping(Keys.End,		MaskedEditAction.AfterLastCharacter,		MaskedEditState.AfterLastCharacter,MaskedEditState.None,										SpecialKeys.None,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.End,		MaskedEditAction.SetPivot,					MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.Shift,			SpecialKeys.None));

			// Forward Tab produces three rows with identical arguments: NextSection, SetPivot and
			// SelectSection. The fourth argument combines Character with TabBySections, so these
			// rows depend on that flag as well as on the section state. Changing one row's
			// arguments without the others would split the group.
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.NextSection,				MaskedEditState.LastSection,MaskedEditState.Character|MaskedEditState.TabBySections,			SpecialKeys.Shift,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.SetPivot,					MaskedEditState.LastSection,MaskedEditState.Character|MaskedEditState.TabBySections,			SpecialKeys.Shift,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.SelectSection,				MaskedEditState.LastSection,MaskedEditState.Character|MaskedEditState.TabBySections,			SpecialKeys.Shift,			SpecialKeys.None));
			// Shift+Tab mirrors forward Tab. Shift moves from the fifth argument to the sixth,
			// FirstSection replaces LastSection, and the fourth argument is TabBySections alone.
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.PrevSection,				MaskedEditState.FirstSection,MaskedEditState.TabBySections,										SpecialKeys.None,			SpecialKeys.Shift));
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.SetPivot,					MaskedEditState.FirstSection,MaskedEditState.TabBySections,										SpecialKeys.None,			SpecialKeys.Shift));
			this.Add(new KeyActionMapping(Keys.Tab,		MaskedEditAction.SelectSection,				MaskedEditState.FirstSection,MaskedEditState.TabBySections,										SpecialKeys.None,			SpecialKeys.Shift));

			// The first two Delete rows both map to Delete and carry Shift in the fifth argument.
			// They differ only in where Selected appears, third argument in one and fourth in the
			// other, so between them they cover the two ways the Selected flag can be set.
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.Delete,					MaskedEditState.None,		MaskedEditState.Selected,											SpecialKeys.Shift,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.Delete,					MaskedEditState.Selected,	MaskedEditState.Character,											SpecialKeys.Shift,			SpecialKeys.None));
			// These three Delete rows carry a modifier in the sixth argument. With Shift there it
			// maps to Backspace. With Ctrl there it produces AfterLastCharacter followed by
			// Delete, which share the same states.
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.Backspace,					MaskedEditState.Selected,	MaskedEditState.None,												SpecialKeys.Ctrl,			SpecialKeys.Shift));
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.AfterLastCharacter,		MaskedEditState.Selected,	MaskedEditState.Character,											SpecialKeys.Shift,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.Delete,					MaskedEditState.Selected,	MaskedEditState.Character,											SpecialKeys.Shift,			SpecialKeys.Ctrl));

			// Backspace appears twice with no modifiers in either argument. The second row adds
			// FirstCharacter to the third argument alongside Selected.
			this.Add(new KeyActionMapping(Keys.Back,	MaskedEditAction.Backspace,					MaskedEditState.None,		MaskedEditState.Selected,											SpecialKeys.None,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Back,	MaskedEditAction.Backspace,					MaskedEditState.FirstCharacter|MaskedEditState.Selected,	MaskedEditState.None,								SpecialKeys.None,			SpecialKeys.None));

			// Copy and Cut list Selected in the fourth argument and Ctrl in the sixth. Paste uses
			// None for both states, so only the Ctrl argument sets it apart.
			this.Add(new KeyActionMapping(Keys.C,		MaskedEditAction.Copy,						MaskedEditState.None,		MaskedEditState.Selected,											SpecialKeys.None,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.X,		MaskedEditAction.Cut,						MaskedEditState.None,		MaskedEditState.Selected,											SpecialKeys.None,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.V,		MaskedEditAction.Paste,						MaskedEditState.None,		MaskedEditState.None,												SpecialKeys.None,			SpecialKeys.Ctrl));

			// ToggleInsertionMode uses the combined ShiftCtrl value in the fifth argument and has
			// no states. The other Insert rows below are separated from it only by their modifier
			// arguments.
			this.Add(new KeyActionMapping(Keys.Insert,	MaskedEditAction.ToggleInsertionMode,		MaskedEditState.None,		MaskedEditState.None,												SpecialKeys.ShiftCtrl,		SpecialKeys.None));
			// Up and Down share the UnInitialized/None state pair used by the SetPivot rows and
			// list no modifiers. Each maps to its own key action.
			this.Add(new KeyActionMapping(Keys.Up,		MaskedEditAction.UpKeyAction,				MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.None,			SpecialKeys.None));
			this.Add(new KeyActionMapping(Keys.Down,	MaskedEditAction.DownKeyAction,				MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.None,			SpecialKeys.None));

			// These two rows give Insert a second set of clipboard bindings. Ctrl in the sixth
			// argument maps to Copy, which needs Selected. Shift in the sixth argument maps to
			// Paste.
			this.Add(new KeyActionMapping(Keys.Insert,	MaskedEditAction.Copy,						MaskedEditState.UnInitialized,MaskedEditState.Selected,											SpecialKeys.Shift,			SpecialKeys.Ctrl));
			this.Add(new KeyActionMapping(Keys.Insert,	MaskedEditAction.Paste,						MaskedEditState.UnInitialized,MaskedEditState.None,												SpecialKeys.Ctrl,			SpecialKeys.Shift));

			// Delete with Shift in the sixth argument maps to Cut and lists Selected in the
			// fourth. This matches the Selected condition of the Ctrl+X row.
			this.Add(new KeyActionMapping(Keys.Delete,	MaskedEditAction.Cut,						MaskedEditState.UnInitialized,MaskedEditState.Selected,											SpecialKeys.Ctrl,			SpecialKeys.Shift));

			// Section navigation for fractions
			//
			this.Add(new KeyActionMapping(Keys.Decimal,	MaskedEditAction.NextSection,				MaskedEditState.UnInitialized,MaskedEditState.NextSectionFraction,									SpecialKeys.All,			SpecialKeys.None));
			// The SetPivot row repeats every argument of the NextSection row above it, the same
			// pairing Tab uses. SpecialKeys.All in the fifth argument and NextSectionFraction in
			// the fourth set these rows apart from the other keys.
			this.Add(new KeyActionMapping(Keys.Decimal,	MaskedEditAction.SetPivot,					MaskedEditState.UnInitialized,MaskedEditState.NextSectionFraction,									SpecialKeys.All,			SpecialKeys.None));
		}
		/// <summary>
		/// Indexed property to get a KeyActionMapping object.
		/// </summary>
		public KeyActionMapping this[int index] { get { return (KeyActionMapping)this.GetItem( index ); } set { this.List[index] = value; } }

		/// <summary>
		/// Copies KeyActionMapping object to an exising KeyActionMapping array.
		/// </summary>
		/// <param name="array">Array to copy the value to</param>
		/// <param name="arrayIndex">Array index to start the copy to</param>
		public void CopyTo( KeyActionMapping[] array, int arrayIndex ) { base.CopyTo( (Array)array, arrayIndex ); }

		/// <summary>
		/// This function should create global actions mappings and should be overridden by subclasses.
		/// This is lazily called only when a mapping is needed.
		/// </summary>
		/// <returns> The created ActionStateMappingsCollection class. </returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry pairs an action with two state masks cast to long, in the same order as
			// the key rows in LoadDefaultMappings. One entry combines FirstCharacter and Selected
			// with bitwise OR before the cast, which keeps both flags in a single mask. Some
			// actions appear more than once, for example SetPivot and Backspace, with the same or
			// different masks.
			ActionStateMapping[] actions =
				{
					new ActionStateMapping(MaskedEditAction.NextCharacter, (long)MaskedEditState.None, (long)MaskedEditState.Character),
					new ActionStateMapping(MaskedEditAction.NextSection, (long)MaskedEditState.LastSection, (long)MaskedEditState.Character),
					new ActionStateMapping(MaskedEditAction.AfterLastCharacter,(long)MaskedEditState.None, (long)MaskedEditState.LastSection),
					new ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),
					
					new ActionStateMapping(MaskedEditAction.PrevCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.None),
					new ActionStateMapping(MaskedEditAction.PrevSection, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),
					new ActionStateMapping(MaskedEditAction.FirstCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.FirstSection),
					new ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.FirstCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.AfterLastCharacter, (long)MaskedEditState.AfterLastCharacter, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.SelectSection, (long)MaskedEditState.LastSection, (long)MaskedEditState.Character),
					new ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),
					new ActionStateMapping(MaskedEditAction.SelectSection, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.Delete, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
					new ActionStateMapping(MaskedEditAction.Delete, (long)MaskedEditState.Selected, (long)MaskedEditState.Character),
					new ActionStateMapping(MaskedEditAction.Backspace, (long)MaskedEditState.Selected, (long)MaskedEditState.None),
					new ActionStateMapping(MaskedEditAction.AfterLastCharacter, (long)MaskedEditState.Selected, (long)MaskedEditState.Character),
					new ActionStateMapping(MaskedEditAction.Backspace, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
					new ActionStateMapping(MaskedEditAction.Backspace, (long)(MaskedEditState.FirstCharacter | MaskedEditState.Selected), (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.Copy, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
					new ActionStateMapping(MaskedEditAction.Cut, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
					new ActionStateMapping(MaskedEditAction.Paste, (long)MaskedEditState.None, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.ToggleInsertionMode, (long)MaskedEditState.None, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.UpKeyAction, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),
					new ActionStateMapping(MaskedEditAction.DownKeyAction, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.Copy, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.Selected),
					new ActionStateMapping(MaskedEditAction.Paste, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

					new ActionStateMapping(MaskedEditAction.Cut, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.Selected),
				};
			// The finished array is handed to ActionStateMappingsCollection, so the order of
			// entries above is the order that collection receives.
			return new ActionStateMappingsCollection( actions );
		}
	}
}
