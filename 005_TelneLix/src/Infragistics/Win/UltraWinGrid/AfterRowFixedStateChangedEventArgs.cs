using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the AfterRowFixedStateChanged event.
	/// </summary>
	public class AfterRowFixedStateChangedEventArgs : EventArgs
	{
	}
}
