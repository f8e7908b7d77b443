// Written for the build: the enumerations, delegates and interfaces of the formatted link label
// (FormattedLinkEditor, its edit info, parser, style info and layout) that no file declared.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region Interfaces

	/// <summary>
	/// The owner the formatted text nodes are measured, drawn and clicked for.
	/// </summary>
	internal interface IFormattedLinkLabelOwner
	{
		Font BaseFont { get; }

		void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info );

		GdiDrawStringFlags GdiDrawStringFlags { get; }

		void OnLinkClicked( NodeAnchor node );

		bool IsLinkVisited( NodeAnchor node );

		bool IsEnabled { get; }

		bool AreLinksSupported { get; }

		ImageCache ImageCache { get; }

		DefaultableBoolean WrapText { get; }

		string BaseURL { get; }
	}

	/// <summary>
	/// Keeps track of the links that were visited.
	/// </summary>
	public interface IVisitedLinksManager
	{
		/// <summary>
		/// Records the link as visited.
		/// </summary>
		void AddToVisitedList( string linkRef, string linkText, object context );

		/// <summary>
		/// Returns true if the link was visited.
		/// </summary>
		bool IsLinkVisited( string linkRef, string linkText, object context );
	}

	/// <summary>
	/// The window that handles the input method editor messages of the control being edited.
	/// </summary>
	internal interface IIMENativeWindow
	{
		bool CancelComposition( );

		bool CompleteComposition( );

		void VerifySelectionIsInComposition( );

		void SetEditor( FormattedLinkEditor editor );
	}

	/// <summary>
	/// A condition items are filtered by.
	/// </summary>
	internal interface IMeetsCriteria<T>
	{
		bool MeetsCriteria( T item );
	}

	/// <summary>
	/// A dialog of the formatted text editor's context menu (font, image, link, paragraph settings),
	/// created by name from the support dialogs assembly.
	/// </summary>
	public interface ISupportDialog : IDisposable
	{
		/// <summary>
		/// Passes the values the dialog starts with.
		/// </summary>
		void Initialize( Hashtable initParams, object context );

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		DialogResult ShowDialog( IWin32Window owner );

		/// <summary>
		/// The values the dialog ended with.
		/// </summary>
		Hashtable Result { get; }
	}

	#endregion // Interfaces

	#region Delegates

	/// <summary>
	/// Delegate of the LinkClicked event.
	/// </summary>
	public delegate void LinkClickedEventHandler( object sender, LinkClickedEventArgs e );

	/// <summary>
	/// Delegate of the ParseError event.
	/// </summary>
	public delegate void ParseErrorEventHandler( object sender, ParseErrorEventArgs e );

	/// <summary>
	/// Delegate of the EditStateChanged event.
	/// </summary>
	public delegate void EditStateChangedEventHandler( object sender, EditStateChangedEventArgs e );

	#endregion // Delegates

	#region Enums

	/// <summary>
	/// The actions of the formatted text editor that keys are mapped to.
	/// </summary>
	public enum FormattedLinkEditorAction
	{
		/// <summary>Caret one character left.</summary>
		Left,
		/// <summary>Caret one character right.</summary>
		Right,
		/// <summary>Caret one line up.</summary>
		Up,
		/// <summary>Caret one line down.</summary>
		Down,
		/// <summary>Caret one word left.</summary>
		WordLeft,
		/// <summary>Caret one word right.</summary>
		WordRight,
		/// <summary>Caret to the start of the line.</summary>
		LineBegin,
		/// <summary>Caret to the end of the line.</summary>
		LineEnd,
		/// <summary>Caret one page up.</summary>
		PageUp,
		/// <summary>Caret one page down.</summary>
		PageDown,
		/// <summary>Caret to the start of the text.</summary>
		DocumentBegin,
		/// <summary>Caret to the end of the text.</summary>
		DocumentEnd,
		/// <summary>Deletes the character before the caret or the selection.</summary>
		Backspace,
		/// <summary>Deletes the character after the caret or the selection.</summary>
		Delete,
		/// <summary>Inserts a line break.</summary>
		InsertLineBreak,
		/// <summary>Selects all the text.</summary>
		SelectAll,
		/// <summary>Cuts the selection.</summary>
		Cut,
		/// <summary>Copies the selection.</summary>
		Copy,
		/// <summary>Pastes the clipboard.</summary>
		Paste,
		/// <summary>Undoes the last change.</summary>
		Undo,
		/// <summary>Redoes the last undone change.</summary>
		Redo,
		/// <summary>Toggles bold.</summary>
		ToggleBold,
		/// <summary>Toggles italics.</summary>
		ToggleItalics,
		/// <summary>Toggles underline.</summary>
		ToggleUnderline,
		/// <summary>Toggles strikeout.</summary>
		ToggleStrikeout,
		/// <summary>Ends the input method composition, keeping it.</summary>
		CompleteIMEComposition,
		/// <summary>Ends the input method composition, dropping it.</summary>
		CancelIMEComposition
	}

	/// <summary>
	/// The states of the formatted text editor key mappings depend on.
	/// </summary>
	[Flags]
	public enum FormattedLinkEditorState
	{
		/// <summary>No state.</summary>
		None		= 0,
		/// <summary>Text is selected.</summary>
		Selected	= 1 << 0,
		/// <summary>There is a change to undo.</summary>
		CanUndo		= 1 << 1,
		/// <summary>There is a change to redo.</summary>
		CanRedo		= 1 << 2
	}

	/// <summary>
	/// The items of the formatted text editor's context menu.
	/// </summary>
	[Flags]
	public enum FormattedTextMenuItems
	{
		/// <summary>Cut, copy, paste, undo, redo and select all.</summary>
		Default					= 0,
		/// <summary>Cut.</summary>
		Cut						= 1 << 0,
		/// <summary>Copy.</summary>
		Copy					= 1 << 1,
		/// <summary>Paste.</summary>
		Paste					= 1 << 2,
		/// <summary>Delete.</summary>
		Delete					= 1 << 3,
		/// <summary>Select all.</summary>
		SelectAll				= 1 << 4,
		/// <summary>Undo.</summary>
		Undo					= 1 << 5,
		/// <summary>Redo.</summary>
		Redo					= 1 << 6,
		/// <summary>Bold.</summary>
		Bold					= 1 << 7,
		/// <summary>Italics.</summary>
		Italics					= 1 << 8,
		/// <summary>Underline.</summary>
		Underline				= 1 << 9,
		/// <summary>Strikeout.</summary>
		Strikeout				= 1 << 10,
		/// <summary>Font settings.</summary>
		Font					= 1 << 11,
		/// <summary>Image insertion and settings.</summary>
		Image					= 1 << 12,
		/// <summary>Link insertion and settings.</summary>
		Link					= 1 << 13,
		/// <summary>Line alignment.</summary>
		LineAlignment			= 1 << 14,
		/// <summary>Paragraph settings.</summary>
		Paragraph				= 1 << 15,
		/// <summary>The spell checker's suggestions.</summary>
		SpellCheckerSuggestions	= 1 << 16,
		/// <summary>No menu items.</summary>
		None					= 1 << 30
	}

	/// <summary>
	/// How the editor treats its value.
	/// </summary>
	public enum TreatValueAs
	{
		/// <summary>Detected from the value.</summary>
		Auto,
		/// <summary>Parsed as formatted text.</summary>
		FormattedText,
		/// <summary>Shown as a link.</summary>
		URL,
		/// <summary>Shown as plain text.</summary>
		PlainText
	}

	/// <summary>
	/// When links are underlined.
	/// </summary>
	public enum UnderlineLink
	{
		/// <summary>The default, always.</summary>
		Default,
		/// <summary>Always.</summary>
		Always,
		/// <summary>Never.</summary>
		Never,
		/// <summary>While the mouse is over the link.</summary>
		WhenHovering
	}

	/// <summary>
	/// Where text is broken into sections.
	/// </summary>
	public enum TextSectionBreakMode
	{
		/// <summary>By word when editing and not drawing through GDI or themes.</summary>
		Default,
		/// <summary>At every word.</summary>
		Word,
		/// <summary>Only where needed.</summary>
		OnlyWhenNecessary
	}

	/// <summary>
	/// The horizontal alignment of the lines of a block.
	/// </summary>
	public enum LineAlignment
	{
		/// <summary>Inherited.</summary>
		Default,
		/// <summary>Left.</summary>
		Left,
		/// <summary>Centred.</summary>
		Center,
		/// <summary>Right.</summary>
		Right,
		/// <summary>Stretched to both edges.</summary>
		Justify
	}

	/// <summary>
	/// The vertical alignment of an item within its line.
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>Inherited.</summary>
		Default,
		/// <summary>On the baseline.</summary>
		Baseline,
		/// <summary>Top.</summary>
		Top,
		/// <summary>Middle.</summary>
		Middle,
		/// <summary>Bottom.</summary>
		Bottom
	}

	/// <summary>
	/// Which side an element floats to.
	/// </summary>
	public enum FloatType
	{
		/// <summary>Inherited.</summary>
		Default,
		/// <summary>Not floating.</summary>
		None,
		/// <summary>Floats left.</summary>
		Left,
		/// <summary>Floats right.</summary>
		Right
	}

	/// <summary>
	/// Which floating elements an element is placed below.
	/// </summary>
	public enum ClearFloatingElements
	{
		/// <summary>Inherited.</summary>
		Default,
		/// <summary>None.</summary>
		None,
		/// <summary>Left floating elements.</summary>
		Left,
		/// <summary>Right floating elements.</summary>
		Right,
		/// <summary>All floating elements.</summary>
		All
	}

	/// <summary>
	/// How text of an input method composition is shown.
	/// </summary>
	public enum IMETextStyle
	{
		/// <summary>Not part of a composition.</summary>
		None,
		/// <summary>Plain composition text.</summary>
		Normal,
		/// <summary>Converted composition text.</summary>
		IMEConverted,
		/// <summary>Composition text not yet converted.</summary>
		IMENotConverted
	}


	/// <summary>
	/// The properties of FormattedLinkEditor whose changes are notified.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>ActiveLinkAppearance</summary>
		ActiveLinkAppearance,
		/// <summary>ActiveLinkStyle</summary>
		ActiveLinkStyle,
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>AutoSize</summary>
		AutoSize,
		/// <summary>BaseURL</summary>
		BaseURL,
		/// <summary>BorderStyle</summary>
		BorderStyle,
		/// <summary>ContextMenuItems</summary>
		ContextMenuItems,
		/// <summary>HideSelection</summary>
		HideSelection,
		/// <summary>HotTrackLinkAppearance</summary>
		HotTrackLinkAppearance,
		/// <summary>LinkAppearance</summary>
		LinkAppearance,
		/// <summary>ReadOnly</summary>
		ReadOnly,
		/// <summary>ScrollBarDisplayStyle</summary>
		ScrollBarDisplayStyle,
		/// <summary>ScrollBarLook</summary>
		ScrollBarLook,
		/// <summary>ShowFocusRect</summary>
		ShowFocusRect,
		/// <summary>ShowTitleToolTips</summary>
		ShowTitleToolTips,
		/// <summary>TextSectionBreakMode</summary>
		TextSectionBreakMode,
		/// <summary>TextSmoothingMode</summary>
		TextSmoothingMode,
		/// <summary>TreatValueAs</summary>
		TreatValueAs,
		/// <summary>UnderlineLinks</summary>
		UnderlineLinks,
		/// <summary>Value</summary>
		Value,
		/// <summary>VisitedLinkAppearance</summary>
		VisitedLinkAppearance,
		/// <summary>WrapText</summary>
		WrapText
	}
	#endregion // Enums
}

namespace Infragistics.Win
{
	/// <summary>
	/// How text is smoothed when drawn.
	/// </summary>
	public enum TextSmoothingMode
	{
		/// <summary>Inherited.</summary>
		Default,
		/// <summary>The system's setting.</summary>
		SystemSettings,
		/// <summary>Anti-aliased.</summary>
		AntiAlias
	}

	/// <summary>
	/// The sides of an element of formatted text that get a border.
	/// </summary>
	[Flags]
	public enum BorderSides
	{
		/// <summary>Inherited; combined with sides it stands for just those sides.</summary>
		Default		= 0,
		/// <summary>The left side.</summary>
		Left		= 1 << 0,
		/// <summary>The top side.</summary>
		Top			= 1 << 1,
		/// <summary>The right side.</summary>
		Right		= 1 << 2,
		/// <summary>The bottom side.</summary>
		Bottom		= 1 << 3,
		/// <summary>All four sides.</summary>
		All			= Left | Top | Right | Bottom,
		/// <summary>No side, as opposed to <see cref="Default"/>.</summary>
		None		= 1 << 4
	}
}
