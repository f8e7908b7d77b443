/*
 * Routes a desktop alert event, chosen by its DesktopAlertEventIds value, to the matching On
 * method of the UltraDesktopAlert passed to the constructor. It also holds one static key object
 * per event.
 */
#region Using directives
using System;
using Infragistics.Shared;
#endregion Using directives

namespace Infragistics.Win.Misc
{
	#region UltraDesktopAlertEventManager
	/// <summary>
	/// Event manager for UltraDesktopAlert
	/// </summary>
	public class UltraDesktopAlertEventManager : EventManagerBase
	{
		#region Members
		/// <summary>
		/// Each key is its own object instance, so it differs by reference from every other key and
		/// can stand for its event.
		/// </summary>
		internal static readonly object AlertButtonClicked_Event		= new object();
		internal static readonly object DesktopAlertClosed_Event		= new object();
		internal static readonly object DesktopAlertClosing_Event		= new object();
		internal static readonly object DesktopAlertLinkClicked_Event	= new object();
		internal static readonly object DropDownButtonClicked_Event		= new object();
		/// <summary>
		/// The alert whose On methods FireEvent calls; only the constructor sets it.
		/// </summary>
		private UltraDesktopAlert desktopAlert = null;
		#endregion Members
		#region Constructor

		internal UltraDesktopAlertEventManager(UltraDesktopAlert desktopAlert)
			: base(6)
		{
			this.desktopAlert = desktopAlert;
		}
		#endregion Constructor

		#region Methods

		#region FireEvent
		/// <summary>
		/// The args are cast with as, so args of the wrong type reach the On method as null; an id
		/// with no case does nothing.
		/// </summary>
		internal void FireEvent(DesktopAlertEventIds eventId, EventArgs e)
		{
			switch (eventId)
			{
				case DesktopAlertEventIds.AlertButtonClicked:
					desktopAlert.OnAlertButtonClicked(e as AlertButtonClickedEventArgs);
					break;
				case DesktopAlertEventIds.DesktopAlertClosed:
					desktopAlert.OnDesktopAlertClosed(e as DesktopAlertClosedEventArgs);
					break;
				case DesktopAlertEventIds.DesktopAlertClosing:
					desktopAlert.OnDesktopAlertClosing(e as DesktopAlertClosingEventArgs);
					break;
				case DesktopAlertEventIds.DesktopAlertLinkClicked:
					desktopAlert.OnDesktopAlertLinkClicked(e as DesktopAlertLinkClickedEventArgs);
					break;
				case DesktopAlertEventIds.DropDownButtonClicked:
					desktopAlert.OnDropDownButtonClicked(e as DropDownButtonClickedEventArgs);
					break;
			}
		}
		#endregion FireEvent

		#endregion Methods
	}
	#endregion UltraDesktopAlertEventManager
}
