using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// An object that contain the appearance data applied to an element
	/// identified by its role.
	/// </summary>
	public sealed class UIRole
	{
		private const short HasRoleSpecificAppearanceFlag = 1 << 0;

		private string name;		// Name of the role
		private StyleManager manager;
		private StyleInfo info;
		private short flags;

		private int managerVersion = -1; // the version

		internal UIRole(string name, StyleManager manager)
		{
			if (string.IsNullOrEmpty(name))
				this.name = string.Empty;
			else
				this.name = name;

			this.manager = manager;
		}

		public string Name
		{
			get { return this.name; }
		}

		public UIElementBorderStyle BorderStyle
		{
			get
			{
				this.VerifyCache();

				if (StyleProperty.BorderStyle == (this.info.PropertyFlagsNoVerify & StyleProperty.BorderStyle))
					return (UIElementBorderStyle)info.PropertyValuesNoVerify[StyleUtilities.IndexOfBit(1, (int)this.info.PropertyFlagsNoVerify)];

				return UIElementBorderStyle.Default;
			}
		}

		private StyleManager StyleManager
		{
			get { return this.manager; }
		}

		internal bool IsEmpty
		{
			get { return object.ReferenceEquals(this.name, string.Empty); }
		}

		internal bool HasRoleSpecificAppearance
		{
			get
			{
				this.VerifyCache();
				return 0 != (this.flags & HasRoleSpecificAppearanceFlag);
			}
			set
			{
				this.InitializeFlag(HasRoleSpecificAppearanceFlag, value);
			}
		}

		public UIElementButtonStyle GetButtonStyle( ComponentRole component )
		{
			this.VerifyCache();

			UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

			if ( StyleProperty.ButtonStyle == ( StyleProperty.ButtonStyle & this.info.PropertyFlagsNoVerify ) )
				buttonStyle = (UIElementButtonStyle)info.PropertyValuesNoVerify[ StyleUtilities.IndexOfBit( 2, (int)this.info.PropertyFlagsNoVerify ) ];

			// If ButtonStyle was not specified in the role, defer to the component.
			// 
			if ( null != component && UIElementButtonStyle.Default == buttonStyle )
				buttonStyle = component.ButtonStyle;

			return buttonStyle;
		}

		public bool HasAppearance(RoleState state)
		{
			this.VerifyCache();

			return 0 != ((long)this.info.StateFlagsNoVerify & (long)state);
		}

		public bool HasAppearancePropertyBeenSet(RoleState state, AppearancePropFlags property)
		{
			if (this.HasAppearance(state))
			{
				StateInfo stateInfo = this.info.GetStateNoVerify(state);
				return (stateInfo.AppearanceFlags & property) == property;
			}

			return false;
		}

		private void InitializeFlag(short flag, bool value)
		{
			if (value)
				this.flags |= flag;
			else
				this.flags &= (short)~flag;
		}

		private void UpdateCache()
		{
			this.info = this.manager.CreateStyleInfo(this);
			this.managerVersion = this.manager.StyleVersion;
		}

		public bool UsesSameStyleInfo(ComponentRole component)
		{
			if (null != component)
			{
				StyleManager other = component.StyleManager;

				if (other == this.StyleManager && other.StyleVersion == this.managerVersion)
				{
					if (this.IsEmpty)
						return other.IsEmpty;

					return true;
				}

			}

			return false;
		}

		private void VerifyCache()
		{
			if (this.managerVersion != this.manager.StyleVersion)
				this.UpdateCache();
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			this.VerifyCache();
			StateInfo stateInfo = info.GetStateNoVerify(state);
			if (null != stateInfo)
				stateInfo.MergeData(ref appearance, ref requestedProps);
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, AppearancePropFlags filterProps)
		{
			AppearancePropFlags usedFilter = filterProps & requestedProps;
			if (usedFilter == 0)
				return;

			AppearancePropFlags applyableProps = usedFilter;
			this.ResolveAppearance(ref appearance, ref applyableProps, state);

			requestedProps = requestedProps & ~usedFilter; //remove the set ones
			requestedProps = requestedProps | applyableProps; //mark the used ones for return
		}

		/// <summary>
		/// Resolves the appearance of the state for an element within a larger item: when the context (that item) is
		/// an <see cref="IRoleStateContext"/> in a state of its own, that state's appearance comes first.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, object context)
		{
			IRoleStateContext stateContext = context as IRoleStateContext;
			RoleState contextState = null != stateContext ? stateContext.RoleState : RoleState.None;

			if (contextState != RoleState.None && contextState != state)
				this.ResolveAppearance(ref appearance, ref requestedProps, contextState);

			this.ResolveAppearance(ref appearance, ref requestedProps, state);
		}
	}

	/// <summary>
	/// An item whose elements resolve their role's appearance with it as their context: the state the whole item is in.
	/// </summary>
	public interface IRoleStateContext
	{
		/// <summary>
		/// The state of the item (Active while the user works in it), or None.
		/// </summary>
		RoleState RoleState { get; }
	}

	/// <summary>
	/// Stores a UIRole and the manager it was obtained from.
	/// </summary>
	public struct UIRoleCache
	{
		private ComponentRole component;
		private UIRole role;
		private bool isSet;
		private string roleName;

		/// <summary>
		/// Initializes a new <see cref="UIRoleCache"/>.
		/// </summary>
		/// <param name="component">The component used to resolve the <paramref name="roleName"/>.</param>
		/// <param name="roleName">The name of the role.</param>
		public UIRoleCache(ComponentRole component, string roleName) 
		{
			this.component = component;
			this.roleName = roleName;
			this.role = null != component ? component.GetRole(roleName) : null;
			this.isSet = true;
		}

		/// <summary>
		/// Initializes a new <see cref="UIRoleCache"/>.
		/// </summary>
		/// <param name="element">The element used to resolve the <paramref name="roleName"/>.</param>
		/// <param name="roleName">The name of the role.</param>
		public UIRoleCache(UIElement element, string roleName)
			: this(element.GetComponentRole(), roleName) { }


		/// <summary>
		/// Returns the cached role if it is still valid.
		/// </summary>
		public UIRole Role
		{
			get
			{
				if (null != this.role)
				{
					// Check to see if the role is still valid.
					if (!this.role.UsesSameStyleInfo(this.component))
					{
						this.role = this.component.GetRole(this.roleName);
					}
				}

				return this.role;
			}

		}

		/// <summary>
		/// Gets the component used to obtain the role.
		/// </summary>
		public ComponentRole Component
		{
			get { return this.component; }
		}

		/// <summary>
		/// Returns true of the instance has not been initialized.
		/// </summary>
		public bool IsEmpty
		{
			get { return false == this.isSet; }
		}

		/// <summary>
		/// Resets the cached role.
		/// </summary>
		public void Reset()
		{
			this.isSet = false;
			this.role = null;
			this.component = null;
		}
	}

	/// <summary>
	/// Contains constants for the different UI Roles.
	/// </summary>
	public class UIRoleNames
	{
		/// <summary>
		/// Base UIRole
		/// </summary>
		public const string Base = "Base";

		/// <summary>
		/// Role identifying <see cref="HeaderUIElement"/>.
		/// </summary>
		public const string Header = "Header";

		/// <summary>
		/// Role identifying <see cref="CellUIElement"/>
		/// </summary>
		public const string Cell = "Cell";

		/// <summary>
		/// Role identifying <see cref="RowUIElement"/>
		/// </summary>
		public const string Row = "Row";

		/// <summary>
		/// Role identifying <see cref="ButtonUIElement"/>
		/// </summary>
		public const string Button = "Button";

		/// <summary>
		/// Role identifying <see cref="SplitterBarUIElement"/>
		/// </summary>
		public const string SplitterBar = "SplitterBar";

		/// <summary>
		/// Role identifying <see cref="SplitterBarIntersectionUIElement"/>
		/// </summary>
		public const string SplitterBarIntersection = "SplitterBarIntersection";

		/// <summary>
		/// Role identifying <see cref="SplitBoxUIElement"/>
		/// </summary>
		public const string SplitBox = "SplitBox";


		/// <summary>
		/// Control Area role
		/// </summary>
		public const string ControlArea = "ControlArea";

		/// <summary>
		/// Expansion Indicator role
		/// </summary>
		public const string ExpansionIndicator = "ExpansionIndicator";

		/// <summary>
		/// Manager.ToolTips role. Role of the tooltip.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:AvoidTypeNamesInParameters", MessageId = "3#")]
		public const string ToolTip = "ToolTip";

		/// <summary>
		/// Manager.ToolTips role. Role of the tooltip title.
		/// </summary>
		public const string ToolTipTitle = "ToolTipTitle";

		/// <summary>
		/// Manager.ToolTips role. Role of the balloon tooltip.
		/// </summary>
		public const string ToolTipBalloon = "ToolTipBalloon";

		/// <summary>
		/// Manager.ToolTips role. Role of the balloon tooltip title.
		/// </summary>
		public const string ToolTipBalloonTitle = "ToolTipBalloonTitle";

		/// <summary>
		/// Editors role. Role of the editors.
		/// </summary>
		public const string Editor = "Editor";

		/// <summary>
		/// Editors role. Role of the editor's control.
		/// </summary>
		public const string EditorControl = "EditorControl";

		/// <summary>
		/// Role of the UltraProgressBar editor.
		/// </summary>
		public const string ProgressBarEditor = "ProgressBarEditor";

		/// <summary>
		/// Role of the UltraProgressBar control.
		/// 
		/// </summary>
		public const string UltraProgressBar = "UltraProgressBar";

		/// <summary>
		/// Role of the UltraProgressBar fill area.
		/// </summary>
		public const string ProgressBarFill = "ProgressBarFill";

		/// <summary>
		/// Mask editors role - MaskedEdit editor and GridUIElement.
		/// </summary>
		public const string MaskLiteralChar = "MaskLiteralChar";

		/// <summary>
		/// Mask editors role - MaskedEdit editor and GridUIElement.
		/// </summary>
		public const string MaskPromptChar = "MaskPromptChar";

		/// <summary>
		/// Mask editors role - MaskedEdit editor and GridUIElement.
		/// </summary>
		public const string NullText = "NullText";

		/// <summary>
		/// Role of the drop down of this button.
		/// </summary>
		public const string DotNetMonthDropDown = "DotNetMonthDropDown";

		/// <summary>
		/// Role of the dropdown's title area.
		/// </summary>
		public const string DotNetMonthDropDownTitle = "DotNetMonthDropDownTitle";

		/// <summary>
		/// Role of the drop down of the combo editor.
		/// </summary>
		public const string ComboValueListDropDown = "ComboValueListDropDown";

		/// <summary>
		/// Valuelist in the editor base editors.
		/// </summary>
		public const string ValueList = "ValueList";

		/// <summary>
		/// Valuelist in the editor base editors.
		/// </summary>
		public const string ValueListItem = "ValueListItem";

		/// <summary>
		/// Single valuelist.
		/// </summary>
		public const string DropDownButton = "DropDownButton";

		/// <summary>
		/// Combo's dropdown button.
		/// </summary>
		public const string ComboDropDownButton = "ComboDropDownButton";

		/// <summary>
		/// Ink editor popup button.
		/// </summary>
		public const string InkEditorPopupButton = "InkEditorPopupButton";

		/// <summary>
		/// Link control role.
		/// </summary>
		public const string Link = "Link";

		/// <summary>
		/// Editor button role - check editor base.
		/// </summary>
		public const string CheckEditorBase = "CheckEditorBase";

		/// <summary>
		/// Check editor role
		/// </summary>
		public const string CheckEditor = "CheckEditor";

		/// <summary>
		/// Check editor with button role
		/// </summary>
		public const string CheckEditorWithButton = "CheckEditorWithButton";

		/// <summary>
		/// Toggle Button Role.
		/// </summary>
		public const string ToggleButton = "ToggleButton";

		/// <summary>
		/// Toggle Button role of the editors with their custom buttons set to display as toggle style buttons.
		/// </summary>
		public const string CheckEditorCustomToggleButton = "CheckEditorCustomToggleButton";

		/// <summary>
		/// OptionSet Button Role.
		/// </summary>
		public const string OptionSetEditorItem = "OptionSetEditorItem";

		/// <summary>
		/// Role of the entire spin button.
		/// </summary>
		public const string SpinButton = "SpinButton";

		/// <summary>
		/// Role if the spin buttons use the horizontal style.
		/// </summary>
		public const string SpinButtonHorizontal = "SpinButtonHorizontal";

		/// <summary>
		/// Role of the left half of a spin button.
		/// </summary>
		public const string SpinButtonLeft = "SpinButtonLeft";

		/// <summary>
		/// RoleState of the prev item part of a spin button.
		/// </summary>
		public const string SpinButtonLeftPrevItem = "SpinButtonLeftPrevItem";

		/// <summary>
		/// RoleState of the prev page part of a spin button.
		/// </summary>
		public const string SpinButtonLeftPrevPage = "SpinButtonLeftPrevPage";

		/// <summary>
		/// RoleState of the min value part of a spin button.
		/// </summary>
		public const string SpinButtonLeftMinValue = "SpinButtonLeftMinValue";

		/// <summary>
		/// Role of the right half of a spin button.
		/// </summary>
		public const string SpinButtonRight = "SpinButtonRight";

		/// <summary>
		/// RoleState of the next item part of a spin button.
		/// </summary>
		public const string SpinButtonRightNextItem = "SpinButtonRightNextItem";

		/// <summary>
		/// RoleState of the next page part of a spin button.
		/// </summary>
		public const string SpinButtonRightNextPage = "SpinButtonRightNextPage";

		/// <summary>
		/// RoleState of the max value part of a spin button.
		/// </summary>
		public const string SpinButtonRightMaxValue = "SpinButtonRightMaxValue";

		/// <summary>
		/// Role if the spin buttons use the vertical style.
		/// </summary>
		public const string SpinButtonVertical = "SpinButtonVertical";

		/// <summary>
		/// Role of the up half of a spin button.
		/// </summary>
		public const string SpinButtonUp = "SpinButtonUp";

		/// <summary>
		/// RoleState of the prev item part of a spin button.
		/// </summary>
		public const string SpinButtonUpPrevItem = "SpinButtonUpPrevItem";

		/// <summary>
		/// RoleState of the prev page part of a spin button.
		/// </summary>
		public const string SpinButtonUpPrevPage = "SpinButtonUpPrevPage";

		/// <summary>
		/// RoleState of the min value part of a spin button.
		/// </summary>
		public const string SpinButtonUpMinValue = "SpinButtonUpMinValue";

		/// <summary>
		/// Role of the down half of a spin button.
		/// </summary>
		public const string SpinButtonDown = "SpinButtonDown";

		/// <summary>
		/// RoleState of the next item part of a spin button.
		/// </summary>
		public const string SpinButtonDownNextItem = "SpinButtonDownNextItem";

		/// <summary>
		/// RoleState of the next page part of a spin button.
		/// </summary>
		public const string SpinButtonDownNextPage = "SpinButtonDownNextPage";

		/// <summary>
		/// RoleState of the max value part of a spin button.
		/// </summary>
		public const string SpinButtonDownMaxValue = "SpinButtonDownMaxValue";

		/// <summary>
		/// Editor button role.
		/// </summary>
		public const string EditorButton = "EditorButton";

		/// <summary>
		/// Drop down editor button role.
		/// </summary>
		public const string DropDownEditorButton = "DropDownEditorButton";

		/// <summary>
		/// Auto repeat editor button role.
		/// </summary>
		public const string AutoRepeatEditorButton = "AutoRepeatEditorButton";

		/// <summary>
		/// Spin editor button role.
		/// </summary>
		public const string SpinEditorButton = "SpinEditorButton";

		/// <summary>
		/// State editor button role.
		/// </summary>
		public const string StateEditorButton = "StateEditorButton";

		/// <summary>
		/// Track bar track.
		/// </summary>
		public const string TrackBarTrack = "TrackBarTrack";

		/// <summary>
		/// Horizontal track bar track.
		/// </summary>
		public const string TrackBarTrackHorizontal = "TrackBarTrackHorizontal";

		/// <summary>
		/// Vertical track bar track.
		/// </summary>
		public const string TrackBarTrackVertical = "TrackBarTrackVertical";

		/// <summary>
		/// Track bar thumb.
		/// </summary>
		public const string TrackBarThumb = "TrackBarThumb";

		/// <summary>
		/// Horizontal track bar thumb.
		/// </summary>
		public const string TrackBarThumbHorizontal = "TrackBarThumbHorizontal";

		/// <summary>
		/// Vertical track bar thumb.
		/// </summary>
		public const string TrackBarThumbVertical = "TrackBarThumbVertical";

		/// <summary>
		/// Track bar button.
		/// </summary>
		public const string TrackBarButton = "TrackBarButton";

		/// <summary>
		/// Track bar drecrement button.
		/// </summary>
		public const string TrackBarDecrementButton = "TrackBarDecrementButton";

		/// <summary>
		/// Track bar drecrement button - horizontal style.
		/// </summary>
		public const string TrackBarDecrementButtonHorizontal = "TrackBarDecrementButtonHorizontal";

		/// <summary>
		/// Track bar drecrement button - vertical style.
		/// </summary>
		public const string TrackBarDecrementButtonVertical = "TrackBarDecrementButtonVertical";

		/// <summary>
		/// Track bar increment button.
		/// </summary>
		public const string TrackBarIncrementButton = "TrackBarIncrementButton";

		/// <summary>
		/// Track bar increment button - horizontal style.
		/// </summary>
		public const string TrackBarIncrementButtonHorizontal = "TrackBarIncrementButtonHorizontal";

		/// <summary>
		/// Track bar increment button - vertical style.
		/// </summary>
		public const string TrackBarIncrementButtonVertical = "TrackBarIncrementButtonVertical";

		/// <summary>
		/// Track bar max button.
		/// </summary>
		public const string TrackBarMaxButton = "TrackBarMaxButton";

		/// <summary>
		/// Track bar max button - horizontal style.
		/// </summary>
		public const string TrackBarMaxButtonHorizontal = "TrackBarMaxButtonHorizontal";

		/// <summary>
		/// Track bar max button - vertical style.
		/// </summary>
		public const string TrackBarMaxButtonVertical = "TrackBarMaxButtonVertical";

		/// <summary>
		/// Track bar min button.
		/// </summary>
		public const string TrackBarMinButton = "TrackBarMinButton";

		/// <summary>
		/// Track bar min button - horizontal style.
		/// </summary>
		public const string TrackBarMinButtonHorizontal = "TrackBarMinButtonHorizontal";

		/// <summary>
		/// Track bar min button - vertical style.
		/// </summary>
		public const string TrackBarMinButtonVertical = "TrackBarMinButtonVertical";

		/// <summary>
		/// Track bar tickmarks.
		/// </summary>
		public const string TrackBarTickmarks = "TrackBarTickmarks";

		/// <summary>
		/// Track bar major tickmarks.
		/// </summary>
		public const string TrackBarMajorTickmarks = "TrackBarMajorTickmarks";

		/// <summary>
		/// Track bar minor tickmarks.
		/// </summary>
		public const string TrackBarMinorTickmarks = "TrackBarMinorTickmarks";

		/// <summary>
		/// Track bar midpoint tickmarks.
		/// </summary>
		public const string TrackBarMidpointTickmarks = "TrackBarMidpointTickmarks";

		/// <summary>
		/// Use this for scrollbar intersection
		/// </summary>
		public const string ScrollBarIntersection = "ScrollBarIntersection";

		/// <summary>
		/// Use this to indicate a scrollbar.
		/// </summary>
		public const string ScrollBar = "ScrollBar";

		/// <summary>
		/// Use this to indicate a scrollbar track. Obtains the style
		/// settings using base hierarchy with form hierachy having the highest
		/// importance.
		/// </summary>
		public const string ScrollBarTrack = "ScrollBarTrack";

		/// <summary>
		/// Use this to indicate a either tthe top or bottom area of a vertically
		/// oriented scrollbar. 
		/// </summary>
		public const string ScrollBarTrackSection = "ScrollBarTrackSection";

		/// <summary>
		/// Use this to indicate a portion of the scrollbar that the user can drag
		/// the mouse on to change the value.
		/// </summary>
		public const string ScrollBarButton = "ScrollBarButton";

		/// <summary>
		/// Use this to indicate a portion of the scrollbar that the user can drag
		/// the mouse on to change the value.
		/// </summary>
		public const string ScrollBarThumb = "ScrollBarThumb";

		/// <summary>
		/// Use to identify an arrow image in a scroll bar.
		/// </summary>
		public const string ScrollBarArrow = "ScrollBarArrow";

		/// <summary>
		/// Use this to indicate a portion of the scrollbar that represent the minimum
		/// or maximum scrollbar where the user can drag the thumb.
		/// </summary>
		public const string ScrollBarMinMax = "ScrollBarMinMax";

		/// <summary>
		/// Use this when checking the appearance data for a scrollbar that is
		/// oriented vertically.
		/// </summary>
		public const string ScrollBarVertical = "ScrollBarVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a vertical scrollbar track.
		/// </summary>
		public const string ScrollBarTrackVertical = "ScrollBarTrackVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a either the top or
		/// bottom section of a vertically oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionVertical = "ScrollBarTrackSectionVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a top section of a vertically 
		/// oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionTop = "ScrollBarTrackSectionTop";

		/// <summary>
		/// Use this for retrieving the appearance data for a bottom section of a vertically 
		/// oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionBottom = "ScrollBarTrackSectionBottom";

		/// <summary>
		/// Use this for retrieving the appearance data for a thumb in a 
		/// vertically oriented scrollbar track.
		/// </summary>
		public const string ScrollBarThumbVertical = "ScrollBarThumbVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a minimum/maximum 
		/// portion on a vertically oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMinMaxVertical = "ScrollBarMinMaxVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a minimum button
		/// on a vertically oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMinButtonVertical = "ScrollBarMinButtonVertical";

		/// <summary>
		/// Use this for retrieving the appearance data for a maximum button
		/// on a vertically oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMaxButtonVertical = "ScrollBarMaxButtonVertical";

		/// <summary>
		/// Use to identify an arrow image in a vertical scroll bar.
		/// </summary>
		public const string ScrollBarArrowVertical = "ScrollBarArrowVertical";

		/// <summary>
		/// Use to identify an arrow image in a vertical scroll bar that
		/// points up.
		/// </summary>
		public const string ScrollBarArrowUp = "ScrollBarArrowUp";

		/// <summary>
		/// Use to identify an arrow image in a vertical scroll bar that
		/// points down.
		/// </summary>
		public const string ScrollBarArrowDown = "ScrollBarArrowDown";

		/// <summary>
		/// Use this when checking the appearance data for a scrollbar that is
		/// oriented horizontally.
		/// </summary>
		public const string ScrollBarHorizontal = "ScrollBarHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a horizontal scrollbar track.
		/// </summary>
		public const string ScrollBarTrackHorizontal = "ScrollBarTrackHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a either the left or
		/// right section of a horizontally oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionHorizontal = "ScrollBarTrackSectionHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a left section of a horizontally 
		/// oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionLeft = "ScrollBarTrackSectionLeft";

		/// <summary>
		/// Use this for retrieving the appearance data for a right section of a horizontally 
		/// oriented scrollbar track.
		/// </summary>
		public const string ScrollBarTrackSectionRight = "ScrollBarTrackSectionRight";

		/// <summary>
		/// Use this for retrieving the appearance data for a thumb in a 
		/// horizontally oriented scrollbar track.
		/// </summary>
		public const string ScrollBarThumbHorizontal = "ScrollBarThumbHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a minimum/maximum 
		/// portion on a horizontally oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMinMaxHorizontal = "ScrollBarMinMaxHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a minimum button
		/// on a horizontally oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMinButtonHorizontal = "ScrollBarMinButtonHorizontal";

		/// <summary>
		/// Use this for retrieving the appearance data for a maximum button
		/// on a horizontally oriented scrollbar track.
		/// </summary>
		public const string ScrollBarMaxButtonHorizontal = "ScrollBarMaxButtonHorizontal";

		/// <summary>
		/// Use to identify an arrow image in a horizontal scroll bar.
		/// </summary>
		public const string ScrollBarArrowHorizontal = "ScrollBarArrowHorizontal";

		/// <summary>
		/// Use to identify an arrow image in a horizontal scroll bar that
		/// points Left.
		/// </summary>
		public const string ScrollBarArrowLeft = "ScrollBarArrowLeft";

		/// <summary>
		/// Use to identify an arrow image in a vertical scroll bar that
		/// points Right.
		/// </summary>
		public const string ScrollBarArrowRight = "ScrollBarArrowRight";

		/// <summary>
		/// Tab Item UIElement role
		/// </summary>
		public const string TabItem = "TabItem";

		/// <summary>
		/// Generic Horizontal Tab Orientation Role
		/// </summary>
		public const string TabItemHorizontal = "TabItemHorizontal";

		/// <summary>
		/// Tab Top Horizontal Orientation Role
		/// </summary>
		public const string TabItemHorizontalTop = "TabItemHorizontalTop";

		/// <summary>
		/// Tab Bottom Horizontal Orientation Role
		/// </summary>
		public const string TabItemHorizontalBottom = "TabItemHorizontalBottom";

		/// <summary>
		/// Generic Vertical Tab Orientation Role
		/// </summary>
		public const string TabItemVertical = "TabItemVertical";

		/// <summary>
		/// Tab Left Vertical Orientation Role
		/// </summary>
		public const string TabItemVerticalLeft = "TabItemVerticalLeft";

		/// <summary>
		/// Tab Right Vertical Orientation Role
		/// </summary>
		public const string TabItemVerticalRight = "TabItemVerticalRight";

		/// <summary>
		/// Tab Header Area Role
		/// </summary>
		public const string TabItemArea = "TabItemArea";

		/// <summary>
		/// Tab Header Area Role
		/// </summary>
		public const string TabItemAreaVertical = "TabItemAreaVertical";

		/// <summary>
		/// Left Tab Header Area Role
		/// </summary>
		public const string TabItemAreaVerticalLeft = "TabItemAreaVerticalLeft";

		/// <summary>
		/// Right Tab Header Area Role
		/// </summary>
		public const string TabItemAreaVerticalRight = "TabItemAreaVerticalRight";

		/// <summary>
		/// Horizontal Tab Header Area Role
		/// </summary>
		public const string TabItemAreaHorizontal = "TabItemAreaHorizontal";

		/// <summary>
		/// Top Tab Header Area Role
		/// </summary>
		public const string TabItemAreaHorizontalTop = "TabItemAreaHorizontalTop";

		/// <summary>
		/// Bottom Tab Header Area Role
		/// </summary>
		public const string TabItemAreaHorizontalBottom = "TabItemAreaHorizontalBottom";

		/// <summary>
		/// Tab Client Area Role
		/// </summary>
		public const string TabClientArea = "TabClientArea";

		/// <summary>
		/// Vertical Tab Client Area Role
		/// </summary>
		public const string TabClientAreaVertical = "TabClientAreaVertical";

		/// <summary>
		/// Horizontal Tab Client Area Role
		/// </summary>
		public const string TabClientAreaHorizontal = "TabClientAreaHorizontal";

		/// <summary>
		/// Tab Button Role
		/// </summary>
		public const string TabButton = "TabButton";

		/// <summary>
		/// Close Button Role
		/// </summary>
		public const string TabCloseButton = "TabCloseButton";

		/// <summary>
		/// Tab List Button Role
		/// </summary>
		public const string TabListButton = "TabListButton";

		/// <summary>
		/// Message Box Role
		/// </summary>
		public const string MessageBox = "MessageBox";

		/// <summary>
		/// Message Box Header Role
		/// </summary>
		public const string MessageBoxHeader = "MessageBoxHeader";

		/// <summary>
		/// Message Box Content Area Role
		/// </summary>
		public const string MessageBoxContentArea = "MessageBoxContentArea";

		/// <summary>
		/// Message Box Footer Role
		/// </summary>
		public const string MessageBoxFooter = "MessageBoxFooter";

		/// <summary>
		/// Message Box Footer Role
		/// </summary>
		public const string MessageBoxButtonArea = "MessageBoxButtonArea";

		/// <summary>
		/// Message Box Button Role
		/// </summary>
		public const string MessageBoxButton = "MessageBoxButton";

		/// <summary>
		/// Role of the EmbeddableActivityIndicator editor.
		/// </summary>
		public const string ActivityIndicator = "ActivityIndicator";

		/// <summary>
		/// Role of the marquee progress value in the EmbeddableActivityIndicator editor.
		/// </summary>
		public const string ActivityIndicator_MarqueeFill = "ActivityIndicator_MarqueeFill";

		/// <summary>
		/// Resize handle in a resizable drop-down.
		/// </summary>
		public const string DropDownResizeHandle = "DropDownResizeHandle";

		/// <summary>
		/// Valuelist pop-up window's resize handle.
		/// </summary>
		public const string ValueListDropDownResizeHandle = "ValueListDropDownResizeHandle";

		/// <summary>
		/// Resize handle in a DropDownEditorButton's resizable drop-down.
		/// </summary>
		public const string DropDownEditorButtonDropDownResizeHandle = "DropDownEditorButtonDropDownResizeHandle";

		private UIRoleNames()
		{
		}

		/// <summary>
		/// Gets an array of the spin button ui element roles based on the enabled <paramref name="buttonTypes"/>.
		/// </summary>
		/// <param name="buttonTypes">Specifies which buttons are enabled/visible.</param>
		/// <returns>Array of spin button roles.</returns>
		public static string[] GetSpinButtonRoles(SpinButtonTypes buttonTypes)
		{
			return SpinScrollButtonUIElement.GetSpinButtonRoles(buttonTypes);
		}
	}
}
