using System;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// An object that fires events on behalf of an <see cref="UltraFormattedLinkLabel"/>.
    /// </summary>
    public class EventManager: Infragistics.Shared.EventManagerBase
    {
        private UltraFormattedTextEditorBase control;

        /// <summary>
        /// Initializes a new <see cref="EventManager"/> class.
        /// </summary>
        /// <param name="control">The <see cref="UltraFormattedTextEditorBase"/> the instance is associated with.</param>
        public EventManager(UltraFormattedTextEditorBase control) : base(4) 
        {
            this.control = control;
        }

        /// <summary>
        /// Gets the <see cref="UltraFormattedTextEditorBase"/> the instance is associated with.
        /// </summary>
        public UltraFormattedTextEditorBase Control
        {
            get { return this.control; }
        }

		/// <summary>
		/// Gets the <see cref="UltraFormattedLinkLabel"/> the instance is associated with.
		/// </summary>
		[Obsolete("Obsoleted. Use the Control property instead.")]
		public UltraFormattedLinkLabel LinkLabel
		{
			get { return this.control as UltraFormattedLinkLabel; }
		}

        #region IsInProgress

        /// <summary>
        /// Used to detect if the specified event is processing.
        /// </summary>
        /// <param name="eventid">An <see cref="EventIds"/> value indicating the event to examine.</param>
        /// <returns>True if the event is being handled.</returns>
        public bool InProgress(EventIds eventid)
        {
            return base.InProgress((int)eventid);
		}

		#endregion IsInProgress

		#region IsEnabled

        /// <summary>
        /// Returns indication as to whether the specified event id is enabled.
        /// </summary>
        /// <param name="eventid">The event id to validate.</param>
        /// <returns>True if the specified event id is enabled.</returns>
		public bool IsEnabled(EventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Enables/Disables the specified event id.
		/// </summary>
		/// <param name="eventid">The id of the event whose state should be changed.</param>
		/// <param name="enabled">Indicates whether the event should be enabled or disabled.</param>
		/// <seealso cref="Infragistics.Shared.EventManagerBase"/>
		/// <seealso cref="UltraFormattedLinkLabel"/>
		public void SetEnabled(EventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}

		#endregion // SetEnabled

		#region IncrementInProgress

		internal void IncrementInProgress(EventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		#endregion // IncrementInProgress

		#region DecrementInProgress

		internal void DecrementInProgress(EventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
        }

        #endregion //DecrementInProgress

        #region CanFireEvent

        /// <summary>
        /// Determines if the specified event can be raised.
        /// </summary>
        /// <param name="eventid">The identifier for the event to evaulate.</param>
        /// <returns>True when the event is enabled.</returns>
        public bool CanFireEvent(EventIds eventid)
        {
            return this.IsEnabled(eventid);
        }

        #endregion //CanFireEvent
    }
}
