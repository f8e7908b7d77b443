using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	#region DesktopAlertEventIds enumeration
	// This enumeration is used in sending events

	/// <summary>
	/// Specifies the identity of the event on the <see cref="DesktopAlert"/>.
	/// </summary>
	public enum DesktopAlertEventIds
	{


        // PLEASE NOTE: To maintain compatability with future versions of the product
        //              that may have more events or remove events, always add new
        //              events at the *END* of the enum.
        //

        #region Event Ids

        /// <summary>
        /// Undefined event...
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Occurs when one of the DesktopAlert's alert buttons is clicked.
        /// </summary>
        AlertButtonClicked = 1,

        /// <summary>
        /// Occurs immediately prior to the DesktopAlert being closed.
        /// </summary>
        DesktopAlertClosing = 2,

        /// <summary>
        /// Occurs after the DesktopAlert has been closed.
        /// </summary>
        DesktopAlertClosed = 3,

		/// <summary>
		/// Occurs when the DesktopAlert's drop down button is clicked.
		/// </summary>
		DropDownButtonClicked = 4,

        /// <summary>
        /// Occurs when one of the links in the alert is clicked.
        /// </summary>
        DesktopAlertLinkClicked = 5,

        /// <summary>
        /// The last event id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LastEventId = 5,

        #endregion // Event Ids
    }

	#endregion DesktopAlertEventIds enumeration
}
