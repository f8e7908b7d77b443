using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Tells which events of an <see cref="UltraCombo"/> are being raised.
	/// </summary>
	public class ComboEventManager : EventManagerBase
	{
		private UltraCombo combo;

		internal ComboEventManager( UltraCombo combo )
			: base( Enum.GetValues( typeof( ComboEventIds ) ).Length )
		{
			this.combo = combo;
		}

		/// <summary>
		/// Returns true while the event is being raised.
		/// </summary>
		/// <param name="eventId">The event.</param>
		public bool InProgress( ComboEventIds eventId )
		{
			// InitializeLayout is raised by the layout through the control.
			//
			if ( ComboEventIds.InitializeLayout == eventId && this.combo.InInitializeLayout )
				return true;

			return base.InProgress( (int)eventId );
		}

		internal void IncrementInProgress( ComboEventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( ComboEventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}
	}
}
