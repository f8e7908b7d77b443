using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The button element in a header that is used to show the row summaries.
	/// </summary>
	public class RowSummariesButtonUIElement : UIElement
	{		
		// Width of the summaries button.
		//
		internal static int ROW_SUMMARIES_BUTTON_WIDTH = 13;			

		/// <summary>
		/// Creates a new summaries button element.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public RowSummariesButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		private HeaderBase Header 
		{
			get { return (HeaderBase)this.GetContext( typeof( HeaderBase ), true ); }
		}

		/// <summary>
		/// Indicates the style of border the element has.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				HeaderBase header = this.Header;
				UltraGrid grid = null;
				if ( null != header )
					grid = header.Band.Layout.Grid as UltraGrid;

				// In DesigMode never go into raised as there is no mouse.
				//
				if ( null == grid || grid.DesignMode )
					return UIElementBorderStyle.None;

				bool isMouseOver = false;

				bool isMouseDown = false;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

				Point mouseLoc = this.Control.PointToClient( System.Windows.Forms.Control.MousePosition );

				if ( this.PointInElement( mouseLoc ) )
					isMouseOver = true;

				if ( isMouseDown )
					borderStyle = UIElementBorderStyle.InsetSoft;
				else if ( isMouseOver )
					borderStyle = UIElementBorderStyle.RaisedSoft;

				return borderStyle;
			}
		}

		/// <summary>
		/// Draws the summaries button image.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null == this.Header )
				return;

			UltraGridLayout layout = this.Header.Band.Layout;

			if ( null == layout )
				return;

			System.Drawing.Image image = layout.SummaryButtonImage;
			if ( null == image )
				return;

			Rectangle rect = this.Rect;
			
			int borderThickness = layout.GetBorderThickness( UIElementBorderStyle.RaisedSoft );
			rect.Inflate( -borderThickness, -borderThickness );

			int imageWidth = image.Width, imageHeight = image.Height;

			if ( imageWidth > rect.Width || imageHeight > rect.Height )
			{
				double scale = Math.Min( (double)rect.Width / (double)imageWidth, (double)rect.Height / (double)imageHeight );
				imageWidth = (int)( scale * imageWidth );
				imageHeight = (int)( scale * imageHeight );
			}

			// Get the destination rectangle to draw the image at by centering the image.
			//
			Rectangle drawAt = new Rectangle( rect.X + (rect.Width - imageWidth ) / 2, rect.Y + (rect.Height - imageHeight ) / 2,
				imageWidth, imageHeight );

			if ( image == layout.SummaryButtonImageFromResource )
			{				
				// Initialize the appearance.
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags propFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor
					| AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled;

				Header.ResolveAppearance( ref appData, propFlags );

				// Set it to button backcolor, etc... defaults if not set.
				//
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					appData.BackColor = System.Drawing.SystemColors.Control;
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					appData.ForeColor = System.Drawing.SystemColors.WindowText;

				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
					appData.BackColorDisabled = System.Drawing.SystemColors.Control;
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
					appData.ForeColorDisabled = System.Drawing.SystemColors.WindowText;

				HeaderBase header = this.Header;

				System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes( );

				System.Drawing.Color foreColor = appData.ForeColor;
				// If white then make it almost white so we see it.
				//
				if ( 255 == foreColor.R && 255 == foreColor.G && 255 == foreColor.B )
					appData.ForeColor = System.Drawing.Color.FromArgb( foreColor.A, 254, 255, 255 );

				// Map black to the foreground color.
				//
				System.Drawing.Imaging.ColorMap[] cm = new System.Drawing.Imaging.ColorMap[]{ new System.Drawing.Imaging.ColorMap( ) };
				cm[ 0 ].OldColor = System.Drawing.Color.FromArgb( 0, 0, 0 );

				cm[  0 ].NewColor = appData.ForeColor;
				
				// Set the tranparent key color to white.
				//
				imageAttributes.SetColorKey( System.Drawing.Color.FromArgb( 255, 255, 255 ), System.Drawing.Color.FromArgb( 255, 255, 255 ) );

				// Remap it to the cells foreground color.
				//
				imageAttributes.SetRemapTable( cm );

				// Draw the image.
				drawParams.DrawImage( image, drawAt, 
					new Rectangle( 0, 0, drawAt.Width, drawAt.Height ), imageAttributes );
				
				if ( null != imageAttributes )
					imageAttributes.Dispose( );

				imageAttributes = null;
			}
			else
				drawParams.DrawImage( image, drawAt, new Rectangle( 0, 0, image.Width, image.Height ), null );
		}

        /// <summary>
        /// Draws the element's background
        /// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

        /// <summary>
        /// Draws the element's image background
        /// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draws the 'focus' effect around the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Called when the mouse has moved into the area of our element
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			this.Invalidate();
		}

		/// <summary>
		/// Called when the mouse has moved out of the area of our element
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			this.Invalidate();
		}

		/// <summary>
		/// Called when the mouse button is pressedd on our element
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True to cancel further processing</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Get the header.
			// 
			HeaderBase headerBase = Header;
			if ( null == headerBase )
				return false;

			if ( LayoutContainerHelper.IsRowLayoutDesignerElement( this ) )
				return false;

			// Close the active cell's editor if it's open.
			//
			if ( null != headerBase.Band.Layout.ActiveCell && Header.Band.Layout.ActiveCell.IsInEditMode )
				if ( headerBase.Band.Layout.ActiveCell.ExitEditMode() )
				{
					return true;
				}

			// If not enabled, don't do anything.
			//
			if ( this.Enabled )
			{
				HeaderUIElement headerElem = (HeaderUIElement)this.GetAncestor( typeof( HeaderUIElement ) );
				if ( null != headerElem )
					headerBase.OnClickSummaryRowsButton( headerElem );
			}
			
			captureMouseForElement = null;

			this.Invalidate();

			return true;
		}
	}
}
