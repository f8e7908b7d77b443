/*
 * Builds the drop-down list that shows a navigation toolbar's history entries and lets the user
 * jump to one. The menu agent creates a popup control, sizes it with
 * CalculateRequiredDropDownSize, and resolves the appearance of the menu and its icon area. The
 * popup control creates its single control element on first request and then reuses it. Each
 * history entry is wrapped in a list menu item that keeps its own active flag, supplies and
 * recycles its UI element, and on click asks the toolbar to make its entry current. The item's UI
 * element draws Vista-style borders on the toolbar's current entry, and closing the popup marks
 * the toolbar's child elements dirty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbarListMenuControl

	public sealed class NavigationToolbarListMenuControl : PopupControlBase
	{
		#region Member Variables

		/// <summary>
		/// Created on the first GetControlUIElement call and returned unchanged on every later
		/// call.
		/// </summary>
		private PopupMenuControlUIElement mainElement = null;

		#endregion Member Variables

		#region Constructor

		internal NavigationToolbarListMenuControl(NavigationToolbarMenuAgent menuAgent)
			: base(menuAgent)
		{
		}
		#endregion Constructor


		#region GetControlUIElement
		/// <summary>
		/// Creates and returns a control UIElement for the popup control.
		/// If a control element already exists a reference to the existing
		/// control element is returned. Overridden.
		/// </summary>
		/// <returns>A ControlUIElement for the popup control</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if (this.mainElement == null)
			{
				this.mainElement = new PopupMenuControlUIElement(this);
			}

			return this.mainElement;
		}
		#endregion
	}
	#endregion

	#region NavigationToolbarListMenuItem

	internal class NavigationToolbarListMenuItem : MenuItemBase
	{
		#region Private Vars

		/// <summary>
		/// History entry this menu item shows; Text reads from it, so it must not be null.
		/// </summary>
		private NavigationHistoryItem item;
		/// <summary>
		/// Toolbar that resolves this item's appearance and receives the selection on click.
		/// </summary>
		private NavigationToolbar toolbar;
		/// <summary>
		/// Set by Activate and cleared by Deactivate; DrawAsActive and the measuring overload of
		/// GetTextSize both read it.
		/// </summary>
		private bool activated;
		/// <summary>
		/// Not read by this class except in OnClick, which passes it unchanged to SetCurrentItem.
		/// </summary>
		private NavigationToolbarMenuItemType type;

		#endregion Private Vars
		
		#region Constructors

		internal NavigationToolbarListMenuItem( NavigationHistoryItem item, NavigationToolbar toolbar, NavigationToolbarMenuItemType type )
		{
			this.item = item;
			this.toolbar = toolbar;
			this.type = type;
		}
		#endregion //Constructors

		#region Exposed properties

		#region NavigationItem

		internal NavigationHistoryItem NavigationItem
		{
			get
			{
				return this.item;
			}
		}
		#endregion Item

		#region NavigationToolbar

		internal NavigationToolbar NavigationToolbar
		{
			get
			{
				return this.toolbar;
			}
		}
		#endregion NavigationToolbar

		#endregion //Exposed properties

		#region Functions

		#region Activate

		protected internal override void Activate()
		{
			base.Activate();

			// Set only if the item is enabled and can activate after the base call, so a disabled
			// entry never reports DrawAsActive as true.
			if ( this.Enabled && this.CanActivate )
				activated = true;
		}
		#endregion //Activate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate();

			// Cleared whatever the earlier state was, so a later Activate on a disabled item
			// leaves it false.
			this.activated = false;
		}
		#endregion //Deactivate

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get
			{
				return true == activated;
			}
		}
		#endregion //DrawAsActive

		#region DropDown

		protected internal override void DropDown(Control owningControl,
			Point point,
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown)
		{
		}
		#endregion //DropDown

		#region GetMenuUIElement

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// An existing element is re-initialized with this item and parent instead of being
			// replaced. The cast requires it to be of the type GetMenuUIElementType reports, or it
			// throws.
			if(previousElement == null)
				return new NavigationToolbarListMenuItemUIElement(parentElement, this);

			((NavigationToolbarListMenuItemUIElement)previousElement).InitializeElement( this, parentElement );

			return previousElement;
		}
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType

		protected internal override System.Type GetMenuUIElementType()
		{
			return typeof(NavigationToolbarListMenuItemUIElement);
		}
		#endregion //GetMenuUIElementType

		#region GetTextSize

		protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			// The appearance is resolved for the current active state, so the text is measured
			// with the appearance the item is drawn with right now.
			AppearancePropFlags resolve = (AppearancePropFlags)0x3E00008;

			this.toolbar.ResolveRecentHistoryMenuItemAppearance(this, ref appearance, ref resolve, this.activated);

			return this.GetTextSize( ref appearance );
		}

		protected internal override System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			return this.MeasureString( ref appearance, null, this.Text );
		}
		#endregion //GetTextSize

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get
			{
				// Always false, so no entry in this list starts a new group.
				return false;
			}
		}
		#endregion //IsFirstInGroup

		#region IsSameMenuItem

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			NavigationToolbarListMenuItem item = menuItem as NavigationToolbarListMenuItem;
			// Equal only when the other item is also a list menu item wrapping the same history
			// item reference. Null or any other item type gives false.
			return null != item && item.item == this.item;
		}
		#endregion //IsSameMenuItem

		#region OnClick

		protected internal override void OnClick()
		{
			// The toolbar makes this entry current and is told the change came from the drop-down
			// list.
			this.toolbar.SetCurrentItem( this.item, this.type, NavigationSource.DropDownList );
		}
		#endregion //OnClick

		#region ResolveAppearance

		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// Appearance comes from the toolbar's recent history menu item resolution, the same
			// path GetTextSize uses.
			this.toolbar.ResolveRecentHistoryMenuItemAppearance( this, ref appearance, ref requestedProps, drawAsActive );
			
		}
		#endregion //ResolveAppearance

		#endregion //Functions

		#region Properties

		#region Text

		protected internal override string Text
		{
			get
			{
				return this.item.Text;
			}
		}
		#endregion Text

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryMenuItem );
			}
		}
		#endregion UIRole

		#endregion Properties
	}
	#endregion NavigationToolbarListMenuItem

	#region NavigationToolbarListMenuItemUIElement

	public class NavigationToolbarListMenuItemUIElement : PopupMenuItemUIElement
	{
		#region Constructor

		internal NavigationToolbarListMenuItemUIElement( UIElement parent, NavigationToolbarListMenuItem menuItem ) : base( parent, menuItem )
		{
		}
		#endregion Constructor

		#region Private Properties

		private NavigationToolbarListMenuItem NavigationMenuItem
		{
			get
			{
				// Null when there is no menu item or it is of another type. Callers check this
				// before using the toolbar.
				return null != this.MenuItem ? this.MenuItem as NavigationToolbarListMenuItem : null;
			}
		}
		#endregion Private Properties

		#region DrawBackColorBeforeIconArea
		/// <summary>
		/// Determines whether the UI element needs to draw the back color and the border for the area where the icon is going to be drawn before actually drawing the icon. On WindowsXP style a popup menu expands the icon area when a menu item that has a submenu is hot tracked.
		/// </summary>
		protected override bool DrawBackColorBeforeIconArea
		{
			get
			{
				// Under the resolved Vista style, every entry except the toolbar's current item
				// draws its icon-area background first. For example, with three entries and the
				// second one current, the first and third return true and the second returns
				// false. Any other style falls back to the base class.
				if ( null != this.NavigationMenuItem )
				{
					NavigationToolbar navToolbar = this.NavigationMenuItem.NavigationToolbar;

					if( null != navToolbar
						&& null != this.ToolbarsManager
						&& this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					{
						return navToolbar.CurrentItem != this.NavigationMenuItem.NavigationItem;
					}
				}

				return base.DrawBackColorBeforeIconArea;
			}
		}
		#endregion DrawBackColorBeforeIconArea

		#region DrawBorders

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// The manager is taken through the navigation toolbar and is null when the menu item
			// or its toolbar is missing, which sends drawing to the base borders.
			UltraToolbarsManager manager 
				= ( null != this.NavigationMenuItem
				&& null != this.NavigationMenuItem.NavigationToolbar )
				? this.NavigationMenuItem.NavigationToolbar.ToolbarsManager
				: null;

			// Vista button borders are drawn only for the current entry and only while it is not
			// drawn as active. A hot-tracked current entry and every other entry use the base
			// borders.
			if (manager != null 
				&& manager.StyleResolved == ToolbarStyle.WindowsVista
				&& this.NavigationMenuItem.NavigationItem == this.NavigationMenuItem.NavigationToolbar.CurrentItem
				&& !this.NavigationMenuItem.DrawAsActive )
			{
				DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams );
			}
			else
			{
				base.DrawBorders( ref drawParams );
			}

		}
		#endregion DrawBorders

	}
	#endregion NavigationToolbarListMenuItemUIElement


	#region NavigationToolbarMenuAgent

	internal class NavigationToolbarMenuAgent : MenuItemMenuAgentBase
	{
		#region Private Vars

		/// <summary>
		/// May be null; OnPopupClosed and ResolveIconAreaAppearance both check it before use.
		/// </summary>
		private NavigationToolbar navigationToolbar = null;
		#endregion Private Vars

		#region Constructor
		internal NavigationToolbarMenuAgent(UltraToolbarsManager toolbarsManager, NavigationToolbar navigationToolbar) : base( toolbarsManager )
		{
			this.navigationToolbar = navigationToolbar;
		}
		#endregion Constructor

		#region Methods

		#region Public Methods
		#region Not Used

		protected internal override void CreateDropShadows()
		{
			// Nothing to do here.
		}
		#endregion Not Used

		#endregion Public Methods

		#region Internal Methods

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			// A new popup control is made on every call and sized to the required drop-down size
			// before it is returned.
			NavigationToolbarListMenuControl popupControl = new NavigationToolbarListMenuControl( this );
			popupControl.Size = this.CalculateRequiredDropDownSize( );

			return popupControl;
		}
		#endregion GetPopupControl

		#region IsSideStripVisible

		protected internal override bool IsSideStripVisible
		{
			get
			{
				// Always true, so the list menu always shows its side strip.
				return true;
			}
		}
		#endregion IsSideStripVisible

		#region OnPopupClosed
		/// <summary>
		/// Called when the pop up is closed.
		/// </summary>
		/// <param name="sender">Popup control.</param>
		/// <param name="e">Event args.</param>
		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Marking the toolbar's child elements dirty before the base handling lets the toolbar
			// rebuild them, so a change made from the list, such as a new current entry, shows.
			if ( this.navigationToolbar != null )
				this.navigationToolbar.UIElement.DirtyChildElements();

			base.OnPopupClosed (sender, e);		
		}
		#endregion OnPopupClosed


		#region ResolveIconAreaAppearance
		protected internal override void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			// The resolution order decides whether the style role is applied before the control
			// settings, after them, or both.
			ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			UIRole uiIconAreaRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryMenuItemIconArea);

			// Both style passes use the Normal state whatever isExpanded is.
			if ( ro.UseStyleBefore )
				uiIconAreaRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( ro.UseControlInfo )
			{
				// The toolbar's own menu settings are merged before the manager's, so the
				// toolbar's values win for any property both set, assuming MergeData fills only
				// the properties still requested.
				if ( null != this.navigationToolbar
					&& true == this.navigationToolbar.MenuSettings.HasIconAreaAppearance )
				{
					this.navigationToolbar.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( null != this.ToolbarsManager
					&& true == this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
					this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( ro.UseStyleAfter )
				uiIconAreaRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Defaults are resolved last, after style and control settings, and only when a
			// manager exists.
			if ( null != this.ToolbarsManager )
				this.ResolveIconAreaAppearanceDefaults( ref appearance, ref requestedProps, isExpanded );
		}
		#endregion ResolveIconAreaAppearance

		#region ResolveMenuAppearance
		
		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
			if ( null != this.ToolbarsManager )
			{
                // No tool is passed, and the menu's role identifies the popup; the context
                // argument is not used.
                this.ToolbarsManager.ResolvePopupAppearance((ToolBase)null, this.UIRole, ref appearance, ref requestedProps, true);
            }
		}
		#endregion ResolveMenuAppearance
		#endregion Internal Methods

		#endregion Methods

		#region Properties

		#region UIRole

		internal override UIRole UIRole
		{
			get
			{
				// Null when there is no toolbars manager, which ResolveMenuAppearance avoids by
				// checking the manager first.
				return null != this.ToolbarsManager ? StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryMenu ) : null;
			}
		}
		#endregion UIRole
		#endregion Properties
	}
	#endregion NavigationToolbarMenuAgent
}
