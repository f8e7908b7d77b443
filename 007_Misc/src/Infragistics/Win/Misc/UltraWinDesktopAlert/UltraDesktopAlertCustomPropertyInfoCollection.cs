/*
 * Builds, at construction, one descriptor per value of the
 * UltraDesktopAlertApplicationStylingCustomProperty enum. Each descriptor carries a value type,
 * two default values, the matching DesktopAlertPropertyIds entry and a localized description.
 * Populate fills the inner list and then sorts it through this class's own IComparer, which defers
 * to the descriptors' own ordering. After that the list is only read: by position, by styling enum
 * value or by DesktopAlertPropertyIds, and two array properties project it into names and
 * AppStyleProperty instances in list order.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class UltraDesktopAlertCustomPropertyInfoCollection : CollectionBase, IComparer
    {
        // Constructor
        public UltraDesktopAlertCustomPropertyInfoCollection()
        {
            // Populating here means every instance starts with the full, sorted set of
            // descriptors.
            this.Populate();
        }

        public UltraDesktopAlertCustomPropertyInfo this[UltraDesktopAlertApplicationStylingCustomProperty property]
        {
            get
            {
                // The enum value's integer is used directly as a list position, so this relies on
                // the sort leaving each descriptor at the index ToInteger returns for it; an
                // integer past the end makes the ArrayList throw ArgumentOutOfRangeException.
                int propID = UltraDesktopAlertCustomPropertyInfo.ToInteger(property);
                return this.InnerList[propID] as UltraDesktopAlertCustomPropertyInfo;
            }
        }

        public UltraDesktopAlertCustomPropertyInfo this[int index] { get { return this.InnerList[index] as UltraDesktopAlertCustomPropertyInfo; } }

        public UltraDesktopAlertCustomPropertyInfo this[DesktopAlertPropertyIds property]
        {
            get
            {
                ArrayList list = this.InnerList;

                // Linear search that returns the first descriptor whose PropertyId matches, or
                // null when none does.
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    UltraDesktopAlertCustomPropertyInfo info = list[i] as UltraDesktopAlertCustomPropertyInfo;
                    if (info.PropertyId == property)
                        return info;
                }

                return null;
            }
        }
		
        #region Methods

        private void Sort()
        {
            this.InnerList.Sort(this);
        }

        private void Populate()
        {
            // Enum.GetValues returns the enum's values ordered by unsigned magnitude.
            System.Array propertyIdentifiers = Enum.GetValues(typeof(UltraDesktopAlertApplicationStylingCustomProperty));
            int propertyIdentifierCount = propertyIdentifiers.Length;
            // Clearing first keeps a repeated call from appending a second set of descriptors.
            this.InnerList.Clear();

            for (int i = 0; i < propertyIdentifierCount; i++)
            {
                UltraDesktopAlertApplicationStylingCustomProperty identifier = (UltraDesktopAlertApplicationStylingCustomProperty)propertyIdentifiers.GetValue(i);
                string name = UltraDesktopAlertCustomPropertyInfo.ToName(identifier);
                // These starting values remain for any identifier the switch does not handle, so
                // such a descriptor gets a null type and defaults, an empty description and
                // DesktopAlertPropertyIds.Style.
                Type type = null;
                object unresolvedDefaultValue = null;
                object ultimateDefaultValue = null;
                DesktopAlertPropertyIds property = DesktopAlertPropertyIds.Style;
                string description = string.Empty;

                switch (identifier)
                {
                    case UltraDesktopAlertApplicationStylingCustomProperty.Style:
                        type = typeof(DesktopAlertStyle);
                        // Style keeps two different defaults, Default as the unresolved value and
                        // Office2007 as the ultimate one, whereas the border color below uses
                        // Color.Empty for both.
                        unresolvedDefaultValue = DesktopAlertStyle.Default;
                        ultimateDefaultValue = DesktopAlertStyle.Office2007;
                        property = DesktopAlertPropertyIds.Style;
                        description = Infragistics.Shared.SR.GetString("UltraDesktopAlert_P_Style");
                        break;

                    case UltraDesktopAlertApplicationStylingCustomProperty.MainImageAreaBorderColor:
                        type = typeof(System.Drawing.Color);
                        unresolvedDefaultValue = System.Drawing.Color.Empty;
                        ultimateDefaultValue = System.Drawing.Color.Empty;
                        property = DesktopAlertPropertyIds.MainImageAreaBorderColor;
                        description = Infragistics.Shared.SR.GetString("UltraDesktopAlert_P_MainImageAreaBorderColor");
                        break;
                }

                UltraDesktopAlertCustomPropertyInfo info = new UltraDesktopAlertCustomPropertyInfo(identifier, name, type,
                    unresolvedDefaultValue, ultimateDefaultValue, property, description);

                this.InnerList.Add(info);
            }

            // Sorting runs once after every descriptor is added, and the enum-value indexer
            // depends on the resulting order.
            this.Sort();
        }
        #endregion //Methods

        /// <summary>
        /// Returns the name of the properties.
        /// </summary>
        public string[] PropertyNames
        {
            get
            {
                // Each array property allocates a fresh array sized to Count and fills it in list
                // order, so an empty collection gives an empty array.
                int count = this.Count;
                string[] names = new string[count];

                for (int i = 0; i < count; i++)
                    names[i] = this[i].Name;

                return names;
            }
        }

        /// <summary>
        /// Returns AppStyleProperty instances for usage in the <see cref="AppStyling.UIRole.SupportedProperties"/> property.
        /// </summary>
        public AppStyleProperty[] AppStyleProperties
        {
            get
            {
                int count = this.Count;
                AppStyleProperty[] properties = new AppStyleProperty[count];

                for (int i = 0; i < count; i++)
                    properties[i] = this[i].AppStyleProperty;

                return properties;
            }
        }

        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            // Anything that is not a descriptor, including null, compares as equal (0); otherwise
            // the descriptor's own CompareTo decides the order Sort uses.
            IComparable argOne = x as UltraDesktopAlertCustomPropertyInfo;
            IComparable argTwo = y as UltraDesktopAlertCustomPropertyInfo;
            if (null == argOne || null == argTwo)
            {
                return 0;
            }

            return argOne.CompareTo(argTwo);
        }

        #endregion

    }

}
