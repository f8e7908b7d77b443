/*
 * Builds the list of navigation bar styling roles when constructed. It holds one entry per member
 * of UltraNavigationBarApplicationStylingRole, each with its name, the name of the role it
 * inherits from and the states it supports. After filling, the list is sorted using the collection
 * itself as comparer, which defers to each role info's CompareTo. Lookups by role use the member's
 * integer value as the list position. RoleNames and UIRoleDefinitions return arrays in that same
 * list order, and UltraNavigationBarRole takes its role names and related roles from RoleNames.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class UltraNavigationBarRoleInfoCollection : CollectionBase, IComparer
    {
        #region Constructor

        public UltraNavigationBarRoleInfoCollection()
        {
            this.Populate();
        }

        #endregion // Constructor

        #region Properties

        public UltraNavigationBarRoleInfo this[UltraNavigationBarApplicationStylingRole role]
        {
            get
            {
                // Relies on the entry for a member sitting at the position equal to its integer
                // value; a value at or past Count makes ArrayList throw
                // ArgumentOutOfRangeException.
                int index = UltraNavigationBarRoleInfo.ToInteger(role);
                return this.InnerList[index] as UltraNavigationBarRoleInfo;
            }
        }

		public UltraNavigationBarRoleInfo this[int index]
		{
			get
			{
				return this.InnerList[index] as UltraNavigationBarRoleInfo;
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
            // Enum.GetValues returns the members ordered by their underlying values, so entries
            // are added in that order before the sort.
            Array roleValues = Enum.GetValues(typeof(UltraNavigationBarApplicationStylingRole));
            int roleCount = roleValues.Length;

            // Starting from an empty list keeps a repeated Populate from adding each role twice.
            this.InnerList.Clear();

            for (int i = 0; i < roleCount; i++)
            {
				UltraNavigationBarApplicationStylingRole roleValue = (UltraNavigationBarApplicationStylingRole)roleValues.GetValue(i);
				string roleName = UltraNavigationBarRoleInfo.ToName(roleValue);
				// Defaults used for any member without a case below: it inherits from "Base" and
				// gets a null state array.
				string baseRoleName  = "Base";
				RoleState[] roleStates = null;
				// Left at zero for every role; no case sets it.
				SupportedRoleProperties roleProperties = 0;

                switch(roleValue)
                {
                    // Base names can chain through this list: NavigationBarLocationTextButton
                    // inherits from NavigationBarLocationButton, which inherits from
                    // NavigationBarButton, which inherits from "Button".
                    case UltraNavigationBarApplicationStylingRole.NavigationBarButton:
                        baseRoleName = "Button";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Pressed };
                        break;

                    case UltraNavigationBarApplicationStylingRole.NavigationBarLocationButton:
                        baseRoleName = "NavigationBarButton";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Pressed };
                        break;

                    case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton:
                        baseRoleName = "DropDownButton";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Pressed };
                        break;

                    // Drop-down lists here support only the Normal state, unlike the buttons that
                    // also react to hot tracking and pressing.
                    case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList:
                        baseRoleName = "ComboValueListDropDown";
						roleStates = new RoleState[] { RoleState.Normal };
                        break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarActionButton:
						baseRoleName = "NavigationBarButton";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Pressed };
						break;

                    // This is the only role here that also supports the Active state.
                    case UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton:
						baseRoleName = "NavigationBarLocationButton";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Active,
                                                       RoleState.Pressed };
                        break;

					// This is the only role here that supports OnDropDown, alongside the usual
					// button states.
					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton:
						baseRoleName = "NavigationBarLocationButton";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Pressed,
											           RoleState.OnDropDown };
						break;

                    // List items support Selected instead of Pressed.
                    case UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem:
                        baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal,
                                                       RoleState.HotTracked,
                                                       RoleState.Selected };
                        break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarControlArea:
						baseRoleName = "ControlArea";
						roleStates = new RoleState[] { RoleState.Normal };
						break;

                    case UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList:
                        baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal };
                        break;

                    case UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea:
                        baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal };
                        break;

                    case UltraNavigationBarApplicationStylingRole.NavigationBarEditModeClickArea:
                        baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal };
                        break;
                }

                // The role info receives the identifier, the member's name, the base name, the
                // states and the unset property flags.
                UltraNavigationBarRoleInfo roleInfo = new UltraNavigationBarRoleInfo(roleValue, roleName, baseRoleName, roleStates, roleProperties);
                this.InnerList.Add(roleInfo);
            }

            // Sorting after all entries are added sets the final order used by the identifier
            // indexer, RoleNames and UIRoleDefinitions.
            this.Sort();
        }

        #endregion // Populate

        #endregion // Private Methods

        #region Internal Methods

		/// <summary>
		/// A new array on each call, in list order, so position i names the role returned by
		/// this[i].
		/// </summary>
		public string[] RoleNames
		{
            get 
			{
				int count = this.Count;
                string[] roleNames = new string[count];

				for (int i = 0; i < count; i++)
				{
					roleNames[i] = this[i].Name;
				}

                return roleNames; 
            }
        }

        /// <summary>
        /// Definitions come out in list order, position for position with RoleNames.
        /// </summary>
        public UIRoleDefinition[] UIRoleDefinitions
        {
            get
            {
                int count = this.Count;
                UIRoleDefinition[] uiRoleDefinitions = new UIRoleDefinition[count];

                for (int i = 0; i < count; i++)
                    uiRoleDefinitions[i] = this[i].UIRoleDefinition;
                
                return uiRoleDefinitions; 
            }
        }

        #endregion Internal Methods

        #region IComparable Members

        /// <summary>
        /// Null or non-role-info arguments compare as equal; otherwise the result is whatever the
        /// first role info's CompareTo returns for the second.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
			IComparable roleA = x as UltraNavigationBarRoleInfo;
			IComparable roleB = y as UltraNavigationBarRoleInfo;

			if(roleA == null || roleB == null)
				return 0;

			return roleA.CompareTo(roleB);
        }

        #endregion // IComparable Members
    }
}
