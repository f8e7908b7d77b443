using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class that can be used to track 'in progress' state and enabled/disabled state of arbitrary Enumerators at runtime.
	/// </summary>
	[ComVisible(false)]
	public abstract class EventManagerBase
	{
		#region Member Variables

		private BitArray eventEnabled;
		private short[]  inProgressCount;

		#endregion  // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="eventCount">Number of events to support.</param>
		protected EventManagerBase(int eventCount)
		{	
			inProgressCount = new short[eventCount];
			eventEnabled	= new BitArray(eventCount, true);
		}

		#endregion  // Constructors

		#region Methods

		#region InProgress

		/// <summary>
		/// Indicates whether an event is raising another event (or recursing on itself) as a result.
		/// </summary>
		/// <param name="eventIndex">Index of the event.</param>
		/// <returns>True if the event is in-progress.</returns>
		/// <remarks>
		/// <seealso cref="IncrementInProgress"/>
		/// <seealso cref="DecrementInProgress"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndex' must be within range.</exception>
		protected bool InProgress(int eventIndex) 
		{
			if (eventIndex < 0 || eventIndex >= inProgressCount.Length)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_4"), SR.GetString("LE_ArgumentOutOfRangeException_5"));

			return inProgressCount[eventIndex] > 0;
		}

		#endregion  // InProgress

		#region IncrementInProgress

		/// <summary>
		/// Controls the state of whether an event is 'InProgress'.
		/// </summary>
		/// <param name="eventIndex">Index of the event.</param>
		/// <remarks>
		/// <seealso cref="InProgress"/>
		/// <seealso cref="DecrementInProgress"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndex' must be within range.</exception>
		protected void IncrementInProgress(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= inProgressCount.Length)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_6"), SR.GetString("LE_ArgumentOutOfRangeException_6"));

			inProgressCount[eventIndex]++;
		}

		#endregion  // IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Controls the state of whether an event is 'InProgress'.
		/// </summary>
		/// <param name="eventIndex">Index of the event.</param>
		/// <remarks>
		/// <seealso cref="InProgress"/>
		/// <seealso cref="IncrementInProgress"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndex' must be within range.</exception>
		protected void DecrementInProgress(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= inProgressCount.Length)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_7"), SR.GetString("LE_ArgumentOutOfRangeException_7"));

			inProgressCount[eventIndex]--;
		}

		#endregion  // DecrementInProgress

		#region IsEnabled
		
		/// <summary>
		/// Indicates whether an event is enabled.
		/// </summary>
		/// <param name="eventIndex">Index of the event.</param>
		/// <returns>True if the event is enabled.</returns>
		/// <remarks>
		/// <seealso cref="SetEnabled(int, bool)"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndex' must be within range.</exception>
		protected bool IsEnabled(int eventIndex) 
		{
			if (eventIndex < 0 || eventIndex >= inProgressCount.Length)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_8"), SR.GetString("LE_ArgumentOutOfRangeException_8"));

			return eventEnabled[eventIndex];
		}

		#endregion  // IsEnabled

		#region IsEnabled

		/// <summary>
		/// Indicates whether a group of events is enabled.
		/// </summary>
		/// <param name="eventIndexes">Array containing the index of each event to test.</param>
		/// <returns>True if all events in the array are enabled.</returns>
		/// <remarks>
		/// <seealso cref="IsEnabled(int)"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndexes[x]' must be within range.</exception>
		protected bool IsEnabled(int[] eventIndexes) 
		{
			for (int i = 0; i < eventIndexes.Length; i++)
			{
				if (!this.IsEnabled(eventIndexes[i]))
					return false;
			}

			return true;
		}

		#endregion  // IsEnabled
		
		#region SetEnabled
		
		/// <summary>
		/// Sets an event as enabled or disabled.
		/// </summary>
		/// <param name="eventIndex">Index of the event.</param>
		/// <param name="enabled">Value that specifies whether the event is enabled.</param>
		/// <remarks>
		/// <seealso cref="IsEnabled"/>
		/// <seealso cref="AllEventsEnabled"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndex' must be within range.</exception> 
		protected void SetEnabled(int eventIndex, bool enabled)
		{
			if (eventIndex < 0 || eventIndex >= inProgressCount.Length)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_9"), SR.GetString("LE_ArgumentOutOfRangeException_9"));

			eventEnabled.Set(eventIndex, enabled);
		}

		#endregion  // SetEnabled

		#region SetEnabled

		/// <summary>
		/// Sets a group of events as enabled or disabled.
		/// </summary>
		/// <param name="eventIndexes">Array containing the index of each event to set.</param>
		/// <param name="enabled">Value that specifies whether the events are enabled.</param>
		/// <remarks>
		/// <seealso cref="SetEnabled(int, bool)"/>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">'eventIndexes[x]' must be within range.</exception>
		protected void SetEnabled(int[] eventIndexes, bool enabled) 
		{
			for (int i = 0; i < eventIndexes.Length; i++)
			{
				this.SetEnabled(eventIndexes[i], enabled);
			}
		}

		#endregion  // SetEnabled

		#endregion  // Methods

		#region Properties

		#region AllEventsEnabled

		/// <summary>
		/// Used to get/set the enabled state for all events.
		/// </summary>
		/// <remarks>
		/// <seealso cref="IsEnabled(int)"/>
		/// <seealso cref="SetEnabled(int, bool)"/>
		/// </remarks>
		public bool AllEventsEnabled
		{
			get
			{
				for (int i = 0; i < eventEnabled.Length; i++)
				{
					if (!eventEnabled.Get(i))
						return false;
				}

				return true;
			}
			set
			{
				this.eventEnabled.SetAll(value);
			}
		}

		#endregion  // AllEventsEnabled
        
		#endregion  // Properties
	}
}
