/*
 * Describes one custom application styling property of the desktop alert: its identifier, name,
 * type, description, two default values and related property id. The AppStyleProperty getter turns
 * this description into a styling-framework property on first use and reuses it afterwards.
 * CacheProperty reads the style value for the property's name from the alert's component role. It
 * then lets the role combine that value with the actual value and both defaults, using the
 * identifier's integer value as the cache index. Instances sort by that integer through
 * IComparable.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class UltraDesktopAlertCustomPropertyInfo: IComparable
    {
        private UltraDesktopAlertApplicationStylingCustomProperty identifier;
        private string name = string.Empty;
        private string description = string.Empty;
       	private Type type;
        // The default value may not be the ultimate default. For example, in the case of the ButtonAppearance we get the actual value
        // by first resolving the appearance. 
        private object unresolvedDefaultValue;
        /// <summary>
        /// Passed to the role's CachePropertyValue together with the unresolved default, but only
        /// the unresolved default becomes the AppStyleProperty default.
        /// </summary>
        private object ultimateDefaultValue;
        private AppStyleProperty appStyleProperty;
        private DesktopAlertPropertyIds propertyId;

        public UltraDesktopAlertCustomPropertyInfo(UltraDesktopAlertApplicationStylingCustomProperty identifier, string name, Type type, 
            object unresolvedDefaultValue, object ultimateDefaultValue, DesktopAlertPropertyIds propertyId, string description)
        {
            this.identifier = identifier;
            this.name = name;
            this.type = type;
            this.unresolvedDefaultValue = unresolvedDefaultValue;
            this.ultimateDefaultValue = ultimateDefaultValue;
            this.propertyId = propertyId;
            this.description = description;
        }

        public UltraDesktopAlertApplicationStylingCustomProperty Identifier { get { return identifier; } }
        public string Name { get { return name; } }
        public string Description { get { return description; } }
        public Type Type { get { return type; } }
        public object UnresolvedDefaultValue { get { return this.unresolvedDefaultValue; } }
        public object UltimateDefaultValue { get { return this.ultimateDefaultValue; } }

        public AppStyleProperty AppStyleProperty
        {
            get
            {
                // Built once, on first access. The converter is null, so no custom
                // AppStylePropertyConverter is attached, and the default value and description are
                // copied at that moment.
                if (null == appStyleProperty)
                {
                    AppStylePropertyConverter converter = null;
                    appStyleProperty = new AppStyleProperty(this.Name, this.Type, converter);
                    appStyleProperty.DefaultValue = this.unresolvedDefaultValue;
                    appStyleProperty.Description = this.description;
                }      
                return appStyleProperty;
            }
        }
       	public DesktopAlertPropertyIds PropertyId { get { return propertyId; } }

        public static string ToName(UltraDesktopAlertApplicationStylingCustomProperty value)
        {
            // Returns the value's ToString text, which for an enum member is the member's name.
            return value.ToString();
        }

        public static int ToInteger(UltraDesktopAlertApplicationStylingCustomProperty value)
        {
            return (int)value;
        }

        public object CacheProperty(UltraDesktopAlert desktopAlert, object actualPropertyValue )
        {
			object propertyValue = null;
            ComponentRole role = desktopAlert.ComponentRole;

            // A style value is looked up only when the role declares a property with this Name;
            // otherwise null is passed as the role value.
            object propertyRoleValue = role.HasProperty(this.Name) ? role.GetProperty(this.Name) : null;

            // Let the role deal with the value, passing the property identifier as the cache index.
            //
            propertyValue = role.CachePropertyValue(propertyRoleValue, actualPropertyValue, 
                this.UnresolvedDefaultValue, this.UltimateDefaultValue, UltraDesktopAlertCustomPropertyInfo.ToInteger(this.Identifier));

            return propertyValue;
        }

		#region IComparable Members

		int IComparable.CompareTo(object value)
		{
			UltraDesktopAlertCustomPropertyInfo compareTo = value as UltraDesktopAlertCustomPropertyInfo;
            // A null argument or an object of another type throws ArgumentException instead of
            // being ordered.
            if (compareTo == null)
            {
                throw new ArgumentException("UltraDesktopAlertCustomPropertyInfo's IComparable.CompareTo method called with an invalid object");
            }

            // The same instance compares equal. Otherwise the order follows the integer
            // identifiers: this 2 against another 5 gives -1, and this 5 against 2 gives 1.
            if (value == this)
            {
                return 0;
            }

            int argOneInt = UltraDesktopAlertCustomPropertyInfo.ToInteger(compareTo.Identifier);
            int argTwoInt = UltraDesktopAlertCustomPropertyInfo.ToInteger(this.Identifier);

            if (argTwoInt >= argOneInt)
            {
                return 1;
            }

            return -1;
		}

		#endregion

    }
}
