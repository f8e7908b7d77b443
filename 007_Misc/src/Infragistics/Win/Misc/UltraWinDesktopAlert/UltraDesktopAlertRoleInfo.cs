/*
 * Describes one desktop-alert styling role: its identifier, its name, the name of the role it
 * derives from, its states and its supported properties, all fixed in the constructor. The
 * UIRoleDefinition is built from these on first access and then cached, with ToRoleState folding
 * the state array into one flag value. CompareTo orders roles by the integer value of their
 * identifier.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class UltraDesktopAlertRoleInfo : IComparable
    {
        private UltraDesktopAlertApplicationStylingRole identifier;
        private string roleName = string.Empty;
        private string baseRoleName = string.Empty;
        private RoleState[] roleStates;
        private SupportedRoleProperties supportedRoleProperties;
        private UIRoleDefinition uiRoleDefinition;

        public UltraDesktopAlertRoleInfo( 
            UltraDesktopAlertApplicationStylingRole identifier,
            string roleName,
            string baseRoleName,
            RoleState[] roleStates,
            SupportedRoleProperties supportedRoleProperties )
        {
            this.identifier = identifier;
            this.roleName = roleName;
            this.baseRoleName = baseRoleName;
            this.roleStates = roleStates;
            this.supportedRoleProperties = supportedRoleProperties;
        }

        public UltraDesktopAlertApplicationStylingRole Identifier { get { return identifier; } }
        public string Name { get { return roleName; } }
        public string BaseName { get { return baseRoleName; } }
        public RoleState[] States { get { return roleStates; } }
        public UIRoleDefinition UIRoleDefinition 
        { 
            get 
            { 
                // Built once and then reused; States must be non-null by this point, because
                // ToRoleState throws ArgumentNullException on a null array.
                if (null == uiRoleDefinition)
                {
                    uiRoleDefinition = new UIRoleDefinition(this.Name, this.BaseName, UltraDesktopAlertRoleInfo.ToRoleState(this.States), this.SupportedRoleProperties);
                }
                return uiRoleDefinition; 
            } 
        }
        public SupportedRoleProperties SupportedRoleProperties { get { return supportedRoleProperties; } }

        public static string ToName(UltraDesktopAlertApplicationStylingRole value)
        {
            return value.ToString();
        }

        public static int ToInteger(UltraDesktopAlertApplicationStylingRole value)
        {
            return (int)value;
        }

        public static RoleState ToRoleState(RoleState[] roleStates)
        {
            if (null == roleStates)
            {
                throw new ArgumentNullException();
            }
             
            // Starts from RoleState.None and ORs in each state, so an empty array yields None and
            // { Normal, HotTracked } yields Normal | HotTracked.
            RoleState state = RoleState.None;
            for (int i = 0; i < roleStates.Length; i++)
            {
                state |= roleStates[i];
            }
   
            return state;
        }

		#region IComparable Members

		int IComparable.CompareTo(object value)
		{
			UltraDesktopAlertRoleInfo compareTo = value as UltraDesktopAlertRoleInfo;
            if (compareTo == null)
            {
                throw new ArgumentException("UltraDesktopAlertRoleInfo's IComparable.CompareTo method called with an invalid object");
            }

            // The same instance compares as 0 before any identifier is read.
            if (value == this)
            {
                return 0;
            }

            int argOneInt = UltraDesktopAlertRoleInfo.ToInteger(compareTo.Identifier);
            int argTwoInt = UltraDesktopAlertRoleInfo.ToInteger(this.Identifier);

            // Returns 1 when this role's integer identifier is at least the other's, and -1
            // otherwise; for example, this at 3 and the other at 5 gives -1, placing this role
            // first in an ascending sort.
            if (argTwoInt >= argOneInt)
            {
                return 1;
            }

            return -1;
		}

		#endregion

    }
}
