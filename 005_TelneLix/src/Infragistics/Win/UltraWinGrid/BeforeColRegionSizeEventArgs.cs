using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeColRegionSize event.
	/// </summary>
	public class BeforeColRegionSizeEventArgs : CancelEventArgs
	{
	}
}
