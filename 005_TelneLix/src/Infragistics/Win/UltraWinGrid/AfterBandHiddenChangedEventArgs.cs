using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the AfterBandHiddenChanged event (declared by its delegate; the grid raises it through its common events).
	/// </summary>
	public class AfterBandHiddenChangedEventArgs : EventArgs
	{
	}
}
