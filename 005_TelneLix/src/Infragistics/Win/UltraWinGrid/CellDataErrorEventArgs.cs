using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the CellDataError event.
	/// </summary>
	public class CellDataErrorEventArgs : EventArgs
	{
	}
}
