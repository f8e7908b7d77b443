using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the AfterRowEditTemplateClosed event.
	/// </summary>
	public class AfterRowEditTemplateClosedEventArgs : EventArgs
	{
	}
}
