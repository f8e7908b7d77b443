/*
 * Builds the app-styling metadata for this assembly's controls and editors, and for a set of
 * standard Windows Forms controls. GetRoles returns the named UI roles, each with a parent role,
 * the states it keeps and the role properties it supports. GetSharedObjects returns editor and
 * helper types together with the roles they draw with, the shared objects they rely on and their
 * own style properties. GetComponents returns component definitions for the Ultra components and
 * the plain Windows Forms controls. Roles, shared objects and components refer to one another only
 * by string name, so a renamed role must be renamed everywhere here. Each call builds new lists,
 * and property specs written as six-slot object arrays are turned into AppStyleProperty objects by
 * CreateCustomProperties.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraActivityIndicator;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinToolTip;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using Form = System.Windows.Forms.Form;
using GroupBox = System.Windows.Forms.GroupBox;
using Label = System.Windows.Forms.Label;
using LinkLabel = System.Windows.Forms.LinkLabel;
using ListBox = System.Windows.Forms.ListBox;
using ListView = System.Windows.Forms.ListView;
using MonthCalendar = System.Windows.Forms.MonthCalendar;
using Panel = System.Windows.Forms.Panel;
using PictureBox = System.Windows.Forms.PictureBox;
using PropertyGrid = System.Windows.Forms.PropertyGrid;
using RadioButton = System.Windows.Forms.RadioButton;
using RichTextBox = System.Windows.Forms.RichTextBox;
using SplitContainer = System.Windows.Forms.SplitContainer;
using Splitter = System.Windows.Forms.Splitter;
using TabControl = System.Windows.Forms.TabControl;
using TextBox = System.Windows.Forms.TextBox;
using TrackBar = System.Windows.Forms.TrackBar;
using TreeView = System.Windows.Forms.TreeView;
using UserControl = System.Windows.Forms.UserControl;

namespace Infragistics.Win.AppStyling.Internal
{
	/// <summary>
	/// Holds no per-instance state: its only fields are constant slot indexes, so all three
	/// overrides can be called in any order and any number of times. Each call creates new
	/// definition objects and returns them as a new array.
	/// </summary>
	public class WinAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// The property name. This should be unique for a given category/group.
		/// </summary>
		private const int PropName = 0;

		/// <summary>
		/// The type of the property.
		/// </summary>
		private const int PropType = 1;

		/// <summary>
		/// If needed, type converter to use for the property.
		/// </summary>
		private const int Converter = 2;

		/// <summary>
		/// The description of the property.
		/// </summary>
		private const int Desc = 3;

		/// <summary>
		/// If needed, constraints to be applied to editing this value.
		/// </summary>
		private const int Constraint = 4;

		/// <summary>
		/// The default value.
		/// </summary>
		private const int DefaultValue = 5;

		/// <summary>
		/// Gets the uirole definitions for the related assembly.
		/// </summary>
		/// <returns>an array of uirole definitions</returns>
		public override UIRoleDefinition[] GetRoles()
		{
			// The states shared by the buttons and the roles derived from them.
			RoleState usesAllStates = RoleState.Normal | RoleState.HotTracked | RoleState.Pressed;

			// Filled in declaration order and returned through ToArray, so the order of the
			// returned array follows the order of these Add calls, with the form roles appended
			// last.
			List<UIRoleDefinition> relatedRoles = new List<UIRoleDefinition>();
			// The root of the hierarchy: a null parent name, and the only role here that declares
			// both BorderStyle and ButtonStyle. Every other role in this list names Base or a
			// descendant of Base as its parent, apart from the form roles appended at the end,
			// whose parents come from UltraFormStyleUtils.
			relatedRoles.Add(new UIRoleDefinition("Base", null, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle));
			// These two-argument roles give only a name and a parent. They pass no state or
			// property flags of their own and leave those to the constructor overload's defaults.
			relatedRoles.Add(new UIRoleDefinition("Cell", "Base"));
			relatedRoles.Add(new UIRoleDefinition("Header", "Base"));
			relatedRoles.Add(new UIRoleDefinition("Row", "Base"));
			relatedRoles.Add(new UIRoleDefinition("SplitBox", "Base"));
			relatedRoles.Add(new UIRoleDefinition("SplitterBar", "Base"));
			relatedRoles.Add(new UIRoleDefinition("SplitterBarIntersection", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ControlArea", "Base"));
			// Extends the three shared states with ApplyPressed and ApplySelected. ApplySelected
			// appears on only one other role in this list, StateEditorButton. That role also
			// repeats ApplyPressed because it hangs under ToggleButton rather than directly under
			// Button.
			relatedRoles.Add(new UIRoleDefinition("Button", "Base", usesAllStates | RoleState.ApplyPressed | RoleState.ApplySelected, SupportedRoleProperties.ButtonStyle));

			// The tooltip roles only use the normal state.
			//
			relatedRoles.Add(new UIRoleDefinition("ToolTip", "Base", RoleState.Normal, SupportedRoleProperties.None));
			// Has Base, not ToolTip, as its parent. The title role therefore sits beside ToolTip
			// in the hierarchy rather than beneath it.
			relatedRoles.Add(new UIRoleDefinition("ToolTipTitle", "Base", RoleState.Normal, SupportedRoleProperties.None));
			// The balloon roles use the plain tooltip roles as parents: ToolTipBalloon under
			// ToolTip and ToolTipBalloonTitle under ToolTipTitle. This keeps each balloon variant
			// one level below its non-balloon counterpart.
			relatedRoles.Add(new UIRoleDefinition("ToolTipBalloon", "ToolTip", RoleState.Normal, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("ToolTipBalloonTitle", "ToolTipTitle", RoleState.Normal, SupportedRoleProperties.None));

			// ProgressBarFill is the role named by the ProgressBarEditor shared object in
			// GetSharedObjects. The two mask-character roles are listed by EditorWithMask.
			relatedRoles.Add(new UIRoleDefinition("ProgressBarFill", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MaskLiteralChar", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MaskPromptChar", "Base"));

			// Passes the zero value of RoleState explicitly through the three-argument overload,
			// instead of using the two-argument form that Base-derived roles like Cell use.
			// CheckEditorBase and its two children hang under this role.
			relatedRoles.Add(new UIRoleDefinition("Editor", "Base", default(RoleState)));
			// Parent is ControlArea, not Base, and only the Normal state is declared.
			// UltraProgressBar further down uses this role as its parent.
			relatedRoles.Add(new UIRoleDefinition("EditorControl", "ControlArea", RoleState.Normal));

			// NullText is listed as a related role by both EditorWithMask and EditorWithText.
			relatedRoles.Add(new UIRoleDefinition("NullText", "Base"));

			// The drop-down roles are Base children with no states of their own. EditorWithCombo
			// lists ComboValueListDropDown, and the ValueList shared object lists ValueList.
			relatedRoles.Add(new UIRoleDefinition("DotNetMonthDropDown", "Base"));
			relatedRoles.Add(new UIRoleDefinition("DotNetMonthDropDownTitle", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ComboValueListDropDown", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ValueList", "Base"));

			// Declares Selected alongside Normal, which ValueList needs for its highlighted item.
			// It is the only ValueList-related role here with explicit states.
			relatedRoles.Add(new UIRoleDefinition("ValueListItem", "Base", RoleState.Normal | RoleState.Selected));

			// These buttons don't apply the hot and pressed states, so they fall back on the normal states.
			//
			relatedRoles.Add(new UIRoleDefinition("DropDownButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			// Chains Button to DropDownButton to ComboDropDownButton, three levels deep, with the
			// same shared states at each level. EditorWithCombo lists this leaf role.
			relatedRoles.Add(new UIRoleDefinition("ComboDropDownButton", "DropDownButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			// InkEditorPopupButton is the only role defined in this list that no shared object or
			// component in this file names.
			relatedRoles.Add(new UIRoleDefinition("InkEditorPopupButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			// The only role in this list that sets ApplyHot, on top of the three shared states.
			// FormattedLinkEditor lists it as a related role.
			relatedRoles.Add(new UIRoleDefinition("Link", "Base", usesAllStates | RoleState.ApplyHot));
			// The check-editor roles declare Pressed and UsesDisabledState but not Normal or
			// HotTracked. CheckEditor and CheckEditorWithButton both derive from CheckEditorBase,
			// which derives from Editor.
			relatedRoles.Add(new UIRoleDefinition("CheckEditorBase", "Editor", RoleState.Pressed | RoleState.UsesDisabledState));
			relatedRoles.Add(new UIRoleDefinition("CheckEditor", "CheckEditorBase", RoleState.Pressed | RoleState.UsesDisabledState));
			relatedRoles.Add(new UIRoleDefinition("CheckEditorWithButton", "CheckEditorBase", RoleState.Pressed | RoleState.UsesDisabledState));
			// Narrows to Normal although its parent Button declares all three shared states. Its
			// children (the custom toggle button here and StateEditorButton later) add back the
			// states they need.
			relatedRoles.Add(new UIRoleDefinition("ToggleButton", "Button", RoleState.Normal));
			// Adds HotTracked, Pressed and UsesDisabledState back over the Normal-only
			// ToggleButton. The CheckEditor shared object lists this role.
			relatedRoles.Add(new UIRoleDefinition("CheckEditorCustomToggleButton", "ToggleButton", RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.UsesDisabledState));

			// A Base child with Normal and Pressed but no HotTracked. The OptionSetEditor shared
			// object lists it as its only related role.
			relatedRoles.Add(new UIRoleDefinition("OptionSetEditorItem", "Base", RoleState.Normal | RoleState.Pressed));

			// A generic resize-handle role with two specialised children: the ValueList one, which
			// the ValueList shared object lists, and the drop-down editor button one.
			relatedRoles.Add(new UIRoleDefinition("DropDownResizeHandle", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ValueListDropDownResizeHandle", "DropDownResizeHandle"));
			relatedRoles.Add(new UIRoleDefinition("DropDownEditorButtonDropDownResizeHandle", "DropDownResizeHandle"));

			// SpinButtons
			relatedRoles.Add(new UIRoleDefinition("SpinButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonHorizontal", "SpinButton", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonLeft", "SpinButtonHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonLeftPrevItem", "SpinButtonLeft", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonLeftPrevPage", "SpinButtonLeft", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonLeftMinValue", "SpinButtonLeft", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonRight", "SpinButtonHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonRightNextItem", "SpinButtonRight", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonRightNextPage", "SpinButtonRight", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonRightMaxValue", "SpinButtonRight", usesAllStates));
			// The vertical branch mirrors the horizontal one: Up holds the PrevItem, PrevPage and
			// MinValue leaves, and Down holds NextItem, NextPage and MaxValue. EditorWithText,
			// FormattedLinkEditor and DateTimeEditor list these six vertical leaves.
			relatedRoles.Add(new UIRoleDefinition("SpinButtonVertical", "SpinButton", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonUp", "SpinButtonVertical", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonUpPrevItem", "SpinButtonUp", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonUpPrevPage", "SpinButtonUp", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonUpMinValue", "SpinButtonUp", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonDown", "SpinButtonVertical", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonDownNextItem", "SpinButtonDown", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonDownNextPage", "SpinButtonDown", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("SpinButtonDownMaxValue", "SpinButtonDown", usesAllStates));
			// EditorButton and its relatives are the editor-button roles that EditorWithMask,
			// EditorWithText and FormattedLinkEditor each list. They declare ButtonStyle, like
			// Button.
			relatedRoles.Add(new UIRoleDefinition("EditorButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("DropDownEditorButton", "DropDownButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			// AutoRepeatEditorButton derives from EditorButton. SpinEditorButton, the next role,
			// derives from SpinButton rather than from EditorButton.
			relatedRoles.Add(new UIRoleDefinition("AutoRepeatEditorButton", "EditorButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("SpinEditorButton", "SpinButton", usesAllStates, SupportedRoleProperties.ButtonStyle));

			// This role uses ToggleButton instead of Button.
			//
			relatedRoles.Add(new UIRoleDefinition("StateEditorButton", "ToggleButton", usesAllStates | RoleState.ApplyPressed | RoleState.ApplySelected, SupportedRoleProperties.ButtonStyle));

			// The track-bar button roles form a three-level tree: TrackBarButton, then four kinds
			// (Decrement, Increment, Max, Min), then a Horizontal and a Vertical variant for each.
			// The TrackBarEditor shared object lists every one of them by name.
			relatedRoles.Add(new UIRoleDefinition("TrackBarButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarDecrementButton", "TrackBarButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarDecrementButtonHorizontal", "TrackBarDecrementButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarDecrementButtonVertical", "TrackBarDecrementButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarIncrementButton", "TrackBarButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarIncrementButtonHorizontal", "TrackBarIncrementButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarIncrementButtonVertical", "TrackBarIncrementButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMaxButton", "TrackBarButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMaxButtonHorizontal", "TrackBarMaxButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMaxButtonVertical", "TrackBarMaxButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMinButton", "TrackBarButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMinButtonHorizontal", "TrackBarMinButton", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMinButtonVertical", "TrackBarMinButton", usesAllStates, SupportedRoleProperties.ButtonStyle));

			// Unlike the track-bar buttons, the thumb hangs under Base, so it gets the three
			// shared states and ButtonStyle directly rather than from Button.
			relatedRoles.Add(new UIRoleDefinition("TrackBarThumb", "Base", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarThumbHorizontal", "TrackBarThumb", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("TrackBarThumbVertical", "TrackBarThumb", usesAllStates, SupportedRoleProperties.ButtonStyle));
			// The track and tickmark roles declare only Normal. Tickmarks have three kinds (major,
			// minor, midpoint), matching the extent, location and thickness properties of the
			// TrackBarEditor shared object.
			relatedRoles.Add(new UIRoleDefinition("TrackBarTrack", "Base", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarTrackHorizontal", "TrackBarTrack", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarTrackVertical", "TrackBarTrack", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarTickmarks", "Base", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMajorTickmarks", "TrackBarTickmarks", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMinorTickmarks", "TrackBarTickmarks", RoleState.Normal));
			relatedRoles.Add(new UIRoleDefinition("TrackBarMidpointTickmarks", "TrackBarTickmarks", RoleState.Normal));

			// Adds Expanded to Normal and declares BorderStyle but not ButtonStyle.
			relatedRoles.Add(new UIRoleDefinition("ExpansionIndicator", "Base", RoleState.Normal | RoleState.Expanded, SupportedRoleProperties.BorderStyle));
			// Uses the overload that takes a parent and SupportedRoleProperties but no state. The
			// UltraProgressBar component in GetComponents names this role as its only related
			// role.
			relatedRoles.Add(new UIRoleDefinition("UltraProgressBar", "EditorControl", SupportedRoleProperties.BorderStyle));

			// The scroll-bar roles rooted directly at Base are the intersection, the bar and the
			// track. Of these, only ScrollBarTrackSection declares the shared states.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarIntersection", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ScrollBar", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrack", "Base"));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSection", "Base", usesAllStates));
			// ScrollBarButton is the common parent of the min/max, arrow and thumb branches, so
			// all three derive through Button.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarHorizontal", "ScrollBar"));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarVertical", "ScrollBar"));
			// ScrollBarMinMax splits into Horizontal and Vertical further down, each with separate
			// Min and Max leaf roles.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMinMax", "ScrollBarButton", usesAllStates));
			// This role uses ScrollBarButton.
			//
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrow", "ScrollBarButton", usesAllStates));
			// The thumb also derives from ScrollBarButton, as do the arrows.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarThumb", "ScrollBarButton", usesAllStates));
			// Track orientation roles declare no states of their own. The track-section roles
			// below declare the shared states at every level.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackHorizontal", "ScrollBarTrack"));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackVertical", "ScrollBarTrack"));

			// TrackSection renderings (e.g. ColorScheme2003) require all the states.
			//
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionHorizontal", "ScrollBarTrackSection", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionVertical", "ScrollBarTrackSection", usesAllStates));
			// Leaf roles for the track sections: Left and Right sit under the horizontal section,
			// and Top and Bottom under the vertical one. These four leaves are the track-section
			// roles the ScrollBar shared object lists.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionLeft", "ScrollBarTrackSectionHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionRight", "ScrollBarTrackSectionHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionTop", "ScrollBarTrackSectionVertical", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarTrackSectionBottom", "ScrollBarTrackSectionVertical", usesAllStates));

			relatedRoles.Add(new UIRoleDefinition("ScrollBarThumbHorizontal", "ScrollBarThumb", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarThumbVertical", "ScrollBarThumb", usesAllStates));
			
			// The ScrollBar shared object lists only these leaf min/max roles, not ScrollBarMinMax
			// or its Horizontal and Vertical levels.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMinMaxHorizontal", "ScrollBarMinMax", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMinButtonHorizontal", "ScrollBarMinMaxHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMaxButtonHorizontal", "ScrollBarMinMaxHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMinMaxVertical", "ScrollBarMinMax", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMinButtonVertical", "ScrollBarMinMaxVertical", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarMaxButtonVertical", "ScrollBarMinMaxVertical", usesAllStates));
			// Arrow roles follow the same pattern: an orientation level, then directional leaves
			// (Left/Right, Up/Down). Only the leaves are named by the ScrollBar shared object.
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowHorizontal", "ScrollBarArrow", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowLeft", "ScrollBarArrowHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowRight", "ScrollBarArrowHorizontal", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowVertical", "ScrollBarArrow", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowUp", "ScrollBarArrowVertical", usesAllStates));
			relatedRoles.Add(new UIRoleDefinition("ScrollBarArrowDown", "ScrollBarArrowVertical", usesAllStates));


			// These use base and not Button so we need to explicitly indicate the states.
			//
			relatedRoles.Add(new UIRoleDefinition("TabItem", "Base", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			// Each tab-item level repeats the same four states: Normal, Selected, Pressed,
			// Disabled. Horizontal splits into Top and Bottom, and Vertical into Left and Right.
			relatedRoles.Add(new UIRoleDefinition("TabItemHorizontal", "TabItem", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabItemHorizontalTop", "TabItemHorizontal", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabItemHorizontalBottom", "TabItemHorizontal", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabItemVertical", "TabItem", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabItemVerticalLeft", "TabItemVertical", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabItemVerticalRight", "TabItemVertical", RoleState.Normal | RoleState.Selected | RoleState.Pressed | RoleState.Disabled, SupportedRoleProperties.None));

			// Tab area and client area roles carry no states. Each area has orientation children,
			// and the item area also has per-side leaves.
			relatedRoles.Add(new UIRoleDefinition("TabItemArea", "Base"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaVertical", "TabItemArea"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaVerticalLeft", "TabItemAreaVertical"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaVerticalRight", "TabItemAreaVertical"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaHorizontal", "TabItemArea"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaHorizontalTop", "TabItemAreaHorizontal"));
			relatedRoles.Add(new UIRoleDefinition("TabItemAreaHorizontalBottom", "TabItemAreaHorizontal"));
			relatedRoles.Add(new UIRoleDefinition("TabClientArea", "Base"));
			relatedRoles.Add(new UIRoleDefinition("TabClientAreaVertical", "TabClientArea"));
			relatedRoles.Add(new UIRoleDefinition("TabClientAreaHorizontal", "TabClientArea"));

			// Derives from Button but passes None instead of ButtonStyle, unlike most
			// Button-derived roles here. The close and list buttons inherit this arrangement by
			// name.
			relatedRoles.Add(new UIRoleDefinition("TabButton", "Button", usesAllStates, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabCloseButton", "TabButton", usesAllStates, SupportedRoleProperties.None));
			relatedRoles.Add(new UIRoleDefinition("TabListButton", "TabButton", usesAllStates, SupportedRoleProperties.None));

			// Message-box region roles are plain Base children. Only MessageBoxButton, derived
			// from Button, declares states and ButtonStyle.
			relatedRoles.Add(new UIRoleDefinition("MessageBox", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MessageBoxHeader", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MessageBoxContentArea", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MessageBoxButtonArea", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MessageBoxFooter", "Base"));
			relatedRoles.Add(new UIRoleDefinition("MessageBoxButton", "Button", usesAllStates, SupportedRoleProperties.ButtonStyle));

			// The UltraActivityIndicator component in GetComponents lists both of these roles.
			relatedRoles.Add(new UIRoleDefinition("ActivityIndicator", "Base", SupportedRoleProperties.BorderStyle));
			relatedRoles.Add(new UIRoleDefinition("ActivityIndicator_MarqueeFill", "Base"));

			// Form roles come from UltraFormStyleUtils and are added after all of this file's
			// roles. The UltraFormManager component in GetComponents names them through
			// UltraFormStyleUtils.GetRoleNames.
			UIRoleDefinition[] formRoles = UltraFormStyleUtils.GetRoleDefinitions();

			foreach (UIRoleDefinition role in formRoles)
				relatedRoles.Add(role);

			// ToArray copies the list, so later changes to relatedRoles could not reach the
			// returned array. The list is local, so none happen anyway.
			return relatedRoles.ToArray();
		}

		/// <summary>
		/// Returns the info for the implicit shared objects.
		/// </summary>
		/// <returns>an array of shared object definitions</returns>
		public override SharedObjectDefinition[] GetSharedObjects()
		{
			// Shared-object definitions are added in declaration order. Some entries name others
			// through RelatedSharedObjects; for example EditorWithCombo names ValueList, which is
			// added further down this method.
			List<SharedObjectDefinition> objDefs = new List<SharedObjectDefinition>();

			// One local is reused for each definition. Each object is added to objDefs before the
			// variable is pointed at a new one, so reassigning it does not change entries already
			// stored.
			SharedObjectDefinition objDef;

			// The trailing string argument names ProgressBarFill as this editor's role. Other
			// definitions pass several names the same way, or an empty array.
			objDef = new SharedObjectDefinition("ProgressBarEditor", typeof(ProgressBarEditor), "ProgressBarFill");
			
			// This constraint sets an inclusive minimum of -1. That allows SegmentWidth's default
			// of -1 while accepting 0 and larger values.
			ValueConstraint constraint = new ValueConstraint();
			constraint.MinInclusive = -1;
			
			// Each inner array follows the slot order read by CreateCustomProperties: name, type,
			// converter, description key, constraint, default. ProgressBarStyle has no constraint,
			// and SegmentWidth gets the -1 minimum.
			object[] objPropInfos = 
			{
				new object[] { "ProgressBarStyle", typeof(ProgressBarStyle), null, "LD_UltraProgressBar_P_Style", null, ProgressBarStyle.Default },
				new object[] { "SegmentWidth", typeof(int), null, "LD_UltraProgressBar_P_SegmentWidth", constraint, -1 }
			};
			
			// Converts the specs into AppStyleProperty objects. The description keys are looked up
			// as resource strings at that point.
			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			objDefs.Add(objDef);

			// The two selected-text colors default to Color.Empty and carry no converter or
			// constraint.
			objDef = new SharedObjectDefinition("EditorWithMask", typeof(EditorWithMask));
			objPropInfos = new object[]
			{
				new object[] { "SelectedTextForeColor", typeof(Color), null, "LD_EditorWithMask_P_SelectedTextForeColor", null, Color.Empty },
				new object[] { "SelectedTextBackColor", typeof(Color), null, "LD_EditorWithMask_P_SelectedTextBackColor", null, Color.Empty }
			};

			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			SharedObjectDefinition editorWithMaskDef = objDef;
			// Names the mask-character roles, NullText and the editor-button roles. For spin
			// buttons it lists the intermediate SpinButtonUp and SpinButtonDown roles rather than
			// the six leaf roles that EditorWithText lists.
			editorWithMaskDef.RelatedRoles = new string[] {
				"MaskLiteralChar",
					"MaskPromptChar",
					"NullText",
					"SpinButtonDown",
					"SpinButtonUp",
					"EditorButton",
					"AutoRepeatEditorButton",
					"StateEditorButton",
					"DropDownEditorButton",
					"SpinEditorButton" };

			objDefs.Add(objDef);

			// EditorWithText gets a single image property whose default and constraint are both
			// null.
			objDef = new SharedObjectDefinition("EditorWithText", typeof(EditorWithText));

			object[] infos = new object[] 
				{
					new object[] { "OverflowIndicatorImage", typeof(Image), null, "LD_EditorWithText_P_OverflowIndicatorImage", null, null }
				};
			
			objDef.CustomProperties = CreateCustomProperties(infos);

			SharedObjectDefinition editorWithTextDef = objDef;
			// Lists NullText, the editor-button roles and the six vertical spin leaf roles.
			// Several other definitions point here by name: ColorPickerEditor, TimeSpanEditor, and
			// EditorWithCombo.
			editorWithTextDef.RelatedRoles = new string[]
			{
				"NullText",
				"EditorButton",
				"AutoRepeatEditorButton",
				"StateEditorButton",
				"DropDownEditorButton",
				"SpinEditorButton",
				"SpinButtonDownMaxValue",
				"SpinButtonDownNextItem",
				"SpinButtonDownNextPage",
				"SpinButtonUpMinValue",
				"SpinButtonUpPrevItem",
				"SpinButtonUpPrevPage"
			};

			objDefs.Add(objDef);

			// Passes an empty string array, so no roles are named for the image renderer. Its
			// three properties are two colors defaulting to Color.Empty and one image defaulting
			// to null.
			objDef = new SharedObjectDefinition("EmbeddableImageRenderer", typeof(EmbeddableImageRenderer), new string[0]);
			objPropInfos = new object[] 
			{
				new object[] { "BorderShadowColor", typeof(Color), null, "LD_EmbeddableImageRenderer_P_BorderShadowColor", null, Color.Empty },
				new object[] { "DefaultImage", typeof(Image), null, "LD_EmbeddableImageRenderer_P_DefaultImage", null, null },
				new object[] { "TransparentColor", typeof(Color), null, "LD_EmbeddableImageRenderer_P_TransparentColor", null, Color.Empty }
			};

			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			objDefs.Add(objDef);

			// CheckEditor has roles but no custom properties.
			objDef = new SharedObjectDefinition("CheckEditor", typeof(CheckEditor));

			objDef.RelatedRoles = new string[] { 
				// this is used when there is no button
				"CheckEditor", 
				// this is the default button for the check editor
				"CheckEditorCustomToggleButton", 
				// this is the primary used when there is a checkbutton
				"CheckEditorWithButton" 
			};
			
			objDefs.Add(objDef);

			// The color picker names only DropDownButton as a role and gets its other roles
			// indirectly, through the EditorWithText shared object.
			objDef = new SharedObjectDefinition("ColorPickerEditor", typeof(ColorPickerEditor));
			objDef.RelatedRoles = new string[] { "DropDownButton" };
			objDef.RelatedSharedObjects = new string[] { "EditorWithText" };
			objDefs.Add(objDef);

			// EditorWithCombo names ValueList and EditorWithText as shared objects, and adds the
			// combo-specific drop-down button and drop-down list roles.
			objDef = new SharedObjectDefinition("EditorWithCombo", typeof(EditorWithCombo));
			objDef.RelatedSharedObjects = new string[] { "ValueList", "EditorWithText" };

			objDef.RelatedRoles = new string[] { 
				"ComboDropDownButton", 
				"ComboValueListDropDown" 
			};
			objDefs.Add(objDef);
			// FontNameEditor has no roles or properties of its own. It only points at
			// EditorWithCombo by name.
			objDef = new SharedObjectDefinition("FontNameEditor", typeof(FontNameEditor));
			objDef.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			objDefs.Add(objDef);
			// FormattedLinkEditor repeats EditorWithText's role list with Link in place of
			// NullText. It names no shared object, so it lists these roles directly.
			objDef = new SharedObjectDefinition("FormattedLinkEditor", typeof(FormattedLinkEditor));

			objDef.RelatedRoles = new string[] { 
				"Link", 
				"EditorButton", 
				"AutoRepeatEditorButton", 
				"StateEditorButton", 
				"DropDownEditorButton", 
				"SpinEditorButton", 
				"SpinButtonDownMaxValue", 
				"SpinButtonDownNextItem", 
				"SpinButtonDownNextPage", 
				"SpinButtonUpMinValue", 
				"SpinButtonUpPrevItem", 
				"SpinButtonUpPrevPage" 
			
			};

			objDefs.Add(objDef);
			// ValueList names its list, item and resize-handle roles. The same line then adds it
			// and starts the OptionSetEditor definition.
			objDef = new SharedObjectDefinition("ValueList", typeof(ValueList));
			objDef.RelatedRoles = new string[] { "ValueList", "ValueListItem", "ValueListDropDownResizeHandle" };
			objDefs.Add(objDef); objDef = new SharedObjectDefinition("OptionSetEditor", typeof(OptionSetEditor));
			objDef.RelatedRoles = new string[] { "OptionSetEditorItem" };
			objDefs.Add(objDef);
			// TimeZoneEditor, like FontNameEditor, only names EditorWithCombo.
			objDef = new SharedObjectDefinition("TimeZoneEditor", typeof(TimeZoneEditor));
			objDef.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			objDefs.Add(objDef);
			// DateTimeEditor names DropDownButton and the six vertical spin leaf roles directly,
			// and also points at EditorWithCombo.
			objDef = new SharedObjectDefinition("DateTimeEditor", typeof(DateTimeEditor));

			objDef.RelatedRoles = new string[] { 
				"DropDownButton", 
				"SpinButtonDownMaxValue", 
				"SpinButtonDownNextItem", 
				"SpinButtonDownNextPage", 
				"SpinButtonUpMinValue", 
				"SpinButtonUpPrevItem", 
				"SpinButtonUpPrevPage" 
			};

			objDef.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			objDefs.Add(objDef);

			// These two locals hold the name and type passed to the next constructor. They are
			// reassigned for TrackBarEditor later on.
			string sharedObjRole = "ScrollBar";
			Type editorType = typeof(ScrollBarLook);

			// All the scrollbar buttons use the ScrollBarButton role.
			//
			objDef = new SharedObjectDefinition(sharedObjRole, editorType,
				"ScrollBarIntersection",
				"ScrollBarArrowDown", "ScrollBarArrowUp",
				"ScrollBarArrowLeft", "ScrollBarArrowRight",
				"ScrollBarMaxButtonHorizontal", "ScrollBarMinButtonHorizontal",
				"ScrollBarMaxButtonVertical", "ScrollBarMinButtonVertical",
				"ScrollBarHorizontal", "ScrollBarVertical",
				"ScrollBarTrackHorizontal", "ScrollBarTrackVertical",
				"ScrollBarThumbHorizontal", "ScrollBarThumbVertical",
				"ScrollBarTrackSectionTop", "ScrollBarTrackSectionBottom",
				"ScrollBarTrackSectionLeft", "ScrollBarTrackSectionRight");

			// A new constraint object is created instead of changing the earlier one, so the
			// ProgressBarEditor's SegmentWidth keeps its minimum of -1. This instance, with a
			// minimum of 0, is shared by both minimum-thumb properties below.
			constraint = new ValueConstraint();
			constraint.MinInclusive = 0;

			// Defaults: each enum and DefaultableBoolean property starts at its Default member,
			// and the two thumb minimums start at 0, which is the constraint's lower bound.
			objPropInfos = new object[] 
			{
				new object[] { "ScrollBarArrowStyle", typeof(ScrollBarArrowStyle), null, "LD_ScrollBarLook_P_ScrollBarArrowStyle", null, ScrollBarArrowStyle.Default },
				new object[] { "ShowMinMaxButtons", typeof(DefaultableBoolean), null, "LD_ScrollBarLook_P_ShowMinMaxButtons", null, DefaultableBoolean.Default },
				new object[] { "MinimumThumbWidth", typeof(int), null, "LD_ScrollBarLook_P_MinimumThumbWidth", constraint, 0 },
				new object[] { "MinimumThumbHeight", typeof(int), null, "LD_ScrollBarLook_P_MinimumThumbHeight", constraint, 0 },
				new object[] { "ViewStyle", typeof(ScrollBarViewStyle), null, "LD_ScrollBarLook_P_ViewStyle", null, ScrollBarViewStyle.Default }
			};

			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			objDefs.Add(objDef);
			// The ToolTip definition combines five properties with the four tooltip roles from
			// GetRoles. The margins use DefaultableInteger.Default as their default value.
			objDef = new SharedObjectDefinition("ToolTip", typeof(ToolTip));

			objPropInfos = new object[] 
			{
				new object[] { "ToolTipBorderStyle", typeof(ToolTipBorderStyle), null, "LD_ToolTip_P_BorderStyle", null, ToolTipBorderStyle.Default },
				new object[] { "LeftMargin", typeof(DefaultableInteger), null, "LD_ToolTip_P_LeftMargin", null, DefaultableInteger.Default },
				new object[] { "RightMargin", typeof(DefaultableInteger), null, "LD_ToolTip_P_RightMargin", null, DefaultableInteger.Default },
				new object[] { "TopMargin", typeof(DefaultableInteger), null, "LD_ToolTip_P_TopMargin", null, DefaultableInteger.Default },
				new object[] { "BottomMargin", typeof(DefaultableInteger), null, "LD_ToolTip_P_BottomMargin", null, DefaultableInteger.Default }
			};
			
			objDef.CustomProperties = CreateCustomProperties(objPropInfos);
			objDef.RelatedRoles = new string[] { "ToolTip", "ToolTipTitle", "ToolTipBalloon", "ToolTipBalloonTitle" };
			objDefs.Add(objDef);

			// A drop-indicator color defaulting to Color.Empty and four arrow images defaulting to
			// null, none with a constraint.
			objDef = new SharedObjectDefinition("DragDropIndicatorManager", typeof(DragDropIndicatorManager));
			objPropInfos = new object[] 
			{
				new object[] { "DropIndicatorColor", typeof(Color), null, "LD_DragDropIndictor_P_DropIndicatorColor", null, Color.Empty },
				new object[] { "TopArrowImage", typeof(Image), null, "LD_DragDropIndictor_P_TopArrowImage", null, null },
				new object[] { "BottomArrowImage", typeof(Image), null, "LD_DragDropIndictor_P_BottomArrowImage", null, null },
				new object[] { "LeftArrowImage", typeof(Image), null, "LD_DragDropIndictor_P_LeftArrowImage", null, null },
				new object[] { "RightArrowImage", typeof(Image), null, "LD_DragDropIndictor_P_RightArrowImage", null, null }
			};
			
			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			objDefs.Add(objDef);

			// The role list passed next is the full set of 23 track-bar roles from GetRoles:
			// buttons, thumb, track and tickmarks.
			sharedObjRole = "TrackBarEditor";
			editorType = typeof(TrackBarEditor);
			objDef = new SharedObjectDefinition( sharedObjRole, editorType, 
				"TrackBarButton",
				"TrackBarDecrementButton", "TrackBarDecrementButtonHorizontal", 
				"TrackBarDecrementButtonVertical", "TrackBarIncrementButton", 
				"TrackBarIncrementButtonHorizontal", "TrackBarIncrementButtonVertical", 
				"TrackBarMaxButton", "TrackBarMaxButtonHorizontal", 
				"TrackBarMaxButtonVertical", "TrackBarMinButton", 
				"TrackBarMinButtonHorizontal", "TrackBarMinButtonVertical", 
				"TrackBarThumb", "TrackBarThumbHorizontal", 
				"TrackBarThumbVertical", "TrackBarTrack", 
				"TrackBarTrackHorizontal", "TrackBarTrackVertical", 
				"TrackBarTickmarks", "TrackBarMajorTickmarks", 
				"TrackBarMidpointTickmarks", "TrackBarMinorTickmarks");

			// No entry has a constraint. For example, TrackThickness defaults to -1 with nothing
			// limiting it, and the tickmark extents default to 5 (major), 8 (midpoint) and 3
			// (minor) with thickness 1.
			objPropInfos = new object[] 
			{
				new object[] { "ButtonSize", typeof(Size), null, "LD_TrackBar_P_ButtonSize", null, TrackBarButtonSettings.DefaultStandardButtonSize },
				new object[] { "MajorTickmarkExtent", typeof(int), null, "LD_TrackBar_P_MajorTickmarkExtent", null, 5 },
				new object[] { "MajorTickmarkLocation", typeof(TickmarkLocation), null, "LD_TrackBar_P_MajorTickmarkLocation", null, TickmarkLocation.BottomOrRight },
				new object[] { "MajorTickmarkThickness", typeof(int), null, "LD_TrackBar_P_MajorTickmarkThickness", null, 1 },
				new object[] { "MidpointTickmarkExtent", typeof(int), null, "LD_TrackBar_P_MidpointTickmarkExtent", null, 8 },
				new object[] { "MidpointTickmarkLocation", typeof(TickmarkLocation), null, "LD_TrackBar_P_MidpointTickmarkLocation", null, TickmarkLocation.Center },
				new object[] { "MidpointTickmarkThickness", typeof(int), null, "LD_TrackBar_P_MidpointTickmarkThickness", null, 1 },
				new object[] { "MinorTickmarkExtent", typeof(int), null, "LD_TrackBar_P_MinorTickmarkExtent", null, 3 },
				new object[] { "MinorTickmarkLocation", typeof(TickmarkLocation), null, "LD_TrackBar_P_MinorTickmarkLocation", null, TickmarkLocation.BottomOrRight },
				new object[] { "MinorTickmarkThickness", typeof(int), null, "LD_TrackBar_P_MinorTickmarkThickness", null, 1 },
				new object[] { "TrackThickness", typeof(int), null, "LD_TrackBar_P_TrackThickness", null, -1 },
				new object[] { "ViewStyle", typeof(TrackBarViewStyle), null, "LD_TrackBar_P_ViewStyle", null, TrackBarViewStyle.Default }
			};
			
			objDef.CustomProperties = CreateCustomProperties(objPropInfos);

			objDefs.Add(objDef);
			
			// TimeSpanEditor has no roles or properties of its own and only names EditorWithText.
			objDef = new SharedObjectDefinition("TimeSpanEditor", typeof(TimeSpanEditor));
			objDef.RelatedSharedObjects = new string[] { "EditorWithText" };
			objDefs.Add(objDef);
			
			// Returns a copy of the list as an array, in the order the definitions were added.
			return objDefs.ToArray();
		}

		/// <summary>
		/// Returns the info for the implicit components.
		/// </summary>
		/// <returns>an array of component role definitions</returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// Holds the component definitions: first the Ultra components, then the standard
			// Windows Forms controls, then UltraFormManager.
			List<ComponentRoleDefinition> componentRoles = new List<ComponentRoleDefinition>();

			// EditorType points at the same ProgressBarEditor type that GetSharedObjects defines.
			// RelatedRoles names the UltraProgressBar role, whose parent is EditorControl.
			ComponentRoleDefinition compDef = new ComponentRoleDefinition("UltraProgressBar", typeof(UltraProgressBar));
			compDef.EditorType = typeof(ProgressBarEditor);
			compDef.RelatedRoles = new string[] { "UltraProgressBar" };

			// Supports OS themes, flat mode and resolution order, but not ButtonStyle.
			compDef.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;

			componentRoles.Add(compDef);

			// Sets UsesScrollbars but names no roles or editor type, and adds ButtonStyle to the
			// supported properties.
			compDef = new ComponentRoleDefinition("UltraScrollBar", typeof(Infragistics.Win.UltraWinScrollBar.UltraScrollBar));
			compDef.UsesScrollbars = true;
			compDef.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;

			componentRoles.Add(compDef);

			compDef = new ComponentRoleDefinition("UltraToolTipManager", typeof(UltraToolTipManager));

			// Built directly rather than through CreateCustomProperties. The resource key is
			// resolved here with the same SR.GetString call, and no constraint is set.
			AppStyleProperty property = new AppStyleProperty("DisplayStyle", typeof(ToolTipDisplayStyle));
			property.DefaultValue = ToolTipDisplayStyle.Default;
			property.Description = Infragistics.Shared.SR.GetString("LD_UltraToolTip_P_DisplayStyle");

			compDef.CustomProperties = new AppStyleProperty[] { property };

			// Sets UsesToolTips instead of naming roles. The supported properties are limited to
			// ResolutionOrder.
			compDef.UsesToolTips = true;
			// Component roles without the nonpaintarea don't need the backcolor property.
			//
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			componentRoles.Add(compDef);

			compDef = new ComponentRoleDefinition("UltraMessageBoxManager", typeof(UltraMessageBoxManager));
			// A two-slot array is allocated and then filled by index. A new AppStyleProperty is
			// created for each slot, so reusing the property variable does not make the slots
			// share an object.
			compDef.CustomProperties = new AppStyleProperty[2];
			property = new AppStyleProperty("Style", typeof(MessageBoxStyle));
			property.DefaultValue = MessageBoxStyle.Default;
			property.Description = Infragistics.Shared.SR.GetString("LD_UltraMessageBox_P_Style");
			compDef.CustomProperties[0] = property;
			property = new AppStyleProperty("ButtonAlignment", typeof(HAlign));
			property.DefaultValue = HAlign.Default;
			property.Description = Infragistics.Shared.SR.GetString("LD_UltraMessageBox_P_ButtonAlignment");
			compDef.CustomProperties[1] = property;
			compDef.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;

			componentRoles.Add(compDef);

			// RelatedRoles names the two activity-indicator roles from GetRoles.
			// MarqueeMarkerWidth defaults to 0 and, unlike the constrained int properties
			// elsewhere, has no minimum.
			compDef = new ComponentRoleDefinition("UltraActivityIndicator", typeof(Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator));
			compDef.RelatedRoles = new string[] { "ActivityIndicator", "ActivityIndicator_MarqueeFill" };
			compDef.CustomProperties = new AppStyleProperty[2];
			property = new AppStyleProperty("ViewStyle", typeof(ActivityIndicatorViewStyle));
			property.DefaultValue = ActivityIndicatorViewStyle.Default;
			property.Description = Infragistics.Shared.SR.GetString("LD_UltraActivityIndicator_P_ViewStyle");
			compDef.CustomProperties[0] = property;
			property = new AppStyleProperty("MarqueeMarkerWidth", typeof(int));
			property.DefaultValue = 0;
			property.Description = Infragistics.Shared.SR.GetString("LD_UltraActivityIndicator_P_MarqueeMarkerWidth");
			compDef.CustomProperties[1] = property;
			compDef.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;

			componentRoles.Add(compDef);

			// Custom property descriptors will be the same across the
			// components that replicate System.Windows.Forms components.
			Type buttonType = typeof(Button);
			// Each Inbox entry keys a standard Windows Forms control type. Its CustomProperties
			// come from InboxControlStyler specs, and its supported properties are limited to
			// ResolutionOrder.
			compDef = new ComponentRoleDefinition("Inbox Button", buttonType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			object[] customProps = 
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Image,
					InboxControlStyler.PropInfo_ImageAlign,
					InboxControlStyler.PropInfo_TextAlign,
				};
			// CreateCustomProperties casts each element to object[] and reads six slots from it.
			// Each InboxControlStyler.PropInfo value must therefore be a six-slot array, or an
			// InvalidCastException or IndexOutOfRangeException follows.
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);
				

			Type checkBoxType = typeof(CheckBox);
			compDef = new ComponentRoleDefinition("Inbox CheckBox", checkBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Image,
					InboxControlStyler.PropInfo_ImageAlign,
					InboxControlStyler.PropInfo_TextAlign,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);

			// Inbox ComboBox properties.
			//
			Type comboBoxType = typeof(ComboBox);
			// ComboBox uses PropInfo_BackColorOpaque instead of PropInfo_BackColor, as do Form,
			// ListBox, ListView, MonthCalendar, PropertyGrid, RichTextBox, Splitter, TextBox,
			// TrackBar and TreeView.
			compDef = new ComponentRoleDefinition("Inbox ComboBox", comboBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_MaxDropDownItems
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);



			// Inbox Control properties
			//
			Type controlType = typeof(System.Windows.Forms.Control);
			// Keyed by System.Windows.Forms.Control, the base class of every other inbox control
			// type here. It gets the general set: back color, background image, cursor, font and
			// fore color.
			compDef = new ComponentRoleDefinition("Inbox Control", controlType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BackgroundImage,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type dateTimePickerType = typeof(DateTimePicker);
			// DateTimePicker has neither back-color variant. Its color entries refer to the
			// calendar drop-down instead.
			compDef = new ComponentRoleDefinition("Inbox DateTimePicker", dateTimePickerType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_CalendarFont,
					InboxControlStyler.PropInfo_CalendarForeColor,
					InboxControlStyler.PropInfo_CalendarMonthBackground,
					InboxControlStyler.PropInfo_CalendarTitleBackColor,
					InboxControlStyler.PropInfo_CalendarTitleForeColor,
					InboxControlStyler.PropInfo_CalendarTrailingForeColor,
					InboxControlStyler.PropInfo_DropDownAlign,
					InboxControlStyler.PropInfo_ShowCheckBox,
					InboxControlStyler.PropInfo_ShowUpDown,
					InboxControlStyler.PropInfo_Format,
					InboxControlStyler.PropInfo_CustomFormat
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type formType = typeof(Form);
			compDef = new ComponentRoleDefinition("Inbox Form", formType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BackgroundImage,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Icon,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);

			Type groupBoxType = typeof(GroupBox);
			compDef = new ComponentRoleDefinition("Inbox GroupBox", groupBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_FlatStyle,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type labelType = typeof(Label);
			compDef = new ComponentRoleDefinition("Inbox Label", labelType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Image,
					InboxControlStyler.PropInfo_ImageAlign,
					InboxControlStyler.PropInfo_TextAlign,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type linkLabelType = typeof(LinkLabel);
			// LinkLabel has no ForeColor entry. It lists the link color entries (active, disabled,
			// normal, visited) together with LinkBehavior.
			compDef = new ComponentRoleDefinition("Inbox LinkLabel", linkLabelType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_ActiveLinkColor,
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_DisabledLinkColor,
					InboxControlStyler.PropInfo_FlatStyle,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_Image,
					InboxControlStyler.PropInfo_ImageAlign,
					InboxControlStyler.PropInfo_LinkBehavior,
					InboxControlStyler.PropInfo_LinkColor,
					InboxControlStyler.PropInfo_TextAlign,
					InboxControlStyler.PropInfo_VisitedLinkColor
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			compDef = new ComponentRoleDefinition("Inbox ListBox", typeof(ListBox));
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type listViewType = typeof(ListView);
			compDef = new ComponentRoleDefinition("Inbox ListView", listViewType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_AutoArrange,
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_CheckBoxes,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_FullRowSelect,
					InboxControlStyler.PropInfo_HeaderStyle,
					InboxControlStyler.PropInfo_HideSelection,
					InboxControlStyler.PropInfo_HoverSelection,
					InboxControlStyler.PropInfo_LabelEdit,
					InboxControlStyler.PropInfo_LabelWrap,
					InboxControlStyler.PropInfo_Scrollable,
					InboxControlStyler.PropInfo_View,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type monthCalendarType = typeof(MonthCalendar);
			compDef = new ComponentRoleDefinition("Inbox MonthCalendar", monthCalendarType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_TitleBackColor,
					InboxControlStyler.PropInfo_TitleForeColor,
					InboxControlStyler.PropInfo_TrailingForeColor,
					InboxControlStyler.PropInfo_ShowWeekNumbers,
					InboxControlStyler.PropInfo_ShowTodayCircle,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type panelType = typeof(Panel);
			compDef = new ComponentRoleDefinition("Inbox Panel", panelType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type pictureBoxType = typeof(PictureBox);
			compDef = new ComponentRoleDefinition("Inbox PictureBox", pictureBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BackgroundImage,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type propertyGridType = typeof(PropertyGrid);
			compDef = new ComponentRoleDefinition("Inbox PropertyGrid", propertyGridType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_CommandsVisibleIfAvailable,
					InboxControlStyler.PropInfo_CommandsBackColor,
					InboxControlStyler.PropInfo_CommandsForeColor,
					InboxControlStyler.PropInfo_HelpBackColor,
					InboxControlStyler.PropInfo_HelpForeColor,
					InboxControlStyler.PropInfo_HelpVisible,
					InboxControlStyler.PropInfo_LineColor,
					InboxControlStyler.PropInfo_ViewBackColor,
					InboxControlStyler.PropInfo_ViewForeColor,
					InboxControlStyler.PropInfo_ToolbarVisible,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type radioButtonType = typeof(RadioButton);
			compDef = new ComponentRoleDefinition("Inbox RadioButton", radioButtonType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_Image,
					InboxControlStyler.PropInfo_ImageAlign,
					InboxControlStyler.PropInfo_TextAlign,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type richTextBoxType = typeof(RichTextBox);
			compDef = new ComponentRoleDefinition("Inbox RichTextBox", richTextBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_HideSelection
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type splitContainerType = typeof(SplitContainer);
			compDef = new ComponentRoleDefinition("Inbox SplitContainer", splitContainerType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BackgroundImage,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_IsSplitterFixed,
					InboxControlStyler.PropInfo_SplitterIncrement,
					InboxControlStyler.PropInfo_SplitterWidth
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type splitterType = typeof(Splitter);
			compDef = new ComponentRoleDefinition("Inbox Splitter", splitterType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Size
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type tabControlType = typeof(TabControl);
			compDef = new ComponentRoleDefinition("Inbox TabControl", tabControlType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_HotTrack
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type textBoxType = typeof(TextBox);
			// TextBox uses PropInfo_TextAlignTextBox instead of the PropInfo_TextAlign used by
			// Button, CheckBox, Label, LinkLabel and RadioButton. Like RichTextBox, it has no
			// Cursor entry.
			compDef = new ComponentRoleDefinition("Inbox TextBox", textBoxType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_HideSelection,
					InboxControlStyler.PropInfo_TextAlignTextBox,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type trackBarType = typeof(TrackBar);
			compDef = new ComponentRoleDefinition("Inbox TrackBar", trackBarType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_TickFrequency,
					InboxControlStyler.PropInfo_TickStyle,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type treeViewType = typeof(TreeView);
			compDef = new ComponentRoleDefinition("Inbox TreeView", treeViewType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColorOpaque,
					InboxControlStyler.PropInfo_BorderStyle,
					InboxControlStyler.PropInfo_CheckBoxes,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
					InboxControlStyler.PropInfo_FullRowSelect,
					InboxControlStyler.PropInfo_HideSelection,
					InboxControlStyler.PropInfo_HotTracking,
					InboxControlStyler.PropInfo_Indent,
					InboxControlStyler.PropInfo_ItemHeight,
					InboxControlStyler.PropInfo_LabelEdit,
					InboxControlStyler.PropInfo_Scrollable,
					InboxControlStyler.PropInfo_ShowLines,
					InboxControlStyler.PropInfo_ShowPlusMinus,
					InboxControlStyler.PropInfo_ShowRootLines,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);


			Type userControlType = typeof(UserControl);
			compDef = new ComponentRoleDefinition("Inbox UserControl", userControlType);
			compDef.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			customProps = new object[]
				{
					InboxControlStyler.PropInfo_BackColor,
					InboxControlStyler.PropInfo_BackgroundImage,
					InboxControlStyler.PropInfo_Cursor,
					InboxControlStyler.PropInfo_Font,
					InboxControlStyler.PropInfo_ForeColor,
				};
			compDef.CustomProperties = CreateCustomProperties(customProps);
			componentRoles.Add(compDef);

			//	set up form control appearances
			ComponentRoleDefinition ultraFormManagerDef;
			// The form manager is the last component, and its roles, custom properties and role
			// names all come from UltraFormStyleUtils.
			ultraFormManagerDef = new ComponentRoleDefinition("UltraFormManager", typeof(UltraFormManager));

			// The form manager supports all editors.
			ultraFormManagerDef.EditorType = ComponentRoleDefinition.AllEditors;
			// Uses GetRoleNames from UltraFormStyleUtils, the same utility whose role definitions
			// GetRoles appends.
			ultraFormManagerDef.RelatedRoles = UltraFormStyleUtils.GetRoleNames();
			ultraFormManagerDef.UsesScrollbars = true;
			ultraFormManagerDef.UsesToolTips = true;
			ultraFormManagerDef.CustomProperties = UltraFormStyleUtils.GetCustomProperties();
			// The only component here that adds CheckBoxGlyphInfo and RadioButtonGlyphInfo. It
			// also sets both UsesScrollbars and UsesToolTips.
			ultraFormManagerDef.SupportedProperties =
				SupportedComponentProperties.UseOsThemes |
				SupportedComponentProperties.UseFlatMode |
				SupportedComponentProperties.ResolutionOrder |
				SupportedComponentProperties.CheckBoxGlyphInfo |
				SupportedComponentProperties.RadioButtonGlyphInfo;

			componentRoles.Add(ultraFormManagerDef);



			return componentRoles.ToArray();
		}







		/// <summary>
		/// Helper method that creates property descriptors for the given style properties.
		/// </summary>
		/// <param name="propInfos">the property infos, each an array of name, type, converter, description, constraint and default value</param>
		/// <returns>an array of style properties</returns>
		private static AppStyleProperty[] CreateCustomProperties(object[] propInfos)
		{
			// The result has one slot per spec, so an empty input gives an empty array. A null
			// input fails on its Length.
			AppStyleProperty[] customProps = new AppStyleProperty[propInfos.Length];
			for (int i = 0; i < propInfos.Length; i++)
			{
				// Each element must be an object[] laid out in the slot order given by the six
				// constants. A shorter array fails when a higher slot is read.
				object[] info = (object[])propInfos[i];

				// Casting null to string or AppStylePropertyConverter passes, so a null converter
				// slot is accepted. Every spec array written out in this file has null there.
				customProps[i] = new AppStyleProperty((string)info[PropName], (Type)info[PropType], (AppStylePropertyConverter)info[Converter]);

				// The description slot holds a resource key, not display text. For example,
				// "LD_UltraProgressBar_P_Style" is passed to SR.GetString.
				string desc = ((string)info[Desc]);
				// A null key leaves Description unset instead of calling SR.GetString with null.
				if (desc != null)
				{
					customProps[i].Description = Infragistics.Shared.SR.GetString(desc);
				}

				// A null constraint slot sets Constraint to null. In this file only
				// ProgressBarEditor's SegmentWidth and ScrollBar's two minimum-thumb properties
				// supply one.
				customProps[i].Constraint = (ValueConstraint)info[Constraint];
				// The default is stored as the boxed object from the spec. For example,
				// SegmentWidth's -1 is a boxed int and DefaultImage's null stays null, with no
				// conversion to the declared type here.
				customProps[i].DefaultValue = info[DefaultValue];
			}

			// Slots are filled in input order, so each AppStyleProperty sits at the same index as
			// the spec it came from.
			return customProps;
		}
	}
}
