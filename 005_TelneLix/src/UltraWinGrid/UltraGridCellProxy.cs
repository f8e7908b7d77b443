using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control placed on a row edit template that stands for a cell of the template's row.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridCellProxy : Control
	{
		/// <summary>
		/// The application style changed: the proxy is drawn again with it.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.Invalidate( true );
		}
	}
}
