/*
 * Keeps three flat lookup tables, read by fixed row widths, that describe this assembly's style
 * roles, its controls and its custom style properties, and turns them into role names, role
 * definitions and property definitions. A ComponentType bit position selects a COMPONENTS row, a
 * CachedProperty value selects a custom property entry, and a Role value selects what a
 * ComponentRole returns, so those enums and the table rows must stay in step. The control-facing
 * helpers reach the control's ComponentRole and find a UIRole. They then merge the role's value
 * with the control's own value and a default, in the component role's resolution order, caching
 * some results per CachedProperty slot.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.Printing;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	#region StyleUtils Class

	/// <summary>
	/// Utility class containing code related to UI Styling.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Private so the class is never instantiated; every member is static.
		/// </summary>
		private StyleUtils()
		{
		}

		#region ComponentType

		/// <summary>
		/// Each component gets one bit, and that bit's position is also the component's row in
		/// COMPONENTS, as GetIndex reads it. Those rows run from UltraButton at position 0 to
		/// UltraPopupControlContainer at 13, so a new member needs the next free bit and a row at
		/// the matching place. Flags may be combined for the role and custom property tables, which
		/// test for overlap with a bitwise and.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			None = 0,
			UltraButton = (1 << 0),
			UltraDropDownButton = (1 << 1),
			UltraExpandableGroupBox = (1 << 2),
			UltraFormattedLinkLabel = (1 << 3),
			UltraGroupBox = (1 << 4),
			UltraLabel = (1 << 5),
			UltraPrintPreviewControl = (1 << 6),
			UltraPrintPreviewThumbnail = (1 << 7),
			UltraFormattedTextEditor = (1 << 8),
			UltraPanel = (1 << 9),
			UltraTilePanel = (1 << 10),
			UltraTile = (1 << 11),
			UltraSplitter = (1 << 12),
			UltraPopupControlContainer = (1 << 13),
			
            /// <summary>
            /// LastValue equals the highest component bit, UltraPopupControlContainer. All is 2 to
            /// the 16th, 65536, minus one, which is 65535: bits 0 through 15, covering every
            /// component bit plus two bits no member uses.
            /// </summary>
            LastValue = (1 << 13),
			All = (1 << 16) - 1
		};
		
		#endregion //ComponentType

        #region GetComponentName

        /// <summary>
        /// Column 1 of the component's row holds its name. For UltraLabel, bit 5, that is entry 5 *
        /// 8 + 1 = 41, the string "UltraLabel".
        /// </summary>
        internal static string GetComponentName( ComponentType componentType )
        {
            return (string)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 1];
        }
        #endregion //GetComponentName

		#region GetComponentType

        /// <summary>
        /// Column 2 holds the control's Type, which every row fills with typeof of the control
        /// class.
        /// </summary>
        internal static Type GetComponentType( ComponentType componentType )
        {
            return (Type)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 2];
        }
		#endregion //GetComponentType	

		#region GetMainRole

		/// <summary>
		/// Column 7 holds the role that stands for the whole control. UltraPopupControlContainer
		/// maps to PopupControlContainerDropDownResizeHandle rather than to a role of its own name.
		/// </summary>
		internal static Role GetMainRole( ComponentType componentType )
		{
			return (Role)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 7];
		}
		#endregion //GetMainRole
    
		#region Role
		
		/// <summary>
		/// A member's numeric value is what GetRole passes to ComponentRole.GetRole, and it is also
		/// the slot GetSortedRoleNamesForCaching fills with the member's name, so inserting a
		/// member shifts every later value. ROLES holds one row per member, in the order declared
		/// here.
		/// </summary>
		internal enum Role
		{
			UltraButtonBase,
			UltraButton,
			UltraButtonDefault,
			
			UltraDropDownButton,
			UltraDropDownButtonMainButton,
			UltraDropDownButtonSplitButton,

			UltraExpandableGroupBox,
			
			UltraFormattedLinkLabel,
			
			UltraGroupBox,
			UltraGroupBoxHeader,
			UltraGroupBoxHeaderHorizontal,
			UltraGroupBoxHeaderHorizontalTop,
			UltraGroupBoxHeaderHorizontalBottom,
			UltraGroupBoxHeaderVertical,
			UltraGroupBoxHeaderVerticalLeft,
			UltraGroupBoxHeaderVerticalRight,
			UltraGroupBoxContentArea,
			UltraGroupBoxExpansionIndicator,
			
			UltraLabelBase,
			UltraLabel,
			
			UltraPrintPreviewControlBase,
			UltraPrintPreviewControl,
			UltraPrintPreviewThumbnail,

			PrintPreviewPageArea,
			PrintPreviewPageNumber,
			PrintPreviewPage,
			PrintPreviewPageShadow,
			PrintPreviewPageViewBox,
			PrintPreviewRulerArea,
			PrintPreviewRulerAreaIntersection,
			PrintPreviewRuler,			

			UltraFormattedTextEditor,
			UltraPanel,

			UltraTilePanel,
			UltraTile,
			EmptyTileArea,		
			TileDropArea,	
			TileHeader,	
			TileCloseButton,
			TileStateChangeButton,
			TileStateChangeButtonLarge,
			TileStateChangeButtonNormal,

			UltraSplitter,
			UltraSplitterVertical,
			UltraSplitterHorizontal,
			UltraSplitterButton,
			UltraSplitterButtonDockedLeft,
			UltraSplitterButtonDockedTop,
			UltraSplitterButtonDockedRight,
			UltraSplitterButtonDockedBottom,

            PopupControlContainerDropDownResizeHandle,
        };
		#endregion //Role

        #region ROLES_ and ROLES

        /// <summary>
        /// ROLES is read six entries to a row, and these constants name the column offsets within a
        /// row. Every loop over ROLES starts at 0 and steps by ROLES_STEP, so a row with a missing
        /// or extra entry misreads every row after it.
        /// </summary>
        internal const int ROLES_STEP = 6;
        /// <summary>
        /// Column 2 holds either another Role, naming a base role that has its own row, or a string
        /// naming a base role this table does not list, such as "Base" or "ControlArea".
        /// GetRolesHelper tells the two apart by type.
        /// </summary>
        internal const int ROLES_ROLE_ENUM = 0,
            ROLES_ROLE_NAME = 1,
            ROLES_BASE_ROLE_NAME = 2,
            ROLES_ASSOCIATED_COMPONENTS = 3,
            ROLES_SUPPORTED_PROPERTIES = 4,
            ROLES_STATES = 5;

        // role enum
        // role name
        // base role name
        // supported components flag
        // supported properties flags
        // supported states flag
        private static Object[] ROLES = new Object[]
        {
            // Button
			//
            Role.UltraButtonBase, "UltraButtonBase", "Button", 
                ComponentType.UltraButton|ComponentType.UltraDropDownButton, SupportedRoleProperties.Appearance, RoleState.Normal|RoleState.HotTracked,
            Role.UltraButton, "UltraButton", Role.UltraButtonBase, 
                ComponentType.UltraButton, SupportedRoleProperties.Appearance, RoleState.Normal|RoleState.HotTracked|RoleState.Pressed,
            Role.UltraButtonDefault, "UltraButtonDefault", Role.UltraButton, 
                ComponentType.UltraButton, SupportedRoleProperties.Appearance, RoleState.Normal|RoleState.HotTracked|RoleState.Pressed,
            
            // DropDownButton
            //
            Role.UltraDropDownButton, "UltraDropDownButton", Role.UltraButtonBase, 
                ComponentType.UltraDropDownButton, SupportedRoleProperties.Appearance, RoleState.Normal|RoleState.HotTracked|RoleState.Pressed, 
            Role.UltraDropDownButtonMainButton, "UltraDropDownButtonMainButton", Role.UltraDropDownButton, 
                ComponentType.UltraDropDownButton, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked|RoleState.Pressed, 
            Role.UltraDropDownButtonSplitButton, "UltraDropDownButtonSplitButton", Role.UltraDropDownButton, 
                ComponentType.UltraDropDownButton, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked|RoleState.Pressed, 
            
            // GroupBox
            //
            Role.UltraExpandableGroupBox, "UltraExpandableGroupBox", Role.UltraGroupBox, 
                ComponentType.UltraExpandableGroupBox, SupportedRoleProperties.BorderStyle, RoleState.Normal, 
            
            // FormattedLinkLabel
            //
            Role.UltraFormattedLinkLabel, "UltraFormattedLinkLabel", Role.UltraLabelBase, 
                ComponentType.UltraFormattedLinkLabel, SupportedRoleProperties.BorderStyle, RoleState.Normal, 
            
            // GroupBox
            //
            Role.UltraGroupBox, "UltraGroupBox", "ControlArea", 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.None, RoleState.Normal,
            Role.UltraGroupBoxHeader, "UltraGroupBoxHeader", "Base", 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderHorizontal, "UltraGroupBoxHeaderHorizontal", Role.UltraGroupBoxHeader, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderHorizontalTop, "UltraGroupBoxHeaderHorizontalTop", Role.UltraGroupBoxHeaderHorizontal, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderHorizontalBottom, "UltraGroupBoxHeaderHorizontalBottom", Role.UltraGroupBoxHeaderHorizontal, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderVertical, "UltraGroupBoxHeaderVertical", Role.UltraGroupBoxHeader, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle,
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderVerticalLeft, "UltraGroupBoxHeaderVerticalLeft", Role.UltraGroupBoxHeaderVertical, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxHeaderVerticalRight, "UltraGroupBoxHeaderVerticalRight", Role.UltraGroupBoxHeaderVertical, 
                ComponentType.UltraExpandableGroupBox|ComponentType.UltraGroupBox, SupportedRoleProperties.BorderStyle,
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Expanded,           
            Role.UltraGroupBoxContentArea, "UltraGroupBoxContentArea", "Base", 
                ComponentType.UltraGroupBox, SupportedRoleProperties.None, RoleState.Normal, 
            Role.UltraGroupBoxExpansionIndicator, "UltraGroupBoxExpansionIndicator", "Base", 
                ComponentType.UltraGroupBox, SupportedRoleProperties.Appearance, RoleState.Normal|RoleState.HotTracked, 
            
            // Label
            //
            Role.UltraLabelBase, "UltraLabelBase", "ControlArea", 
                ComponentType.UltraFormattedLinkLabel|ComponentType.UltraLabel, SupportedRoleProperties.BorderStyle, RoleState.Normal, 
            Role.UltraLabel, "UltraLabel", Role.UltraLabelBase, 
                ComponentType.UltraLabel, SupportedRoleProperties.BorderStyle, RoleState.Normal|RoleState.HotTracked, 
                
            // PrintPreview
            //
            Role.UltraPrintPreviewControlBase, "UltraPrintPreviewControlBase", "ControlArea", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal, 
            Role.UltraPrintPreviewControl, "UltraPrintPreviewControl", Role.UltraPrintPreviewControlBase, 
                ComponentType.UltraPrintPreviewControl, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.UltraPrintPreviewThumbnail, "UltraPrintPreviewThumbnail", Role.UltraPrintPreviewControlBase, 
                ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.PrintPreviewPageArea, "PrintPreviewPageArea", "Base", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.PrintPreviewPageNumber, "PrintPreviewPageNumber", "Base", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Focused|RoleState.Selected,
            Role.PrintPreviewPage, "PrintPreviewPage", "Base", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Focused|RoleState.Selected,
            Role.PrintPreviewPageShadow, "PrintPreviewPageShadow", "Base", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.PrintPreviewPageViewBox, "PrintPreviewPageViewBox", "Base", 
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.PrintPreviewRulerArea, "PrintPreviewRulerArea", "Base", 
                ComponentType.None, SupportedRoleProperties.None, RoleState.Normal,
            Role.PrintPreviewRulerAreaIntersection, "PrintPreviewRulerAreaIntersection", "Base", 
                ComponentType.None, SupportedRoleProperties.None, RoleState.Normal,
            Role.PrintPreviewRuler, "PrintPreviewRuler", "Base", 
                ComponentType.None, SupportedRoleProperties.None, RoleState.Normal,

            // Editor
            Role.UltraFormattedTextEditor, "UltraFormattedTextEditor", "EditorControl", 
                ComponentType.UltraFormattedTextEditor, SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Paste,
            
            // Panel
            //
            Role.UltraPanel, "UltraPanel", "Base", 
                ComponentType.UltraPanel, SupportedRoleProperties.BorderStyle, RoleState.Normal, 
            
            // TilePanel
            // 
            Role.UltraTilePanel, "UltraTilePanel", "Base", 
                ComponentType.UltraTilePanel, SupportedRoleProperties.BorderStyle, RoleState.Normal, 

            // Tile
            //
            Role.UltraTile, "UltraTile", "Base", 
                ComponentType.UltraTile, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.EmptyTileArea, "EmptyTileArea", "ControlArea", 
                ComponentType.UltraTile, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.TileDropArea, "TileDropArea", Role.EmptyTileArea, 
                ComponentType.UltraTile, SupportedRoleProperties.BorderStyle, RoleState.Normal,
            Role.TileHeader, "TileHeader", "Header",
                ComponentType.UltraTile, SupportedRoleProperties.None, RoleState.Normal,
            Role.TileCloseButton, "TileCloseButton", "Button", 
                ComponentType.UltraTile, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked,		
            Role.TileStateChangeButton, "TileStateChangeButton", "Button", 
                ComponentType.UltraTile, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked,		
            Role.TileStateChangeButtonLarge, "TileStateChangeButtonLarge", Role.TileStateChangeButton, 
                ComponentType.UltraTile, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked,		
            Role.TileStateChangeButtonNormal, "TileStateChangeButtonNormal", Role.TileStateChangeButton, 
                ComponentType.UltraTile, SupportedRoleProperties.None, RoleState.Normal|RoleState.HotTracked,		
           
            // Splitter
            //
            Role.UltraSplitter, "UltraSplitter", "Base", 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked, 
            Role.UltraSplitterVertical, "UltraSplitterVertical", Role.UltraSplitter, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked, 
            Role.UltraSplitterHorizontal, "UltraSplitterHorizontal", Role.UltraSplitter, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked, 
            Role.UltraSplitterButton, "UltraSplitterButton", "Base", 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Pressed,
            Role.UltraSplitterButtonDockedLeft, "UltraSplitterButtonDockedLeft", Role.UltraSplitterButton, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Pressed,
            Role.UltraSplitterButtonDockedTop, "UltraSplitterButtonDockedTop", Role.UltraSplitterButton, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Pressed,
            Role.UltraSplitterButtonDockedRight, "UltraSplitterButtonDockedRight", Role.UltraSplitterButton, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Pressed,
            Role.UltraSplitterButtonDockedBottom, "UltraSplitterButtonDockedBottom", Role.UltraSplitterButton, 
                ComponentType.UltraSplitter, SupportedRoleProperties.Appearance|SupportedRoleProperties.BorderStyle, 
                RoleState.Normal|RoleState.Disabled|RoleState.HotTracked|RoleState.Pressed,

            // PopupControlContainer
            //
            Role.PopupControlContainerDropDownResizeHandle, "PopupControlContainerDropDownResizeHandle", "DropDownResizeHandle", 
                ComponentType.UltraPopupControlContainer, SupportedRoleProperties.None, 
                RoleState.Normal,
        };
        #endregion // ROLES_ and ROLES
        
        // Components
        //
        private const int COMPONENTS_STEP = 8;
        
		/// <summary>
		/// Each row has eight entries, matching COMPONENTS_STEP: ComponentType, name, control Type,
		/// editor Type or null, the UseScrollbars flag, the UseToolTips flag, the
		/// SupportedComponentProperties and the main Role. Rows are ordered by the bit position of
		/// their ComponentType, because GetIndex turns the flag straight into a row number instead
		/// of searching.
		/// </summary>
		private static Object[] COMPONENTS = 
		{
			
			// UltraButton
			//
			ComponentType.UltraButton, "UltraButton", typeof( Infragistics.Win.Misc.UltraButton ), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraButton,

			// UltraDropDownButton
			//
			ComponentType.UltraDropDownButton, "UltraDropDownButton", typeof( Infragistics.Win.Misc.UltraDropDownButton ), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraDropDownButton,
			
			// UltraExpandableGroupBox
			//
			ComponentType.UltraExpandableGroupBox, "UltraExpandableGroupBox", typeof( Infragistics.Win.Misc.UltraExpandableGroupBox ), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking, 
				Role.UltraExpandableGroupBox, 
			        
			// UltraFormattedLinkLabel
			//
			ComponentType.UltraFormattedLinkLabel, "UltraFormattedLinkLabel", typeof( UltraFormattedLinkLabel ), typeof( FormattedLinkEditor ),
				false, true, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraFormattedLinkLabel,

			// UltraGroupBox
			//
			ComponentType.UltraGroupBox, "UltraGroupBox", typeof(Infragistics.Win.Misc.UltraGroupBox), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking,
				Role.UltraGroupBox, 

			// UltraLabel
			//
			ComponentType.UltraLabel, "UltraLabel", typeof(Infragistics.Win.Misc.UltraLabel), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraLabel,

			// UltraPrintPreviewControl
			//
			ComponentType.UltraPrintPreviewControl, "UltraPrintPreviewControl", typeof(UltraPrintPreviewControl), null,
				true, true, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraPrintPreviewControl,

			// UltraPrintPreviewThumbnail
			//
			ComponentType.UltraPrintPreviewThumbnail, "UltraPrintPreviewThumbnail", typeof(UltraPrintPreviewThumbnail), null,
				true, true, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraPrintPreviewThumbnail, // PrintPreview thumbail

			// UltraFormattedTextEditor
			//
			ComponentType.UltraFormattedTextEditor, "UltraFormattedTextEditor", typeof(UltraFormattedTextEditor), typeof( FormattedLinkEditor ),
				true, true, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking | SupportedComponentProperties.ImageAndTransparentColor | SupportedComponentProperties.BorderStyle | SupportedComponentProperties.ScrollBarLook | SupportedComponentProperties.ToolTips, 
				Role.UltraFormattedTextEditor,

			// UltraPanel
			//
			ComponentType.UltraPanel, "UltraPanel", typeof( UltraPanel ), null,
				true, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraPanel, 
			
			// UltraTilePanel
			//
			ComponentType.UltraTilePanel, "UltraTilePanel", typeof( UltraTilePanel ), null,
				true, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraTilePanel,

			// UltraTile
			//
			ComponentType.UltraTile, "UltraTile", typeof( UltraTile ), null,
				true, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.ImageAndTransparentColor, 
				Role.UltraTile,

			// UltraSplitter
			//
			ComponentType.UltraSplitter, "UltraSplitter", typeof( UltraSplitter ), null,
				false, false, 
				SupportedComponentProperties.Appearance | SupportedComponentProperties.HotTracking | SupportedComponentProperties.ImageAndTransparentColor,
				Role.UltraSplitter, 

			// UltraPopupControlContainer
			//
			ComponentType.UltraPopupControlContainer, "UltraPopupControlContainer", typeof( UltraPopupControlContainer ), null,
				false, false, 
				SupportedComponentProperties.None, 
				Role.PopupControlContainerDropDownResizeHandle, 
		};

		#region Table Indexing methods

        /// <summary>
        /// Returns the position of the lowest set bit, which is the component's row in COMPONENTS.
        /// For UltraSplitter, 1 &lt;&lt; 12 = 4096, the loop shifts right until bit 12 comes out as
        /// 1 and returns 12. A combined flag gives the row of its lowest member, so UltraLabel |
        /// UltraSplitter gives 5.
        /// </summary>
        internal static int GetIndex(ComponentType componentType)
        {

            int bitMask = (int)componentType;

            // Store a bitmask and get the index using a simple loop.
            int index = 0;
            for ( ; index < 32; index++ )
            {
                if ( ((bitMask >> index) & 1) != 0 )
                    return index;
            }

            // Reached only when no bit is set, as with ComponentType.None. The value 32 lies past
            // every COMPONENTS row, so each accessor that multiplies it by COMPONENTS_STEP indexes
            // beyond the array and throws IndexOutOfRangeException.
            return index;
        }

        [Conditional("DEBUG")]
        internal static void DebugComponents(ComponentType componentType)
        {
        }

        #endregion // Table Indexing methods

		#region GetComponentEditorType
		
		/// <summary>
		/// Column 3 holds the editor type. Only UltraFormattedLinkLabel and
		/// UltraFormattedTextEditor set it, both to FormattedLinkEditor; every other row holds
		/// null, which the as cast passes through.
		/// </summary>
		internal static System.Type GetComponentEditorType( ComponentType componentType )
		{
			return COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 3 ] as System.Type;
		}
		#endregion //GetComponentEditorType

		#region UseScrollbars

        /// <summary>
        /// Column 4 is a boxed bool, and the unboxing cast needs exactly a bool there, which every
        /// row supplies. It is true for the two print preview controls, the formatted text editor,
        /// the panel, the tile panel and the tile.
        /// </summary>
        internal static bool UseScrollbars( ComponentType componentType )
        {
            return ((bool)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 4]);
        }
		#endregion //UseScrollbars

		#region UseToolTips

        /// <summary>
        /// Column 5 is a boxed bool as well. It is true for UltraFormattedLinkLabel, both print
        /// preview controls and UltraFormattedTextEditor, and false elsewhere.
        /// </summary>
        internal static bool UseToolTips( ComponentType componentType )
        {
            return ((bool)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 5]);
        }
        #endregion //UseToolTips

        #region GetSupportedProperties
        /// <summary>
        /// Column 6 holds the component-level properties styling may set.
        /// UltraPopupControlContainer has None, and UltraFormattedTextEditor has the widest set,
        /// adding BorderStyle, ScrollBarLook and ToolTips to the usual three.
        /// </summary>
        internal static SupportedComponentProperties GetSupportedProperties(ComponentType componentType)
        {
            return (SupportedComponentProperties)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 6];
        }
        #endregion //GetSupportedProperties

        #region UltraControlBase related

		#region UseControlInfo

		/// <summary>
		/// True when the control's resolution order lets the control's own property values take
		/// part; ResolveAppearance reads the same flag before merging the control's appearance.
		/// </summary>
		internal static bool UseControlInfo( UltraControlBase ultraCtrl )
		{
			return GetResolutionOrder( ultraCtrl ).UseControlInfo;
		}
		#endregion //UseControlInfo

		#region GetResolutionOrder

		/// <summary>
		/// The static ComponentRole.GetResolutionOrderInfo is handed the component role even when
		/// the control has none.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return ComponentRole.GetResolutionOrderInfo(componentRole);
		}
		#endregion //GetResolutionOrder

		#region GetComponentRole

		/// <summary>
		/// Reads the control's ComponentRole property, so ultraCtrl must not be null. Every helper
		/// here that takes an UltraControlBase, except GetSpecificRole, reaches the role through
		/// this method and so throws NullReferenceException on a null control.
		/// </summary>
		internal static ComponentRole GetComponentRole( UltraControlBase ultraCtrl )
		{
			return ultraCtrl.ComponentRole;
		}

		/// <summary>
		/// Does the same lookup for an UltraStylableComponent.
		/// </summary>
		internal static ComponentRole GetComponentRole( UltraStylableComponent ultraStylableComponent )
		{
			return ultraStylableComponent.ComponentRole;
		}
		#endregion //GetComponentRole

		#region GetRole

		/// <summary>
		/// Discards the resolution order that the three-argument overload also returns.
		/// </summary>
		internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role )
		{
			ResolutionOrderInfo temp;
			return StyleUtils.GetRole( ultraCtrl, role, out temp );
		}

		/// <summary>
		/// The Role is passed as its int value. A null component role gives a null UIRole, which
		/// the border, button and appearance helpers below treat as having no style value.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role)
		{
            if (componentRole == null)
                return null;

			return componentRole.GetRole((int)role);
		}

		internal static UIRole GetRole(UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetRole(componentRole, role, out resOrder);
		}

		/// <summary>
		/// The out value is assigned before the null test, so callers receive a resolution order
		/// even when no role comes back. ResolveAppearance uses that order whether or not it got a
		/// role.
		/// </summary>
		internal static UIRole GetRole(ComponentRole componentRole, Role role, out ResolutionOrderInfo resOrder )
		{
			resOrder = ComponentRole.GetResolutionOrderInfo(componentRole);
            if (componentRole == null)
                return null;

			return componentRole.GetRole((int)role);
		}
		#endregion //GetRole

		#region GetCachedPropertyVal
	
		/// <summary>
		/// Asks the component role for a value stored under the prop slot. Without a component role
		/// nothing can be cached, so val is null and the result is false, and the caller has to
		/// resolve the value itself.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, CachedProperty prop, out object val )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			if ( null != componentRole )		
				return componentRole.GetCachedProperty((int)prop, out val);
			val = null;
			return false; 
		}
		#endregion //GetCachedPropertyVal

		#region CachePropertyValues

		#region CacheBorderStylePropertyValue
		/// <summary>
		/// Finds the UIRole for eRole on this control and defers to the overload that takes a
		/// UIRole.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role eRole,
			UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			return CacheBorderStylePropertyValue(ultraCtrl, prop, GetRole(ultraCtrl, eRole), controlVal, resolveVal);
		}

		/// <summary>
		/// The role's own border style, Default when there is no role, is passed as the style
		/// value. UIElementBorderStyle.Default is the default the control's value is tested against
		/// before the fallback resolveVal is used.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, UIRole role,
					UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle roleVal = GetRoleBorderStyle(ultraCtrl, role);
			return CachePropertyValue( ultraCtrl, prop, roleVal, controlVal, UIElementBorderStyle.Default, resolveVal );
		}
		#endregion //CacheBorderStylePropertyValue

		#region CacheButtonStylePropertyValue
		/// <summary>
		/// Finds the UIRole for eRole on this control and defers to the overload that takes a
		/// UIRole.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role eRole,
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return CacheButtonStylePropertyValue( ultraCtrl, prop, GetRole( ultraCtrl, eRole ), controlVal, resolveVal ) ;
		}

		/// <summary>
		/// The role's button style, computed with the control's component role, is the style value.
		/// UIElementButtonStyle.Default is the default the control's value is tested against.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, UIRole role,
					UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle roleVal = GetRoleButtonStyle(ultraCtrl, role);
			return CachePropertyValue( ultraCtrl, prop, roleVal, controlVal, UIElementButtonStyle.Default, resolveVal );
		}
		#endregion //CacheButtonStylePropertyValue

		#region CachePropertyValue

		/// <summary>
		/// With a component role, the merge of style value, control value, default and fallback is
		/// left to ComponentRole.CachePropertyValue, keyed by the prop slot. Without one, the style
		/// value plays no part: only the control value, the default and the fallback are weighed,
		/// and nothing is stored.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, 
				object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			if ( null != componentRole )		
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

        /// <summary>
        /// Returns resolveVal when the control value equals the default by Object.Equals, and the
        /// control value otherwise. With controlVal and defVal both UIElementBorderStyle.Default
        /// and resolveVal Solid, the result is Solid; any controlVal other than Default comes back
        /// unchanged.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if (defVal != resolveVal && Object.Equals(val, defVal))
                return resolveVal;

            return val;
        }

        /// <summary>
        /// Used when the style value comes from a custom property rather than from a role's border
        /// or button style. The name comes from GetCustomPropertyName, so
        /// CachedProperty.UseHotTracking looks up "UseHotTracking".
        /// </summary>
        internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, 
				object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			if ( null != componentRole )		
			{
				// GetProperty is consulted only when the component role reports a property of that
				// name. Otherwise null goes to the merge as the style value.
				string customPropertyName = GetCustomPropertyName( prop );
				object styleValue = null;
				if ( componentRole.HasProperty( customPropertyName ) )
					styleValue = componentRole.GetProperty( customPropertyName );
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			}
			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}
		#endregion //CachePropertyValue

		#endregion //CachePropertyValues

		#region GetResolvedButtonStyle

		/// <summary>
		/// Finds the UIRole for eRole on this control and defers to the overload that takes a
		/// UIRole.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, 
            Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return GetResolvedButtonStyle(ultraCtrl, GetRole(ultraCtrl, eRole), controlVal, resolveVal);
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, UIRole role,
					UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedButtonStyle(componentRole, role, controlVal, resolveVal);
		}

		/// <summary>
		/// Unlike the Cache methods, this computes the value on every call and stores nothing. When
		/// the component role is null the order falls back to PropertyValueThenStyle, and
		/// StyleUtilities.CalculateResolvedValue weighs the role's style, the control value, the
		/// Default marker and resolveVal in that order.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle(ComponentRole componentRole, UIRole role,
											UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(
				componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.PropertyValueThenStyle, 
				StyleUtils.GetRoleButtonStyle(componentRole, role),
				controlVal, UIElementButtonStyle.Default, resolveVal );
		}
		#endregion //GetResolvedButtonStyle

		#region GetResolvedBorderStyle

		/// <summary>
		/// Finds the UIRole for eRole on this control and defers to the overload that takes a
		/// UIRole.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, 
            Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			return GetResolvedBorderStyle(ultraCtrl, GetRole(ultraCtrl, eRole), controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, UIRole role,
            UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedBorderStyle(componentRole, role, controlVal, resolveVal);
		}

		/// <summary>
		/// Computed on every call like the button style, with PropertyValueThenStyle as the order
		/// when there is no component role. The role's border style stands in as Default when the
		/// role is null.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle(ComponentRole componentRole, UIRole role,
											UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
            return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(
                componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.PropertyValueThenStyle,
                StyleUtils.GetRoleBorderStyle(componentRole, role),
                controlVal, UIElementBorderStyle.Default, resolveVal );
		}
		#endregion //GetResolvedBorderStyle

		#region GetRoleBorderStyle

		/// <summary>
		/// The control and UIRole overloads below only fetch the control's component role and pass
		/// it on.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, Role eRole )
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, UIRole role )
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), role);
		}

		/// <summary>
		/// Finds the UIRole for eRole first. A null component role gives a null UIRole and so
		/// Default.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, Role eRole)
		{
			UIRole role = GetRole(componentRole, eRole);
			return GetRoleBorderStyle(componentRole, role);
		}

		/// <summary>
		/// Default stands for "no style value" when there is no role; the component role argument
		/// is not needed to read a role's border style.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, UIRole role )
		{
			if ( null == role )
				return UIElementBorderStyle.Default;
			return role.BorderStyle;
		}
		#endregion //GetRoleBorderStyle

		#region GetRoleButtonStyle

		/// <summary>
		/// The control overloads fetch the control's component role and pass it on, because a
		/// role's button style is computed against it.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, Role eRole )
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, UIRole role )
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), role);
		}

		/// <summary>
		/// The component role is handed on to UIRole.GetButtonStyle, whereas the border style is
		/// read from the role alone.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, Role eRole )
		{
			UIRole role = GetRole(componentRole, eRole);
			if ( null == role )
				return UIElementButtonStyle.Default;
			return role.GetButtonStyle(componentRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, UIRole role )
		{
			if ( null == role )
				return UIElementButtonStyle.Default;
			return role.GetButtonStyle(componentRole);
		}
		#endregion //GetRoleButtonStyle

		#region DirtyCashedPropertyVals

		/// <summary>
		/// Does nothing for a control without a component role. Otherwise it has the component role
		/// clear its cached property values, the store that GetCachedPropertyVal reads and the
		/// Cache methods fill.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			if ( null != componentRole )		
				componentRole.ClearCachedPropertyValues();
		}
		#endregion //DirtyCashedPropertyVals

		#region Custom Properties

        /// <summary>
        /// Each custom property takes seven entries in GetCustomPropertiesInfo, in the column order
        /// these offsets name.
        /// </summary>
        private const int CUSTOM_PROPERTY_STEP = 7;
        /// <summary>
        /// The converter column is read as an AppStylePropertyConverter and the constraint column
        /// as a ValueConstraint. Every entry leaves both null, which the casts in
        /// GetCustomProperties accept.
        /// </summary>
        private const int CUSTOM_PROPERTY_NAME = 0,
            CUSTOM_PROPERTY_TYPE = 1,
            CUSTOM_PROPERTY_DEFAULT = 2,
            CUSTOM_PROPERTY_CONVERTER = 3,
            CUSTOM_PROPERTY_CONSTRAINT = 4,
            CUSTOM_PROPERTY_ASSOCIATED_COMPONENTS = 5,
            CUSTOM_PROPERTY_DESCRIPTION = 6;

        #region GetCustomPropertyNames

        /// <summary>
        /// Filled by the first call to GetCustomPropertyNames and reused afterwards.
        /// GetCustomPropertiesInfo builds a new table each time, so caching the names spares a
        /// rebuild on every lookup by CachedProperty.
        /// </summary>
        private static String[] cachedCustomPropertyNames = null;

        private static String[] GetCustomPropertyNames()
        {
            // if we have already cached the array then return it
            if (cachedCustomPropertyNames != null)
                return cachedCustomPropertyNames;

            Object[] customPropertiesInfo = GetCustomPropertiesInfo();
            // Sixteen properties of seven entries each make 112 objects, so the names array holds
            // 16, with property k's name at object index k * 7.
            String[] customPropertyNames =  new string[customPropertiesInfo.Length / CUSTOM_PROPERTY_STEP];
            for ( int i = 0; i < customPropertiesInfo.Length; 
                    i += CUSTOM_PROPERTY_STEP )
            {
                customPropertyNames[i/CUSTOM_PROPERTY_STEP] 
                    = (String)customPropertiesInfo[i];
            }
            // cache the array
            return cachedCustomPropertyNames = customPropertyNames;
        }
        #endregion //GetCustomPropertyNames

        #region GetCustomPropertyName

        /// <summary>
        /// Indexes the cached names by the enum value: CachedProperty.GroupBoxViewStyle is 6 and
        /// gives "ViewStyle", the seventh entry. Only members up to DragIndicatorOpacity, value 15,
        /// have a name; DisplayStyle and later, values 16 and up, fall past the array and throw
        /// IndexOutOfRangeException.
        /// </summary>
        internal static String GetCustomPropertyName( CachedProperty prop )
        {
            String[] customPropertyNames = GetCustomPropertyNames();
            return customPropertyNames[(int)prop];
        }
        #endregion GetCustomPropertyName

        #region GetCustomPropertiesInfo

        /// <summary>
        /// Builds a fresh array on every call. The entries' order is the order of the
        /// CachedProperty members they serve, through DragIndicatorOpacity, and it is also the
        /// order GetCustomProperties returns them in.
        /// </summary>
        private static Object[] GetCustomPropertiesInfo()
        {

	        return new Object[]
	        {
		        // ImageTransparentColor
		        //
		        "ImageTransparentColor",
		        typeof(System.Drawing.Color),
		        System.Drawing.Color.Empty,
		        null, // editor
		        null, // constraint
		        ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraFormattedLinkLabel | ComponentType.UltraLabel,  
                "LD_ControlBase_P_ImageTransparentColor",

		        // BorderStyleInner
		        //
		        "BorderStyleInner",
		        typeof(Infragistics.Win.UIElementBorderStyle),
		        UIElementBorderStyle.Default,
		        null, // editor
		        null, // constraint
		        ComponentType.UltraLabel,  
                "LD_UltraLabel_P_BorderStyleInner",

                // BorderStyle
                //
                "BorderStyle",
                typeof(GroupBoxBorderStyle),
                GroupBoxBorderStyle.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraFormattedLinkLabel_P_BorderStyle",

                // CaptionAlignment
                //
                "CaptionAlignment",
                typeof(GroupBoxCaptionAlignment),
                GroupBoxCaptionAlignment.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraGroupBox_P_CaptionAlignment",

                // HeaderPosition
                //
                "HeaderPosition",
                typeof(GroupBoxHeaderPosition),
                GroupBoxHeaderPosition.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraGroupBox_P_HeaderPosition",
            
                // VerticalTextOrientation
                //
                "VerticalTextOrientation",
                typeof(GroupBoxVerticalTextOrientation),
                GroupBoxVerticalTextOrientation.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraGroupBox_P_VerticalTextOrientation",

                // ViewStyle
                //
                "ViewStyle",
                typeof(GroupBoxViewStyle),
                GroupBoxViewStyle.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraGroupBox_P_ViewStyle",
            
                // HeaderBorderStyle
                //
                "HeaderBorderStyle",
                typeof(Infragistics.Win.UIElementBorderStyle),
                UIElementBorderStyle.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,  
                "LD_UltraGroupBox_P_HeaderBorderStyle",
            
                // GroupBoxExpansionIndicator
                //
                "ExpansionIndicator",
                typeof(GroupBoxExpansionIndicator),
                GroupBoxExpansionIndicator.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox,  
                "LD_UltraExpandableGroupBox_P_ExpansionIndicator",

                // ExpansionIndicatorCollapsed
                //
                "ExpansionIndicatorCollapsed",
                typeof(Image),
                null,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox,  
                "LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed",

                // ExpansionIndicatorExpanded
                //
                "ExpansionIndicatorExpanded",
                typeof(Image),
                null,
                null, // editor
                null, // constraint
                ComponentType.UltraExpandableGroupBox,  
                "LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded",

                // PageNumberDisplayStyle
                //
                "PageNumberDisplayStyle",
                typeof(Infragistics.Win.Printing.PageNumberDisplayStyle),
                PageNumberDisplayStyle.Default,
                null, // editor
                null, // constraint
                ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  
                "LD_PreviewSettings_P_PageNumberDisplayStyle",
	
		        // UseHotTracking
		        //
		        "UseHotTracking",
		        typeof(DefaultableBoolean),
		        DefaultableBoolean.Default,
		        null, // editor
		        null, // constraint
		        ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraExpandableGroupBox | ComponentType.UltraLabel | ComponentType.UltraSplitter,
		        "LD_ControlBase_P_UseHotTracking",

		        // ButtonExtent
		        //
		        "ButtonExtent",
		        typeof(int),
		        0,
		        null, // editor
		        null, // constraint
		        ComponentType.UltraSplitter,  
		        "LD_UltraSplitter_P_ButtonExtent",

                // DragIndicatorColor
                //
                "DragIndicatorColor",
                typeof(Color),
                Color.Empty,
                null, // editor
                null, // constraint
                ComponentType.UltraSplitter,  
                "LD_UltraSplitter_P_DragIndicatorColor",

                // DragIndicatorOpacity
                //
                "DragIndicatorOpacity",
                typeof(double),
                0.0,
                null, // editor
                null, // constraint
                ComponentType.UltraSplitter,  
                "LD_UltraSplitter_P_DragIndicatorOpacity",
	        };
        }
        #endregion //GetCustomPropertiesInfo

		/// <summary>
		/// Returns a list of the default supported properties for a component.
		/// </summary>
		/// <param name="component">The component</param>
		/// <returns>A list of the supported properties</returns>
		internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetCustomProperties( ComponentType component )
		{
			// Selects every entry whose associated components overlap the given flags. For
			// UltraSplitter that gives UseHotTracking, ButtonExtent, DragIndicatorColor and
			// DragIndicatorOpacity, in that order. For UltraLabel | UltraSplitter,
			// ImageTransparentColor and BorderStyleInner come first, and UseHotTracking, which
			// both share, still appears only once because each entry is visited once.
			Object[] props = GetCustomPropertiesInfo();
			ArrayList list = new ArrayList( );
			
			for( int i = 0; i < props.Length; i += CUSTOM_PROPERTY_STEP )
			{
				ComponentType validComponent = (ComponentType)props[CUSTOM_PROPERTY_ASSOCIATED_COMPONENTS + i];

				if( 0 != ( component & validComponent ) )
				{
					string propertyName = (string)props[CUSTOM_PROPERTY_NAME + i];
					System.Type propType = (System.Type)props[CUSTOM_PROPERTY_TYPE + i];
					object defaultVal = props[CUSTOM_PROPERTY_DEFAULT + i];
					// Both casts accept the null that every entry holds in these columns; an entry
					// of another type there would throw InvalidCastException.
					AppStylePropertyConverter editorType = (AppStylePropertyConverter)props[CUSTOM_PROPERTY_CONVERTER + i];					
					ValueConstraint constraint = (ValueConstraint)props[CUSTOM_PROPERTY_CONSTRAINT + i];									
					Infragistics.Win.AppStyling.Definitions.AppStyleProperty newProp = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty( propertyName, propType, editorType );
					newProp.DefaultValue = defaultVal;
					newProp.Constraint = constraint;
					string propertyDescription = (string)props[ CUSTOM_PROPERTY_DESCRIPTION + i ];
					// The description column holds a resource key, looked up through SR.GetString.
					// A null or empty key leaves the description unset.
					if( null != propertyDescription && propertyDescription.Length > 0 )
						newProp.Description = Infragistics.Shared.SR.GetString( propertyDescription );
					list.Add( newProp ); 
				}
			}

			// ToArray with the element type gives a typed array, so the cast succeeds. A component
			// with no matching entry gets an empty array, not null.
			return (Infragistics.Win.AppStyling.Definitions.AppStyleProperty [])list.ToArray( typeof( Infragistics.Win.AppStyling.Definitions.AppStyleProperty ) );
		}

		/// <summary>
		/// ImageTransparentColor at 0 through DragIndicatorOpacity at 15 follow the entries of
		/// GetCustomPropertiesInfo one for one, so reordering either side breaks the name lookup.
		/// Any member can also serve as a cache slot, passed as an int to the component role's
		/// cached-property methods.
		/// </summary>
		internal enum CachedProperty
		{
			ImageTransparentColor = 0,
			BorderStyleInner,
            GroupBoxBorderStyle,
            GroupBoxCaptionAlignment,
            GroupBoxHeaderPosition,
            GroupBoxVerticalTextOrientation,
            GroupBoxViewStyle,
            HeaderBorderStyle,
            GroupBoxExpansionIndicator,
            ExpansionIndicatorCollapsed,
            ExpansionIndicatorExpanded,
            PageNumberDisplayStyle,			
            UseHotTracking,
			ButtonExtent,
            DragIndicatorColor,
            DragIndicatorOpacity,
			/// <summary>
			/// Members from here on have no custom property entry. They can still be cache slots
			/// for the border and button style Cache methods, which take their style value from a
			/// role rather than from a property name.
			/// </summary>
			DisplayStyle,
            BorderStyle,			
			ButtonStyle,
			PageBorderStyle,
			PageNumberBorderStyle,
			PageViewBoxBorderStyle,
			EmptyTileAreaBorderStyle,
			TileDropAreaBorderStyle,
			/// <summary>
			/// LastValue is an alias of the highest member, value 23, not a slot of its own.
			/// </summary>
			LastValue = TileDropAreaBorderStyle,
        }

		#endregion Custom Properties

		#region ResolveAppearance
		

		/// <summary>
		/// Lets the role add its appearance for the given state. A null role leaves appData and
		/// flags as they are.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state,
						ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		/// <summary>
		/// Gets both the UIRole and the resolution order for eRole on this control, then merges
		/// them with the control's appearance.
		/// </summary>
		internal static void ResolveAppearance( UltraControlBase ultraCtrl, AppearanceBase controlAppearance, Role eRole,
					RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			ResolutionOrderInfo resolutionOrder;
			UIRole role = GetRole(ultraCtrl, eRole, out resolutionOrder);
			ResolveAppearance(controlAppearance, role, state, resolutionOrder, ref appData, ref flags);
		}

		/// <summary>
		/// Applies the sources in a fixed sequence: the role when UseStyleBefore is set, the
		/// control's own appearance when UseControlInfo is set, then the role again when
		/// UseStyleAfter is set. Which source wins a property depends on how the merge calls treat
		/// the flags earlier steps set. A null role or a null control appearance skips its steps.
		/// </summary>
		internal static void ResolveAppearance( AppearanceBase controlAppearance, UIRole role, RoleState state,
				ResolutionOrderInfo order, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
			if ( order.UseControlInfo && null != controlAppearance )
                controlAppearance.MergeData(ref appData, ref flags);
			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
        }
		#endregion //ResolveAppearance

		#region HasAppearance
		/// <summary>
		/// False for a null role; otherwise the role answers for the given state.
		/// </summary>
		internal static bool HasAppearance( UIRole role, RoleState state )
		{
			return ( null != role ) && role.HasAppearance(state);
		}
		#endregion //HasAppearance

		#region ViewStyleToButtonStyle
		/// <summary>
		/// Maps the style's view style to the button style used to draw it. Standard, and any view
		/// style not listed in the switch, gives Default.
		/// </summary>
		internal static UIElementButtonStyle ViewStyleToButtonStyle( ViewStyle viewStyle )
		{
            UIElementButtonStyle eBtnStyle = UIElementButtonStyle.Default;
			switch( viewStyle )
			{
				case ViewStyle.VisualStudio2005 :
					eBtnStyle = UIElementButtonStyle.VisualStudio2005Button;
					break;
				case ViewStyle.Office2003 :
					eBtnStyle = UIElementButtonStyle.Office2003ToolbarButton;
					break;
				case ViewStyle.Standard :
					eBtnStyle = UIElementButtonStyle.Default;
					break;
				case ViewStyle.Office2007 :
					eBtnStyle = UIElementButtonStyle.Office2007RibbonButton;
					break;
				case ViewStyle.Windows7 :
					eBtnStyle = UIElementButtonStyle.WindowsVistaButton;
					break;
				case ViewStyle.Office2010 :
					eBtnStyle = UIElementButtonStyle.Office2010Button;
					break;
			}
				
			return eBtnStyle;
		}
		#endregion //ViewStyleToButtonStyle

		#region IsHottracking
		/// <summary>
		/// True when the control is enabled and the mouse is inside its client area.
		/// Control.MousePosition is in screen coordinates, so it is converted first.
		/// Rectangle.Contains excludes the right and bottom edges, so in a 100 by 20 client area a
		/// mouse at client point (50, 10) counts and one at (100, 10) does not.
		/// </summary>
		internal static bool IsHottracking(Control ctrl)
		{
			if (ctrl == null || !ctrl.Enabled)
				return false;

			Point pt = ctrl.PointToClient(Control.MousePosition);
			return ctrl.ClientRectangle.Contains(pt);
		}
		#endregion //IsHottracking


		#region GetGroupBoxViewStyle

		/// <summary>
		/// Prefers the role's custom property named for viewStyleProp when it is set to something
		/// other than Default; otherwise the value is chosen from the component role's ViewStyle.
		/// With no component role the result is null.
		/// </summary>
		internal static object GetGroupBoxViewStyle(
            Infragistics.Win.AppStyling.ISupportAppStyling stylableObj, CachedProperty viewStyleProp)
		{
			// Check if there is a specific ViewStyle property value for this control
			Infragistics.Win.AppStyling.ComponentRole componentRole = stylableObj.ComponentRole;
                
			object styleViewStyle = null;
			if (componentRole != null)
			{
                string customPropertyName = GetCustomPropertyName(viewStyleProp);

                if (componentRole.HasProperty(customPropertyName))
                    styleViewStyle = componentRole.GetProperty(customPropertyName);

				if (styleViewStyle == null || Object.Equals(styleViewStyle, GroupBoxViewStyle.Default))
				{
					// Only four view styles are handled. Any other leaves styleViewStyle as it
					// was: null when the role lacks the property, or the boxed
					// GroupBoxViewStyle.Default when the style set Default.
					switch(componentRole.ViewStyle)
					{
						case AppStyling.ViewStyle.Office2000:
							styleViewStyle = GroupBoxViewStyle.Office2000;
							break;
						case AppStyling.ViewStyle.VisualStudio2005:
							styleViewStyle = GroupBoxViewStyle.Office2003;
							break;
						case AppStyling.ViewStyle.Office2007:
							styleViewStyle = GroupBoxViewStyle.VisualStudio2005;
							break;
						case AppStyling.ViewStyle.Windows7:
							styleViewStyle = GroupBoxViewStyle.Office2007;
							break;
					}
				}
			}

            return styleViewStyle;
		}
		#endregion //GetGroupBoxViewStyle



		#region GetSpecificRole
		/// <summary>
		/// Returns the actual specific role that is intended by the general role.
		/// </summary>
		internal static Role GetSpecificRole(UltraControlBase ctrl, Role eRole)
		{
			// Only UltraGroupBoxHeader on an UltraGroupBox is refined: the resolved header
			// position picks the top, bottom, left or right header role, with three positions
			// mapped to each side. For example, HeaderPositionResolved LeftInsideBorder gives
			// UltraGroupBoxHeaderVerticalLeft. Any other role, control or position returns eRole
			// unchanged.
			switch (eRole)
			{
				case Role.UltraGroupBoxHeader:
					if (ctrl is UltraGroupBox)
					{
						switch(((UltraGroupBox)ctrl).HeaderPositionResolved)
						{
							case GroupBoxHeaderPosition.TopOnBorder:
							case GroupBoxHeaderPosition.TopInsideBorder:
							case GroupBoxHeaderPosition.TopOutsideBorder:
								return Role.UltraGroupBoxHeaderHorizontalTop;
							case GroupBoxHeaderPosition.BottomOnBorder:
							case GroupBoxHeaderPosition.BottomInsideBorder:
							case GroupBoxHeaderPosition.BottomOutsideBorder:
								return Role.UltraGroupBoxHeaderHorizontalBottom;
							case GroupBoxHeaderPosition.LeftOnBorder:
							case GroupBoxHeaderPosition.LeftInsideBorder:
							case GroupBoxHeaderPosition.LeftOutsideBorder:
								return Role.UltraGroupBoxHeaderVerticalLeft;
							case GroupBoxHeaderPosition.RightOnBorder:
							case GroupBoxHeaderPosition.RightInsideBorder:
							case GroupBoxHeaderPosition.RightOutsideBorder:
								return Role.UltraGroupBoxHeaderVerticalRight;
						}
					}	
					break;
			}
            
			return eRole;
		}
		#endregion //GetSpecificRole

		#region GetMainRole

		/// <summary>
		/// Only a MiscControlRole carries the ComponentType needed to read the main role from
		/// COMPONENTS; an UltraButton's role, for instance, gives the UIRole for Role.UltraButton.
		/// Any other kind of component role, or none, gives null.
		/// </summary>
		internal static UIRole GetMainRole(UltraControlBase ultraCtrl)
		{
			MiscControlRole componentRole = StyleUtils.GetComponentRole(ultraCtrl) as MiscControlRole;
			if (componentRole == null)
				return null;

			return StyleUtils.GetRole(componentRole, GetMainRole(componentRole.ComponentType));
		}
		#endregion //GetMainRole
		
		#region GetRoleDefinitions

        /// <summary>
        /// Returns a list of the roles associated with the supplied component.
        /// </summary>
        /// <param name="matchComponent">The component type.</param>
        /// <returns>The list of role definitions</returns>
        internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType matchComponent )
        {
            // GetRolesHelper fills both out parameters. The flags ask it to build only the
            // definitions, so the names come back null.
            string[] dummy;
            UIRoleDefinition[] roleDefs;
            GetRolesHelper( out dummy, out roleDefs, matchComponent, false, true );
            return roleDefs;
        }

        /// <summary>
        /// Returns a list of the roles associated with the supplied component.
        /// </summary>
        /// <param name="matchComponent">The component type.</param>
        /// <returns>The list of role names</returns>
        internal static string[] GetRoleNames( ComponentType matchComponent )
        {
            // The flags ask GetRolesHelper for names only, so the definitions come back null.
            UIRoleDefinition[] dummy;
            string[] roleNames;
            GetRolesHelper( out roleNames, out dummy, matchComponent, true, false );
            return roleNames;
        }

        #region GetRoleName 

        /// <summary>
        /// Searches column 0 row by row and returns the first match's name from column 1, or null
        /// when no row holds the role. The boxed entry is unboxed before comparing, because == on
        /// two boxed objects would compare references.
        /// </summary>
        internal static string GetRoleName( StyleUtils.Role eRole )
        {
            for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
            {
                if ( eRole == ((StyleUtils.Role)ROLES[i]) )
                {
                    return (string)ROLES[i+1];
                }
            }
            return null;
        }
		#endregion //GetRoleName
		
		#endregion //GetRoleDefinitions

		#region GetComponentsByType
		/// <summary>
		/// Returns a list of components that match the specified style role name.
		/// </summary>
		/// <param name="roleName">The name of the role.</param>
		/// <returns>The list of associated components.</returns>
		internal static StyleUtils.ComponentType GetComponentsByType( string roleName )
		{
			// Returns the associated components of the first row whose name equals roleName by
			// string value. An unknown name, or a row whose components are None such as
			// PrintPreviewRuler, gives None. For example, "UltraLabelBase" gives
			// UltraFormattedLinkLabel | UltraLabel.
			StyleUtils.ComponentType compTypes = StyleUtils.ComponentType.None;

			for ( int i = 0; i < StyleUtils.ROLES.Length; i += StyleUtils.ROLES_STEP )
			{

				string thisRoleName = (string)StyleUtils.ROLES[i + StyleUtils.ROLES_ROLE_NAME];

				if ( roleName == thisRoleName )
				{
					compTypes = (StyleUtils.ComponentType)StyleUtils.ROLES[i + StyleUtils.ROLES_ASSOCIATED_COMPONENTS];
					break;
				}
			}

			return compTypes;
		}
        #endregion //GetComponentsByType

        #region Combine

        internal static string[] Combine( string[] arr1, string[] arr2 )
        {
            // If either input is null or empty, the other input itself is returned, not a copy;
            // two null inputs give null. Otherwise a new array holds arr1's items and then arr2's,
            // so {"a"} and {"b", "c"} give {"a", "b", "c"}.
            if (arr1 == null || arr1.Length == 0)
                return arr2;

            if (arr2 == null || arr2.Length == 0)
                return arr1;

            string[] newArray = new string[arr1.Length + arr2.Length];
            int i=0;
            for (int j = 0; j < arr1.Length; j++)
                newArray[i++] = arr1[j];

            for (int j = 0; j < arr2.Length; j++)
                newArray[i++] = arr2[j];

            return newArray;

        }

        #endregion Combine

        #region GetRoleNames

        /// <summary>
        /// Names come back in the order of the roles given. A role without a row gives null in its
        /// slot.
        /// </summary>
        internal static string[] GetRoleNames( StyleUtils.Role[] roles )
        {
            string[] roleNames = new string[roles.Length];

            for (int i = 0; i < roles.Length; i++ )
                roleNames[i] = GetRoleName( roles[i] );

            return roleNames;
        }
        #endregion //GetRoleNames

        #region GetSortedRoleNamesForCaching

        /// <summary>
        /// Puts each row's name at the index equal to its Role value, so entry k is Role k's name
        /// whatever the row order; the array has one slot per row. A value outside the array is
        /// skipped, and when two rows share a Role the first keeps the slot. For example,
        /// Role.UltraLabel is 19, so entry 19 is "UltraLabel".
        /// </summary>
        internal static string[] GetSortedRoleNamesForCaching()
        {
            string[] roleNames = new string[ROLES.Length / ROLES_STEP];

            for (int i = 0; i < ROLES.Length; i+=ROLES_STEP )
            {
                Role e = (Role)ROLES[i+ROLES_ROLE_ENUM];
                string rn = (string)ROLES[i+ROLES_ROLE_NAME];

				int index = (int)e;

				if (index >= 0 && index < roleNames.Length && roleNames[index] == null)
                    roleNames[index] = rn;
            }

            return roleNames;
        }
        #endregion //GetSortedRoleNamesForCaching

        #region GetRolesHelper

        /// <summary>
        /// Walks ROLES once, keeping rows whose associated components overlap matchComponent, and
        /// builds names, definitions or both as the two flags ask; a list not asked for comes back
        /// null. Rows whose components are None, the three print preview ruler roles, never match.
        /// UltraDropDownButton, for example, matches UltraButtonBase and the three drop-down rows,
        /// four in all.
        /// </summary>
        internal static void GetRolesHelper(
            out string[] roleNames,
            out UIRoleDefinition[] roleDefs,
            StyleUtils.ComponentType matchComponent,
            bool getRoleNames,
            bool getRoleDefs )
        {
            ArrayList roleDefList = getRoleDefs ? new ArrayList() : null;
            ArrayList roleNameList = getRoleNames ? new ArrayList() : null;
            for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
            {
                StyleUtils.ComponentType roleComponents = (StyleUtils.ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS];
                // Any shared component bit is enough for the row to be kept.
                if( 0 != ( matchComponent & roleComponents ) )
                {
                    Role thisRole = (StyleUtils.Role)ROLES[i + ROLES_ROLE_ENUM];
                    String thisRoleName = (string)ROLES[i + ROLES_ROLE_NAME];
                    // get the actual base role string. Note this code is only called when the PropertyEditor has to display the list of roles so speed is not critical
                    object o = ROLES[i + ROLES_BASE_ROLE_NAME];
                    // The as Role? test is non-null only for a boxed Role, whose name GetRoleName
                    // then supplies; a string is used as it is. UltraTile's row holds "Base", used
                    // directly, while TileDropArea's holds Role.EmptyTileArea and becomes
                    // "EmptyTileArea".
                    String thisBaseRoleName = o as  Role?  != null ? GetRoleName((Role)o) : (string)ROLES[i + ROLES_BASE_ROLE_NAME];
                    RoleState supportedStates =  (RoleState)ROLES[i + ROLES_STATES];
                    SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPERTIES];

                    if ( roleDefList != null )
                    {
                        // The definition pairs the role's name with its base role name, states and
                        // supported properties. For UltraButtonDefault these are "UltraButton",
                        // Normal, HotTracked and Pressed, and Appearance.
                        UIRoleDefinition roleDef = new UIRoleDefinition( thisRoleName, thisBaseRoleName, supportedStates, supportedProps );
                        roleDefList.Add( roleDef );
                    }
               
                    if( roleNameList != null )
                        roleNameList.Add( thisRoleName );
                }
            }

            // Typed ToArray calls give arrays of the declared element types. With no matching row
            // they are empty, while a list that was not requested stays null.
            roleDefs = roleDefList != null ? (UIRoleDefinition[])roleDefList.ToArray( typeof( UIRoleDefinition ) ) : null;
            roleNames = roleNameList != null ? (string[])roleNameList.ToArray( typeof( string ) ) : null;
        }
        #endregion //GetRolesHelper
		#endregion // UltraControlBase related
    
	}
	#endregion // StyleUtils Class


}
