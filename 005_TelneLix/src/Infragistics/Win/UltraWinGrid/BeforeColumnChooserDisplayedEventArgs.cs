using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeColumnChooserDisplayed event.
	/// </summary>
	public class BeforeColumnChooserDisplayedEventArgs : CancelEventArgs
	{
	}
}
