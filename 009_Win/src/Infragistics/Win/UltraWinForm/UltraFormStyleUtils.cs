/*
 * Describes the UltraFormManager's application-styling surface and reads style values through the
 * manager's ComponentRole. Two static flat tables drive it. ROLES holds five entries per UI role,
 * and the custom-property info array holds six entries per property. GetRoleDefinitions,
 * GetRoleNames, GetSortedRoleNamesForCaching and GetCustomProperties walk these tables in
 * fixed-size steps. Property reads go through GetCachedPropertyVal, which returns the
 * ComponentRole's cached value or else calls CachePropertyValue to resolve and cache it;
 * DirtyCachedPropertyVals clears that cache so the next read resolves again. The property helpers
 * and GetResolutionOrder accept a null manager, while both GetRole overloads dereference it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Helper methods for the application styling roles and properties of the UltraFormManager.
	/// </summary>
    internal sealed class UltraFormStyleUtils 
	{
        #region Constructor

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private UltraFormStyleUtils(){}

	    #endregion // Constructor

        #region ResolutionOrderInfo

        /// <summary>
        /// Returns the resolution order of the manager's component role; with no manager there is
        /// no role to ask, so a ControlOnly order is built instead.
        /// </summary>
        internal static ResolutionOrderInfo GetResolutionOrder( UltraFormManager manager )
        {
            if ( manager != null )
                return manager.ComponentRole.GetResolutionOrderInfo();
            
            return new ResolutionOrderInfo( ResolutionOrder.ControlOnly );
        }

        #endregion // ResolutionOrderInfo

        

        #region GetRole
        
        /// <summary>
        /// Passes the Role ordinal as the lookup key, e.g. Role.UltraFormCaptionArea becomes 8. The
        /// manager must not be null because its ComponentRole is read without a check.
        /// </summary>
        internal static UIRole GetRole( UltraFormManager manager, UltraFormStyleUtils.Role role )
        {
            return manager.ComponentRole.GetRole( (int)role );
        }

        /// <summary>
        /// Same lookup as the two-argument overload, but the ComponentRole is read once so the
        /// returned role and the resolution order come from the same instance. The manager must not
        /// be null.
        /// </summary>
        internal static UIRole GetRole( UltraFormManager manager, UltraFormStyleUtils.Role role, out ResolutionOrderInfo resOrder )
        {
            ComponentRole componentRole = manager.ComponentRole;
            resOrder = componentRole.GetResolutionOrderInfo();
            return componentRole.GetRole( (int)role );
        }
        #endregion // GetRole

        #region StyleHelpers

        /// <summary>
        /// Only consults the cache and never resolves a value itself; with a null manager it
        /// returns false and sets val to null, otherwise the ComponentRole's cache decides.
        /// </summary>
        internal static bool GetCachedPropertyVal(UltraFormManager manager, UltraFormStyleUtils.CustomProperty prop, out object val )
        {
            return UltraFormStyleUtils.GetCachedPropertyVal( manager, (int)prop, out val );
        }

        private static bool GetCachedPropertyVal(UltraFormManager manager, int prop, out object val )
        {
            ComponentRole compRole = GetComponentRole(manager);
            if ( compRole != null )
                return compRole.GetCachedProperty( prop, out val );
            else
            {
                val = null;
                return false;
            }
        }

        /// <summary>
        /// Read-through access: returns the cached value when present, otherwise resolves it via
        /// CachePropertyValue, which stores it when a component role exists. controlVal is the
        /// control's own setting, defVal the value meaning not set, and resolveVal the fallback
        /// used in that case.
        /// </summary>
        internal static object GetCachedPropertyVal(UltraFormManager manager, UltraFormStyleUtils.CustomProperty prop,
            object controlVal, object defVal, object resolveVal )
        {
            object returnValue;
            if ( !UltraFormStyleUtils.GetCachedPropertyVal( manager, prop, out returnValue ) )
                returnValue = CachePropertyValue(manager, prop, controlVal, defVal, resolveVal );
            return returnValue;
        }

        /// <summary>
        /// Used only when there is no component role. Returns resolveVal when val equals defVal by
        /// object.Equals and defVal and resolveVal are different references; e.g. val Default,
        /// defVal Default, resolveVal OfficeXP gives OfficeXP, while val Office2003 comes back
        /// unchanged. The != compares object references, so separately boxed equal values still
        /// count as different.
        /// </summary>
        private static object ResolveValueHelper( object val, object defVal, object resolveVal )
        {
            return ( defVal != resolveVal && object.Equals(val, defVal) )
                ? resolveVal : val;
        }

        internal static object CachePropertyValue(UltraFormManager manager, UltraFormStyleUtils.CustomProperty prop, object controlVal, object notSetVal, object fallbackVal)
        {
            ComponentRole compRole = GetComponentRole(manager);
            if ( compRole != null )
            {
                // The style property is read by its name, while the cache call below is keyed by
                // the enum's integer value.
                string propName = UltraFormStyleUtils.GetCustomPropertyName( prop );

                object styleVal = null;
                // When the role has no such property styleVal stays null, which for Style falls
                // into the view-style mapping below.
                if (compRole.HasProperty(propName))
                    styleVal = compRole.GetProperty(propName);

                // For Style, a missing, non-UltraFormStyle or Default value is replaced by the
                // style matching the role's ViewStyle; e.g. ViewStyle.WindowsXP, Standard and
                // OfficeXp all map to UltraFormStyle.OfficeXP, and Office2007 maps to Office2007.
                if ( prop == CustomProperty.Style )
                {
                    if ( styleVal is UltraFormStyle == false || (UltraFormStyle)styleVal == UltraFormStyle.Default )
                    {
                        // ok return the proper default value ( non-fallback )

                        switch ( compRole.ViewStyle )
                        {
                            case ViewStyle.VisualStudio2005:
                            {
                                styleVal = UltraFormStyle.VisualStudio2005;
                                break;
                            }
                            case ViewStyle.Standard:
                            case ViewStyle.OfficeXp:
                            case ViewStyle.WindowsXP:
                            {
                                styleVal = UltraFormStyle.OfficeXP;
                                break;
                            }
                            case ViewStyle.Office2000:
                            {
                                styleVal = UltraFormStyle.Office2000;
                                break;
                            }
                            case ViewStyle.Office2003:
                            {
                                styleVal = UltraFormStyle.Office2003;
                                break;
                            }
                            case ViewStyle.Office2007:
                            {
                                styleVal = UltraFormStyle.Office2007;
                                break;
                            }
                            case ViewStyle.ScenicRibbon:
                            {
                                styleVal = UltraFormStyle.ScenicRibbon;
                                break;
                            }
                            // ViewStyle.Default and any view style not listed above leave styleVal
                            // at UltraFormStyle.Default.
                            case ViewStyle.Default:
                            default:
                            {
                                styleVal = UltraFormStyle.Default;
                                break;
                            }
                        }

                    }
                }

                // Hands the style value, controlVal, notSetVal and fallbackVal to the
                // ComponentRole under the property's integer index and returns its resolved
                // result.
                return compRole.CachePropertyValue(styleVal, controlVal, notSetVal, fallbackVal, (int)prop);
            }
            else
            {
                // Without a component role nothing is cached, so every call resolves again from
                // the control value alone.
                return UltraFormStyleUtils.ResolveValueHelper(controlVal, notSetVal, fallbackVal);
            }
        }

        /// <summary>
        /// Clears every cached value so the next read through GetCachedPropertyVal misses the cache
        /// and goes back to CachePropertyValue; a null manager or role is ignored.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraFormManager manager )
        {
            ComponentRole compRole = GetComponentRole(manager);
            if ( compRole != null )
                compRole.ClearCachedPropertyValues();
        }

        #endregion // StyleHelpers

        #region Custom Properties

        /// <summary>
        /// Filled on the first call to GetCustomPropertyNames and reused afterwards; null means the
        /// names have not been built yet.
        /// </summary>
        private static string[] cachedCustomPropertyNames = null;

        #region GetCustomPropertyNames

        private static string[] GetCustomPropertyNames()
        {
            if (UltraFormStyleUtils.cachedCustomPropertyNames != null)
                return UltraFormStyleUtils.cachedCustomPropertyNames;

            object[] info = GetCustomPropertiesInfo();

            // One name per PROPS_STEP entries: the single six-entry Style group yields a
            // one-element array holding "Style", so index 0 lines up with CustomProperty.Style.
            string[] returnValue = new string[info.Length / UltraFormStyleUtils.PROPS_STEP];
            for ( int i = 0; i < info.Length; i += UltraFormStyleUtils.PROPS_STEP )
                returnValue[i / UltraFormStyleUtils.PROPS_STEP] = (string)info[i];

            return UltraFormStyleUtils.cachedCustomPropertyNames = returnValue;
        }

        /// <summary>
        /// Indexes by the enum's integer value, so CustomProperty members must stay in the same
        /// order as the groups in GetCustomPropertiesInfo.
        /// </summary>
        internal static string GetCustomPropertyName( UltraFormStyleUtils.CustomProperty prop )
        {
            string[] propNames = UltraFormStyleUtils.GetCustomPropertyNames();
            return propNames[(int)prop];
        }

        #endregion // GetCustomPropertyNames

        #region CustomProperty enum

        /// <summary>
        /// Member values index the custom-property groups in order. LastValue aliases the final
        /// member and is not a separate entry.
        /// </summary>
        internal enum CustomProperty    
        {
            Style,
            LastValue = Style
        }

        #endregion // CustomProperty enum

        #region GetCustomPropertyInfo

        /// <summary>
        /// Flat array read in groups of PROPS_STEP (6) by GetCustomPropertyNames and
        /// GetCustomProperties. Its length must stay a multiple of six, or GetCustomProperties
        /// indexes past the end on the last partial group.
        /// </summary>
        private static object[] GetCustomPropertiesInfo()
        {
            // properties: name, type, defaultVal, converter, constraint, descriptionResourceName
            return new object[]  {  "Style", typeof( UltraFormStyle ), UltraFormStyle.Default, null, null, "LD_UltraFormManager_P_Style"
										  };
        }

        #endregion // GetCustomPropertyInfo

        #region CustomPropertiesHelper

        /// <summary>
        /// Builds a new AppStyleProperty array on each call, one property per six-entry group. The
        /// description is looked up through SR from the resource name in the sixth entry.
        /// </summary>
        internal static AppStyleProperty[] GetCustomProperties()
        {
            object[] info = GetCustomPropertiesInfo();
            List<AppStyleProperty> returnValue = new List<AppStyleProperty>();

            for (int i = 0; i < info.Length; i += UltraFormStyleUtils.PROPS_STEP)
            {
                string propName = (string)info[i];
                Type type = (Type)info[i + 1];
                object defVal = info[i + 2];
                // The null converter and constraint entries for Style cast to null, so that
                // property is created with no converter and no constraint.
                AppStylePropertyConverter converter = (AppStylePropertyConverter)info[i + 3];
                ValueConstraint constraint = (ValueConstraint)info[i + 4];
                string descResName = (string)info[i + 5];

                AppStyleProperty prop = new AppStyleProperty(propName, type, converter);
                prop.DefaultValue = defVal;
                prop.Constraint = constraint;
                prop.Description = SR.GetString(descResName);

                returnValue.Add(prop);
            }

            return returnValue.ToArray();
        }

        #endregion // CustomPropertiesHelper

        #endregion // Custom Properties

        #region ComponentRole
        /// <summary>
        /// Central null guard used by the property helpers; returns null when there is no manager.
        /// </summary>
        internal static ComponentRole GetComponentRole(UltraFormManager manager)
        {
            return ( manager != null ) ? manager.ComponentRole : null;
        }
        #endregion ComponentRole

        #region UIRoles
        #region Role enum
        /// <summary>
        /// Ordinals serve as keys: GetRole passes them as integers and GetSortedRoleNamesForCaching
        /// uses them as array indexes, so inserting a member shifts every later value.
        /// </summary>
        internal enum Role
        {
			UltraFormDockArea,	
			UltraFormDockAreaVertical,
            UltraFormDockAreaHorizontal,
            UltraFormDockAreaLeft,
            UltraFormDockAreaRight,
            UltraFormDockAreaTop,
            UltraFormDockAreaBottom,
            UltraFormArea,
			UltraFormCaptionArea,
			UltraFormCaptionButtonBase,
			UltraFormCaptionButton,
			UltraFormCaptionCloseButton,
			UltraFormCaptionMaximizeButton,
			UltraFormCaptionMinimizeButton,
			UltraFormCaptionRestoreButton,
            UltraFormCaptionContextHelpButton,

			UltraFormMaximizedMdiChildCaptionButton,
			UltraFormMaximizedMdiChildCaptionCloseButton,
			UltraFormMaximizedMdiChildCaptionMaximizeButton,
			UltraFormMaximizedMdiChildCaptionMinimizeButton,
			UltraFormMaximizedMdiChildCaptionRestoreButton,
			UltraFormMaximizedMdiChildCaptionContextHelpButton,

            UltraFormBorder,
			UltraFormMdiParentMenuBar,
        }
        #endregion // Role enum

        #region Roles
        // Role Info is grouped as follows:
        // 0. Role enum
        // 1. Role name
        // 2. Base Role name
        // 3. States
        // 4. Supported Properties
        private const int PROPS_STEP = 6;
		/// <summary>
		/// ROLES_STEP is the row width of ROLES, and the ROLES_* constants below are offsets within
		/// a row. Adding a field to every row means raising ROLES_STEP and adding an offset.
		/// </summary>
		internal const int ROLES_STEP = 5;

		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// Each base role name names either another row here or a name not in this table, such as
		/// Base, ControlArea or Button. For example, UltraFormCaptionCloseButton derives from
		/// UltraFormCaptionButton, which derives from UltraFormCaptionButtonBase, which derives
		/// from Button.
		/// </summary>
		private static object[] ROLES = {
											Role.UltraFormDockArea,	"UltraFormDockArea",	"ControlArea", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaVertical, "UltraFormDockAreaVertical", "UltraFormDockArea", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaHorizontal, "UltraFormDockAreaHorizontal", "UltraFormDockArea", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaLeft, "UltraFormDockAreaLeft", "UltraFormDockAreaVertical", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaRight, "UltraFormDockAreaRight", "UltraFormDockAreaVertical", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaTop, "UltraFormDockAreaTop", "UltraFormDockAreaHorizontal", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormDockAreaBottom, "UltraFormDockAreaBottom", "UltraFormDockAreaHorizontal", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormArea, "UltraFormArea", "Base", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormCaptionArea, "UltraFormCaptionArea", "Base", new RoleState[] { RoleState.Active | RoleState.Normal } , SupportedRoleProperties.None,
											Role.UltraFormCaptionButtonBase, "UltraFormCaptionButtonBase", "Button", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionButton, "UltraFormCaptionButton", "UltraFormCaptionButtonBase", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionCloseButton, "UltraFormCaptionCloseButton", "UltraFormCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionMaximizeButton, "UltraFormCaptionMaximizeButton", "UltraFormCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionMinimizeButton, "UltraFormCaptionMinimizeButton", "UltraFormCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionRestoreButton, "UltraFormCaptionRestoreButton", "UltraFormCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormCaptionContextHelpButton, "UltraFormCaptionContextHelpButton", "UltraFormCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,

											Role.UltraFormMaximizedMdiChildCaptionButton, "UltraFormMaximizedMdiChildCaptionButton", "UltraFormCaptionButtonBase", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormMaximizedMdiChildCaptionCloseButton, "UltraFormMaximizedMdiChildCaptionCloseButton", "UltraFormMaximizedMdiChildCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormMaximizedMdiChildCaptionMaximizeButton, "UltraFormMaximizedMdiChildCaptionMaximizeButton", "UltraFormMaximizedMdiChildCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormMaximizedMdiChildCaptionMinimizeButton, "UltraFormMaximizedMdiChildCaptionMinimizeButton", "UltraFormMaximizedMdiChildCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormMaximizedMdiChildCaptionRestoreButton, "UltraFormMaximizedMdiChildCaptionRestoreButton", "UltraFormMaximizedMdiChildCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,
											Role.UltraFormMaximizedMdiChildCaptionContextHelpButton, "UltraFormMaximizedMdiChildCaptionContextHelpButton", "UltraFormMaximizedMdiChildCaptionButton", new RoleState[] { RoleState.Normal | RoleState.HotTracked | RoleState.Pressed } , SupportedRoleProperties.None,

											Role.UltraFormBorder, "UltraFormBorder", "Base", new RoleState[] { RoleState.Normal, RoleState.Active } , SupportedRoleProperties.None,
											Role.UltraFormMdiParentMenuBar, "UltraFormMaximizedMdiChildMenuBar", "Base", new RoleState[] { RoleState.Normal } , SupportedRoleProperties.None,

									   };

		#endregion // Roles
		
        #region GetRoleDefinitions

        /// <summary>
        /// Requests only definitions, so the names output from the helper is left null and ignored.
        /// </summary>
        internal static Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoleDefinitions()
        {
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] returnRoleDefs;
            string[] returnRoleNames;
			
			UltraFormStyleUtils.GetRolesHelper( out returnRoleNames, out returnRoleDefs, false, true );
            return returnRoleDefs;
        }

        /// <summary>
        /// Names come back in ROLES row order, not indexed by enum value.
        /// </summary>
        internal static string[] GetRoleNames()
        {
            string[] returnRoleNames;
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] returnRoleDefs;

			UltraFormStyleUtils.GetRolesHelper( out returnRoleNames, out returnRoleDefs, true, false );
            return returnRoleNames;
        }

        /// <summary>
        /// Places each role name at the index of its enum value, giving an array ordered by Role.
        /// Rows whose value is out of range or whose slot is already taken are skipped, so the
        /// first such row wins. With 24 rows and 24 distinct enum values every slot is filled; e.g.
        /// Role.UltraFormBorder (22) holds "UltraFormBorder".
        /// </summary>
        internal static string[] GetSortedRoleNamesForCaching()
        {
            string[] roles = new string[UltraFormStyleUtils.ROLES.Length / UltraFormStyleUtils.ROLES_STEP];
            for (int i = 0; i < UltraFormStyleUtils.ROLES.Length; i += UltraFormStyleUtils.ROLES_STEP)
            {
                Role roleEnum = (Role)UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_ROLE_ENUM];
                string roleName = (string)UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_ROLE_NAME];

                int ind = (int)roleEnum;
                if (ind < 0 || ind >= roles.Length || roles[ind] != null)
                    continue;
                
                roles[ind] = roleName;
            }

            return roles;
        }

		/// <summary>
		/// The two flags choose which outputs are built. An output that was not requested is
		/// returned as null, so callers read only the one they asked for.
		/// </summary>
		internal static void GetRolesHelper( out string[] roleNames, out Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] roleDefs,
			bool getRoleNames, bool getRoleDefs )
		{
            List<Infragistics.Win.AppStyling.Definitions.UIRoleDefinition> returnRoleDefsList = getRoleDefs ? new List<Infragistics.Win.AppStyling.Definitions.UIRoleDefinition>() : null;
			List<string> returnRoleNamesList = getRoleNames ? new List<string>() : null;

			for ( int i = 0; i < UltraFormStyleUtils.ROLES.Length; i += UltraFormStyleUtils.ROLES_STEP )
			{
				// Role name
				string roleName = (string)UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_ROLE_NAME];

				// Base role name
				string baseRoleName = (string)UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_BASE_ROLE_NAME];

				// States
				RoleState[] states = (RoleState[]) UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_STATES];

				// SupportedProps
				SupportedRoleProperties supportedProps = (SupportedRoleProperties)UltraFormStyleUtils.ROLES[i + UltraFormStyleUtils.ROLES_SUPPORTED_PROPS];

				// A row's states array is ORed into one flag value, so the two-element {Normal,
				// Active} of UltraFormBorder and the single Active | Normal element of
				// UltraFormCaptionArea give the same result.
				RoleState roleState = 0;
				for( int j = 0; j < states.Length; j++ )
					roleState |= states[j];

				if(getRoleDefs)
					returnRoleDefsList.Add( new Infragistics.Win.AppStyling.Definitions.UIRoleDefinition(roleName, baseRoleName, roleState, supportedProps ) );
				
				if(getRoleNames) 
					returnRoleNamesList.Add( roleName );
			}

			roleDefs = getRoleDefs ? returnRoleDefsList.ToArray() : null;
			roleNames = getRoleNames ? returnRoleNamesList.ToArray() : null;

		}
        #endregion // GetRoleDefinitions

        #endregion // UIRoles

    }
}
