using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Tells which events of an <see cref="UltraGrid"/> are being raised.
	/// </summary>
	public class GridEventManager : EventManagerBase
	{
		private UltraGrid grid;

		internal GridEventManager( UltraGrid grid )
			: base( Enum.GetValues( typeof( GridEventIds ) ).Length )
		{
			this.grid = grid;
		}

		/// <summary>
		/// Returns true while the event is being raised.
		/// </summary>
		/// <param name="eventId">The event.</param>
		public bool InProgress( GridEventIds eventId )
		{
			// InitializeLayout is raised by the layout through the control.
			//
			if ( GridEventIds.InitializeLayout == eventId && this.grid.InInitializeLayout )
				return true;

			return base.InProgress( (int)eventId );
		}

		internal void IncrementInProgress( GridEventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( GridEventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}
	}
}
