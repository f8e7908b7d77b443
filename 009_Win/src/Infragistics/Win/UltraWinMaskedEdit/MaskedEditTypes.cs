/*
 * Declares the option, action, state and property identifier enums of the masked editor, with no
 * logic of their own. Several of them give extra names to existing values, and MaskedEditState is
 * a set of bit flags.
 */
using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum AutoFillDate
	{
		None = 0,
		Year = 1,
		MonthAndYear = 2
	}

	public enum AutoFillTime
	{
		None = 0,
		CurrentTime = 1,
		Midnight = 2
	}

	/// <summary>
	/// KeepInPlace aliases Default (0) and DropAlways aliases Never (2), leaving four distinct
	/// values, 0 to 3.
	/// </summary>
	public enum DisplayCharIncludeMethod
	{
		Default = 0,
		Always = 1,
		Never = 2,
		KeepInPlace = Default,
		DropAlways = Never,
		IncludeIfFilled = 3
	}

	public enum FilterType
	{
		Unchanged = 0,
		LowerCase = 1,
		UpperCase = 2
	}

	/// <summary>
	/// IncludeBoth's 3 equals IncludeLiterals | IncludePromptChars numerically, but the enum has no
	/// Flags attribute and IncludeLiteralsWithPadding (4) is a separate mode, not a bit.
	/// </summary>
	public enum MaskMode
	{
		Raw = 0,
		IncludeLiterals = 1,
		IncludePromptChars = 2,
		IncludeBoth = 3,
		IncludeLiteralsWithPadding = 4
	}

	public enum MaskSelectAllBehavior
	{
		SelectAllCharacters = 0,
		SelectEnteredCharacters = 1
	}

	/// <summary>
	/// Numbering starts at 1, so default(MaskedEditAction), which is 0, matches no name.
	/// </summary>
	public enum MaskedEditAction
	{
		NextCharacter = 1,
		PrevCharacter = 2,
		FirstCharacter = 3,
		AfterLastCharacter = 4,
		NextSection = 5,
		PrevSection = 6,
		Delete = 7,
		Backspace = 8,
		Copy = 9,
		Cut = 10,
		Paste = 11,
		ToggleInsertionMode = 12,
		SetPivot = 13,
		SelectSection = 14,
		UpKeyAction = 15,
		DownKeyAction = 16,
		NextControl = 17,
		PrevControl = 18,
		// The same actions under the names the edit info's switch uses
		MoveForward = NextCharacter,
		MoveBackward = PrevCharacter,
		MoveToFirstChar = FirstCharacter,
		MoveToLastChar = AfterLastCharacter,
		MoveForwardSection = NextSection,
		MoveBackwardSection = PrevSection,
		BackspaceKeyAction = Backspace,
		ToggleInsertMode = ToggleInsertionMode,
		InitializeSelection = SetPivot,
		SelectAll = SelectSection,
		PreviousControl = PrevControl
	}

	/// <summary>
	/// Each base member is a single bit; 128 is declared late as SelectionAtFirstEditChar and fills
	/// the gap between 64 and 256. The four Selection...Section and Selection...DisplayChar names
	/// share bits with FirstEditSection, LastEditSection, FirstCharacter and LastCharacter, so
	/// testing either name tests the same bit; e.g. FirstCharacter | Selected is 514.
	/// </summary>
	[Flags]
	public enum MaskedEditState
	{
		None = 0,
		Character = 1,
		FirstCharacter = 2,
		LastCharacter = 4,
		FirstSection = 8,
		LastSection = 16,
		FirstCharacterInSection = 32,
		LastCharacterInSection = 64,
		AfterLastCharacter = 256,
		Selected = 512,
		UnInitialized = 1024,
		FirstEditSection = 2048,
		LastEditSection = 4096,
		NotInEditMode = 8192,
		TabBySections = 16384,
		NextSectionFraction = 32768,
		SelectionAtFirstEditChar = 128,
		SelectionAtLastEditChar = 65536,
		SelectionAtFirstEditSection = FirstEditSection,
		SelectionAtLastEditSection = LastEditSection,
		SelectionAtFirstDisplayChar = FirstCharacter,
		SelectionAtLastDisplayChar = LastCharacter
	}

	public enum MaskedEditTabNavigation
	{
		NextControl = 0,
		NextSection = 1
	}

	public enum Orientation
	{
		LeftToRight = 0,
		RightToLeft = 1
	}

	/// <summary>
	/// Sequential from 1 to 41; no identifier is 0.
	/// </summary>
	public enum PropertyIds
	{
		Appearance = 1,
		Appearances = 2,
		DisplayChar = 3,
		DisplayChars = 4,
		Section = 5,
		Sections = 6,
		PadChar = 7,
		PromptChar = 8,
		AutoSize = 9,
		InsertMode = 10,
		InputMask = 11,
		Nullable = 12,
		SelectedTextBackColor = 13,
		SelectedTextForeColor = 14,
		BorderStyle = 15,
		ClipMode = 16,
		DataMode = 17,
		DisplayMode = 18,
		EditAs = 19,
		Padding = 20,
		Text = 21,
		Value = 22,
		SelectedText = 23,
		SelectionStart = 24,
		SelectionLength = 25,
		MaskLiteralsAppearance = 26,
		PromptCharacterAppearance = 27,
		SpinButtonDisplayStyle = 28,
		SpinButtonStyle = 29,
		DisplayStyle = 30,
		MaxValue = 31,
		MinValue = 32,
		ReadOnly = 33,
		NullText = 34,
		ImageTransparentColor = 35,
		TabNavigation = 36,
		SpinWrap = 37,
		AllowShiftingAcrossSections = 38,
		FormatString = 39,
		SelectAllBehavior = 40,
		SpinIncrement = 41
	}

	internal enum SignDisplayType
	{
		None = 0,
		ShowWhenNegative = 1,
		ShowAlways = 2
	}

	/// <summary>
	/// Initial is 0, so a State field left at its default starts in Initial.
	/// </summary>
	internal enum State
	{
		Initial = 0,
		LiteralEscape = 1,
		Date = 2,
		Time = 3,
		Number = 4,
		FractionPart = 5
	}
}
