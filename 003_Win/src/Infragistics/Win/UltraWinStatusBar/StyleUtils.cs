/*
 * Describes the status bar's application styling and reads style-backed property values through
 * the control's ComponentRole cache. Two flat object arrays act as tables: GetRoleInfo holds five
 * entries per role and GetCustomPropertiesInfo six per custom property. The index constants give
 * each field's offset within a row. GetRoleDefinitions, GetRoleNames and GetCustomProperties turn
 * those tables into the definitions, names and properties the styling system uses. The Cache and
 * GetCachedPropertyVal methods resolve a value from the style, the control setting and a fallback,
 * and store it under an index from CachedProperty or CustomProperty. When the status bar has no
 * ComponentRole, nothing is cached and values resolve from the control setting alone.
 */
using System;
using System.Text;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinStatusBar;
using AppStylingViewStyle = Infragistics.Win.AppStyling.ViewStyle;


namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Helpers used by Styles
	/// </summary>
	internal class StyleUtils
	{		
		#region Constants


		/// <summary>
		/// Name of the top-level role in the role table.
		/// </summary>
		internal const string UltraStatusBarRoleName = "UltraStatusBar";
		#endregion
		#region Role Indicies	
		#region Role Field Indicies	
		/// <summary>
		/// Each role row in GetRoleInfo spans ROLES_STEP entries. Row r starts at r * ROLES_STEP
		/// and a field sits at that start plus its offset, so PanelButton, row 8, keeps its name at
		/// 8 * 5 + 1 = 41.
		/// </summary>
		internal const int ROLES_STEP = 5;
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = ROLES_ROLE_ENUM + 1;
		internal const int ROLES_BASE_ROLE_NAME = ROLES_ROLE_NAME + 1;
		internal const int ROLES_STATES = ROLES_BASE_ROLE_NAME + 1;
		internal const int ROLES_SUPPORTED_PROPS = ROLES_STATES + 1;
		#endregion


		#region Role Enums

		/// <summary>
		/// Each value equals its row's position in GetRoleInfo, which is also the order in which
		/// GetRoleDefinitions and GetRoleNames emit roles. A new role therefore needs its enum
		/// value and its table row at the same position.
		/// </summary>
		internal enum Role
		{
			StatusBar = 0,
			Panel,
			Button,
			PanelButtonElement,
			PanelStateButtonElement,
			PanelMdiButton,
			SizeGrip,
			PanelAutoStatusText,
			PanelButton,
			PanelCharacterPosition,
			PanelCursorPosition,
			PanelControlContainer,
			PanelDate,
			PanelKeyState,
			PanelMarquee,
			PanelMdiList,
			PanelProgress,
			PanelStateButton,
			PanelText,
			PanelTime,
			PanelSplitter,
			ProgressBar,
		}



		#endregion // Role Enums




		#endregion // Role Indicies	
		#region Property Fields

		/// <summary>
		/// Each custom property row spans six entries: name, type, default, converter, constraint
		/// and description resource key.
		/// </summary>
		internal const int PROPS_STEP = 6;
		internal const int PROPS_PROP_NAME = 0;
		internal const int PROPS_PROP_TYPE = PROPS_PROP_NAME + 1;
		internal const int PROPS_PROP_DEFAULT = PROPS_PROP_TYPE + 1;
		internal const int PROPS_PROP_CONVERTER = PROPS_PROP_DEFAULT + 1;
		internal const int PROPS_PROP_CONSTRAINT = PROPS_PROP_CONVERTER + 1;
		internal const int PROPS_PROP_DESC = PROPS_PROP_CONSTRAINT + 1;

		#endregion Property Fields



		#region CachedProperty enumeration

		/// <summary>
		/// Numbering starts at 2 because CustomProperty uses 0 and 1. Both enums index the same
		/// ComponentRole cache, and OutputUnsetCachedProps tells them apart by comparing with
		/// CustomProperty.LastValue.
		/// </summary>
		internal enum CachedProperty
		{
			BorderStatusBar = 2,
			ButtonStyleMdiList = 3,
			ButtonStyleStateButtonPanel = 4,
			ButtonStyleButtonPanel = 5,
			BorderPanelAutoStatusText = 6,
			BorderPanelButton = 7,
			BorderPanelCharacterPosition = 8,
			BorderPanelCursorPosition = 9,
			BorderPanelControlContainer = 10,
			BorderPanelDate = 11,
			BorderPanelKeyState = 12,
			BorderPanelMarquee = 13,
			BorderPanelMdiList = 14,
			BorderPanelProgress = 15,
			BorderPanelStateButton = 16,
			BorderPanelText = 17,
			BorderPanelTime = 18,

			LastValue = BorderPanelTime,
		}
		#endregion // CachedProperty enumeration
		#region CustomProperty enumeration

		internal enum CustomProperty
		{
			SizeGripVisible = 0,
			ViewStyle,

			LastValue = ViewStyle,
		}
		#endregion // CustomProperty enumeration
		#region Static Constructor

		static StyleUtils()
		{
		}
		#endregion // Static Constructor

		#region Constructor

		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private StyleUtils()
		{
		}
		#endregion // Constructor

		#region CacheXXXXXPropertyValue
		/// <summary>
		/// The style value is the role's border style, and Default is the not-set value that the
		/// fallback is resolved against.
		/// </summary>
		internal static object CacheBorderStylePropertyValue(UltraStatusBar statusBar, CachedProperty prop, Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			UIElementBorderStyle styleVal = GetRoleBorderStyle(statusBar, role);

			return CachePropertyValue(statusBar, prop, styleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
		}

		
		internal static object CacheButtonStylePropertyValue( UltraStatusBar statusBar, CachedProperty prop, Role role, 
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			// Get the style value from the appropriate role.
			// 
			UIRole uiRole = GetRole( statusBar, role );
			// A missing role gives Default. A present role is asked for its button style with the
			// control's component role, unlike GetRoleButtonStyle, which passes null.
			UIElementButtonStyle styleVal = null != uiRole ? uiRole.GetButtonStyle( statusBar.ComponentRole ) : UIElementButtonStyle.Default;

			return CachePropertyValue( statusBar, prop, styleVal, controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		internal static object CachePropertyValue(UltraStatusBar statusBar, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )		
		{
			// The final int argument is the cache slot. Without a component role the value is
			// resolved on each call and is not stored.
			return statusBar?.ComponentRole != null
				? statusBar.ComponentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop)
				: ResolveValueHelper(controlVal, defVal, resolveVal);
		}

        /// <summary>
        /// A control value equal to the default is replaced by the fallback: with val = defVal =
        /// Default and resolveVal = X the result is X, and any other val comes back unchanged. The
        /// != compares references, so val is also returned unchanged when defVal and resolveVal are
        /// the same object.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if (defVal != resolveVal && object.Equals(val, defVal))
                return resolveVal;

            return val;
        }

		/// <summary>
		/// Same resolution as the CachedProperty overload, stored under a CustomProperty slot.
		/// </summary>
		internal static object CachePropertyValue( UltraStatusBar statusBar, CustomProperty prop, 
			object styleValue, object controlVal, object defVal, object resolveVal )
		{
			return statusBar?.ComponentRole != null
				? statusBar.ComponentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop)
				: ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// The style value comes from the role's named custom property, looked up by the name in
		/// the custom property table. It stays null when the style does not define that property.
		/// </summary>
		internal static object CachePropertyValue( UltraStatusBar statusBar, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			if (statusBar?.ComponentRole == null)
				return ResolveValueHelper(controlVal, defVal, resolveVal);

			string key = GetCustomPropertyName( prop );
			object def = null;

			if ( statusBar.ComponentRole.HasProperty( key ) )
				def = statusBar.ComponentRole.GetProperty( key );

			return statusBar.ComponentRole.CachePropertyValue( def, controlVal, defVal, resolveVal, (int)prop );
		}

		#endregion // CacheXXXXXPropertyValue

		#region OutputUnsetCachedProps
		/// <summary>
		/// Conditional on DEBUG, so calls disappear from builds without that symbol. It gathers the
		/// cache slots, other than indexBeingSet, that hold no value yet.
		/// </summary>
		[System.Diagnostics.Conditional( "DEBUG" )]
		internal static void OutputUnsetCachedProps( ComponentRole role, int indexBeingSet )
		{
			StringBuilder sb = new StringBuilder();

			for ( int i = 0; i < role.PropertiesCacheCount; i++ )
			{
				object val;
				
				if ( i != indexBeingSet && ! role.GetCachedProperty( i, out val ) )
				{
					if ( sb.Length > 0 )
						sb.Append( "," );

					// Slots up to CustomProperty.LastValue (1) belong to CustomProperty and higher
					// ones to CachedProperty; slot 3, for example, is ButtonStyleMdiList.
					object propId = i <= (int)CustomProperty.LastValue ? (object)(CustomProperty)i : (object)(CachedProperty)i;
					sb.Append( propId );
				}
			}
		}
		#endregion //OutputUnsetCachedProps

		#region DirtyCachedPropertyVals

		/// <summary>
		/// Asks the component role to drop its cached values so the next read recomputes them.
		/// Nothing happens when the status bar or its component role is null.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraStatusBar statusBar )
		{
			statusBar?.ComponentRole?.ClearCachedPropertyValues();
		}
		#endregion //DirtyCachedPropertyVals

		#region GetCachedPropertyVal

		internal static bool GetCachedPropertyVal( UltraStatusBar statusBar, CustomProperty prop, out   object val )
		{
            return GetCachedPropertyVal( statusBar, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraStatusBar statusBar, CachedProperty prop, out   object val )
		{
            return GetCachedPropertyVal( statusBar, (int)prop, out val );
		}

        /// <summary>
        /// Without a component role this reports a miss with val set to null, so callers compute
        /// the value themselves.
        /// </summary>
        private static bool GetCachedPropertyVal( UltraStatusBar statusBar, int prop, out object val )
        {
            if ( statusBar?.ComponentRole != null )
                return statusBar.ComponentRole.GetCachedProperty( prop, out val );

            val = null;
            return false;
		}

		/// <summary>
		/// Read-through: a cached value is returned as is. On a miss the value is resolved and
		/// passed to the role's CachePropertyValue, or resolved alone when there is no role.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraStatusBar statusBar, CustomProperty prop, 
			object controlVal, object defVal, object resolveVal )
		{
			object ret;

			if ( ! GetCachedPropertyVal( statusBar, prop, out ret ) )
				ret = CachePropertyValue( statusBar, prop, controlVal, defVal, resolveVal );

			return ret;
		}
		#endregion //GetCachedPropertyVal

		#region GetCustomPropertyName
		internal static string GetCustomPropertyName( CustomProperty prop )
		{
			object[] infoArray = GetCustomPropertiesInfo();

            // A row starts at prop * PROPS_STEP and the name is its first entry, so ViewStyle (1)
            // reads entry 6, "ViewStyle".
            return (string)infoArray[(int)prop * PROPS_STEP ];
		}
		#endregion // GetCustomPropertyName

		#region GetCustomPropertiesInfo/GetCustomProperties
		private static object[] GetCustomPropertiesInfo()
		{
			// Built anew on each call. The converter and constraint entries are null in both rows.
			object[] propertyInfoArray = {
				 	"SizeGripVisible"
				  , typeof( Infragistics.Win.DefaultableBoolean )
                  , DefaultableBoolean.Default
				  , null
				  , null
				  , "LD_UltraStatusBar_P_SizeGripVisible"
				  
				  , "ViewStyle"
				  , typeof( Infragistics.Win.UltraWinStatusBar.ViewStyle )
                  , ViewStyle.Default
				  , null
				  , null
				  , "LD_UltraStatusBar_P_ViewStyle"
				  
			};
			return propertyInfoArray;			
		}

		#endregion // GetCustomPropertiesInfo

		#region GetRoleBorderStyle
		internal static UIElementBorderStyle GetRoleBorderStyle( UltraStatusBar statusBar, Role eRole )
		{
			// A missing role or component role gives Default rather than null.
			UIRole role = GetRole( statusBar, eRole );

			if ( null == role )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		#endregion //GetRoleBorderStyle

		#region GetRoleButtonStyle
		internal static UIElementButtonStyle GetRoleButtonStyle( UltraStatusBar statusBar, Role eRole )
		{
			UIRole role = GetRole( statusBar, eRole );

			if ( null == role )
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle((ComponentRole)null);
		}
		#endregion //GetRoleButtonStyle

		#region GetRoleInfo
		private static object[] GetRoleInfo()
		{
			// Base role names point either at rows of this table, such as StatusBarPanel and
			// StatusBarButton, or at names not defined here, such as Base, Button, ControlArea and
			// SplitterBar.
			object[] infoArray = {	
				// Role Enum, Role Name, Base Role Name, States, Supported Properties
								   StyleUtils.Role.StatusBar
								 , UltraStatusBarRoleName
								 ,	"ControlArea"
								 , new RoleState[]{ RoleState.Normal } // base state required list
								 , SupportedRoleProperties.BorderStyle


								  , StyleUtils.Role.Panel
				                  , "StatusBarPanel"
								  , "Base"
								  , new RoleState[] { RoleState.Normal }
								  , SupportedRoleProperties.BorderStyle


								 , StyleUtils.Role.Button
								 , "StatusBarButton"
								 , "Button"
								 , new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }
								 , SupportedRoleProperties.ButtonStyle
								


								 , StyleUtils.Role.PanelButtonElement
								 , "StatusBarPanelButton"
								 , "StatusBarButton"
								 , new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }
								 , SupportedRoleProperties.ButtonStyle



								 , StyleUtils.Role.PanelStateButtonElement
								 , "StatusBarPanelStateButton"
								 , "StatusBarButton"
								 , new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Checked, RoleState.CheckedHotTracked, RoleState.CheckedPressed }
								 , SupportedRoleProperties.ButtonStyle

								  , StyleUtils.Role.PanelMdiButton
								  , "StatusBarMdiButton"
								  , "StatusBarButton"
								  , new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Checked, RoleState.CheckedHotTracked, RoleState.CheckedPressed }
								  , SupportedRoleProperties.ButtonStyle
								 

									// SizeGrip
								  , StyleUtils.Role.SizeGrip
								  , "StatusBarSizeGrip"
								  , "Base"
								  , new RoleState[] { RoleState.Normal }
								  , SupportedRoleProperties.None
								 
				

									// PanelAutoStatusText
								 , StyleUtils.Role.PanelAutoStatusText
								 , "StatusBarAutoStatusTextPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
							
				
									// PanelButton
								 , StyleUtils.Role.PanelButton
								 , "StatusBarButtonPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle
								


									// PanelCharacterPosition
								 , StyleUtils.Role.PanelCharacterPosition
								 , "StatusBarCharacterPositionPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
								


									// PanelCursorPosition
								 , StyleUtils.Role.PanelCursorPosition
								 , "StatusBarCursorPositionPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
								

									// PanelControlContainer
								 , StyleUtils.Role.PanelControlContainer
                                 , "StatusBarControlContainerPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
                                 
 

									// PanelDate
								 , StyleUtils.Role.PanelDate
								 , "StatusBarDatePanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
                                 


									// PanelKeyState
								 , StyleUtils.Role.PanelKeyState
								 , "StatusBarKeyStatePanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
								

									// PanelMarquee
								 , StyleUtils.Role.PanelMarquee
								 , "StatusBarMarqueePanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
								

									// PanelMdiList
								 , StyleUtils.Role.PanelMdiList
								 , "StatusBarMdiListPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle


									// PanelProgress
								 , StyleUtils.Role.PanelProgress
								 , "StatusBarProgressPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
								

									// PanelStateButton
								 , StyleUtils.Role.PanelStateButton
								 , "StatusBarStateButtonPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle
								
								
									// PanelText
								 , StyleUtils.Role.PanelText
                                 , "StatusBarTextPanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
                                 , SupportedRoleProperties.BorderStyle
                                 
								

									// PanelTime
								 , StyleUtils.Role.PanelTime
								 , "StatusBarTimePanel"
								 , "StatusBarPanel"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.BorderStyle
                                 


									// PanelSplitter
								 , StyleUtils.Role.PanelSplitter
								 , "StatusBarPanelSplitterBar"
								 , "SplitterBar"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.None



									// ProgressBar
								 , StyleUtils.Role.ProgressBar
								 , "StatusBarProgressBar"
								 , "Base"
								 , new RoleState[] { RoleState.Normal }
								 , SupportedRoleProperties.None
								
			};

			return infoArray;
		}
		#endregion // GetRoleInfo

		#region GetRole

		/// <summary>
		/// Panel overloads resolve through the panel's owning status bar.
		/// </summary>
		internal static UIRole GetRole( UltraStatusPanel panel, StyleUtils.Role role )
		{
			ResolutionOrderInfo resOrder;
			return GetRole( panel, role, out resOrder );
		}

		internal static UIRole GetRole( UltraStatusPanel panel, StyleUtils.Role role, out ResolutionOrderInfo resOrder )
		{
			return GetRole( panel.UltraStatusBar, role, out resOrder );
		}

		internal static UIRole GetRole( UltraStatusBar statusBar, StyleUtils.Role role )
		{
			ResolutionOrderInfo resOrder;
			return GetRole( statusBar, role, out resOrder );
		}

		internal static UIRole GetRole( UltraStatusBar statusBar, StyleUtils.Role role, out ResolutionOrderInfo resOrder )
		{
			ComponentRole cmpRole = statusBar.ComponentRole;

			// Without a component role the role is null, and the resolution order is the one
			// computed for no role.
			if ( null == cmpRole )
			{
				resOrder = ComponentRole.GetResolutionOrderInfo( null );
				return null;
			}

            resOrder = cmpRole.GetResolutionOrderInfo();

			// The enum value is passed as the role index.
			return cmpRole.GetRole( (int)role );
		}
		#endregion // GetRole

		#region GetRoleNames
		internal static string[] GetRoleNames()
		{
			object[] infoArray = GetRoleInfo();

			// Integer division gives one slot per row: 22 rows of 5 entries, 110 in all, give 22
			// names.
			string[] roleNames = new string[ infoArray.Length / StyleUtils.ROLES_STEP	];

			for ( int i = 0; i < infoArray.Length; i += StyleUtils.ROLES_STEP )
			{
				string roleName = (string)infoArray[ i + StyleUtils.ROLES_ROLE_NAME ];
				roleNames[ i / StyleUtils.ROLES_STEP ] = roleName;
			}

			return roleNames;
		}
		#endregion //GetRoleNames

		#region GetCustomProperties
		internal static AppStyleProperty[] GetCustomProperties()
		{
			object[] infoArray = GetCustomPropertiesInfo();

			ArrayList list = new ArrayList();

			// Walks the table one row at a time. Each AppStyleProperty is built from name, type
			// and converter, then gets the default, the constraint and the localized description.
			for ( int i = 0; i < infoArray.Length; i += PROPS_STEP )
			{
				string name =  (string)       infoArray[ PROPS_PROP_NAME + i								];
				Type   type =  (Type)         infoArray[ PROPS_PROP_TYPE + i								];
				object dflt =                 infoArray[ PROPS_PROP_DEFAULT + i								];
				AppStylePropertyConverter pc = (AppStylePropertyConverter)infoArray[ PROPS_PROP_CONVERTER + i ];
				
				ValueConstraint vc = (ValueConstraint)infoArray[PROPS_PROP_CONSTRAINT + i];

				string resourceKeyDesc = (string) infoArray[ PROPS_PROP_DESC + i	];

				AppStyleProperty newProp = new AppStyleProperty( name, type, pc );
				
				newProp.DefaultValue = dflt;
				newProp.Constraint = vc;
				
				newProp.Description = Infragistics.Shared.SR.GetString( resourceKeyDesc );

				list.Add( newProp  );
			}

			return (AppStyleProperty[])list.ToArray( typeof( AppStyleProperty ) );
		}
		#endregion // GetCustomProperties

		#region GetRoleDefinitions

		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			ArrayList list = new ArrayList();

			object[] infoArray = GetRoleInfo();

			for ( int i = 0; i < infoArray.Length; i += StyleUtils.ROLES_STEP )
			{
				StyleUtils.Role role = (StyleUtils.Role)infoArray[ i + StyleUtils.ROLES_ROLE_ENUM ];
				string roleName     = (string)		infoArray[ i + StyleUtils.ROLES_ROLE_NAME ];
				string baseRoleName = (string) infoArray[ i + StyleUtils.ROLES_BASE_ROLE_NAME ];
				RoleState[] states  = (RoleState[])	infoArray[ i + StyleUtils.ROLES_STATES ];
				
				SupportedRoleProperties supProps = (SupportedRoleProperties) infoArray[ i + StyleUtils.ROLES_SUPPORTED_PROPS ];
				// The states listed in a row are OR-ed into one flags value, so the Button row
				// yields Normal | HotTracked | Pressed.
				RoleState validStates   = RoleState.None;

				for( int j = 0; j < states.Length; j++ )
					validStates |= states[ j ];

				list.Add( new UIRoleDefinition( roleName, baseRoleName, validStates, supProps ) );
			}

			return (UIRoleDefinition[])list.ToArray( typeof( UIRoleDefinition ) );
		}
		#endregion // GetRoleDefinitions

		#region GetViewStyle
		/// <summary>
		/// An explicit custom style value wins. When it is missing or Default, the application
		/// style's ViewStyle is mapped onto the status bar's own enum. Unmapped app view styles
		/// leave the value null or Default, and with no component role the result is null.
		/// </summary>
		internal static object GetViewStyle( ISupportAppStyling stylableObj, StyleUtils.CustomProperty viewStyleProp )
		{
			ComponentRole compRole = stylableObj.ComponentRole;

			object def = null;

			if ( compRole != null )
			{
				string key = GetCustomPropertyName( viewStyleProp );

				if ( compRole.HasProperty( key ) )
					def = compRole.GetProperty( key );

				if (def == null || UltraWinStatusBar.ViewStyle.Default.Equals(def))
				{
					switch( compRole.ViewStyle )
					{
						case AppStylingViewStyle.Office2007:
							def = ViewStyle.Office2007;
							break;
						case AppStylingViewStyle.Office2003:
							def = ViewStyle.Office2003;
							break;
						case AppStylingViewStyle.VisualStudio2005:
							def = ViewStyle.VisualStudio2005;
							break;
						case AppStylingViewStyle.Standard:
							def = ViewStyle.Standard;
							break;
					}
				}
			}

			return def;
		}
		#endregion // GetViewStyle
	}
}
