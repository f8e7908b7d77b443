namespace Infragistics.Win.UltraWinToolbars
{
    using System.ComponentModel;
    using Infragistics.Win.AppStyling;

    /// <summary>
    /// The Role class that represents the UltraToolbarsManager
    /// </summary>
    public class UltraToolbarsManagerRole : ComponentRole
    {
        internal const string TOOLBARSMANAGER_ROLE_NAME = "UltraToolbarsManager";
        private UltraToolbarsManager manager;
        private string[] cachedRoleNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraToolbarsManagerRole"/> class.
        /// </summary>
        /// <param name="manager">The Toolbars Manager that owns this Role</param>
        public UltraToolbarsManagerRole( UltraToolbarsManager manager ) :
            base( manager, TOOLBARSMANAGER_ROLE_NAME )
        {
            this.manager = manager;

            // We know exactly how many role properties we have in this component. By setting the PropertiesCacheCount, we will get
            // a relatively small property cache that will not grow and shrink every time the properties changes.
            this.PropertiesCacheCount = 15;
        }

        /// <summary>
        /// Gets the Toolbars Manager managed by this Role
        /// </summary>
        public UltraToolbarsManager Manager
        {
            get { return this.manager; }
        }
        
        /// <summary>
        /// Returns the list of roles supported by this component
        /// </summary>
        /// <returns></returns>
        protected override string[] GetRoleNames( )
        {
            // We should cache these since they are static and getting them is very intensive.
            if (this.cachedRoleNames == null) 
            {
                this.cachedRoleNames = Infragistics.Win.UltraWinToolbars.StyleUtils.GetSortedRoleNamesForCaching();
            }

            return this.cachedRoleNames;
        }


        /// <summary>
        /// Called when the <see cref="StyleSetName"/> or the <see cref="StyleName"/> has changed
        /// </summary>
        protected override void OnStyleChanged()
        {
            if (manager.HasRibbon == true)
                manager.Ribbon.DirtyAllMetrics();

            manager.DirtyAllElements( );

            manager.SynchronizeToolbarFormBorderStyle();
        }

        /// <summary>
        /// Returns an ISynchronizeInvoke object used to call methods so they are executed on the correct thread
        /// </summary>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            // Use the parent form (or user control) which is the DockWithinContainer
            // since the UltraToolbarsManager does not have a visual presence.
            //
            get { return manager.DockWithinContainer; }
        }
    }
}
