using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Delegate for event BeforeExitEditMode
	/// </summary>
	public delegate void BeforeExitEditModeEventHandler( object sender, BeforeExitEditModeEventArgs e );																																											
}
