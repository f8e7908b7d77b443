/*
 * Shares one half-second Windows Forms timer per thread among all TimeElapsed subscribers. The
 * first subscription creates and starts the timer. Removing the last handler stops, unhooks and
 * disposes it. Each tick forwards to the combined delegate with a null sender.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The manager for the static timer used in the system at runtime in WinStatusBar.
	/// </summary>
	public class TimerManager
	{
		/// <summary>
		/// ThreadStatic gives each thread its own timer, delegate chain and tick handler.
		/// </summary>
		[ThreadStatic]
		private static Timer	timer;
		[ThreadStatic]
		private static EventHandler timeElapsedDelegate;
        [ThreadStatic]
        private static EventHandler tickHandler;

        private static void OnTick(object sender, EventArgs e)
        {
            if (timeElapsedDelegate != null)
                timeElapsedDelegate(null, EventArgs.Empty);
        }

        private static void AddEventHandler(EventHandler handler)
        {
            lock (typeof(TimerManager))
            {
                if (timeElapsedDelegate == null)
                {
                    if (timer == null)
                    {
                        // Use the CreateTimer method to get around the WinForms.Timer fault tolerance bug.
                        // 
                        timer = Utilities.CreateTimer();

                        // This delegate is created once per thread and reused, so the same
                        // instance can later be removed from Tick.
                        if (tickHandler == null)
                            tickHandler = new EventHandler(OnTick);

                        timer.Tick += tickHandler;
                    }
                    // 500 ms gives two ticks per second.
                    timer.Interval = 500;
                    timer.Start();
                    timeElapsedDelegate = handler;
                }
                else
                {
                    timeElapsedDelegate += handler;
                }
            }
        }

        private static void RemoveEventHandler(EventHandler handler)
        {
            lock (typeof(TimerManager))
            {
                if (timeElapsedDelegate != null)
                    timeElapsedDelegate -= handler;
                // Once the last handler is gone, the timer is reset to null, so the next
                // subscription builds a fresh timer.
                if (timeElapsedDelegate == null && timer != null)
                {
                    timer.Stop();
                    timer.Tick -= tickHandler;
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
		/// Event that gets raised each time timer elapses.
		/// </summary>
		public static event EventHandler	TimeElapsed
		{
			add		{ AddEventHandler( value ); } 
			remove	{ RemoveEventHandler( value ); }
		}
	}
}
