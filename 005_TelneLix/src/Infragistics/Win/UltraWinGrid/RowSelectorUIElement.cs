/*
 * Draws the state image in a grid row's row selector. DrawImage first draws any image the
 * element's appearance resolves from the grid's ImageList, through DrawUserSpecifiedImage. If
 * there is none, it combines the row's template, changed, active and add-row states into flags and
 * picks the layout's row selector image or a grid icon. It then draws that image unchanged, or as
 * a bitmap from the grid's cache built with the draw foreground color and centered in
 * rowIndicatorIconRect. DrawUserSpecifiedImage shrinks an image to fit that rectangle and places
 * it by the appearance's alignment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Displays the row selector portion of a row.
	/// </summary>
	/// <remarks>
	/// <p class="body">An RowSelectorUIElement displays the row selector portion of an <see cref="UltraGridRow"/>. It is a child of the <see cref="RowUIElement"/>.</p>
	/// </remarks>
	public class RowSelectorUIElement : RowSelectorUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RowSelectorUIElement"/> class
		/// </summary>
		/// <param name="parent">The parent element of the new RowSelectorUIElement</param>
		internal RowSelectorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Returns a reference to the <see cref="UltraGridRow"/> represented by this row selector.
		/// </summary>
		public new UltraGridRow Row
		{
			get
			{
				// Hides the base Row so callers get it typed as UltraGridRow.
				return base.Row;
			}
		}

		/// <summary>
		/// Draws the image that indicates the state of the row.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			AppearanceData appearance = new AppearanceData();
			// InitAppearance resolves only the image and its two alignments; these are all
			// DrawUserSpecifiedImage reads.
			AppearancePropFlags propFlags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;

			InitAppearance( ref appearance, ref propFlags );

			// If the user image cannot be drawn (null), drawing falls through to the state images
			// below.
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image img = appearance.GetImage( this.Row.Layout.Grid.ImageList );
				if ( this.DrawUserSpecifiedImage( ref drawParams, img, appearance ) )
					return;
			}

			UltraGridRow row = this.Row;

			UltraGridLayout layout = row.Layout;

			UltraGrid grid = layout.Grid as UltraGrid;

			// State images are not drawn in print or export layouts, or when the layout's grid is
			// not an UltraGrid.
			if ((grid == null) ||
				layout.IsPrintLayout ||
				layout.IsExportLayout)
				return;


			// Don't render if the grid is disabled.
			if ( grid.Enabled == false )
				return;

			Icon icon = null;
			bool isActiveRow = row.IsActiveRowInternal;

			RowSelectorImageInfo.RowState altState = RowSelectorImageInfo.RowState.Default;

			bool shouldColorize = true;

			Image image = null;

			// A template add-row uses AddNewRow alone and ignores its other states. For any other
			// row the flags add up: an active, changed row gives DataChanged | Active and so gets
			// the active-and-changed image.
			if ( row.IsTemplateAddRow )
				altState = RowSelectorImageInfo.RowState.AddNewRow;
			else
			{
				if ( row.DataChanged )
					altState |= RowSelectorImageInfo.RowState.DataChanged;

				if ( row.IsActiveRow )
					altState |= RowSelectorImageInfo.RowState.Active;

				if ( row.IsAddRow )
					altState |= RowSelectorImageInfo.RowState.AddNewRow;
			}

			// Default, the only combination without a case, leaves both image and icon null, so
			// nothing is drawn further down.
			switch ( altState )
			{
				case RowSelectorImageInfo.RowState.Active:
					if ( layout.HasRowSelectorImages )
					{
						image = layout.RowSelectorImages.ActiveRowImageResolved;
						shouldColorize = layout.RowSelectorImages.ShouldColorizeActiveRowImage;
					}
					else
						icon = grid.ActiveRowIcon;
					break;

				case RowSelectorImageInfo.RowState.DataChanged:
					if ( layout.HasRowSelectorImages )
					{
						image = layout.RowSelectorImages.DataChangedImageResolved;
						shouldColorize = layout.RowSelectorImages.ShouldColorizeDataChangedImage;
					}
					else
						icon = grid.RowModifiedIcon;
					break;

				case RowSelectorImageInfo.RowState.DataChanged | RowSelectorImageInfo.RowState.Active:
					if ( layout.HasRowSelectorImages )
					{
						image = layout.RowSelectorImages.ActiveAndDataChangedImageResolved;
						shouldColorize = layout.RowSelectorImages.ShouldColorizeActiveAndDataChangedImage;
					}
					else
						icon = grid.ActiveRowModifiedIcon;
					break;

				case RowSelectorImageInfo.RowState.AddNewRow:
				// AddNewRow takes precedence over DataChanged, and in the next case group Active
				// plus AddNewRow does the same.
				case RowSelectorImageInfo.RowState.DataChanged | RowSelectorImageInfo.RowState.AddNewRow:
					if ( layout.HasRowSelectorImages )
					{
						image = layout.RowSelectorImages.AddNewRowImageResolved;
						shouldColorize = layout.RowSelectorImages.ShouldColorizeAddNewRowImage;
					}
					else
						icon = grid.RowAddedIcon;
					break;

				case RowSelectorImageInfo.RowState.Active | RowSelectorImageInfo.RowState.AddNewRow:
				case RowSelectorImageInfo.RowState.DataChanged | RowSelectorImageInfo.RowState.Active | RowSelectorImageInfo.RowState.AddNewRow:
					if ( layout.HasRowSelectorImages )
					{
						image = layout.RowSelectorImages.ActiveAndAddNewRowImageResolved;
						shouldColorize = layout.RowSelectorImages.ShouldColorizeActiveAndAddNewRowImage;
					}
					else
						icon = grid.ActiveRowAddedIcon;
					break;
			}

			// shouldColorize turns false only in branches that use layout images. That image is
			// drawn as is, and a null image draws nothing.
			if ( !shouldColorize )
			{
				this.DrawUserSpecifiedImage( ref drawParams, image, appearance );
				return;
			}

			Bitmap bitmap = null;
			// A layout image wins over an icon. Each goes through the grid's bitmap cache with the
			// current foreground color.
			if ( null != image )
				bitmap = grid.GetCachedBitmapFromIcon( image, drawParams.AppearanceData.ForeColor );
			else if ( null != icon )
				bitmap = grid.GetCachedBitmapFromIcon( icon, drawParams.AppearanceData.ForeColor );
			else
				return;

			Size imageSize = bitmap.Size;
			Rectangle rect = this.rowIndicatorIconRect;
			// Centers the bitmap: a 12-pixel bitmap in a 16-pixel rect starts 2 pixels in.
			Point topLeft = new Point( rect.Left + ( ( rect.Width - imageSize.Width ) / 2 ),
				rect.Top + ( ( rect.Height - imageSize.Height ) / 2 ) );
			drawParams.DrawImage( bitmap, new Rectangle( topLeft, imageSize ), new Rectangle( Point.Empty, imageSize ), null );
		}

		// Draws a user specified image, scaling it down to fit the row indicator
		// icon area and aligning it according to the appearance.
		//
		private bool DrawUserSpecifiedImage( ref UIElementDrawParams drawParams, Image image, AppearanceData appData )
		{
			if ( null == image )
				return false;

			Rectangle rect = this.rowIndicatorIconRect;

			// Resize the image if it's larger than the iconRect.
			Size origSz = image.Size;
			Rectangle drawRect = Rectangle.Empty;
			// The size is kept only when the image is strictly smaller on both sides. Otherwise
			// the smaller ratio keeps the aspect: a 32x20 image in 16x16 gives scales 0.5 and 0.8,
			// so it is drawn at 16x10.
			if ( origSz.Width < rect.Width && origSz.Height < rect.Height )
				drawRect = new Rectangle( rect.Location, origSz );
			else
			{
				double scaleX = (double)rect.Width / origSz.Width;
				double scaleY = (double)rect.Height / origSz.Height;
				double scale = Math.Min( scaleX, scaleY );
				drawRect = new Rectangle( rect.X, rect.Y, (int)( scale * origSz.Width ), (int)( scale * origSz.Height ) );
			}

			// Adjust for image alignment.
			switch ( appData.ImageHAlign )
			{
				case HAlign.Left:
					break;
				case HAlign.Right:
					// Right alignment puts the image against the rect's right edge.
					drawRect.X = rect.Right - drawRect.Width;
					break;
				case HAlign.Default:
				case HAlign.Center:
				default:
					// Default, Center and unlisted values center the image: the 16x10 example gets
					// no horizontal offset, and in the vertical switch below it moves down 3.
					drawRect.X += ( rect.Width - drawRect.Width ) / 2;
					break;
			}

			switch ( appData.ImageVAlign )
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					drawRect.Y = rect.Bottom - drawRect.Height;
					break;
				case VAlign.Default:
				case VAlign.Middle:
				default:
					drawRect.Y += ( rect.Height - drawRect.Height ) / 2;
					break;
			}

			// The source rectangle spans the whole original image, so scaling comes only from the
			// destination size.
			drawParams.DrawImage( image, drawRect, new Rectangle( new Point( 0, 0 ), origSz ), null );
			// True tells DrawImage the user image was drawn and state images must be skipped.
			return true;
		}
	}
}
