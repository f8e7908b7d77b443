using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeColRegionRemoved event.
	/// </summary>
	public class BeforeColRegionRemovedEventArgs : CancelEventArgs
	{
	}
}
