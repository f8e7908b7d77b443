using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the AfterPerformAction event.
	/// </summary>
	public class AfterUltraGridPerformActionEventArgs : EventArgs
	{
	}
}
