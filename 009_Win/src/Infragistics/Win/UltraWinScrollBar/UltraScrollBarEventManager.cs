/*
 * Keeps enabled and in-progress state for each scroll bar event on top of EventManagerBase, which
 * gets one slot per UltraScrollBarEventIds value. The typed overloads cast the enum to int and
 * pass it to the base. The group overloads map AllEvents to the base's all-events flag. They map
 * BeforeEvents and AfterEvents to static index arrays that are built on first use and shared by
 * every manager.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	public class UltraScrollBarEventManager : EventManagerBase
	{
        private UltraScrollBar owningControl = null;

        public UltraScrollBarEventManager( UltraScrollBar owningControl )
            : base(Enum.GetValues(typeof(UltraScrollBarEventIds)).Length)
		{
            // A null owner is rejected before any field is set.
            if ( owningControl == null )
                throw new ArgumentNullException();

            this.owningControl = owningControl ;
		}
        

        [Browsable(false)]
        public UltraScrollBar UltraScrollBar
        {
            get { return this.owningControl; }
        }
        
        public bool InProgress( UltraScrollBarEventIds eventid )
        {
            return base.InProgress( (int)eventid );
        }

        public bool IsEnabled( UltraScrollBarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );		
		}

        public void SetEnabled( UltraScrollBarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

        public bool IsEnabled( UltraScrollBarEventGroups group )
        {
            switch ( group )
            {
                case UltraScrollBarEventGroups.AllEvents:
					return this.AllEventsEnabled; 
				case UltraScrollBarEventGroups.BeforeEvents: 
					return this.IsEnabled( this.BeforeEventIndexes );
				case UltraScrollBarEventGroups.AfterEvents: 
					return this.IsEnabled( this.AfterEventIndexes );
				// An unrecognised group reports disabled.
				default:					
					return false;
			}
        }

        public void SetEnabled( UltraScrollBarEventGroups group, bool enabled )
		{
			// An unrecognised group falls through the switch and changes nothing.
			switch ( group )
			{
				case UltraScrollBarEventGroups.AllEvents: 
					this.AllEventsEnabled = enabled; 
					break;
                case UltraScrollBarEventGroups.BeforeEvents: 
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case UltraScrollBarEventGroups.AfterEvents: 
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		protected int[] AfterEventIndexes
		{
			get
			{
                if ( UltraScrollBarEventManager.afterEventIndexes == null )
				{
                    // The after group is ValueChanged and Scroll.
                    UltraScrollBarEventManager.afterEventIndexes = new int[] { 
                       (int)UltraScrollBarEventIds.ValueChanged,
                       (int)UltraScrollBarEventIds.Scroll
					   };
				}

                return UltraScrollBarEventManager.afterEventIndexes;
			}
		}

		
		protected int[] BeforeEventIndexes
		{
			get
			{
                if (UltraScrollBarEventManager.beforeEventIndexes == null)
				{
                    // The before group holds only slot 0, whichever id casts to zero.
                    UltraScrollBarEventManager.beforeEventIndexes = new int[] { 0 };
                }

                return UltraScrollBarEventManager.beforeEventIndexes;
			}
		}
        

        /// <summary>
        /// The in-progress state changed here and in DecrementInProgress is what InProgress
        /// reports.
        /// </summary>
        internal void IncrementInProgress(UltraScrollBarEventIds eventid )
        {
            this.IncrementInProgress ( (int)eventid );
        }


        internal void DecrementInProgress(UltraScrollBarEventIds eventid )
        {
            this.DecrementInProgress ( (int)eventid );
        }


        /// <summary>
        /// Returns true if the specified event can be fired.
        /// </summary>
        public bool CanFireEvent( UltraScrollBarEventIds eventid )
        {
            // Only the enabled state is checked; an event already in progress can still be
            // reported as fireable.
            return this.IsEnabled( eventid );
        }

        private static int[] beforeEventIndexes;
		private static int[] afterEventIndexes;
    }
}
