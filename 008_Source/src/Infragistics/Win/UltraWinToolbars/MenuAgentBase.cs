using System;
using System.Drawing;

using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinStatusBar;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for the agents that manage menu drop downs.
	/// </summary>
	/// <remarks>
	/// <para class="body">This class manages the lifetime and structure of a drop down created 
	/// to display a collection of <see cref="MenuItemBase"/> items.  It manages the 
	/// client area of the drop down and handles mouse and keyboard input.  Operations
	/// such as scrolling and the management of the popup control are handled by this class</para>
	/// </remarks>
	internal abstract class MenuAgentBase : SubObjectBase
	{
		#region Constants

		internal const int ShowFullMenusImmediately = -1;
		internal const int AUTODROPDOWN_DELAY = 500;
		internal const int AUTODROPDOWN_APPLICATION_MENU_DELAY = 300;
		internal const int AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY = AUTODROPDOWN_APPLICATION_MENU_DELAY;
		internal const int SCROLL_DELAY_INITIAL = 100;
		internal const int SCROLL_DELAY_SUBSEQUENT = 50;
		#endregion // Constants

		#region Member Variables

		private UltraToolbarsManager    toolbarsManager;
        private System.Windows.Forms.Control				owningControlForDropDown;

        private PopupControlBase        popupControl;
        private MenuItemsCollection     menuItems;
        private MenuItemBase            activeMenuItem;
        private EventHandler            closeUpEventHandler;
        private ShadowManager shadowManager;
        private ShadowManager shadowManagerSupplemental;

        private System.Windows.Forms.Timer              scrollTimer;
        private System.Windows.Forms.Timer              showFullMenusTimer;
        private ScrollDirection                         scrollDirection;
        private int                                     firstItemIndex;
        private bool                                    displayMoreItemsChevron;
        private bool                                    showFullMenuTimerExpired;

        private bool                                    menuItemsActivated;
        private bool                                    dropDownHidden;
        private bool                                    isOpening;
        private GrabHandleLocation                      grabHandleLocation;
		private int										widthConstraint;
		private DropDownManager.AutoCloseUpDelegate		autoCloseUpHandler;

		private MiniToolbarWindow associatedMiniToolbarWindow;
		#endregion //Member Variables

		#region Abstracts

		internal abstract Infragistics.Win.AppStyling.UIRole UIRole { get; }
		#endregion // Abstracts

		#region Constructor

		internal MenuAgentBase(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}
		#endregion // Constructor

		#region Protected Virtual/Abstracts

		protected internal abstract PopupControlBase GetPopupControl();

		// Factored out from QuickCustomizeAgent.
		//
		protected internal abstract void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context );

		#endregion // Protected Virtual/Abstracts

		#region OnDispose

		/// <summary>
		/// Called when the object has been disposed
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			// destroy the dropshadow
			//
            this.DestroyDropShadows();

			if (this.scrollTimer != null)
			{
				this.scrollTimer.Enabled = false;
				this.scrollTimer.Tick -= new System.EventHandler(this.ScrollTimerExpired);
				this.scrollTimer.Dispose();
				this.scrollTimer = null;
			}

			if (this.showFullMenusTimer != null)
			{
				this.showFullMenusTimer.Enabled = false;
				this.showFullMenusTimer.Tick -= new System.EventHandler(this.ShowFullMenusTimerExpired);
				this.showFullMenusTimer.Dispose();
				this.showFullMenusTimer = null;
			}
		}
		#endregion // OnDispose

		#region ActiveMenuItem

		/// <summary>
		/// Returns the currently active <see cref="MenuItemBase"/>. 
		/// </summary>
		internal MenuItemBase ActiveMenuItem
		{ 
			get { return this.activeMenuItem; } 
		}
		#endregion // ActiveMenuItem

		#region AllowCreatePopupToolbar

		internal virtual bool AllowCreatePopupToolbar
		{
			get { return true; }
		}
		#endregion // AllowCreatePopupToolbar

		#region AllowResizeResolved

        internal bool AllowResizeResolved
        {
            get
            {
                return
                    this.AllowResize

                    // Menus owned by the left area of the application menu are not resizable.
                    //
                    && !this.IsParentLeftApplicationMenu;
            }
        }
        #endregion // AllowResizeResolved

		#region AutoDropDownDelay

		internal int AutoDropDownDelay
		{
			get 
			{ 
				if ( this.ToolbarsManager.EnforceOffice2007Resolution )
					if ( null != this.PopupTool )
					{
						if ( this.IsParentLeftApplicationMenu )
						{
							if ( this.PopupTool.DisplayDropDownArrowSegmented )	
								return AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY;

							return AUTODROPDOWN_APPLICATION_MENU_DELAY;
						}
					}

				return AUTODROPDOWN_DELAY; 
			}
		}
		#endregion AutoDropDownDelay

		#region IsDropDownHidden

		internal bool IsDropDownHidden
		{
			get { return this.dropDownHidden; }
		}
		#endregion IsDropDownHidden

		#region DefaultContext

		internal object DefaultContext
		{
			get { return this; }
		}
		#endregion // DefaultContext

		#region DropDownBorderSides

		/// <summary>
		/// No need to make this abstract and force derived classes to implement.
		/// </summary>
		internal virtual Border3DSide DropDownBorderSides
		{ 
			get	{ return Border3DSide.All; }
		}
		#endregion //DropDownBorderSides

		#region DropDownBorderStyle
		/// <summary>
		/// Property: (UIElementBorderStyle) The drop-down's border style.
		/// </summary>
        internal virtual UIElementBorderStyle DropDownBorderStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                switch ( manager.StyleResolved )
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                        return UIElementBorderStyle.Rounded1Etched;
                    case ToolbarStyle.Office2000:
                        return UIElementBorderStyle.Raised;
                    default:
                        return UIElementBorderStyle.Solid;
                }
            }
        }
		#endregion //DropDownBorderStyle

		#region UsesPopupResolvedStyle
		/// <summary>
		/// True when the drop-down is drawn in the rounded, etched popup of the resolved style (Office 2007, scenic):
		/// its border is drawn over the items' background, which then fills the whole area.
		/// </summary>
		internal bool UsesPopupResolvedStyle
		{
			get { return UIElementBorderStyle.Rounded1Etched == this.DropDownBorderStyle; }
		}
		#endregion //UsesPopupResolvedStyle

		#region DropDownRect
		internal Rectangle DropDownRect
		{
			get
			{
				return DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown);
			}
		}
		#endregion //DropDownRect

		#region GrabHandleLocation

		internal GrabHandleLocation GrabHandleLocation
		{
			get { return this.grabHandleLocation; }
		}
		#endregion // GrabHandleLocation

		#region IncludePaddingAroundMenuItems

		internal virtual bool IncludePaddingAroundMenuItems
		{
			get { return true; }
		}
		#endregion // IncludePaddingAroundMenuItems

		#region IsCloseUpPending

		internal bool IsCloseUpPending
		{
			get { return this.ToolbarsManager != null && this.ToolbarsManager.DropdownCloseupManager.IsCloseUpPending( this ); }
		}
		#endregion // IsCloseUpPending

		#region IsDropdownPending

		internal bool IsDropdownPending
		{
			get { return this.ToolbarsManager != null && this.ToolbarsManager.DropdownCloseupManager.IsDropdownPending( this ); }
		}
		#endregion // IsDropdownPending

		#region IsParentLeftApplicationMenu

		internal bool IsParentLeftApplicationMenu
		{
			get 
			{ 
				PopupToolBase popupTool = this.PopupTool;
				return null != popupTool && ( popupTool.OwningApplicationMenuArea is ApplicationMenuLeftArea );
			}
		}
		#endregion // IsParentLeftApplicationMenu

		#region IsPopupCreated

		internal bool IsOpen
		{
			get
			{
				if (this.PopupControl == null)
					return false;

				return DropDownManager.IsDroppedDown(this.OwningControlForDropDown);
			}
		}
		#endregion //IsPopupCreated

		#region IsOpening
		internal bool IsOpening
		{
			get { return this.isOpening; }
		}
		#endregion //IsOpening

		#region IsShowFullMenuTimerExpired

		internal bool IsShowFullMenuTimerExpired
		{
			get	{ return this.showFullMenuTimerExpired; }
		}
		#endregion // IsShowFullMenuTimerExpired

		#region MenuItems

		/// <summary>
		/// Gets a <see cref="MenuItemsCollection"/>.
		/// </summary>
		internal MenuItemsCollection MenuItems
		{
			get
			{
				if (this.menuItems == null)
				{
					this.menuItems = new MenuItemsCollection(this);

					this.menuItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.menuItems;
			}
		}
		#endregion //MenuItems

		#region MenuItemsActivated

		internal bool MenuItemsActivated
		{
			get	{ return this.menuItemsActivated; }
			set	{ this.menuItemsActivated = value; }
		}
		#endregion // MenuItemsActivated

		#region Metrics

		/// <summary>
		/// Gets a <see cref="PopupMenuMetrics"/>.
		/// </summary>
		internal PopupMenuMetrics Metrics
		{
			get { return this.ToolbarsManager.Metrics; }
		}
		#endregion //Metrics

		#region OwningControlForDropDown
        internal System.Windows.Forms.Control OwningControlForDropDown
		{
			get { return this.owningControlForDropDown; }
		}
		#endregion // OwningControlForDropDown

		#region PopupControl
		/// <summary>
		/// The currently active <see cref="PopupControlBase"/>.
		/// </summary>
		protected internal PopupControlBase PopupControl
		{
			get { return this.popupControl; }
			set { this.popupControl = value;}
		}
		#endregion //PopupControl

		#region ShowFullMenuDelayShort
		internal int ShowFullMenuDelayShort
		{
			get
			{
				return this.ToolbarsManager.ShowFullMenusDelay;
			}
		}
		#endregion // ShowFullMenuDelayShort

		#region ShowFullMenuDelayLong
		internal int ShowFullMenuDelayLong
		{
			get
			{
				return this.ShowFullMenuDelayShort * 10;
			}
		}
		#endregion // ShowFullMenuDelayLong
	
		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/>.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}
		#endregion //ToolbarsManager
	
		#region VisibleMenuItemCount

		internal int VisibleMenuItemCount
		{
			get
			{ 
				int count = 0;

				foreach (MenuItemBase menuItem in this.MenuItems)
					if (!this.HideNonRecentlyUsedItems || menuItem.RecentlyUsed)
						count++;

				return count;
			}
		}
		#endregion // VisibleMenuItemCount

		#region ShowFullMenusTimerProp

		/// <summary>
		/// Prop for timer that we use when showing the full menu
		/// </summary>
		private System.Windows.Forms.Timer ShowFullMenusTimer
		{
			get
			{
				if (this.showFullMenusTimer == null)
				{
					this.showFullMenusTimer = Utilities.CreateTimer();
					this.showFullMenusTimer.Enabled = false;
					this.showFullMenusTimer.Tick += new System.EventHandler(this.ShowFullMenusTimerExpired);
				}

				return this.showFullMenusTimer;
			}
		}
		#endregion //ShowFullMenusTimerProp

		#region ScrollTimerProp

		/// <summary>
		/// Prop for the timer that we use when scrolling
		/// </summary>
		private System.Windows.Forms.Timer ScrollTimer
		{
			get
			{
				if (this.scrollTimer == null)
				{
					this.scrollTimer = Utilities.CreateTimer();
					this.scrollTimer.Enabled = false;
					this.scrollTimer.Tick += new System.EventHandler(this.ScrollTimerExpired);
				}

				return this.scrollTimer;
			}
		}
		#endregion //ScrollTimerProp

		#region AllowResize

		/// <summary>
		/// True if the popup can be resized
		/// </summary>
		protected internal virtual bool AllowResize
		{
			get	{ return false; }
		}
		#endregion // AllowResize

		#region AllowTearaway
		/// <summary>
		/// Indicates whether or not we should permit tearaway
		/// </summary>
		protected internal virtual bool AllowTearaway
		{
			get { return false; }
		}
		#endregion AllowTearaway

		#region AreTransitionsEnabled
        internal virtual bool AreTransitionsEnabled
        {
            get
            {
                return null != this.toolbarsManager && 0 != ( this.toolbarsManager.TransitionAreasResolved & TransitionAreas.MenuItems );
            }
        }
		#endregion // AreTransitionsEnabled

		#region BumpedToolsToolbar

		/// <summary>
		/// Returns the permanent toolbar that will manage the bumped tools for the menu
		/// </summary>
		protected internal virtual UltraToolbar BumpedToolsToolbar
		{
			get { return null; }
		}
		#endregion //BumpedToolsToolbar

		#region CanResize
		/// <summary>
		/// Returns whether or not this popup can be resized.
		/// </summary>
		protected internal virtual bool CanResize
		{ get { return true; } }
		#endregion // CanResize

		#region ControlContainer
		/// <summary>
		/// If one has been set using the ComboBoxAgent's ControlContainer prop, this will return it
		/// </summary>
		protected internal virtual System.Windows.Forms.Control ContainedControl
		{
			get { return null; }
		}
		#endregion //ControlContainer

		#region DrawInterruptedBorders

		/// <summary>
		/// Indicates whether or not the borders are to be drawn with interrupts where a popup menu or control 
		/// will be hosted
		/// </summary>
		protected internal virtual bool DrawInterruptedBorders
		{
			get	
			{ 
				return false;
			}
		}
		#endregion //DrawInterruptedBorders

        #region DropDownRoundedCorners

        internal virtual Corners DropDownRoundedCorners
        {
            get
            {
				bool isO2007 = this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007;

				if ( !isO2007 )
					return Corners.None;

                return Corners.BottomLeft | Corners.BottomRight |
                    Corners.TopLeft | Corners.TopRight;
            }
        }

        #endregion // DropDownRoundedCorners

		#region EnforceIsVisibleOnMenus
		/// <summary>
		/// Indicates whether or not existing tools that are not in a popup or are not IsVisibleOnMenus should still
		/// be part of the popup. This is the default behavior pre-v3.00.
		/// </summary>
		protected internal virtual bool EnforceIsVisibleOnMenus
		{
			get	{ return true; }
		}
		#endregion //EnforceIsVisibleOnMenus

		#region ExclusionRect
		/// <summary>
		/// Gets or sets the exclusion rectangle of the drop down in screen coordinates.
		/// </summary>
		protected internal virtual Rectangle ExclusionRect
		{
			get { return DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown); }
			set { DropDownManager.SetExclusionScreenRect(this.OwningControlForDropDown, value); }
		}
		#endregion //ExclusionRect

		#region HideNonRecentlyUsedItems

		/// <summary>
		/// Indicates whether or not the popup should show all items or just recently used items
		/// </summary>
		protected internal virtual bool HideNonRecentlyUsedItems
		{
			get { return this.ToolbarsManager.HideNonRecentlyUsedItems; }
		}
		#endregion //HideNonRecentlyUsedItems

		#region IsControlContainer
		/// <summary>
		/// Indicates whether or not a control is into the contained control of the ComboBoxAgent
		/// </summary>
		protected internal virtual bool IsControlContainer
		{
			get { return false; }
		}
		#endregion //IsControlContainer

		#region IsMenuAnimationActive
		/// <summary>
		/// Indicates whether or not the menu animation is active. True by default.
		/// </summary>
		protected internal virtual bool IsMenuAnimationActive
		{
			get { return true; }
			set { }
		}
		#endregion //IsMenuAnimationActive

		#region IsSideStripVisible
		/// <summary>
		/// Returns whether the popup's side strip is visible.
		/// </summary>
		protected internal virtual bool IsSideStripVisible
		{
			get { return false; }
		}
		#endregion // IsSideStripVisible

		#region OkToDropDown

		/// <summary>
		/// Indicates whether or not it is OK to drop down the list.
		/// </summary>
		protected internal virtual bool OkToDropDown
		{
			get	{ return this.MenuItems.Count > 0; }
		}
		#endregion //OkToDropDown

		#region PopupStyle

		protected internal virtual PopupStyle PopupStyle
		{
			get { return PopupStyle.Menu; }
		}
		#endregion // PopupStyle

		#region PopupTool

		/// <summary>
		/// Returns the popup tool for this agent
		/// </summary>
		protected internal virtual PopupToolBase PopupTool
		{
			get { return null; }
		}
		#endregion //PopupTool

		#region SideStripImagePadding
		/// <summary>
		/// Returns the number of pixels between the three edges of the side strip and the image
		/// </summary>
		protected internal virtual int SideStripImagePadding
		{
			get { return 0; }
		}
		#endregion // SideStripImagePadding

		#region SideStripText
		/// <summary>
		/// Returns the text that appears in the popup's sidestrip.
		/// </summary>
		protected internal virtual string SideStripText
		{
			get { return string.Empty; }
		}
		#endregion // SideStripText

		#region SideStripWidth
		/// <summary>
		/// Returns the width of the popup's sidestrip.
		/// </summary>
		protected internal virtual int SideStripWidth
		{
			get { return 0; }
		}
		#endregion // SideStripWidth

		#region ShouldFadeOnClose

		/// <summary>
		/// Whether or not to make the popup fade on close.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// Overridable. Returns whether or not to make the popup fade on close.
		/// </para>
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// <b>Notes to Inheritors: </b> Override this property to provide custom value.
		/// </p>
		/// </remarks>
		protected virtual bool ShouldFadeOnClose
		{
			get { return false; }
		}
		#endregion // ShouldFadeOnClose

		#region ShowDropShadows

		/// <summary>
		/// Whether to show drop shadows or not.
		/// </summary>
		protected virtual bool ShowDropShadows
		{
			get
			{
                return this.ToolbarsManager.ShowMenuShadowsResolved;
			}
		}
		#endregion // ShowDropShadows

		#region ShowSupplementalDropShadows

		/// <summary>
		/// Whether to show supplemental drop shadows or not.
		/// </summary>
		protected virtual bool ShowSupplementalDropShadows
		{
			get
			{
				return this.ShowDropShadows;
			}
		}
		#endregion // ShowSupplementalDropShadows

		#region TearawayTool

		/// <summary>
		/// Returns the tearaway tool if this menu is the PopupMenu for a tool with a tearaway.
		/// </summary>
		protected internal virtual TearawayToolBase TearawayTool
		{
			get { return null; }
		}
		#endregion //TearawayTool

		#region ActivateMenuItem
		/// <summary>
		/// Activates the specified item.
		/// </summary>
		/// <param name="itemToActivate"></param>
		internal void ActivateMenuItem( MenuItemBase itemToActivate )
		{
			if (this.activeMenuItem != null && this.activeMenuItem.ParentCollection != null)
			{
				if (this.activeMenuItem != itemToActivate)
					this.activeMenuItem.Deactivate();
			}

			if (itemToActivate.ParentCollection != null)
			{
				itemToActivate.Activate();

                if ( itemToActivate.Index < this.GetFirstItemIndex( itemToActivate ) )
				{
					while (itemToActivate.Index < this.GetFirstItemIndex(itemToActivate))
						this.DoScroll( false, true, itemToActivate );

					this.PopupControl.ControlElement.DirtyChildElements( true );

					// Every time the child elements are dirtied VerifyKeyTipInfo needs to be called and
					// once that is done we need to update visible key tips.
					//
					if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
					{
						this.PopupControl.ControlElement.VerifyChildElements( );
						this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips( );
					}
				}
				else
				{
					int lastIndex = this.GetLastItemIndex(itemToActivate);
					if (itemToActivate.Index > lastIndex)
					{
						while (itemToActivate.Index > lastIndex)
						{
							int firstIndex = this.GetFirstItemIndex(itemToActivate);

							this.DoScroll( true, true, itemToActivate );

							if (firstIndex == this.GetFirstItemIndex(itemToActivate))
								break;

							this.PopupControl.ControlElement.DirtyChildElements( true );

							this.PopupControl.ControlElement.VerifyChildElements( true );
							
							lastIndex = this.GetLastItemIndex(itemToActivate);
						}

						// Every time the child elements are dirtied VerifyKeyTipInfo needs to be called and
						// once that is done we need to update visible key tips.
						//
						if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
							this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips( );
					}
				}
			}
		}
		#endregion //ActivateMenuItem

		#region CalculateRequiredDropDownSize
		internal Size CalculateRequiredDropDownSize()
		{
			Size minSize, preferredMinSize, preferredSize, maxSize;
            this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out maxSize );
			return preferredSize;
		}
		#endregion // CalculateRequiredDropDownSize

		#region CalculateRequiredDropDownSize
        internal virtual void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
        {
            if ( this.IsParentLeftApplicationMenu )
            {
                Size size = this.ToolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect.Size;
                int tmp = 0;
                foreach ( MenuItemBase item in this.MenuItems )
                    if ( !this.HideNonRecentlyUsedItems || item.RecentlyUsed )
                        tmp = Math.Max( tmp, item.AllowResize ? item.MinimumSize.Height : item.CachedSize.Height );
                tmp += this.GetNonMenuItemHeight( );
                size.Height = Math.Max( size.Height, tmp );

                minSize = preferredMinSize = preferredSize = maxSize = size;
                return;
            }

			try
			{
                DrawUtility.BeginGraphicsCaching( );

                this.CalculateSizeRequiredForMenuItems( this.MenuItems, this.firstItemIndex,
                    out this.displayMoreItemsChevron, out minSize, out preferredMinSize, out preferredSize, out maxSize );
 
				Size borderSize = new Size( 0, 0 );

				// Add padding above the first and below the last menuitem. This is the padding
				// that separates the items vertically from the borders.
				//
				if ( this.IncludePaddingAroundMenuItems )
					borderSize.Height += 2 * this.Metrics.PaddingAroundMenuitem;

				// We need to use manager's CalculateBorderWidths.
				// ---------------------------------------------------------------------------
				Border3DSide borderSides = this.DropDownBorderSides;
				UIElementBorderStyle borderStyle = DropDownBorderStyle;
				UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths( borderStyle, borderSides );
				// ---------------------------------------------------------------------------

				if ( this.IsSideStripVisible )
					borderSize.Width += this.SideStripWidth;

				borderSize.Width += borderWidths.Left + borderWidths.Right;

				// Add padding to the left and right of the menuitems.
				//
				if ( this.IncludePaddingAroundMenuItems )
					borderSize.Width += 2 * this.Metrics.PaddingAroundMenuitem;

				borderSize.Height += this.GetNonMenuItemHeight( );

                // Make sure to not allow for any values to exceed their corresponding
                // system maximums to avoid any potential overflows.
                //
                minSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow( minSize, borderSize );
                preferredMinSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow( preferredMinSize, borderSize );
                preferredSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow( preferredSize, borderSize );
                maxSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow( maxSize, borderSize );
			}
			finally
			{
                DrawUtility.EndGraphicsCaching( );
			}
        }
        #endregion // CalculateRequiredDropDownSize

        #region CalculateSizeRequiredForMenuItems
        internal void CalculateSizeRequiredForMenuItems( MenuItemsCollection menuItems, int firstItemIndex,
            out bool displayMoreItemsChevron, out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
        {
            int width = 0;
            int visibleItemCount = 0;
            displayMoreItemsChevron = false;

            MenuItemBase resizableMenuItem = null;
            Size resizableMenuItemCachedSize = Size.Empty;

			//Loop through the menuItems and find the width of the maximum item
            for ( int i = 0; i < menuItems.Count; i++ )
            {
                MenuItemBase menuItem = menuItems[i];
                if ( this.HideNonRecentlyUsedItems && !menuItem.RecentlyUsed )
                    continue;

                visibleItemCount++;

                int hpadding = 2 * menuItem.Padding.Width;

                if ( null == resizableMenuItem && menuItem.AllowResize && this.AllowResizeResolved )
                {
                    resizableMenuItem = menuItem;
                    resizableMenuItemCachedSize = menuItem.CachedSize;
                    resizableMenuItemCachedSize.Width += hpadding;
                }
                else
                {
                    if ( menuItem.AllowResize && this.AllowResizeResolved )
                        width = Math.Max( width, menuItem.MinimumSize.Width + hpadding );
                    else
                    {
                        Size size = menuItem.CachedSize;

                        width = Math.Max( width, size.Width + hpadding );
                    }
                }
            }

			if ( visibleItemCount == 0 )
			{
				// If there are no menu items visible then still use the widths 
				// of all the menu items.
				//
				for ( int i = 0; i < menuItems.Count; i++ )
				{
					MenuItemBase menuItem = menuItems[i];

					Size size = menuItem.CachedSize;
					size.Width += 2 * menuItem.Padding.Width;
					width = Math.Max( width, size.Width );
				}
			}

            displayMoreItemsChevron = false;

			Size size2 = new Size(0,0);
            for ( int i = firstItemIndex; i < menuItems.Count; i++ )
            {
                MenuItemBase menuItem = menuItems[i];
                if ( this.HideNonRecentlyUsedItems && !menuItem.RecentlyUsed )
                {
                    displayMoreItemsChevron = true;
                    continue;
                }

				Size size;

				if ( resizableMenuItem != null && resizableMenuItem != menuItem && menuItem.AllowResize )
					size = menuItem.MinimumSize;
				else
					size = menuItem.CachedSize;

                // Vertical padding needs to be taken into account as well.
                //
                size.Height += 2 * menuItem.Padding.Height;

				size2.Height += size.Height;

                if ( menuItem.IsFirstInGroupResolved )
                    size2.Height += this.Metrics.MenuitemSeparatorHeight;
			}

			size2.Width = width;

            if ( this.AllowResizeResolved && null != resizableMenuItem )
            {
                preferredSize = maxSize = minSize = preferredMinSize = size2;
                Size resizableMenuItemMaxSize = resizableMenuItem.MaximumSize;
                Size resizableMenuItemMinSize = resizableMenuItem.MinimumSize;
                Size resizableMenuItemPreferredMinSize = resizableMenuItem.PreferredMinimumSize;
                Size resizableMenuItemPreferredSize = resizableMenuItem.PreferredSize;

                preferredSize.Width = Math.Max( preferredSize.Width, resizableMenuItemPreferredSize.Width );
                preferredSize.Height += resizableMenuItem.GetRequiredHeight( preferredSize.Width ) -
                    resizableMenuItemCachedSize.Height;

                maxSize.Width = Math.Max( preferredSize.Width, resizableMenuItemMaxSize.Width );
                maxSize.Height += resizableMenuItemMaxSize.Height -
                    resizableMenuItemCachedSize.Height;

                minSize.Width = Math.Max( size2.Width, resizableMenuItemMinSize.Width );
                minSize.Height += resizableMenuItemMinSize.Height -
                    resizableMenuItemCachedSize.Height;

                preferredMinSize.Width = Math.Max( size2.Width, resizableMenuItemPreferredMinSize.Width );
                preferredMinSize.Height += resizableMenuItemPreferredMinSize.Height -
                    resizableMenuItemCachedSize.Height;
            }
            else
            {
                minSize = preferredMinSize = preferredSize = maxSize = size2;
            }
        }
		#endregion // CalculateSizeRequiredForMenuItems

		#region CancelPendingDropDown
		internal void CancelPendingDropDown()
		{
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );
		}
		#endregion // CancelPendingDropDown

		#region CancelPendingDropDowns
		internal static void CancelPendingDropDowns( MenuItemsCollection menuItems )
		{
			foreach ( MenuItemBase item in menuItems )
			{
				PopupToolBase popupTool = null;
				
				if ( null != item.Tool )
					popupTool = item.Tool as PopupToolBase;

				if ( null != popupTool && popupTool.IsMenuAgentCreated )
					popupTool.MenuAgent.CancelPendingDropDown( );
			}
		}
		#endregion // CancelPendingDropDowns

		#region CancelPendingFullMenuDisplay
		internal void CancelPendingFullMenuDisplay()
		{
			if (this.showFullMenusTimer != null)
				this.showFullMenusTimer.Enabled = false;
		}
		#endregion //CancelPendingFullMenuDisplay

		#region CancelPendingSubmenuDropDowns
		internal virtual void CancelPendingSubmenuDropDowns()
		{
			MenuAgentBase.CancelPendingDropDowns( this.MenuItems );
		}
		#endregion // CancelPendingSubmenuDropDowns

		#region CloseOpenSubmenuTools
		internal virtual void CloseOpenSubmenuTools( MenuItemBase excludeMenuItem, bool delay )
		{
			// We need to close dropdowns of combos and stuff as well. For that we just need to page through
			// each of the menu items themselves as opposed to trying to find the tool associated with
			// each item.
			//
			MenuItemBase menuItem;
			for ( MenuItemsCollection.MenuItemEnumerator en = this.MenuItems.GetEnumerator();	en.MoveNext();	)
			{
				menuItem = en.Current;

				if ( null == excludeMenuItem || !menuItem.Equals( excludeMenuItem ) )
					menuItem.CloseDropDown( delay );
			}
		}
		#endregion //CloseOpenSubmenuTools

		#region CloseDropDown

		/// <summary>
		/// Closes the drop down
		/// </summary>
		internal void CloseDropDown( bool delay )
		{
			this.CloseDropDown( delay, true );
		}

		// Overload that takes in shouldHideAssociatedKeyTips parameter. False is passed
		// in when the popup is being closed by a click somewhere outside.
		//
		internal void CloseDropDown( bool delay, bool shouldHideAssociatedKeyTips )
		{
			if ( false == this.IsOpen )
				return;

			// If the Rename edit is open, close it.
			if (this.toolbarsManager != null && this.ToolbarsManager.IsInEditMode)
			{
				this.toolbarsManager.ForceExitEditMode(false );
					
				// Don't want to hide the popup here since it was just exiting
				// edit mode, so it would appear to the user that the close was
				// being aborted or something.  Instead  fall through..
				delay = true;
			}
			
			if ( delay )
			{
				this.ToolbarsManager.DropdownCloseupManager.AddCloseupRequest( this );
				return;
			}

			// Hide any key tips associated with the popup when it is closing up.
			//
			if ( shouldHideAssociatedKeyTips && null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
			{
				KeyTipManager keyTipManager = this.ToolbarsManager.Ribbon.KeyTipManager;
				if ( this.PopupTool == keyTipManager.CurrentKeyTipContainer )
					keyTipManager.HideKeyTipsOfCurrentKeyTipContainer( false );
			}

			if (this.OwningControlForDropDown != null)
				DropDownManager.CloseDropDown( this.OwningControlForDropDown );
		}
		#endregion //CloseDropDown

		#region DoScrollHelper
		internal static void DoScrollHelper( bool scrollDown, bool selectableItemsOnly,
			MenuItemsCollection menuItems, Timer scrollTimer, bool hideNonRecentlyUsedItems,
			ref int firstItemIndex )
		{
			MenuItemBase startItem = menuItems[firstItemIndex];
            
			if (startItem == null)
				return;
            
			if (scrollDown)
			{
				MenuItemBase nextItem = menuItems.GetNextMenuItem( startItem, selectableItemsOnly, hideNonRecentlyUsedItems, false );
				if (nextItem != null)
				{
					firstItemIndex = nextItem.Index;
				}
			}
			else
			{
				MenuItemBase prevItem = menuItems.GetPreviousMenuItem( startItem, selectableItemsOnly, hideNonRecentlyUsedItems, false );

				firstItemIndex = 0;
				if (prevItem != null)
				{
					if (menuItems.GetPreviousMenuItem(prevItem, selectableItemsOnly, hideNonRecentlyUsedItems, false) != null)
						firstItemIndex = prevItem.Index;
				}
				
				// End scrolling if we are at the top
				if ( firstItemIndex < 1 )
					scrollTimer.Enabled = false;
			}
		}
		#endregion // DoScrollHelper

		#region DropDown
		internal void DropDown( 
			System.Windows.Forms.Control owningControl, 
			Point point, 
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown 
			)
		{
			this.DropDown( owningControl, point, exclusionRect, dropDownPosition, 
				delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, SplitMonitorAction.None );
		}
		#endregion // DropDown

		#region DropDown
		internal void DropDown( 
			System.Windows.Forms.Control owningControl, 
			Point point, 
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown,
			SplitMonitorAction splitMonitorAction )
		{
			this.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, 
				closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction, false );
		}
		#endregion // DropDown

		#region DropDown

		internal void DropDown( 
			System.Windows.Forms.Control owningControl, 
			Point point, 
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown,
			SplitMonitorAction splitMonitorAction,
			bool showMiniToolbar
			)
		{
			if ( !this.ToolbarsManager.Enabled )
				return;

			if (owningControl == null)
				throw new NullReferenceException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_28" ) );

			if (owningControl.Disposing || owningControl.IsDisposed)
				return;
            
            // If the popup is already open, just close it.
            //
            if ( this.IsOpen )
            {
                if (closeIfAlreadyOpen)
	                DropDownManager.CloseDropDown( owningControl );

                return;
            }
            
			if (!this.OkToDropDown)
				return;

			// If the drop down will occur after a delay, create and register a DropDownRequest
			// with the ToolbarsManager.
			// 
			if ( delay )
			{
				DropDownRequest	request = new DropDownRequest( 
					this, 
					owningControl, point, exclusionRect, dropDownPosition, closeIfAlreadyOpen,
					alignRight, autocloseDropdown, splitMonitorAction, showMiniToolbar );
				this.ToolbarsManager.DropdownCloseupManager.AddDropdownRequest( request );
				return;
			}

			// Cancel any drop down request that was made for this menu agent.
			//
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );

			// Call BeforeDropDown to allow derived classes to cancel the dropdown.
			//
			bool stopDropDown = false;
			this.BeforeDropDown( ref stopDropDown );
			if ( stopDropDown )
				return;

			// If the popup belongs to the toolbar that has the capture, the pending hotkey
			// mode exit for the left click no longer applies.
			//
			if ( this.ToolbarsManager.HotkeyModeExitPendingForLeftClick && null != this.PopupTool && this.PopupTool.OwnerIsToolbar && 
				this.PopupTool.OwningToolbar == this.ToolbarsManager.ToolOwnerWithCapture )
				this.ToolbarsManager.HotkeyModeExitPendingForLeftClick = false;

			int miniToolbarWidth = 0;
			this.associatedMiniToolbarWindow = null;
			if ( showMiniToolbar )
			{
				System.Windows.Forms.Control sourceControl = null;
				PopupToolAgentBase toolAgent = this as PopupToolAgentBase;
				if ( null != toolAgent )
					sourceControl = toolAgent.SourceControl;

				this.associatedMiniToolbarWindow = this.ToolbarsManager.MiniToolbar.CreateMiniToolbarWindow( Point.Empty, false, true,
					this.PopupTool, sourceControl );

				if ( null != this.associatedMiniToolbarWindow )
					miniToolbarWidth = this.associatedMiniToolbarWindow.Width;
			}
			
			bool storedIsOpening = this.isOpening;
			this.isOpening = true;

			this.owningControlForDropDown = owningControl;

			DropDownRepositionInfo repositionInfo = new DropDownRepositionInfo( splitMonitorAction );
			repositionInfo.LeaveRoomForShadows = this.ShowDropShadows;
                
			int requestedWidth = DropDownManager.CalculateDropRect(
				exclusionRect, new Rectangle(point.X, point.Y, short.MaxValue, short.MaxValue),
				owningControl, alignRight, dropDownPosition, repositionInfo).Width;
				
			this.OnPopupWidthChanged( requestedWidth );
				
			PopupControlBase popupControl = this.GetPopupControl();

			this.PopupControl = popupControl;

			this.OnPopupWidthChanged( popupControl.Width );

			Size minSize, preferredMinSize, preferredSize, maxSize;
            this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out maxSize );

			minSize.Width = Math.Max( miniToolbarWidth, minSize.Width );
			preferredMinSize.Width = Math.Max( miniToolbarWidth, preferredMinSize.Width );
			preferredSize.Width = Math.Max( miniToolbarWidth, preferredSize.Width );
			maxSize.Width = Math.Max( miniToolbarWidth, maxSize.Width );

			popupControl.Size = preferredSize;

			repositionInfo.MinimumSize = minSize;

			Rectangle testRectForActualMinSizeCalc = DropDownManager.CalculateDropRect(
				exclusionRect, new Rectangle( point, preferredSize ),
				owningControl, alignRight, dropDownPosition, repositionInfo ) ;

			repositionInfo.MinimumSize = GetActualMinimumSize( preferredMinSize, testRectForActualMinSizeCalc.Size );
				
			popupControl.MinimumDropDownSize = repositionInfo.MinimumSize;
			popupControl.MaximumDropDownSize = maxSize;

			this.DropDownBegin();
            try
            {    
				grabHandleLocation = DropDownManager.GetRequiredGrabHandleLocation( exclusionRect, new Rectangle( point, 
					popupControl.InitialSize ), owningControl, alignRight, dropDownPosition, repositionInfo );

				repositionInfo.GrabHandleLocation = this.grabHandleLocation;

				DropDownManager.DropDown( new DropDownManagerParameters(owningControl, popupControl, null,
					this.CloseUpEventHandler, exclusionRect, popupControl.InitialSize, point, alignRight)
						{
							ClearExisting = false, 
							AutoCloseUp = autocloseDropdown, 
							IgnoreClicksInExclusionArea = true,
							ShouldFadeOnClose = this.ShouldFadeOnClose, 
							DropDownPosition = dropDownPosition,
							EatMouseMessageOnAutoCloseup = false, 
							RoundedCorners = this.DropDownRoundedCorners,
							AutoCloseUpHandler = this.AutoCloseUpHandler,
							RepositionInfo = repositionInfo
						}
					);

				if ( null != this.associatedMiniToolbarWindow )
				{
					this.associatedMiniToolbarWindow.AssociatedPopup = popupControl;
					this.associatedMiniToolbarWindow.Left = exclusionRect.X;

					// Figure out which bounds we need to check and restrict the mini toolbar to.
					//
					DropDownPosition actualDropPosition = DropDownManager.GetActualDropDownPosition( owningControl );
					Rectangle actualExclusionRect = DropDownManager.GetExclusionScreenRect( owningControl );
					Rectangle restrictionRect = DropDownManager.CalculateRestrictToRect( exclusionRect,
						new Rectangle( point, popupControl.InitialSize ), owningControl, alignRight, dropDownPosition, repositionInfo );

					int offset = this.associatedMiniToolbarWindow.MiniToolbar.OffsetFromContextMenu;

					// If the popup is dropping down, then don't position the mini toolbar
					// above. Instead position it below.
					//
					int upTop = exclusionRect.Bottom + offset;
					int bottomTop = actualExclusionRect.Y - this.associatedMiniToolbarWindow.Height - offset;

					if ( DropDownPosition.BelowExclusionRect == actualDropPosition )
					{
						if ( upTop + this.associatedMiniToolbarWindow.Height > restrictionRect.Bottom )
							this.associatedMiniToolbarWindow.Top = bottomTop;
						else
							this.associatedMiniToolbarWindow.Top = upTop;
					}
					else
					{
						if ( bottomTop < restrictionRect.Top )
							this.associatedMiniToolbarWindow.Top = upTop;
						else
							this.associatedMiniToolbarWindow.Top = bottomTop;
					}

					this.ToolbarsManager.MiniToolbar.ShowMiniToolbarWindow( this.associatedMiniToolbarWindow, false );
				}

				this.dropDownHidden = false;

				// Update the popup since setting its size above invalidated the element's position.
				//
				this.PopupControl.Update( );

				this.AfterDropDown();
            }
            catch
            {
				this.DropDownFailed();
				this.PopupControl = null;
				this.owningControlForDropDown = null;
            }
			finally
			{
                this.isOpening = storedIsOpening;
            }
		}
		#endregion // DropDown

		#region ExtractExistingMenuItem

		/// <summary>
		/// Removes the menu item associated with the specified tool from the array of old items
		/// and returns it.
		/// </summary>
        /// <param name="tool">Tool Instance</param>
        /// <param name="oldItems">Reference to the old menu's tools</param>
        /// <returns>A MenuItem that was found or null if not found</returns>
		/// <remarks><p class="body">Iterates through the list of oldItems and when it finds a specific tool within one of the items 
		/// it removes it from the oldItems collection.
		/// </p>
		/// </remarks>
		static internal MenuItemBase ExtractExistingMenuItem(ToolBase tool, MenuItemBase [] oldItems)
		{
			if (oldItems != null)
			{
				for (int i = 0; i < oldItems.Length; i++)
				{
					ToolMenuItem menuItem = oldItems[i] as ToolMenuItem;
					if (menuItem != null && tool == menuItem.Tool)
					{
						oldItems[i] = null;
						return menuItem;
					}
				}
			}

			return null;
		}
		#endregion //ExtractExistingMenuItem

		#region HideDropDown
		/// <summary>
		/// Hides the dropdown if it is dropped down
		/// </summary>
		internal void HideDropDown()
		{
			if( false == this.IsOpen )
				return;

			if (this.OwningControlForDropDown != null)
			{
				DropDownManager.HideDropDown(this.OwningControlForDropDown);

				this.dropDownHidden = true;

				this.DestroyDropShadows();
                
				// Unless we deactivate the timers, they will be reactivated the next time the
				// popup menus are unhidden.
				//
				this.DeactivateTimers();
			}
		}
		#endregion //HideDropDown

		#region GetImageRect
        [ System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "drawAsActive" ) ]
        internal Rectangle GetImageRect( UIElement element, bool drawAsActive, VAlign imageVerticalAlignment )
		{
			if ( !this.ShouldShowImages( element ) && !this.ShouldShowAddRemoveCheckColumn( element ) )
				return Rectangle.Empty;

			Rectangle menuItemRect = drawAsActive ? element.Rect : element.RectInsideBorders;
			Rectangle rect = menuItemRect;
			Size baseImageSize = this.GetImageSize( element);
            Size checkMarkElementSize;

			switch ( imageVerticalAlignment )
			{
				case VAlign.Top:
					rect.Y += this.Metrics.MenuitemPaddingTopBottom + this.Metrics.MenuItemBorderThickness;
					break;
				default:
				case VAlign.Middle:
					rect.Y += ( menuItemRect.Height - baseImageSize.Height ) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = menuItemRect.Bottom - ( baseImageSize.Height + this.Metrics.MenuitemPaddingTopBottom + this.Metrics.MenuItemBorderThickness );
					break;
			}
			
            rect.X += this.Metrics.MenuitemImagePaddingLeft;
			rect.Size = GetImageBaseSize( element );

            if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
            {
                if ( drawAsActive && !this.ShouldShowAddRemoveCheckColumn( element ) )
                    rect.Inflate( 1, 1 );
            }

            if ( !this.ShouldShowImages( element ) )
                rect.Width = 0;
			// When the style is Windows Vista, we need to set the width to be the same as height
			// so that we get the square image rect.
			//
            else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
            {
                rect = menuItemRect;
                rect.Width = rect.Height;
            }
            else if ( this.ToolbarsManager.IsNonOffice2000Style )
            {
                rect.Height += 2;
                rect.Width += 2;

                if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 
					|| this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
                {
                    rect.Height += 2;
                    rect.Width += 2;
                }
            }

            if (this.ShouldShowAddRemoveCheckColumn(element))
            {
                checkMarkElementSize = this.ToolbarsManager.CheckMarkElementSize;
                rect.Width += checkMarkElementSize.Width + 1;
				
				if ( this.ToolbarsManager.IsNonOffice2000Style )
					rect.Width += 1;

                rect.Height = Math.Max(rect.Height, checkMarkElementSize.Height);
            }
            
			return rect;
		}
		#endregion //GetImageRect

		#region GetMenuItemFromTool
		/// <summary>
		/// Returns the <see cref="MenuItemBase"/> associated with the given tool.
		/// </summary>
		/// <param name="item">The tool for which to retrieve the associated menu item.</param>
		/// <returns>The MenuItem associated with the tool, or null if none found.</returns>
		internal MenuItemBase GetMenuItemFromTool(ToolBase item)
		{
            foreach (MenuItemBase mi in this.GetMenuItems(item))
			{
                ToolBase tool = mi.Tool;
                if (tool != null && tool.Equals(item))
					return mi;
			}
			return null;
		}
		#endregion //GetMenuItemFromTool

		#region GetMenuItemWidthDelta

		/// <summary>
		/// Returns the difference between the width of the widest item in the given collection 
		/// and the width of the item
		/// </summary>
		/// <param name="menuItem">The MenuItem that is located within the MenuItems collection of this agent</param>
		/// <returns>a width delta</returns>
		internal int GetMenuItemWidthDelta(MenuItemBase menuItem)
		{
            MenuItemsCollection items = this.GetMenuItems(menuItem);

            int maxWidth = 0;
            for (int i = 0; i < items.Count; i++)
                maxWidth = Math.Max(maxWidth, items[i].CachedSize.Width);

            return maxWidth - menuItem.CachedSize.Width;
		}
		#endregion // GetMenuItemWidthDelta

		#region OnMenuItemActivated
		/// <summary>
		/// Invoked when a menuitem has been activated
		/// </summary>
		/// <param name="item"></param>
		protected internal virtual void OnMenuItemActivated( MenuItemBase item )
		{
			// If the item is the same as the active item, then there aren't any changes.
			// 
			if ( this.activeMenuItem == item )
				return;

			if (this.activeMenuItem != null)
				this.activeMenuItem.Deactivate();
            
			this.activeMenuItem = item;
			this.menuItemsActivated = true;

			this.toolbarsManager.NotifyAccessibilityFocusChange();
		}
		#endregion // OnMenuItemActivated

		#region OnMenuItemDeactivated
		/// <summary>
		/// Invoked when a menuitem has been deactivated
		/// </summary>
		/// <param name="item"></param>
		protected internal virtual void OnMenuItemDeactivated(MenuItemBase item)
		{
			if (item == this.activeMenuItem)
				this.activeMenuItem = null;
		}
		#endregion //OnMenuItemDeactivated

		#region OnPendingDropDownCancelled
		/// <summary>
		/// Called when a drop down request is cancelled. 
		/// </summary>
		protected internal virtual void OnPendingDropDownCancelled( )
		{
		}
		#endregion // OnPendingDropDownCancelled

		#region PositionSupplementalShadows

		/// <summary>
		/// Positions the supplemental drop shadow.  This method is called when the popup has been positioned correctly by the default 
		/// shadow manager.  The supplemental drop shadow is used to color in those areas not covered by the 
		/// default drop shadow.
		/// </summary>
		/// <remarks>
		/// <b>Notes to the inheritors:</b> this method does not need to be overridden when given the correct implementation of the ExclusionRect property.
		/// </remarks>
		internal void PositionSupplementalShadows()
		{
			// we don't want to show this for regular popup menus.
			//
			if (this.PopupTool != null && this.PopupTool.OwnerIsToolbarInternal == false)
				return;

			if (this.PopupTool != null && this.PopupTool.OwningToolbarInternal is QuickAccessToolbar)
				return;

			if (this.ToolbarsManager != null)
			{
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
					return;
			}

			// We don't need to draw these shadows for a combobox in the quick access toolbar.
			//
			if (this.PopupTool != null && this.PopupTool.OwningToolbarInternal is QuickAccessToolbar)
				return;
			bool showSupplementalDropShadows = this.ShowSupplementalDropShadows;

			if ( false == showSupplementalDropShadows )
				return;

			if (this.shadowManager == null)
				return;

			if ( null == this.popupControl )
				return;

			Rectangle exclusionRect = this.ExclusionRect;

			if ( exclusionRect.IsEmpty )
			{
				if ( null != this.shadowManagerSupplemental )
					shadowManagerSupplemental.Hide();

				return;
			}

			try
			{
				Form form = UltraToolbarsManager.FindFormHelper( this.popupControl );

				if (form == null)
					return;

				Rectangle displayRect = this.DropDownRect;

				// When the menu overlaps its borders, the exclusion rect overlaps the borders
				// of the menu, so extend it by 1px.
				//
				if ( null != this.PopupTool && this.PopupTool.OverlapMenuBorders )
				{
					Rectangle tmpRect = Rectangle.Intersect( exclusionRect, displayRect );

					if ( tmpRect.Width < tmpRect.Height )
					{
						if ( tmpRect.Right == exclusionRect.Right )
							exclusionRect.Width += 1;
					}
					else
					{
						if ( tmpRect.Bottom == exclusionRect.Bottom )
							exclusionRect.Height += 1;
					}
				}

				// Instantiate the supplemental shadow manager. 
				if (this.shadowManagerSupplemental == null)
				{
					this.shadowManagerSupplemental = new ShadowManager( form, exclusionRect, displayRect, true, true );
				}

				this.shadowManagerSupplemental.Show( displayRect, exclusionRect );
			}
			catch
			{
			}

		}
		#endregion //PositionSupplementalShadows

		#region ProcessMnemonicHelper

		internal bool ProcessMnemonicHelper(char charCode, MenuItemsCollection menuItems)
		{
			if (this.HideNonRecentlyUsedItems && this.IsShowFullMenuTimerExpired == false)
			{
				this.CancelPendingFullMenuDisplay();
				this.ShowFullMenu(this.ShowFullMenuDelayLong);
			}

			if (menuItems != null && menuItems.Count > 0)
			{	
				// Collect a list of items that have matching mnemonics and then process them.
				//
				List<IProcessMnemonic> mnemonicsList = new List<IProcessMnemonic>( );
				foreach ( MenuItemBase menuItem in menuItems )
					if ( menuItem.IsMnemonic( charCode ) )
						mnemonicsList.Add( (IProcessMnemonic)menuItem );					

				return this.ToolbarsManager.ProcessMnemonicForTools( mnemonicsList, mnemonicsList.Count );
			}

			return false;
		}
		#endregion //ProcessMnemonicHelper

		#region RecalculateDropdownSize

        #region RecalculateDropdownSize( )

		internal void RecalculateDropdownSize( )
		{
			this.RecalculateDropdownSize( false );
		}

        #endregion RecalculateDropdownSize( )

        #region RecalculateDropdownSize( bool preventLocationChangeIfDroppedDown )

		// Overload that allows for preventing location change.
		//
		internal void RecalculateDropdownSize( bool preventLocationChangeIfDroppedDown )
		{
			if ( !this.IsOpen || this.OwningControlForDropDown == null || !this.CanResize )
				return;

			this.RecalculateDropdownSize( DropDownManager.GetRepositionInfo( this.OwningControlForDropDown ).SplitMonitorAction, preventLocationChangeIfDroppedDown );
		}
        #endregion RecalculateDropdownSize( bool preventLocationChangeIfDroppedDown )

        #region RecalculateDropdownSize( SplitMonitorAction splitMonitorAction, bool preventLocationChangeIfDroppedDown )

        // Overload that takes in split monitor action and uses that with the
        // popup instead of the main drop-down.
        //
        internal void RecalculateDropdownSize( SplitMonitorAction splitMonitorAction, bool preventLocationChangeIfDroppedDown )
		{
			if ( !this.IsOpen || this.OwningControlForDropDown == null || !this.CanResize )
				return;

			// cache the current sizing information
			Rectangle originalScreenRect = DropDownManager.GetOriginalRequestedScreenRect(this.OwningControlForDropDown);
			Rectangle exclusionScreenRect = DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown);
			Rectangle dropDownScreenRect = DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown);
			bool alignRight = DropDownManager.GetAlignRight(this.OwningControlForDropDown);
			DropDownPosition dropDownPosition = DropDownManager.GetDropDownPosition( this.OwningControlForDropDown );

			DropDownRepositionInfo repositionInfo = DropDownManager.GetRepositionInfo( this.OwningControlForDropDown );
            
            // Use the split monitor action passed in as it may be different from the one that
            // is saved in the dropdown manager's reposition info object.
            //
            repositionInfo.SplitMonitorAction = splitMonitorAction;
            
			// get the required minimal width - this tells us the width that is available for the popup
			int requiredWidth = DropDownManager.CalculateDropRect(
				exclusionScreenRect, new Rectangle( dropDownScreenRect.Location, new Size( short.MaxValue, short.MaxValue ) ),
				this.OwningControlForDropDown, alignRight, dropDownPosition, repositionInfo ).Width;
			this.OnPopupWidthChanged( requiredWidth );

			// get the newExpandedSize, and if it is less than the required width, request it again with the smaller width
			Size minSize, preferredMinSize, expandedSize, maxSize;
            this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out expandedSize, out maxSize );
			if (expandedSize.Width < requiredWidth)
			{
				this.OnPopupWidthChanged(expandedSize.Width);
				this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out expandedSize, out maxSize );
			}

			if (this.PopupControl != null)
			{
				repositionInfo.MinimumSize = minSize;

				Rectangle testRectForActualMinSizeCalc = DropDownManager.CalculateDropRect(
					exclusionScreenRect, new Rectangle( originalScreenRect.Location, expandedSize ),
					this.OwningControlForDropDown, alignRight, dropDownPosition, repositionInfo ) ;

				repositionInfo.MinimumSize = GetActualMinimumSize( preferredMinSize, testRectForActualMinSizeCalc.Size ) ;
				
                this.PopupControl.MaximumDropDownSize = maxSize;
                this.PopupControl.MinimumDropDownSize = repositionInfo.MinimumSize;
			}

			if (originalScreenRect.Size != expandedSize)
			{
				Rectangle newScreenRect = new Rectangle(originalScreenRect.Location, expandedSize);
				
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, newScreenRect, Rectangle.Empty, true, 
					preventLocationChangeIfDroppedDown, repositionInfo );

				this.PositionSupplementalShadows();
			}
        }       
		#endregion //RecalculateDropdownSize

		#endregion //RecalculateDropdownSize

		#region RefreshDropShadows

		internal void RefreshDropShadows()
		{
		}
		#endregion //RefreshDropShadows

        #region ResizeDropDown

		internal void ResizeDropDown(Size newSize)
        {
			this.ResizeAndRepositionDropDown( DropDownManager.GetOriginalRequestedScreenRect( 
				this.OwningControlForDropDown ).Location, newSize, Rectangle.Empty );
        }
        #endregion //ResizeDropDown

		#region ResolveIconAreaAppearance

		protected internal virtual void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			if ( !this.ToolbarsManager.IsNonOffice2000Style )
				return;

			if ( this.IsParentLeftApplicationMenu )
			{
				// The icon area of the left application menu doesn't have any background colors.
				// 
				if ( 0 != (AppearancePropFlags.BackColor & requestedProps) )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				return;
			}
            
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolution = 
				StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this.ToolbarsManager,
                isExpanded 
					  ? StyleUtils.Role.MenuIconAreaNonRecentlyUsed 
					  : StyleUtils.Role.MenuIconArea );

			if ( resolution.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resolution.UseControlInfo )
			{
				if ( isExpanded )
				{
					if ( this.ToolbarsManager.MenuSettings.HasIconAreaExpandedAppearance )
						this.ToolbarsManager.MenuSettings.IconAreaExpandedAppearance.MergeData( ref appearance, ref requestedProps );
        
					if ( this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
						this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
				}
				else
				{
					if ( this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
						this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
				}
			}

			if ( resolution.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
        
			this.ResolveIconAreaAppearanceDefaults( ref appearance, ref requestedProps, isExpanded );
		}

		internal void ResolveIconAreaAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			if ( null != this.ToolbarsManager.MSColors )
			{
                ToolbarStyle style = this.ToolbarsManager.StyleResolved;

				if ( style == ToolbarStyle.Office2007 )
				{
					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) // 4
						&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ) // 4
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ColorBoxBorder;
						requestedProps &= ~AppearancePropFlags.BorderColor; // 4
					}
				}
				else if ( style == ToolbarStyle.WindowsVista )
				{
					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) // 4
						&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ) // 4
					{
						appearance.BorderColor = WindowsVistaColorTable.Colors.MenuIconAreaBorderDark;
						requestedProps &= ~AppearancePropFlags.BorderColor; // 4
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor2) // 68719476736L
						&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) ) // 68719476736L
					{
						appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuIconAreaBorderLight;
						requestedProps &= ~AppearancePropFlags.BorderColor2; // 68719476736L
					}
				}
				else if ( style == ToolbarStyle.ScenicRibbon )
				{
					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) // 4
						&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ) // 4
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.MenuIconAreaBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor; // 4
					}
				}

				if ( 0 != (requestedProps & AppearancePropFlags.BackColor) // 1
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ) // 1
				{
					if (isExpanded)
					{
						appearance.BackColor = this.toolbarsManager.MSColors.MenuIconAreaExpandedGradientLight;
					}
					else
					{
						appearance.BackColor = this.toolbarsManager.MSColors.MenuIconAreaGradientLight; 
					}
					requestedProps &= ~AppearancePropFlags.BackColor; // 1
				}
            
				if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) // 67108864
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) ) // 67108864
				{
					if (isExpanded)
					{
						appearance.BackColor2 = this.toolbarsManager.MSColors.MenuIconAreaExpandedGradientDark;
					}
					else
					{
						appearance.BackColor2 = this.toolbarsManager.MSColors.MenuIconAreaGradientDark;
					}
					requestedProps &= ~AppearancePropFlags.BackColor2; // 67108864
				}
            
				if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) // 268435456
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) ) // 268435456
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal; 
					requestedProps &= ~AppearancePropFlags.BackGradientStyle; // 268435456
				}
			}
			else
			{
				if ( 0 != (requestedProps & AppearancePropFlags.BackColor) // 1
							&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ) // 1
				{
					if (isExpanded)
					{
						appearance.BackColor = XPItemColor.MenuIconAreaExpanded;
					}
					else
					{
						appearance.BackColor = XPItemColor.MenuIconArea; 
					}
					requestedProps &= ~AppearancePropFlags.BackColor; // 1
				}
			}
		}
		#endregion // ResolveIconAreaAppearance

        #region RepositionDropDown
        /// <summary>
        /// Moves the drop down to a given screen coordinate leveraging the current size of the drop down
        /// </summary>
        /// <param name="newLocation"></param>
		/// <param name="newExclusionRect">Exclusion rectangle that can optionally be specifed. In most cases,
		/// this parameter will be specified to empty rectangle. Passing in empty rectangle will cause the
		/// exclusion rectangle to not change.</param>
		internal void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
        {
			Size size = DropDownManager.GetOriginalRequestedScreenRect(this.OwningControlForDropDown).Size;
			
			this.ResizeAndRepositionDropDown(newLocation, size, newExclusionRect);
        }
        #endregion // RepositionDropDown

		#region ResizeAndRepositionDropDown

		internal void ResizeAndRepositionDropDown(Point newLocation, Size newSize, Rectangle newExclusionRect)
        {
			if ( !this.IsOpen || this.OwningControlForDropDown == null )
				return;

            Rectangle originalScreenRect = DropDownManager.GetOriginalRequestedScreenRect(
                this.OwningControlForDropDown);

            if (originalScreenRect != Rectangle.Empty)
            {
                Rectangle newRect = new Rectangle(newLocation, newSize);

				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, newRect, 
					newExclusionRect, true );

				// Recalc and update the minsize.
				//
				Size minSize, preferredMinSize, expandedSize, maxSize;
				this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out expandedSize, out maxSize );
				this.PopupControl.MinimumDropDownSize = GetActualMinimumSize( preferredMinSize, this.PopupControl.Size );

                this.PositionSupplementalShadows();
            }
        }
		#endregion //ResizeAndRepositionDropDown


        #region ShowFullMenu

        internal void ShowFullMenu(int delay)
		{
			if (this.IsDropDownHidden)
				return;

			if (delay == 0 || delay == MenuAgentBase.ShowFullMenusImmediately)
			{
				this.showFullMenuTimerExpired = true;
				if (delay == MenuAgentBase.ShowFullMenusImmediately)
				{
					if (!this.MenuItemsActivated)
						this.ResizeDropdownAndShowFullMenu();
					else if ( null != this.PopupControl )
						this.PopupControl.ControlElement.DirtyChildElements( true );
				}
			}
			else
			{ 
				// setup the timer so when it expires we expand the popup
				if (this.ShowFullMenusTimer.Enabled == false)
				{
					this.showFullMenuTimerExpired = false;
					this.ShowFullMenusTimer.Enabled = true;
					this.ShowFullMenusTimer.Interval = delay;
				}
				else if (this.ShowFullMenusTimer.Interval != delay)
				{
					// if the timer interval is changed change the timer interval
					this.ShowFullMenusTimer.Interval = delay;
				}
			}
		}
		#endregion // ShowFullMenu

		#region StartScroll
		/// <summary>
		/// Starts scrolling the items in the current popup
		/// </summary>
		internal virtual void StartScroll(ScrollDirection scrollDirection, object context)
		{
			MenuAgentBase.StartScrollHelper( scrollDirection, this.ToolbarsManager, this.ScrollTimer, 
				ref this.scrollDirection );
		}
		#endregion //StartScroll
		
		#region StartScrollHelper
		internal static void StartScrollHelper( ScrollDirection newScrollDirection,
			UltraToolbarsManager toolbarsManager, Timer scrollTimer, ref ScrollDirection scrollDirection )
		{
			// We need to end the edit mode when we start to scroll.
			//
			if ( toolbarsManager.IsInEditMode && false == toolbarsManager.ExitEditMode( ) )
				return;

			// set the appropriate flag so we know in which direction we are scrolling
			scrollDirection = newScrollDirection;

			// if we are already scrolling we do not want to reset the timer
			if (!scrollTimer.Enabled)
			{
				scrollTimer.Enabled = true;
				scrollTimer.Interval = MenuAgentBase.SCROLL_DELAY_INITIAL;
			}
		}
		#endregion //StartScrollHelper

		#region StopScroll

		/// <summary>
		/// Stops scrolling
		/// </summary>
		internal virtual void StopScroll(object context)
		{
			this.ScrollTimer.Enabled = false;
			this.scrollDirection = ScrollDirection.ScrollNone;
		}
		#endregion //StopScroll

		#region UnHideDropDown
		// this method will only be called on the main popup menu
		internal void UnHideDropDown()
		{
			if( false == this.IsOpen )
				return;

			if (this.OwningControlForDropDown != null)
			{
				DropDownManager.UnHideDropDown(this.OwningControlForDropDown);

				this.dropDownHidden = false;
				this.CreateDropShadows();
			}
		}
		#endregion //UnHideDropDown

		#region Private/Internal Methods
		#region ...

		#region GetActualMinimumSize

		private static Size GetActualMinimumSize( Size preferredMinimumSize, Size actualPopupSize )
		{
			Size minSize = preferredMinimumSize;
			minSize.Width = Math.Min( minSize.Width, actualPopupSize.Width );
			minSize.Height = Math.Min( minSize.Height, actualPopupSize.Height );

			return minSize;
		}
		#endregion // GetActualMinimumSize

 		#region GetNonMenuItemHeight

        private int GetNonMenuItemHeight()
        {
            // The total height needs to include any space that may be taken up by the other UI like
            // the borders, scroll items, tearaway and grab handle.
            // 
            UIElementBorderWidths wid = this.ToolbarsManager.CalculateBorderWidths( this.DropDownBorderStyle, this.DropDownBorderSides );
            int height = wid.Top + wid.Bottom;

            if (this.firstItemIndex != 0)
                height += 12;

			if ( this.AllowTearaway )
				height += 7 + this.Metrics.PaddingAroundMenuitem;

            if ( this.displayMoreItemsChevron )
                height += Metrics.MoreItemsChevronHeight +
					2 * Metrics.MenuItemBorderThickness;

            if ( this.AllowResizeResolved )
            {
                foreach ( MenuItemBase menuItem in this.MenuItems )
                    if ( !this.HideNonRecentlyUsedItems || menuItem.RecentlyUsed )
                        if ( menuItem.AllowResize )
                        {
                            height += 11;
                            break;
                        }
            }

            return height;
        }
		#endregion // GetNonMenuItemHeight

		#region DeactivateTimers
		private void DeactivateTimers()
		{
			if (this.scrollTimer != null)
				this.scrollTimer.Enabled = false;

			if (this.showFullMenusTimer != null)
				this.showFullMenusTimer.Enabled = false;
		}
		#endregion //DeactivateTimers

		#region DestroyShadowManager
		private static void DestroyShadowManager( ref ShadowManager shadowManager )
		{
			if ( null != shadowManager )
			{
				ShadowManager tmpMgr = shadowManager;
				shadowManager = null;
				tmpMgr.Hide( );
				tmpMgr.Dispose( );
			}
		}
		#endregion // DestroyShadowManager

		#region DoScroll

		internal virtual void DoScroll(bool scrollDown, bool selectableItemsOnly, object context)
		{
			int firstItemIndex = this.GetFirstItemIndex( context );
			MenuAgentBase.DoScrollHelper( scrollDown, selectableItemsOnly, this.GetMenuItems( context ),
				this.ScrollTimer, this.HideNonRecentlyUsedItems, ref firstItemIndex );
            this.SetFirstItemIndex( context, firstItemIndex );
		}
		#endregion //DoScroll

		#region ForwardNavigateToToolbarTool
		private bool ForwardNavigateToToolbarTool( System.Windows.Forms.Keys keyCode )
		{
			ToolBase tool = null;

			if ( this is PopupMenuAgent )
				tool = ((PopupMenuAgent)this).PopupMenuTool;
			else if ( this is QuickCustomizeAgentBase )
				tool = ((QuickCustomizeAgentBase)this).QuickCustomizeTool;
			else
				tool = this.TearawayTool;

			if ( null != tool )
			{
				// Find the parent toolbar tool.
				//				
				while ( tool.OwnerIsMenuInternal )
					tool = tool.OwningMenuInternal;

				if ( tool.OwnerIsToolbarInternal )
					return tool.OwningToolbarInternal.ProcessNavigationKey( tool, keyCode );
			}

			return false;
		}
		#endregion // ForwardNavigateToToolbarTool

		#region ResizeDropdownAndShowFullMenu

		private void ResizeDropdownAndShowFullMenu()
		{
            if ( !this.CanResize )
                return;

			this.ToolbarsManager.HideNonRecentlyUsedItems = false;

			// This is needed so the tools within the menu that are keyed off the
			// HideNonRecentlyUsedItems get refreshed properly.
			//
			this.ToolbarsManager.InternalSetActiveTool( this.ToolbarsManager.ActiveTool, false, false );

			// When we extend the menu, we have to extend the menu to fit *all* the menu items, so 
			// recalculate the maximum permissible width.
			//
			int requiredWidth = DropDownManager.CalculateDropRect(
						DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown), 
						new Rectangle(DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown).Location, new Size(short.MaxValue, short.MaxValue)), 
						this.OwningControlForDropDown,
						DropDownManager.GetAlignRight(this.OwningControlForDropDown),
						DropDownManager.GetDropDownPosition( this.OwningControlForDropDown ),
						DropDownManager.GetRepositionInfo( this.OwningControlForDropDown ) ).Width;

			this.OnPopupWidthChanged(requiredWidth);
             
            Size minSize, preferredMinSize, expandedSize, maxSize;
			this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out expandedSize, out maxSize );
			if (expandedSize.Width < requiredWidth)
			{
				this.OnPopupWidthChanged(expandedSize.Width);

				this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out expandedSize, out maxSize );
			}

			if (this.PopupControl != null)
			{
				this.PopupControl.MaximumDropDownSize = maxSize;

				this.PopupControl.MinimumDropDownSize = minSize;
			}

			this.ResizeDropDown(expandedSize);
			this.PopupControl.ControlElement.DirtyChildElements(true);
		}
		#endregion ResizeDropdownAndShowFullMenu

		#region ShowFullMenusTimerExpired

		private void ShowFullMenusTimerExpired(object source, EventArgs e)
		{
			if (!this.ShowFullMenusTimer.Enabled)
				return;

			this.ShowFullMenusTimer.Enabled = false;

			this.showFullMenuTimerExpired = true;

			if (this.IsDropDownHidden)
				return;

			if (this.MenuItemsActivated == false)
			{
				this.ResizeDropdownAndShowFullMenu();
			}
			else
			{
                if ( null != this.PopupControl )
					this.PopupControl.ControlElement.DirtyChildElements( true );
			}
		}
		#endregion //ShowFullMenusTimerExpired

		#region ScrollTimerExpired

		private void ScrollTimerExpired(object source, EventArgs e)
		{
			if (!this.ScrollTimer.Enabled)
				return;

			if (this.scrollDirection == ScrollDirection.ScrollNone)
			{
				this.ScrollTimer.Enabled = false;
				return;
			}

			this.ScrollTimer.Interval = MenuAgentBase.SCROLL_DELAY_SUBSEQUENT;

			this.DoScroll( this.scrollDirection == ScrollDirection.ScrollDown, false, this.ScrollTimer );

			this.PopupControl.ControlElement.DirtyChildElements( true );

			if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
			{
				this.PopupControl.ControlElement.VerifyChildElements( );
				this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips( );
			}
		}
		#endregion //ScrollTimerExpired
		#endregion //...
		#endregion //Private/Internal Methods

		#region Protected Methods

		#region AfterDropDown
		/// <summary>
		/// Called after the popup has been dropped down.
		/// </summary>
		protected internal virtual void AfterDropDown( )
		{
			if ( null != this.PopupControl )
				this.PopupControl.SizeChanged += new EventHandler( this.OnPopupSizeChanged );

			if (this.displayMoreItemsChevron)
			{
				this.ShowFullMenu(this.ShowFullMenuDelayLong);
			}

            // Notify accessible clients about the display of the popup menu.
            // 
            // ---------------------------------------------------------------------
			PopupControlBase popupControl = this.PopupControl;
			if ( null != popupControl && this.PopupTool is PopupMenuTool )
			{
				popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuPopupStart, -1 );
				if ( this.toolbarsManager.ToolOwnerWithCapture == null )
				{
					if ( null == this.toolbarsManager.CurrentPopupControl 
						|| popupControl == this.toolbarsManager.CurrentPopupControl )
					{
						popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuStart, -1 );
					}
				}
			}
			// ---------------------------------------------------------------------
			
			this.toolbarsManager.NotifyAccessibilityFocusChange( );
		}
		#endregion //AfterDropDown

		#region BeforeDropDown
		// The ref parameter lets derived classes cancel the drop-down.
		//
		protected internal virtual void BeforeDropDown( ref bool cancel )
		{
			// Reset the index so that the first menuitems are being displayed 
			// in the popup.
			// 
			this.firstItemIndex = 0;
		
			this.MenuItemsActivated = false;
		}
		#endregion //BeforeDropDown

        #region ContainsTool
        /// <summary>
		/// Determines if a tool is contained anywhere in the tools collection
		/// </summary>
		/// <param name="tool">Tool to search for</param>
		/// <returns>True if found - False otherwise</returns>
		internal virtual bool ContainsTool(ToolBase tool)
		{
			// Find out if the tool is contained anywhere within the popup toolbar.
			//
			if ( null != tool && null != this.PopupTool && this.PopupTool.HasPopupToolbar )
				return tool.IsWithinOwner( this.PopupTool.PopupToolbar );

			// Search the menu items
			return null != this.GetMenuItemFromTool(tool);
		}
		#endregion // ContainsTool
		
		#region CreateDropShadows
		/// <summary>
		/// Protected method that creates the dropshadow
		/// </summary>
		/// <remarks>
		/// <para class="body">The dropshadow is only created if the <see cref="ShowDropShadows"/> property is true.</para>
		/// </remarks>
		protected internal virtual void CreateDropShadows()
		{
			if( false == this.ShowDropShadows 
				|| null != this.shadowManager 
				|| null == this.popupControl )
				return;

			try
			{
				Form form = UltraToolbarsManager.FindFormHelper( this.popupControl );

				if (form == null)
					return;

				Rectangle shadowExclusionRect = this.ExclusionRect;

				// Instantiate the shadow manager and show it. 
				this.shadowManager = new ShadowManager( form, shadowExclusionRect );
                
				this.shadowManager.Show();

				// Supplemental shadows cover areas that are not covered by the default shadows.
				//
				this.PositionSupplementalShadows();
			}
			catch
			{
			}
		}
		#endregion //CreateDropShadows

		#region DestroyDropShadows
		/// <summary>
		/// Destroys the drop shadow forms
		/// </summary>
		protected virtual void DestroyDropShadows()
		{
			DestroyShadowManager( ref this.shadowManagerSupplemental );
			DestroyShadowManager( ref this.shadowManager );
		}

		#endregion //DestroyDropShadows
		
		#region DropDownBegin

		protected virtual void DropDownBegin()
		{
			this.ToolbarsManager.PopupManager.PopupOpened( this, null );
		}
		#endregion //DropDownBegin

		#region DropDownFailed

		protected virtual void DropDownFailed()
		{
			this.ToolbarsManager.PopupManager.PopupClosed( this, null );
		}
		#endregion //DropDownFailed

		#region GetFirstItemIndex
		internal protected virtual int GetFirstItemIndex( object context )
		{
			return this.firstItemIndex;
		}
		#endregion //GetFirstItemIndex

		#region GetImageBaseSize

		internal protected virtual Size GetImageBaseSize(object context)
        {
			if ( this.ShouldShowImages( context ) )
				return this.ToolbarsManager.ImageSizeMenuResolved;

			return this.ToolbarsManager.ImageSizeSmall;
        }
		#endregion //GetImageBaseSize

		#region GetImageList

		internal protected virtual System.Windows.Forms.ImageList GetImageList( object context )
        {
            return null;
        }
		#endregion //GetImageList

		#region GetImageSize
		// Returns the size of the image element, which is the base image size plus
		// the padding required by the style.
		// 
		internal virtual Size GetImageSize( object context ) 
		{
			Size size = this.GetImageBaseSize( context ) ;

			if ( this.ToolbarsManager.IsNonOffice2000Style )
			{
                size.Width += 2;
				size.Height += 2;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007
					|| this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
				{
					size.Width += 2;
					size.Height += 2;
				}
			}

			return size;
		}
		#endregion // GetImageSize

		#region GetLastItemIndex

		/// <summary>
		/// Calculates and returns the index of the last item visible in the current Popup.
		/// </summary>
		internal virtual int GetLastItemIndex(object context)
		{
			MenuItemsCollection items = this.GetMenuItems(context);

			int firstIndex = this.GetFirstItemIndex(context);

			MenuItemBase firstItem = items[firstIndex];

			// if there is no firstItem just return the last index
			if (firstItem == null || firstItem.UIElement == null)
			{
				return this.GetVisibleMenuItemCount(context) - 1;
			}

            UIElementsCollection childElements = firstItem.UIElement.Parent.ChildElements;

            if ( childElements != null )
            {

                PopupMenuScrollItemUIElement scrollDnElement = null;

                for ( int i = childElements.Count - 1; i >= 0; i-- )
                {
                    if ( childElements[i] is PopupMenuScrollItemUIElement )
                    {
                        scrollDnElement = childElements[i] as PopupMenuScrollItemUIElement;
                        continue;
                    }

					// The chevron is like a scroll down arrow item.
					//
                    if ( childElements[i] is PopupMenuChevronItemUIElement )
						continue;

					if ( childElements[i] is PopupMenuSeparatorItemUIElement )
						continue;

					for ( int j = items.Count - 1; j >= firstIndex; j-- )
					{
						if ( childElements[i] == items[j].UIElement )
						{
							// first item in the visible range; should always
							// be returned even if showing it overflows
							if ( j == firstIndex )
								return j;

							// If the item overflows below the scroll down arrow item, it is
							// not the last visible item.
							//
                            if ( null != scrollDnElement )
                            {
								Rectangle scrollDnRect = childElements[i].Rect;

                                if ( scrollDnRect.Bottom > scrollDnElement.Rect.Top )
                                    break;
                            }

                            return j;
						}
					}
				}
			}
                
			return items.Count - 1;
		}
		#endregion //GetLastItemIndex

		#region GetMenuItems
	
		internal virtual MenuItemsCollection GetMenuItems( object context )
		{
			return this.MenuItems;
		}
		#endregion //GetMenuItems

		#region GetScrollDirection
		
		internal virtual ScrollDirection GetScrollDirection( object context )
        {
            return this.scrollDirection;
        }
		#endregion //GetScrollDirection

        #region GetUIRole

		internal virtual Infragistics.Win.AppStyling.UIRole GetUIRole( object context )
		{
			return this.UIRole;
		}
		#endregion // GetUIRole

		#region GetVisibleMenuItemCount
		
		internal virtual int GetVisibleMenuItemCount( object context )
        {
            return this.VisibleMenuItemCount;
        }
		#endregion //GetVisibleMenuItemCount

		#region GetWidthConstraint

		internal virtual int GetWidthConstraint( object context )
		{
			if ( 0 == this.widthConstraint )
				return int.MaxValue;

			return this.widthConstraint;
		}
		#endregion // GetWidthConstraint

		#region HasMenuItems
		
		internal virtual bool HasMenuItems( object context )
        {
            return null != this.menuItems && this.menuItems.Count > 0;
        }
		#endregion //HasMenuItems

		#region ReInitialize

		/// <summary>
		/// Clears the menu items, turns off the various timers that are running etc.
		/// </summary>
		protected internal virtual void ReInitialize()
		{
			if ( null != this.menuItems )
				this.MenuItems.Clear( );

			if ( null != this.scrollTimer )
				this.scrollTimer.Enabled = false;

			if ( null != this.showFullMenusTimer )
				this.showFullMenusTimer.Enabled = false;

			this.activeMenuItem = null;
			this.menuItemsActivated = false;
			this.firstItemIndex = 0;
		}
		#endregion //ReInitialize

		#region OnPopupWidthChanged
		/// <summary>
		/// Called whenever the width of the control associated with the agent has changed 
		/// </summary>
		/// <param name="newWidth"></param>
		internal virtual void OnPopupWidthChanged( int newWidth )
		{
			// We need to use the Manager's CalculateBorderWidths
			//
			int actualBorderSize = 0;

			if ( this.IsSideStripVisible )
				actualBorderSize += this.SideStripWidth;
			
			UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths( 
				this.DropDownBorderStyle, this.DropDownBorderSides );

			actualBorderSize += borderWidths.Left + borderWidths.Right;

			int newPopupWidth = newWidth - actualBorderSize;

			this.widthConstraint = newPopupWidth;
		}
		#endregion //OnPopupWidthChanged

		#region ProcessLeftArrowKey
		protected internal virtual bool ProcessLeftArrowKey( )
		{
			// If a vertical tool's popup menu is open and the tool is on a toolbar and the
			// user presses the left arrow key, then close the popup menu and activate the 
			// tool in the toolbar.
			//
			if ( null != this.PopupTool && this.PopupTool.OwnerIsToolbarInternal 
				&& this.PopupTool.IsVertical )
			{
				this.CloseDropDown( false );
				this.ToolbarsManager.ToolOwnerWithCapture = this.PopupTool.OwningToolbarInternal;
				this.ToolbarsManager.InternalSetActiveTool( (ToolBase)this.PopupTool, true, true );
				this.PopupTool.DirtyOwnerElements( );
				return true;
			}

			// Forward the key to the toolbar so the navigation through previous/next
			// toolbar tools works.
			//
			// ------------------------------------------------------------------
			return this.ForwardNavigateToToolbarTool( System.Windows.Forms.Keys.Left );
			// ------------------------------------------------------------------
		}
		#endregion // ProcessLeftArrowKey

		#region ProcessMnemonic
        /// <summary>
		/// Activates the next <see cref="MenuItemBase"/> that has a matching mnemonic (Accelerator key).
		/// </summary>
		/// <param name="charCode">The mnemonic or Accelerator key.</param>
		/// <returns>True if processed.</returns>
		protected internal virtual bool ProcessMnemonic( char charCode )
		{
			return this.ProcessMnemonicHelper( charCode, this.MenuItems );
		}
        #endregion //ProcessMnemonic

		#region ProcessNavigationKey
		
		/// <summary>
		/// Changes the current active <see cref="MenuItemBase"/>
		/// </summary>
		/// <param name="keyCode">The key that was pressed.</param>
		/// <returns>True if processed.</returns>
		protected internal virtual bool ProcessNavigationKey(System.Windows.Forms.Keys keyCode)
		{
			if (this.HideNonRecentlyUsedItems && this.IsShowFullMenuTimerExpired == false)
			{
				this.CancelPendingFullMenuDisplay();
				this.ShowFullMenu(this.ShowFullMenuDelayLong);
			}

			// Ctrl+Down expands the menu.
			//
			if( keyCode == Keys.Down && ( System.Windows.Forms.Control.ModifierKeys & Keys.Control ) == Keys.Control )
			{
				if( this.HideNonRecentlyUsedItems )
				{
					this.ShowFullMenu(MenuAgentBase.ShowFullMenusImmediately);
					return true;
				}
				return false;
			}

			PopupControl.ControlElement.VerifyChildElements( true );

			try
			{
				if ( null != this.ActiveMenuItem && null != this.ActiveMenuItem.Tool 
					&& this.ActiveMenuItem.Tool.PreProcessNavigationKey( keyCode ) )
					return true;

				if ( Keys.Tab == keyCode )
				{
					// The ctrl-tab navigation is handled by the toolbars manager
					// so it can be common for all the popups.
					//
					if ( ( Keys.Control & System.Windows.Forms.Control.ModifierKeys ) == Keys.Control && null != this.ToolbarsManager )
						return this.ToolbarsManager.ProcessCtrlTabNavigation( );
					else if ( ( Keys.Shift & System.Windows.Forms.Control.ModifierKeys ) == Keys.Shift )
						keyCode = Keys.Up;
					else
						keyCode = Keys.Down;

					// If already in edit mode then exit out of edit mode.
					//
					if ( null != this.activeMenuItem && this.activeMenuItem.IsInEditMode )
					{
						MenuItemBase menuItem = this.activeMenuItem;
						UltraToolbarsManager manager = this.ToolbarsManager;
						bool origToolOwnerWithCaptureReleaseRelease = 
							null != manager && manager.AllowToolbarCaptureRelease;

						if ( null != manager )
							manager.AllowToolbarCaptureRelease = false;				
						
						try
						{
							menuItem.IsInEditMode = false;
							if ( menuItem != this.activeMenuItem || menuItem.IsInEditMode )
								return true;
						}
						finally
						{
							// Restore the AllowToolbarCaptureRelease flag on the toolbars manager.
							//
							if ( null != manager )
								manager.AllowToolbarCaptureRelease = origToolOwnerWithCaptureReleaseRelease;
						}
					}
				}

				object context = this.activeMenuItem != null ? this.activeMenuItem : this.DefaultContext;

				MenuItemBase newMenuItemToActivate = null;
                switch (keyCode)
				{
					case Keys.Enter:
						if (this.activeMenuItem != null && this.activeMenuItem.Enabled)
						{
							return this.activeMenuItem.ProcessEnterKey();
						}
						break;

                    
                    case Keys.Right:
                        if (this.activeMenuItem != null && this.activeMenuItem.IsPopup && this.activeMenuItem.Enabled)
                        {
                            this.activeMenuItem.DropDown(false, false, true);

                            PopupControlBase popupControl = this.ToolbarsManager.CurrentPopupControl;

                            if ( null != popupControl && popupControl.MenuAgent != this )
                            {
                                MenuItemsCollection menuItems = popupControl.MenuAgent.MenuItems;
                                
                                if ( null != menuItems && menuItems.Count > 0 )
                                {
                                    // Navigate to the first item like a normal explorer menu.
                                    //
                                    MenuItemBase nextMenuItem = menuItems.GetNextMenuItem( null, true, HideNonRecentlyUsedItems, false ); 

                                    if ( null != nextMenuItem )
                                        nextMenuItem.Activate();
                                }

                                // Navigate to the next key tip depending on whether the menu item that was
								// selected has a drop down key tip provider or not.
								// 
								if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
								{
									IKeyTipProvider dropDownKeyTipProvider = this.activeMenuItem.DropDownKeyTipProvider;
									if ( null != dropDownKeyTipProvider )
										this.ToolbarsManager.Ribbon.KeyTipManager.ActivateKeyTipProvider( dropDownKeyTipProvider );
									else
										this.ToolbarsManager.Ribbon.KeyTipManager.HideKeyTips( );
								}
                            }
                        }
						else
						{
							// Forward the key to the toolbar so the navigation through previous/next
							// toolbar tools works.
							//
							// ------------------------------------------------------------------
							return this.ForwardNavigateToToolbarTool( keyCode );
							// ------------------------------------------------------------------
						}
						return true;

					case Keys.Left:
						// ------------------------------------------------------------------
						return this.ProcessLeftArrowKey( );
						// ------------------------------------------------------------------

					case Keys.Up:
						if (this.HasMenuItems(context))
						{
							MenuItemsCollection items = this.GetMenuItems( context );
                            
							newMenuItemToActivate = items.GetPreviousMenuItem( 
								this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

							if ( null == newMenuItemToActivate )
							{
								// Check for menu items in the bumpedTools toolbar, and navigate
								// to them.
								//
								if ( null != this.BumpedToolsToolbar && this.BumpedToolsToolbar.Tools.Count > 0 )
								{
									if ( null != this.activeMenuItem
										&& null != this.activeMenuItem.ParentCollection )
										this.activeMenuItem.Deactivate();

									// We need to preserve the toolowner with capture.
									//
									this.ToolbarsManager.ToolOwnerWithCapture = this.BumpedToolsToolbar;
									
									this.ToolbarsManager.InternalSetActiveTool( 
										this.BumpedToolsToolbar.Tools.GetPreviousTool( null, true, true, false, false ),
										true, false );

									return true;
								}							

								newMenuItemToActivate = items.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
							}
						}
						break;

					case Keys.Down:
						if (this.HasMenuItems(context))
						{
							MenuItemsCollection items = this.GetMenuItems( context );
							newMenuItemToActivate = items.GetNextMenuItem( 
								this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

							if ( null == newMenuItemToActivate )
							{
								// Check for menu items in the bumpedTools toolbar, and navigate
								// to them.
								//
								if ( null != this.BumpedToolsToolbar && this.BumpedToolsToolbar.Tools.Count > 0 )
								{
									if ( null != this.activeMenuItem
										&& null != this.activeMenuItem.ParentCollection )
										this.activeMenuItem.Deactivate();

									// We need to preserve the toolowner with capture.
									//
									this.ToolbarsManager.ToolOwnerWithCapture = this.BumpedToolsToolbar;

									this.ToolbarsManager.InternalSetActiveTool( 
										this.BumpedToolsToolbar.Tools.GetNextTool( null, true, true, false, false ),
										true, false );

									return true;
								}
									
								if (this.HideNonRecentlyUsedItems)
								{
									this.ShowFullMenu(MenuAgentBase.ShowFullMenusImmediately);
									newMenuItemToActivate = items.GetNextMenuItem( 
										this.activeMenuItem, true, this.HideNonRecentlyUsedItems, true );
								}
								else
								{
									newMenuItemToActivate = items.GetNextMenuItem( 
										null, true, this.HideNonRecentlyUsedItems, false );
								}
							}
						}
						break;

					case Keys.Space:
                        if (this.activeMenuItem != null)
                        {
                            this.activeMenuItem.OnClick();
                            
							// When a tool in the menu is clicked, close all the popups.
							//
							// --------------------------------------------------------------------
                            this.ToolbarsManager.PopupManager.CloseAllPopups( true );
                            // --------------------------------------------------------------------
                        }
						break;

					case Keys.Home:
						if( this.HasMenuItems(context))
						{
							newMenuItemToActivate = this.GetMenuItems(context).GetFirstMenuItem(true, this.HideNonRecentlyUsedItems);
						}
						break;

					case Keys.End:
						if( this.HasMenuItems(context))
						{
							newMenuItemToActivate = this.GetMenuItems(context).GetLastMenuItem(true, this.HideNonRecentlyUsedItems);
						}
						break;
        
					case Keys.Prior:
					case Keys.Next:
						return false;
    
				}

				if (newMenuItemToActivate != null && newMenuItemToActivate != this.activeMenuItem)
				{
					this.ActivateMenuItem( newMenuItemToActivate );

					return true;
				}
				else
					return false;
			}
			finally
			{
				if ( null != this.activeMenuItem && null != this.activeMenuItem.Tool )
					this.activeMenuItem.Tool.PostProcessNavigationKey( keyCode );
			}
		}
		#endregion // ProcessNavigationKey

		#region ResolveSideStripAppearance
		
		protected internal virtual void ResolveSideStripAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
		#endregion // ResolveSideStripAppearance

		#region SetFirstItemIndex
		
		internal protected virtual void SetFirstItemIndex( object context, int value )
		{
			this.firstItemIndex = value;
		}
		#endregion //SetFirstItemIndex

		#region SetScrollDirection
		
		internal virtual void SetScrollDirection( ScrollDirection value, object context )
		{
			this.scrollDirection = value;
		}
		#endregion //SetScrollDirection

		#region ShouldShowAddRemoveCheckColumn

		protected internal virtual bool ShouldShowAddRemoveCheckColumn( object context )
		{
			return false;
		}
		#endregion // ShouldShowAddRemoveCheckColumn

		#region ShouldShowImages
		
		protected internal virtual bool ShouldShowImages( object context )
		{
			return true;
		}
		#endregion //ShouldShowImages

		#region ShowToolbarList
		// Method to show toolbar list.
		//
		internal virtual bool ShowToolbarList( Point screenPt, ToolBase tool )
		{
			return false;
		}
		#endregion // ShowToolbarList

		#endregion // Protected Methods

		#region Methods (internal)
		#region ...

		#region ...
		#region AutoCloseUpHandler

		internal DropDownManager.AutoCloseUpDelegate AutoCloseUpHandler
		{
			get
			{
				if ( null == this.autoCloseUpHandler )
					this.autoCloseUpHandler = new DropDownManager.AutoCloseUpDelegate( this.OnAutoCloseUpCallback );

				return this.autoCloseUpHandler;
			}
		}
		#endregion // AutoCloseUpHandler
		#endregion //...

		#region CloseUpEventHandler
		internal EventHandler CloseUpEventHandler
		{
			get
			{
				if ( null == this.closeUpEventHandler )
					this.closeUpEventHandler = new EventHandler( this.OnPopupClosed );
				return this.closeUpEventHandler;
			}
		}
		#endregion // CloseUpEventHandler
		#endregion //...
		#endregion //Methods (internal)

		#region OnAutoCloseUpCallback

		private void OnAutoCloseUpCallback( DropDownManager.AutoCloseUpInfo closeUpInfo )
		{
			if ( null == closeUpInfo.Control || closeUpInfo.IsNonClientAreaMessage
				|| closeUpInfo.Control is UltraToolbarsDockArea
				|| closeUpInfo.Control is PopupControlBase
                || closeUpInfo.Control is UltraStatusBar
				|| MouseButtons.Left != closeUpInfo.Button )
			{
				closeUpInfo.EatMouseMessage = false;
				return;
			}

			if ( null != this.ToolbarsManager )
			{
				// Toolbars manager doesn't want us to eat the mouse message for the 
				// left mouse click on a tool.
				//
				if ( null != this.ToolbarsManager.GetToolThatContainsControl( closeUpInfo.Control ) )
				{
					closeUpInfo.EatMouseMessage = false;
					return;
				}
				
				// In O2K7 style, all clicks outside the popup should close the
				// popup. The clicks don't passthrough.
				//
				if ( this.ToolbarsManager.EnforceOffice2007Resolution )
					closeUpInfo.EatMouseMessage = true;
			}
		}

		#endregion // OnAutoCloseUpCallback
		
		#region OnPopupClosed
		/// <summary>
		/// Called when the popup closes
		/// </summary>
		/// <param name="sender">Sender of the event (the popup control)</param>
		/// <param name="e">Event arguments</param>
		protected internal virtual void OnPopupClosed(object sender, System.EventArgs e)
		{
			if ( null != this.associatedMiniToolbarWindow )
			{
				this.associatedMiniToolbarWindow.AssociatedPopup = null;
				this.associatedMiniToolbarWindow = null;
			}

			PopupToolBase popupTool = this.PopupTool;
            MiniToolbar miniToolbar;
			MiniToolbarWindow miniToolbarWindow;

			if ( null != popupTool && popupTool.OwnerIsToolbarBase && null != ( miniToolbar = popupTool.OwningToolbarBase as MiniToolbar )
				&& null != ( miniToolbarWindow = miniToolbar.Window ) )
			{
				miniToolbarWindow.ZeroDistance = 
					ToolbarsManagerUtilities.CalculateDistanceFromRect( miniToolbarWindow.Bounds, Cursor.Position );
			}

			if ( null != this.PopupControl )
				this.PopupControl.SizeChanged -= new EventHandler( this.OnPopupSizeChanged );
            
			this.showFullMenuTimerExpired = false;

            // Notify accessible clients about the closing of the popup menu.
            //
            // ---------------------------------------------------------------------
			PopupControlBase popupControl = this.PopupControl;
			if ( null != popupControl && this.PopupTool is PopupMenuTool )
			{
				if ( this.toolbarsManager.ToolOwnerWithCapture == null
					 && this.toolbarsManager.CurrentPopupControl == popupControl )
				{
					popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuEnd, -1 );
				}
				popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuPopupEnd , -1 );
			}
			// ---------------------------------------------------------------------

            // Let the popup manager know that the popup has closed.
            //
            if ( ! ( this is PopupToolAgentBase ) )
                this.ToolbarsManager.PopupManager.PopupClosed( this, this.PopupTool );

			this.CancelPendingSubmenuDropDowns( );
			this.DestroyDropShadows();
			
			// Dispose the popup control.
			if ( this.popupControl != null )
				this.popupControl.Dispose( );

			this.PopupControl = null;

			this.DeactivateTimers();
            
			this.firstItemIndex = 0;

			if ( PopupStyle.Toolbar == this.PopupStyle )
			{
				ToolBase activeTool = this.ToolbarsManager.ActiveTool;

				if ( null != activeTool && activeTool.OwnerIsToolbarInternal &&
					activeTool.OwningToolbarInternal.TearawayToolOwnerInternal == this.PopupTool )
				{
					if ( this.ToolbarsManager.ToolbarWithCapture == activeTool.OwningToolbarInternal )
					{
						if ( this.PopupTool.OwnerIsToolbarInternal )
							this.ToolbarsManager.ToolOwnerWithCapture = this.PopupTool.OwningToolbarInternal;
						else
							this.ToolbarsManager.ToolOwnerWithCapture = null;
					}

					this.ToolbarsManager.InternalSetActiveTool( (ToolBase)this.PopupTool, true, false );
				}
			}

			this.owningControlForDropDown = null;
			
			this.toolbarsManager.NotifyAccessibilityFocusChange();
		}
		#endregion //OnPopupClosed

		#region OnPopupSizeChanged
		/// <summary>
		/// Called when the size of the popup is changed.
		/// </summary>
		/// <param name="sender">Sender of the event (the popup control).</param>
		/// <param name="e">Event arguments.</param>
		private void OnPopupSizeChanged( object sender, EventArgs e )
		{
			this.OnPopupWidthChanged( this.PopupControl.Width );
		}
		#endregion // OnPopupSizeChanged
    }
}
