using System;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the grid's BeforePrint event: the document being printed, the default page
	/// settings and the layout the grid prints with. Setting Cancel stops the printing.
	/// </summary>
	public class CancelablePrintEventArgs : CancelEventArgs
	{
		private PrintDocument printDocument;
		private LogicalPageLayoutInfo defaultLogicalPageLayoutInfo;
		private UltraGridLayout printLayout;

		/// <summary>Creates the event arguments.</summary>
		public CancelablePrintEventArgs( PrintDocument printDocument, LogicalPageLayoutInfo defaultLogicalPageLayoutInfo, UltraGridLayout printLayout )
		{
			this.printDocument = printDocument;
			this.defaultLogicalPageLayoutInfo = defaultLogicalPageLayoutInfo;
			this.printLayout = printLayout;
		}

		/// <summary>The document being printed.</summary>
		public PrintDocument PrintDocument
		{
			get { return this.printDocument; }
		}

		/// <summary>The page settings every printed page starts from.</summary>
		public LogicalPageLayoutInfo DefaultLogicalPageLayoutInfo
		{
			get { return this.defaultLogicalPageLayoutInfo; }
		}

		/// <summary>The layout the grid prints with (a copy of its display layout).</summary>
		public UltraGridLayout PrintLayout
		{
			get { return this.printLayout; }
		}
	}
}
