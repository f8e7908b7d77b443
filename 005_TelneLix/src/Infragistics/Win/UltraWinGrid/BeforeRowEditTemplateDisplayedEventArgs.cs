using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeRowEditTemplateDisplayed event.
	/// </summary>
	public class BeforeRowEditTemplateDisplayedEventArgs : CancelEventArgs
	{
	}
}
