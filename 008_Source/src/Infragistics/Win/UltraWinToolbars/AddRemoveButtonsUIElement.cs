using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

// The appearance property flags, named for the appearance data they are held in.
using AppearanceDataFlags = Infragistics.Win.AppearancePropFlags;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsUIElement Class

	/// <summary>
	/// An ui element used to display an AddRemoveButtonsMenuItem.
	/// </summary>	
	public class AddRemoveButtonsUIElement : PopupMenuItemUIElement
	{
		private bool	mouseOverElement;

		/// <summary>
		/// Initializes a new instance of <b>AddRemoveButtonsUIElement</b> class.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="menuItem"></param>
		internal AddRemoveButtonsUIElement( Infragistics.Win.UIElement parent, AddRemoveButtonsMenuItem menuItem ) : base( parent, menuItem )
		{
		}
        
        //Enh 2.3 - AddRemoveButtons in Outlook style
        /// <summary>
        /// Overridden.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                if ( (this.ToolbarsManager.MSColors != null) )
                    return 0;

                // If the tool picker main ui element is open, set the border accordingly
                // because the toolbar tools anyway set the appropriate border values.
                //
                QuickCustomizeTool quickCustomizeTool = this.Toolbar.QuickCustomizeTool as QuickCustomizeTool;

                if ( quickCustomizeTool != null && quickCustomizeTool.IsAddRemoveButtonsMenuOpen && quickCustomizeTool.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
                {
                    switch ( quickCustomizeTool.DropDownLocation )
                    {
                        case DropDownLocation.Below:
                            return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
                        case DropDownLocation.Above:
                            return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
                        case DropDownLocation.Left:
                            return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
                        case DropDownLocation.Right:
                            return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
                        default:
                            return base.BorderSides;
                    }
                }
                return Border3DSide.All;
            }
        }
        
        //Enh 2.3 - AddRemoveButtons in Outlook style
        /// <summary>
        /// Overridden.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager == null )
                    return UIElementBorderStyle.Default;

                QuickCustomizeTool quickCustomizeTool = this.Toolbar != null ? this.Toolbar.QuickCustomizeTool as QuickCustomizeTool : null;

                if ( manager.StyleResolved == ToolbarStyle.Office2000 )
                {
                    if ( quickCustomizeTool.IsAddRemoveButtonsMenuOpen )
                        return UIElementBorderStyle.InsetSoft;
                }
                else if ( manager.StyleResolved == ToolbarStyle.OfficeXP && quickCustomizeTool.IsToolbarPickerMenuOpen )
                {
                    return UIElementBorderStyle.None;
                }
				else if ( manager.MSColors != null && quickCustomizeTool.IsToolbarPickerMenuOpen  )
					return UIElementBorderStyle.Solid;
                if ( this.mouseOverElement || MenuItem.DrawAsActive )
                {
                    if ( manager.StyleResolved == ToolbarStyle.Office2000 )
                    {
                        return UIElementBorderStyle.InsetSoft;
                    }
                    else
                    {
                        return UIElementBorderStyle.Solid;
                    }
                }

                return UIElementBorderStyle.None;
            }
        }
        
        /// <summary>
        /// Overridden.
        /// </summary>
        /// <param name="adjustableArea"></param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
            this.mouseOverElement = true;
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
            this.mouseOverElement = false;
        }
        
        /// <summary>
        /// Returns the underlying toolbar of the tool picker item. (Read-only)
        /// </summary>
        //Enh 2.3 - AddRemoveButtons in Outlook style. Provide a Toolbar property
        //in AddRemoveButtonsUIElement
        public UltraToolbarBase Toolbar
        {
            get
            {
                if ( this.PrimaryContext is AddRemoveButtonsMenuItem )
                    return ((AddRemoveButtonsMenuItem)PrimaryContext).Toolbar;
                return null;
            }
        }  
    
	}

	#endregion AddRemoveButtonsUIElement Class

	#region ToolMenuItem Class

	/// <summary>
	/// A MenuItem class that exposes Tools.
	/// </summary>
	internal class ToolMenuItem : MenuItemBase
	{
		
		private ToolBase tool = null;

		#region Constructor

		public ToolMenuItem( ToolBase tool ) : base()
		{
			this.tool = tool;
		}

		#endregion Constructor

		#region AccessibleRole

		internal override System.Windows.Forms.AccessibleRole AccessibleRole
		{
			get
			{
				if ( this is SpecialToolMenuItem ||
                    // Do not expose the accessibility stuff of the tool.
                    this is ListToolMenuItem )
					return base.AccessibleRole;

				return this.tool.AccessibleRoleResolved;
			}
		}

		#endregion AccessibleRole

		#region AccessibleState

		internal override System.Windows.Forms.AccessibleStates AccessibleState
		{
			get
			{
				if ( this is SpecialToolMenuItem ||
                    // Do not expose the accessibility stuff of the tool.
                    this is ListToolMenuItem )
					return base.AccessibleState;

				return this.tool.AccessibleState;
			}
		}

		#endregion AccessibleState
        
        #region AccessibleValue

        protected override string AccessibleValue
        {
            get
            {
                if ( this is SpecialToolMenuItem ||
                    // Do not expose the accessibility stuff of the tool.
                    this is ListToolMenuItem )
                	return base.AccessibleValue;

                return this.tool.AccessibleValue;
            }
            set
            {
                this.tool.AccessibleValue = value;
            }
        }
        #endregion AccessibleValue

        #region Activate

        protected internal override void Activate()
		{
			base.Activate();

			if ( this.ToolbarsManager != null &&
				this.Enabled && 
				this.CanActivate &&
				this.ActivatesTool)
			{
				this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );
			}
		}

		#endregion Activate

		#region CanActivate

		protected internal override bool CanActivate
		{
			get 
			{ 
				return this.tool.CanActivate;
			}
		}
		#endregion CanActivate
        
        #region CanDisplayToolTip
        // If we are displaying a popup world tooltip and a new item becomes active,
        // the tooltip would be dismissed because we tell the tool to hide the
        // tooltip. This could happen if the tooltip is for the same tool but
        // a different menu item. The menu item classes therefore report whether
        // they can display a tooltip.
        //
        protected internal override bool CanDisplayToolTip
        {
            get { return null != this.Tool && this.Tool.ShouldDisplayToolTip; }
        }
        #endregion //CanDisplayToolTip

		#region CreateAccessibilityInstance

		protected internal override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			if ( this.tool == null || 
                this is SpecialToolMenuItem || 
                // Do not expose the accessibility stuff of the tool.
                this is ListToolMenuItem )
				return base.CreateAccessibilityInstance();

			return this.tool.AccessibilityObject;
		}

		#endregion CreateAccessibilityInstance

		#region Deactivate

		protected internal override void Deactivate()
		{
			if ( this.Enabled &&
				this.ToolbarsManager != null && 
				this.Tool != this.ToolbarsManager.ToolBeingEdited )
			{			
				base.Deactivate();

				if ( this.ActivatesTool )
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, false, false );

			}
		}
		#endregion Deactivate

		#region DefaultAction

		internal override string DefaultAction
		{
			get
			{
				return this.tool.DefaultActionInternal;
			}
		}

		#endregion DefaultAction

		#region DisplayCustomizeContextMenu

		protected internal override void DisplayCustomizeContextMenu( System.Drawing.Point location )
		{
			if ( this.ToolbarsManager.CustomizeDialog != null )
				this.ToolbarsManager.CustomizeDialog.DisplayToolContextMenu( this.Tool, location );
		}

		#endregion DisplayCustomizeContextMenu

		#region DisplayImage

		protected internal override bool DisplayImage
		{
			get { return this.Tool.InstanceDisplaysImage; }
		}

		#endregion DisplayImage

		#region DisplayText

		protected internal override bool DisplayText
		{
			get { return this.Tool.InstanceDisplaysText; }
		}

		#endregion DisplayText
        
        #region DisplayToolTip

        protected internal override void DisplayToolTip()
        {
            if ( null != this.Tool )
                this.Tool.DisplayToolTip( );
        }

        #endregion DisplayToolTip

		#region DoDefaultAction

		internal override void DoDefaultAction()
		{
			if ( !this.Enabled )
				return;

			this.tool.DoDefaultActionInternal();
		}

		#endregion DoDefaultAction

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get { return this.Tool.DrawAsActive; }
		}

		#endregion DrawAsActive

		#region DrawAsPressed

		protected internal override bool DrawAsPressed
		{
			get
			{
				ToolBase tool = this.Tool;

				if ( tool == null )
					return false;

				return tool.UnderlyingTool.IsPressed;
			}
		}
		#endregion DrawAsPressed
        
        #region DrawStateUsingCheckmark
        //When the menu item is a state tool the tool's MenuDisplayStyle is used to determine whether we draw
        //the menu item state using a checkmark.
        //
        //Also the Office11 implementation renders the Check State for a popup tool
        //when the masterDropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton.
        //
        protected internal override bool DrawStateUsingCheckmark
        {
            get
            {
                if ( null == this.Tool )
                    return false;

                StateButtonTool stateButtonTool = this.Tool.UnderlyingTool as StateButtonTool;

                if ( stateButtonTool != null )
                {
                    switch( stateButtonTool.MenuDisplayStyle )
                    {
                        case StateButtonMenuDisplayStyle.DisplayCheckmark:
                            return true;
                        case StateButtonMenuDisplayStyle.DisplayToolImage:
                            return !this.HasImage();
                        default:
                            return false;
                    }
                }
                else
                {
                    // Check to see if in this instance we should return true or not.
                    //
                    PopupToolBase popupTool = this.Tool.UnderlyingTool as PopupToolBase;

                    if (popupTool != null && popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton)
                    {
                        return true;
                    }

                    if (this.DrawAsPressed && !this.HasImage())
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        #endregion //DrawStateUsingCheckmark

		#region DropDown

		protected internal override void DropDown(
			System.Windows.Forms.Control owningControl, 
			System.Drawing.Point point, 
			System.Drawing.Rectangle exclusionRect,
			Infragistics.Win.DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown )
		{
			PopupToolBase popupTool = null;

			if ( this.Tool != null )
				popupTool = this.Tool.PopupTool;

			if ( popupTool != null )
				popupTool.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, (Control)null );
		}

		#endregion DropDown
        
        #region DropDownKeyTipProvider

        internal override IKeyTipProvider DropDownKeyTipProvider
        {
            get { return this.tool.DropDownKeyTipProvider; }
        }

        #endregion DropDownKeyTipProvider

		#region Editor

		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return this.Tool.Editor;
			}
		}

		#endregion Editor

		#region Enabled

		protected internal override bool Enabled
		{
			get { return this.Tool.EnabledResolved; }
		}
        #endregion Enabled

		#region FormattedDescription

		internal override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return this.Tool.FormattedDescriptionOnMenuResolved; }
		} 

		#endregion FormattedDescription
        
        #region HideToolTip

        protected internal override void HideToolTip()
        {
            if ( null != this.Tool )
            {
                this.Tool.HideToolTip();
            }
        }

        #endregion HideToolTip

		#region HotkeyPrefix

		protected internal override System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get { return this.Tool.HotkeyPrefix; }
		}
		#endregion HotkeyPrefix

		#region KeyboardShortcut

		internal override string KeyboardShortcut
		{
			get
			{
				return this.tool.KeyboardShortcut;
			}
		}
		#endregion KeyboardShortcut

		#region OnClick

		protected internal override void OnClick()
		{            
			this.Tool.OnToolClick();
		}

		#endregion OnClick

        #region GetKeyTipProviders

        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
            ToolBase subtool = this.Tool.UnderlyingTool;
            if ( subtool != null )
            {
                // The try/finally makes sure we always reattach to the primary tool.
                ToolBase primaryTool = null;
                try
                {
                    // If this is a combo box, we need to re-attach to the subtool so that the
                    // combo box in the menu keeps working.
                    primaryTool = this.Tool.AttachToUnderlyingTool( );
                    return subtool.GetKeyTipProviders();
                }
                finally
                {
                    if (primaryTool != null)
                        primaryTool.AttachToUnderlyingTool( );
                }
            }
            else
            {
                return this.Tool.GetKeyTipProviders();
            }
        }

        #endregion // GetKeyTipProviders

        #region GetMenuUIElement

        protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
        {
            if ( null != previousElement &&
                previousElement is PopupMenuItemUIElement &&

                // Compare the previous element types non-inclusively. If a ComboBoxTool checked its previous
                // element for ComboBoxMenuItemUIElement, it would also use it for classes derived from ComboBoxMenuItemUIElement.
                previousElement.GetType( ) == this.GetMenuUIElementType( ) )
            {
                ( (PopupMenuItemUIElement)previousElement ).InitializeElement( this, parentElement );
                return previousElement;
            }
            else
            {
                UIElement menuUIElement = null;

                if ( null != this.Tool )
                    menuUIElement = this.Tool.GetMenuUIElement( this.Tool, parentElement, this );

                if ( null == menuUIElement )
                {
                    menuUIElement = new PopupMenuItemUIElement( parentElement, this );
                }

                return menuUIElement;
            }
        }
       
        #endregion // GetMenuUIElement

        #region GetMenuUIElementType

        protected internal override Type GetMenuUIElementType()
        {
            if ( this.Tool != null )
                return this.Tool.GetMenuUIElementType();
            else
                return typeof( PopupMenuItemUIElement );
        }
        #endregion //GetMenuUIElementType		

        #region GetTextSize

        protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags flags 
				= AppearancePropFlags.FontData
				| AppearancePropFlags.FontName
				| AppearancePropFlags.FontSize
				| AppearancePropFlags.FontBold
				| AppearancePropFlags.FontItalic
				| AppearancePropFlags.FontStrikeout
				| AppearancePropFlags.FontUnderline;

			this.ResolveAppearance( ref appData, ref flags, this.DrawAsActive );
			return this.GetTextSize( ref appData );
		}

		#endregion GetTextSize

		#region GetTextSize(ref appearance)

		protected internal override System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			return MeasureString( ref appearance, null, this.Tool.CaptionResolved );
		}

		#endregion GetTextSize(ref appearance)

		#region ImageList

		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get { return this.Tool.ImageList; }
		}

		#endregion ImageList

        #region IncrementClickCount

        protected internal override int IncrementClickCount()
        {
            return this.Tool.IncrementClickCount();
        }

        #endregion IncrementClickCount

		#region IsBeingCustomized

		protected internal override bool IsBeingCustomized
		{
			get
			{
				if ( this.ToolbarsManager == null )
					return false;

				return this.ToolbarsManager.CustomizingTool( this.Tool );
			}
			set
			{
				if ( value )
				{
					if ( this.ToolbarsManager != null )
						this.ToolbarsManager.ToolBeingCustomized = this.Tool;
				}
			}
		}

		#endregion IsBeingCustomized

		#region IsCheckedAsVisible

		protected internal override bool IsCheckedAsVisible
		{
			get 
			{ 
				StateButtonTool stateTool = this.tool as StateButtonTool;
				
				if ( stateTool != null )
					return stateTool.CheckedInternal;

				PopupToolBase popupTool = this.tool as PopupToolBase;
				return popupTool != null  
					&&  popupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton
					&&  popupTool.Checked; 
			}
		}

		#endregion IsCheckedAsVisible

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get 
            {
                // An AddRemoveButtonsAgent is always the first visible item in a 
                // popup menu. Otherwise, there is no way it can be the first item 
                // when passed up to the popup agent. So don't draw the separator.
                if (MenuAgent is AddRemoveButtonsAgent)
                {
                    return false;
                }

                // IsFirstInPopup is false if IsLabelHeader is true.
                if (this.Tool.IsLabelHeader)
                {
                    return false;
                }

				return this.Tool.IsFirstInGroupResolved; 
            }
		}

		#endregion IsFirstInGroup

        //Allows the popup to know that the first tool on a menu is a Label and should not begin a new group.	
        #region IsLabelHeader

        internal override bool IsLabelHeader
        {
            get
            {
                return this.Tool.IsLabelHeader;
            }
        } 
        #endregion IsLabelHeader

		#region IsOpen

		protected internal override bool IsOpen
		{
			get
			{
				if ( this.IsPopup == false )
					return false;

				PopupToolBase popupTool = null;

				if ( this.Tool != null )
					popupTool = this.Tool.PopupTool;

				return popupTool != null && popupTool.IsOpen;
			}
		}

		#endregion IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get { return this.Tool != null && this.Tool.PopupTool != null; }
		}

        #endregion IsPopup

        #region DropDownArrrowStyle
        protected internal override DropDownArrowStyle DropDownArrowStyle
        {
            get
            {
                if (this.IsPopup)
                    return this.Tool.PopupTool.DropDownArrowStyleResolved;

                return base.DropDownArrowStyle;
            }
        }
        #endregion DropDownArrrowStyle

		#region IsSameMenuItem

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
            // The ToolMenuItem uses the ToolBase's IsSameLogicalTool to test equality.
            // This is for cases like MdiWindowsTool when the window list items are set to a drop
            // down tool, tool present on the menu surface and the tool in the drop down.
            //
            ToolMenuItem toolMenuItem = menuItem as ToolMenuItem;
            if ( null != toolMenuItem && null != this.tool && null != toolMenuItem.Tool 
                && toolMenuItem.Tool.IsSameLogicalTool( this.tool ) )
                return true;

			return ( toolMenuItem != null ) && this.tool == toolMenuItem.Tool;
		}

		#endregion IsSameMenuItem
        
        #region ProcessEnterKey
        //Override ProcessEnterKey for the MenuItem tool in case it supports entering items
        // into edit mode (i.e. comboboxes or edit controls)
        //
        protected internal override bool ProcessEnterKey()
        {
            if ( null != this.tool 
                && this.tool.CanEnterEditMode
                && !this.tool.IsToolInEditMode)
            {
                if (this.tool.EnterEditMode())
                    return true;

                // If we cannot bring the tool in edit mode, then return false because we don't want
                // the popup to close itself.
                //
                return false; 
            }

            // Don't process this if we are in tool edit an edit mode
            if ( null != this.tool && this.tool.IsToolInEditMode )
                return false;

			return base.ProcessEnterKey();
        }

		#endregion ProcessEnterKey

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get { return this.Tool.RecentlyUsedResolved; }
		}
		#endregion RecentlyUsed

		#region SupportsTrailingSeparators

		internal override bool SupportsTrailingSeparators
		{
			get 
            { 
                return !this.Tool.IsLabelHeader;
            }
		}

		#endregion SupportsTrailingSeparators

		#region ResolveAppearance

		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			bool drawAsPressed = this.DrawAsPressed;

			this.Tool.ResolveAppearance( ref appearance, ref requestedProps, drawAsActive, drawAsPressed );
		}

		#endregion ResolveAppearance

        #region ShortcutText

        protected internal override string ShortcutText
        {
            get
            {
                return this.Tool.SharedProps.ShortcutString;
            }
        }
		#endregion ShortcutTex

		#region Text

		protected internal override string Text
		{
			get 
            {               
                if (this.tool.UnderlyingTool != null && this.tool.UnderlyingTool is ListTool)
                {
                    return "("+tool.CaptionResolved+")";
                }
                else
                    return this.tool.CaptionResolved; 
            }
		}
		#endregion Text

		#region Tool

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		#endregion Tool

        #region UIRole
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if ( this.tool != null)
                    return this.tool.UIRoleOnMenus;
                return null;
            }
        }
        #endregion // UIRole
        
        #region Private Methods

        private bool HasImage()
        {
            Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
            Infragistics.Win.AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.Image;

            this.ResolveAppearance(ref appData, ref flags, false);
            
            return null != appData.Image;
        }

        #endregion //Private Methods

		#region ActivatesTool internal property

		// This property can be used to control whether activating (hovering) over the menu item 
		// should activate the tool it represents or not.
		//
		protected virtual bool ActivatesTool
		{
			get { return true; }
		}

		#endregion // ActivatesTool internal property
	}

	#endregion ToolMenuItem Class

	#region SpecialToolMenuItem Abstract Class

	/// <summary>
	/// An abstract MenuItem class that handles the rendering and interaction for 
	/// the menu items that represet ButtonTool, StateButtonTool, PopupMenuTool, etc...
	/// </summary>
	internal abstract class SpecialToolMenuItem : ToolMenuItem
	{
		private bool				activated = false;

		protected SpecialToolMenuItem( ToolBase tool ) : base( tool )
		{
		}

		#region Activate

		protected internal override void Activate()
		{
			base.Activate();

			if ( this.Enabled 
                && this.CanActivate)
			{
				this.activated = true;
			}
		}

		#endregion Activate

		#region ActivatesTool

		protected override bool ActivatesTool
		{
			get { return false; }
		}

		#endregion ActivatesTool

		#region CanActivate

		protected internal override bool CanActivate
		{
			get { return true; }
		}

		#endregion CanActivate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}

		#endregion Deactivate

		#region DefaultAction

		internal override string DefaultAction
		{
			get
			{
				// Don't add 'click' if it's not enabled.
				//
				return this.Enabled ? SR.GetString( "DefaultAction_Item_On_Menu" ) : null;
			}
		}

		#endregion DefaultAction

		#region DoDefaultAction

		internal override void DoDefaultAction()
		{
			if ( !this.Enabled )
				return;

			this.OnClick( );
		}

		#endregion DoDefaultAction

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get { return this.activated; }
		}

		#endregion DrawAsActive

		#region DrawAsPressed

		protected internal override bool DrawAsPressed
		{
			get { return false; }
		}
		#endregion DrawAsPressed
        
        #region DrawStateUsingCheckmark

        //See the base class implementation for further info.
        //
        protected internal override bool DrawStateUsingCheckmark
        {
            get { return false; }
        }
        #endregion //DrawStateFlush

        #region Editor

		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		#endregion Editor

		#region Enabled

		protected internal override bool Enabled
		{
			get 
			{ 
				// QAT and long chevron items should always be enabled.
				//
				return true; 
			}
		}

		#endregion Enabled

        #region FormattedDescription

		internal override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return null; }
		} 

		#endregion FormattedDescription
        
        #region IncrementClickCount

        protected internal override int IncrementClickCount()
        {
            return 0;
        }

        #endregion IncrementClickCount
        
        #region IsOpen

		protected internal override bool IsOpen
		{
			get { return false; }
		}

		#endregion IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get { return false; }
		}

		#endregion IsPopup

        #region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}

		#endregion RecentlyUsed

		#region ResolveAppearance

        // Sets the defaults to left align the text.
        //
		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
            // Set some of the properties on the appearance itself so the color inheritance 
            // works as expected.
            //
            if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }
            if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }

            // Resolve the border colors and back color.
            //
            AppearancePropFlags resolveFlags =
                AppearancePropFlags.BackColor
                | AppearancePropFlags.BackColor2
                | AppearancePropFlags.BackGradientStyle
                | AppearancePropFlags.BackHatchStyle

                | AppearancePropFlags.BorderColor
                | AppearancePropFlags.BorderColor2
                | AppearancePropFlags.BorderColor3DBase

                | AppearancePropFlags.Image
                | AppearancePropFlags.ImageBackground
                | AppearancePropFlags.ImageBackgroundStyle
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign;

            if (MenuAgent != null && this.MenuAgent.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
                resolveFlags |= AppearancePropFlags.AlphaLevel;

			if ( 0 != ( requestedProps & resolveFlags ) )
			{
                Tool.ToolbarsManager.ResolvePopupItemAppearance( null,  this.UIRole ,ref appearance, ref resolveFlags, drawAsActive, this );
				requestedProps &= ~resolveFlags;
			}

			// Apply appearances set on the tool's appearance collection. ApplyRollOverColors, 
			// AppearancesSet, UIRole and MenuItem are the parameters set by the special tool menu items.
			//
			this.Tool.ResolveAppearanceHelper( false, true, false, ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed, false, null, this.UIRole, this );

            switch( ToolbarsManager.StyleResolved )
            {
                    case ToolbarStyle.Office2007:
                    break;

                    case ToolbarStyle.ScenicRibbon:
                    break;

				default:

					if (this.DrawAsPressed || false != drawAsActive)
					{
						if ( null != this.ToolbarsManager 
							// Only set our own appearance if none is set in the appearances collection.
							//
							&& null != this.ToolbarsManager.MSColors 
							&& null == this.Tool.SharedProps.Appearances.Sure )
						{
							// Set Backcolor to empty to allow inheritance to work
							appearance.BackColor = Color.Empty;
							appearance.BorderColor = Color.Empty;

							// Force the BackColor and BorderColor properties to be resolved
                            requestedProps |=
                                AppearancePropFlags.BackColor |
                                AppearancePropFlags.BorderColor;

                            // Get the appropriate propery values, applying the rollover colors.
                            //
							this.Tool.ResolveAppearanceHelper( true, false, false, 
								ref appearance, 
								ref requestedProps, drawAsActive, this.DrawAsPressed, 
								false, null, this.UIRole, this );

							// If an appearance is set on the appearances collection of a special 
							// menu item tool, we use that instead of the MSColors built in colors.
							//
                            if ( this.Tool.SharedProps.Appearances.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle )
								|| 0 != ( requestedProps & ( AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle ) ) )
							{
                                // The flag values are held in AppearanceDataFlags.
                                AppearanceDataFlags appFlags = new AppearanceDataFlags( );

                                if ( false == this.Tool.SharedProps.Appearances.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
									appearance.BackGradientStyle = this.ToolbarsManager.MSColors.MenuToolbarGradientStyle;
								else
                                    appFlags |= AppearanceDataFlags.BackGradientStyle;

                                if ( false == this.Tool.SharedProps.Appearances.HasPropertyBeenSet( AppearancePropFlags.BackHatchStyle ) )
									appearance.BackHatchStyle = BackHatchStyle.None;
								else
                                    appFlags |= AppearanceDataFlags.BackHatchStyle;

                                this.Tool.ToolbarsManager.ResolveAppearance( ref appearance, ref appFlags, AppearancePropFlags.None, null );
							}
						}
					}
					break;
			}
		}

		#endregion ResolveAppearance
	}

	#endregion SpecialToolMenuItem Abstract Class
    
	#region AddRemoveToolMenuItem Class

	/// <summary>
	/// MenuItem class that represents AddRemoveToolMenuItem.
	/// </summary>
	internal class AddRemoveToolMenuItem : SpecialToolMenuItem
	{
		
		internal AddRemoveToolMenuItem( ToolBase tool ) : base( tool )
		{
		}

        
        #region CanSetToolWidth
        internal override bool CanSetToolWidth
        {
            get		{ return false; }
        }
        #endregion CanSetToolWidth
        
        #region OnClick

        protected internal override void OnClick()
        {
			// In design mode, the Visibility property is a property of the 
            // builtin tool and not of the tool added by the user. This is because
            // in design mode we want to persist Visibility property of the tool.
            //
            if ( this.ToolbarsManager.IsDesignMode )
            {
				if ( this.Tool.VisibleWhenFloating )
				{
					if ( this.Tool.SharedProps.Visible )
						this.Tool.InstanceProps.Visible = DefaultableBoolean.False;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
				}
				else
				{
					if ( this.Tool.SharedProps.Visible )
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.True;
				}
            }
            // Otherwise it is a property of the user created tool.
            //
            else
            {
				if ( this.Tool.VisibleWhenFloating )
					this.Tool.CustomizedVisible = DefaultableBoolean.False;
				else
					this.Tool.CustomizedVisible = DefaultableBoolean.True;
            }
        }

		#endregion OnClick

        #region IsCheckedAsVisible

        protected internal override bool IsCheckedAsVisible
        {
			get { return this.Tool.VisibleWhenFloating; }
        }

		#endregion IsCheckedAsVisible

        #region CanDisplayToolTip

        protected internal override bool CanDisplayToolTip
        {
            get { return false; }
        }

        #endregion CanDisplayToolTip
        
        #region UIRole
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (mgr != null)
                    return StyleUtils.GetRole(mgr, StyleUtils.Role.MenuItemAddRemoveTool);
                return null;
            }
        }
        #endregion // UIRole
	}
    
	#endregion AddRemoveToolMenuItem Class

}
