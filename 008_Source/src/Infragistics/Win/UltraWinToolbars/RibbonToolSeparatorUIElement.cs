#region Using directives

using Infragistics.Win;
using System.Drawing;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UiElement for ribbon tool separators
	/// </summary>
	public class RibbonToolSeparatorUIElement : UIElement	
	{		
		#region Constructor

		internal RibbonToolSeparatorUIElement( UIElement parent ) : base ( parent )
		{
		}

		#endregion

		#region Private Methods

		private static void GetSeparatorColors( ControlUIElementBase controlElement, out Color color1, out Color color2 )
		{
			UltraToolbarsManager manager = null != controlElement ? controlElement.UltraControl as UltraToolbarsManager : null;
			if ( null == manager )
			{
				color1 = System.Drawing.SystemColors.ControlDark;
				color2 = System.Drawing.SystemColors.ControlLightLight;
				return;
			}

			Color defColor1, defColor2;
			switch ( manager.StyleResolved )
			{
				case ToolbarStyle.Office2003: 
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.Office2007:
					defColor1 = manager.MSColors.SeparatorDark;
					defColor2 = manager.MSColors.SeparatorLight;
					break;
				case ToolbarStyle.Office2000:
				default:
					defColor1 = System.Drawing.SystemColors.ControlDark;
					defColor2 = System.Drawing.SystemColors.ControlLightLight;
					break;
			}

			color1 = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.RibbonToolSeparatorColor, Color.Empty, Color.Empty, defColor1 );
			color2 = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.RibbonToolSeparatorColor2, Color.Empty, Color.Empty, defColor2 );
		}

		#endregion // Private Methods

		#region BaseOverrides

		#region DrawBackColor

		/// <summary>
		/// Draws the element's background color, if it has one.
		/// </summary>
		/// <param name="drawParams">Parameters and state information used when drawing element</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the element's borders, if it has any.
		/// </summary>
		/// <param name="drawParams">Parameters and state information used when drawing element</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// paint the separator
			Rectangle rect = this.Rect;
			
			Point p1 = Point.Empty;

			Point p2 = Point.Empty;

			p1.X = rect.Left + rect.Width / 2 - 1;
			p1.Y = rect.Top + 4;

			p2.X = p1.X;
			p2.Y = rect.Bottom - 4;
			
			// Get the separator colors.
			// 
			Color separatorColor, separatorColor2;
			GetSeparatorColors( drawParams.ControlElement, out separatorColor, out separatorColor2 );

			// Get the pens.
			// 
			Pen pen1 = drawParams.GetPen( DrawCache.PenType.Solid, separatorColor );
			Pen pen2 = drawParams.GetPen( DrawCache.PenType.Solid2, separatorColor2 );

			// First draw the normal dark line.
			// 
			drawParams.Graphics.DrawLine( pen1, p1, p2 );

			// Shift one pixel to the right and draw the highlighed part of the
			// line.
			// 
			p1.X += 1;
			p2.X += 1;
			drawParams.Graphics.DrawLine( pen2, p1, p2 );
		}

		#endregion // DrawBorders

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background (i.e. from a tile image).
		/// </summary>
		/// <param name="drawParams">Parameters and state information used when drawing element</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawImageBackground
		
		#endregion // BaseOverrides
	}
}
