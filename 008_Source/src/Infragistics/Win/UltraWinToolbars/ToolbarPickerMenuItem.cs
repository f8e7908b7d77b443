/*
 * One entry in the toolbar picker menu, standing for a single UltraToolbar. Its text is the
 * toolbar's Text, or its Key when Text is empty. Choosing it opens the QuickCustomizeTool's
 * add/remove buttons menu for that toolbar. Open state is never stored on the item: IsOpen
 * compares the tool's AddRemoveButtonsToolbar with this toolbar, so DropDown and CloseDropDown
 * both go through the tool. Highlighting combines that open state with an activated flag, which
 * Activate sets only for enabled items and Deactivate clears.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;




#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ToolbarPickerMenuItem : MenuItemBase
	{
		#region Member Variables

		/// <summary>
		/// Owning tool; it receives drop-down and close requests and records which toolbar's
		/// add/remove menu is open.
		/// </summary>
		private QuickCustomizeTool	tool;
		private UltraToolbar		toolbar;
		/// <summary>
		/// Set by Activate only when the item is enabled; together with IsOpen it drives
		/// DrawAsActive.
		/// </summary>
		private bool				activated;
		/// <summary>
		/// Fixed at construction and exposed through Enabled.
		/// </summary>
		private bool				enabled = true;

		#endregion //Member Variables

		#region Constructor

		internal ToolbarPickerMenuItem( 
			QuickCustomizeTool tool, 
			UltraToolbar toolbar )
		{
			this.tool		= tool;
			this.toolbar	= toolbar;

			// The toolbar must not be null. An item whose toolbar has a TearawayToolOwner is
			// disabled.
			if ( null != this.toolbar.TearawayToolOwner )
				this.enabled = false;
		}


		#endregion //Constructor
		
		#region Base class overides

			#region Activate
		protected internal override void Activate()
		{
			base.Activate();

			// Because CanActivate is always true, disabled items can still be activated, but they
			// never set this highlight flag.
			if ( this.Enabled )
				this.activated = true;
		}
			#endregion //Activate

			#region CanActivate
		
		/// <summary>
		/// Always returns true.
		/// </summary>
		protected internal override bool CanActivate
		{
			get { return true; }
		}
			#endregion //CanActivate

			#region CloseDropDown
		/// <summary>
		/// Called when the drop down should be closed
		/// </summary>
		/// <param name="delay">If true then drop down may be delayed closed</param>
		protected internal override void CloseDropDown(bool delay)
		{
			// Acts only when this item's toolbar is the one whose add/remove menu is open, and
			// ignores delay. Dirtying the element redraws it without the open highlight.
			ToolbarPickerMenuAgent agent = this.MenuAgent as ToolbarPickerMenuAgent;
			if (agent != null && agent.QuickCustomizeTool.AddRemoveButtonsToolbar == this.toolbar)
			{
				agent.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
				UIElement element = this.UIElement;
				if ( element != null )
					element.DirtyChildElements();
			}
		}
			#endregion //CloseDropDown

			#region Deactivate
		protected internal override void Deactivate()
		{
			base.Deactivate();

			// Cleared whether or not Activate set it.
			this.activated = false;
		}
			#endregion //Deactivate

			#region DisplayImage

		protected internal override bool DisplayImage
		{
			get { return false; }
		}

			#endregion //DisplayImage

			#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			// The item stays highlighted while its add/remove menu is open, even after it is
			// deactivated.
			get	{ return this.activated || this.IsOpen; }
		}

			#endregion //DrawAsActive

			#region DropDown

		/// <summary>
		/// Displays the drop down at the specified point
		/// </summary>
		protected internal override void DropDown(
			Control owningControl,
			Point point,
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown)
		{
			// We need to use the AddRemoveButtonsToolbar the my QuickCustomizeTool instance
			// so pass the toolbar as the context we I call DropDownAddRemoveButtonsMenu
			//
			this.tool.DropDownAddRemoveButtonsMenu( this.Toolbar,
													owningControl,
													point,
													exclusionRect,
													dropDownPosition,
													delay,
													closeIfAlreadyOpen,
													false,
                                                    autocloseDropdown);
		}

			#endregion //DropDown

			#region Enabled

		protected internal override bool Enabled
		{
			get { return this.enabled; }
		}

			#endregion //Enabled

			#region GetMenuUIElement

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// try to reuse the UIElement from the previousElement element
			PopupMenuItemUIElement itemElement = previousElement as PopupMenuItemUIElement;

			// An element of the right type from the previous layout is reused, otherwise a new one
			// is made; either way it is re-initialized for this item.
			if ( null == itemElement )
				itemElement = new PopupMenuItemUIElement( parentElement, this );

			// initialize the element
			itemElement.InitializeElement( this, parentElement );

			return itemElement;
		}

			#endregion //GetMenuUIElement

			#region GetMenuUIElementType

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( PopupMenuItemUIElement );
		}

			#endregion //GetMenuUIElementType

			#region GetTextSize
		protected internal override Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			// A fixed set of appearance properties is requested, resolved with the current active
			// state, so the measured text matches what is drawn.
			AppearancePropFlags flags = (AppearancePropFlags)65011720;

			this.ResolveAppearance( ref appearance, ref flags, this.DrawAsActive );

			return this.GetTextSize( ref appearance );
		}

		protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			string itemText = this.Text;

			// Measures the same string Text returns, including the Key fallback.
			return base.MeasureString( ref appearance, null, itemText );
		}			
			#endregion //GetTextSize

			#region ImageList

		protected internal override ImageList ImageList
		{
			get{ return null;}
		}

			#endregion //ImageList

			#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get { return false; }
		}

			#endregion //IsFirstInGroup

			#region IsOpen
		protected internal override bool IsOpen
		{
			// The tool holds a single AddRemoveButtonsToolbar, so at most one picker item reports
			// itself open at a time.
			get { return (this.tool.AddRemoveButtonsToolbar == this.toolbar); }
		}
			#endregion //IsOpen

			#region IsPopup
		protected internal override bool IsPopup
		{
			get { return true; }
		}
			#endregion // IsPopup

		    #region IsSameMenuItem


		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			ToolbarPickerMenuItem tpmItem = menuItem as ToolbarPickerMenuItem;

			// Items match by toolbar reference rather than by item instance, so separately created
			// items for the same toolbar compare as the same.
			return tpmItem != null && tpmItem.toolbar == this.toolbar;
		}


			#endregion //IsSameMenuItem

			#region RecentlyUsed

		/* This is never hidden */
		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}

			#endregion //RecentlyUsed

			#region RepositionDropDown

		/// <summary>
		/// Once a drop-down is shown, its position is not updated.
		/// </summary>
		protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
			// do nothing
		}

			#endregion //RepositionDropDown

			#region ResolveAppearance

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Resolved with no tool context and with this item as the source, using the picker
			// item role.
			this.ToolbarsManager.ResolvePopupItemAppearance( null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this );
		}

			#endregion //ResolveAppearance

			#region ShortcutText

		protected internal override string ShortcutText
		{
			get { return string.Empty; }
		}

			#endregion //ShortcutText

			#region Text

		protected internal override string Text
		{
			get 
			{ 
				string toolbarText = this.Toolbar.Text;
				// Null or empty Text falls back to Key; for example, Text "" with Key "Standard"
				// displays "Standard".
				return toolbarText != null && toolbarText.Length > 0 ? toolbarText 
					: this.Toolbar.Key;
			}
		}

			#endregion //Text

			#region Tool
		protected internal override ToolBase Tool
		{
			// Returns the owning QuickCustomizeTool.
			get {return this.tool;}
		}
			#endregion //Tool

		#endregion //Base class overides

		#region Properties

			#region Toolbar

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

			#endregion //Toolbar

			#region UIRole

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				// With no manager, null is returned.
				if (null != manager)
					return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemToolbarPicker);

				return null;
			}
		}

			#endregion //UIRole
		
		#endregion //Properties

	}
}
