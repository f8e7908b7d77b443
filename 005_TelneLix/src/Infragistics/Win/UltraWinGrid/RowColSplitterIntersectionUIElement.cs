using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The element where a column splitter bar crosses a row splitter bar. Dragging it resizes the
	/// column and the row scroll regions at once.
	/// </summary>
	public class RowColSplitterIntersectionUIElement : SplitterIntersectionUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the intersection of the two splitter bars.
		/// </summary>
		/// <param name="parent">The data area element.</param>
		/// <param name="colSplitterBar">The column splitter bar (moved left and right).</param>
		/// <param name="rowSplitterBar">The row splitter bar (moved up and down).</param>
		public RowColSplitterIntersectionUIElement( UIElement parent, SplitterUIElement colSplitterBar, SplitterUIElement rowSplitterBar )
			: base( parent, colSplitterBar, rowSplitterBar )
		{
		}

		#endregion Constructor

		#region OnMouseDown

		/// <summary>
		/// Exits the edit mode of the active cell before the regions are resized.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True to cancel further processing</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool cancelFurtherProcessing = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			DataAreaUIElement dataArea = this.Parent as DataAreaUIElement;

			if ( null != dataArea && null != dataArea.Layout && null != dataArea.Layout.ActiveCell )
				dataArea.Layout.ActiveCell.ExitEditMode();

			return cancelFurtherProcessing;
		}

		#endregion OnMouseDown
	}
}
