/*
 * Connects an UltraNavigationBar to application styling as its component role. Role names and
 * custom property descriptions come from two static collections that are created on first use and
 * shared by all instances. Each instance also caches its own copy of the role names.
 * GetPropertyValue returns a custom property's cached value when present; otherwise it computes
 * and caches that value through the property info, keyed by the identifier's integer value.
 * GetComponentRoleDefinition builds the styling definition from the same two collections, and a
 * style change dirties the bar's child elements.
 */
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// A <see cref="ComponentRole"/> used for applying application styling to components derived from <see cref="UltraNavigationBar"/>.
	/// </summary>
    public class UltraNavigationBarRole : ComponentRole
	{
		#region Constants

        /// <summary>
        /// Passed to the base constructor and used as the definition name, so the role and its
        /// definition share one name.
        /// </summary>
        internal const string ultraNavigationBarRoleName = "UltraNavigationBar";

		#endregion // Constants

        #region Fields

        private UltraNavigationBar navigationBar = null;
        private string[]           cachedRoleNames = null;
        /// <summary>
        /// Captured once when the role is constructed and returned from SynchronizingObject from
        /// then on.
        /// </summary>
        private ISynchronizeInvoke synchronizingObject = DrawUtility.SynchronizingObject;

        /// <summary>
        /// Static, so every navigation bar role reads the same role list and custom property list.
        /// </summary>
        private static UltraNavigationBarRoleInfoCollection         roles = null;
        private static UltraNavigationBarCustomPropertyInfoCollection customProperties = null;

        #endregion // Fields
        #region Constructor

        /// <summary>
        /// Initializes a new instance of a <see cref="ComponentRole"/> associated with a <see cref="UltraNavigationBar"/>.
        /// </summary>
        /// <param name="navigationBar">Owner of this component role.</param>
        public UltraNavigationBarRole(UltraNavigationBar navigationBar)
            : base(navigationBar, ultraNavigationBarRoleName)
        {
            this.navigationBar = navigationBar;

            // Sizes the value cache to one slot per custom property; slots are addressed by the
            // identifier's integer value in GetPropertyValue and CacheProperty.
            this.PropertiesCacheCount = UltraNavigationBarRole.CustomProperties.Count;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Returns the associated UltraNavigationBar.
        /// </summary>
        public UltraNavigationBar NavigationBar
        {
            get { return this.navigationBar; }
        }

        internal static UltraNavigationBarRoleInfoCollection Roles
        {
            get 
            {
                // Built on first access, which runs the collection's Populate to fill the role
                // list.
                if (UltraNavigationBarRole.roles == null)
                    UltraNavigationBarRole.roles = new UltraNavigationBarRoleInfoCollection();
                
                return UltraNavigationBarRole.roles;
            }
        }

        internal static UltraNavigationBarCustomPropertyInfoCollection CustomProperties
        {
            get 
            {
                if (UltraNavigationBarRole.customProperties == null)
                    UltraNavigationBarRole.customProperties = new UltraNavigationBarCustomPropertyInfoCollection();
                
                return UltraNavigationBarRole.customProperties;
            }
        }

        /// <summary>
        /// Overrides the protected SynchronizingObject property of ComponetnRole.
        /// </summary>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            get { return this.synchronizingObject; }
        }

		#endregion // Properties

        #region Methods

        #region OnStyleChanged

        /// <summary>
        /// Invoked when the style changes; dirties the child elements of the navigation bar.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // The bar may not have a UI element yet, in which case there is nothing to dirty.
            UIElement element = this.navigationBar.UIElement;

            if (element != null)
                element.DirtyChildElements(true);
        }

        #endregion // OnStyleChanged
        #region GetRoleNames

        /// <summary>
        /// Returns the role names.
        /// </summary>
        /// <returns>Role names as a string array.</returns>
        protected override string[] GetRoleNames()
        {
            // RoleNames builds a new array on each call; caching it here means this role hands
            // back one array instance every time.
            if (this.cachedRoleNames == null)
                this.cachedRoleNames = UltraNavigationBarRole.Roles.RoleNames;

            return this.cachedRoleNames;
        }

        #endregion // GetRoleNames
        #region Internal Methods

        /// <summary>
        /// Only the HotTracked flag counts: any state that includes it maps to HotTracked, and
        /// every other state maps to Normal.
        /// </summary>
        internal static RoleState ToRoleState(FormattedTextUIState state)
        {
            RoleState roleState = RoleState.Normal;

            if ((state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked)
                roleState = RoleState.HotTracked;

            return roleState;
        }

        /// <summary>
        /// Same mapping as for formatted text: HotTracked set gives HotTracked, and everything else
        /// gives Normal.
        /// </summary>
        internal static RoleState ToRoleState(ButtonUIState state)
        {
			RoleState roleState = RoleState.Normal;

			if ((state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked)
				roleState = RoleState.HotTracked;

            return roleState;
        }

        /// <summary>
        /// For example, a first call finds no cached slot, looks up the info by the identifier and
        /// lets CacheProperty compute the value and store it in that slot. Later calls then return
        /// the stored value, without looking at actualPropertyValue again.
        /// </summary>
        internal object GetPropertyValue(UltraNavigationBarApplicationStylingCustomProperty property, object actualPropertyValue)
        {
            object value = null;
            bool isCached = this.GetCachedProperty(UltraNavigationBarCustomPropertyInfo.ToInteger(property), out value);

            if (isCached)
                return value;

            // The identifier indexer uses the integer as a list position, so the info list must be
            // in identifier order.
            UltraNavigationBarCustomPropertyInfo customPropertyInfo = UltraNavigationBarRole.CustomProperties[property];

            return customPropertyInfo.CacheProperty(this.navigationBar, actualPropertyValue);
        }

		#endregion // Internal Methods

		#endregion // Methods

        #region Static Methods

        /// <summary>
        /// Builds a fresh definition on each call from the shared role and custom property
        /// collections.
        /// </summary>
        internal static ComponentRoleDefinition GetComponentRoleDefinition()
        {
            ComponentRoleDefinition definition = new ComponentRoleDefinition(ultraNavigationBarRoleName, typeof(UltraNavigationBar));
            // Related roles are exactly the names this role reports from GetRoleNames, in the same
            // order.
            definition.RelatedRoles = UltraNavigationBarRole.Roles.RoleNames;
            definition.UsesScrollbars = false;
            definition.UsesToolTips = true;
            // Reading AppStyleProperties creates every custom property's AppStyleProperty if that
            // has not happened yet.
            definition.CustomProperties = UltraNavigationBarRole.CustomProperties.AppStyleProperties;
			definition.SupportedProperties = SupportedComponentProperties.BorderStyle     |
				                             SupportedComponentProperties.BackColor       |
			                                 SupportedComponentProperties.ForeColor       |
				                             SupportedComponentProperties.CustomProperties;

            return definition;
        }

		#endregion // Static Methods
        #region Internal Methods

		/// <summary>
		/// Returns a role given its identifier, UltraNavigationBarApplicationStylingRole.
		/// </summary>
        /// <param name="roleId">Identifier of the role.</param>
        /// <returns>A UIRole.</returns>
		internal UIRole FromRoleId(UltraNavigationBarApplicationStylingRole roleId)
		{
			// Converts the identifier to its integer value and hands it to the base GetRole; the
			// same integer is used as a position by the roles collection's identifier indexer.
			return this.GetRole(UltraNavigationBarRoleInfo.ToInteger(roleId));
		}

		#endregion // Internal Methods
	}
}
