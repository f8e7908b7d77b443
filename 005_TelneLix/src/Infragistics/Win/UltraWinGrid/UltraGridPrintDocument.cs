using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A print document for printing a grid: when the grid prints with one, the grid's elements take the
	/// document's color style (color, grayscale or monochrome).
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridPrintDocument : Infragistics.Win.Printing.UltraPrintDocument
	{
	}
}
