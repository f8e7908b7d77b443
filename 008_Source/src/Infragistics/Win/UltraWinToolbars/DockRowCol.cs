/*
 * Defines helpers for docked toolbar layout: a row/column pair, a comparer ordering toolbars by
 * docked row then docked column, and a read-only record of a toolbar's row and rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RowCol

	/// <summary>
	/// Structure that contains a dock row and a dock column.
	/// </summary>
	internal struct RowCol
	{
		private int row;
		private int col;

		internal RowCol(int row, int col)
		{
			this.row = row;
			this.col = col;
		}

		internal int Row { get { return this.row; } }
		internal int Col { get { return this.col; } }
	}

	#endregion RowCol

	#region DockedRowColSortComparer

	internal class DockedRowColSortComparer : IComparer<UltraToolbar>
	{
		/// <summary>
		/// Rows decide first and columns only break ties, so row 0, column 5 sorts before row 1,
		/// column 0, and equal row and column compare as 0.
		/// </summary>
		int IComparer<UltraToolbar>.Compare(UltraToolbar toolbarX, UltraToolbar toolbarY)
		{
			if (toolbarX.DockedRow < toolbarY.DockedRow)
				return -1;
			else if (toolbarX.DockedRow > toolbarY.DockedRow)
				return 1;

			if (toolbarX.DockedColumn < toolbarY.DockedColumn)
				return -1;
			else if (toolbarX.DockedColumn > toolbarY.DockedColumn)
				return 1;

			return 0;
		}
	}

	#endregion DockedRowColSortComparer

	#region ToolbarLocation

	/// <summary>
	/// Fields are set only in the constructor and exposed read-only, so each instance keeps the
	/// values it was created with.
	/// </summary>
	internal class ToolbarLocation
	{
		private int row;
		private UltraToolbarBase toolbar;
		private Rectangle originalRect;

		internal ToolbarLocation(int row, UltraToolbarBase toolbar, Rectangle originalRect)
		{
			this.row = row;
			this.toolbar = toolbar;
			this.originalRect = originalRect;
		}

		internal int Row { get { return this.row; } }
		internal UltraToolbarBase Toolbar { get { return this.toolbar; } }
		internal Rectangle OriginalRect { get { return this.originalRect; } }
	}

	#endregion ToolbarLocation
}
