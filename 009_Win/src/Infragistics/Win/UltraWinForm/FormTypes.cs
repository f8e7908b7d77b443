/*
 * Declares the docking, caption button, style and property identifier enums used by the form
 * styling code, plus the designer contract it calls, with no logic of its own.
 */
using System;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// None is 4, the last value, so a default-initialised DockedPosition is Top, not None.
	/// </summary>
	public enum DockedPosition
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3,
		None = 4
	}

	public enum FormButtonPropertyIds
	{
		Undefined = 0,
		Appearance = 1,
		HotTrackAppearance = 2,
		PressedAppearance = 3,
		DefaultButtonAppearances = 4,
		CloseButtonAppearances = 5,
		ContextHelpButtonAppearances = 6,
		MaximizeButtonAppearances = 7,
		MinimizeButtonAppearances = 8,
		RestoreButtonAppearances = 9
	}

	/// <summary>
	/// One bit per caption button, so Close | Minimize | Maximize is 7 and None (0) means no
	/// buttons.
	/// </summary>
	[Flags]
	internal enum FormCaptionButtons
	{
		None = 0,
		Close = 1,
		Minimize = 2,
		Maximize = 4,
		Restore = 8,
		ContextHelp = 16
	}

	/// <summary>
	/// After 6 the values jump to 84, 125, 276, 282 and 329, so these identifiers cannot serve as
	/// dense array indexes.
	/// </summary>
	public enum FormStyleSettingsPropertyIds
	{
		CaptionAreaActiveAppearance = 0,
		CaptionAreaAppearance = 1,
		FormBorderAppearance = 2,
		MaximizedMdiChildFormCaptionAreaAppearance = 3,
		DefaultCaptionButtonsAppearances = 4,
		CaptionButtonsAppearances = 5,
		MaximizedMdiChildFormCaptionButtonsAppearances = 6,
		Style = 84,
		Caption = 125,
		FormDisplayStyle = 276,
		CaptionInactive = 282,
		IsGlassSupported = 329
	}

	internal interface IUltraFormManagerDesigner : System.ComponentModel.Design.IDesigner, IDisposable
	{
		bool IsInheritedReadOnly { get; }

		System.Windows.Forms.DialogResult ShowDialogInternal(System.Windows.Forms.Form form, System.Windows.Forms.IWin32Window owner);

		void VerifyDesignModeState();
	}

	internal enum RibbonStyle
	{
		Fluent = 0,
		Scenic = 1
	}

	/// <summary>
	/// Undefined and None share 0; the other members are large distinct values, none a power of
	/// two, so they are not bit flags.
	/// </summary>
	internal enum SystemButtonId
	{
		Undefined = 0,
		None = Undefined,
		Close = 61536,
		Minimize = 61472,
		Restore = 61728,
		Maximize = 61488,
		ContextHelp = 61824
	}

	public enum UltraFormManagerPropertyIds
	{
		ShowToolTips = 97,
		Appearances = 126,
		AccessibleDescription = 330,
		FormStyleSettings = 331
	}

	public enum UltraFormStyle
	{
		Default = 0,
		Office2000 = 1,
		Office2003 = 2,
		VisualStudio2005 = 3,
		OfficeXP = 4,
		Office2007 = 5,
		WindowsVista = 6,
		ScenicRibbon = 7
	}

	/// <summary>
	/// Numbering starts at 2 and FormCaptionArea shares 2 with UltraFormCaption; 0 and 1 have no
	/// name.
	/// </summary>
	internal enum UltraformAccessibleChildItem
	{
		UltraFormCaption = 2,
		FormCaptionArea = UltraFormCaption,
		MinimizeButton = 3,
		MaximizeButton = 4,
		CloseButton = 5
	}

	[Flags]
	internal enum WmPaintEvents
	{
		None = 0,
		WM_NCPAINT = 1,
		WM_ERASEBKGND = 2
	}
}
