using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a single theme 
	/// </summary>
	public class ThemedTab : ThemeItemBase
	{
		internal ThemedTab() : base( "TAB" ) { }

		/// <summary>
		/// Draws the tab pane.
		/// </summary>
		/// <param name="drawParams">Current drawparams.</param>
		/// <param name="rect">Area of element. Background is drawn to fit this rect.</param>
		/// <param name="clipRect">Cliprect specifies what part of the area should be drawn.</param>
		/// <returns>A System.Boolean indicating the success or failure of this function.</returns>
		public bool DrawTabPane( ref UIElementDrawParams drawParams, System.Drawing.Rectangle rect, System.Drawing.Rectangle clipRect )
		{
			const int TABP_PANE = 9;

			return this.DrawThemeBackground( ref drawParams, TABP_PANE, 0, rect, clipRect );
		}

		/// <summary>
		/// Draws the tab body.
		/// </summary>
		/// <param name="drawParams">Current drawparams.</param>
		/// <param name="rect">Area of element. Background is drawn to fit this rect.</param>
		/// <param name="clipRect">Cliprect specifies what part of the area should be drawn.</param>
		/// <returns>A System.Boolean indicating the success or failure of this function.</returns>
		public bool DrawTabBody( ref UIElementDrawParams drawParams, System.Drawing.Rectangle rect, System.Drawing.Rectangle clipRect )
		{
			const int TABP_BODY = 10;

			return this.DrawThemeBackground( ref drawParams, TABP_BODY, 0, rect, clipRect );
		}

		/// <summary>
		/// Draws the tab item.
		/// </summary>
		/// <param name="leftEdge">A <see cref="System.Boolean"/> indicating if this item is on the left extreme edge of the tabs group.</param>
		/// <param name="rightEdge">A <see cref="System.Boolean"/> indicating if this item is on the right extreme edge of the tabs group.</param>
		/// <param name="focused">A <see cref="System.Boolean"/> indicating if this item has focus.</param>
		/// <param name="selected">A <see cref="System.Boolean"/> indicating if this  item is selected.</param>
		/// <param name="tabState">Current <see cref="UIElementButtonState"/>, this is used to determine if this item 
		/// will draw in its mouseover state.</param>
		/// <param name="drawParams">Current drawparams.</param>
		/// <param name="rect">Area of element. Background is drawn to fit this rect.</param>
		/// <param name="clipRect">Cliprect specifies what part of the area should be drawn.</param>
		/// <returns>A System.Boolean indicating the success or failure of this function.</returns>
		public bool DrawTabItem(
			bool leftEdge, 
			bool rightEdge, 
			bool focused,
			bool selected,
			UIElementButtonState tabState,
			ref UIElementDrawParams drawParams, 
			System.Drawing.Rectangle rect, 
			System.Drawing.Rectangle clipRect )
		{
			return DrawTabItem(leftEdge, rightEdge, focused, selected, tabState, ref drawParams, rect, clipRect, TabLocation.Top);
		}

		/// <summary>
		/// Draws the tab item.
		/// </summary>
		/// <param name="leftEdge">A <see cref="System.Boolean"/> indicating if this item is on the left extreme edge of the tabs group.</param>
		/// <param name="rightEdge">A <see cref="System.Boolean"/> indicating if this item is on the right extreme edge of the tabs group.</param>
		/// <param name="focused">A <see cref="System.Boolean"/> indicating if this item has focus.</param>
		/// <param name="selected">A <see cref="System.Boolean"/> indicating if this  item is selected.</param>
		/// <param name="tabState">Current <see cref="UIElementButtonState"/>, this is used to determine if this item 
		/// will draw in its mouseover state.</param>
		/// <param name="drawParams">Current drawparams.</param>
		/// <param name="rect">Area of element. Background is drawn to fit this rect.</param>
		/// <param name="clipRect">Cliprect specifies what part of the area should be drawn.</param>
		/// <param name="tabLocation">A <see cref="TabLocation"/> to indicate where the tabs will be displayed.</param>
		/// <returns>A System.Boolean indicating the success or failure of this function.</returns>
		public bool DrawTabItem(
			bool leftEdge, 
			bool rightEdge, 
			bool focused,
			bool selected,
			UIElementButtonState tabState,
			ref UIElementDrawParams drawParams, 
			System.Drawing.Rectangle rect, 
			System.Drawing.Rectangle clipRect,
			TabLocation tabLocation)
		{
			//	ThemeTabState 'Tab State Parts
			const int TIS_NORMAL   = 1;
			const int TIS_HOT      = 2;
			const int TIS_SELECTED = 3;
			const int TIS_DISABLED = 4;
			const int TIS_FOCUSED  = 5;
			
			//	ThemeTabEdgeState 'Tab Edge State Parts
			const int TILES_NONE  = 1;
			const int TILES_LEFT  = 2;
			const int TILES_RIGHT = 3;
			const int TILES_BOTH  = 4;


			int edges;
		
			if (leftEdge && rightEdge)
				edges = TILES_BOTH;
			else if (leftEdge)
				edges = TILES_LEFT;
			else if (rightEdge)
				edges = TILES_RIGHT;
			else
				edges = TILES_NONE;

			int state = 0;

			if (focused)
				state =TIS_FOCUSED;
			else if (selected)
				state = TIS_SELECTED;
			else if ( (tabState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )
				state = TIS_DISABLED;
			else if ( (tabState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				state = TIS_HOT;
			else
				state = TIS_NORMAL;

			switch (tabLocation)
			{
				case TabLocation.Top:
					return this.DrawThemeBackground( ref drawParams, edges, state, rect, clipRect );
				default:
				{
					Rectangle rotateBounds;

					RotateFlipType rotate;
					switch (tabLocation)
					{
						case TabLocation.Left:
							rotateBounds = new Rectangle(0,0,rect.Height, rect.Width);
							rotate = RotateFlipType.Rotate90FlipX;
							break;
						case TabLocation.Right:
							rotateBounds = new Rectangle(0,0,rect.Height, rect.Width);
							rotate = RotateFlipType.Rotate90FlipNone;
							break;
						default:
							rotateBounds = new Rectangle(Point.Empty, rect.Size);
							rotate = RotateFlipType.Rotate180FlipX;
							break;
					}

					Bitmap source = null;

					Graphics gSource = null;
					
					try
					{
						source = new Bitmap(rotateBounds.Width, rotateBounds.Height);
						gSource = Graphics.FromImage(source);

						// Draw into the bitmap.
						//
						if (!this.DrawThemeBackground( gSource, edges, state, rotateBounds, rotateBounds ))
							return false;
							
						source.RotateFlip(rotate);

							Rectangle destRect = rect;
							destRect.Intersect(clipRect);

							drawParams.Graphics.DrawImage( 
								source, 
								destRect, 
								destRect.X - rect.X, 
								destRect.Y - rect.Y,
								destRect.Width, 
								destRect.Height, 
								GraphicsUnit.Pixel );

						return true;
					}
					catch
					{
						return false;
					}
					finally
					{
						if (gSource != null)
							gSource.Dispose();

						if (source != null)
							source.Dispose();
					}
				}
			}
		}

	}
}
