/*
 * Carries a pending trackbar value change to event handlers: the constructor captures the proposed
 * value, the prior value and the action source, and only the proposed value can be replaced
 * afterwards.
 */
using System;

namespace Infragistics.Win.UltraWinEditors
{
	
	public class TrackBarValueChangingEventArgs : System.EventArgs
	{
        private object newValue;
        private object oldValue;
        private TrackBarActionSource source;

        public TrackBarValueChangingEventArgs(object newValue, object oldValue, TrackBarActionSource source)
        {
            this.newValue = newValue;
            this.oldValue = oldValue;
            this.source = source;
        }

        public object NewValue
        {
            get
            {
                return this.newValue;
            }
            // Lets a handler substitute a different proposed value; no type or range check is done
            // here.
            set
            {
                this.newValue = value;
            }
        }

        public object OldValue
        {
            get
            {
                return this.oldValue;
            }
        }

        public TrackBarActionSource Source
        {
            get
            {
                return this.source;
            }
        }
	}
}
