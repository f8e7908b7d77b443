namespace Infragistics.Win.UltraWinToolbars
{
    using System;

    /// <summary>
    /// This class contains the event args parameters for the QuickAccessToolbarModified event of the ToolbarsManager.
    /// </summary>
    public class QuickAccessToolbarModifiedEventArgs : System.EventArgs
    {
        #region Private Vars

        private QuickAccessToolbarChangeType quickAccessToolbarChangeType;
        private ToolBase tool;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for QuickAccessToolbarModifiedEventArgs.
        /// </summary>
        /// <param name="quickAccessToolbarChangeType">The type of change that occurred to the quick access toolbar.</param>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType)
            : this(quickAccessToolbarChangeType, null)
        {
        }

        /// <summary>
        /// Constructor for QuickAccessToolbarModifiedEventArgs.
        /// </summary>
        /// <param name="quickAccessToolbarChangeType">The type of change that occurred to the quick access toolbar.</param>
        /// <param name="tool">The tool which was modified.</param>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType, ToolBase tool)
        {
            this.quickAccessToolbarChangeType = quickAccessToolbarChangeType;
            this.tool = tool;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the type of change that occurred to the quick access toolbar.
        /// </summary>
        public QuickAccessToolbarChangeType QuickAccessToolbarChangeType
        {
            get
            {
                return this.quickAccessToolbarChangeType;
            }
        }

        /// <summary>
        /// Returns the tool which was modified.
        /// </summary>
        public ToolBase Tool
        {
            get
            {
                return this.tool;
            }
        }

        #endregion
    }
}
