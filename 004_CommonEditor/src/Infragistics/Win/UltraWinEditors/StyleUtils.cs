/*
 * Keeps the application-styling data for the editor controls in flat object arrays and turns it
 * into role names, role definitions, per-component facts and design-time properties. The ROLES
 * table is scanned in ROLES_STEP-sized entries and feeds GetRoleName, GetRolesHelper and
 * GetSortedRoleNamesForCaching. The COMPONENTS table is reached directly through the bit position
 * of a ComponentType flag. The custom property table is rebuilt on every GetCustomPropertiesInfo
 * call, but its names are cached once in a static field. The resolution helpers take a control's
 * ComponentRole, look up the UIRole for a Role by its integer, and combine the role's value with
 * the control's own value through StyleUtilities.CalculateResolvedValue or through the
 * ComponentRole's property cache, which DirtyCachedPropertyVals clears.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

using System.Text;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;


namespace Infragistics.Win.UltraWinEditors
{
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Private and empty, so no instance can be created outside the class, and none is created
		/// inside it.
		/// </summary>
		private StyleUtils() { }

		#region Enums

		/// <summary>
		/// Keys of values cached per ComponentRole; each member's integer is the cache slot passed
		/// to ComponentRole.GetCachedProperty and CachePropertyValue. The first two members also
		/// index the names built from GetCustomPropertiesInfo, whose entries come in the same
		/// order: ImageTransparentColor, then GlyphStyle.
		/// </summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
			GlyphStyle,
			CheckBoxGlyphInfo,
			RadioButtonGlyphInfo,
			DisplayStyle,
			BorderStyle,
			BorderStyleEditArea,
			/// <summary>
			/// LastValue shares the number of BorderStyleEditArea, so it adds no new slot.
			/// </summary>
			LastValue = BorderStyleEditArea,
		}

		/// <summary>
		/// Each component is one bit, so a set of components can be tested with a bitwise AND, as
		/// GetRolesHelper and GetCustomProperties do. The bit position of a single flag is also its
		/// entry number in COMPONENTS, found through GetIndex.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			UltraCalculatorDropDown = 0x00000001,
			UltraCheckEditor = 0x00000002,
			UltraColorPicker = 0x00000004,
			UltraComboEditor = 0x00000008,
			UltraCurrencyEditor = 0x00000010,
			UltraDateTimeEditor = 0x00000020,
			UltraFontNameEditor = 0x00000040,
			UltraNumericEditor = 0x00000080,
			UltraOptionSet = 0x00000100,
			UltraPictureBox = 0x00000200,
			UltraTextEditor = 0x00000400,
			UltraTimeZoneEditor = 0x00000800,
			UltraCalculator = 0x00001000,
			UltraCalculatorDropDownHost = 0x00002000,
			UltraTrackBar = 0x00004000,
			UltraTimeSpanEditor = 0x00008000,

			/// <summary>
			/// LastValue is an alias of the highest single flag, UltraTimeSpanEditor.
			/// </summary>
			LastValue = UltraTimeSpanEditor,

			/// <summary>
			/// All sets the low 16 bits, which are exactly the 16 single-bit members from 0x0001 to
			/// 0x8000.
			/// </summary>
			All = 0x0000FFFF,
		}

		// NOTE: When changing this enum make sure you update the table below!
		// It is used when mapping role names to enums and for other things
		//
		internal enum Role
		{
			/// <summary>
			/// Members are numbered from 0 in this order, which is also the order of the entries in
			/// ROLES. GetSortedRoleNamesForCaching places each name at the member's integer, and
			/// ComponentRole.GetRole is queried with that same integer.
			/// </summary>
			UltraCalculatorDropDown,
			UltraCalculator,
			UltraCalculatorButtonBase,
			UltraCalculatorButton,
			UltraCalculatorButtonNumeric,
			UltraCalculatorButtonAction,
			UltraCalculatorButtonOperator,
			UltraCalculatorButtonImmediateAction,
			UltraCalculatorButtonImmediateThenPendingCalculations,
			UltraCalculatorButtonPendingCalculations,
			UltraCalculatorEditArea,
			UltraCalculatorDropDownHost,
			UltraCalculatorDropDownHostOkButton,
			UltraCalculatorDropDownHostCancelButton,
			UltraCheckEditor,
			UltraColorPicker,
			UltraComboEditor,
			UltraCurrencyEditor,
			UltraDateTimeEditor,
			UltraFontNameEditor,
			UltraNumericEditor,
			UltraOptionSet,
			UltraPictureBox,
			UltraTextEditor,
			UltraTimeZoneEditor,
			UltraTrackBar,
			UltraTimeSpanEditor,
		}

		// This is the number of items for each entry in the large table below!
		// It is used when mapping role names to enums and for other things
		//
		internal const int ROLES_STEP = 6;
		/// <summary>
		/// Offsets of the fields within one ROLES entry: entry k starts at k * ROLES_STEP. For
		/// example, the name of the third entry (UltraCalculatorButtonBase, k = 2) is at 2 * 6 + 1
		/// = 13.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_ASSOCIATED_COMPONENTS = 3;
		internal const int ROLES_SUPPORTED_PROPERTIES = 4;
		internal const int ROLES_STATES = 5;

		#endregion

		#region Roles
		// This is the number of items for each entry in the components and custom properties tables.
		private const int STEP = 8;

		/// <summary>
		/// Flat table of role entries, six objects each: Role value, role name, base role,
		/// associated ComponentType, SupportedRoleProperties and RoleState. The base role is either
		/// a name given as a string or a Role value that GetRolesHelper turns into that role's
		/// name, so a role can build on another role in this table, as UltraCalculatorButtonNumeric
		/// does with UltraCalculatorButton. Code reads the table only through casts at fixed
		/// offsets, so each field must have exactly the type its offset expects.
		/// </summary>
		private static object[] ROLES = 
        {
            // NOTE:
            // This array should match the Roles enum entries above.
            // If you add/remove entries, then the ROLES_STEP need to be modified above!

            // UltraCalculatorDropDown
            Role.UltraCalculatorDropDown, 
            "UltraCalculatorDropDown", 
            "EditorControl", 
            ComponentType.UltraCalculatorDropDown, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal, 
            
            // UltraCalculator
            Role.UltraCalculator, 
            "UltraCalculator", 
            "ControlArea", 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.Appearance, 
            RoleState.Normal, 
            
            // UltraCalculatorButtonBase
            Role.UltraCalculatorButtonBase, 
            "UltraCalculatorButtonBase", 
            "Button", 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorButton
            Role.UltraCalculatorButton, 
            "UltraCalculatorButton", 
            Role.UltraCalculatorButtonBase, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorButtonNumeric
            Role.UltraCalculatorButtonNumeric, 
            "UltraCalculatorButtonNumeric", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 

            // UltraCalculatorButtonAction
            Role.UltraCalculatorButtonAction, 
            "UltraCalculatorButtonAction", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 

            // UltraCalculatorButtonOperator
            Role.UltraCalculatorButtonOperator, 
            "UltraCalculatorButtonOperator", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorButtonImmediateAction
            Role.UltraCalculatorButtonImmediateAction, 
            "UltraCalculatorButtonImmediateAction", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorButtonImmediateThenPendingCalculations
            Role.UltraCalculatorButtonImmediateThenPendingCalculations, 
            "UltraCalculatorButtonImmediateThenPendingCalculations", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorButtonPendingCalculations
            Role.UltraCalculatorButtonPendingCalculations, 
            "UltraCalculatorButtonPendingCalculations", 
            Role.UltraCalculatorButton, 
            ComponentType.UltraCalculator, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorEditArea
            Role.UltraCalculatorEditArea, 
            "UltraCalculatorEditArea", 
            "EditorControl", 
            ComponentType.UltraCalculator, 
			SupportedRoleProperties.Appearance, 
            RoleState.Normal, 
            
            // UltraCalculatorDropDownHost
            Role.UltraCalculatorDropDownHost, 
            "UltraCalculatorDropDownHost", 
            "ControlArea", 
            ComponentType.UltraCalculatorDropDownHost, 
            SupportedRoleProperties.Appearance, 
            RoleState.Normal, 
            
            // UltraCalculatorDropDownHostOkButton
            Role.UltraCalculatorDropDownHostOkButton, 
            "UltraCalculatorDropDownHostOkButton", 
            Role.UltraCalculatorButtonBase, 
            ComponentType.UltraCalculatorDropDownHost, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCalculatorDropDownHostCancelButton
            Role.UltraCalculatorDropDownHostCancelButton, 
            "UltraCalculatorDropDownHostCancelButton", 
            Role.UltraCalculatorButtonBase, 
            ComponentType.UltraCalculatorDropDownHost, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, 
            
            // UltraCheckEditor
            Role.UltraCheckEditor, 
            "UltraCheckEditor", 
            "EditorControl", 
            ComponentType.UltraCheckEditor, 
			SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal, 
            
            // UltraColorPicker
            Role.UltraColorPicker, 
            "UltraColorPicker", 
            "EditorControl", 
            ComponentType.UltraColorPicker, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraComboEditor
            Role.UltraComboEditor, 
            "UltraComboEditor", 
            "EditorControl", 
            ComponentType.UltraComboEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraCurrencyEditor
            Role.UltraCurrencyEditor, 
            "UltraCurrencyEditor", 
            "EditorControl", 
            ComponentType.UltraCurrencyEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraDateTimeEditor
            Role.UltraDateTimeEditor, 
            "UltraDateTimeEditor", 
            "EditorControl", 
            ComponentType.UltraDateTimeEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraFontNameEditor
            Role.UltraFontNameEditor, 
            "UltraFontNameEditor", 
            "EditorControl", 
            ComponentType.UltraFontNameEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraNumericEditor
            Role.UltraNumericEditor, 
            "UltraNumericEditor", 
            "EditorControl", 
            ComponentType.UltraNumericEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraOptionSet
            Role.UltraOptionSet, 
            "UltraOptionSet", 
            "EditorControl", 
            ComponentType.UltraOptionSet, 
			SupportedRoleProperties.Appearance, 
            RoleState.Normal, 

            // UltraPictureBox
            Role.UltraPictureBox, 
            "UltraPictureBox", 
            "EditorControl", 
            ComponentType.UltraPictureBox, 
			SupportedRoleProperties.Appearance,
            RoleState.Normal, 
            
            // UltraTextEditor
            Role.UltraTextEditor, 
            "UltraTextEditor", 
            "EditorControl", 
            ComponentType.UltraTextEditor, 
            SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
			RoleState.Normal | RoleState.HotTracked,

            // UltraTimeZoneEditor
            Role.UltraTimeZoneEditor, 
            "UltraTimeZoneEditor", 
            "EditorControl", 
            ComponentType.UltraTimeZoneEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
            
            // UltraTrackBar
            Role.UltraTrackBar, 
            "UltraTrackBar", 
            "EditorControl", 
            ComponentType.UltraTrackBar, 
            SupportedRoleProperties.ButtonStyle, 
            RoleState.Normal,

            // UltraTimeSpanEditor
            Role.UltraTimeSpanEditor, 
            "UltraTimeSpanEditor", 
            "EditorControl", 
            ComponentType.UltraTimeSpanEditor, 
			SupportedRoleProperties.Appearance | SupportedRoleProperties.ButtonStyle,
            RoleState.Normal | RoleState.HotTracked,
        };

		/// <summary>
		/// Concatenates two string arrays, with arr1's items first. Example: {"a"} and {"b","c"}
		/// give {"a","b","c"}. When either array is null or empty, the other one is returned as it
		/// is rather than copied, and if both are null the result is null.
		/// </summary>
		internal static string[] Combine(string[] arr1, string[] arr2)
		{
			if (arr1 == null || arr1.Length == 0)
				return arr2;
			if (arr2 == null || arr2.Length == 0)
				return arr1;

			// Both arrays are non-empty here, so the result is always a new array; dest keeps
			// counting across both loops, so arr2 starts right after arr1.
			string[] arr3 = new string[arr1.Length + arr2.Length];

			int dest = 0;
			for (int i = 0; i < arr1.Length; i++)
				arr3[dest++] = arr1[i];

			for (int i = 0; i < arr2.Length; i++)
				arr3[dest++] = arr2[i];

			return arr3;
		}
		#endregion Roles

		#region Components
		// This is the number of items for each entry in the large table below!
		// Please try to keep this value as small as possible.
		private const int COMPONENTS_STEP = 8;

		/// <summary>
		/// Flat table of component entries, eight objects each: ComponentType flag, name, control
		/// type, editor type (null where a control has no editor), useScrollbars, useToolTips,
		/// SupportedComponentProperties and main Role. Entries are found by position, not by
		/// search: GetIndex turns a flag into its bit number and the accessors read entry bit *
		/// STEP, so entry k must belong to flag 1 &lt;&lt; k. For instance, UltraCalculator is
		/// 0x1000, bit 12, and is the thirteenth entry. The accessors index with STEP, which has
		/// the same value as COMPONENTS_STEP.
		/// </summary>
		private static object[] COMPONENTS = 
		{
			// NOTE:
			//  This array should match the ComponentType enum above!
			// If you add/remove entries, then the COMPONENTS_STEP needs to be modified above!  

			// UltraCalculatorDropDown
			ComponentType.UltraCalculatorDropDown,
			"UltraCalculatorDropDown",
			typeof( UltraCalculatorDropDown ),
			typeof( CalcDropDownEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
            Role.UltraCalculatorDropDown,
			
			// UltraCheckEditor
			ComponentType.UltraCheckEditor,
			"UltraCheckEditor",
			typeof( UltraCheckEditor ),
			typeof( CheckEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo, 
            Role.UltraCheckEditor,
			
			// UltraColorPicker
			ComponentType.UltraColorPicker,
			"UltraColorPicker",
			typeof( UltraColorPicker ),
			typeof( ColorPickerEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraColorPicker,

			// UltraComboEditor
			ComponentType.UltraComboEditor,
			"UltraComboEditor",
			typeof( UltraComboEditor ),
			typeof( EditorWithCombo ),
			true, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraComboEditor,

			// UltraCurrencyEditor
			ComponentType.UltraCurrencyEditor,
			"UltraCurrencyEditor",
			typeof( UltraCurrencyEditor ),
			typeof( EditorWithMask ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraCurrencyEditor,

			// UltraDateTimeEditor
			ComponentType.UltraDateTimeEditor,
			"UltraDateTimeEditor",
			typeof( UltraDateTimeEditor ),
			typeof( DateTimeEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraDateTimeEditor,

			// UltraFontNameEditor
			ComponentType.UltraFontNameEditor,
			"UltraFontNameEditor",
			typeof( UltraFontNameEditor ),
			typeof( FontNameEditor ),
			true, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraFontNameEditor,

			// UltraNumericEditor
			ComponentType.UltraNumericEditor,
			"UltraNumericEditor",
			typeof( UltraNumericEditor ),
			typeof( EditorWithMask ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraNumericEditor,

			// UltraOptionSet
			ComponentType.UltraOptionSet,
			"UltraOptionSet",
			typeof( UltraOptionSet ),
			typeof( OptionSetEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.RadioButtonGlyphInfo, 
            Role.UltraOptionSet,

			// UltraPictureBox
			ComponentType.UltraPictureBox,
			"UltraPictureBox",
			typeof( UltraPictureBox ),
			typeof( EmbeddableImageRenderer ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle,
			Role.UltraPictureBox,

			// UltraTextEditor
			ComponentType.UltraTextEditor,
			"UltraTextEditor",
			typeof( UltraTextEditor ),
			typeof( EditorWithText ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraTextEditor,

			// UltraTimeZoneEditor
			ComponentType.UltraTimeZoneEditor,
			"UltraTimeZoneEditor",
			typeof( UltraTimeZoneEditor ),
			typeof( TimeZoneEditor ),
			true, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraTimeZoneEditor,

			// UltraCalculator
			ComponentType.UltraCalculator,
			"UltraCalculator",
			typeof( UltraCalculator ),
			// UltraCalculator does not use an editor.
			null,
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle, 
            Role.UltraCalculator,

			// UltraCalculatorDropDownHost
			ComponentType.UltraCalculatorDropDownHost,
			"UltraCalculatorDropDownHost",
			typeof( CalcDropDownHost ),
			// UltraCalculatorDropDownHost does not use an editor.
			null,
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle,
            Role.UltraCalculatorDropDownHost,
			
			// UltraTrackBar
			ComponentType.UltraTrackBar,
			"UltraTrackBar",
			typeof( UltraTrackBar ),
			typeof( TrackBarEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle, 
			Role.UltraTrackBar,

			// UltraTimeSpanEditor
			ComponentType.UltraTimeSpanEditor,
			"UltraTimeSpanEditor",
			typeof( UltraTimeSpanEditor ),
			typeof( TimeSpanEditor ),
			false, //useScrollbars
			false, //useToolTips
			SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo,
			Role.UltraTimeSpanEditor
		};
		#endregion Components

		#region RoleStateNames
		/// <summary>
		/// Finds a role's name by scanning the entry starts of ROLES and comparing each entry's
		/// Role field. Returns null when no entry holds the value, for example an integer cast to
		/// Role that lies outside the enum.
		/// </summary>
		internal static string GetRoleName(Role eRole)
		{
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				if ((Role)ROLES[i] == eRole)
					return (String)ROLES[i + ROLES_ROLE_NAME];
			}

			return null;
		}
		#endregion RoleStateNames

		#region Custom Properties

		// This contains the custom property names, each at the index of the associated CachedROleProperty
		// enum value.
		//
		private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// Builds the name list on the first call and reuses it afterwards. The table from
		/// GetCustomPropertiesInfo is read in STEP-sized entries, and entry k's name goes to slot
		/// k. With the two entries there, i takes 0 and 8, and the result has length 16 / 8 = 2.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			if (cachedCustomPropertyNames != null)
				return cachedCustomPropertyNames;

			object[] info = GetCustomPropertiesInfo();
			string[] names = new string[info.Length / STEP];
			for (int i = 0; i < info.Length; i += STEP)
			{
				string name = (string)info[i];
				names[i / STEP] = name;
			}
			// The assignment stores the array in the static field and returns it in one step, so
			// later calls take the early return above.
			return cachedCustomPropertyNames = names;
		}

		/// <summary>
		/// Uses the CachedProperty integer as the slot in the name list, which holds one name per
		/// entry of GetCustomPropertiesInfo. Only ImageTransparentColor (0) and GlyphStyle (1) have
		/// a slot there.
		/// </summary>
		internal static string GetCustomPropertyName( CachedProperty prop )
		{
			string[] names = GetCustomPropertyNames();

			return names[(int)prop];
		}

		/// <summary>
		/// Returns a newly built table on every call, with eight objects per property: name, value
		/// type, default value, AppStylePropertyConverter, ValueConstraint, ComponentType flags of
		/// the components that use it, SR resource key for the description, and an Attribute array
		/// or null. The entry order must match CachedProperty, because GetCustomPropertyName
		/// indexes the names by that enum.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			object[] info = new object[]
			{
				// ImageTransparentColor
				"ImageTransparentColor",											// Name: In the enum, this can be seperated with '_' to indicate assemblies
				typeof( System.Drawing.Color ),										// Type of Value. This can be null if value is meaningless.
				System.Drawing.Color.Empty,											// DefaultValue
				null,																// Special Type Converter
				null,																// Value Constraint
				(StyleUtils.ComponentType.UltraTextEditor |							// ComponentType - all componets that use this property combine with a '|'
					StyleUtils.ComponentType.UltraOptionSet |
					StyleUtils.ComponentType.UltraTimeZoneEditor |
					StyleUtils.ComponentType.UltraCurrencyEditor |
					StyleUtils.ComponentType.UltraFontNameEditor |
					StyleUtils.ComponentType.UltraColorPicker |
					StyleUtils.ComponentType.UltraPictureBox |
					StyleUtils.ComponentType.UltraNumericEditor |
					StyleUtils.ComponentType.UltraCheckEditor | 
					StyleUtils.ComponentType.UltraCalculatorDropDown | 
					StyleUtils.ComponentType.UltraComboEditor | 
					StyleUtils.ComponentType.UltraCalculatorDropDownHost | 
					StyleUtils.ComponentType.UltraDateTimeEditor |
					StyleUtils.ComponentType.UltraTrackBar |
					StyleUtils.ComponentType.UltraTimeSpanEditor
				),
				"LD_UltraTextEditor_P_ImageTransparentColor",						// Description. This should be a key in SR
				null,																// Custom Attributes. These will override our default attributes located in TypeDescriptorBase.
				// GlyphStyle
				"GlyphStyle",														// Name: In the enum, this can be seperated with '_' to indicate assemblies
				typeof(GlyphStyle),													// Type of Value. This can be null if value is meaningless.
				GlyphStyle.Default,													// DefaultValue
				null,																// Special Type Converter
				null,																// Value Constraint
				(StyleUtils.ComponentType.UltraCheckEditor | 						// ComponentType - all componets that use this property combine with a '|'
					StyleUtils.ComponentType.UltraOptionSet),		
				"LD_UltraOptionSet_P_GlyphStyle",									// Description. This should be a key in SR
				new Attribute[]														// Custom Attributes. These will override our default attributes located in TypeDescriptorBase.
				{ 
					// The GlyphStyle property is obsolete
					new System.ObsoleteAttribute( "The GlyphStyle property has been replaced by the GlyphInfo property."),
	
					new System.ComponentModel.BrowsableAttribute( false )
				}  
			};

            return info;
        }

		/// <summary>
		/// Returns the custom properties used at design-time by the specified component.
		/// </summary>		
        internal static AppStyleProperty[] GetCustomProperties( StyleUtils.ComponentType component )
        {
            object[] info = GetCustomPropertiesInfo();
			ArrayList properties = new ArrayList();

            // Reads the table entry by entry and uses an entry when its component flags share at
            // least one bit with the requested ones. Passing ComponentType.All therefore returns
            // every property, while a single flag returns only the properties listing that
            // component. Example: UltraCheckEditor gets both ImageTransparentColor and GlyphStyle,
            // while UltraTextEditor gets only ImageTransparentColor.
            for (int i = 0; i < info.Length; i += STEP)
            {
                ComponentType componentType = (ComponentType)info[5 + i];
				if ( (component & componentType) != 0 )
                {
                    string name = (string)info[0 + i];
                    Type type = (Type)info[1 + i];
                    object val = info[2 + i];
                    AppStylePropertyConverter convert = (AppStylePropertyConverter)info[3 + i];
                    ValueConstraint constraint = (ValueConstraint)info[4 + i];
                    // The attribute field is cast to Attribute[] and passed to
                    // AttributeCollection; for GlyphStyle this carries the Obsolete and
                    // Browsable(false) attributes into the property.
                    AppStyleProperty prop = new AppStyleProperty(name, type, convert, new AttributeCollection((Attribute[])info[i + 7]));
                    prop.DefaultValue = val;
                    prop.Constraint = constraint;
                    string desc = (string)info[6 + i];
                    // The description field is a resource key, not display text, so it is resolved
                    // through SR.GetString; a null or empty key leaves Description unset.
                    if (desc != null && desc.Length > 0)
                    {
                        prop.Description = Shared.SR.GetString(desc);
                    }
                    properties.Add(prop);
                }
            }

            // Returns an empty array, not null, when no entry matches.
            return (AppStyleProperty[])properties.ToArray(typeof(AppStyleProperty));
		}
		#endregion Custom Properties

		#region Public Helpers
		/// <summary>
		/// Asks GetRolesHelper for names only, so its role definition output comes back null and is
		/// ignored.
		/// </summary>
		internal static string[] GetRoleNames(ComponentType matchComponent)
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;

			GetRolesHelper(out roleNames, out roleDefs, matchComponent, true, false);

			return roleNames;
		}

		/// <summary>
		/// Asks GetRolesHelper for definitions only, so no name list is built.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions(ComponentType matchComponent)
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;

			GetRolesHelper(out roleNames, out roleDefs, matchComponent, false, true);

			return roleDefs;
		}


		/// <summary>
		/// Maps each Role to its name at the same position; a value with no ROLES entry gives null
		/// in that slot. Example: {UltraCheckEditor, UltraTrackBar} gives {"UltraCheckEditor",
		/// "UltraTrackBar"}.
		/// </summary>
		internal static string[] GetRoleNames(Role[] roles)
		{
			string[] names = new string[roles.Length];
			for (int i = 0; i < roles.Length; i++)
				names[i] = GetRoleName(roles[i]);

			return names;
		}

		/// <summary>
		/// Internal helper to get list of role names to use for caching.  
		/// </summary>
		/// <returns></returns>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// The result has one slot per ROLES entry (27 entries, one for each Role member). Each
			// name is placed at its Role's integer rather than at its table position, so the array
			// is ordered by the enum.
			string[] cachedRoleNames = new string[ROLES.Length / ROLES_STEP];
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				Role eRole = (Role)ROLES[i];
				string roleName = (String)ROLES[i + ROLES_ROLE_NAME];

				int index = (int)eRole;
				// A Role integer that falls outside the array triggers the assert in debug builds
				// and is then skipped, leaving that name out.
				if (index < 0 || index >= cachedRoleNames.Length)
				{
					Debug.Assert(false, "This means its cached at the wrong spot!");
					continue;
				}

				// With a duplicate Role only the first entry's name is kept; later ones trigger
				// the assert and are dropped.
				Debug.Assert(cachedRoleNames[index] == null, "This means two entries have the same index.");
				if (cachedRoleNames[index] == null)
					cachedRoleNames[index] = roleName;
			}

			return cachedRoleNames;
		}

		/// <summary>
		/// Scans every ROLES entry once and keeps, in table order, those whose associated
		/// components share a bit with matchComponent. The two flags choose which outputs are
		/// built, and an output not asked for comes back null rather than empty. Example:
		/// matchComponent UltraCalculatorDropDownHost yields UltraCalculatorDropDownHost,
		/// UltraCalculatorDropDownHostOkButton and UltraCalculatorDropDownHostCancelButton.
		/// </summary>
		internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, ComponentType matchComponent, bool getRoleNames, bool getRoleDefs)
		{
			ArrayList results = getRoleDefs ? new ArrayList() : null;
			ArrayList names = getRoleNames ? new ArrayList() : null;

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				ComponentType component = (ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS];
				if ((matchComponent & component) != 0)
				{
					Role eRole = (Role)ROLES[i + ROLES_ROLE_ENUM];
					string roleName = (String)ROLES[i + ROLES_ROLE_NAME];
					object baseRoleName = ROLES[i + ROLES_BASE_ROLE_NAME];							
					// A base role stored as a Role value is converted to its name through
					// GetRoleName, so UltraCalculatorButtonNumeric gets "UltraCalculatorButton"; a
					// base role stored as a string, such as "ControlArea", is used as is.
					string baseRole = baseRoleName is Role ? GetRoleName((Role)baseRoleName) : (string)ROLES[i + ROLES_BASE_ROLE_NAME];
					RoleState state = (RoleState)ROLES[i + ROLES_STATES];
					SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPERTIES];

					if ( getRoleDefs)
					{
						UIRoleDefinition role = new UIRoleDefinition(roleName, baseRole, state, supportedProps);
						results.Add(role);
					}
					if ( getRoleNames )
						names.Add( roleName );
				}
			}

			// ToArray with an element type yields a typed array that can be cast directly; the
			// output stays null when its list was not created.
			roleDefs = results != null ? (UIRoleDefinition[])results.ToArray(typeof(UIRoleDefinition)) : null;
			roleNames = names != null ? (string[])names.ToArray(typeof(string)) : null;
		}
		#endregion Public Helpers

		#region Component Helpers
		/// <summary>
		/// Returns the position of the lowest set bit, counting from 0, which is the entry number
		/// in COMPONENTS. Example: UltraComboEditor is 0x8, bit 3 is the first set bit, so the
		/// result is 3 and its entry starts at 3 * STEP = 24. A combination of flags yields its
		/// lowest member's position.
		/// </summary>
		internal static int GetIndex( ComponentType componentType )
		{
			// NOTE:
			// currently this expects a component type and NOT a combination of types!

			int value = (int)componentType;

			for (int i = 0; i < 32; i++)
			{
				if (((value >> i) & 0x01) != 0)
					return i;
			}

			// A zero value has no set bit and gives 32; 32 * STEP lies past the 128 objects of
			// COMPONENTS, so the accessors below throw IndexOutOfRangeException for it.
			return 32;
		}

		internal static void DebugComponents(ComponentType componentType)
		{
		}
		
		/// <summary>
		/// Reads field 1, the name, of the component's entry. Like the other accessors below, it
		/// jumps straight to GetIndex(componentType) * STEP and adds the field's offset.
		/// </summary>
		internal static string GetComponentName( ComponentType componentType )
		{
			DebugComponents( componentType );

			return (string)COMPONENTS[ GetIndex( componentType ) * STEP + 1];
		}

		internal static Type GetComponentType( ComponentType componentType )
		{
			DebugComponents( componentType );
			return (Type)COMPONENTS[ GetIndex( componentType ) * STEP + 2];
		}

		/// <summary>
		/// Field 7 holds the component's main Role, for example Role.UltraComboEditor for
		/// UltraComboEditor.
		/// </summary>
		internal static Role GetMainRole( ComponentType componentType )
		{
			DebugComponents( componentType );
			return ( Role )COMPONENTS[ GetIndex( componentType ) * STEP + 7 ];
		}

		/// <summary>
		/// Returns null when the control's ComponentRole is missing or is not a
		/// WinEditorsControlRole. Otherwise it maps that role's ComponentType to its main Role and
		/// asks the ComponentRole for the matching UIRole.
		/// </summary>
		internal static UIRole GetMainRole( UltraControlBase ultraCtrl )
		{
			WinEditorsControlRole componentRole = ultraCtrl.ComponentRole as WinEditorsControlRole;

			if ( componentRole == null )
				return null;

			return GetRole( componentRole, GetMainRole( componentRole.ComponentType ) );
		}

		/// <summary>
		/// Field 3 is the editor type; it is null for UltraCalculator and
		/// UltraCalculatorDropDownHost, which have no editor.
		/// </summary>
		internal static Type GetComponentEditorType( ComponentType componentType )
		{
			DebugComponents( componentType );
			return (Type)COMPONENTS[GetIndex(componentType) * STEP + 3];
		}

		/// <summary>
		/// Field 4 is true only for UltraComboEditor, UltraFontNameEditor and UltraTimeZoneEditor.
		/// </summary>
		internal static bool UseScrollbars( ComponentType componentType)
		{
			DebugComponents( componentType );
			return (bool)COMPONENTS[ GetIndex( componentType ) * STEP + 4];
		}

		/// <summary>
		/// Field 5 holds false in every entry of the table.
		/// </summary>
		internal static bool UseToolTips( ComponentType componentType)
		{
			DebugComponents( componentType );
			return (bool)COMPONENTS[ GetIndex( componentType ) * STEP + 5];
		}

		/// <summary>
		/// Field 6 holds the SupportedComponentProperties flags of the entry.
		/// </summary>
		internal static SupportedComponentProperties GetSupportedProperties( ComponentType componentType)
		{
			DebugComponents( componentType );
			return (SupportedComponentProperties)COMPONENTS[ GetIndex( componentType ) * STEP + 6];
		}		
		#endregion Component Helpers
		
		#region App Styling
		/// <summary>
		/// Maps a ViewStyle to its matching button style; Standard, and any value without a case
		/// here, give UIElementButtonStyle.Default.
		/// </summary>
		internal static UIElementButtonStyle ViewStyleToButtonStyle( ViewStyle viewStyle )
		{
			UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

			switch( viewStyle )
			{
				case ViewStyle.Office2007:
					buttonStyle = UIElementButtonStyle.Office2007RibbonButton;
					break;
				case ViewStyle.VisualStudio2005	:
					buttonStyle = UIElementButtonStyle.VisualStudio2005Button;
					break;
				case ViewStyle.Standard:
					buttonStyle = UIElementButtonStyle.Default;
					break;
				case ViewStyle.Office2010:
					buttonStyle = UIElementButtonStyle.Office2010Button;
					break;
			}

			return buttonStyle;
		}

        /// <summary>
        /// Returns the resolution order to be used by a control, based on its component type and application styling settings. .
        /// </summary>
        /// <param name="ultraCtrl">The <see cref="UltraControlBase"/> for which to return the resolution order.</param>
        /// <returns>The <see cref="ResolutionOrderInfo"/> to use for this control.</returns>
        internal static ResolutionOrderInfo GetResolutionOrder(UltraControlBase ultraCtrl)
        {
			// The ComponentRole may be null and is passed to the static
			// ComponentRole.GetResolutionOrderInfo without a check.
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			return ComponentRole.GetResolutionOrderInfo( componentRole );
        }

		/// <summary>
		/// Reads UseControlInfo from the resolution order computed for the control.
		/// </summary>
		internal static bool UseControlInfo( UltraControlBase ultraCtrl )
		{
			return ( GetResolutionOrder( ultraCtrl ) ).UseControlInfo;
		}

        /// <summary>
        /// Returns the <see cref="ComponentRole"/> used by the specified <see cref="UltraControlBase"/> control. This may be null.
        /// </summary>
        /// <param name="ultraCtrl">The <see cref="UltraControlBase"/> to evaluate.</param>
		/// <returns>The <see cref="ComponentRole"/> of the control.</returns>
		internal static ComponentRole GetComponentRole( UltraControlBase ultraCtrl )
		{
			return ultraCtrl.ComponentRole;
		}

        /// <summary>
        /// Discards the resolution order that the three-argument overload computes.
        /// </summary>
        internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role )
        {
            ResolutionOrderInfo resOrder;
            return GetRole(ultraCtrl, role, out resOrder);
        }

		/// <summary>
		/// Roles are stored in the ComponentRole by the Role's integer, the same numbering the
		/// ROLES table follows; a null ComponentRole gives null.
		/// </summary>
		internal static UIRole GetRole( ComponentRole componentRole, Role role )
		{
			if ( componentRole == null )
				return null;

			return componentRole.GetRole( (int)role );
		}

        internal static UIRole GetRole(UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder)
        {
			return GetRole( GetComponentRole( ultraCtrl ), role, out resOrder);
        }

		/// <summary>
		/// resOrder is assigned before the null check, so the out parameter is set on every path;
		/// when componentRole is null, the returned UIRole is also null.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role, out ResolutionOrderInfo resOrder)
		{
			resOrder = ComponentRole.GetResolutionOrderInfo(componentRole);
			if (componentRole == null)
				return null;

			return componentRole.GetRole((int)role);
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			return StyleUtils.GetResolvedButtonStyle( componentRole, GetRole( componentRole, eRole ), controlVal, resolveVal );
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			return StyleUtils.GetResolvedButtonStyle( componentRole, role, controlVal, resolveVal );
		}

		/// <summary>
		/// Gathers the inputs for StyleUtilities.CalculateResolvedValue: the ComponentRole's
		/// resolution order (0 when there is none), the role's button style, the control's own
		/// value, Default as the value meaning unset, and the fallback resolveVal. The
		/// UltraControlBase overloads above only look up the ComponentRole and, for a Role, the
		/// UIRole, and then end here.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle( ComponentRole componentRole, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(
				 componentRole != null ? componentRole.ResolutionOrder : 0,
				 GetRoleButtonStyle( componentRole, role ),
				 controlVal,
				 UIElementButtonStyle.Default,
				 resolveVal );
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			return StyleUtils.GetResolvedBorderStyle( componentRole, GetRole( componentRole, eRole ), controlVal, resolveVal );
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			return StyleUtils.GetResolvedBorderStyle( componentRole, role, controlVal, resolveVal );
		}

		/// <summary>
		/// Follows the same pattern as the button style version, using the role's BorderStyle as
		/// the style value and UIElementBorderStyle.Default as the unset value.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle( ComponentRole componentRole, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(
				componentRole != null ? componentRole.ResolutionOrder : 0,
				GetRoleBorderStyle( componentRole, role ),
				controlVal,
				UIElementBorderStyle.Default,
				resolveVal );
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, Role eRole )
		{
			return StyleUtils.GetRoleBorderStyle( GetComponentRole( ultraCtrl ), eRole );
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, Role eRole )
		{
			return StyleUtils.GetRoleBorderStyle( componentRole, StyleUtils.GetRole( componentRole, eRole ) );
		}

		/// <summary>
		/// A null role, which GetRole returns for a control without a ComponentRole, yields
		/// Default, the same value as an unset style.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, UIRole role )
		{
			// If role is null then return default value used
			if ( role == null )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, Role eRole )
		{
			return StyleUtils.GetRoleButtonStyle( GetComponentRole( ultraCtrl ), eRole );
		}

		/// <summary>
		/// Unlike BorderStyle, the button style is read through GetButtonStyle with the
		/// ComponentRole passed in.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, Role eRole )
		{
			UIRole role = StyleUtils.GetRole( componentRole, eRole );

			// If role is null then return default value used
			if ( role == null )
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle( componentRole );
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, UIRole role )
		{
			// If role is null then return default value used
			if ( role == null )
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle( componentRole );
		}

		/// <summary>
		/// Reads the cached value stored under the CachedProperty's integer. Without a
		/// ComponentRole, val is null and the result is false, so callers see the value as not
		/// cached.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraControlBase ultraCtrl, CachedProperty prop, out object val )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if ( componentRole != null  )
				return componentRole.GetCachedProperty( (int)prop, out val );
			else
			{
				val = null;
				return false;
			}
		}

		/// <summary>
		/// Gets the role's border style and caches it together with the control value, using
		/// Default as the unset value; CacheButtonStylePropertyValue below does the same for button
		/// styles.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle baseVal = GetRoleBorderStyle( ultraCtrl, role );

			return CachePropertyValue( ultraCtrl, prop, baseVal, controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle styleVal = GetRoleButtonStyle( ultraCtrl, role );

			return CachePropertyValue( ultraCtrl, prop, styleVal, controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		/// <summary>
		/// With a ComponentRole, the value is resolved and stored in prop's slot by
		/// ComponentRole.CachePropertyValue. Without one, nothing is cached, styleValue is not
		/// used, and the result comes from ResolveValueHelper using only the control value.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if (componentRole != null)
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			else
				return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// Returns resolveVal when val equals defVal (two nulls count as equal) and otherwise
		/// returns val. The first test compares defVal and resolveVal as object references, not
		/// through Equals. Example: val Default, defVal Default and resolveVal Office2010Button
		/// give Office2010Button, while val VisualStudio2005Button is returned unchanged.
		/// </summary>
		private static object ResolveValueHelper( object val, object defVal, object resolveVal )
		{
			// If default value we used and default value specified then use the resolvedValue
			if ( ( defVal != resolveVal ) 
                && (val == null ? defVal == null : val.Equals(defVal )))
				return resolveVal;

			return val;
		}

		/// <summary>
		/// Works like the overload above, except that the style value is looked up here. The two
		/// glyph info properties come straight from the ComponentRole, and every other property is
		/// fetched by its custom property name.
		/// </summary>
		internal static object CachePropertyValue(UltraControlBase ultraCtrl, CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if (componentRole != null)
			{
				object styleValue = null;
				if ( prop == CachedProperty.CheckBoxGlyphInfo )
				{
					styleValue = componentRole.CheckBoxGlyphInfo;
				}
				else if (prop == CachedProperty.RadioButtonGlyphInfo)
				{
						styleValue = componentRole.RadioButtonGlyphInfo;
				}
				else
				{
					// The name comes from GetCustomPropertiesInfo through the enum's integer;
					// HasProperty leaves styleValue null when the style does not set that
					// property.
					string propName = GetCustomPropertyName( prop );
					if (propName != null && componentRole.HasProperty( propName ) )
					{
						styleValue = componentRole.GetProperty(propName);
					}
				}

				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			}
			else
			{
				return ResolveValueHelper( controlVal, defVal, resolveVal );
			}
		}

		/// <summary>
		/// Resolves the appearance of the specified <see cref="UIRole"/> for the specified state, if the role is not null.
		/// </summary>
		/// <param name="role">The role whose appearance is resolved</param>
		/// <param name="state">The current role state</param>
		/// <param name="appData">The appearance data to resolve into</param>
		/// <param name="flags">The appearance properties still to resolve</param>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// A null role leaves appData and flags untouched.
			if ( role != null )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

        /// <summary>
        /// Returns true if the specified role has appearance related information, false otherwise.
        /// </summary>
        /// <remarks>
        /// If the role is null this method will also return false.
        /// </remarks>
        /// <param name="role">Role to query.</param>
        /// <param name="state">Current role state.</param>
        /// <returns>True if the specified role has appearance related information, false otherwise.</returns>
        internal static bool HasAppearance( UIRole role, RoleState state )
        {
            // A null role counts as having no appearance, so the call on the role is made only
            // when one exists.
            return role != null && role.HasAppearance( state );
        }

		/// <summary>
		/// Clears the ComponentRole's cache so that later CachePropertyValue calls compute values
		/// again; a control without a ComponentRole has nothing to clear.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			if ( componentRole != null )
				componentRole.ClearCachedPropertyValues();
		}
		#endregion App Styling

        /// <summary>
        /// Returns true only when the control is non-null and enabled and the current mouse
        /// position lies inside its client rectangle. The check reads Control.MousePosition
        /// directly and needs no mouse event.
        /// </summary>
        internal static bool IsHottracking( Control ctrl )
        {
            if ( ctrl == null || !ctrl.Enabled )
                return false;

            // Control.MousePosition is in screen coordinates, so it is converted to client
            // coordinates before being tested against ClientRectangle.
            Point mouseLoc = ctrl.PointToClient( Control.MousePosition );
            return ctrl.ClientRectangle.Contains( mouseLoc );
        }
	}
}
