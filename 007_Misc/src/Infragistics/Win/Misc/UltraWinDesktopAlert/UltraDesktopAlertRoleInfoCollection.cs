/*
 * Builds, at construction, one UltraDesktopAlertRoleInfo per value of the
 * UltraDesktopAlertApplicationStylingRole enum, choosing for each its base role name and the
 * visual states it supports. It then sorts the list by each role's integer identifier. Lookups
 * read the sorted list by position or by enum value, and RoleNames and UIRoleDefinitions project
 * it into arrays in list order. Definitions come from each role's cached property, so repeated
 * reads of UIRoleDefinitions hand back the same definition objects.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class UltraDesktopAlertRoleInfoCollection : CollectionBase, IComparer
    {
        // Constructor
        public UltraDesktopAlertRoleInfoCollection()
        {
            // Populating in the constructor means every instance starts with the full, sorted role
            // list.
            this.Populate();
        }

        public UltraDesktopAlertRoleInfo this[UltraDesktopAlertApplicationStylingRole role]
        {
            get
            {
                // ToInteger casts the enum to int, and that number is used as a list position.
                // This matches the sorted order only when the enum's values run 0, 1, 2 and onward
                // without gaps; for example, a role valued 2 is read from the third slot. A value
                // past the end throws ArgumentOutOfRangeException.
                int roleId = UltraDesktopAlertRoleInfo.ToInteger(role);
                return this.InnerList[roleId] as UltraDesktopAlertRoleInfo;
            }
        }

        public UltraDesktopAlertRoleInfo this[int index] { get { return this.InnerList[index] as UltraDesktopAlertRoleInfo; } }

        #region Methods

        private void Sort()
        {
            this.InnerList.Sort(this);
        }

        private void Populate()
        {
            // Enum.GetValues already returns values ordered by unsigned magnitude, and the Sort at
            // the end orders them by CompareTo.
            System.Array roles = Enum.GetValues(typeof(UltraDesktopAlertApplicationStylingRole));
            int roleCount = roles.Length;
            this.InnerList.Clear();

            for (int i = 0; i < roleCount; i++)
            {
				#region DesktopAlert

				UltraDesktopAlertApplicationStylingRole identifier = (UltraDesktopAlertApplicationStylingRole)roles.GetValue(i);
                string roleName = UltraDesktopAlertRoleInfo.ToName(identifier);
                // Any role the switch does not handle keeps the base name "Base" and null states,
                // and its UIRoleDefinition cannot be built, because ToRoleState throws on a null
                // array.
                string baseRoleName = "Base";
                RoleState[] roleStates = null;
                // Nothing below changes this, so every role gets SupportedRoleProperties.None.
                SupportedRoleProperties supportedRoleProperties = SupportedRoleProperties.None;
                switch (identifier)
                {
                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertButton:
                        baseRoleName = "Button";
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertCloseButton:
                        baseRoleName = "Button";
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertDropDownButton:
                        baseRoleName = "DropDownButton";
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton:
                        baseRoleName = "Base";
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea:
                        baseRoleName = "Button";
                        roleStates = new RoleState[] { RoleState.Normal };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea:
                        baseRoleName = "Base";
                        roleStates = new RoleState[] { RoleState.Normal };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertLink:
                        baseRoleName = "Link";
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionLink:
                        // These three link roles take DesktopAlertLink's enum name as their base,
                        // so they derive from another role in this same list, and renaming that
                        // enum member changes their base name too.
                        baseRoleName = UltraDesktopAlertApplicationStylingRole.DesktopAlertLink.ToString();
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertTextLink:
                        baseRoleName = UltraDesktopAlertApplicationStylingRole.DesktopAlertLink.ToString();
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertFooterTextLink:
                        baseRoleName = UltraDesktopAlertApplicationStylingRole.DesktopAlertLink.ToString();
                        roleStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        break;

                    case UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea:
                        baseRoleName = "ControlArea";
                        roleStates = new RoleState[] { RoleState.Normal };
                        break;

                }

                UltraDesktopAlertRoleInfo info = new UltraDesktopAlertRoleInfo(identifier, roleName, baseRoleName, roleStates, supportedRoleProperties);
            
                this.InnerList.Add(info);

				#endregion
            }

            // Sorting goes through this class's Compare, which delegates to
            // UltraDesktopAlertRoleInfo.CompareTo and so orders by ascending integer identifier.
            this.Sort();
        }


		#endregion 

        /// <summary>
        /// Returns the name of the roles.
        /// </summary>
        public string[] RoleNames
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
        /// Returns a set of role definitions that can be registered in the <see cref="AppStyling.ComponentRole.DefineRoles"/> method.
        /// </summary>
        public UIRoleDefinition[] UIRoleDefinitions
        {
            get
            {
                int count = this.Count;
                UIRoleDefinition[] definitions = new UIRoleDefinition[count];

                for (int i = 0; i < count; i++)
                    definitions[i] = this[i].UIRoleDefinition;

                return definitions;
            }
        }

        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            // Anything that is not a role info, including null, compares as equal (0); otherwise
            // the role's own CompareTo decides.
            IComparable argOne = x as UltraDesktopAlertRoleInfo;
            IComparable argTwo = y as UltraDesktopAlertRoleInfo;
            if (null == argOne || null == argTwo)
            {
                return 0;
            }

            return argOne.CompareTo(argTwo);
        }

        #endregion
    }

}
