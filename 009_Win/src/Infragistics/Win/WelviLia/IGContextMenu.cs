/*
 * Provides a WinForms context menu that can draw itself in several styles (Office, Visual Studio,
 * Ribbon) instead of the standard system look. When the menu pops up with visible items and a
 * non-Standard, non-System style, it installs a thread-local call-window-procedure hook. The hook
 * watches for creation of the popup menu window and hands it to ContextMenuPopupManager. It then
 * removes itself when the menu loop ends. Owner-draw flags on nested IGMenuItems follow the chosen
 * style, while the border, paint and scroll-button methods supply the style-specific sizes, colors
 * and images used while drawing.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using System.Text;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.IO;
using System.Drawing.Imaging;

namespace Infragistics.Win.WelviLia
{
    #region IGContextMenu

	[ToolboxItem(false)]
	public class IGContextMenu : ContextMenu
	{

        #region Constructors

        /// <summary>
		/// Default constructor
		/// </summary>
		public IGContextMenu()
		{
        }

		/// <summary>
		/// Creates a new instance of the IGContextMenu class and specifies where the associated IGMenuItems are.
		/// </summary>
		/// <param name="menuItems">The array of IGMenuItems that are associated with this particular IGContextMenu.</param>
		public IGContextMenu( MenuItem[] menuItems ) : base( menuItems )
		{
        }

        #endregion Constructors
        
        #region Fields

        /// <summary>
        /// Also supplies the DefaultValue attribute on ShowShortcuts, so the designer treats false
        /// as unchanged.
        /// </summary>
        private const bool ShowShortcutsDefault = false;

        /// <summary>
        /// Standard Win32 message numbers read from the hooked CWPSTRUCT in HookProc;
        /// WM_EXITMENULOOP comes from NativeWindowMethods instead.
        /// </summary>
        private const int WM_NCCREATE = 0x0081;
        private const int WM_ENTERMENULOOP = 0x0211;

        private bool showShortcuts = false;

        internal static readonly Size ImageSizeDefault = new Size( 16, 16 );
        private Size imageSize = IGContextMenu.ImageSizeDefault;

        private MenuStyle menuStyle = MenuStyle.OfficeXP;

        /// <summary>
        /// Nonzero only while the hook is installed; StyleResolved and RemoveHookUnsafe both test
        /// it against IntPtr.Zero.
        /// </summary>
        private IntPtr hookHandle = IntPtr.Zero;
        private ImageList imageList = null;

        /// <summary>
        /// Held in a field so the delegate passed to native code stays reachable for as long as the
        /// hook may call it.
        /// </summary>
        private NativeWindowMethods.HookProc hookCallBack = null;

        /// <summary>
        /// Set by InstallHook so the first WM_ENTERMENULOOP after installing is taken as this
        /// menu's own loop rather than a reason to unhook.
        /// </summary>
        private bool pendingMenuLoopInit;

        private Bitmap office2007CheckGlyph;

        // Scroll Up and Down images for ContextMenus
        private Stream scrollArrowUpStream;
        /// <summary>
        /// Kept open for the image's lifetime, since GDI+ needs the source stream of an
        /// Image.FromStream image; both streams are closed in Dispose.
        /// </summary>
        private Stream scrollArrowDownStream;
        private Image scrollArrowUpImage;
        private Image scrollArrowDownImage;

        private DefaultableBoolean highlightDisableItems = DefaultableBoolean.Default;

        #endregion

        #region Properties

        public MenuStyle Style
		{
			get
			{
				return this.menuStyle;
			}
			set
			{
                this.menuStyle = value;
			}
        }

		/// <summary>
		/// Falls back to Standard whenever no hook is installed, so before a popup, after the menu
		/// loop ends, or when installing failed, style-dependent code such as GetBorderWidth and
		/// ResetOwnerDrawState behaves as Standard.
		/// </summary>
		public MenuStyle StyleResolved
		{
			get
			{
                if(this.hookHandle == IntPtr.Zero)
                {
                    return MenuStyle.Standard;
                }
                
                return this.Style;
			}
		}
        
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean HighlightDisableItems
        {
            get
            {
                return this.highlightDisableItems;
            }
            set
            {
                this.highlightDisableItems = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DefaultableBoolean HighlightDisableItemsResolved
        {
            // An explicit True or False wins; with Default the answer comes from Style, e.g.
            // Office2007 gives False and Office2003 or Standard gives True.
            get
            {
                if(this.highlightDisableItems != DefaultableBoolean.Default)
                    return this.highlightDisableItems;

                switch(this.Style)
                {
                    case MenuStyle.Office2000:
                    case MenuStyle.OfficeXP:
                    case MenuStyle.Office2007:
                    case MenuStyle.ScenicRibbon:
                        return DefaultableBoolean.False;
                    default:
                        return DefaultableBoolean.True;
                }
            }
        }

        /// <summary>
		/// Controls whether the item's keyboard mappings should be shown in the MenuItem labels.
		/// </summary>
		[DefaultValue( ShowShortcutsDefault )]
		public bool ShowShortcuts
		{
			get
			{
				return this.showShortcuts;
			}
			set
			{
				if( this.showShortcuts == value )
					return;

                this.showShortcuts = value;
			}
        }

        /// <summary>
        /// Gets or sets the ImageSize used to display images in the IGContextMenu.
        /// </summary>
        public Size ImageSize
        {
            get { return this.imageSize; }
            set
            {
                if( value == this.ImageSize )
                    return;

                if( this.imageSize.Width < 0 || this.imageSize.Height < 0 )
                    throw new ArgumentOutOfRangeException( "Width and Height must be at least 0." );

                this.imageSize = value;
            }
        }

        protected bool ShouldSerializeImageSize()
        {
            return this.ImageSize != IGContextMenu.ImageSizeDefault;
        }

        public void ResetImageSize()
        {
            this.ImageSize = IGContextMenu.ImageSizeDefault;
        }

        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                this.imageList = value;
            }
        }

        internal Bitmap Office2007CheckGlyph
        {
            get
            {
                if (null == this.office2007CheckGlyph)
                {
                    Type type = typeof(UltraControlBase);
                    Stream resStream = type.Module.Assembly.GetManifestResourceStream(type, "Graphics.Glyphs.ContextMenu.Office2007ContextMenuCheckGlyph.bmp");
                    this.office2007CheckGlyph = new Bitmap(resStream);
                    this.office2007CheckGlyph.MakeTransparent(Color.Magenta);
                }

                return this.office2007CheckGlyph;
            }
        }

        #endregion Properties

        #region Private/Internal Properties

        /// <summary>
        /// Returns null for styles without a color table (Standard, System, Office2000, OfficeXP
        /// and others), so callers must only use it for the five styles listed here, as
        /// NonClientPaint does.
        /// </summary>
        internal MicrosoftColorTable MSColors
        {
            get
            {
                if(this.Style == MenuStyle.Office2003)
                {
                    return Office2003ColorTable.Colors;
                }
                if (this.Style == MenuStyle.VisualStudio2005)
                {
                    return VisualStudio2005ColorTable.Colors;
                }
                if (this.Style == MenuStyle.Office2007)
                {
                    return Office2007ColorTable.Colors;
                }
                if (this.Style == MenuStyle.VisualStudio2008)
                {
                    return VisualStudio2008ColorTable.Colors;
                }
                if (this.Style == MenuStyle.ScenicRibbon)
                {
                    return ScenicRibbonColorTable.Colors;
                }

                return null;
            }
        }

        private bool HasMenuItems
		{
			get
			{ 
				// Since this instance is a ContextMenu its MenuItem 
				// collection will be accessable
				return this.MenuItems.Count > 0;
			}
		}

		/// <summary>
		/// Returns true on the first visible top-level item; nested submenu items are not checked.
		/// </summary>
		private bool HasVisibleMenuItems
		{
			get
			{
				if( this.HasMenuItems == false )
					return false;

				foreach( MenuItem item in this.MenuItems )
					if( item.Visible )
						return true;

				return false;
			}
		}

        /// <summary>
        /// Lazily loaded from the assembly holding UltraControlBase; stays null if the resource is
        /// missing, so callers get null in that case.
        /// </summary>
        internal Image ScrollArrowUpImage
        {
            get
            {
                if (this.scrollArrowUpImage == null)
                {
                    const string resourceKey = "Graphics.ContextMenuScrollArrow.ico";
                    Type type = typeof(UltraControlBase);
                    this.scrollArrowUpStream = type.Module.Assembly.GetManifestResourceStream(type, resourceKey);
                    if (this.scrollArrowUpStream != null)
                        this.scrollArrowUpImage = Image.FromStream(this.scrollArrowUpStream);
                }

                return this.scrollArrowUpImage;
            }
        }

        internal Image ScrollArrowDownImage
        {
            get
            {
                // Loads the same icon resource as the up arrow into its own stream and image, then
                // turns the bitmap 180 degrees to point down; a non-Bitmap image would be left
                // unrotated.
                if (this.scrollArrowDownImage == null)
                {
                    const string resourceKey = "Graphics.ContextMenuScrollArrow.ico";
                    Type type = typeof(UltraControlBase);
                    this.scrollArrowDownStream = type.Module.Assembly.GetManifestResourceStream(type, resourceKey);
                    if (this.scrollArrowDownStream != null)
                        this.scrollArrowDownImage = Image.FromStream(this.scrollArrowDownStream);
                    
                    if(this.scrollArrowDownImage is Bitmap)
                        ((Bitmap)this.scrollArrowDownImage).RotateFlip(RotateFlipType.Rotate180FlipNone);
                }

                return this.scrollArrowDownImage;
            }
        }

        #endregion Private Properties

        #region Event Overrides

        /// <summary>
        /// Base popup handling runs first; with no visible items neither the hook nor owner drawing
        /// is set up. Standard and System styles skip the hook, so StyleResolved stays Standard for
        /// them unless a hook is still in place.
        /// </summary>
        protected override void OnPopup(EventArgs e)
        {
            base.OnPopup( e );

			if( this.HasVisibleMenuItems == false )
				return;

            if (this.Style != MenuStyle.Standard && this.Style != MenuStyle.System)
			    this.InstallHook();

            // Runs after InstallHook so ResetOwnerDrawState sees the StyleResolved that matches
            // whether the hook was actually installed.
            this.InitializeOwnerDrawState();
        }

        protected override void Dispose(bool disposing)
        {
			// The hook is removed before the streams and images it may depend on are released.
			this.RemoveHook();

            if(this.scrollArrowUpStream != null)
                this.scrollArrowUpStream.Close();

            if(this.scrollArrowUpImage != null)
                this.scrollArrowUpImage.Dispose();

            if (this.scrollArrowDownStream != null)
                this.scrollArrowDownStream.Close();

            if (this.scrollArrowDownImage != null)
                this.scrollArrowDownImage.Dispose();

            if (this.office2007CheckGlyph != null)
                this.office2007CheckGlyph.Dispose();

            base.Dispose(disposing);
        }

        #endregion Event Overrides

        #region native methods proxy

        /// <summary>
        /// Uses StyleResolved, so without a hook every style gets the Standard 3-pixel border; with
        /// a hook, OfficeXP and the Office2003/VisualStudio styles fall to the default case of 1
        /// pixel at the sides and 3 at top and bottom.
        /// </summary>
        internal protected virtual UIElementBorderWidths GetBorderWidth( )
        {
            UIElementBorderWidths borderWidths = new UIElementBorderWidths();

			switch ( this.StyleResolved )
			{
				case MenuStyle.Standard:
				case MenuStyle.Office2000:
					borderWidths.Left = 3;
					borderWidths.Right = 3;
					borderWidths.Top = 3;
					borderWidths.Bottom = 3;
					break;
                case MenuStyle.Office2007:
                case MenuStyle.ScenicRibbon:
                    borderWidths.Left = 2;
                    borderWidths.Right = 2;
                    borderWidths.Top = 2;
                    borderWidths.Bottom = 2;
                    break;
				default:
					borderWidths.Left = 1;
					borderWidths.Right = 1;
					borderWidths.Top = 3; // title part
					borderWidths.Bottom = 3;
					break;
			}
			
			return borderWidths;
		}

		internal protected virtual bool EraseBackground(System.Windows.Forms.PaintEventArgs e)
		{
			return true;
		}

        /// <summary>
        /// Switches on Style rather than StyleResolved; styles not listed (System,
        /// WindowsVistaToolbar) paint nothing, yet still return true.
        /// </summary>
        internal protected virtual bool NonClientPaint(System.Windows.Forms.PaintEventArgs e, Rectangle displayRect)
		{
			switch ( this.Style )
			{
                case MenuStyle.Standard:
                case MenuStyle.Office2000:
					e.Graphics.Clear( SystemColors.Control );
					ControlPaint.DrawBorder3D( e.Graphics, displayRect, Border3DStyle.Raised );
					break;
				case MenuStyle.OfficeXP:
                    e.Graphics.Clear(Shared.XPItemColor.MenuDroppedBackColor);
					Color borderColor = Shared.XPItemColor.MenuDroppedBorder;
					ControlPaint.DrawBorder( e.Graphics, displayRect, borderColor, ButtonBorderStyle.Solid );
					break;
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
                case MenuStyle.VisualStudio2008:
                case MenuStyle.ScenicRibbon:
                    e.Graphics.Clear(this.MSColors.MenuDroppedBackColor);
					Color backColor = this.MSColors.PopupMenuBorder;
					ControlPaint.DrawBorder( e.Graphics, displayRect, backColor, ButtonBorderStyle.Solid );
					break;
			}

			return true;
		}

		#endregion end native methods proxy

        #region OwnerDraw

        /// <summary>
        /// Stores the OwnerDraw state in each MenuItem
        /// </summary>
        /// <param name="value">The OwnerDraw state to apply to each IGMenuItem</param>
        private void ResetOwnerDrawState( bool value, Menu.MenuItemCollection items )
		{
			// Walks the item tree depth-first, recursing into every submenu, but only changes the
			// flag on IGMenuItem instances; plain MenuItems are left as they are, though their
			// children are still visited.
			foreach ( MenuItem mnItem in items )
			{
				if ( mnItem is IGMenuItem ) 
				{
					// In the resolved Standard look, separator items ("-") stay system-drawn
					// whatever value is passed.
					if ( MenuStyle.Standard == this.StyleResolved && mnItem.Text == "-" )
						mnItem.OwnerDraw = false;
					else
						mnItem.OwnerDraw = value;
				}
				this.ResetOwnerDrawState( value, mnItem.MenuItems );
			}
		}

        private void InitializeOwnerDrawState()
		{
			// Every IGMenuItem is first set to false and then to the final value, which is false
			// only when Style is System.
			this.ResetOwnerDrawState( false, this.MenuItems );
			this.ResetOwnerDrawState( this.Style != MenuStyle.System, this.MenuItems );
		}

		#endregion

        #region Hooking

        /// <summary>
        /// The pending flag is set even if installing fails; any exception is swallowed and
        /// reported as false, which OnPopup ignores, leaving the menu in its Standard resolved
        /// state.
        /// </summary>
        private bool InstallHook()
		{
			this.pendingMenuLoopInit = true;

			try
			{
                // The UnmanagedCode permission is asserted only when Utilities.CanAssert allows
                // it; otherwise the native calls run without the assert.
                SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                if( Utilities.CanAssert )
                    p.Assert();

                this.InstallHookUnsafe();

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Safe to call repeatedly: RemoveHookUnsafe returns early once the handle is zero, and
		/// errors are swallowed.
		/// </summary>
		private void RemoveHook()
		{
			try
			{
				SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                if (Utilities.CanAssert)
                    p.Assert();

				this.RemoveHookUnsafe();
			}
			catch
			{
				// NDP swallows errors
			}
		}

		private void InstallHookUnsafe()
		{
			// At most one hook per instance: any earlier hook is removed before a new one is set.
			if (this.hookHandle != IntPtr.Zero)
				this.RemoveHookUnsafe(); // clean up before installing

			if (this.hookCallBack == null)
				this.hookCallBack = new NativeWindowMethods.HookProc( this.HookProc );

			// Ensures the hook is taken down if the UI thread exits while a menu is still open;
			// RemoveHookUnsafe unsubscribes again.
			Application.ThreadExit += new EventHandler( this.OnApplicationThreadExit );

			// WH_CALLWNDPROC on the current thread only, so just messages sent to this thread's
			// windows reach HookProc.
			this.hookHandle = NativeWindowMethods.SetWindowsHookEx(NativeWindowMethods.WH_CALLWNDPROC, this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());
		}

		/// <summary>
		/// The ThreadExit unsubscribe is skipped when no hook exists, matching the subscribe done
		/// only on install.
		/// </summary>
		private void RemoveHookUnsafe()
		{
			if (this.hookHandle == IntPtr.Zero)
				return; // already removed

			Application.ThreadExit -= new EventHandler( this.OnApplicationThreadExit );

			NativeWindowMethods.UnhookWindowsHookEx( this.hookHandle );
			this.hookHandle = IntPtr.Zero;
		}

        private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam)
		{
            // For a WH_CALLWNDPROC hook, lParam points to a CWPSTRUCT holding the target window,
            // message and parameters.
            NativeWindowMethods.CWPSTRUCT cwp = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

            switch (cwp.message)
            {
                case IGContextMenu.WM_NCCREATE:
					StringBuilder className = new StringBuilder(40);
					NativeWindowMethods.GetClassName(cwp.hwnd, className, className.Capacity);
					// "#32768" is the Windows class name for popup menu windows, so only menu
					// windows created while the hook is active are subclassed.
					if ( className.ToString().Trim() == "#32768" )
					{
						//This is called when the _POPUP_ constructs the pop-up menu window
					    ContextMenuPopupManager.Subclass(this, cwp.hwnd);
					}
                    break;
                case IGContextMenu.WM_ENTERMENULOOP:
                    // The first menu-loop entry after installing only clears the flag; any later
                    // entry means another menu loop began, so the hook is removed.
                    if (this.pendingMenuLoopInit)
                    {
                        this.pendingMenuLoopInit = false;
                    }
                    else
						this.RemoveHook();
                    break;
                case NativeWindowMethods.WM_EXITMENULOOP:
					this.RemoveHook();
                    break;
                default:
					break;
            }

            // Always passes the message on; after RemoveHook in this call the handle passed here
            // is already zero.
            return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
		}

		private void OnApplicationThreadExit(object sender, EventArgs e)
		{
			this.RemoveHook();
		}

		#endregion end Hooking

        #region Other Static Methods

        /// <summary>
        /// Every unmatched display style falls back to System, the same as Default.
        /// </summary>
        internal static MenuStyle DisplayStyleToMenuStyle(EmbeddableElementDisplayStyle displayStyle)
        {
            switch (displayStyle)
            {
                case EmbeddableElementDisplayStyle.Default:
                    return MenuStyle.System;
                case EmbeddableElementDisplayStyle.Office2000:
                    return MenuStyle.Office2000;
                case EmbeddableElementDisplayStyle.OfficeXP:
                    return MenuStyle.OfficeXP;
                case EmbeddableElementDisplayStyle.Office2003:
                    return MenuStyle.Office2003;
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                    return MenuStyle.VisualStudio2005;
				case EmbeddableElementDisplayStyle.Standard:
					return MenuStyle.Standard;
                case EmbeddableElementDisplayStyle.Office2007:
                    return MenuStyle.Office2007;
                case EmbeddableElementDisplayStyle.WindowsVista:
                    return MenuStyle.WindowsVistaToolbar;
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                    return MenuStyle.ScenicRibbon;
            }

            return MenuStyle.System;
        }

        #endregion Other Static Methods

        #region Internal Methods

        /// <summary>
        /// The arrow is placed 17 pixels in from the left, 5 below the top for up or 4 above the
        /// bottom for down: for rect (0,0,100,20) the up arrow lands at (17,5) and the down arrow
        /// at (17,16).
        /// </summary>
        internal void DrawScrollButton(PaintEventArgs pe, Rectangle rect, bool up, UIElementButtonState state)
        {
            Image image = up ? this.ScrollArrowUpImage : this.ScrollArrowDownImage;
            // Inactive is tested as a flag, so it counts even when combined with other button
            // states.
            bool disabled = (state & UIElementButtonState.Inactive) == UIElementButtonState.Inactive;

            // Get the source and destination regions
            Rectangle srcRectangle = new Rectangle(Point.Empty, image.Size);
            Rectangle destRectangle = up ?
                new Rectangle(rect.Left + 17, rect.Top + 5, image.Width, image.Height) :
                new Rectangle(rect.Left + 17, rect.Bottom - 4, image.Width, image.Height);

            // Prepare the Attributes
            ImageAttributes attributes = new ImageAttributes();
            // A single-entry remap table that swaps the image's black pixels for the color wanted
            // in each pass.
            ColorMap[] colorMap = new ColorMap[1];
            colorMap[0] = new ColorMap();

            // Draw the shadow whenever disabled
            if (disabled)
            {
                rect.Offset(1,1);

                // Set the color map now for a shadow-drawing/recoloring purpose
                colorMap[0].OldColor = Color.Black;
                // The disabled case draws twice to the same destination, first with black mapped
                // to white and then with black mapped to gray.
                colorMap[0].NewColor = Color.White;
                attributes.SetRemapTable(colorMap);

                pe.Graphics.DrawImage(image, destRectangle, srcRectangle.X, srcRectangle.Y, srcRectangle.Width, srcRectangle.Height, GraphicsUnit.Pixel, attributes);
				
                rect.Offset(-1,-1);
            }

            // Now draw the actual arrow in gray if disabled...
            colorMap[0].OldColor = Color.Black;

            // ... or in black if enabled.
            colorMap[0].NewColor = disabled ? Color.Gray : Color.Black;
            // The remap is set again here, so the final pass draws gray when disabled and
            // unchanged black when enabled.
            attributes.SetRemapTable(colorMap);

            // Draw the image
            pe.Graphics.DrawImage(image, destRectangle, srcRectangle.X, srcRectangle.Y, srcRectangle.Width, srcRectangle.Height, GraphicsUnit.Pixel, attributes);
		}
        
        #endregion Internal Methods
    }

    #endregion end Native IGContextMenu
}
