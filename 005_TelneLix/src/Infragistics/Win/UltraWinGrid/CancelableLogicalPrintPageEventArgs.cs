using System;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the grid's InitializeLogicalPrintPage event, raised as each printed page is laid
	/// out: its settings can be changed for that page. Setting Cancel ends the printout before the page.
	/// </summary>
	public class CancelableLogicalPrintPageEventArgs : CancelEventArgs
	{
		private PrintDocument printDocument;
		private LogicalPageLayoutInfo logicalPageLayoutInfo;
		private int logicalPageNumber;

		/// <summary>Creates the event arguments.</summary>
		public CancelableLogicalPrintPageEventArgs( PrintDocument printDocument, LogicalPageLayoutInfo logicalPageLayoutInfo, int logicalPageNumber )
		{
			this.printDocument = printDocument;
			this.logicalPageLayoutInfo = logicalPageLayoutInfo;
			this.logicalPageNumber = logicalPageNumber;
		}

		/// <summary>The document being printed.</summary>
		public PrintDocument PrintDocument
		{
			get { return this.printDocument; }
		}

		/// <summary>The settings of the page.</summary>
		public LogicalPageLayoutInfo LogicalPageLayoutInfo
		{
			get { return this.logicalPageLayoutInfo; }
		}

		/// <summary>The number of the page (from 1).</summary>
		public int LogicalPageNumber
		{
			get { return this.logicalPageNumber; }
		}
	}
}
