using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Tells which events of an <see cref="UltraDropDown"/> are being raised.
	/// </summary>
	public class DropDownEventManager : EventManagerBase
	{
		private UltraDropDown dropDown;

		internal DropDownEventManager( UltraDropDown dropDown )
			: base( Enum.GetValues( typeof( DropDownEventIds ) ).Length )
		{
			this.dropDown = dropDown;
		}

		/// <summary>
		/// Returns true while the event is being raised.
		/// </summary>
		/// <param name="eventId">The event.</param>
		public bool InProgress( DropDownEventIds eventId )
		{
			// InitializeLayout is raised by the layout through the control.
			//
			if ( DropDownEventIds.InitializeLayout == eventId && this.dropDown.InInitializeLayout )
				return true;

			return base.InProgress( (int)eventId );
		}
	}
}
