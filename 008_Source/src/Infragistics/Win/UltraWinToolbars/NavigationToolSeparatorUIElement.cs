using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement that draws the separator line between navigation buttons.
	/// </summary>
	public class NavigationToolSeparatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new NavigationToolSeparatorUIElement
		/// </summary>
		/// <param name="parent"></param>
		public NavigationToolSeparatorUIElement( NavigationButtonAreaUIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Properties

		#region SeparatorColor

		private Color SeparatorColor
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				
				if ( null == tm )
					return SystemColors.ControlDark;

				Color color = (Color) StyleUtils.GetCachedPropertyVal( tm, StyleUtils.CustomProperty.NavigationToolSeparatorColor, Color.Empty, Color.Empty, Color.Empty ); 

				if ( !color.IsEmpty )
					return color;

				return tm.MSColors.TaskPaneNavigationToolSeparatorDark;
			}
		}

		#endregion SeparatorColor

		#region SeparatorColor2

		private Color SeparatorColor2
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				
				if ( null == tm )
					return SystemColors.ControlDark;

				Color color = (Color) StyleUtils.GetCachedPropertyVal( tm, StyleUtils.CustomProperty.NavigationToolSeparatorColor2, Color.Empty, Color.Empty, Color.Empty ); 

				if ( !color.IsEmpty )
					return color;

				return tm.MSColors.TaskPaneNavigationToolSeparatorLight;
			}
		}

		#endregion SeparatorColor2

		#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraToolbarsManager;
			}
		}

		#endregion ToolbarsManager

		#endregion Properties

		#region Methods

		#region DrawBackColor

		/// <summary>
		/// This element is drawn by its borders, so we need to override this method
		/// so it doesn't draw the back color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor

		#region DrawBorders
        
		/// <summary>
		/// Draws the visual borders for this element.
		/// </summary>
		/// <param name="drawParams">Params object that controls the appearance that will be drawn.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;

			UltraToolbarsManager tm = this.ToolbarsManager;
			
			if ( null == tm || null == tm.MSColors )
				return;

			// Draw the dark line.
			Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor );
			drawParams.Graphics.DrawLine( pen, r.X, r.Top + 2, r.X, r.Bottom - 4 );

			// Draw the light line beside it.
			pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor2 );
			drawParams.Graphics.DrawLine( pen, r.X + 1, r.Top + 3, r.X + 1, r.Bottom - 3 );
		}

		#endregion DrawBorders

		#region DrawImageBackground

		/// <summary>
		/// This element is drawn by its borders, so we need to override this method
		/// so it doesn't draw the image background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			return;
		}

		#endregion DrawImageBackground

		#endregion Methods
	}
}
