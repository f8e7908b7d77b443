using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the AfterRowEditTemplateDisplayed event.
	/// </summary>
	public class AfterRowEditTemplateDisplayedEventArgs : EventArgs
	{
	}
}
