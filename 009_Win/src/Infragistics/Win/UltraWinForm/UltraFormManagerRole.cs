using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.AppStyling;
using System.Drawing.Design;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Provides access to the application styling role information for an 
    /// UltraFormManager.
    /// </summary>
    public class UltraFormManagerRole : ComponentRole
    {
        #region Constants

        internal const string ULTRAFORMMANAGER_ROLE_NAME = "UltraFormManager";

        #endregion Constants

        #region Members

        // Internal references
        private UltraFormManager manager;
        
        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="UltraFormManagerRole"/>.
        /// </summary>
        /// <param name="manager">
        /// The UltraFormManager for which this role is used.
        /// </param>
        public UltraFormManagerRole( UltraFormManager manager )
            : base( manager, UltraFormManagerRole.ULTRAFORMMANAGER_ROLE_NAME ) 
        {
            this.manager = manager;

            this.PropertiesCacheCount = (int)UltraFormStyleUtils.CustomProperty.LastValue + 1;
        }
        
        #endregion // Constructors

        #region Base Class Overrides
        
        #region Manager

        /// <summary>
        /// Returns the UltraFormManager for which this role is used.
        /// </summary>
        public UltraFormManager Manager
        {
            get
            {
                return this.manager;
            }
        }

        #endregion Manager

        #region GetRoleNames

        string[] cachedRoleNames;
        /// <summary>
        /// Returns an array of strings which represent child roles.
        /// </summary>
        /// <returns>An array of strings.</returns>
        /// <remarks>
        /// <p class="body">Used to return all child roles for this component role.</p>
        /// </remarks>
        protected override string[] GetRoleNames()
        {
            if (cachedRoleNames == null)
            {
                cachedRoleNames = UltraFormStyleUtils.GetSortedRoleNamesForCaching();

            }

            return cachedRoleNames;
        }

        #endregion // GetRoleNames
        
        #region OnStyleChanged
     
        /// <summary>
        /// Called when the style has changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            if (this.manager.HasFormStyleSettings)
                this.manager.FormStyleSettings.DirtyAllMetrics();
            this.manager.DirtyAllElements();

            this.Manager.SynchronizeToolbarFormBorderStyle();
        }

        #endregion OnStyleChanged

        #region SynchronizingObject
        /// <summary>
        /// Returns a synchronization object that can be use to marshal real time style changes to the control's main thread.
        /// </summary>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return this.manager.Form;
            }
        }
        #endregion SynchronizingObject

        #endregion // Base Class Overrides
    }
}
