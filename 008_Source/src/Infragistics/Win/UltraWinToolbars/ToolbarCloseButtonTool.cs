/*
 * Provides a close button that belongs to one toolbar: clicking it or pressing its shortcut hides
 * that toolbar. It appears only on toolbars that have an owning task pane toolbar. It draws the
 * manager's close-window bitmap, recolouring magenta pixels to a foreground colour that depends on
 * the style. Outside menus it takes a fixed glyph size. Cloning builds a new instance tied to the
 * same owner.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	using System.Diagnostics.CodeAnalysis;
	using Infragistics.Win.AppStyling;
	internal class ToolbarCloseButtonTool : ButtonTool
	{
		/// <summary>
		/// Toolbar that is hidden on click; every clone is given the same owner.
		/// </summary>
		private UltraToolbar owner;

		#region Constructor

		internal ToolbarCloseButtonTool( UltraToolbar owner ) 
			: base( null )
		{
            this.owner = owner;

			this.OnAddedToCollection( owner.Tools );

			// Make this tool its own root tool
			this.SharedProps.InternalSetRootTool( this );

			// Set its priority really high so it's always sorted first (and displayed first
			// on a menu or toolbar).
			//
			this.SharedProps.Priority = 1000;
		}

        /// <summary>
        /// Returns a clone of the tool.
        /// </summary>
        /// <param name="cloneNewInstance">If false, the shared instance will be returned; otherwise a new tool that has been
        /// initialized with the properties of the original tool will be returned.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Contracts", "CC1055", Justification = "The cloned tool in not null")]
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// A new instance is created whether cloneNewInstance is true or false; the flag is
			// only passed on to InitializeFrom.
			ToolbarCloseButtonTool ret = new ToolbarCloseButtonTool( this.owner );
			ret.InitializeFrom( this, cloneNewInstance );
			return ret;
		}

		#endregion Constructor

		#region OnToolClick

		/// <summary>
		/// Invoked when tool is clicked (via mouse or keyboard).
		/// </summary>
		protected internal override void OnToolClick()
		{
            this.owner.Visible = false;
		}

		#endregion // OnToolClick	

		#region UIRoleOnToolbars

		public override UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, 
					StyleUtils.Role.ToolbarCloseButton );
			}
		}

		#endregion // UIRoleOnToolbars

		#region ResolveAppearancePhase

		protected override void ResolveAppearancePhase( 
			ref ToolBase.ResolveAppearancePhaseInfo phaseInfo,
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Only the Tool phase is customised; every phase still falls through to the base
			// resolution below.
			if ( ToolBase.AppearanceResolutionPhase.Tool == phaseInfo.Phase )
			{
				if ( phaseInfo.ResolutionOrder.UseStyleBefore )
				{
					phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal, AppearancePropFlags.Image );
				}

				// The close bitmap is applied only while Image is still requested, and clearing
				// the flag afterwards stops the base phases from resolving a different image.
				if ( 0 != (int)( AppearancePropFlags.Image & requestedProps ) )
				{
					appearance.Image = phaseInfo.Manager.CloseWindowBitmap;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearancePhase

		#region GetColorRemapTable

		protected internal override ColorMap[] GetColorRemapTable( object image, bool isOnToolbar, bool isHotTracked )
		{
			// Holds a single mapping: magenta pixels in the image become the mapping colour, which
			// is based on ControlText, or on the Vista tool forecolor when the resolved style is
			// WindowsVista.
			ColorMap[] colorMap = new ColorMap[1];
			colorMap[0] = new ColorMap( );

			Color baseColor = ToolbarStyle.WindowsVista != this.ToolbarsManager.StyleResolved
				? SystemColors.ControlText
				: WindowsVistaColorTable.Colors.ToolForecolor;

			colorMap[0].NewColor = this.GetImageMappingColor( isOnToolbar, false, isHotTracked, baseColor );
			colorMap[0].OldColor = Color.Magenta;

			return colorMap;
		}

		#endregion // GetColorRemapTable

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get
			{
				return UltraToolbarsManager.ToolbarCloseButtonToolTipText;
			}
		}

		#endregion // DefaultToolTipText

		#region CalculateLogicalSizeOfToolInstance

		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			// Menus and the application menu area use base sizing; elsewhere the size is 16x14
			// under Office2000 and 16x16 otherwise, including when there is no manager.
			if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
				return base.CalculateLogicalSizeOfToolInstance( );

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null != manager && ToolbarStyle.Office2000 == manager.StyleResolved )
				return new Size( 16, 14 );

			return new Size( 16, 16 );
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region IsVisibleOnToolbar

		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			// A null toolbar, or one that has no owning task pane toolbar, hides the tool.
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}

		#endregion // IsVisibleOnToolbar

		#region OnShortcutKeyPressed

		protected internal override void OnShortcutKeyPressed()
		{
			// The shortcut reuses the click behaviour, so it also hides the owner toolbar.
			this.OnToolClick();
		}

		#endregion // OnShortcutKeyPressed
	}
}
