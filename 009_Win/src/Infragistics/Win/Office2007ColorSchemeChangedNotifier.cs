using System;

namespace Infragistics.Win
{
    /// <summary>
    /// Static class which raises event when Office ColorScheme was changed.
    /// All the controls which lookup to Office ColorScheme (such as Office2007ColorTable)
    /// firstly subscribe to this event, and after reacts to it with refreshing (sych as UltraTabbedMdiManager).
    /// That is how Office ColorScheme is inherited by controls.
    /// </summary>
    public static class Office2007ColorSchemeChangedNotifier
    {
        #region Event

        private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));
        /// <summary>
        /// Occurs when Office2007ColorScheme was changed.
        /// </summary>
        public static event EventHandler ColorSchemeChanged
        {
            add { colorSchemeChanged.AddHandler(value); }
            remove { colorSchemeChanged.RemoveHandler(value); }
        }

        internal static void RaiseColorSchemeChanged()
        {
            colorSchemeChanged.Invoke(null, EventArgs.Empty);
        }

        #endregion //Event
    }
}
