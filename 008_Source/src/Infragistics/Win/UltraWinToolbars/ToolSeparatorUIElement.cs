/*
 * Draws a toolbar separator as a one- or two-pixel line centred in the element's rectangle, either
 * vertical or horizontal, with insets and colours that depend on the toolbar style. Initialize
 * must run before drawing, because DrawBorders and both colour properties read the orientation and
 * style it stores. The colours come from the manager's style properties, which the element reaches
 * through its nearest ToolbarUIElement ancestor. When no style value is set, each style has its
 * own default colour. The background colour and image background are not drawn, so only the line
 * shows.
 */
#region Using directives

using Infragistics.Shared;
using System;
using System.Drawing;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for tool separators
	/// </summary>
	public class ToolSeparatorUIElement : UIElement	
	{		
		#region Private Members

		/// <summary>
		/// Set only by Initialize; until then it is false, so the separator is drawn as a
		/// horizontal line.
		/// </summary>
		private bool vertical; 

		private ToolbarStyle style;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructor for ToolSeparator UIElement
		/// </summary>
		/// <param name="parentElement"></param>
		public ToolSeparatorUIElement( UIElement parentElement ) : base ( parentElement )
		{
			
		}


		#endregion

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

			// True for Office2003, Office2007, ScenicRibbon and VisualStudio2005. These styles get
			// a line inset by about a quarter of the rectangle at each end, while other styles are
			// inset by one pixel.
			bool officeXPOrPlus = this.Style == ToolbarStyle.Office2003 || style == ToolbarStyle.Office2007 || this.Style == ToolbarStyle.ScenicRibbon || this.Style == ToolbarStyle.VisualStudio2005;

			if ( vertical )
			{
				// Make the separators look a bit nicer in office 2003 style.
				//
				if ( officeXPOrPlus )
				{
					if ( this.Style == ToolbarStyle.Office2003 || this.Style == ToolbarStyle.ScenicRibbon || this.Style == ToolbarStyle.Office2007 )
					{
						// Example: a rect at 0,0 sized 6x24 gives p1 (2,5) and p2 (2,16), so the
						// line covers roughly the middle half of the height.
						p1.X = rect.Left + rect.Width / 2 - 1;
						p1.Y = rect.Top + rect.Height / 4 - 1;
					
						p2.X = p1.X;
						p2.Y = rect.Bottom - rect.Height / 4 - 2;
					}
					else // VS2005
					{
						// With the same 6x24 rect, this gives p1 (2,6) and p2 (2,19), which is
						// slightly lower and longer than the Office2003 line.
						p1.X = rect.Left + rect.Width / 2 - 1;
						p1.Y = rect.Top + rect.Height / 4;
						
						p2.X = p1.X;
						p2.Y = rect.Bottom - rect.Height / 4 + 1;
					}
				}
				else
				{
					// With the 6x24 rect, the line runs nearly the full height, from (2,1) to
					// (2,23).
					p1.X = rect.Left + rect.Width / 2 - 1;
					p1.Y = rect.Top + 1;
				
					p2.X = p1.X;
					p2.Y = rect.Bottom - 1;
				}
			}
			else
			{
				// Make the separators look a bit nicer in office 2003 style.
				//
				if ( officeXPOrPlus )
				{
					if ( this.Style == ToolbarStyle.Office2003 )
					{
						// Example: a rect at 0,0 sized 40x6 gives p1 (11,2) and p2 (29,2).
						p1.Y = rect.Top + rect.Height / 2 - 1;
						p1.X = rect.Left + rect.Width / 4 + 1;
					
						p2.X = rect.Right - rect.Width / 4 - 1;
						p2.Y = p1.Y;
					}
					else // Office2007 / ScenicRibbon / VS2005
					{
						// With the same 40x6 rect, this gives p1 (9,2) and p2 (31,2), two pixels
						// longer at each end than in Office2003.
						p1.Y = rect.Top + rect.Height / 2 - 1;

						p1.X = rect.Left + rect.Width / 4 - 1;
						
						p2.X = rect.Right - rect.Width / 4 + 1;
						p2.Y = p1.Y;
					}
				}
				else
				{
					// With the 40x6 rect, the line runs from (1,2) to (39,2).
					p1.X = rect.Left + 1;
					p1.Y = rect.Top + rect.Height / 2 - 1;
				
					p2.X = rect.Right - 1;
					p2.Y = p1.Y;
				}
			}

			// Draw the two-colored line for these styles.
			//
			if ( this.Style == ToolbarStyle.Office2000 || this.Style == ToolbarStyle.Office2003 || this.Style == ToolbarStyle.Office2007 || this.Style == ToolbarStyle.ScenicRibbon )
			{
				// These pens are made here rather than taken from the draw cache, so this method
				// owns them and disposes them after both lines are drawn.
				Pen pen = Utilities.CreatePen( this.SeparatorColor );
				Pen pen2 = Utilities.CreatePen( this.SeparatorColor2 );
				
				drawParams.Graphics.DrawLine( pen, p1, p2 );

				if ( vertical )
				{
					if ( this.Style == ToolbarStyle.Office2000 )
					{
						p1.X += 1;
						p2.X += 1;
					}
					else
					{
						// For the styles other than Office2000, the highlight line moves one pixel
						// right and one pixel down, so it sits diagonally next to the first line.
						// Office2000 moves it only one pixel to the side.
						p1.X += 1;
						p1.Y += 1;
						p2.X += 1;
						p2.Y += 1;
					}
				}
				else
				{
					if ( this.Style == ToolbarStyle.Office2000 )
					{
						p1.Y += 1;
						p2.Y += 1;
					}
					else
					{
						p1.X += 1;
						p1.Y += 1;

						p2.X += 1;
						p2.Y += 1;
					}
				}

				drawParams.Graphics.DrawLine( pen2, p1, p2 );
				pen.Dispose(); pen = null;
				pen2.Dispose(); pen2 = null;
			}
			// Special painting code for the WindowsVista style.
			// 
			else if ( ToolbarStyle.WindowsVista == this.Style )
			{
				// The SeparatorColor2 line is drawn first. Then the SeparatorColor line is drawn
				// one pixel further left in X. For a horizontal separator, that shift runs along
				// the line instead of beside it.
				Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor2 );
				drawParams.Graphics.DrawLine( pen, p1, p2 );
				p1.X = p1.X - 1;
				p2.X = p2.X - 1;
				using ( Pen whitePen = new Pen( this.SeparatorColor ) )
					drawParams.Graphics.DrawLine( whitePen, p1, p2 );
			}
			else
			{			
				// Every other style, including OfficeXP and VisualStudio2005, draws a single line
				// in SeparatorColor.
				Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor );

				drawParams.Graphics.DrawLine( pen, p1, p2 );
			}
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

		#region Properties

		internal ToolbarStyle Style
		{
			get { return this.style; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{				
				// This returns null when the separator has no ToolbarUIElement ancestor. In that
				// case the colour properties fall back to system colours.
				ToolbarUIElement toolbarUIElement = this.GetAncestor(typeof(ToolbarUIElement ) ) as ToolbarUIElement;

				if ( toolbarUIElement == null )
					return null;

				return toolbarUIElement.ToolbarsManager;
			}
		}

		/// <summary>
		/// Returns the value passed in initialize. If true the separator will be drawn vertically
		/// </summary>
		public bool Vertical
		{
			get{ return this.vertical; }
		}

		#endregion // Properties

		#region Private Properties

		private Color SeparatorColor 
		{ 
			get
			{				
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null  )
					return SystemColors.ControlDark;

				// Color.Empty is passed as the default, so an empty result means no style value is
				// set. Only a non-empty value overrides the per-style default below.
				Object val = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.ToolSeparatorColor, Color.Empty, Color.Empty, Color.Empty );

				if ( false == ( (Color)val ).IsEmpty )
					return (Color)val;

				switch ( this.Style ) 
				{
					case ToolbarStyle.Office2003: 
					case ToolbarStyle.VisualStudio2005:
					case ToolbarStyle.Office2007:
					case ToolbarStyle.WindowsVista:
					case ToolbarStyle.ScenicRibbon:
						return manager.MSColors.SeparatorDark;
					case ToolbarStyle.Office2000:
					default:
						return System.Drawing.SystemColors.ControlDark;
				}
			}
		}

		private Color SeparatorColor2
		{
			get
			{				
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null  )
					return SystemColors.ControlLightLight;

				Object val = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.ToolSeparatorColor2, Color.Empty, Color.Empty, Color.Empty );

				if ( false == ( (Color)val ).IsEmpty )
					return (Color)val;

				// In this switch VisualStudio2005 returns the dark colour and OfficeXP returns
				// ControlDark, so for those styles both colours are dark.
				switch ( this.Style ) 
				{
					case ToolbarStyle.Office2003:			
					case ToolbarStyle.Office2007:							
					case ToolbarStyle.WindowsVista:
					case ToolbarStyle.ScenicRibbon:
						return manager.MSColors.SeparatorLight;
					case ToolbarStyle.VisualStudio2005:
						return manager.MSColors.SeparatorDark;
					case ToolbarStyle.OfficeXP:							
						return System.Drawing.SystemColors.ControlDark;
					case ToolbarStyle.Office2000:
					default:
						return System.Drawing.SystemColors.ControlLightLight;
				}
			}
		}
		#endregion // Private Properties
        
		#region Internal Methods

		/// <summary>
		/// Stores the orientation and toolbar style that DrawBorders and the colour properties
		/// read. Call this before the element is painted.
		/// </summary>
		internal protected void Initialize( bool vertical, ToolbarStyle style ) 
		{
			this.vertical = vertical;			

			this.style = style;
		}
		#endregion // Internal Methods
	}
}
