/*
 * Paints a hot-track highlight over a single tab in the Office 2007 ribbon style, using thin
 * semi-transparent gradient lines along the tab's edges. The constructor stores the tab item and
 * its TabManager, and both are later read by InitAppearance and DrawBorders. InitAppearance
 * defaults the back color to transparent and, for a hot-tracked ribbon tab outside high contrast,
 * lets the tab resolve its hot appearance first. DrawBorders then picks line colors from the
 * resolved border colors for the selected tab, or from Office2007ColorTable for other tabs, and
 * lays out lines for each tab orientation. In any other style or state it falls back to the base
 * border drawing, and the element never asks for input notifications.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;


#endregion // Using directives

namespace Infragistics.Win
{
	#region TabHighlightUIElement

	/// <summary>
	/// Represents a touched area on the tab highlight.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// You can use the Tab property of this class to determine which tab the UIElement represents and the TabManager property to access information about the tab control that owns the tab item. 
	/// </p>
	/// </remarks>
	public class TabHighlightUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// The tab item whose hot, hot-track and selected state decide what is drawn, and whose
		/// appearance is resolved in InitAppearance.
		/// </summary>
		private ITabItem tab;
		/// <summary>
		/// Supplies the resolved style, orientation, selected tab and tab provider; it is set only
		/// in the constructor and is dereferenced without a null check.
		/// </summary>
		private TabManager tabManager;

		#endregion // Private Members

		#region Public Properties

		#region Tab

		/// <summary>
		/// The <see cref="ITabItem"/> for the element.
		/// </summary>
		public ITabItem Tab
		{
			get 
			{
				return this.tab;
			}
			set
			{
				// Assignment is the only effect of the setter; it does not touch PrimaryContext,
				// which the constructor set.
				if ( this.tab != value )
				{
					this.tab = value;
				}
			}
		}

		#endregion // Tab

		#region TabManager

		/// <summary>
		/// Returns the TabManager
		/// </summary>
		public TabManager TabManager
		{
			// There is no setter, so the manager stays the one passed to the constructor.
			get 
			{
				return this.tabManager;
			}
		}

		#endregion // TabManager

		#endregion // Public Properties

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="TabHighlightUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
		/// <param name="tab">The <see cref="ITabItem"/> for the element.</param>
		/// <param name="tabManager">The TabManager</param>
		public TabHighlightUIElement( UIElement parent, ITabItem tab, TabManager tabManager )
			: base( parent )
		{
			// Neither argument is checked here, so a null tab or manager only fails later, when
			// appearance or borders are resolved.
			this.tab = tab;
			this.tabManager = tabManager;

			// Ties the element's primary context to the tab item it highlights.
			this.PrimaryContext = tab;
		}

		#endregion // Constructor

		#region Base Class Overriden Methods

		#region InitAppearance

		/// <summary>
		/// Initializes appearance for drawing
		/// </summary>
		/// <param name="appearance">The appearance</param>
		/// <param name="requestedProps">The requested props for the appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The back color becomes fully transparent unless the incoming appearance already set
			// its alpha; clearing the flag marks it as resolved so later steps do not overwrite
			// it.
			if ( (requestedProps & AppearancePropFlags.BackColorAlpha) != 0 )
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha) )
				{
					appearance.BackColorAlpha = Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}

			// Only a ribbon-style tab with HotTrack on, reported Hot by the tab provider, and not
			// in high contrast takes its appearance from the tab itself.
			if ( this.tabManager.StyleResolved == TabStyle.Office2007Ribbon 
				&& this.tab.HotTrack
				&& ( this.tabManager.TabProvider.GetTabItemState( this.tab ) & TabState.Hot ) != 0
				&& !Utilities.IsHighContrast )
			{
				// The state handed to the tab comes from the manager's GetTabItemState, while the
				// gate above tested the provider's state.
				TabState itemState = this.TabManager.GetTabItemState( this.tab );
				// Logical appearance flags are removed before the tab resolves and added back
				// afterwards, so the tab fills only the non-logical properties here and the
				// logical ones stay requested for the base call.
				AppearancePropFlags logicalAppearanceProps = requestedProps & LogicalAppearancePropFlagsEx.AllLogicalProps;
				requestedProps &= ~logicalAppearanceProps;

				this.tab.ResolveAppearance( itemState, ref appearance, ref requestedProps );

				requestedProps |= logicalAppearanceProps;
			}

			// Whatever is still flagged in requestedProps is resolved by the base class.
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region DrawBorders

		/// <summary>
		/// Draws the borders of an object with a border relative to its rect.
		/// </summary>
		/// <param name="drawParams">The object item drawing parameters.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// When the manager suppresses the glow for this tab, nothing is drawn at all, not even
			// the base borders.
			if ( TabManager.ShouldSuppressTabHighlightGlow( this.tab ) )
			{
				return;
			}

			// The same gate as in InitAppearance but without the high-contrast test; failing it
			// goes to base.DrawBorders at the end.
			if ( this.tabManager.StyleResolved == TabStyle.Office2007Ribbon
				&& this.tab.HotTrack
				&& ( this.tabManager.TabProvider.GetTabItemState( this.tab ) & TabState.Hot ) != 0 )
			{
				Graphics graphics		= drawParams.Graphics;
				Rectangle bounds		= this.Rect;
				TabOrientation orientation = this.tabManager.TabOrientationResolved;

				// The selected tab derives its colors from its resolved border colors, while any
				// other hot tab uses fixed colors from the color table.
				if ( this.tabManager.SelectedTabItem == this.tab )
				{
					Color fromColor = drawParams.AppearanceData.BorderColor;
					Color toColor = drawParams.AppearanceData.BorderColor2;

					// If either border color is Color.Empty, the method returns at the end of this
					// branch without drawing anything and without calling the base.
					if ( fromColor != Color.Empty
						&& toColor != Color.Empty )
					{
						// Each channel is the integer mean of the two border colors, truncated;
						// for example from (200,100,50) and to (100,51,0) give (150,75,25).
						int borderColorAverageR = (toColor.R + fromColor.R) / 2;
						int borderColorAverageG = (toColor.G + fromColor.G) / 2;
						int borderColorAverageB = (toColor.B + fromColor.B) / 2;

						Color borderColor = drawParams.AppearanceData.BorderColor2;

						// The three-argument FromArgb gives an opaque color; the alpha is applied
						// below.
						Color averageBorderColor = Color.FromArgb( borderColorAverageR, borderColorAverageG, borderColorAverageB );

						Color brightOuterGlowColorStart = Color.Empty;
						Color brightOuterGlowColorEnd = Color.Empty;

						// FromArgb(alpha, color) keeps the color's RGB and replaces its alpha. In
						// the Black scheme the bright colors come from the color table at alpha
						// 150 fading to 20; otherwise they use the average border color at alpha
						// 225 and 150.
						if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
						{
							brightOuterGlowColorStart = Color.FromArgb( 150, Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor );
							brightOuterGlowColorEnd = Color.FromArgb( 20, brightOuterGlowColorStart );

						}
						else
						{
							brightOuterGlowColorStart = Color.FromArgb( 225, averageBorderColor );
							brightOuterGlowColorEnd = Color.FromArgb( 150, averageBorderColor );
						}

						// The dark colors keep BorderColor2's RGB at alpha 150 and 50.
						Color darkOuterGlowColorStart = Color.FromArgb( 150, borderColor );
						Color darkOuterGlowColorEnd = Color.FromArgb( 50, borderColor );

						// Integer center of the bounds, used to split each outer edge line in two;
						// for Left 10 and Width 21 the center X is 20.
						int centerPointX = bounds.Left + (bounds.Width / 2);
						int centerPointY = bounds.Top + (bounds.Height / 2);

					
						
						// Pens created here with new are disposed after the switch, while pens
						// from drawParams.GetPen belong to the draw cache and are not disposed
						// here.
						LinearGradientBrush brightBrush = null;
						LinearGradientBrush darkBrush = null;
						Pen brightOuterPen = null;
						Pen darkOuterPen = null;

						// Each orientation draws two passes: inner lines one pixel inside the two
						// long edges, then outer lines on the edges themselves. An orientation
						// outside the listed cases draws nothing and still skips the base borders.
						switch ( orientation )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:

								// In the Black scheme one gradient pen draws all four lines of
								// both passes.
								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									Rectangle tempRectSub = bounds;
									// Inflating by one pixel on each side, e.g. (10,5,20,30) to
									// (9,4,22,32), makes the gradient's end colors fall just
									// outside the drawn lines.
									tempRectSub.Inflate( 1, 1 );

									// A vertical gradient runs from its first color at the top to
									// its second at the bottom, so these lines fade from alpha 20
									// at the top to 150 at the bottom.
									brightBrush = new LinearGradientBrush( tempRectSub, brightOuterGlowColorEnd, brightOuterGlowColorStart, LinearGradientMode.Vertical );
									
									brightOuterPen = new Pen( brightBrush );

									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Right - 2, bounds.Top ),
										new Point( bounds.Right - 2, bounds.Bottom ) );

									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Left + 1, bounds.Bottom - 1 ),
										new Point( bounds.Left + 1, bounds.Top ) );
								}
								else
								{
									// Outside the Black scheme the inner lines are solid: the
									// start color on the right edge and the end color on the left
									// edge.
									Pen topPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorStart );
									graphics.DrawLine(
										topPen2,
										new Point( bounds.Right - 2, bounds.Top ),
										new Point( bounds.Right - 2, bounds.Bottom ) );

									Pen bottomPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorEnd );
									graphics.DrawLine(
										bottomPen2,
										new Point( bounds.Left + 1, bounds.Bottom - 1 ),
										new Point( bounds.Left + 1, bounds.Top ) );
								}

								// Reuses the pen built in the first Black-scheme block, so the two
								// Black checks must stay paired.
								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Left, bounds.Bottom - 1 ),
										new Point( bounds.Left, bounds.Top ) );

									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Right - 1, bounds.Bottom - 1 ),
										new Point( bounds.Right - 1, bounds.Top ) );
								}
								else
								{
									// Both outer pens use the dark colors, in opposite directions.
									// The upper half of each edge goes from alpha 50 at the top
									// toward about 100 at the center; the lower half fades from
									// about 100 back to 50, so each edge is most opaque at its
									// middle.
									brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Vertical );
									brightOuterPen = new Pen( brightBrush );

									darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Vertical );
									darkOuterPen = new Pen( darkBrush );

									// The upper half stops at Top + 1 and the lower half starts at
									// centerPointY + 1, so the two pens do not overlap on the
									// center pixel.
									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Left, centerPointY ),
										new Point( bounds.Left, bounds.Top + 1 ) );

									graphics.DrawLine(
										darkOuterPen,
										new Point( bounds.Left, bounds.Bottom - 1 ),
										new Point( bounds.Left, centerPointY + 1 ) );

									graphics.DrawLine(
										brightOuterPen,
										new Point( bounds.Right - 1, centerPointY ),
										new Point( bounds.Right - 1, bounds.Top + 1 ) );

									graphics.DrawLine(
										darkOuterPen,
										new Point( bounds.Right - 1, bounds.Bottom - 1 ),
										new Point( bounds.Right - 1, centerPointY + 1 ) );
								}

								break;

								# region Horizontal Down

							// For bottom tabs the Black gradient is reversed, opaque at the top
							// and faint at the bottom, mirroring the top-tab layout.
							case TabOrientation.HorizontalBottom:
							case TabOrientation.HorizontalBottomFlippedImages:

								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									Rectangle tempRectSub = bounds;
									tempRectSub.Inflate( 1, 1 );

									brightBrush = new LinearGradientBrush( tempRectSub, brightOuterGlowColorStart, brightOuterGlowColorEnd, LinearGradientMode.Vertical );
									
									brightOuterPen = new Pen( brightBrush );


									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Right - 2, bounds.Bottom ),
										new Point( bounds.Right - 2, bounds.Top ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left + 1, bounds.Top ),
										new Point( bounds.Left + 1, bounds.Bottom ) );
								}
								else
								{
									Pen topPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorStart );
									graphics.DrawLine( topPen2,
										new Point( bounds.Right - 2, bounds.Bottom ),
										new Point( bounds.Right - 2, bounds.Top ) );

									Pen bottomPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorEnd );
									graphics.DrawLine( bottomPen2,
										new Point( bounds.Left + 1, bounds.Top ),
										new Point( bounds.Left + 1, bounds.Bottom ) );
								}


								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									// The Black outer lines stop at Bottom - 2 here, one pixel
									// shorter than for top tabs.
									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, bounds.Bottom - 2 ),
										new Point( bounds.Left, bounds.Top ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Right - 1, bounds.Bottom - 2 ),
										new Point( bounds.Right - 1, bounds.Top ) );
								}
								else
								{
									// Same split as for top tabs, except the right upper half
									// reaches Top and the right lower half starts at Bottom - 2.
									brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Vertical );
									brightOuterPen = new Pen( brightBrush );

									darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Vertical );
									darkOuterPen = new Pen( darkBrush );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, centerPointY ),
										new Point( bounds.Left, bounds.Top + 1 ) );

									graphics.DrawLine( darkOuterPen,
										new Point( bounds.Left, bounds.Bottom - 1 ),
										new Point( bounds.Left, centerPointY + 1 ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Right - 1, centerPointY ),
										new Point( bounds.Right - 1, bounds.Top ) );

									graphics.DrawLine( darkOuterPen,
										new Point( bounds.Right - 1, bounds.Bottom - 2 ),
										new Point( bounds.Right - 1, centerPointY + 1 ) );
								}

								break;

								#endregion // Horizontal Down

								#region VerticalRight

							// Side tabs swap axes: horizontal gradients and lines along the top
							// and bottom edges, with the outer edges split at centerPointX.
							case TabOrientation.VerticalRight:
							case TabOrientation.VerticalRightFlippedImages:

								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									Rectangle tempRectSub = bounds;
									tempRectSub.Inflate( 1, 1 );

									// The Black gradient runs from alpha 20 at the left to 150 at
									// the right.
									brightBrush = new LinearGradientBrush( tempRectSub, brightOuterGlowColorEnd, brightOuterGlowColorStart, LinearGradientMode.Horizontal );
									
									brightOuterPen = new Pen( brightBrush );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Right - 1, bounds.Top + 1 ),
										new Point( bounds.Left, bounds.Top + 1 ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Right - 1, bounds.Bottom - 2 ),
										new Point( bounds.Left, bounds.Bottom - 2 ) );
								}
								else
								{
									Pen topPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorStart );
									graphics.DrawLine( topPen2,
										new Point( bounds.Right - 1, bounds.Top + 1 ),
										new Point( bounds.Left, bounds.Top + 1 ) );

									Pen bottomPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorEnd );
									graphics.DrawLine( bottomPen2,
										new Point( bounds.Right - 1, bounds.Bottom - 2 ),
										new Point( bounds.Left, bounds.Bottom - 2 ) );
								}


								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
										graphics.DrawLine( brightOuterPen,
											new Point( bounds.Left + 1, bounds.Top ),
											new Point( bounds.Right - 1, bounds.Top ) );

										graphics.DrawLine( brightOuterPen,
											new Point( bounds.Left + 1, bounds.Bottom - 1 ),
											new Point( bounds.Right - 1, bounds.Bottom - 1 ) );
								}
								else
								{
									// The left half of each outer edge uses the bright pen and the
									// right half the dark pen, again peaking near the center.
									brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Horizontal );
									brightOuterPen = new Pen( brightBrush );

									darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Horizontal );
									darkOuterPen = new Pen( darkBrush );

									graphics.DrawLine( brightOuterPen,
										new Point( centerPointX, bounds.Top ),
										new Point( bounds.Left + 1, bounds.Top ) );

									graphics.DrawLine( darkOuterPen,
										new Point( centerPointX + 1, bounds.Top ),
										new Point( bounds.Right, bounds.Top ) );

									graphics.DrawLine( brightOuterPen,
										new Point( centerPointX, bounds.Bottom - 1 ),
										new Point( bounds.Left + 1, bounds.Bottom - 1 ) );

									graphics.DrawLine( darkOuterPen,
										new Point( centerPointX + 1, bounds.Bottom - 1 ),
										new Point( bounds.Right, bounds.Bottom - 1 ) );
								}

								break;

							#endregion // VerticalRight

								#region VerticalLeft

							case TabOrientation.VerticalLeft:
							case TabOrientation.VerticalLeftFlippedImages:

								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									Rectangle tempRectSub = bounds;
									tempRectSub.Inflate( 1, 1 );

									// For left-side tabs the Black gradient is reversed, opaque at
									// the left and faint at the right.
									brightBrush = new LinearGradientBrush( tempRectSub, brightOuterGlowColorStart, brightOuterGlowColorEnd, LinearGradientMode.Horizontal );
									
									brightOuterPen = new Pen( brightBrush );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, bounds.Top + 1 ),
										new Point( bounds.Right, bounds.Top + 1 ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, bounds.Bottom - 2 ),
										new Point( bounds.Right, bounds.Bottom - 2 ) );

								}
								else
								{
									Pen topPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorStart );
									graphics.DrawLine( topPen2,
										new Point( bounds.Left, bounds.Top + 1 ),
										new Point( bounds.Right, bounds.Top + 1 ) );

									Pen bottomPen2 = drawParams.GetPen( DrawCache.PenType.Solid, brightOuterGlowColorEnd );
									graphics.DrawLine( bottomPen2,
										new Point( bounds.Left, bounds.Bottom - 2 ),
										new Point( bounds.Right, bounds.Bottom - 2 ) );
								}


								if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
								{
									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, bounds.Top ),
										new Point( bounds.Right - 1, bounds.Top ) );

									graphics.DrawLine( brightOuterPen,
										new Point( bounds.Left, bounds.Bottom - 1 ),
										new Point( bounds.Right - 1, bounds.Bottom - 1 ) );

								}
								else
								{
									// Same split as for right-side tabs, with slightly different
									// end points on the top and bottom edges.
									brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Horizontal );
									brightOuterPen = new Pen( brightBrush );

									darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Horizontal );
									darkOuterPen = new Pen( darkBrush );

									graphics.DrawLine( brightOuterPen,
										new Point( centerPointX, bounds.Top ),
										new Point( bounds.Left, bounds.Top ) );

									graphics.DrawLine( darkOuterPen,
										new Point( centerPointX + 1, bounds.Top ),
										new Point( bounds.Right - 1, bounds.Top ) );

									graphics.DrawLine( brightOuterPen,
										new Point( centerPointX, bounds.Bottom - 1 ),
										new Point( bounds.Left + 1, bounds.Bottom - 1 ) );

									graphics.DrawLine( darkOuterPen,
										new Point( centerPointX + 1, bounds.Bottom - 1 ),
										new Point( bounds.Right - 1, bounds.Bottom - 1 ) );
								}

								break;

								#endregion // VerticalLeft
						}

						// darkOuterPen stays null in the Black scheme, so only pens that were
						// actually created are disposed.
						if ( darkOuterPen != null )
							darkOuterPen.Dispose();

						if ( brightOuterPen != null )
							brightOuterPen.Dispose();

						// Returning here keeps the base border from being drawn over the
						// highlight.
						return;
					}

					return;
				}
				else
				{
					// Now we're sure this is a non-selected tab that is in Office 2007
					// style and is getting hot tracked.
					//
					int centerPointX = bounds.Left + (bounds.Width / 2);
					// The unselected branch uses fixed color-table colors and makes no
					// Black-scheme distinction.
					int centerPointY = bounds.Top + (bounds.Height / 2);

					Color darkOuterGlowColorStart = Office2007ColorTable.Colors.TabNonSelectedOuterGlowBorderColorStart;
					Color darkOuterGlowColorEnd = Office2007ColorTable.Colors.TabNonSelectedOuterGlowBorderColorEnd;

					LinearGradientBrush brightBrush = null;
					LinearGradientBrush darkBrush = null;
					Pen brightOuterPen = null;
					Pen darkOuterPen = null;

					switch ( orientation )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:

							// Each orientation draws four half-lines inset one pixel from the
							// edges: bright from the start of the edge up to the center, dark from
							// just past the center to the end.
							brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Vertical );
							darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Vertical );
							brightOuterPen = new Pen( brightBrush );
							darkOuterPen = new Pen( darkBrush );

							graphics.DrawLine(
								brightOuterPen,
								new Point( bounds.Left + 1, centerPointY ),
								new Point( bounds.Left + 1, bounds.Top + 1 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( bounds.Left + 1, centerPointY + 1 ),
								new Point( bounds.Left + 1, bounds.Bottom - 1 ) );

							graphics.DrawLine(
								brightOuterPen,
								new Point( bounds.Right - 2, centerPointY ),
								new Point( bounds.Right - 2, bounds.Top + 1 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( bounds.Right - 2, centerPointY + 1 ),
								new Point( bounds.Right - 2, bounds.Bottom - 1 ) );

							break;

						# region Horizontal Down
						// Unlike top tabs, the upper halves here reach bounds.Top instead of Top +
						// 1.
						case TabOrientation.HorizontalBottom:
						case TabOrientation.HorizontalBottomFlippedImages:
							
							brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Vertical );
							darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Vertical );
							brightOuterPen = new Pen( brightBrush );
							darkOuterPen = new Pen( darkBrush );

							graphics.DrawLine(
								brightOuterPen,
								new Point( bounds.Left + 1, centerPointY ),
								new Point( bounds.Left + 1, bounds.Top ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( bounds.Left + 1, centerPointY + 1 ),
								new Point( bounds.Left + 1, bounds.Bottom - 1 ) );

							graphics.DrawLine(
								brightOuterPen,
								new Point( bounds.Right - 2, centerPointY ),
								new Point( bounds.Right - 2, bounds.Top ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( bounds.Right - 2, centerPointY + 1 ),
								new Point( bounds.Right - 2, bounds.Bottom - 1 ) );

							break;

							# endregion // Horizontal Down

						# region VerticalRight

						// Lines run along Top + 1 and Bottom - 2, split at centerPointX, with the
						// right halves ending at Right - 1 on top and Right - 2 below.
						case TabOrientation.VerticalRight:
						case TabOrientation.VerticalRightFlippedImages:
							
							brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Horizontal );
							darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Horizontal );
							brightOuterPen = new Pen( brightBrush );
							darkOuterPen = new Pen( darkBrush );

							graphics.DrawLine(
								brightOuterPen,
								new Point( centerPointX, bounds.Top + 1 ),
								new Point( bounds.Left + 1, bounds.Top + 1 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( centerPointX + 1, bounds.Top + 1 ),
								new Point( bounds.Right - 1, bounds.Top + 1 ) );

							graphics.DrawLine(
								brightOuterPen,
								new Point( centerPointX, bounds.Bottom - 2 ),
								new Point( bounds.Left + 1, bounds.Bottom - 2 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( centerPointX + 1, bounds.Bottom - 2 ),
								new Point( bounds.Right - 2, bounds.Bottom - 2 ) );

							break;

						# endregion // VerticalRight

						# region VerticalLeft

						// Identical to the right-side layout except that the left halves extend to
						// bounds.Left.
						case TabOrientation.VerticalLeft:
						case TabOrientation.VerticalLeftFlippedImages:
							
							brightBrush = new LinearGradientBrush( bounds, darkOuterGlowColorEnd, darkOuterGlowColorStart, LinearGradientMode.Horizontal );
							darkBrush = new LinearGradientBrush( bounds, darkOuterGlowColorStart, darkOuterGlowColorEnd, LinearGradientMode.Horizontal );
							brightOuterPen = new Pen( brightBrush );
							darkOuterPen = new Pen( darkBrush );

							graphics.DrawLine(
								brightOuterPen,
								new Point( centerPointX, bounds.Top + 1 ),
								new Point( bounds.Left, bounds.Top + 1 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( centerPointX + 1, bounds.Top + 1 ),
								new Point( bounds.Right - 1, bounds.Top + 1 ) );

							graphics.DrawLine(
								brightOuterPen,
								new Point( centerPointX, bounds.Bottom - 2 ),
								new Point( bounds.Left, bounds.Bottom - 2 ) );

							graphics.DrawLine(
								darkOuterPen,
								new Point( centerPointX + 1, bounds.Bottom - 2 ),
								new Point( bounds.Right - 1, bounds.Bottom - 2 ) );

							break;

							# endregion // VerticalLeft
					}

					// Both pens are created in every handled orientation, and the null checks
					// cover an orientation that matched no case.
					if ( brightOuterPen != null )
						brightOuterPen.Dispose();

					if ( darkOuterPen != null )
						darkOuterPen.Dispose();

					// The hot unselected tab also skips the base borders.
					return;
				}
			}
		
			// Reached only when the tab is not a hot-tracked, hot ribbon tab.
			base.DrawBorders( ref drawParams );
		}

		#endregion // DrawBorders

		#region WantsInputNotification

		/// <summary>
		/// This method allows derived elements to restrict the types of input notifications
		/// they receive. A return value of false causes the notification to be skipped. This
		/// is useful to avoid unecessary notification processing in places like SortAllSiblings.
		/// This is where input notifications are sorted based on the display postions of the
		/// elements. Since input elements are sorted on the Z axis, much of the sort is wasted
		/// on elements which don't care about input.
		/// </summary>
		/// <param name="inputType">The type of input which is about to happen.</param>
		/// <param name="point">Current mouse position.</param>
		/// <returns>True if the UIElement wants input</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, System.Drawing.Point point )
		{
			// TabHighlightUIElements do not need to be included in input hit testing
			//
			return false;
		}

		#endregion // WantsInputNotification

		#endregion // Base Class Overriden Methods
	}

	#endregion // TabHighlightUIElement
}
