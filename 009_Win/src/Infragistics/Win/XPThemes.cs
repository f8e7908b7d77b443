#region Using directives

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Access to the operating system themes (visual styles) and the themed items that draw with them.
	/// </summary>
	/// <remarks>
	/// <p class="body">Themes need uxtheme (Windows XP and later). Where it does not exist (e.g. under Mono)
	/// <see cref="ThemesSupported"/> and <see cref="IsThemeActive"/> return false, the draw methods of the
	/// themed items return false and the elements draw themselves without themes.</p>
	/// </remarks>
	public static class XPThemes
	{
		#region Constants

		// the url in the documentation properties of the themes that come with Windows
		internal const string MicrosoftThemeURL = "http://www.microsoft.com/";

		private const int STAP_ALLOW_NONCLIENT	= 0x00000001;
		private const int STAP_ALLOW_CONTROLS	= 0x00000002;

		#endregion // Constants

		#region Member variables

		private static bool? themesSupported;
		private static bool? useVisualStyleRenderer;

		private static ThemedButton			button;
		private static ThemedComboBox		comboBox;
		private static ThemedEdit			edit;
		private static ThemedExplorer		explorer;
		private static ThemedHeader			header;
		private static ThemedProgress		progressBar;
		private static ThemedScrollBar		scrollBar;
		private static ThemedSpinButton		spinButton;
		private static ThemedStatusBar		statusBar;
		private static ThemedTab			tab;
		private static ThemedToolbar		toolBar;
		private static ThemedTrackBar		trackBar;
		private static ThemedTreeView		treeView;
		private static ThemedWindow			window;

		#endregion // Member variables

		#region Constructor

		static XPThemes()
		{
			// A theme change (WM_THEMECHANGED) comes as a user preference change of the visual style category.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( XPThemes.OnUserPreferenceChanged );
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the operating system theme changes.
		/// </summary>
		public static event EventHandler ThemeChanged;

		#endregion // Events

		#region Theme state

		/// <summary>
		/// Returns whether the operating system supports themes (Windows XP and later with uxtheme).
		/// </summary>
		public static bool ThemesSupported
		{
			get
			{
				if ( XPThemes.themesSupported == null )
					XPThemes.themesSupported = XPThemes.AreThemesAvailable();

				return XPThemes.themesSupported.Value;
			}
		}

		/// <summary>
		/// Returns whether a theme is active (rather than the classic look).
		/// </summary>
		public static bool IsThemeActive
		{
			get
			{
				if ( ! XPThemes.ThemesSupported )
					return false;

				if ( XPThemes.UseVisualStyleRenderer )
					return VisualStyleInformation.IsEnabledByUser;

				return NativeWindowMethods.IsThemeActive();
			}
		}

		/// <summary>
		/// Returns whether the application draws with the theme (e.g. it has a manifest for the common controls 6).
		/// </summary>
		public static bool IsAppThemed
		{
			get
			{
				if ( ! XPThemes.ThemesSupported )
					return false;

				if ( XPThemes.UseVisualStyleRenderer )
					return Application.RenderWithVisualStyles;

				return NativeWindowMethods.IsAppThemed();
			}
		}

		/// <summary>
		/// Returns whether a theme is active and the application draws with it.
		/// </summary>
		public static bool IsAppThemeActive
		{
			get { return XPThemes.IsThemeActive && XPThemes.IsAppThemed; }
		}

		/// <summary>
		/// Returns whether the theme is applied to the controls (client areas) of the application.
		/// </summary>
		public static bool AppControlsThemeThemed
		{
			get
			{
				if ( ! XPThemes.ThemesSupported )
					return false;

				if ( XPThemes.UseVisualStyleRenderer )
					return ( Application.VisualStyleState & VisualStyleState.ClientAreaEnabled ) != 0;

				return ( NativeWindowMethods.GetThemeAppProperties() & STAP_ALLOW_CONTROLS ) != 0;
			}
		}

		/// <summary>
		/// Returns whether the theme is applied to the non-client areas (captions, frames) of the application.
		/// </summary>
		public static bool NonClientAreaThemed
		{
			get
			{
				if ( ! XPThemes.ThemesSupported )
					return false;

				if ( XPThemes.UseVisualStyleRenderer )
					return ( Application.VisualStyleState & VisualStyleState.NonClientAreaEnabled ) != 0;

				return ( NativeWindowMethods.GetThemeAppProperties() & STAP_ALLOW_NONCLIENT ) != 0;
			}
		}

		/// <summary>
		/// Returns whether themed items are drawn through the <see cref="VisualStyleRenderer"/> because
		/// the assembly may not call uxtheme itself (no unmanaged code permission).
		/// </summary>
		internal static bool UseVisualStyleRenderer
		{
			get
			{
				if ( XPThemes.useVisualStyleRenderer == null )
					XPThemes.useVisualStyleRenderer = XPThemes.ThemesSupported && ! XPThemes.HasUnmanagedCodePermission();

				return XPThemes.useVisualStyleRenderer.Value;
			}
		}

		#endregion // Theme state

		#region Current theme

		/// <summary>
		/// The path of the file of the active theme (e.g. ...\Luna.msstyles); empty when no theme is active.
		/// Through the <see cref="VisualStyleRenderer"/> the file cannot be reached and the theme is
		/// identified by the url of its documentation properties.
		/// </summary>
		internal static string CurrentThemeFileName
		{
			get
			{
				if ( ! XPThemes.IsThemeActive )
					return string.Empty;

				if ( XPThemes.UseVisualStyleRenderer )
					return VisualStyleInformation.Url;

				string fileName, colorName;
				XPThemes.GetCurrentThemeName( out fileName, out colorName );

				return fileName;
			}
		}

		/// <summary>
		/// The name of the active theme: its file name without extension (e.g. Luna), or its display name
		/// through the <see cref="VisualStyleRenderer"/>; empty when no theme is active.
		/// </summary>
		internal static string CurrentThemeName
		{
			get
			{
				if ( XPThemes.UseVisualStyleRenderer )
					return XPThemes.IsThemeActive ? VisualStyleInformation.DisplayName : string.Empty;

				string fileName = XPThemes.CurrentThemeFileName;

				return fileName.Length > 0 ? Path.GetFileNameWithoutExtension( fileName ) : string.Empty;
			}
		}

		/// <summary>
		/// The color scheme of the active Microsoft theme (e.g. NormalColor, HomeStead, Metallic);
		/// empty when no theme or a theme from another maker is active.
		/// </summary>
		internal static string CurrentMsThemeName
		{
			get
			{
				if ( ! XPThemes.IsMicrosoftThemeFile )
					return string.Empty;

				if ( XPThemes.UseVisualStyleRenderer )
					return VisualStyleInformation.ColorScheme;

				string fileName, colorName;
				XPThemes.GetCurrentThemeName( out fileName, out colorName );

				return colorName;
			}
		}

		/// <summary>
		/// Returns whether the active theme is one of the themes that come with Windows.
		/// </summary>
		internal static bool IsMicrosoftThemeFile
		{
			get
			{
				string fileName = XPThemes.CurrentThemeFileName;

				if ( fileName.Length == 0 )
					return false;

				string url;

				if ( XPThemes.UseVisualStyleRenderer )
				{
					url = VisualStyleInformation.Url;
				}
				else
				{
					StringBuilder buffer = new StringBuilder( 260 );

					if ( NativeWindowMethods.GetThemeDocumentationProperty( fileName, "url", buffer, buffer.Capacity ) != NativeWindowMethods.S_OK )
						return false;

					url = buffer.ToString();
				}

				return string.Equals( url, MicrosoftThemeURL, StringComparison.OrdinalIgnoreCase );
			}
		}

		/// <summary>
		/// The active Microsoft theme and color scheme.
		/// </summary>
		internal static MsTheme CurrentMsTheme
		{
			get
			{
				if ( ! XPThemes.IsThemeActive )
					return MsTheme.NoTheme;

				if ( XPThemes.UseVisualStyleRenderer )
					return MsTheme.VisualStyleRenderer;

				if ( ! XPThemes.IsMicrosoftThemeFile )
					return MsTheme.NonMicrosoftTheme;

				switch ( XPThemes.CurrentThemeName.ToLowerInvariant() )
				{
					case "aero":
						return MsTheme.Aero;

					case "royale":
						return MsTheme.Royale;

					case "zune":
						return MsTheme.Zune;

					case "luna":
						switch ( XPThemes.CurrentMsThemeName )
						{
							case "HomeStead":
								return MsTheme.LunaGreen;

							case "Metallic":
								return MsTheme.LunaSilver;

							default:
								return MsTheme.LunaBlue;
						}
				}

				return MsTheme.NonMicrosoftTheme;
			}
		}

		#endregion // Current theme

		#region Themed items

		/// <summary>
		/// The themed button (push buttons, check boxes, radio buttons).
		/// </summary>
		public static ThemedButton Button
		{
			get
			{
				if ( XPThemes.button == null )
					XPThemes.button = new ThemedButton();

				return XPThemes.button;
			}
		}

		/// <summary>
		/// The themed combo box (drop down button).
		/// </summary>
		public static ThemedComboBox ComboBox
		{
			get
			{
				if ( XPThemes.comboBox == null )
					XPThemes.comboBox = new ThemedComboBox();

				return XPThemes.comboBox;
			}
		}

		/// <summary>
		/// The themed edit (text box).
		/// </summary>
		public static ThemedEdit Edit
		{
			get
			{
				if ( XPThemes.edit == null )
					XPThemes.edit = new ThemedEdit();

				return XPThemes.edit;
			}
		}

		/// <summary>
		/// The themed explorer bar.
		/// </summary>
		public static ThemedExplorer Explorer
		{
			get
			{
				if ( XPThemes.explorer == null )
					XPThemes.explorer = new ThemedExplorer();

				return XPThemes.explorer;
			}
		}

		/// <summary>
		/// The themed header.
		/// </summary>
		public static ThemedHeader Header
		{
			get
			{
				if ( XPThemes.header == null )
					XPThemes.header = new ThemedHeader();

				return XPThemes.header;
			}
		}

		/// <summary>
		/// The themed progress bar.
		/// </summary>
		public static ThemedProgress ProgressBar
		{
			get
			{
				if ( XPThemes.progressBar == null )
					XPThemes.progressBar = new ThemedProgress();

				return XPThemes.progressBar;
			}
		}

		/// <summary>
		/// The themed scroll bar.
		/// </summary>
		public static ThemedScrollBar ScrollBar
		{
			get
			{
				if ( XPThemes.scrollBar == null )
					XPThemes.scrollBar = new ThemedScrollBar();

				return XPThemes.scrollBar;
			}
		}

		/// <summary>
		/// The themed spin button.
		/// </summary>
		public static ThemedSpinButton SpinButton
		{
			get
			{
				if ( XPThemes.spinButton == null )
					XPThemes.spinButton = new ThemedSpinButton();

				return XPThemes.spinButton;
			}
		}

		/// <summary>
		/// The themed status bar.
		/// </summary>
		public static ThemedStatusBar StatusBar
		{
			get
			{
				if ( XPThemes.statusBar == null )
					XPThemes.statusBar = new ThemedStatusBar();

				return XPThemes.statusBar;
			}
		}

		/// <summary>
		/// The themed tab.
		/// </summary>
		public static ThemedTab Tab
		{
			get
			{
				if ( XPThemes.tab == null )
					XPThemes.tab = new ThemedTab();

				return XPThemes.tab;
			}
		}

		/// <summary>
		/// The themed tool bar.
		/// </summary>
		public static ThemedToolbar ToolBar
		{
			get
			{
				if ( XPThemes.toolBar == null )
					XPThemes.toolBar = new ThemedToolbar();

				return XPThemes.toolBar;
			}
		}

		/// <summary>
		/// The themed track bar.
		/// </summary>
		public static ThemedTrackBar TrackBar
		{
			get
			{
				if ( XPThemes.trackBar == null )
					XPThemes.trackBar = new ThemedTrackBar();

				return XPThemes.trackBar;
			}
		}

		/// <summary>
		/// The themed tree view.
		/// </summary>
		public static ThemedTreeView TreeView
		{
			get
			{
				if ( XPThemes.treeView == null )
					XPThemes.treeView = new ThemedTreeView();

				return XPThemes.treeView;
			}
		}

		/// <summary>
		/// The themed window (caption, frame and caption buttons).
		/// </summary>
		public static ThemedWindow Window
		{
			get
			{
				if ( XPThemes.window == null )
					XPThemes.window = new ThemedWindow();

				return XPThemes.window;
			}
		}

		#endregion // Themed items

		#region Button state conversion

		/// <summary>
		/// Converts the state of a button element to the state of a Windows Forms button.
		/// </summary>
		internal static ButtonState ButtonStateFromElementButtonState( UIElementButtonState buttonState, bool flatMode )
		{
			ButtonState state = ButtonState.Normal;

			if ( ( buttonState & UIElementButtonState.Inactive ) != 0 )
				state |= ButtonState.Inactive;

			if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				state |= ButtonState.Pushed;

			if ( ( buttonState & ( UIElementButtonState.StateButtonDown | UIElementButtonState.Indeterminate ) ) != 0 )
				state |= ButtonState.Checked;

			if ( flatMode )
				state |= ButtonState.Flat;

			return state;
		}

		/// <summary>
		/// Converts the state of a Windows Forms button to the state of a button element.
		/// </summary>
		internal static UIElementButtonState ElementButtonStateFromButtonState( ButtonState buttonState )
		{
			UIElementButtonState state = UIElementButtonState.Normal;

			if ( ( buttonState & ButtonState.Inactive ) != 0 )
				state |= UIElementButtonState.Inactive;

			if ( ( buttonState & ButtonState.Pushed ) != 0 )
				state |= UIElementButtonState.MouseDownAndOver;

			if ( ( buttonState & ButtonState.Checked ) != 0 )
				state |= UIElementButtonState.StateButtonDown;

			return state;
		}

		#endregion // Button state conversion

		#region Private methods

		private static bool AreThemesAvailable()
		{
			// Themes came with Windows XP (5.1).
			OperatingSystem os = Environment.OSVersion;

			if ( os.Platform != PlatformID.Win32NT || os.Version < new Version( 5, 1 ) )
				return false;

			try
			{
				NativeWindowMethods.IsThemeActive();
				return true;
			}
			catch ( TypeLoadException )
			{
				// uxtheme or its entry point is missing
				return false;
			}
			catch ( SecurityException )
			{
				// uxtheme exists but may not be called: the VisualStyleRenderer draws the themes
				return true;
			}
		}

		private static bool HasUnmanagedCodePermission()
		{
			try
			{
				Utilities.VerifyPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
				return true;
			}
			catch ( SecurityException )
			{
				return false;
			}
		}

		private static void GetCurrentThemeName( out string fileName, out string colorName )
		{
			StringBuilder fileBuffer = new StringBuilder( 260 );
			StringBuilder colorBuffer = new StringBuilder( 260 );

			if ( NativeWindowMethods.GetCurrentThemeName( fileBuffer, fileBuffer.Capacity, colorBuffer, colorBuffer.Capacity, null, 0 ) == NativeWindowMethods.S_OK )
			{
				fileName = fileBuffer.ToString();
				colorName = colorBuffer.ToString();
			}
			else
			{
				fileName = string.Empty;
				colorName = string.Empty;
			}
		}

		private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			if ( e.Category != UserPreferenceCategory.VisualStyle )
				return;

			// The theme handles were opened for the previous theme.
			XPThemes.ResetThemeHandle( XPThemes.button );
			XPThemes.ResetThemeHandle( XPThemes.comboBox );
			XPThemes.ResetThemeHandle( XPThemes.edit );
			XPThemes.ResetThemeHandle( XPThemes.explorer );
			XPThemes.ResetThemeHandle( XPThemes.header );
			XPThemes.ResetThemeHandle( XPThemes.progressBar );
			XPThemes.ResetThemeHandle( XPThemes.scrollBar );
			XPThemes.ResetThemeHandle( XPThemes.spinButton );
			XPThemes.ResetThemeHandle( XPThemes.statusBar );
			XPThemes.ResetThemeHandle( XPThemes.tab );
			XPThemes.ResetThemeHandle( XPThemes.toolBar );
			XPThemes.ResetThemeHandle( XPThemes.trackBar );
			XPThemes.ResetThemeHandle( XPThemes.treeView );
			XPThemes.ResetThemeHandle( XPThemes.window );

			EventHandler handler = XPThemes.ThemeChanged;

			if ( handler != null )
				handler( null, EventArgs.Empty );
		}

		private static void ResetThemeHandle( ThemeItemBase item )
		{
			if ( item != null )
				item.ResetThemeHandle();
		}

		#endregion // Private methods

		#region NativeWindowMethods

		/// <summary>
		/// The uxtheme api and the resource and dc calls the themed items use.
		/// </summary>
		[ComVisible(false), SuppressUnmanagedCodeSecurity]
		internal static class NativeWindowMethods
		{
			#region Constants

			internal const int S_OK = 0;

			#endregion // Constants

			#region Enumerations

			internal enum BorderEdge : uint
			{
				EDGE_RAISED				= 0x0005,	// BDR_RAISEDOUTER | BDR_RAISEDINNER
				EDGE_ETCHED				= 0x0006,	// BDR_SUNKENOUTER | BDR_RAISEDINNER
				EDGE_BUMP				= 0x0009,	// BDR_RAISEDOUTER | BDR_SUNKENINNER
				EDGE_SUNKEN				= 0x000A	// BDR_SUNKENOUTER | BDR_SUNKENINNER
			}

			[Flags]
			internal enum BorderFlags : uint
			{
				BF_LEFT					= 0x0001,
				BF_TOP					= 0x0002,
				BF_RIGHT				= 0x0004,
				BF_BOTTOM				= 0x0008,
				BF_DIAGONAL				= 0x0010,
				BF_MIDDLE				= 0x0800,
				BF_SOFT					= 0x1000,
				BF_FLAT					= 0x4000,
				BF_MONO					= 0x8000
			}

			internal enum EXPLORERBAR_CLASSPARTS
			{
				EBP_HEADERBACKGROUND		= 1,
				EBP_HEADERCLOSE				= 2,
				EBP_HEADERPIN				= 3,
				EBP_IEBARMENU				= 4,
				EBP_NORMALGROUPBACKGROUND	= 5,
				EBP_NORMALGROUPCOLLAPSE		= 6,
				EBP_NORMALGROUPEXPAND		= 7,
				EBP_NORMALGROUPHEAD			= 8,
				EBP_SPECIALGROUPBACKGROUND	= 9,
				EBP_SPECIALGROUPCOLLAPSE	= 10,
				EBP_SPECIALGROUPEXPAND		= 11,
				EBP_SPECIALGROUPHEAD		= 12,

				// Not uxtheme parts: the task items of the normal and special groups, whose colors
				// come from the sections of the shell style.
				EBP_NORMALITEM				= 13,
				EBP_SPECIALGROUPITEM		= 14
			}

			internal enum EXPLORERBAR_CLASSSTATES
			{
				EBHC_NORMAL				= 1,
				EBHC_HOT				= 2,
				EBHC_PRESSED			= 3
			}

			[Flags]
			internal enum LoadImageOptions
			{
				CREATEDIBSECTION		= 0x2000	// LR_CREATEDIBSECTION
			}

			internal enum ResourceImageType
			{
				IMAGE_BITMAP			= 0
			}

			[Flags]
			internal enum TextFlags : uint
			{
				DT_LEFT					= 0x0000,
				DT_CENTER				= 0x0001,
				DT_RIGHT				= 0x0002,
				DT_VCENTER				= 0x0004,
				DT_BOTTOM				= 0x0008
			}

			internal enum ThemeSize
			{
				TS_TRUE					= 1,
				TS_DRAW					= 2
			}

			#endregion // Enumerations

			#region Structures

			[StructLayout(LayoutKind.Sequential)]
			internal struct BITMAP
			{
				public int bmType;
				public int bmWidth;
				public int bmHeight;
				public int bmWidthBytes;
				public ushort bmPlanes;
				public ushort bmBitsPixel;
				public IntPtr bmBits;
			}

			[StructLayout(LayoutKind.Sequential)]
			internal struct RECT
			{
				public int left;
				public int top;
				public int right;
				public int bottom;

				public RECT( int left, int top, int right, int bottom )
				{
					this.left	= left;
					this.top	= top;
					this.right	= right;
					this.bottom	= bottom;
				}

				public RECT( System.Drawing.Rectangle rect ) : this( rect.Left, rect.Top, rect.Right, rect.Bottom )
				{
				}
			}

			[StructLayout(LayoutKind.Sequential)]
			internal struct SIZE
			{
				public int Width;
				public int Height;
			}

			#endregion // Structures

			#region uxtheme

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int CloseThemeData( IntPtr hTheme );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int DrawThemeBackground( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int DrawThemeEdge( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pDestRect, uint uEdge, uint uFlags, ref RECT pContentRect );

			[DllImport("uxtheme", ExactSpelling = true, CharSet = CharSet.Unicode)]
			internal static extern int GetCurrentThemeName( StringBuilder pszThemeFileName, int dwMaxNameChars,
				StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemeAppProperties( );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemeBackgroundContentRect( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pBoundingRect, ref RECT pContentRect );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemeBackgroundExtent( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pContentRect, ref RECT pExtentRect );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemeColor( IntPtr hTheme, int iPartId, int iStateId, int iPropId, ref int pColor );

			[DllImport("uxtheme", ExactSpelling = true, CharSet = CharSet.Unicode)]
			internal static extern int GetThemeDocumentationProperty( string pszThemeName, string pszPropertyName, StringBuilder pszValueBuff, int cchMaxValChars );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemePartSize( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, IntPtr prc, ThemeSize eSize, ref SIZE psz );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern int GetThemeSysColor( IntPtr hTheme, int iColorId );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern bool IsAppThemed( );

			[DllImport("uxtheme", ExactSpelling = true)]
			internal static extern bool IsThemeActive( );

			[DllImport("uxtheme", ExactSpelling = true, CharSet = CharSet.Unicode)]
			internal static extern IntPtr OpenThemeData( IntPtr hwnd, string pszClassList );

			#endregion // uxtheme

			#region gdi32 / user32

			[DllImport("gdi32")]
			internal static extern int ExcludeClipRect( IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect );

			[DllImport("gdi32", EntryPoint = "GetObject", CharSet = CharSet.Auto)]
			internal static extern int GetBitmap( IntPtr hgdiobj, int cbBuffer, ref BITMAP lpvObject );

			[DllImport("gdi32")]
			internal static extern bool RestoreDC( IntPtr hdc, int nSavedDC );

			[DllImport("gdi32")]
			internal static extern int SaveDC( IntPtr hdc );

			[DllImport("user32", CharSet = CharSet.Auto)]
			internal static extern IntPtr LoadImage( IntPtr hinst, string lpszName, ResourceImageType uType, int cxDesired, int cyDesired, LoadImageOptions fuLoad );

			#endregion // gdi32 / user32

			#region kernel32

			[DllImport("kernel32", CharSet = CharSet.Auto)]
			internal static extern IntPtr FindResource( IntPtr hModule, IntPtr lpName, string lpType );

			[DllImport("kernel32")]
			internal static extern bool FreeLibrary( IntPtr hModule );

			[DllImport("kernel32", CharSet = CharSet.Auto)]
			internal static extern IntPtr LoadLibraryEx( string lpFileName, IntPtr hFile, int dwFlags );

			[DllImport("kernel32")]
			internal static extern IntPtr LoadResource( IntPtr hModule, IntPtr hResInfo );

			[DllImport("kernel32")]
			internal static extern int SizeofResource( IntPtr hModule, IntPtr hResInfo );

			#endregion // kernel32
		}

		#endregion // NativeWindowMethods
	}
}
