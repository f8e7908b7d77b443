/*
 * Application styling component role for a desktop alert. Its related role names and custom
 * properties come from two collections that are created lazily in static fields and shared by all
 * instances, and the per-role property cache is sized to the custom property count.
 * GetPropertyValue first reads that cache by the property's integer identifier. On a miss, it asks
 * the matching property description to compute the value. Static helpers translate UI states and
 * link or button types into role states and role identifiers, and GetComponentRoleDefinition
 * builds the definition the styling framework uses for this component.
 */
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert {
	/// <summary>
	/// Identifies the application styling roles supported by the <see cref="UltraDesktopAlert"/>.
	/// </summary>
    public class UltraDesktopAlertRole : ComponentRole
    {
        internal const string ultraDesktopAlertRoleName = "UltraDesktopAlert";	

		private UltraDesktopAlert desktopAlert;
        private string[] cachedRoleNames;
        private static UltraDesktopAlertRoleInfoCollection roles;
        private static UltraDesktopAlertCustomPropertyInfoCollection customProperties;
		/// <summary>
		/// Captured once from DrawUtility.SynchronizingObject when the instance is created, and
		/// returned by the SynchronizingObject override.
		/// </summary>
		private ISynchronizeInvoke synchronizingObject = DrawUtility.SynchronizingObject;

		/// <summary>
		/// Creates a new UltraDesktopAlertRole instance to represent role-based settings for the specified UltraDesktopAlert.
		/// </summary>
        /// <param name="desktopAlert">The UltraDesktopAlert for which to create a new role.</param>
        public UltraDesktopAlertRole(UltraDesktopAlert desktopAlert)
            : base(desktopAlert, ultraDesktopAlertRoleName)
        {
            this.desktopAlert = desktopAlert;
			// Gives one cache slot per custom property. GetPropertyValue and CacheProperty use the
			// identifier's integer value as the slot index.
			this.PropertiesCacheCount = CustomProperties.Count;            
        }

		/// <summary>
		/// Returns the UltraDesktopAlert associated with this role.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get { return desktopAlert; }
		}

        internal static UltraDesktopAlertRoleInfoCollection Roles
        {
            get
            {
                // Created lazily without locking, then reused by every role instance and by
                // GetComponentRoleDefinition.
                if (roles == null)
                {
                    roles = new UltraDesktopAlertRoleInfoCollection();
                }
                return roles;
            }
        }

        internal static UltraDesktopAlertCustomPropertyInfoCollection CustomProperties
        {
            get
            {
                if (customProperties == null)
                {
                    customProperties = new UltraDesktopAlertCustomPropertyInfoCollection();
                }
                return customProperties;
            }
        }

		/// <summary>
		/// Returns an object used to marshal calls to controls.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get 
			{
				return this.synchronizingObject;
			}
		}

		/// <summary>
		/// Called when the ResolvedRole for the underlying component has changed.
		/// </summary>
		protected override void OnStyleChanged() { }

        /// <summary>
        /// Returns the collection of <see cref="UIRole" /> names.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            // The names come from the shared Roles collection on the first call, and this instance
            // returns the same array from then on.
            if (cachedRoleNames == null)
            {
                cachedRoleNames = Roles.RoleNames;
            }
            return cachedRoleNames;
        }

        internal static RoleState ToRoleState(FormattedTextUIState state)
        {
            // Only the HotTracked flag matters. HotTracked combined with other flags still maps to
            // HotTracked, and any state without it maps to Normal.
            RoleState roleState = RoleState.Normal;

            if ((state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked)
            {
                roleState = RoleState.HotTracked;
            }

            return roleState;
        }

        internal static RoleState ToRoleState( ButtonUIState state )
        {
            RoleState roleState = RoleState.Normal;

            if ( ( state & ButtonUIState.HotTracked ) == ButtonUIState.HotTracked)
            {
                roleState = RoleState.HotTracked;
            }

            return roleState;
        }

        internal static UltraDesktopAlertApplicationStylingRole ToRoleId(DesktopAlertLinkType linkType)
        {
            switch (linkType)
            {
                case DesktopAlertLinkType.Caption: return UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionLink;
                case DesktopAlertLinkType.Text: return UltraDesktopAlertApplicationStylingRole.DesktopAlertTextLink;
                // Every link type other than Caption and Text, including values outside the named
                // members, maps to the footer text link role.
                default: return UltraDesktopAlertApplicationStylingRole.DesktopAlertFooterTextLink;
            }
        }

        internal static UltraDesktopAlertApplicationStylingRole ToRoleId(DesktopAlertButtonType buttonType)
        {
            switch (buttonType) 
            {
                case DesktopAlertButtonType.AlertButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertButton;
                case DesktopAlertButtonType.CloseButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertCloseButton;
                case DesktopAlertButtonType.DropDownButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertDropDownButton;
                // Any button type not matched above maps to the pin button role.
                default: return UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton;
            }
        }    

        internal object GetPropertyValue(UltraDesktopAlertApplicationStylingCustomProperty property, object actualPropertyValue)
        {
            object propertyValue = null;

            // On a hit the stored value is returned, and actualPropertyValue is not consulted.
            bool isPropertyCached = base.GetCachedProperty(UltraDesktopAlertCustomPropertyInfo.ToInteger(property), out propertyValue);

            if (isPropertyCached)
            {
                return propertyValue;
            }

            // On a miss, the property description resolves the value through the alert's
            // ComponentRole and passes this same index to the role's CachePropertyValue.
            UltraDesktopAlertCustomPropertyInfo prop = UltraDesktopAlertRole.CustomProperties[property];

            return prop.CacheProperty(this.desktopAlert, actualPropertyValue);
            
        }

        internal static ComponentRoleDefinition GetComponentRoleDefinition()
        {
            // Rebuilt on each call from the shared static collections. It binds the
            // UltraDesktopAlert type to the same role name the constructor passes to the base
            // class.
            ComponentRoleDefinition role = new ComponentRoleDefinition(ultraDesktopAlertRoleName, typeof(UltraDesktopAlert));

            role.RelatedRoles = UltraDesktopAlertRole.Roles.RoleNames;
            role.UsesScrollbars = false;
            role.UsesToolTips = true;
            role.CustomProperties = UltraDesktopAlertRole.CustomProperties.AppStyleProperties;
            
            // Only custom properties, formatted text and draw filter settings are declared as
            // supported component properties.
            role.SupportedProperties = SupportedComponentProperties.CustomProperties | 
                SupportedComponentProperties.FormattedText |
                SupportedComponentProperties.DrawFilter;
            return role; 
        }
    }
}
