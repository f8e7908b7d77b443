using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// EventArgs for a <see cref="RibbonGroup"/>
    /// </summary>
    public class RibbonGroupEventArgs : EventArgs
    {
        #region Private Vars

        private RibbonGroup group;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="RibbonGroupEventArgs"/>
        /// </summary>
        /// <param name="group">The <see cref="RibbonGroup"/></param>
        public RibbonGroupEventArgs(RibbonGroup group)
        {
            this.group = group;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the <see cref="RibbonGroup"/> for this event
        /// </summary>
        public RibbonGroup Group
        {
            get { return this.group; }
        }

        #endregion // Public Properties
    }

    /// <summary>
    /// EventArgs for a <see cref="RibbonTab"/>
    /// </summary>
    public class RibbonTabEventArgs : EventArgs
    {
        private RibbonTab tab;

        /// <summary>
        /// Creates a new instance of the <see cref="RibbonTabEventArgs"/>
        /// </summary>
        /// <param name="tab">The <see cref="RibbonTab"/></param>
        public RibbonTabEventArgs(RibbonTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// The <see cref="RibbonTab"/> for this event
        /// </summary>
        public RibbonTab Tab
        {
            get { return this.tab; }
        }
    }
}
