using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeRowRegionSize event.
	/// </summary>
	public class BeforeRowRegionSizeEventArgs : CancelEventArgs
	{
	}
}
