using System;



namespace Infragistics.Win.Misc
{
	#region DesktopAlertLinkType Enum

	/// <summary>
	/// Used to specify which item link was clicked when the <see cref="DesktopAlert.DesktopAlertLinkClicked"/> event is generated.
	/// </summary>
	/// <seealso cref="DesktopAlert.DesktopAlertLinkClicked"/>
	public enum DesktopAlertLinkType
	{
	    /// <summary>
	    /// No link was found.
	    /// </summary>
	    None,
	
	    /// <summary>
	    /// Used to infer that the <see cref="DesktopAlert.Caption"/> was clicked.
	    /// </summary>
	    Caption,
	
	    /// <summary>
	    /// Used to infer that the <see cref="DesktopAlert.Text"/> was clicked.
		/// </summary>	    
        Text,

		/// <summary>
		/// Used to infer that the <see cref="DesktopAlert.FooterText"/> was clicked.
		/// </summary>		
		Footer,
	}

	#endregion DesktopAlertLinkType Enum

}
