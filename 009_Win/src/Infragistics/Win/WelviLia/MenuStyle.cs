namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// The style in which an IGContextMenu and its IGMenuItems are drawn.
	/// </summary>
	public enum MenuStyle
	{
		/// <summary>Drawn by the operating system (not owner drawn).</summary>
		System				= 0,
		/// <summary>Owner drawn in the look of the standard system menu.</summary>
		Standard			= 1,
		/// <summary>Office 2000 look.</summary>
		Office2000			= 2,
		/// <summary>Office XP look.</summary>
		OfficeXP			= 3,
		/// <summary>Office 2003 look.</summary>
		Office2003			= 4,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005	= 5,
		/// <summary>Office 2007 look.</summary>
		Office2007			= 6,
		/// <summary>Visual Studio 2008 look.</summary>
		VisualStudio2008	= 7,
		/// <summary>Windows Vista toolbar look.</summary>
		WindowsVistaToolbar	= 8,
		/// <summary>Scenic ribbon (Windows 7) look.</summary>
		ScenicRibbon		= 9
	}
}
