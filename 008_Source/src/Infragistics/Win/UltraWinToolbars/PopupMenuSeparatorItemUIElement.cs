/*
 * Draws a horizontal separator line inside a popup menu, with its shape and colours chosen by the
 * toolbars manager's resolved style. The back colour and image background passes hand the
 * rectangle of the enclosing menu item area to ToolbarsManagerUtilities, so the icon column is
 * painted through the separator as it is through other items. The foreground pass then draws one
 * or two lines. Their colours come from a cached custom style property, with a default for each
 * style when that property is empty. The menu agent and the toolbars manager are both reached
 * through the hosting control.
 */
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup menu elements are UIElement representing a popup menus
	/// </summary>
	public class PopupMenuSeparatorItemUIElement : UIElement
	{
		public PopupMenuSeparatorItemUIElement( UIElement parent ) : base( parent )
		{
		}

		///<summary>
		/// Draws the menu separator area.
		///</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// Passes the enclosing item area's inner rect, or this element's own Rect when there
			// is none, so the icon-area fill lines up with the other menu items.
			ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// r supplies the line end points, while drawRect below is only narrowed to find where
			// the icon column ends.
			Rectangle r = this.RectInsideBorders;		

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
			{
				Rectangle drawRect = this.RectInsideBorders;
				Point		startPoint			= Point.Empty;
				Point		endPoint			= Point.Empty;

				// When images or the add/remove check column are shown, the line starts right of
				// the icon column. Otherwise it spans the whole width, inset by one pixel at each
				// end.
				if ( this.MenuAgent.ShouldShowImages( this ) == true ||
					 this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) == true )
				{
					PopupMenuItemAreaUIElement parentMainMenuElement = this.GetAncestor( typeof( PopupMenuItemAreaUIElement ) ) as PopupMenuItemAreaUIElement;
					if ( parentMainMenuElement != null )
					{
						Rectangle r2 = ToolbarsManagerUtilities.GetImageAreaRectForOfficeXP( parentMainMenuElement.RectInsideBorders, this.MenuAgent, this );
						// Example: with drawRect.Left at 2 and the image area's Right at 26, the
						// width becomes 24, so the line starts at x = 27 (drawRect.Right + 1).
						drawRect.Width = r2.Right - drawRect.Left;

						startPoint.X = drawRect.Right + 1;
						endPoint.X = r.Right - 1;
					}
				}
				else
				{
					startPoint.X = r.X + 1;
					endPoint.X = r.Right - 1;
				}

				// Vista draws two lines: the light SeparatorColor2 line one pixel below the top,
				// then the dark SeparatorColor line one pixel above it.
				startPoint.Y = r.Y + 1;
				endPoint.Y = startPoint.Y;

				Pen pen1 = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor2 );
				drawParams.Graphics.DrawLine( pen1, startPoint, endPoint );

				startPoint.Y = startPoint.Y - 1;
				endPoint.Y = endPoint.Y - 1;

				// The pen from GetPen is not disposed here, while this locally constructed pen is
				// released by the using block.
				using ( Pen pen2 = new Pen( this.SeparatorColor ) )
				{
					drawParams.Graphics.DrawLine( pen2, startPoint, endPoint );
				}
			}
			else
			{
				// Styles other than Vista and Office2000 draw a single line in SeparatorColor.
				if ( this.ToolbarsManager.IsNonOffice2000Style )
				{
					Rectangle drawRect = this.RectInsideBorders;
					Point startPoint = Point.Empty, endPoint = Point.Empty;

					if ( this.MenuAgent.ShouldShowImages( this ) == true ||
						 this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) == true )
					{
						Rectangle imageRect = this.MenuAgent.GetImageRect( this, false, VAlign.Default );
						// Example: with Left 0, imageRect.Right 20 and a text left padding of 4,
						// the width is 24. With image paddings of 2 and 2 it becomes 28, and the
						// line starts at x = 28.
						drawRect.Width = imageRect.Right - drawRect.Left + this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

						// 3/3/05 - Office 2003 style.
						if ( this.MenuAgent.ShouldShowImages( this ) == true )
							drawRect.Width += this.MenuAgent.Metrics.MenuitemImagePaddingLeft + this.MenuAgent.Metrics.MenuitemImagePaddingRight;

						startPoint.X = drawRect.Right;
						endPoint.X = r.Right - 1;
					}
					else
					{
						startPoint.X = r.X + 1;
						endPoint.X = r.Right - 1;
					}

					startPoint.Y = r.Y + 1;
					endPoint.Y = startPoint.Y;

					Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor );
					drawParams.Graphics.DrawLine( pen, startPoint, endPoint );

					// Returning here stops the Office2000 two-line drawing below from also
					// running.
					return;
				}
				
				
				int offset = r.X + this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000;
				int y = this.RectInsideBorders.Y + 4;
				
				Pen pen1 = Infragistics.Win.Utilities.CreatePen( this.SeparatorColor );
				Pen pen2 = Infragistics.Win.Utilities.CreatePen( this.SeparatorColor2 );

				drawParams.Graphics.DrawLine( pen1, new Point( offset, y ), new Point( r.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, y ) );
				drawParams.Graphics.DrawLine( pen2, new Point( offset, y + 1 ), new Point( r.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, y + 1 ) );

				pen1.Dispose();
				pen2.Dispose();
			}
		}

		///<summary>
		///Overridden. Draws the image background.
		///</summary>		
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// Unlike the back colour pass, this call also passes the element's Enabled state.
			ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams, false, this.Enabled, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this );
		}

		#region InitAppearance
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The whole appearance is resolved by the menu agent, and no defaults are applied
			// here.
			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}
		#endregion // InitAppearance

		#region MenuAgent
		internal MenuAgentBase MenuAgent
		{
			get 
			{
				return this.PopupControlBase.MenuAgent;
			}
		}
		#endregion // MenuAgent

		#region PopupControlBase
		internal PopupControlBase PopupControlBase
		{
			// This is a direct cast, so it throws if the owning control is not a PopupControlBase.
			// MenuAgent and ToolbarsManager both depend on it.
			get { return (PopupControlBase)this.Control; }
		}
		#endregion // PopupControlBase

		#region ToolbarsManager
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControlBase.ToolbarsManager;
			}
		}
		#endregion // ToolbarsManager

		#region OwningMenuItemAreaRectInsideBorders

		private Rectangle OwningMenuItemAreaRectInsideBorders
		{
			get
			{
				MenuItemAreaUIElement menuItemAreaElem = (MenuItemAreaUIElement)this.GetAncestor( typeof( MenuItemAreaUIElement ) );

				// Falls back to this element's own Rect when it is not inside a
				// MenuItemAreaUIElement.
				if ( menuItemAreaElem == null )
					return this.Rect;

				return menuItemAreaElem.RectInsideBorders;
			}
		}

		#endregion //OwningMenuItemAreaRectInsideBorders

		private Color SeparatorColor
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if ( null == tm )
					return SystemColors.ControlDark;

				// A non-empty cached MenuItemSeparatorColor overrides every style default below.
				Color color = (Color)StyleUtils.GetCachedPropertyVal( tm, StyleUtils.CustomProperty.MenuItemSeparatorColor, Color.Empty, Color.Empty, Color.Empty );

				if ( ! color.IsEmpty )
					return color;
				
				switch ( tm.StyleResolved )
				{
					case ToolbarStyle.OfficeXP:
						// OfficeXP darkens the system control colour by 35.
						return UltraToolbarsManager.DarkenColor( SystemColors.Control, 35 );
					
					case ToolbarStyle.Office2007:
						return Office2007ColorTable.Colors.ColorBoxBorder;		

					case ToolbarStyle.Office2003:
					case ToolbarStyle.VisualStudio2005:
						return tm.MSColors.SeparatorDark;
					
					case ToolbarStyle.WindowsVista:
						return WindowsVistaColorTable.Colors.MenuIconAreaBorderDark;

					case ToolbarStyle.Office2000:
					// Office2000 and any style not listed use ControlDark.
					default:
						return SystemColors.ControlDark;
				}
			}
		}

		/// <summary>
		/// This is the light companion to SeparatorColor. Only Vista has its own default here, and
		/// every other style falls back to ControlLightLight.
		/// </summary>
		private Color SeparatorColor2
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if ( null == tm )
					return SystemColors.ControlLightLight;

				Color color = (Color)StyleUtils.GetCachedPropertyVal( tm, StyleUtils.CustomProperty.MenuItemSeparatorColor2, Color.Empty, Color.Empty, Color.Empty );

				if ( ! color.IsEmpty )
					return color;

				if ( tm.StyleResolved == ToolbarStyle.WindowsVista )
					return WindowsVistaColorTable.Colors.MenuIconAreaBorderLight;

				return SystemColors.ControlLightLight;
			}
		}

		/// <summary>
		/// A separator has no child elements, so there is nothing to position.
		/// </summary>
		protected override void PositionChildElements()
		{
		}
	}
}
