using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for print-header.
	/// </summary>
	/// <remarks>
	/// <p class="body">This element represents the print-header of a logical-page. 
	/// It does not have any child elements.</p>
	/// <p class="body">This element is never added to an element tree.</p>
	/// </remarks>
	public class PageHeaderUIElement : UIElement
	{
		private TextUIElement leftTextElement;
		private TextUIElement rightTextElement;
		private TextUIElement centerTextElement;

		/// <summary>
		/// Initializes an instance of <see cref="PageHeaderUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public PageHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}
		
		#region BorderStyle and AppearanceHelper

		/// <summary>
		/// BorderStyle overridden to return the appropriate border-style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeaderBorderStyle;
			}
		}

		internal UltraGrid Grid
		{
			get
			{
				return ( (UltraGridUIElement)this.Parent ).Grid as UltraGrid;
			}
		}

        /// <summary>
        /// This method is called to initialize an appearance structure that
        /// can be passed to DrawBackColor, the BorderingElement, etc.
        /// </summary>
        /// <param name="appearance">An uninitialized AppearanceData to be filled in.</param>
        /// <param name="requestedProps">Properties needed to be filled in - a performance optimization. See constants in AppearancePropFlags.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGrid grid = this.Grid;
			if( grid != null )
				if( grid.PrintManager != null )
					grid.PrintManager.InternalResolveHeaderAppearance( ref appearance, ref requestedProps );
		}

		#endregion //BorderStyleAndAppearanceHelper

		#region Child Element Utility methods

        /// <summary>
        /// Positions the child elements
        /// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if( null == this.Grid ) return;

			// Get header-text from PrintManager.
			string pageHeader = this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeader;

			string pgNum, totalPg;
			int intPgNum = this.Grid.PrintManager.CurrentPrintingPageNumber;
			pgNum = intPgNum.ToString();
			int intTotalPg = this.Grid.PrintManager.TotalNumberOfPages;
			totalPg = intTotalPg.ToString();

			if( pageHeader != null )
			{
				// We need to create Left, Right and Center TextElements to 
				// draw the page-number on Left, Right or Center.
				Rectangle bBounds = this.RectInsideBorders;
				pageHeader = pageHeader.Replace( "<#>", pgNum );
				pageHeader = pageHeader.Replace( "<##>", totalPg );


				// Before drawing this text, break it up. 
				// The print-header from GP contains 3 parts; left-aligned, center-aligned & right-aligned.
				string[] headerParts = pageHeader.Split( '\t' );
				int iPartLen = headerParts.Length;
				if( headerParts != null )
				{
					// We have to draw the header-text as LAlign', CAlign' and RAlign'. This is similar to 
					// the PageRange item. We have LAlign', CAlign' and RAlign' text in PageRange item.

					// LAlign'
					this.LeftTextElement.Text = headerParts[ 0 ];
					this.LeftTextElement.Rect = bBounds;
					if( iPartLen != 1 )
					{
						this.leftTextElement.TextHAlign = HAlign.Left;
						
						// CAlign'
						this.CenterTextElement.Text = headerParts[ 1 ];
						this.CenterTextElement.Rect = bBounds;
						this.centerTextElement.TextHAlign = HAlign.Center;

						if( iPartLen >= 3 )
						{
							// RAlign'
							this.RightTextElement.Text = headerParts[ 2 ];
							this.RightTextElement.Rect = bBounds;
							this.rightTextElement.TextHAlign = HAlign.Right;
							this.ChildElements.Add( this.rightTextElement );
						}
						this.ChildElements.Add( this.centerTextElement );
					}
					this.ChildElements.Add( this.leftTextElement );
				}
			}
		}

        // Lazily instantiate all the text elements.
        //
        private TextUIElement LeftTextElement
        {
            get
            {
                if ( null == this.leftTextElement )
                {
                    this.leftTextElement = new TextUIElement( this, string.Empty );
                    this.leftTextElement.MultiLine = true;
                }

                return this.leftTextElement;
            }
        }

        private TextUIElement RightTextElement
        {
            get
            {
                if ( null == this.rightTextElement )
                {
                    this.rightTextElement = new TextUIElement( this, string.Empty );
                    this.rightTextElement.MultiLine = true;
                }

                return this.rightTextElement;
            }
        }

        private TextUIElement CenterTextElement
        {
            get
            {
                if ( null == this.centerTextElement )
                {
                    this.centerTextElement = new TextUIElement( this, string.Empty );
                    this.centerTextElement.MultiLine = true;
                }

                return this.centerTextElement;
            }
        }

        #endregion // Child Element Utility methods

        #region Foreground Image/BackImage Drawing


        #region DrawImageHelper

        internal static void DrawImageHelper(UIElement elem,
                                             ref UIElementDrawParams drawParams,
                                             ref AppearanceData appData,
                                             UltraGrid grid)
        {
            Image image = null;
            if (appData.Image != null && grid != null && grid.ImageList != null)
                image = appData.GetImage(grid.ImageList);
            else
                image = appData.Image as Image;

            if (image != null)
            {
                if (image.Size.Width > 0 && image.Size.Height > 0)
                {
                    Size imageSize = image.Size;
                    Rectangle rect = elem.RectInsideBorders;

                    // Calc ratio for both dimensions
                    float ratio = Math.Min((float)rect.Width / (float)imageSize.Width,
                                     (float)rect.Height / (float)imageSize.Height);

                    // Maintain ratio
                    rect.Width = Math.Min(imageSize.Width, (int)(imageSize.Width * ratio));
                    rect.Height = Math.Min(imageSize.Height, (int)(imageSize.Height * ratio));

                    DrawUtility.AdjustHAlign(appData.ImageHAlign, ref rect, elem.RectInsideBorders);
                    DrawUtility.AdjustVAlign(appData.ImageVAlign, ref rect, elem.RectInsideBorders);
                    drawParams.DrawImage(image, rect, true, (ImageAttributes)null);
                }
            }
        }

        #endregion // DrawImageHelper

        /// <summary>
        /// Draws the foreground Image.
        /// </summary>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            AppearancePropFlags requestedProps = AppearancePropFlags.Image | 
                                                 AppearancePropFlags.ImageHAlign |
                                                 AppearancePropFlags.ImageVAlign;

            AppearanceData imageAppears = new AppearanceData();
            this.InitAppearance( ref imageAppears, ref requestedProps );

            PageHeaderUIElement.DrawImageHelper(this, ref drawParams, ref imageAppears, this.Grid);
        }


        #region DrawImageBackground & DrawImageBackgroundHelper

        /// <summary>
        /// Draws the background Image.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            if (ImageBackgroundOrigin.Element != drawParams.AppearanceData.ImageBackgroundOrigin &&
                // Added support for print layout styles.
                //
                ImageBackgroundOrigin.GridRow != drawParams.AppearanceData.ImageBackgroundOrigin &&
                ImageBackgroundOrigin.Row != drawParams.AppearanceData.ImageBackgroundOrigin &&
                ImageBackgroundOrigin.FormattedLinesArea != drawParams.AppearanceData.ImageBackgroundOrigin)
            {
                base.DrawImageBackground(ref drawParams);
                return;
            }

            if (drawParams.AppearanceData.ImageBackground == null)
                return;

            // get the element's rectangle
            Rectangle elementRect = this.RectInsideBorders;

            if (!elementRect.IntersectsWith(drawParams.InvalidRect))
                return;

            Rectangle clipRect = elementRect;
            Rectangle gridRect = elementRect;

            switch (drawParams.AppearanceData.ImageBackgroundOrigin)
            {
                case ImageBackgroundOrigin.MaintainPositionOnScroll:
                case ImageBackgroundOrigin.FormattedLinesArea:
                case ImageBackgroundOrigin.Row:

                    gridRect = elementRect;
                    // get the grid element
                    //
                    UIElement gridElement = base.GetAncestor(typeof(UltraGridUIElement));
                    if (gridElement != null)
                        gridRect = gridElement.RectInsideBorders;

                    break;
            }

            // save the current clipping region
            Region prevClipRegion = drawParams.Graphics.Clip;

            // intersect the current clip region with 
            // the group header's clip region
            Region headerClipRgn = new Region(clipRect);
            drawParams.Graphics.IntersectClip(headerClipRgn);
            headerClipRgn.Dispose();

            switch (drawParams.AppearanceData.ImageBackgroundStyle)
            {
                case ImageBackgroundStyle.Centered:

                    // position the image on the page header
                    Rectangle imgRect = new Rectangle(0, 0,
                                            drawParams.AppearanceData.ImageBackground.Width,
                                            drawParams.AppearanceData.ImageBackground.Height);

                    DrawUtility.AdjustHAlign(HAlign.Center, ref imgRect, gridRect);
                    DrawUtility.AdjustVAlign(VAlign.Middle, ref imgRect, gridRect);

                    if (imgRect.IntersectsWith(drawParams.InvalidRect))
                        drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground,
                                                        imgRect);
                    break;
                case ImageBackgroundStyle.Stretched:

                    drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground,
                        gridRect);

                    break;
                case ImageBackgroundStyle.Tiled:

                    Rectangle imgTile =
                        new Rectangle(0, 0,
                                        drawParams.AppearanceData.ImageBackground.Width,
                                        drawParams.AppearanceData.ImageBackground.Height);

                    // iterate thru the vertical direction
                    // based on the image height
                    for (int y = gridRect.Top; y < gridRect.Bottom; y += imgTile.Height)
                    {
                        if (y > clipRect.Bottom)
                            break;

                        if (y + imgTile.Height < clipRect.Top)
                            continue;

                        // iterate thru the horizontal direction
                        // based on the image width
                        for (int x = gridRect.Left; x < gridRect.Right; x += imgTile.Width)
                        {
                            if (x > clipRect.Right)
                                break;

                            if (x + imgTile.Width < clipRect.Left)
                                continue;

                            drawParams.Graphics.DrawImage(
                                drawParams.AppearanceData.ImageBackground,
                                new Rectangle(x, y, imgTile.Width, imgTile.Height));
                        }
                    }
                    break;
                default:
                    drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground,
                                                    gridRect);
                    break;
            } // switch ImageBackgroundStyle

            // restore the clip region
            if (prevClipRegion != null)
            {
                drawParams.Graphics.Clip = prevClipRegion;
                prevClipRegion.Dispose();
            }
        }

        #endregion // DrawImageBackground & DrawImageBackgroundHelper

        #endregion // Foreground Image/BackImage Drawing

		#region UIRole

		/// <summary>
		/// Overridden. Returns an instance of <see cref="Infragistics.Win.AppStyling.UIRole"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGrid grid = this.Grid;
				if ( null == grid || null == grid.PrintLayout )
					return null;

				return StyleUtils.GetRole( grid.PrintLayout, StyleUtils.Role.PageHeader );
			}
		}

		#endregion // UIRole
	}
}
