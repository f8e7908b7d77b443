namespace Infragistics.Win
{
	/// <summary>
	/// The system colors a theme defines (the values are the COLOR_* indexes of the operating system), see
	/// <see cref="ThemeItemBase.GetThemeSystemColor"/>.
	/// </summary>
	public enum SystemColor
	{
		/// <summary>Scroll bar gray area.</summary>
		ScrollBar				= 0,
		/// <summary>Desktop.</summary>
		Desktop					= 1,
		/// <summary>Active window title bar.</summary>
		ActiveCaption			= 2,
		/// <summary>Inactive window title bar.</summary>
		InactiveCaption			= 3,
		/// <summary>Menu background.</summary>
		Menu					= 4,
		/// <summary>Window background.</summary>
		Window					= 5,
		/// <summary>Window frame.</summary>
		WindowFrame				= 6,
		/// <summary>Menu text.</summary>
		MenuText				= 7,
		/// <summary>Window text.</summary>
		WindowText				= 8,
		/// <summary>Text in a title bar.</summary>
		ActiveCaptionText		= 9,
		/// <summary>Text in a title bar (same as ActiveCaptionText).</summary>
		CaptionText				= ActiveCaptionText,
		/// <summary>Active window border.</summary>
		ActiveBorder			= 10,
		/// <summary>Inactive window border.</summary>
		InactiveBorder			= 11,
		/// <summary>Background of MDI applications.</summary>
		AppWorkspace			= 12,
		/// <summary>Selected items.</summary>
		Highlight				= 13,
		/// <summary>Text of selected items.</summary>
		HighlightText			= 14,
		/// <summary>Face of 3D elements.</summary>
		Control					= 15,
		/// <summary>Shadow of 3D elements.</summary>
		ControlDark				= 16,
		/// <summary>Disabled text.</summary>
		GrayText				= 17,
		/// <summary>Text on 3D elements.</summary>
		ControlText				= 18,
		/// <summary>Text in an inactive title bar.</summary>
		InactiveCaptionText		= 19,
		/// <summary>Highlight of 3D elements.</summary>
		ControlLightLight		= 20,
		/// <summary>Dark shadow of 3D elements.</summary>
		ControlDarkDark			= 21,
		/// <summary>Light color of 3D elements.</summary>
		ControlLight			= 22,
		/// <summary>Tooltip text.</summary>
		InfoText				= 23,
		/// <summary>Tooltip background.</summary>
		Info					= 24,
		/// <summary>Hot tracked items.</summary>
		HotTrack				= 26
	}

	/// <summary>
	/// The color properties of a theme part (the values are the TMT_* property ids of the theme API).
	/// </summary>
	public enum ThemeColorProperty
	{
		/// <summary>Border color.</summary>
		BORDERCOLOR				= 3801,
		/// <summary>Fill color.</summary>
		FILLCOLOR				= 3802,
		/// <summary>Text color.</summary>
		TEXTCOLOR				= 3803,
		/// <summary>Dark shadow color of the edges.</summary>
		EDGEDKSHADOWCOLOR		= 3807,
		/// <summary>First gradient color.</summary>
		GRADIENTCOLOR1			= 3810,
		/// <summary>Second gradient color.</summary>
		GRADIENTCOLOR2			= 3811,
		/// <summary>Hint of the border color.</summary>
		BORDERCOLORHINT			= 3822,
		/// <summary>Hint of the accent color.</summary>
		ACCENTCOLORHINT			= 3823
	}
}
