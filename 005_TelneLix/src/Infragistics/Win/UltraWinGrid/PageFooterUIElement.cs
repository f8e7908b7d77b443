using System;
using System.Drawing;
using System.Drawing.Drawing2D; 

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Page footer UIElement
	/// </summary>
	public class PageFooterUIElement: UIElement
	{
		private Infragistics.Win.TextUIElement leftTextElement = null;
		private Infragistics.Win.TextUIElement rightTextElement = null;
		private Infragistics.Win.TextUIElement centerTextElement = null;
         
		/// <summary>
		/// PageFooterUIElement constructor
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public PageFooterUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// BorderStyle - This element doesn't have any borders. This property causes the custem borders to be drawn.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return ((UltraGrid)this.Control).PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooterBorderStyle;
			}
		}

		/// <summary>
		/// Called when an appearance needs to be calculated.
		/// </summary>
		/// <param name="appearance">the appearance</param>
		/// <param name="requestedProps">the required properties</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			UltraGrid	grid = this.Grid;
			if ( grid != null && grid.PrintManager != null )
				grid.PrintManager.InternalResolveFooterAppearance( ref appearance, ref requestedProps );
		}

		internal UltraGrid			Grid
		{
			get
			{ 
				return ( (UltraGridUIElement) this.Parent ).Grid as UltraGrid;
			}
		}  

		/// <summary>
		/// PositionChildElements - determines which data element we should have and positions it.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			if ( this.Grid == null )
				return;

			string  text = this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooter;
				
				
			string  pageNumber, totalPageNumber;

			pageNumber = this.Grid.PrintManager.CurrentPrintingPageNumber.ToString();
			totalPageNumber = this.Grid.PrintManager.TotalNumberOfPages.ToString();
				
			// validate string not null
			//
			if ( text != null )
			{
				Rectangle	rectInsideBorders = this.RectInsideBorders;
					
				text = text.Replace( "<#>", pageNumber );
				text = text.Replace( "<##>", totalPageNumber );
    
    
				// split three column text and create associated text elements
				//
				string[]  finalHeaderText = text.Split( '\t' );

				int columnCount          = finalHeaderText.Length;

				if ( finalHeaderText != null )
				{

					// Do not call FormatPageCount here.  Page footers are inited before their sibling elements.
					// Instead, FormatPageCount gets called from some of the siblings.  At that point we expect that
					// the LogicalPageLayout will be Resolved (since they come after the Footer elements).
					// This way we don't have to call it twice after the page break changes.
					
					LeftTextElement.Text = finalHeaderText[ 0 ];
					LeftTextElement.Rect = rectInsideBorders;							
										
					if ( columnCount != 1 )
					{
						leftTextElement.TextHAlign = HAlign.Left;

						CenterTextElement.Text = finalHeaderText[ 1 ];
						CenterTextElement.Rect = rectInsideBorders;
						centerTextElement.TextHAlign = HAlign.Center;

						if ( columnCount >= 3 )
						{
							RightTextElement.Text = finalHeaderText[ 2 ];
							RightTextElement.Rect = rectInsideBorders;
							rightTextElement.TextHAlign = HAlign.Right;
														
							this.ChildElements.Add( rightTextElement );
						}
						this.ChildElements.Add( centerTextElement );
					}
					this.ChildElements.Add( leftTextElement );
				}				
			}
		}
						
		private Infragistics.Win.TextUIElement LeftTextElement
		{
			get
			{
				if ( leftTextElement == null )
				{
					leftTextElement = new TextUIElement( this, string.Empty );
					leftTextElement.MultiLine = true;
				}
				return leftTextElement;
			}
		}

		private Infragistics.Win.TextUIElement RightTextElement
		{
			get
			{
				if ( rightTextElement == null )
				{
					rightTextElement = new TextUIElement( this, string.Empty );
					rightTextElement.MultiLine = true;
				}
				return rightTextElement;
			}
		}

		private Infragistics.Win.TextUIElement CenterTextElement
		{
			get
			{
				if ( centerTextElement == null )
				{
					centerTextElement = new TextUIElement( this, string.Empty );
					centerTextElement.MultiLine = true;
				}			
				return centerTextElement;		
			}
		}

		/// <summary>
		/// DrawImage, paints the image on the background.  This is overridden in order to allow 
		/// the caption to be centered vertically.
		/// </summary>
		/// <param name="drawParams">Drawing parameters</param>
		protected override void DrawImage(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground
				 | AppearancePropFlags.ImageHAlign
				 | AppearancePropFlags.ImageVAlign;
                        
			AppearanceData appData = new AppearanceData();
			this.InitAppearance( ref appData, ref requestedProps );

			PageHeaderUIElement.DrawImageHelper( this, ref drawParams, ref appData, this.Grid );
		}

		/// <summary>
		/// Draws image background
		/// </summary>
		/// <param name="drawParams">Color background with appearance</param>
		protected override void DrawImageBackground( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			// force the default drawing of the background for non PerCell or if no background image
			//
			if ( ImageBackgroundOrigin.Element != drawParams.AppearanceData.ImageBackgroundOrigin &&
				ImageBackgroundOrigin.SiblingElements != drawParams.AppearanceData.ImageBackgroundOrigin &&
				ImageBackgroundOrigin.SiblingRegions != drawParams.AppearanceData.ImageBackgroundOrigin)
			{
				base.DrawImageBackground( ref drawParams );        
				return;
			}

			if ( drawParams.AppearanceData.ImageBackground == null )
				return;
            
			Rectangle rectToFill = this.RectInsideBorders;

			if ( !rectToFill.IntersectsWith( drawParams.InvalidRect ) )
				return;

			// Intersection rectangle of all the siblings. If ImageBackgroundOrigin is set 
			// to ImageBackgroundOrigin.SiblingElements then this will be the rectangle 
			// that we will use as the siblings area.
			//
			// --------------
            System.Drawing.Rectangle rcInsideAllSiblingElementBorders = rectToFill;
			System.Drawing.Rectangle rcAllSiblingRegions = new System.Drawing.Rectangle(0, 0, 0, 0);
			// --------------

			switch ( drawParams.AppearanceData.ImageBackgroundOrigin )
			{
				case ImageBackgroundOrigin.SiblingElements:
				case ImageBackgroundOrigin.SiblingRegions:
                    rcInsideAllSiblingElementBorders = rectToFill;
					UIElement rowColRegion = this.GetAncestor( typeof( UltraGridUIElement ) );
					if ( null != rowColRegion )
                        rcInsideAllSiblingElementBorders = rowColRegion.RectInsideBorders;
					break;
			}

			// save clipping region and clip to the specific area
			//
			Region save = drawParams.Graphics.Clip;
			Region clipRegion = new Region( rectToFill );
			drawParams.Graphics.IntersectClip( clipRegion );
			clipRegion.Dispose();

			switch ( drawParams.AppearanceData.ImageBackgroundStyle )
			{
				case ImageBackgroundStyle.Centered:
					Rectangle rcImageElements = new Rectangle( 0, 0, 
						drawParams.AppearanceData.ImageBackground.Width,
						drawParams.AppearanceData.ImageBackground.Height );

					DrawUtility.AdjustHAlign( HAlign.Center, ref rcImageElements, 
						rcInsideAllSiblingElementBorders );

					DrawUtility.AdjustVAlign( VAlign.Middle, ref rcImageElements, 
						rcInsideAllSiblingElementBorders );

					// draw the image only if it will be visible
					if ( rcImageElements.IntersectsWith( drawParams.InvalidRect ) )
						drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground,
							rcImageElements );
					else
					{
					}
					break;

				case ImageBackgroundStyle.Stretched:
					drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground,
						rcInsideAllSiblingElementBorders );
					break;

				case ImageBackgroundStyle.Tiled:
                    Rectangle rcImage = new Rectangle(0, 0,
						drawParams.AppearanceData.ImageBackground.Width,
						drawParams.AppearanceData.ImageBackground.Height );
                
					for ( int y = rcInsideAllSiblingElementBorders.Top; y < rcInsideAllSiblingElementBorders.Bottom; 
						y += rcImage.Height )
					{
						// no more painting needed
						if ( y > rectToFill.Bottom ) 
							break;
                                              
						// skip the first check for each line count, 
						// because it blocks unnecessary painting
						// only one check is needed - the bottom most
						// checking for the first tile is enough
						//
						if ( y + rcImage.Height >= rectToFill.Top )
						{
							for ( int x = rcInsideAllSiblingElementBorders.Left; x < rcInsideAllSiblingElementBorders.Right; 
								x += rcImage.Width )
							{
								// no more painting needed
								if ( x > rectToFill.Right ) 
									break;
    
								if ( x + rcImage.Width >= rectToFill.Left )
									drawParams.Graphics.DrawImage( 
										drawParams.AppearanceData.ImageBackground,
										x, y, rcImage.Width, rcImage.Height );
							}
						}
					}                                
					break;
				default:
					drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground,
						rcInsideAllSiblingElementBorders );
					break;
			}

			// restore saved clipping
			//
			if ( null != save )
			{
				drawParams.Graphics.Clip = save;
				save.Dispose();
			}
		}

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 
				UltraGrid grid = this.Grid;

				if ( null == grid || null == grid.PrintLayout )
					return null;

				return StyleUtils.GetRole(grid.PrintLayout, StyleUtils.Role.PageFooter);
			}
		}

		#endregion UIRole
	}
}
