/*
 * Describes one application-styling custom property of the navigation bar: its enum identifier,
 * name, type, description, two default values and a property id. The AppStyleProperty built from
 * these values is created on first request and then reused. CacheProperty asks the bar's component
 * role for a styled value stored under the property's name. It passes that value, the control's
 * own value and both defaults to the role's cache, using the identifier's integer value as the
 * cache slot. Instances order by that same integer value.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class UltraNavigationBarCustomPropertyInfo : IComparable
    {
        #region Fields

        private UltraNavigationBarApplicationStylingCustomProperty identifier;
		private string						   name                 = string.Empty;
		private string						   description          = string.Empty;

        private Type						   type                 = null;
        /// <summary>
        /// Becomes the AppStyleProperty's default and is also handed to the cache next to the
        /// ultimate default, so the two are kept apart.
        /// </summary>
        private object						   unresolvedDefaultValue;
        private object						   ultimateDefaultValue;
        /// <summary>
        /// Null until AppStyleProperty is first read, then built once and kept for the life of this
        /// info.
        /// </summary>
        private AppStyleProperty		       appStyleProperty     = null;
        private NavigationBarPropertyIds       propertyId;  
        #endregion // Fields

        #region Constructor

        public UltraNavigationBarCustomPropertyInfo(UltraNavigationBarApplicationStylingCustomProperty identifier, string name, Type type,
            object unresolvedDefaultValue, object ultimateDefaultValue, NavigationBarPropertyIds propertyId, string description)
        {
            this.identifier               = identifier;
            this.name                     = name;
            this.type                     = type;
            this.unresolvedDefaultValue   = unresolvedDefaultValue;
            this.ultimateDefaultValue     = ultimateDefaultValue;
            this.propertyId               = propertyId;
            this.description              = description;
        }

        #endregion // Constructor

        #region Properties

        public UltraNavigationBarApplicationStylingCustomProperty Identifier
        {
            get { return this.identifier; }
        }

        public string Name
        {
            get { return this.name; }
        }

		public string Description
		{
			get { return this.description; }
		}

        public Type Type
        {
            get { return this.type; }
        }

        public object UnresolvedDefaultValue
        {
            get { return this.unresolvedDefaultValue; }
        }

        public object UltimateDefaultValue
        {
            get { return this.ultimateDefaultValue; }
        }

        public AppStyleProperty AppStyleProperty
        {
            get 
            {
                // Lazy creation: every later read returns the same AppStyleProperty, so changes
                // made to it stick.
                if (this.appStyleProperty == null)
                {
                    AppStylePropertyConverter cyclicConverter = null;
                    // The typed local picks the constructor overload that takes a converter while
                    // passing none.
                    this.appStyleProperty = new AppStyleProperty(this.Name, this.Type, cyclicConverter);
                    // The unresolved default is used here, not the ultimate default.
                    this.appStyleProperty.DefaultValue = this.unresolvedDefaultValue;
					this.appStyleProperty.Description = this.description;
                }

                return this.appStyleProperty;
            }
        }

        public NavigationBarPropertyIds PropertyId
        {
            get { return this.propertyId; }
        }

		#endregion // Properties

        #region Static Methods

        /// <summary>
        /// Enum ToString gives the member's name for a defined value; an undefined numeric value
        /// comes back as its digits.
        /// </summary>
        public static string ToName(UltraNavigationBarApplicationStylingCustomProperty value)
        {
            return value.ToString();
        }

        /// <summary>
        /// This integer serves both as the list position in the collection's identifier indexer and
        /// as the cache slot in CacheProperty and GetPropertyValue.
        /// </summary>
        public static int ToInteger(UltraNavigationBarApplicationStylingCustomProperty value)
        {
            return (int)value;
        }

        #endregion // Static Methods

		#region CacheProperty

		/// <summary>
		/// Returns whatever the component role's CachePropertyValue produces from the styled value,
		/// the control's value and both defaults; that call also fills slot ToInteger(Identifier),
		/// which GetPropertyValue checks first.
		/// </summary>
		public object CacheProperty(UltraNavigationBar navigationBar, object actualPropertyValue)
        {
            object value = null;
            ComponentRole componentRole = navigationBar.ComponentRole;
            // Null when the component role defines no property under this Name, so only the
            // control's value and the defaults are left to work with.
            object applicationValue = (componentRole.HasProperty(this.Name)) ? componentRole.GetProperty(this.Name) : null;

			value = componentRole.CachePropertyValue(applicationValue,
													 actualPropertyValue,
                                                     this.UnresolvedDefaultValue,
                                                     this.UltimateDefaultValue,
                                                     UltraNavigationBarCustomPropertyInfo.ToInteger(this.Identifier));
            return value;
        }

        #endregion // CacheProperty
        #region IComparable Members

        /// <summary>
        /// Throws ArgumentException for null or any other type; the same instance gives 0;
        /// otherwise gives -1 when this identifier's integer is smaller and 1 when it is not, e.g.
        /// ids 2 against 5 give -1, and 5 against 2 give 1.
        /// </summary>
        int IComparable.CompareTo(object value)
        {
            UltraNavigationBarCustomPropertyInfo valueRInfo = value as UltraNavigationBarCustomPropertyInfo;
            
            if (null == valueRInfo) 
                throw new System.ArgumentException("UltraNavigationBarCustomPropertyInfo's IComparable.CompareTo method called with an invalid object");

			if (value == this)
				return 0;

			int valueId = UltraNavigationBarCustomPropertyInfo.ToInteger(valueRInfo.Identifier);
			int id = UltraNavigationBarCustomPropertyInfo.ToInteger(this.Identifier);

            return id < valueId ? -1 : 1;
        }

        #endregion // IComparable Members
    }
}
