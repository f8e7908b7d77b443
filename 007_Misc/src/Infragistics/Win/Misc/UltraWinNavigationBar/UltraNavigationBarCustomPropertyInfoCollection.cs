/*
 * Holds the navigation bar's custom property descriptions and offers lookups by identifier, by
 * position and by property id. It also builds arrays of names and AppStyleProperty objects, both
 * in list order. The identifier lookup uses the identifier's integer value directly as the list
 * position. It therefore relies on entries being stored in identifier order, starting at zero. The
 * collection acts as its own comparer, so Sort orders entries through each info's CompareTo.
 */
using System;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Collection of <see cref="UltraNavigationBarCustomPropertyInfo"/>.
    /// </summary>
    internal class UltraNavigationBarCustomPropertyInfoCollection : CollectionBase, IComparer
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of a <see cref="UltraNavigationBarCustomPropertyInfoCollection"/>
        /// </summary>
        public UltraNavigationBarCustomPropertyInfoCollection()
        {
            this.Populate();
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Returns a custom property given its identifier, <see cref="UltraNavigationBarApplicationStylingCustomProperty"/>.
        /// </summary>
        public UltraNavigationBarCustomPropertyInfo this[UltraNavigationBarApplicationStylingCustomProperty property]
        {
            get
            {
                // The identifier's integer is taken as the position, so identifier 3 reads the
                // fourth entry; a value at or past Count makes ArrayList throw
                // ArgumentOutOfRangeException.
                int index = UltraNavigationBarCustomPropertyInfo.ToInteger(property);
                return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
            }
        }

		public UltraNavigationBarCustomPropertyInfo this[int index]
		{
			get
			{
				return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
			}
		}

        /// <summary>
        /// Linear search that returns the first entry whose PropertyId matches, or null when none
        /// does.
        /// </summary>
        public UltraNavigationBarCustomPropertyInfo this[NavigationBarPropertyIds property]
        {
            get
            {
				ArrayList propList = this.InnerList;
				int count = propList.Count;

				for (int i = 0; i < count; i++)
				{
					UltraNavigationBarCustomPropertyInfo propInfo = propList[i] as UltraNavigationBarCustomPropertyInfo;

					if (propInfo.PropertyId == property)
						return propInfo;
				}

                return null;
            }
        }

		#endregion // Properties

        #region Private Methods

		private void Sort()
		{
			this.InnerList.Sort(this);
		}

		#region Populate

		private void Populate()
		{
		}

		#endregion // Populate

		#endregion // Private Methods

		#region Internal Methods

		/// <summary>
		/// Names come out in list order, position for position with AppStyleProperties.
		/// </summary>
		public string[] PropertyNames
		{
			get 
			{
				int count = this.Count;
				string[] propNames = new string[count];

				for (int i = 0; i < count; i++)
				{
					propNames[i] = this[i].Name;
				}

				return propNames; 
            }
        }

		/// <summary>
		/// Reading this forces every entry to build its AppStyleProperty, since each one is created
		/// on first access.
		/// </summary>
		public AppStyleProperty[] AppStyleProperties
        {
            get
            {
                int count = this.Count;
                AppStyleProperty[] appStyleProperties = new AppStyleProperty[count];

                for (int i = 0; i < count; i++)
                    appStyleProperties[i] = this[i].AppStyleProperty;
                
                return appStyleProperties; 
            }
        }

        #endregion Internal Methods

        #region IComparable Members

        /// <summary>
        /// Treats a null or a non-info argument as equal to anything; otherwise defers to the first
        /// item's CompareTo, so two infos never compare as 0 unless they are the same instance.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
			IComparable propA = x as UltraNavigationBarCustomPropertyInfo;
			IComparable propB = y as UltraNavigationBarCustomPropertyInfo;

			if(propA == null || propB == null)
				return 0;

			return propA.CompareTo(propB);
        }

        #endregion // IComparable Members
    }
}
