using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforePerformAction event.
	/// </summary>
	public class BeforeUltraGridPerformActionEventArgs : CancelEventArgs
	{
	}
}
