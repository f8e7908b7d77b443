/*
 * Defines the grid's application styling roles and custom style properties as flat tables, and
 * resolves and caches the values a layout or band draws from them. Each lookup goes from a band or
 * layout to the layout's grid and on to that grid's ComponentRole; when any link in that chain is
 * null, the methods fall back to null, a Default value or ControlOnly. A resolved value is stored
 * in the property cache of the layout or band it was asked for, keyed by the integer of its
 * CustomProperty or CachedProperty member. It is read back from there until one of the
 * DirtyCachedPropertyVals overloads clears that cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinGrid
{
	#region StyleUtils Class

	/// <summary>
	/// Utility class containing the grid's application styling code: its roles, its custom style properties
	/// and the cache of the values resolved from them (per layout and per band).
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Private so that no instance can be made; every member is static.
		/// </summary>
		private StyleUtils()
		{
		}

		#region ComponentType

		/// <summary>
		/// Bit flags, so that a single role or property row can belong to several components at
		/// once and a caller can ask for several components by OR-ing them together.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			/// <summary>
			/// Values are single bits: Grid 1, DropDown 2, Combo 4, ColumnChooser 8,
			/// RowEditTemplate 16, CellProxy 32, so All is 63.
			/// </summary>
			None = 0,
			Grid = 1 << 0,
			DropDown = 1 << 1,
			Combo = 1 << 2,
			ColumnChooser = 1 << 3,
			RowEditTemplate = 1 << 4,
			CellProxy = 1 << 5,
			All = Grid | DropDown | Combo | ColumnChooser | RowEditTemplate | CellProxy,
		}

		/// <summary>
		/// GridLike is 15: every component except RowEditTemplate and CellProxy.
		/// </summary>
		private const ComponentType GridLike = ComponentType.Grid | ComponentType.DropDown | ComponentType.Combo | ComponentType.ColumnChooser;
		/// <summary>
		/// CellLike is 47: GridLike plus CellProxy, used by the cell and cell button rows of the
		/// table.
		/// </summary>
		private const ComponentType CellLike = GridLike | ComponentType.CellProxy;

		#endregion //ComponentType

		#region Role

		/// <summary>
		/// The integer of each member is the slot that GetSortedRoleNamesForCaching gives the
		/// role's name, so the members run from 0 (UltraGrid) to 40 (DropDownDropDownResizeHandle).
		/// </summary>
		internal enum Role
		{
			UltraGrid,
			UltraDropDown,
			UltraCombo,
			UltraGridColumnChooser,
			GridCaption,
			Row,
			Cell,
			CellButton,
			CellEditButton,
			RowSelector,
			RowSelectorHeader,
			ColumnHeader,
			GroupHeader,
			BandHeader,
			GroupByRow,
			GroupByBox,
			GroupByBoxPrompt,
			GroupByBoxBandLabel,
			GroupByBoxColumnHeader,
			AddNewBox,
			AddNewBoxPrompt,
			AddNewBoxButton,
			CardArea,
			CardCaption,
			CardLabelArea,
			SummaryFooter,
			SummaryFooterCaption,
			SummaryValue,
			SpecialRowSeparator,
			FilterOperator,
			FilterClearButton,
			ColumnChooserButton,
			EmptyRowsArea,
			RowScrollRegionSplitBox,
			RowScrollRegionSplitterBar,
			ColScrollRegionSplitBox,
			ColScrollRegionSplitterBar,
			ScrollRegionSplitBox,
			PageHeader,
			PageFooter,
			DropDownDropDownResizeHandle,
		}

		#endregion //Role

		#region ROLES

		/// <summary>
		/// ROLES is read as rows of six entries; these constants are the column offsets within a
		/// row, so entry i + ROLES_ROLE_NAME holds the name of the row that starts at i.
		/// </summary>
		private const int ROLES_STEP = 6;
		private const int ROLES_ROLE_ENUM = 0,
			ROLES_ROLE_NAME = 1,
			ROLES_BASE_ROLE_NAME = 2,
			ROLES_ASSOCIATED_COMPONENTS = 3,
			ROLES_SUPPORTED_PROPERTIES = 4,
			ROLES_STATES = 5;

		/// <summary>
		/// States that row-level roles may be styled in; RowSelector adds HotTracked to this set.
		/// </summary>
		private const RoleState RowStates = RoleState.Normal | RoleState.Active | RoleState.Selected | RoleState.AlternateItem
			| RoleState.RowHotTracked | RoleState.AddRow | RoleState.TemplateAddRow | RoleState.FilterRow | RoleState.FilteredIn
			| RoleState.FilteredOut | RoleState.FixedRow | RoleState.HasActiveFilters | RoleState.DataError;

		/// <summary>
		/// Cell states are a superset of row states, because a cell also takes on the state of its
		/// row.
		/// </summary>
		private const RoleState CellStates = RowStates | RoleState.ActiveCell | RoleState.EditMode | RoleState.FixedColumn
			| RoleState.FormulaError | RoleState.GroupByColumn | RoleState.MergedCell | RoleState.HotTracked | RoleState.ReadOnly;

		/// <summary>
		/// Shared by every role whose base role is "Button" and that supports ButtonStyle.
		/// </summary>
		private const RoleState ButtonStates = RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled;

		/// <summary>
		/// Each row holds the Role member, the role name, the base role name, the components it
		/// belongs to, the supported properties and the allowed states, in that order. The loops
		/// below step through it by ROLES_STEP and cast each entry to its column's type, so a row
		/// with a missing or misplaced entry shifts every row after it.
		/// </summary>
		private static readonly object[] ROLES = new object[]
		{
			Role.UltraGrid, "UltraGrid", "ControlArea", ComponentType.Grid, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, RoleState.Normal,
			Role.UltraDropDown, "UltraDropDown", "ControlArea", ComponentType.DropDown, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, RoleState.Normal,
			Role.UltraCombo, "UltraCombo", "ControlArea", ComponentType.Combo, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, RoleState.Normal,
			Role.UltraGridColumnChooser, "UltraGridColumnChooser", "ControlArea", ComponentType.ColumnChooser, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle, RoleState.Normal,
			Role.GridCaption, "GridCaption", "Header", GridLike, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.Row, "GridRow", "Base", GridLike, SupportedRoleProperties.BorderStyle, RowStates,
			Role.Cell, "GridCell", "Base", CellLike, SupportedRoleProperties.BorderStyle, CellStates,
			Role.CellButton, "GridCellButton", "Button", CellLike, SupportedRoleProperties.ButtonStyle, ButtonStates,
			Role.CellEditButton, "GridCellEditButton", "Button", CellLike, SupportedRoleProperties.ButtonStyle, ButtonStates,
			Role.RowSelector, "GridRowSelector", "Header", GridLike, SupportedRoleProperties.BorderStyle, RowStates | RoleState.HotTracked,
			Role.RowSelectorHeader, "GridRowSelectorHeader", "Header", GridLike, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.ColumnHeader, "GridColumnHeader", "Header", GridLike, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Selected | RoleState.FixedColumn | RoleState.GroupByColumn | RoleState.HasActiveFilters,
			Role.GroupHeader, "GridGroupHeader", "Header", GridLike, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Selected | RoleState.FixedColumn,
			Role.BandHeader, "GridBandHeader", "Header", GridLike, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.GroupByRow, "GridGroupByRow", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Active | RoleState.Selected | RoleState.HotTracked,
			Role.GroupByBox, "GridGroupByBox", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.GroupByBoxPrompt, "GridGroupByBoxPrompt", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.GroupByBoxBandLabel, "GridGroupByBoxBandLabel", "Header", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.GroupByBoxColumnHeader, "GridGroupByBoxColumnHeader", "Header", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.HotTracked | RoleState.Pressed,
			Role.AddNewBox, "GridAddNewBox", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.AddNewBoxPrompt, "GridAddNewBoxPrompt", "Base", ComponentType.Grid, SupportedRoleProperties.None, RoleState.Normal,
			Role.AddNewBoxButton, "GridAddNewBoxButton", "Button", ComponentType.Grid, SupportedRoleProperties.ButtonStyle, ButtonStates,
			Role.CardArea, "GridCardArea", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.CardCaption, "GridCardCaption", "Header", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Active | RoleState.Selected,
			Role.CardLabelArea, "GridCardLabelArea", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.SummaryFooter, "GridSummaryFooter", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.SummaryFooterCaption, "GridSummaryFooterCaption", "Header", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.SummaryValue, "GridSummaryValue", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.SpecialRowSeparator, "GridSpecialRowSeparator", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.FilterOperator, "GridFilterOperator", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.HasActiveFilters,
			Role.FilterClearButton, "GridFilterClearButton", "Button", ComponentType.Grid, SupportedRoleProperties.ButtonStyle, ButtonStates,
			Role.ColumnChooserButton, "GridColumnChooserButton", "Button", GridLike, SupportedRoleProperties.ButtonStyle, ButtonStates,
			Role.EmptyRowsArea, "GridEmptyRowsArea", "Base", ComponentType.Grid, SupportedRoleProperties.None, RoleState.Normal,
			Role.RowScrollRegionSplitBox, "GridRowScrollRegionSplitBox", "Button", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.RowScrollRegionSplitterBar, "GridRowScrollRegionSplitterBar", "Base", ComponentType.Grid, SupportedRoleProperties.None, RoleState.Normal,
			Role.ColScrollRegionSplitBox, "GridColScrollRegionSplitBox", "Button", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.ColScrollRegionSplitterBar, "GridColScrollRegionSplitterBar", "Base", ComponentType.Grid, SupportedRoleProperties.None, RoleState.Normal,
			Role.ScrollRegionSplitBox, "GridScrollRegionSplitBox", "Button", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PageHeader, "GridPageHeader", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.PageFooter, "GridPageFooter", "Base", ComponentType.Grid, SupportedRoleProperties.BorderStyle, RoleState.Normal,
			Role.DropDownDropDownResizeHandle, "GridDropDownResizeHandle", "DropDownResizeHandle", ComponentType.DropDown | ComponentType.Combo, SupportedRoleProperties.None, RoleState.Normal,
		};

		#endregion //ROLES

		#region Component names

		/// <summary>
		/// Matches only exact single values; None, Grid or any combination of flags falls through
		/// to the default and gives the grid's role name.
		/// </summary>
		internal static string GetComponentRoleName( ComponentType componentType )
		{
			// For example, DropDown | Combo is neither case value, so it returns GRID_ROLE_NAME.
			switch ( componentType )
			{
				case ComponentType.DropDown:
					return UltraGridRole.DROPDOWN_ROLE_NAME;
				case ComponentType.Combo:
					return UltraGridRole.COMBO_ROLE_NAME;
				case ComponentType.ColumnChooser:
					return UltraGridRole.COLUMN_CHOOSER_ROLE_NAME;
				case ComponentType.RowEditTemplate:
					return UltraGridRowEditTemplateRole.ROWEDITTEMPLATE_ROLE_NAME;
				case ComponentType.CellProxy:
					return UltraGridCellProxyRole.GRIDCELLPROXY_ROLE_NAME;
				default:
					return UltraGridRole.GRID_ROLE_NAME;
			}
		}

		/// <summary>
		/// The checks run in order and the first match wins; a null grid matches none of them and
		/// gives Grid.
		/// </summary>
		internal static ComponentType GetComponentType( UltraGridBase grid )
		{
			if ( grid is UltraCombo )
				return ComponentType.Combo;
			if ( grid is UltraDropDown )
				return ComponentType.DropDown;
			if ( grid is ColumnChooserGrid )
				return ComponentType.ColumnChooser;
			return ComponentType.Grid;
		}

		#endregion //Component names

		#region Role definitions and names

		/// <summary>
		/// Builds one UIRoleDefinition for each row whose component flags share at least one bit
		/// with the requested components, in table order.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType components )
		{
			List<UIRoleDefinition> list = new List<UIRoleDefinition>();
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				// Example: for DropDown (2), the UltraGrid row (1) is skipped, while GridCaption
				// (GridLike, 15) and the resize handle row (DropDown | Combo, 6) are kept.
				if ( 0 == ( components & (ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS] ) )
					continue;

				list.Add( new UIRoleDefinition( (string)ROLES[i + ROLES_ROLE_NAME], (string)ROLES[i + ROLES_BASE_ROLE_NAME],
					(RoleState)ROLES[i + ROLES_STATES], (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPERTIES] ) );
			}
			return list.ToArray();
		}

		/// <summary>
		/// Uses the same bit test as GetRoleDefinitions, so for a given component both arrays list
		/// the same roles in the same order.
		/// </summary>
		internal static string[] GetRoleNames( ComponentType components )
		{
			List<string> list = new List<string>();
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				if ( 0 != ( components & (ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS] ) )
					list.Add( (string)ROLES[i + ROLES_ROLE_NAME] );
			}
			return list.ToArray();
		}

		// The names are indexed by the Role enum so that ComponentRole.GetRole( (int)role ) finds them.
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// With All (63), every row's flags match, so each slot of the result gets its name.
			return GetSortedRoleNamesForCaching( ComponentType.All );
		}

		// Roles that do not belong to the component keep an empty slot.
		internal static string[] GetSortedRoleNamesForCaching( ComponentType components )
		{
			// One slot per row: 246 entries divided by 6 gives 41 slots, one for each Role member.
			string[] names = new string[ROLES.Length / ROLES_STEP];
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				// The slot comes from the row's Role value and not from its position in the table,
				// so GridCell goes to slot 6 wherever its row sits. A slot whose row is filtered
				// out stays null.
				if ( 0 != ( components & (ComponentType)ROLES[i + ROLES_ASSOCIATED_COMPONENTS] ) )
					names[(int)(Role)ROLES[i + ROLES_ROLE_ENUM]] = (string)ROLES[i + ROLES_ROLE_NAME];
			}
			return names;
		}

		#endregion //Role definitions and names

		#region GetComponentRole

		/// <summary>
		/// A band is mapped to its own layout; any other object that is not a layout gives null.
		/// </summary>
		private static UltraGridLayout GetLayout( object owner )
		{
			UltraGridBand band = owner as UltraGridBand;
			if ( null != band )
				return band.Layout;
			return owner as UltraGridLayout;
		}

		/// <summary>
		/// Walks owner to layout to grid to ComponentRole, and returns null as soon as one link is
		/// missing.
		/// </summary>
		private static ComponentRole GetComponentRole( object owner )
		{
			UltraGridLayout layout = GetLayout( owner );
			UltraGridBase grid = null != layout ? layout.Grid : null;
			return null != grid ? grid.ComponentRole : null;
		}

		#endregion //GetComponentRole

		#region GetRole

		/// <summary>
		/// Convenience overload for callers that don't need the resolution order.
		/// </summary>
		internal static UIRole GetRole( UltraGridLayout layout, Role role )
		{
			ResolutionOrderInfo order;
			return GetRole( layout, role, out order );
		}

		internal static UIRole GetRole( UltraGridBand band, Role role )
		{
			ResolutionOrderInfo order;
			return GetRole( band, role, out order );
		}

		internal static UIRole GetRole( UltraGridLayout layout, Role role, out ResolutionOrderInfo resolutionOrder )
		{
			return GetRoleHelper( layout, role, out resolutionOrder );
		}

		internal static UIRole GetRole( UltraGridBand band, Role role, out ResolutionOrderInfo resolutionOrder )
		{
			return GetRoleHelper( band, role, out resolutionOrder );
		}

		/// <summary>
		/// The resolution order info is fetched even when componentRole is null and is handed to
		/// the caller as it comes back; the role itself is null in that case.
		/// </summary>
		private static UIRole GetRoleHelper( object owner, Role role, out ResolutionOrderInfo resolutionOrder )
		{
			ComponentRole componentRole = GetComponentRole( owner );
			resolutionOrder = ComponentRole.GetResolutionOrderInfo( componentRole );
			return null != componentRole ? componentRole.GetRole( (int)role ) : null;
		}

		/// <summary>
		/// A null layout passes a null grid, which GetComponentType maps to Grid, so the result is
		/// Role.UltraGrid.
		/// </summary>
		internal static Role GetControlAreaRole( UltraGridLayout layout )
		{
			switch ( GetComponentType( null != layout ? layout.Grid : null ) )
			{
				case ComponentType.Combo:
					return Role.UltraCombo;
				case ComponentType.DropDown:
					return Role.UltraDropDown;
				case ComponentType.ColumnChooser:
					return Role.UltraGridColumnChooser;
				default:
					return Role.UltraGrid;
			}
		}

		// The role of a header element; column headers shown in the group-by box use their own role.
		internal static Role GetHeaderRole( HeaderBase header, bool inGroupByBox )
		{
			// GroupHeader and BandHeader are checked first, so inGroupByBox only decides the role
			// of the remaining, column, headers.
			if ( header is GroupHeader )
				return Role.GroupHeader;
			if ( header is BandHeader )
				return Role.BandHeader;
			return inGroupByBox ? Role.GroupByBoxColumnHeader : Role.ColumnHeader;
		}

		/// <summary>
		/// Falls back to ControlOnly when no component role can be reached, the same fallback
		/// CachePropertyValueHelper uses.
		/// </summary>
		internal static ResolutionOrder GetResolutionOrderEnum( UltraGridLayout layout )
		{
			ComponentRole componentRole = GetComponentRole( layout );
			return null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.ControlOnly;
		}

		/// <summary>
		/// HeaderStyle.Default is returned when the layout has no component role.
		/// </summary>
		internal static HeaderStyle GetComponentRoleHeaderStyle( UltraGridLayout layout )
		{
			ComponentRole componentRole = GetComponentRole( layout );
			return null != componentRole ? componentRole.HeaderStyle : HeaderStyle.Default;
		}

		#endregion //GetRole

		#region ResolveAppearance

		/// <summary>
		/// A null role leaves both appData and flags untouched, so the caller's other appearance
		/// sources still see every requested property as unresolved.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		/// <summary>
		/// Passes the context's UnresolvedProps by reference, so the properties the role resolves
		/// are removed from the context itself.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			ResolveAppearance( role, state, ref appData, ref context.UnresolvedProps );
		}

		// Resolves the context's role in the given state; the callers decide whether that comes before or
		// after the control's own settings from the context's resolution order.
		internal static void ResolveAppearance( RoleState state, ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// The context's own role is used; when it is null the call does nothing.
			ResolveAppearance( context.Role, state, ref appData, ref context.UnresolvedProps );
		}

		#endregion //ResolveAppearance

		#region Custom Properties

		/// <summary>
		/// The integer of each member is the row of GetCustomPropertiesInfo that describes it, so
		/// members must keep the same order as those rows. LastValue is 26.
		/// </summary>
		internal enum CustomProperty
		{
			ActiveCellBorderThickness,
			CardCollapsedIndicatorImage,
			CardExpandedIndicatorImage,
			DefaultSelectedBackColor,
			DefaultSelectedForeColor,
			DragDropIndicatorColor,
			DragDropIndicatorImageBottom,
			DragDropIndicatorImageLeft,
			DragDropIndicatorImageRight,
			DragDropIndicatorImageTop,
			FilterDropDownButtonImage,
			FilterDropDownButtonImageActive,
			HeaderCheckBoxAlignment,
			RowEditTemplateRowSelectorImage,
			RowSelectorStyle,
			SelectionOverlayBorderColor,
			SelectionOverlayBorderThickness,
			SelectionOverlayColor,
			SummaryButtonImage,
			SummaryDialogIcon,
			SummaryDialogImageAverage,
			SummaryDialogImageCount,
			SummaryDialogImageMaximum,
			SummaryDialogImageMinimum,
			SummaryDialogImageNone,
			SummaryDialogImageSum,
			WrapHeaderText,
			LastValue = WrapHeaderText,
		}

		// Values resolved from role settings rather than custom properties; they share the cache with
		// the custom properties and so are numbered after them.
		internal enum CachedProperty
		{
			/// <summary>
			/// Starts at 27, just past CustomProperty.LastValue, so the 21 members run 27 to 47 and
			/// never collide with a custom property's key in the shared cache.
			/// </summary>
			BorderStyleFilterCell = CustomProperty.LastValue + 1,
			BorderStyleFilterOperator,
			BorderStyleFilterRow,
			BorderStyleGroupByBoxColumnHeader,
			BorderStyleGroupByBoxPrompt,
			BorderStyleSpecialRowSeparator,
			BorderStyleSplitBox,
			BorderStyleTemplateAddRow,
			ButtonStyleAddNewBoxButton,
			ButtonStyleCellButton,
			ButtonStyleCellEditButton,
			ButtonStyleColumnChooserButton,
			ButtonStyleLayout,
			HeaderStyleLayout,
			BorderStyleRow,
			BorderStyleCell,
			BorderStyleHeader,
			BorderStyleCardArea,
			BorderStyleRowSelector,
			BorderStyleSummaryValue,
			BorderStyleSummaryFooterCaption,
		}

		/// <summary>
		/// Width of one row in the custom property table: name, type, default value, components and
		/// description resource id.
		/// </summary>
		private const int CUSTOM_PROPERTY_STEP = 5;

		/// <summary>
		/// Builds a fresh array of 27 rows, 135 entries in all, on each call; every caller reads it
		/// by the row's start index.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// name, type, default value, components, description resource id
			return new object[]
			{
				"ActiveCellBorderThickness", typeof(int), 1, ComponentType.Grid, "LD_UltraGridLayout_P_ActiveCellBorderThickness",
				"CardCollapsedIndicatorImage", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_CardCollapsedIndicatorImage",
				"CardExpandedIndicatorImage", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_CardExpandedIndicatorImage",
				"DefaultSelectedBackColor", typeof(Color), Color.Empty, GridLike, "LD_UltraGridLayout_P_DefaultSelectedBackColor",
				"DefaultSelectedForeColor", typeof(Color), Color.Empty, GridLike, "LD_UltraGridLayout_P_DefaultSelectedForeColor",
				"DragDropIndicatorColor", typeof(Color), Color.Empty, ComponentType.Grid, "LD_UltraGridLayout_P_DragDropIndicatorColor",
				"DragDropIndicatorImageBottom", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_DragDropIndicatorImageBottom",
				"DragDropIndicatorImageLeft", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_DragDropIndicatorImageLeft",
				"DragDropIndicatorImageRight", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_DragDropIndicatorImageRight",
				"DragDropIndicatorImageTop", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_DragDropIndicatorImageTop",
				"FilterDropDownButtonImage", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_FilterDropDownButtonImage",
				"FilterDropDownButtonImageActive", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_FilterDropDownButtonImageActive",
				"HeaderCheckBoxAlignment", typeof(HeaderCheckBoxAlignment), HeaderCheckBoxAlignment.Default, ComponentType.Grid, "LD_UltraGridOverride_P_HeaderCheckBoxAlignment",
				"RowEditTemplateRowSelectorImage", typeof(Image), null, ComponentType.Grid, "LD_UltraGridOverride_P_RowEditTemplateRowSelectorImage",
				"RowSelectorStyle", typeof(HeaderStyle), HeaderStyle.Default, GridLike, "LD_UltraGridOverride_P_RowSelectorStyle",
				"SelectionOverlayBorderColor", typeof(Color), Color.Empty, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayBorderColor",
				"SelectionOverlayBorderThickness", typeof(int), -1, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayBorderThickness",
				"SelectionOverlayColor", typeof(Color), Color.Empty, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayColor",
				"SummaryButtonImage", typeof(Image), null, ComponentType.Grid, "LD_UltraGridLayout_P_SummaryButtonImage",
				"SummaryDialogIcon", typeof(Icon), null, ComponentType.Grid, "LD_SummaryDialog_P_Icon",
				"SummaryDialogImageAverage", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageAverage",
				"SummaryDialogImageCount", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageCount",
				"SummaryDialogImageMaximum", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageMaximum",
				"SummaryDialogImageMinimum", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageMinimum",
				"SummaryDialogImageNone", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageNone",
				"SummaryDialogImageSum", typeof(Image), null, ComponentType.Grid, "LD_SummaryDialog_P_ImageSum",
				"WrapHeaderText", typeof(DefaultableBoolean), DefaultableBoolean.Default, GridLike, "LD_UltraGridOverride_P_WrapHeaderText",
			};
		}

		/// <summary>
		/// Builds one AppStyleProperty for each row whose component flags share a bit with the
		/// requested components.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties( ComponentType components )
		{
			object[] info = GetCustomPropertiesInfo();
			List<AppStyleProperty> list = new List<AppStyleProperty>();
			for ( int i = 0; i < info.Length; i += CUSTOM_PROPERTY_STEP )
			{
				// Column 3 holds the components of the row; for example RowSelectorStyle
				// (GridLike) is kept for Combo while ActiveCellBorderThickness (Grid only) is not.
				if ( 0 == ( components & (ComponentType)info[i + 3] ) )
					continue;

				AppStyleProperty prop = new AppStyleProperty( (string)info[i], (Type)info[i + 1], null );
				// The default value comes from column 2, such as -1 for
				// SelectionOverlayBorderThickness and Color.Empty for the color properties.
				prop.DefaultValue = info[i + 2];
				string description = SR.GetString( (string)info[i + 4] );
				// The description is only assigned when the resource lookup returns non-empty
				// text.
				if ( null != description && description.Length > 0 )
					prop.Description = description;
				list.Add( prop );
			}
			return list.ToArray();
		}

		/// <summary>
		/// Reads the name column of the row that the enum value selects:
		/// SelectionOverlayBorderThickness is 16, so it reads entry 80.
		/// </summary>
		private static string GetCustomPropertyName( CustomProperty prop )
		{
			return (string)GetCustomPropertiesInfo()[(int)prop * CUSTOM_PROPERTY_STEP];
		}

		/// <summary>
		/// Returns null when the layout has no component role or that role has no value set for the
		/// property; the null then reaches the resolver as the style value.
		/// </summary>
		internal static object GetStylePropertyValue( UltraGridLayout layout, CustomProperty prop )
		{
			ComponentRole componentRole = GetComponentRole( layout );
			if ( null == componentRole )
				return null;

			string name = GetCustomPropertyName( prop );
			return componentRole.HasProperty( name ) ? componentRole.GetProperty( name ) : null;
		}

		#endregion //Custom Properties

		#region Property value cache

		// Cached values are kept in the property cache of the layout or band they were resolved for.
		private static StylePropertyCache GetCache( object owner )
		{
			// A band is tested first, so a band's values go into its own cache rather than its
			// layout's; any other owner type gives null.
			UltraGridBand band = owner as UltraGridBand;
			if ( null != band )
				return band.propertyCache;

			UltraGridLayout layout = owner as UltraGridLayout;
			return null != layout ? layout.propertyCache : null;
		}

		// Dirtying a layout's values also dirties those of its bands since they are resolved against it.
		internal static void DirtyCachedPropertyVals( UltraGridLayout layout )
		{
			// A null layout is ignored.
			if ( null == layout )
				return;

			layout.propertyCache.ClearCachedPropertyValues();

			// Bands are only cleared when the layout has a bands collection.
			if ( null != layout.BandsInternal )
			{
				foreach ( UltraGridBand band in layout.BandsInternal )
					band.propertyCache.ClearCachedPropertyValues();
			}
		}

		/// <summary>
		/// Clears only this band's cache; the layout's values and those of other bands stay as they
		/// are.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraGridBand band )
		{
			if ( null != band )
				band.propertyCache.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Without a cache it reports a miss with a null value, so a caller that falls back to
		/// CachePropertyValue computes the value again on every call.
		/// </summary>
		private static bool GetCachedPropertyValHelper( object owner, int prop, out object val )
		{
			StylePropertyCache cache = GetCache( owner );
			if ( null != cache )
				return cache.GetCachedProperty( prop, out val );

			val = null;
			return false;
		}

		/// <summary>
		/// These four overloads differ only in the enum they accept; each passes its integer as the
		/// cache key.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraGridLayout layout, CustomProperty prop, out object val )
		{
			return GetCachedPropertyValHelper( layout, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraGridBand band, CustomProperty prop, out object val )
		{
			return GetCachedPropertyValHelper( band, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraGridLayout layout, CachedProperty prop, out object val )
		{
			return GetCachedPropertyValHelper( layout, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraGridBand band, CachedProperty prop, out object val )
		{
			return GetCachedPropertyValHelper( band, (int)prop, out val );
		}

		/// <summary>
		/// On a hit, the stored value is returned and the style and control values passed in are
		/// ignored. A value that changed after caching is only seen once DirtyCachedPropertyVals
		/// has cleared the cache. On a miss, the value is resolved and stored.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraGridLayout layout, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			object val;
			if ( !GetCachedPropertyVal( layout, prop, out val ) )
				val = CachePropertyValue( layout, prop, controlVal, defVal, resolveVal );
			return val;
		}

		// Resolves the value from the style value and the control's value in the component's resolution
		// order and caches it.
		private static object CachePropertyValueHelper( object owner, int prop, object styleVal, object controlVal, object defVal, object resolveVal )
		{
			// Without a component role the order is ControlOnly.
			ComponentRole componentRole = GetComponentRole( owner );
			ResolutionOrder order = null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.ControlOnly;

			object val = StyleUtilities.CalculateResolvedValue( order, styleVal, controlVal, defVal, resolveVal );
			StylePropertyCache cache = GetCache( owner );
			// When the owner has no cache the resolved value is returned but not stored.
			if ( null != cache )
				cache.CachePropertyValue( prop, val );
			return val;
		}

		/// <summary>
		/// The style value is read from the owner's layout, so every band of a layout gets the same
		/// style value for a property; bands differ only in the control value they pass.
		/// </summary>
		private static object GetStyleValue( object owner, CustomProperty prop )
		{
			return GetStylePropertyValue( GetLayout( owner ), prop );
		}

		/// <summary>
		/// Looks up the style value itself; the overloads below take it from the caller instead.
		/// </summary>
		internal static object CachePropertyValue( UltraGridLayout layout, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			return CachePropertyValueHelper( layout, (int)prop, GetStyleValue( layout, prop ), controlVal, defVal, resolveVal );
		}

		internal static object CachePropertyValue( UltraGridBand band, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			return CachePropertyValueHelper( band, (int)prop, GetStyleValue( band, prop ), controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// For callers that already hold the style value, so no lookup is made.
		/// </summary>
		internal static object CachePropertyValue( UltraGridBand band, CustomProperty prop, object styleVal, object controlVal, object defVal, object resolveVal )
		{
			return CachePropertyValueHelper( band, (int)prop, styleVal, controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// The same as the overload above but keyed by a CachedProperty, for values not backed by a
		/// custom property.
		/// </summary>
		internal static object CachePropertyValue( UltraGridBand band, CachedProperty prop, object styleVal, object controlVal, object defVal, object resolveVal )
		{
			return CachePropertyValueHelper( band, (int)prop, styleVal, controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// The style value is the role's border style, or Default when the role can't be found;
		/// Default is also passed as the default value.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraGridLayout layout, CachedProperty prop, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIRole role = GetRole( layout, eRole );
			return CachePropertyValueHelper( layout, (int)prop, null != role ? role.BorderStyle : UIElementBorderStyle.Default,
				controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		/// <summary>
		/// GetRole with a band goes through the band's layout, so the role is the same for every
		/// band of that layout.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraGridBand band, CachedProperty prop, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIRole role = GetRole( band, eRole );
			return CachePropertyValueHelper( band, (int)prop, null != role ? role.BorderStyle : UIElementBorderStyle.Default,
				controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		/// <summary>
		/// The style value comes from GetRoleButtonStyle, with UIElementButtonStyle.Default as the
		/// default value.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraGridLayout layout, CachedProperty prop, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return CachePropertyValueHelper( layout, (int)prop, GetRoleButtonStyle( layout, eRole ), controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		internal static object CacheButtonStylePropertyValue( UltraGridBand band, CachedProperty prop, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return CachePropertyValueHelper( band, (int)prop, GetRoleButtonStyle( band, eRole ), controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		/// <summary>
		/// Returns Default when there is no component role or the role isn't found.
		/// </summary>
		private static UIElementButtonStyle GetRoleButtonStyle( object owner, Role eRole )
		{
			ComponentRole componentRole = GetComponentRole( owner );
			if ( null == componentRole )
				return UIElementButtonStyle.Default;

			// The role is fetched by the integer of its Role member, and the component role is
			// handed to GetButtonStyle along with it.
			UIRole role = componentRole.GetRole( (int)eRole );
			return null != role ? role.GetButtonStyle( componentRole ) : UIElementButtonStyle.Default;
		}

		#endregion //Property value cache
	}

	#endregion //StyleUtils Class
}
