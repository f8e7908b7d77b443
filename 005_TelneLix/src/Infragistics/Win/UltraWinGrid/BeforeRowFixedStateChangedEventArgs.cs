using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeRowFixedStateChanged event.
	/// </summary>
	public class BeforeRowFixedStateChangedEventArgs : CancelEventArgs
	{
	}
}
