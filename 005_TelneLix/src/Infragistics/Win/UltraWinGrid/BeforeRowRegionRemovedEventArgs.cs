using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeRowRegionRemoved event.
	/// </summary>
	public class BeforeRowRegionRemovedEventArgs : CancelEventArgs
	{
	}
}
