namespace Infragistics.Win.UltraMessageBox
{
	using System;

	/// <summary>
	/// Identifies the properties of the message box objects in property change notifications.
	/// </summary>
	public enum MessageBoxPropertyIds
	{
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>ButtonAlignment</summary>
		ButtonAlignment,
		/// <summary>ButtonAppearance</summary>
		ButtonAppearance,
		/// <summary>ButtonAreaAppearance</summary>
		ButtonAreaAppearance,
		/// <summary>ButtonHotTrackAppearance</summary>
		ButtonHotTrackAppearance,
		/// <summary>ButtonPressedAppearance</summary>
		ButtonPressedAppearance,
		/// <summary>Buttons</summary>
		Buttons,
		/// <summary>Caption</summary>
		Caption,
		/// <summary>ContentAreaAppearance</summary>
		ContentAreaAppearance,
		/// <summary>DefaultButton</summary>
		DefaultButton,
		/// <summary>EnableSounds</summary>
		EnableSounds,
		/// <summary>Footer</summary>
		Footer,
		/// <summary>FooterAppearance</summary>
		FooterAppearance,
		/// <summary>FooterFormatted</summary>
		FooterFormatted,
		/// <summary>Header</summary>
		Header,
		/// <summary>HeaderAppearance</summary>
		HeaderAppearance,
		/// <summary>HeaderFormatted</summary>
		HeaderFormatted,
		/// <summary>HelpInfo</summary>
		HelpInfo,
		/// <summary>Icon</summary>
		Icon,
		/// <summary>MaximumWidth</summary>
		MaximumWidth,
		/// <summary>MinimumWidth</summary>
		MinimumWidth,
		/// <summary>Owner</summary>
		Owner,
		/// <summary>ShowHelpButton</summary>
		ShowHelpButton,
		/// <summary>Style</summary>
		Style,
		/// <summary>Text</summary>
		Text,
		/// <summary>TextFormatted</summary>
		TextFormatted
	}

	/// <summary>
	/// Identifies the areas of a message box whose appearance is resolved.
	/// </summary>
	public enum MessageBoxElement
	{
		/// <summary>The message box as a whole.</summary>
		Base,
		/// <summary>The header area.</summary>
		HeaderArea,
		/// <summary>The content (text) area.</summary>
		ContentArea,
		/// <summary>The area holding the buttons.</summary>
		ButtonArea,
		/// <summary>The footer area.</summary>
		FooterArea,
		/// <summary>A button.</summary>
		Button
	}

	/// <summary>
	/// The buttons of a message box. The values are the string resource ids of the
	/// button captions in the operating system's User32.dll.
	/// </summary>
	public enum MessageBoxButtonType
	{
		/// <summary>No button.</summary>
		Undefined	= 0,
		/// <summary>OK</summary>
		OK			= 800,
		/// <summary>Cancel</summary>
		CANCEL		= 801,
		/// <summary>Abort</summary>
		ABORT		= 802,
		/// <summary>Retry</summary>
		RETRY		= 803,
		/// <summary>Ignore</summary>
		IGNORE		= 804,
		/// <summary>Yes</summary>
		YES			= 805,
		/// <summary>No</summary>
		NO			= 806,
		/// <summary>Help</summary>
		HELP		= 808
	}

	/// <summary>
	/// The style a message box is drawn in.
	/// </summary>
	public enum MessageBoxStyle
	{
		/// <summary>Resolved from the manager or the application style.</summary>
		Default		= 0,
		/// <summary>The look of the standard Windows message box.</summary>
		Standard	= 1,
		/// <summary>The look of the Windows Vista task dialog.</summary>
		Vista		= 2
	}
}
