using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments of the cancelable BeforeRowEditTemplateClosed event.
	/// </summary>
	public class BeforeRowEditTemplateClosedEventArgs : CancelEventArgs
	{
	}
}
