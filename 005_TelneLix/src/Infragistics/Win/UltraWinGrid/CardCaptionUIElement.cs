using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for the card caption area.
	/// </summary>
	public class CardCaptionUIElement : UIElement		
	{
		#region Construtor
		/// <summary>
		/// CardCaptionUIElement constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		public CardCaptionUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Construtor

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance structure.
		/// </summary>
		/// <param name="appearance">Structure containing resolved properties for the target the element reprsents.</param>
		/// <param name="requestedProps">Flags indicating what properties to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraGridRow row = this.Row;
            UltraGridBand band = row.BandInternal;
			if (0 != (requestedProps & AppearancePropFlags.ForeColor) && row != null && row.IsCardStyleCompressed && row.Layout.ThemesBeingUsed)
			{
				bool mouseOver = false;
				Point mousePos = Control.MousePosition;
				UltraGridBase grid = row.Layout.Grid;
				if (grid != null)
				{
					mousePos = grid.EditorContainerControl.PointToClient( mousePos );
					Rectangle r = this.Rect;
					if (r.Contains(mousePos))
						mouseOver = true;
				}

				if (!row.Selected)
				{
					if (!mouseOver)
						appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.GroupHeaderColor;
					else
						appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.ActiveGroupHeaderColor;
				}
				else
				{
					if (!mouseOver)
						appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.SpecialGroupHeaderColor;
					else
						appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.ActiveSpecialGroupHeaderColor;
				}

				// don't let the fore color be resolved again
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			ResolveAppearanceContext context = new ResolveAppearanceContext(this.GetType(), requestedProps);

			context.Role = StyleUtils.GetRole(band, StyleUtils.Role.CardCaption, out context.ResolutionOrder);
			context.IsCard = true;

			if ( row.IsActiveRow )
			{
				context.IsActiveRow = true;
				band.ResolveAppearance( ref appearance, ref context );
				context.IsActiveRow = false;
			}

			if ( row.Selected )
			{
                context.IsSelected = true;
                band.ResolveAppearance( ref appearance, ref context );
                context.IsSelected = false;
			}

            band.ResolveAppearance(ref appearance, ref context);
		}
		#endregion InitAppearance	

		#region OnDoubleClick

		/// <summary>
		/// Called when a double click within the element is detected.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse point resides in an adjustable area.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			if (!adjustableArea && this.Row != null && this.Row.IsCardStyleCompressed)
			{
				this.Row.ToggleCardCompressedState(true);
				return;
			}

			base.OnDoubleClick (adjustableArea);
		}

		#endregion OnDoubleClick

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			if (this.Row.IsCardStyleCompressed && this.Row.Layout.ThemesBeingUsed)
			{
				DirtyChildElements();
			}
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if (this.Row.IsCardStyleCompressed && this.Row.Layout.ThemesBeingUsed )
			{
				DirtyChildElements();
			}
		}
		#endregion OnMouseLeave

		#region DrawTheme

		/// <summary>
		/// Draws the element with Windows XP theming.
		/// </summary>
		/// <param name="drawParams">Object containing the draw parameters</param>
		/// <returns>True if the element was actually themed.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if (this.Row.IsCardStyleCompressed)
			{
				ThemedExplorer explorer = Infragistics.Win.XPThemes.Explorer;

				ThemedExplorer.BackgroundType backgroundType;

				backgroundType = ThemedExplorer.BackgroundType.FlatBorder;

				return explorer.DrawBackground( backgroundType, ref drawParams, this.Rect, this.ClipRect );
			}
			
			return false;
		}
		#endregion DrawTheme

		#region UIRole

		/// <summary>
		/// Returns the role used to style the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Row.Band, StyleUtils.Role.CardCaption );
			}
		}

		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			UIElementsCollection oldElements = this.ChildElements;

			// clear out our exist UIElement collection
			this.childElementsCollection = null;

            if (this.ShouldShowExpansionIndicator)
            {
                CardExpansionUIElement expansionIndicator = (CardExpansionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(CardExpansionUIElement), true);
                if (expansionIndicator == null)
                    expansionIndicator = new CardExpansionUIElement(this);

                Rectangle rectExpansion = rect;

                Size idealExpansionButtonSize = this.Row.Band.GetIdealCompressedCardViewButtonSize();

                rectExpansion.Width = idealExpansionButtonSize.Width;
                rectExpansion.X = rect.Right - rectExpansion.Width;
                // shrink the rectangle that is going to be used by the caption ...
                rect.Width -= rectExpansion.Width;

				// Just use the ideal size for this
				Size imageSize = idealExpansionButtonSize;

                if (rectExpansion.Height > imageSize.Height)
                {
                    rectExpansion.Y += (rectExpansion.Height - imageSize.Height) / 2;
                    rectExpansion.Height = imageSize.Height;
                }

                expansionIndicator.Rect = rectExpansion;
                this.ChildElements.Add(expansionIndicator);
            }

			#region Get Appearance
		
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			this.InitAppearance(ref appData, ref requestedProps);

			System.Drawing.Size imageSizeTemp;

			#endregion Get Appearance

			#region Image

			if( null != appData.Image )
			{
				// the image could be a key, so resolve it through the image list
				//
				Image image = appData.GetImage( this.Row.Layout.Grid.ImageList );
				if( null != image )
				{
					Infragistics.Win.ImageUIElement imageElement = 
						(Infragistics.Win.ImageUIElement) UIElement.ExtractExistingElement(
						oldElements,
						typeof(ImageUIElement), 
						true );

					// if its null create it and add it to our child element array
					if ( imageElement == null )
						imageElement = new ImageUIElement( this, image );
					else
						imageElement.Image = image;

					imageElement.Scaled = true;

					imageSizeTemp = image.Size;

					if ( this.RectInsideBorders.Height > 2 )
					{
						if ( imageSizeTemp.Height > this.RectInsideBorders.Height - 2 )
						{
							imageSizeTemp.Width = (int)( imageSizeTemp.Width * ( (double)( this.RectInsideBorders.Height - 2 ) / (double)imageSizeTemp.Height ) );
							imageSizeTemp.Height = this.RectInsideBorders.Height - 2;
						}
					}

					if ( this.RectInsideBorders.Width > 2 )
					{
						if ( imageSizeTemp.Width > this.RectInsideBorders.Width - 2 )
						{
							imageSizeTemp.Width = this.RectInsideBorders.Width - 2;
						}
					}

					Rectangle imageRect = this.RectInsideBorders;
					imageRect.Width = imageSizeTemp.Width;
					imageRect.Height = imageSizeTemp.Height;

					DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageRect, this.RectInsideBorders );
					DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageRect, this.RectInsideBorders );

					if ( imageRect.Top == this.RectInsideBorders.Top )
						imageRect.Y++;
					else if ( imageRect.Bottom == this.RectInsideBorders.Bottom )
							imageRect.Y--;

					imageElement.Rect = imageRect;
					this.ChildElements.Add( imageElement );
					
					// adjust text rect
					switch ( appData.ImageHAlign )
					{
						case HAlign.Left:
						default:
							imageRect.X++;
							rect.Width = rect.Width - (imageRect.Width + 1 );
							rect.X = rect.X + ( imageRect.Width + 1 );
							break;
						case HAlign.Center:
							break;
						case HAlign.Right:
							imageRect.X--;
							rect.Width = rect.Width - (imageRect.Width + 1 );
							break;
					}
				}
			}

			#endregion Image

			#region Text

			TextUIElement textElement = (TextUIElement) UIElement.ExtractExistingElement(
				oldElements,
				typeof(TextUIElement), 
				true );

			// if its null create it and add it to our child element array
			if ( textElement == null )
				textElement = new TextUIElement( this, this.Row.CardCaption );
			else
			{
                if (textElement.TextHAlign == HAlign.Default)
                {
                    textElement.TextHAlign = textElement.DefaultTextHAlign;
                }
                if (textElement.TextVAlign == VAlign.Default)
                {
                    textElement.TextVAlign = textElement.DefaultTextVAlign;
                }

				// Make sure we dirty the metrics so that we regenerate the draw
				// info since we reset/reinit the HAlign/VAlign properties
				//
				textElement.DirtyMetrics();

                textElement.Text = this.Row.CardCaption;
			}
            textElement.MultiLine = this.Row.Band.HasCardSettings ? this.Row.Band.CardSettings.CaptionLines > 1 : false;
            textElement.Rect = rect;
			this.ChildElements.Add( textElement );

			#endregion Text
		}
		#endregion PositionChildElements

		#region Row
        internal UltraGridRow Row
        {
			get
			{
				RowUIElementBase row = this.GetAncestor( typeof(RowUIElementBase) ) as RowUIElementBase;

				if ( row != null )
					return row.Row;

				return null;
			}
		}
		#endregion Row

        #region ShouldShowExpansionIndicator

        private bool ShouldShowExpansionIndicator
        {
            get
            {
                UltraGridRow row = this.Row;

                if (null != row && !this.Row.IsCardStyleCompressed)
                    return false;

                UltraGridLayout layout = row.Layout;
                if (layout.IsPrintLayout || layout.IsExportLayout)
                    return false;

                return true;
            }
        }
        #endregion ShouldShowExpansionIndicator
	}
}
