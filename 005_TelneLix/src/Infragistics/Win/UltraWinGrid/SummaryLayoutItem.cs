using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The item a column has in the row layout of the summary footer: as wide as the column's cell, as high
	/// as the lines of summaries shown under the column (in the summary area of the context, if one is given).
	/// </summary>
	internal class SummaryLayoutItem : ILayoutItem
	{
		#region Constants

		// Space between the text of a summary value and its borders, at the top and at the bottom.
		private const int TextPadding = 1;

		#endregion // Constants

		#region Member Variables

		private UltraGridColumn column;
		private SummaryDisplayAreaContext context;

		#endregion // Member Variables

		#region Constructors

		internal SummaryLayoutItem( UltraGridColumn column ) : this( column, null )
		{
		}

		internal SummaryLayoutItem( UltraGridColumn column, SummaryDisplayAreaContext context )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.column = column;
			this.context = context;
		}

		#endregion // Constructors

		#region Column

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		#endregion // Column

		#region SummariesHeight

		// One line per summary shown under the column, each as high as a line of the grid's font.
		//
		private int SummariesHeight
		{
			get
			{
				UltraGridBand band = this.column.Band;
				UltraGridLayout layout = null != band ? band.Layout : null;

				if ( null == layout || !band.HasSummaries )
					return 0;

				int lineCount = band.Summaries.GetFixedSummaryLineCount( this.column, this.context );
				if ( 0 == lineCount )
					return 0;

				Font font = null != layout.Grid ? layout.Grid.Font : Control.DefaultFont;
				int lineHeight = font.Height + 2 * TextPadding + 2 * layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

				return lineCount * lineHeight;
			}
		}

		#endregion // SummariesHeight

		#region ILayoutItem

		Size ILayoutItem.MinimumSize
		{
			get { return new Size( this.column.MinimumSize.Width, this.SummariesHeight ); }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return new Size( this.column.PreferredSize.Width, this.SummariesHeight ); }
		}

		bool ILayoutItem.IsVisible
		{
			get { return !this.column.HiddenResolved; }
		}

		#endregion // ILayoutItem
	}
}
