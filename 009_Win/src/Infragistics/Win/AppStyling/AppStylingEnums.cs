// Written for the build: the enumerations and delegates of application styling that the style
// library, the role and component definitions and the controls of every part use.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The states a <see cref="UIRole"/> can hold appearances for. Each state is one bit; the style
	/// information keeps one entry per set bit, lowest bit first.
	/// </summary>
	[Flags]
	public enum RoleState : long
	{
		/// <summary>No state.</summary>
		None						= 0,
		/// <summary>The normal state.</summary>
		Normal						= 1L << 0,
		/// <summary>The mouse is over the element.</summary>
		HotTracked					= 1L << 1,
		/// <summary>The element is pressed.</summary>
		Pressed						= 1L << 2,
		/// <summary>The element is active.</summary>
		Active						= 1L << 3,
		/// <summary>The element is selected.</summary>
		Selected					= 1L << 4,
		/// <summary>The element is disabled.</summary>
		Disabled					= 1L << 5,
		/// <summary>The element is expanded.</summary>
		Expanded					= 1L << 6,
		/// <summary>The element is collapsed.</summary>
		Collapsed					= 1L << 7,
		/// <summary>The element is checked.</summary>
		Checked						= 1L << 8,
		/// <summary>The element is unchecked.</summary>
		Unchecked					= 1L << 9,
		/// <summary>The element is neither checked nor unchecked.</summary>
		Indeterminate				= 1L << 10,
		/// <summary>A checked element the mouse is over.</summary>
		CheckedHotTracked			= 1L << 11,
		/// <summary>A checked element that is pressed.</summary>
		CheckedPressed				= 1L << 12,
		/// <summary>A selected element the mouse is over.</summary>
		HotTrackedSelected			= 1L << 13,
		/// <summary>The element is read only.</summary>
		ReadOnly					= 1L << 14,
		/// <summary>The element has the input focus.</summary>
		Focused						= 1L << 15,
		/// <summary>The element is in edit mode.</summary>
		EditMode					= 1L << 16,
		/// <summary>A link that has been visited.</summary>
		VisitedLink					= 1L << 17,
		/// <summary>The element's drop down is open.</summary>
		OnDropDown					= 1L << 18,
		/// <summary>The element is highlighted.</summary>
		Highlighted					= 1L << 19,
		/// <summary>The element holds an error.</summary>
		Error						= 1L << 20,
		/// <summary>The page shown in print preview.</summary>
		CurrentInPrintPreview		= 1L << 21,
		/// <summary>The current page among the print preview thumbnails.</summary>
		CurrentPageInThumbnail		= 1L << 22,
		/// <summary>A paste target.</summary>
		Paste						= 1L << 23,
		/// <summary>An alternate item of a list.</summary>
		AlternateItem				= 1L << 24,
		/// <summary>The active cell of a grid.</summary>
		ActiveCell					= 1L << 25,
		/// <summary>A grid row being added.</summary>
		AddRow						= 1L << 26,
		/// <summary>The card area of a grid.</summary>
		CardArea					= 1L << 27,
		/// <summary>A grid cell holding a data error.</summary>
		DataError					= 1L << 28,
		/// <summary>The filter row of a grid.</summary>
		FilterRow					= 1L << 29,
		/// <summary>A row the filters let through.</summary>
		FilteredIn					= 1L << 30,
		/// <summary>A row the filters leave out.</summary>
		FilteredOut					= 1L << 31,
		/// <summary>A fixed column of a grid.</summary>
		FixedColumn					= 1L << 32,
		/// <summary>A fixed row of a grid.</summary>
		FixedRow					= 1L << 33,
		/// <summary>A grid cell whose formula has an error.</summary>
		FormulaError				= 1L << 34,
		/// <summary>A column the grid is grouped by.</summary>
		GroupByColumn				= 1L << 35,
		/// <summary>A group-by row of a grid.</summary>
		GroupByRow					= 1L << 36,
		/// <summary>A column whose filters are active.</summary>
		HasActiveFilters			= 1L << 37,
		/// <summary>A grid cell in edit mode.</summary>
		InEdit						= 1L << 38,
		/// <summary>A merged grid cell.</summary>
		MergedCell					= 1L << 39,
		/// <summary>An alternate row of a grid.</summary>
		RowAlternate				= 1L << 40,
		/// <summary>A grid row the mouse is over.</summary>
		RowHotTracked				= 1L << 41,
		/// <summary>The template add row of a grid.</summary>
		TemplateAddRow				= 1L << 42,
		/// <summary>A role definition flag: the role applies the hot tracked appearance.</summary>
		ApplyHot					= 1L << 59,
		/// <summary>A role definition flag: the role applies the pressed appearance.</summary>
		ApplyPressed				= 1L << 60,
		/// <summary>A role definition flag: the role applies the selected appearance.</summary>
		ApplySelected				= 1L << 61,
		/// <summary>A role definition flag: the role uses the disabled state.</summary>
		UsesDisabledState			= 1L << 62
	}

	/// <summary>
	/// The style properties, besides the appearance, a role can hold. The value of each is stored at
	/// the index of its bit among the set bits.
	/// </summary>
	[Flags]
	public enum StyleProperty
	{
		/// <summary>The border style.</summary>
		BorderStyle		= 1 << 0,
		/// <summary>The button style.</summary>
		ButtonStyle		= 1 << 1
	}

	/// <summary>
	/// The view style a style set or component style gives the components.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>The component's own setting.</summary>
		Default,
		/// <summary>Standard.</summary>
		Standard,
		/// <summary>Office 2000.</summary>
		Office2000,
		/// <summary>Office XP.</summary>
		OfficeXp,
		/// <summary>Office 2003.</summary>
		Office2003,
		/// <summary>Visual Studio 2005.</summary>
		VisualStudio2005,
		/// <summary>Office 2007.</summary>
		Office2007,
		/// <summary>Scenic ribbon.</summary>
		ScenicRibbon,
		/// <summary>Windows 7.</summary>
		Windows7,
		/// <summary>Office 2010.</summary>
		Office2010,
		/// <summary>Windows XP (drawn as Office XP).</summary>
		WindowsXP,
		/// <summary>Office XP (same as OfficeXp).</summary>
		OfficeXP = OfficeXp
	}

	/// <summary>
	/// How a style library is checked while it is loaded.
	/// </summary>
	public enum StyleLoadOption
	{
		/// <summary>Loaded as is.</summary>
		None,
		/// <summary>Invalid values are dropped.</summary>
		ValidateAndDiscard,
		/// <summary>Invalid values are kept as they were read.</summary>
		ValidateAndStore,
		/// <summary>Validated while the contents are read and stored (same as ValidateAndStore).</summary>
		Validate = ValidateAndStore
	}

	/// <summary>
	/// What is merged into the style information of a role.
	/// </summary>
	[Flags]
	public enum StyleMergeCategories
	{
		/// <summary>The resources the states name.</summary>
		Resources			= 1 << 0,
		/// <summary>The styles of the roles deriving from the role.</summary>
		Descendants			= 1 << 1,
		/// <summary>The style sets the style set is based on.</summary>
		BasedOnStyleSets	= 1 << 2,
		/// <summary>All of the above.</summary>
		All					= Resources | Descendants | BasedOnStyleSets
	}

	/// <summary>
	/// Delegate of the <see cref="StyleManager.StyleChanged"/> event.
	/// </summary>
	public delegate void StyleChangedEventHandler( object sender, StyleChangedEventArgs e );
}

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// The properties a <see cref="UIRole"/> supports.
	/// </summary>
	[Flags]
	public enum SupportedRoleProperties
	{
		/// <summary>None besides the appearance.</summary>
		None				= 0,
		/// <summary>The border style.</summary>
		BorderStyle			= 1 << 0,
		/// <summary>The button style.</summary>
		ButtonStyle			= 1 << 1,
		/// <summary>The appearance.</summary>
		Appearance			= 1 << 2,
		/// <summary>Whether the element takes the focus.</summary>
		AcceptsFocus		= 1 << 3,
		/// <summary>Whether normal images are drawn for disabled elements.</summary>
		DrawNormalImages	= 1 << 4
	}

	/// <summary>
	/// The properties a component supports. The names match the component style settings' property names.
	/// </summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		/// <summary>None.</summary>
		None						= 0,
		/// <summary>The button style.</summary>
		ButtonStyle					= 1 << 0,
		/// <summary>The header style.</summary>
		HeaderStyle					= 1 << 1,
		/// <summary>The resolution order.</summary>
		ResolutionOrder				= 1 << 2,
		/// <summary>Whether flat mode is used.</summary>
		UseFlatMode					= 1 << 3,
		/// <summary>Whether operating system themes are used.</summary>
		UseOsThemes					= 1 << 4,
		/// <summary>The view style.</summary>
		ViewStyle					= 1 << 5,
		/// <summary>The check box glyphs.</summary>
		CheckBoxGlyphInfo			= 1 << 6,
		/// <summary>The radio button glyphs.</summary>
		RadioButtonGlyphInfo		= 1 << 7,
		/// <summary>The custom properties.</summary>
		CustomProperties			= 1 << 8,
		/// <summary>The border style.</summary>
		BorderStyle					= 1 << 9,
		/// <summary>The appearance.</summary>
		Appearance					= 1 << 10,
		/// <summary>The back color.</summary>
		BackColor					= 1 << 11,
		/// <summary>The fore color.</summary>
		ForeColor					= 1 << 12,
		/// <summary>The draw filter.</summary>
		DrawFilter					= 1 << 13,
		/// <summary>The formatted text.</summary>
		FormattedText				= 1 << 14,
		/// <summary>Hot tracking.</summary>
		HotTracking					= 1 << 15,
		/// <summary>The image and its transparent color.</summary>
		ImageAndTransparentColor	= 1 << 16,
		/// <summary>The scroll bar look.</summary>
		ScrollBarLook				= 1 << 17,
		/// <summary>The tool tips.</summary>
		ToolTips					= 1 << 18,
		/// <summary>The component role.</summary>
		ComponentRole				= 1 << 19,
		/// <summary>The extended roles.</summary>
		ExtendedRoles				= 1 << 20
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The parts of a style library loaded or saved.
	/// </summary>
	[Flags]
	public enum StyleLibraryCategories
	{
		/// <summary>None.</summary>
		None			= 0,
		/// <summary>The style sets.</summary>
		StyleSets		= 1 << 0,
		/// <summary>The resources.</summary>
		Resources		= 1 << 1,
		/// <summary>The target components of the style sets.</summary>
		TargetComponent	= 1 << 2,
		/// <summary>Everything.</summary>
		All				= StyleSets | Resources | TargetComponent
	}

	/// <summary>
	/// Whether an <see cref="InboxControlStyler"/> applies the application style to the controls.
	/// </summary>
	public enum ApplyAppStyling
	{
		/// <summary>Each control's setting decides; styled where it has none.</summary>
		UseControlSettingAndDefaultToEnabled,
		/// <summary>Each control's setting decides; not styled where it has none.</summary>
		UseControlSettingAndDefaultToDisabled,
		/// <summary>Always styled.</summary>
		Always,
		/// <summary>Never styled.</summary>
		Never
	}

	/// <summary>
	/// Whether the selected component role is affected by the current style set.
	/// </summary>
	public enum ComponentRoleFilterState
	{
		/// <summary>No filter.</summary>
		None,
		/// <summary>The component is not affected by the current style set.</summary>
		NotAffectedByCurrentStyleSet
	}

	/// <summary>
	/// What a role selection asks for.
	/// </summary>
	public enum RoleSelectionAction
	{
		/// <summary>Select the role.</summary>
		SelectRole,
		/// <summary>Select the component role.</summary>
		SelectComponentRole,
		/// <summary>Filter by the component role.</summary>
		FilterByComponentRole
	}

	/// <summary>
	/// Delegate of the <see cref="CustomPropertyManager.PropertyChanged"/> event.
	/// </summary>
	public delegate void CustomPropertyChangedEventHandler( object sender, CustomPropertyChangedEventArgs e );

	/// <summary>
	/// Delegate of the <see cref="RoleSelectionUI.RoleSelected"/> event.
	/// </summary>
	public delegate void RoleSelectedEventHandler( object sender, RoleSelectedEventArgs e );

	/// <summary>
	/// Delegate of the <see cref="RoleSelectionUI.QueryDisplayRoleUI"/> event.
	/// </summary>
	public delegate void QueryDisplayRoleUIEventHandler( object sender, QueryDisplayRoleUIEventArgs e );

	/// <summary>
	/// Delegate of the <see cref="RoleSelectionUI.QueryComponentRole"/> event.
	/// </summary>
	public delegate void QueryComponentRoleEventHandler( object sender, QueryComponentRoleEventArgs e );

	/// <summary>
	/// The properties of the inbox control styler settings whose changes are notified.
	/// </summary>
	public enum InboxControlStylerPropertyIds
	{
		/// <summary>StyleLibraryName</summary>
		StyleLibraryName,
		/// <summary>StyleSetName</summary>
		StyleSetName,
		/// <summary>UseAppStyling</summary>
		UseAppStyling
	}
}
