/*
 * Describes one application-styling role of the navigation bar: an enum identifier, a role name, a
 * base role name, its states and its supported properties, all set once in the constructor and
 * exposed read-only. The UIRoleDefinition property builds its definition on first access from
 * those values, folding the state array into a single flag value through ToRoleState, and caches
 * it. Instances compare by the integer value of their identifier, so sorting a collection of them
 * orders the roles by enum value.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class UltraNavigationBarRoleInfo: IComparable
    {
        #region Fields

        private UltraNavigationBarApplicationStylingRole identifier    = UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton;
        private string					  roleName      = string.Empty;
        private string					  baseRoleName  = string.Empty;

        private RoleState[]             roleStates;
        private SupportedRoleProperties supportedRoleProperties;
        private UIRoleDefinition        uiRoleDefinition;

        #endregion // Fields
        #region Constructor

        public UltraNavigationBarRoleInfo(UltraNavigationBarApplicationStylingRole identifier, 
            string roleName, string baseRoleName, RoleState[] roleStates, SupportedRoleProperties supportedRoleProperties)
        {
            this.identifier               = identifier;
            this.roleName                 = roleName;
            this.baseRoleName             = baseRoleName;
            this.roleStates               = roleStates;
            this.supportedRoleProperties  = supportedRoleProperties;
        }

        #endregion // Constructor

        #region Properties

        public UltraNavigationBarApplicationStylingRole Identifier
        {
            get { return this.identifier; }
        }

        public string Name
        {
            get { return this.roleName; }
        }

        public string BaseName
        {
            get { return this.baseRoleName; }
        }

        public RoleState[] States
        {
            get { return this.roleStates; }
        }

        public UIRoleDefinition UIRoleDefinition
        {
            get 
            {
                // Built once and reused; since every field has only a getter, the cached
                // definition stays consistent with the values passed to the constructor. A null
                // state array passes the constructor but throws ArgumentNullException here,
                // through ToRoleState, on first access.
                if (this.uiRoleDefinition == null)
                    this.uiRoleDefinition = new UIRoleDefinition(this.Name, this.BaseName, 
                        UltraNavigationBarRoleInfo.ToRoleState(this.States), this.SupportedRoleProperties);

                return this.uiRoleDefinition;
            }
        }

        public SupportedRoleProperties SupportedRoleProperties
        {
            get { return this.supportedRoleProperties; }
        }

        #endregion // Properties
        #region Static Methods

        public static string ToName(UltraNavigationBarApplicationStylingRole value)
        {
            return value.ToString();
        }

        public static int ToInteger(UltraNavigationBarApplicationStylingRole value)
        {
            return (int)value;
        }

        public static RoleState ToRoleState(RoleState[] roleStates)
        {
			if (roleStates == null)
				throw new ArgumentNullException();

			// Each state is ORed into None, so an empty array yields None. For example, an array
			// holding two flags A and B yields A | B, and repeating a flag changes nothing.
			RoleState result = RoleState.None;

			for (int i = 0; i < roleStates.Length; i++)
				result |= roleStates[i];

            return result;
        }

        #endregion // Static Methods

        #region IComparable Members

        int IComparable.CompareTo(object value)
        {
            UltraNavigationBarRoleInfo valueRInfo = value as UltraNavigationBarRoleInfo;
            
            // A null argument or an object of another type both end here.
            if (null == valueRInfo) 
                throw new System.ArgumentException("UltraNavigationBarRoleInfo's IComparable.CompareTo method called with an invalid object");

			// The same instance compares equal before any identifier is read.
			if (value == this)
				return 0;

			int valueId = UltraNavigationBarRoleInfo.ToInteger(valueRInfo.Identifier);
			int id = UltraNavigationBarRoleInfo.ToInteger(this.Identifier);

            // Distinct instances with equal identifiers return 1 rather than 0, so only the same
            // instance ever compares as equal.
            return id < valueId ? -1 : 1;
        }

        #endregion // IComparable Members
    }
}
