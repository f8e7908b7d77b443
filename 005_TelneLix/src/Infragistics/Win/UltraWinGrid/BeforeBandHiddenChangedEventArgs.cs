using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeBandHiddenChanged event.
	/// </summary>
	public class BeforeBandHiddenChangedEventArgs : CancelEventArgs
	{
	}
}
