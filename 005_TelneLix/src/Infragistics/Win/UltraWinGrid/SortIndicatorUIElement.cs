using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The arrow in a column header (or a group-by box button) that shows the direction the column is sorted in.
	/// </summary>
	public class SortIndicatorUIElement : UIElement
	{
		#region Constants

		// Width the sort indicator takes in a header.
		//
		internal const int SORTIND_WIDTH = 9;

		#endregion Constants

		#region Private Members

		private bool ascending;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a sort indicator.
		/// </summary>
		/// <param name="parent">The header element.</param>
		/// <param name="ascending">True if the column is sorted ascending, false if descending.</param>
		public SortIndicatorUIElement( UIElement parent, bool ascending ) : base( parent )
		{
			this.ascending = ascending;
		}

		#endregion Constructor

		#region InitAscending

		internal void InitAscending( bool ascending )
		{
			if ( this.ascending != ascending )
			{
				this.ascending = ascending;
				this.Invalidate();
			}
		}

		#endregion InitAscending

		#region DrawForeground

		/// <summary>
		/// Draws the arrow: pointing up when sorted ascending, down when sorted descending, in the
		/// fore color of the header.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.RectInsideBorders;

			int triangleWidth = Math.Min( 7, r.Width );
			if ( 0 == triangleWidth % 2 )
				triangleWidth--;

			int triangleHeight = ( triangleWidth + 1 ) / 2;

			if ( triangleWidth <= 0 || triangleHeight > r.Height )
				return;

			int tX = r.Left + ( r.Width - triangleWidth ) / 2;
			int tY = r.Top + ( r.Height - triangleHeight ) / 2;

			Point[] trianglePoints;

			if ( this.ascending )
				trianglePoints = new Point[] { 
					new Point( tX + triangleWidth / 2, tY ), 
					new Point( tX + triangleWidth, tY + triangleHeight ), 
					new Point( tX, tY + triangleHeight ) };
			else
				trianglePoints = new Point[] { 
					new Point( tX, tY ), 
					new Point( tX + triangleWidth, tY ), 
					new Point( tX + triangleWidth / 2, tY + triangleHeight ) };

			Color color = this.Control.Enabled ? drawParams.AppearanceData.ForeColor : drawParams.AppearanceData.ForeColorDisabled;

			if ( color.IsEmpty )
				color = this.Control.Enabled ? SystemColors.ControlText : SystemColors.GrayText;

			using ( Brush brush = drawParams.CreateSolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, trianglePoints );
		}

		#endregion DrawForeground

		#region DrawBackColor, DrawImageBackground

		/// <summary>
		/// The indicator leaves the header's background as it is.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// The indicator leaves the header's background image as it is.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor, DrawImageBackground
	}
}
