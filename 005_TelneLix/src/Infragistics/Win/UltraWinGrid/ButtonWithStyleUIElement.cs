using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.VisualStyles;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UI Element for the ellipsis or dropdown button in a cell
	/// </summary>
	public class ButtonWithStyleUIElement : Infragistics.Win.ButtonUIElementBase
	{
        /// <summary>
		/// Constructor. This method is called from InitializeElements
		/// </summary>
		/// <param name="parent">The parent element</param>
        internal ButtonWithStyleUIElement( UIElement parent ) : base( parent )
		{
        }

        /// <summary>
        /// Gets the resolved style for the buttonuielement
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get 
            {
                UltraGridBand band = this.Column.Band ?? this.Row.BandInternal;

                if (band != null)
                {
                    StyleUtils.Role role;
                    StyleUtils.CachedProperty cachedProperty;

                    if (this is CellButtonUIElement)
                    {
                        role = StyleUtils.Role.CellButton;
                        cachedProperty = StyleUtils.CachedProperty.ButtonStyleCellButton;
                    }
                    else if (this is EditButtonUIElement)
                    {
                        role = StyleUtils.Role.CellEditButton;
                        cachedProperty = StyleUtils.CachedProperty.ButtonStyleCellEditButton;
                    }
                    else
                    {
                        role = StyleUtils.GetControlAreaRole(band.Layout);
                        cachedProperty = StyleUtils.CachedProperty.ButtonStyleLayout;
                    }

                    return band.GetButtonStyleResolved(role, cachedProperty);
                }

                return UIElementButtonStyle.WindowsXPCommandButton;
            }
        }

        /// <summary>
		/// Returns the Column associated with this element
		/// </summary>
		public UltraGridColumn Column
		{
			get 
			{
                return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ), true );
			}
		}

		/// <summary>
		/// Returns the Row associated with this element
		/// </summary>
		public UltraGridRow Row
		{
			get 
			{
				return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );
			}
		}

        /// <summary>
		/// Called to draw the element using themes.
		/// </summary>
		/// <param name="drawParams">Parameters needed for drawing</param>
		/// <returns>true if the theme was successfully drawn, otherwise false</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            if (this.ButtonStyle == UIElementButtonStyle.WindowsXPCommandButton)
            {
                return base.DrawTheme(ref drawParams);
            }

            return false;
		}

        /// <summary>
		/// Called when the button element is clicked
		/// </summary>
		protected override void OnClick() 
		{
            if ( this.Parent is CellUIElement &&
                this.Parent.Enabled && 
                this.Enabled )
			{
				UltraGridCell cell = ( (CellUIElement)this.Parent ).Cell;
				cell.OnButtonClick();
			}
		}
    }

    /// <summary>
    /// UI Element for a Cell's Button (i.e. a button that appears in the cell's area) 
    /// </summary>
    public class CellButtonUIElement : ButtonWithStyleUIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor. This method is called from InitializeElements
        /// </summary>
        /// <param name="parent">The parent element</param>
        internal CellButtonUIElement(CellUIElement parent)
            : base(parent)
        { 
        }

        #endregion Constructor

        #region InitControlAppearance

        /// <summary>
        /// Initializes the appearance data for the control->That is, the area where the user can click on
        /// </summary>
        /// <param name="appData">The appearance data structure that needs to be filled with resolved values</param>
        /// <param name="flags">The appearance flags that need to be resolved</param>
        protected override void InitControlAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            base.InitControlAppearance(ref appData, ref flags);

            Row.ResolveCellButtonAppearance(Column, ref appData, ref flags);	
        }

        #endregion InitControlAppearance

        #region PositionChildElements
        
        /// <summary>
        /// Either positions or creates the child elements. 
        /// </summary>
        protected override void PositionChildElements()
        {
            this.childElementsCollectionDirty = false;

            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            CellUIElement cellUIElement = (CellUIElement)this.Parent;

            UltraGridRow row = cellUIElement.Row;
            UltraGridColumn column = cellUIElement.Column;

            Object cellValue = row.GetCellValue(column);
            Image img = cellValue as Image;
            if (img != null)
            {
                ImageUIElement cellImg = (ImageUIElement)ExtractExistingElement(oldChildElements, typeof(ImageUIElement), true);
                if (cellImg == null)
                    cellImg = new ImageUIElement(this, img);

                AppearanceData imgAppData = new AppearanceData();
                AppearancePropFlags imageAppFlags = AppearancePropFlags.AllRender;
                this.InitAppearance(ref imgAppData, ref imageAppFlags);

                column.Layout.ResolvedCachedCellAppearance(row, column, ref imgAppData, ref imageAppFlags, false, false);

                CellUIElementBase.PositionImageElement(img, cellImg, RectInsideBorders, imgAppData.TextHAlign, imgAppData.TextVAlign);

                // do not add the image if the width or height is 0
                if (cellImg.Rect.Width > 0 && cellImg.Rect.Height > 0)
                    this.ChildElements.Add(cellImg);

                oldChildElements.Clear();
                return;
            }

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AllRender;
            this.InitAppearance( ref appData, ref flags );

            Rectangle rect = this.Rect;

            Rectangle cellRect = rect;
            cellUIElement.Column.Header.AdjustForCellBorders(ref cellRect);

            Image image = appData.GetImage(this.Column.Layout.Grid.ImageList);
            
            if ( image != null )
            {
                Rectangle imageRect = cellRect;

                bool isScaled = cellUIElement.Column.Header.AdjustForCellPicture(ref cellRect, ref imageRect, ref appData);

                ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement(
                    oldChildElements, typeof(ImageUIElement), true);

                if (imageElement == null)
                    imageElement = new ImageUIElement(this, image);
                else
                    imageElement.Image = image;

                imageElement.Rect = imageRect;
                imageElement.Scaled = isScaled;

                if (this.IsPressed)
                {
                    Rectangle imgRect = imageElement.Rect;
                    imgRect.Offset(2, 2);
                    imageElement.Rect = imgRect;
                }

                this.ChildElements.Add( imageElement );
            }

            cellUIElement.Column.Header.AdjustForCellPadding(ref cellRect);

            DependentTextUIElement text = (DependentTextUIElement)UIElement.ExtractExistingElement( 
                oldChildElements, typeof(DependentTextUIElement), true);

            if (text == null)
                text = new DependentTextUIElement(this, cellUIElement.Row);
            else
                text.InitProvider(cellUIElement.Row);

            text.Rect = cellRect;

            text.NavigationTarget = cellUIElement.Row;

            this.ChildElements.Add( text );

            oldChildElements.Clear();
        }

        #endregion PositionChildElements

        #region DrawFocusRect
        /// <summary>
        /// Gets a value indicating whether the focus rect needs to be drawn.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                CellUIElement cellElement = this.GetAncestor(typeof(CellUIElement)) as CellUIElement;
                if ( null == cellElement ||
                    !cellElement.HasCell ||
                    null == cellElement.Cell ||
                    !cellElement.Cell.IsActiveCell )
                    return false;

                UltraGridCell cell = cellElement.Cell;
                RowScrollRegion rsr = this.GetContext(typeof(RowScrollRegion)) as RowScrollRegion;
                ColScrollRegion csr = this.GetContext(typeof(ColScrollRegion)) as ColScrollRegion;
                if ( rsr == cell.Layout.Grid.ActiveRowScrollRegion &&
                    csr == cell.Layout.Grid.ActiveColScrollRegion )
                    return true;

                return false;
            }
        }
        #endregion // DrawFocusRect

        #region OnMouseUp
        /// <summary>
        /// Override to make sure that the cell's button is updated whenever this element gets the mouse up
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> associated with this event.</param>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            this.DirtyChildElements( );

            return false;
        } 
        #endregion // OnMouseUp

        #region UIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> of this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.Row.BandInternal, StyleUtils.Role.CellButton);
            }
        }

        #endregion UIRole
    }

    /// <summary>
	/// UI Element for the ellipsis or dropdown button in a cell->These buttons appear immediately to the right of a cell when that cell's editor has focus
	/// </summary>
	public class EditButtonUIElement : ButtonWithStyleUIElement
    {
        /// <summary>
		/// Constructor. This method is called from InitializeElements
		/// </summary>
		/// <param name="parent"></param>
        public EditButtonUIElement(CellUIElement parent)
            : base(parent)
		{
		}

        /// <summary>
		/// Initializes the appearance data for the control->That is, the area where the user can click on
		/// </summary>
		/// <param name="appData">The appearance data structure that needs to be filled with resolved values</param>
		/// <param name="flags">The appearance flags that need to be resolved</param>
        protected override void InitControlAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            base.InitControlAppearance(ref appData, ref flags);

            Row.ResolveCellButtonAppearance(Column, ref appData, ref flags);	
        }


		/// <summary>
		/// Either positions or creates the child elements. 
		/// </summary>
		protected override void PositionChildElements()
		{
			this.childElementsCollectionDirty = false;

			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

            // For Getting Image
            ImageUIElement old = (ImageUIElement)UIElement.ExtractExistingElement(oldChildElements,
                typeof(ImageUIElement), true);

			// supporting images in the edit buttons. Used appdata to get image rather than simply
			// having a image list for picking the image
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags	flags = AppearancePropFlags.AllRender;
			this.InitAppearance( ref appData, ref flags);

			Image image = appData.GetImage(Column.Layout.Grid.ImageList);
			
			if ( image != null )
			{	
				Rectangle imgRcIn = this.RectInsideBorders;
				Rectangle imgRect = imgRcIn;

				// Handle the images that are bigger than the available cell display area.
				//
				bool wasScaled = false;
				Size sizeIm = image.Size;
				if ( sizeIm.Width > imgRect.Width || sizeIm.Height > imgRect.Height )
				{
					double wFactor = (double)imgRcIn.Width / (double)sizeIm.Width;
					double hFactor = (double)imgRcIn.Height / (double)sizeIm.Height;
					double factor = Math.Min( wFactor, hFactor );

					// Only scale down. Don't scale up since scaling an image up doesn't look 
					// that nice.
					//
					if ( factor < 1.0 )
					{
						imgRect.Width = Math.Max( 1, (int)( factor * sizeIm.Width ) );
						imgRect.Height = Math.Max( 1, (int)( factor * sizeIm.Height ) );
						wasScaled = true;
					}
				}

				HAlign imgHAlign = HAlign.Center == appData.ImageHAlign ? appData.ImageHAlign : HAlign.Center;
				VAlign imgVAlign = VAlign.Middle == appData.ImageVAlign ? appData.ImageVAlign : VAlign.Middle;

                if (appData.ImageHAlign != HAlign.Default)
                    imgHAlign = appData.ImageHAlign;

                if (appData.ImageVAlign != VAlign.Default)
                    imgVAlign = appData.ImageVAlign;

				DrawUtility.AdjustHAlign( imgHAlign, ref imgRect, imgRcIn );
				DrawUtility.AdjustVAlign( imgVAlign, ref imgRect, imgRcIn );

                if (old == null)
                    old = new ImageUIElement(this, image);
                else
                    old.Image = image;

                old.Rect = imgRect;
                old.Scaled = wasScaled;
                
                this.ChildElements.Add(old);
			}
			oldChildElements.Clear();
		}

        #region UIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> of this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.Row.BandInternal, StyleUtils.Role.CellEditButton);
            }
        }
        #endregion //UIRole

        #region DrawFocus

        /// <summary>
        /// Called by its parents to actually draw the focus (which will not occur when inside of a cell)
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> structure that will be used for drawing</param>
        protected override void DrawFocus( ref UIElementDrawParams drawParams )
        {
            // Don't draw so this is seen over the cell
        }
        #endregion DrawFocus
	}
}
