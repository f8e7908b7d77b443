using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The button that clears filters: in a filter cell it clears the column's filter, in the row
	/// selector of a filter row it clears the filters of all columns.
	/// </summary>
	public class FilterClearButtonUIElement : ButtonUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a filter clear button.
		/// </summary>
		/// <param name="parent">The filter cell or the filter row selector element.</param>
		public FilterClearButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region FilterRow, Column

		private UltraGridFilterRow FilterRow
		{
			get { return this.GetContext( typeof( UltraGridRow ), true ) as UltraGridFilterRow; }
		}

		// The column of the filter cell the button is in; null in the row selector.
		//
		private UltraGridColumn Column
		{
			get { return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ), true ); }
		}

		#endregion FilterRow, Column

		#region InitControlAppearance

		/// <summary>
		/// Resolves the band's filter clear button appearance, which supplies the button's image.
		/// </summary>
		/// <param name="appData">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			UltraGridFilterRow filterRow = this.FilterRow;

			if ( null != filterRow )
				filterRow.BandInternal.ResolveFilterClearButtonAppearance( ref appData, ref requestedProps );
		}

		#endregion InitControlAppearance

		#region ButtonClick

		/// <summary>
		/// Clears the filter of the button's column, or of all columns for the row selector's button.
		/// </summary>
		/// <returns>True since the click has been handled.</returns>
		protected override bool ButtonClick( )
		{
			UltraGridFilterRow filterRow = this.FilterRow;

			if ( null != filterRow )
				filterRow.OnFilterClearButtonClicked( this.Column );

			return true;
		}

		#endregion ButtonClick

		#region DrawImage

		/// <summary>
		/// Draws the button's image centered inside its borders, scaled down if it does not fit.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );

			if ( null == image )
				return;

			Rectangle rect = this.RectInsideButtonBorders;

			int width = image.Width, height = image.Height;

			if ( width > rect.Width || height > rect.Height )
			{
				double scale = Math.Min( (double)rect.Width / width, (double)rect.Height / height );
				width = (int)( scale * width );
				height = (int)( scale * height );
			}

			if ( width <= 0 || height <= 0 )
				return;

			Rectangle imageRect = new Rectangle( rect.X + ( rect.Width - width ) / 2, rect.Y + ( rect.Height - height ) / 2, width, height );

			drawParams.DrawImage( image, imageRect, true, null );
		}

		#endregion DrawImage

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridFilterRow filterRow = this.FilterRow;

				return null != filterRow ? StyleUtils.GetRole( filterRow.BandInternal, StyleUtils.Role.FilterClearButton ) : null;
			}
		}

		#endregion UIRole
	}
}
