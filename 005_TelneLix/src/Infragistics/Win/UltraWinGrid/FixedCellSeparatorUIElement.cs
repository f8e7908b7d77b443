using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The line in a row or a header area where the fixed cells end and the scrolling cells begin.
	/// </summary>
	public class FixedCellSeparatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a fixed cell separator.
		/// </summary>
		/// <param name="parent">The row cell area or band headers element.</param>
		public FixedCellSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Initialize

		internal void Initialize( UltraGridBand band )
		{
			this.PrimaryContext = band;
		}

		#endregion Initialize

		#region DrawBackColor

		/// <summary>
		/// Fills the separator with the border color its row or header area draws its borders in.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Color color = drawParams.AppearanceData.BorderColor;

			if ( color.IsEmpty )
				color = SystemColors.ControlDark;

			using ( Brush brush = drawParams.CreateSolidBrush( color ) )
				drawParams.Graphics.FillRectangle( brush, Rectangle.Intersect( this.Rect, drawParams.InvalidRect ) );
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// The separator draws no background image.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawImageBackground
	}
}
