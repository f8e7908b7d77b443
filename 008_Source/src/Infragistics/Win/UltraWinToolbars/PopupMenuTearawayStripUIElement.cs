using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup menu elements are UIElement representing a popup menus
	/// </summary>
	public class PopupMenuTearawayStripUIElement : UIElement
	{
		public PopupMenuTearawayStripUIElement( UIElement parent ) : base( parent )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return UIElementBorderStyle.Default;

				UltraToolbarsManager tm = this.ToolbarsManager;

				Infragistics.Win.AppStyling.UIRole role = this.UIRole;

				UIElementBorderStyle defaultBorderStyle;
				
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000) 
				{ 
					defaultBorderStyle = UIElementBorderStyle.None;				
				} 
				else 
				{	
					defaultBorderStyle = UIElementBorderStyle.Solid;
				}

				UIElementBorderStyle s;

				if ( null != role && null != tm )
				{
					UIElementBorderStyle roleBorderStyle =  role.BorderStyle;
					s = (UIElementBorderStyle)AppStyling.StyleUtilities.CalculateResolvedValue( tm.ComponentRole.ResolutionOrder, 
						roleBorderStyle, UIElementBorderStyle.Default, 
						UIElementBorderStyle.Default, 
						defaultBorderStyle );
				}
				else
				{
					s = defaultBorderStyle;
				}
				

				return DrawUtility.AdjustBorderStyle( s, this );
			}
		}

		public override Cursor Cursor
		{
			get
			{
				if ( null != this.ToolbarsManager && ! this.ToolbarsManager.Customizing )
					return Cursors.SizeAll;
				else
					return base.Cursor;
			}
		}

		#region DrawBorders
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{			
			if ( this.DrawAsActive )
			{
				Rectangle tmpRect = this.Rect;
				tmpRect.Width -= 1;
				tmpRect.Height -= 1;
				drawParams.DrawBorders( this.BorderStyle, this.BorderSides, tmpRect );
			}
		}
		#endregion // DrawBorders
		#region DrawForeground
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if ( null == this.ToolbarsManager )
				return;

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				return;

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
				this.DrawForegroundOfficeXP( drawParams );
			else
				this.DrawForegroundOffice2003( drawParams );

		}
		#endregion DrawForeground

		#region InitAppearance

		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.ToolbarsManager )
				return;

			// Resolve the role appearance first. As part of that we also include the colors
			// cached on the toolbars manager via convenience properties already along with
			// tools appearance. This will become the base on which the other appearances will
			// be resolved.
			// 			
			Infragistics.Win.AppStyling.UIRole role = this.UIRole;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			bool drawAsActive = this.DrawAsActive;
			// Since we can't draw on top unless the tool is being dragged right now which would
			// require using the hot colors thus making this condition redundant since we're going
			// to use the hot colors anyways.
			if (ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
				drawAsActive = false;

			if ( resOrder.UseStyleAfter || resOrder.UseStyleBefore )
			{
				if ( drawAsActive )
					role.ResolveAppearance( ref appearance, ref requestedProps,
						Infragistics.Win.AppStyling.RoleState.Pressed );
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
				{
					if ( drawAsActive )
						appearance.BackColor = XPItemColor.HighlightMouseOver;
					// Added special case for the hosted popup menu vs. the
					// auto created popup menu
					else if ( this.MenuAgent.IsControlContainer )
						appearance.BackColor = UltraToolbarsManager.DarkenColor( SystemColors.Control, 20);
					else
						appearance.BackColor = XPItemColor.MenuIconArea;
				}
				else if ( null != this.ToolbarsManager.MSColors )
				{
					if ( drawAsActive )
						appearance.BackColor = this.ToolbarsManager.MSColors.HighlightPopupMenuItem;
					else
                        // Use the Tearaway strip color as the back color
						appearance.BackColor = this.ToolbarsManager.MSColors.TearawayStrip;
				}
				else
				{
					if ( drawAsActive )
						appearance.BackColor = SystemColors.Highlight;
					else
						appearance.BackColor = UltraToolbarsManager.DarkenColor( SystemColors.Control, 20);
				}
				requestedProps &= ~AppearancePropFlags.BackColor;

			}

			if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps) )
			{
				appearance.ForeColor = this.ToolbarsManager.DefaultForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps) )
			{
				if ( this.DrawAsActive && this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
					appearance.BorderColor = XPItemColor.HighlightBorder;
				else if ( drawAsActive && null != this.ToolbarsManager.MSColors )
					appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorderHighlight;
				else
					appearance.BorderColor = this.ToolbarsManager.DefaultForeColor;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
		#endregion // InitAppearance

		#region Role
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if ( null != tm )
					return StyleUtils.GetRole( tm, StyleUtils.Role.MenuTearAwayStrip );
				else
					return null;
			}
		}
		#endregion //Role

		#region MenuAgent
		internal MenuAgentBase MenuAgent
		{
			get 
			{
				return this.PopupControl.MenuAgent;
			}
		}
		#endregion // MenuAgent

		#region PopupControl
		internal PopupControlBase PopupControl
		{
			get 
			{
				return this.Control as PopupControlBase; 
			}
		}
		#endregion // PopupControl
		#region ToolbarsManager
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}
		#endregion // ToolbarsManager

		#region Override Events

		#region OnMouseEnter
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.mouseInElement = true;

			// If there are any submenus opened then invoke the event so the
			// submenu can get closed.
			//
			if ( null != this.MenuAgent )
				this.MenuAgent.CloseOpenSubmenuTools( null, false );
			
			// Clear any pending close ups
			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.DropdownCloseupManager.ClearPendingRequests( );

			if ( this.DrawAsActive )
			{
				// Set the ActiveTool to null so that the main menu deactivates
				//
				this.ToolbarsManager.InternalSetActiveTool( null, false, false );

				// Mark the popumenu as inactive
				//
				this.MenuAgent.MenuItemsActivated = false;

				// Display the tooltip
				this.DisplayToolTip( );

				this.Parent.Invalidate(false);
			}

			this.DirtyChildElements();
		}
		#endregion OnMouseEnter

		#region OnMouseHover
		protected override void OnMouseHover()
		{
			if ( null == this.ToolbarsManager || 
				this.ToolbarsManager.IsToolBeingDragged( ) ||
				this.ToolbarsManager.IsTearawayBeingDragged( ) ||
				this.ToolbarsManager.IsToolbarBeingDragged( ) )
				return;

			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.DisplayToolTip( );
		}
		#endregion //OnMouseHover

		#region OnMouseLeave
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.mouseInElement = false;
			this.HideToolTip( );
			this.DirtyChildElements();
		}
		#endregion OnMouseLeave

		#region OnMouseDown
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left && 
				( ! this.ToolbarsManager.Customizing || this.ToolbarsManager.IsDesignMode ) )
			{
				PopupControlBase cb = this.PopupControl;

				if ( null == cb || cb.IsDisposed || cb.Disposing )
					return false;

				captureMouseForElement = this;

				this.HideToolTip( );

				// Make sure we redraw the button solid
				//
				this.Parent.Invalidate(false);

				Point mp = Control.MousePosition;
				mp = this.PopupControl.PointToClient( mp );

				// Create a rect which is 32 points high and is centered around the mouse point
				//
				Rectangle tBounds = new Rectangle( 0, mp.Y - 16, this.PopupControl.Width, 32 );

				this.ToolbarsManager.OnDragTearawayBegin( this.MenuAgent.TearawayTool, mp, this.PopupControl.RectangleToScreen( tBounds ) );

				return true;
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion OnMouseDown

		#region OnMouseMove
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if ( null == this.ToolbarsManager )
				return;

			if ( this.ToolbarsManager.IsTearawayBeingDragged( this.MenuAgent.TearawayTool ) )
			{
				// Send a drag move if this is the element that has captured the
				// mouse, otherwise send a drag end
				//
				if (this.PopupControl.ControlElement.ElementWithMouseCapture == this)
					this.ToolbarsManager.OnDragTearawayMove();
				else
					this.ToolbarsManager.OnDragTearawayEnd();

			}
			else
			{                
				this.DisplayToolTip( );

				base.OnMouseMove (e);
			}
		}
		#endregion OnMouseMove

		#region OnMouseUp
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if ( null != this.ToolbarsManager )
			{
				if ( this.ToolbarsManager.IsTearawayBeingDragged( this.MenuAgent.TearawayTool ) )
					this.ToolbarsManager.OnDragTearawayEnd();
			}

			return base.OnMouseUp (e);
		}
		#endregion OnMouseUp

		#endregion //Override Events

		#region DrawAsActive

		internal protected virtual bool DrawAsActive
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return false;

				if ( this.ToolbarsManager.IsTearawayBeingDragged( this.MenuAgent.TearawayTool ) )
					return true;

				if ( this.ToolbarsManager.IsInEditMode )
					return false;

				return mouseInElement && ! this.ToolbarsManager.Customizing;
			}
		}

		#endregion DrawAsActive

		#region WantsMouseHoverNotification
		/// <summary>
		/// Determines whether or not the element wants to receieve MouseHover and MouseHoverEnded notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}
		#endregion		// WantsMouseHoverNotification

		#region GetImageElement

		/// <summary>
		/// Returns an element representing an image for the strip. The base implementation returns null.
		/// </summary>
		/// <param name="oldElements">Elements that should be reused.</param>
		/// <param name="rectParent">Parent rect for the image.</param>
		/// <returns>An element representing the image.</returns>
		protected internal virtual ImageUIElementBase GetImageElement( 
			Infragistics.Win.UIElementsCollection oldElements, Rectangle rectParent )
		{
			return null;
		}
		#endregion //GetImageElement

		#region DrawForeground*

		private void DrawForegroundOfficeXP( UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;

			// Size of rectangle in pixel
			int rectSize = 32;

			// Reduce size of rectangle if the size of the window is too small
			//
			if ( rectSize > r.Width )
				rectSize = r.Width / 2;

			int x = r.X + ( ( r.Width - rectSize ) / 2 );
			int y = 0;

			if ( this.DrawAsActive )
			{
				y = r.Y + 2;

				for ( int i = 0; i < 3; i += 2 )
				{
					drawParams.Graphics.DrawLine( drawParams.GetPen( DrawCache.PenType.Solid, SystemColors.ControlText ),
						new System.Drawing.Point( x, y + i ), new System.Drawing.Point( x + rectSize, y + i ) );
				}
			}
			else
			{
				y = r.Y;

				for ( int i = 0; i < 5; i += 2 )
				{
					drawParams.Graphics.DrawLine( drawParams.GetPen( DrawCache.PenType.Solid2, SystemColors.ControlDark ),
						new System.Drawing.Point( x, y + i ), new System.Drawing.Point( x + rectSize, y + i ) );
				}
			}
		}

		private void DrawForegroundOffice2003( UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;

			Brush darkBrush, lightBrush;
			
			if ( this.ToolbarsManager.MSColors != null )
			{
				darkBrush = Utilities.CreateSolidBrush( this.ToolbarsManager.MSColors.GrabHandleDarkSquare );
			}
			else
			{
				darkBrush = Utilities.CreateSolidBrush( Office2003ColorTable.Colors.GrabHandleDarkSquare );
			}
			lightBrush = Brushes.White;

			// Size of rectangle in pixel
			int rectSize = 72;

			// Reduce size of rectangle if the size of the window is too small
			//
			if ( rectSize > r.Width )
				rectSize = r.Width / 2;

			int x = r.X + ( ( r.Width - rectSize ) / 2 );
			int y = 0;
			
			y = r.Y + 2;

			int numDots = ( rectSize + 1 ) / 4;				// number of dots to draw.
			for ( int i = 0; i < numDots; i++ )
			{
				drawParams.Graphics.FillRectangle( lightBrush, x + 1, y + 1, 2, 2 );	// light dots
				drawParams.Graphics.FillRectangle( darkBrush, x, y, 2, 2 );				// dark dots.		
				x += 4;
			}
			darkBrush.Dispose();
		}

		#endregion //DrawForeground*
        
		#region DisplayToolTip
		private void DisplayToolTip( )
		{
			if ( ! this.toolTipDisplayed && this.ToolbarsManager.ImmediateToolTipDisplayMode )
			{
				this.ToolbarsManager.DisplayToolTip( SR.GetString("TearawayToolTip") );
				this.toolTipDisplayed = true;
			}
		}
		#endregion // DisplayToolTip
		#region HideToolTip
		private void HideToolTip( )
		{
			if ( this.toolTipDisplayed )
			{
				this.ToolbarsManager.HideToolTip( );
				this.toolTipDisplayed = false;
			}
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}
		#endregion // HideToolTip

		#region PositionChildElements
		protected override void PositionChildElements()
		{
		
		}
		#endregion PositionChildElements

		private bool mouseInElement = false;
		private bool toolTipDisplayed = false;

	}
}
