using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;	  
using Infragistics.Win.UltraWinTabs;
using Debug=System.Diagnostics.Debug;

namespace Infragistics.Win.UltraWinTabs
{
	#region TabLineUIElement

	/// <summary>
	/// UIElement which represents the TabLine.
	/// </summary> 
	public class TabLineUIElement : UIElement
	{
		#region Member Variables

		private TabManager tabManager;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Contructor for the UIElement which represents the TabLine.
		/// </summary>
		/// <param name="parent">Parent UIElement will always be the UltraTabPageControl UIElement</param>
		/// <param name="tabManager">Tab control's TabManager</param>
		public TabLineUIElement(UIElement parent, TabManager tabManager ) : base( parent )
		{			
			this.Reset( tabManager );
		}

		#endregion // Constructor

		#region Properties

		#region Private

		private TabOrientation Orientation
		{
			get
			{
				return null == this.tabManager ? TabOrientation.TopLeft : this.tabManager.TabOrientationResolved;
			}
		}

		#endregion // Private		
	
		#region Private

		private TabStyle Style { get { return this.tabManager.StyleResolved; } }
	
		#endregion

		#region UIRole

        /// <summary>
        /// Gets the associated <see cref="UIRole"/>, if any.
        /// </summary>
        /// <remarks> 
        /// <para class="body">
        /// Overriding and returning a <see cref="UIRole"/> will allow the element to participate in AppStyling.
        /// </para>
        /// <para class="unknown">For internal use only</para>
        /// </remarks> 
        /// <seealso cref="UltraWinTabs.UltraTabControl.UseAppStyling"/>
        /// <seealso cref="UltraWinTabs.UltraTabControl.AppStyling"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{ 
			get
			{
				return this.tabManager != null ? this.tabManager.GetRole(TabManager.TabRole.ClientArea) : null;
            }
        }
    
		#endregion
	
		#endregion // Properties

		#region Methods


		#region Public

		/// <summary>
		/// Reset with the assigned TabManager
		/// </summary>
		/// <param name="tabManager">Tab control's TabManager</param>
		public void Reset(TabManager tabManager)
		{
			if ( null == tabManager )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_186") );

            this.tabManager	= tabManager;							
		}

		#endregion // Public

		#region Non-Public

		#region DrawBorders

		/// <summary>
		/// Draw control area borders.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( null == this.tabManager )
				return;

			UIElement elem = this.GetSelectedTabElement( );
			bool isVerticalTab = this.tabManager.IsVerticalTab;
			Rectangle selTabRect;
			Rectangle rect = this.Rect;

			// Don't draw the selected tab's tab line since that gets drawn
			// by the tab.
			//
			if ( null != elem && rect.IntersectsWith( elem.Rect ) )
				selTabRect = elem.ClipRect;
			else
				selTabRect = Rectangle.Empty;

			TabStyle style = this.Style;
						
			switch ( style )
			{
				case TabStyle.VisualStudio:
				{
					Color borderColor = drawParams.AppearanceData.BorderColor3DBase;							

					if ( Color.Empty == borderColor )
						borderColor = drawParams.AppearanceData.BackColor;

					bool isControlColor = SystemColors.Control == borderColor;

					Pen pen = null;

					switch ( this.Orientation )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:		
						case TabOrientation.LeftTop:		
						case TabOrientation.LeftBottom:
						default:
							pen = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.ShadowLightLight, borderColor );
							break;						
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							pen = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.ShadowDarkDark, borderColor );
							break;						
					}
				
					this.DrawLine( ref drawParams, pen, this.Orientation, rect, selTabRect );
					break;
				}
				case TabStyle.Flat:
				case TabStyle.Excel:
				case TabStyle.PropertyPageFlat:
				case TabStyle.PropertyPage2003:
                case TabStyle.VisualStudio2005:
                case TabStyle.Office2007Ribbon:
                {
					Color borderColor = drawParams.AppearanceData.BorderColor;

					if ( Color.Empty == borderColor )
						borderColor = drawParams.AppearanceData.ForeColor;

					bool isControlColor = SystemColors.Control == borderColor;

					Pen pen = drawParams.GetPen( isControlColor ? DrawCache.PenType.Control : DrawCache.PenType.Default, borderColor );
					
					this.DrawLine( ref drawParams, pen, this.Orientation, rect, selTabRect );
					break;
				}
				case TabStyle.PropertyPage:
				case TabStyle.PropertyPageSelected:
				{										
					Rectangle rectToUse = rect;

					// Pretend the orientation is left top for top tabs since we are overdrawing portions 
					// of the tabs.
					//
					TabOrientation orientation = this.Orientation;
					bool isTopTab = ( TabOrientation.LeftTop == orientation 
									|| TabOrientation.LeftBottom == orientation
									|| TabOrientation.TopLeft == orientation 
									|| TabOrientation.TopRight == orientation );

					Color borderColor = drawParams.AppearanceData.BorderColor3DBase;

					if ( Color.Empty == borderColor )
						borderColor = drawParams.AppearanceData.BackColor;

					bool isControlColor = SystemColors.Control == borderColor;

					Pen penShadow;
					Pen penShadowDark;

					if ( isTopTab )
					{						
						penShadow = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.ShadowLightLight, borderColor ); 
						penShadowDark = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlLight : DrawCache.PenType.ShadowLight, borderColor );
					}
					else
					{						
						penShadow = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlDarkDark : DrawCache.PenType.ShadowDarkDark, borderColor );
						penShadowDark = drawParams.GetPen( isControlColor ? DrawCache.PenType.ControlDark : DrawCache.PenType.ShadowDark, borderColor );
					}					

					if ( isTopTab )
					{
						if ( isVerticalTab )
							rectToUse.X--;
						else
							rectToUse.Y--;
					}
				

					if ( isTopTab )
						this.DrawLine( ref drawParams, penShadow, orientation, rectToUse, selTabRect );
					else
						this.DrawLine( ref drawParams, penShadowDark, orientation, rectToUse, selTabRect );

					if ( isVerticalTab )
						rectToUse.X++;
					else
						rectToUse.Y++;

					if ( isTopTab )
						this.DrawLine( ref drawParams, penShadowDark, orientation, rectToUse, selTabRect );
					else
						this.DrawLine( ref drawParams, penShadow, orientation, rectToUse, selTabRect );				
								
					break;
				}							
			}	          
		}
		#endregion // DrawBorders

		#region DrawLine

		private void DrawLine( ref UIElementDrawParams drawParams, Pen pen, TabOrientation tabOrientation, Rectangle rect, Rectangle exclusionRect )
		{
			if ( ! rect.IntersectsWith( exclusionRect ) )
			{
				this.DrawLine( ref drawParams, pen, tabOrientation, rect );
				return;
			}

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
				default:
				{
					rect.X = drawParams.InvalidRect.Left;
					rect.Width = drawParams.InvalidRect.Width;

					if ( rect.Left < exclusionRect.Left )
						this.DrawLine( ref drawParams, pen, tabOrientation, new Rectangle( rect.Left, rect.Top, exclusionRect.Left - rect.Left, rect.Height ) );

					if ( exclusionRect.Right < rect.Right )
						this.DrawLine( ref drawParams, pen, tabOrientation, new Rectangle( exclusionRect.Right, rect.Top, rect.Right - exclusionRect.Right, rect.Height ) );
					break;
				}
				case TabOrientation.LeftTop:
				case TabOrientation.RightTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightBottom:
				{
					rect.Y = drawParams.InvalidRect.Y;
					rect.Height = drawParams.InvalidRect.Height;

					if ( rect.Top < exclusionRect.Top )
						this.DrawLine( ref drawParams, pen, tabOrientation, new Rectangle( rect.Left, rect.Top, rect.Width, exclusionRect.Top - rect.Top ) );

					if ( exclusionRect.Bottom < rect.Bottom )
						this.DrawLine( ref drawParams, pen, tabOrientation, new Rectangle( rect.Left, exclusionRect.Bottom, rect.Width, rect.Bottom - exclusionRect.Bottom ) );
					break;
				}
			}
		}

		#endregion // DrawLine

		#region DrawLine

		/// <summary>
		/// Draw tab line.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="pen"></param>
		/// <param name="tabOrientation"></param>		
		/// <param name="rect"></param>
		protected virtual void DrawLine( ref UIElementDrawParams drawParams, Pen pen, 
			TabOrientation tabOrientation, Rectangle rect )
		{
			Graphics graphics = drawParams.Graphics;

			Point p1, p2;

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				default:
					p1 = new Point( rect.Left, rect.Bottom - 1 );
					p2 = new Point( rect.Right - 1, rect.Bottom - 1 );
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Right - 1, rect.Top );
					break;
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					p1 = new Point( rect.Left, rect.Top );
					p2 = new Point( rect.Left, rect.Bottom - 1 );
					break;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					p1 = new Point( rect.Right - 1, rect.Top );
					p2 = new Point( rect.Right - 1, rect.Bottom - 1 );
					break;
			}

			graphics.DrawLine( pen, p1, p2 );
		}

		#endregion // DrawLine
			
		#region DrawBackColor

		/// <summary>
		/// Do nothing since there is nothing to draw
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Do nothing since TabAreaUIElement already drew the image
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawImageBackground

		#region GetSelectedTabElement

		private UIElement GetSelectedTabElement( )
		{
			if ( null == this.tabManager || null == this.tabManager.SelectedTabItem )
				return null;

			return this.tabManager.GetUIElement( this.tabManager.SelectedTabItem );
		}

		#endregion // GetSelectedTabElement

		#region InitAppearance

		/// <summary>
		/// Merges in the appearance object properties of the element with the passed in object.
		/// </summary>
		/// <param name="appearance">Object that properties are to be merged into</param>
		/// <param name="requestedProps">AppearancePropFlags that are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.tabManager )
				this.tabManager.ResolveTabLineAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region DrawTheme

		/// <summary>
		/// Draws the element using Windows XP visual styles.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>True if the element was drawn using visual styles. If false, the element will be 
		/// rendered normally.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( null == this.tabManager )
				return false;

			TabStyle tabStyle = this.tabManager.StyleResolved;
										
			// Make sure that we don't draw in some weirds styles
			//
			switch ( tabStyle )
			{
				case TabStyle.PropertyPage:
				case TabStyle.PropertyPageSelected:
				{
					Rectangle rect = this.Rect;
					
					// Use the whole rect to draw the tabpane
					//
					Rectangle rectToUse = rect;

					switch ( this.tabManager.TabOrientationResolved )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
						default:
							rect.Height += 10;					
							break;
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							rect.Height += 10;
							rect.Y -= 9;
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							rect.Width += 10;					
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							rect.Width += 10;
							rect.X -= 9;
							break;
					}
			
					UIElement elem = this.GetSelectedTabElement();

					if ( null != elem && rect.IntersectsWith( elem.Rect ) )
					{
						Rectangle tabRect = elem.Rect;
						
						// Draw in two parts - above the selected tab and below.
						//
						bool isVerticalTab = this.tabManager.IsVerticalTab;
						
						bool drawn = false;

						for ( int i = 0; i < 2; i++ )						
						{
							if ( isVerticalTab )
							{
								if ( 0 == i && tabRect.Top != rect.Top )
									drawn = XPThemes.Tab.DrawTabPane( ref drawParams, rect, new Rectangle( rectToUse.X, rect.Top, rectToUse.Width, tabRect.Top - rect.Top ) );
								else if ( 1 == i && tabRect.Bottom != rect.Bottom )
									drawn = XPThemes.Tab.DrawTabPane( ref drawParams, rect, new Rectangle( rectToUse.X, tabRect.Bottom, rectToUse.Width, rect.Bottom - tabRect.Bottom + 1 ) );
							}
							else
							{
								if ( 0 == i && tabRect.Left != rect.Left )
									drawn = XPThemes.Tab.DrawTabPane( ref drawParams, rect, new Rectangle( rect.X, rectToUse.Top, tabRect.Left - rect.Left, rectToUse.Height ) );
								else if ( 1 == i && tabRect.Right != rect.Right )
									drawn = XPThemes.Tab.DrawTabPane( ref drawParams, rect, new Rectangle( tabRect.Right, rectToUse.Top, rect.Right - tabRect.Right + 1, rectToUse.Height ) );
							}							
						}
						return drawn;
					}
					else
						return XPThemes.Tab.DrawTabPane( ref drawParams, rect, drawParams.InvalidRect );
				}
			}

			return false;
		}

		#endregion // DrawTheme
	
		#endregion // Non-Public 

		#endregion // Methods
	}

	#endregion // TabLineUIElement

	
	#region TabClientAreaEdgeUIElement

	/// <summary>
	/// UIElement which represents the area of the client area of the tab control where the 
	/// edge of the client area lies (where TabLineUIElement is drawn).
	/// </summary> 
	public class TabClientAreaEdgeUIElement : UIElement
	{
		#region Member Variables

		private TabManager tabManager;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Contructor for the UIElement which represents the TabLine.
		/// </summary>
		/// <param name="parent">Parent UIElement will always be the UltraTabGroup UIElement</param>
		/// <param name="tabManager">Tab control's TabManager</param>
		public TabClientAreaEdgeUIElement( TabGroupUIElement parent, TabManager tabManager ) : base( parent )
		{			
			this.Reset( tabManager );
		}

		#endregion // Constructor

		#region Methods


		#region Non Public

		#region InitAppearance

		/// <summary>
		/// Merges in the appearance object properties of the element with the passed in object.
		/// </summary>
		/// <param name="appearance">Object that properties are to be merged into</param>
		/// <param name="requestedProps">AppearancePropFlags that are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.tabManager )
				this.tabManager.TabProvider.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#endregion // Non Public 

		
		#region Public

		/// <summary>
		/// Reset with the assigned TabManager
		/// </summary>
		/// <param name="tabManager">Tab control's TabManager</param>
		public void Reset( TabManager tabManager )
		{
			if ( null == tabManager )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_186") );

            this.tabManager	= tabManager;							
		}

		#endregion // Public

		#endregion // Methods
	}

	#endregion // TabClientAreaEdgeUIElement
}
