/*
 * Represents one toolbar as an entry in the toolbar list drop-down. The check mark mirrors the
 * toolbar's resolved visibility. Clicking toggles visibility and closes the menu. The entry is
 * enabled only when the toolbar's settings allow hiding. The label is the toolbar's Text, or its
 * Key when Text is empty. The entry never opens a submenu, shows no image or shortcut, and counts
 * no clicks. Activate and Deactivate maintain the activated flag that DrawAsActive reports. UI
 * elements are recycled through GetMenuUIElement, and text size is measured with a popup
 * appearance resolved for the item's role.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuItem Class

	// A menu item in the toolbar list drop down.
	//
	internal sealed class ToolbarListMenuItem : MenuItemBase	
	{
		#region Constructor

		internal ToolbarListMenuItem( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// isFirstInGroup is passed out through IsFirstInGroup; the single-argument constructor
		/// leaves it false.
		/// </summary>
		internal ToolbarListMenuItem( UltraToolbar toolbar, bool isFirstInGroup )
			: this( toolbar )
		{
			this.isFirstInGroup = isFirstInGroup;
		}

		#endregion // Constructor

		#region Properties

		#region Toolbar

		internal UltraToolbar Toolbar { get { return this.toolbar; } }

		#endregion // Toolbar

		#region DrawAsActive

		protected internal override bool DrawAsActive { get { return this.activated; } }

		#endregion // DrawAsActive

		#region IsCheckedAsVisible

		/// <summary>
		/// Returns whether we should pretend that the item is checked.
		/// </summary>
		protected internal override bool IsCheckedAsVisible { get { return this.Toolbar.VisibleResolved; } }

		#endregion // IsCheckedAsVisible

		#region IsOpen

		protected internal override bool IsOpen { get { return false; } }

		#endregion // IsOpen

		#region IsPopup

		protected internal override bool IsPopup { get { return false; } }

		#endregion // IsPopup

		#region DisplayImage

		protected internal override bool DisplayImage { get { return false; } }

		#endregion // DisplayImage

		#region Enabled

		/// <summary>
		/// Only toolbars whose resolved settings allow hiding can be toggled from the list.
		/// </summary>
		protected internal override bool Enabled { get { return this.Toolbar.SettingsResolved.AllowHidingResolved; } }

		#endregion // Enabled

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup { get { return this.isFirstInGroup; } }

		#endregion // IsFirstInGroup

		#region IncrementClickCount

		/// <summary>
		/// Returns 0
		/// </summary>
		/// <returns></returns>
		protected internal override int IncrementClickCount()
		{
			// Always returns 0, so clicks on toolbar entries are never counted.
			return 0;
		}

		#endregion // IncrementClickCount

		#region RecentlyUsed

		protected internal override bool RecentlyUsed { get { return true; } }

		#endregion // RecentlyUsed

		#region ShortcutText

		protected internal override string ShortcutText { get { return string.Empty; } }

		#endregion // ShortcutText

		#region Text

		protected internal override string Text
		{
			get
			{
				// Example: a toolbar with Text "" and Key "Standard" is listed as "Standard"; a
				// null Text falls back the same way.
				string text = this.Toolbar.Text;
				if ( null != text && text.Length > 0 )
					return text;

				return this.Toolbar.Key;
			}
		}

		#endregion // Text

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.MenuItemToolbarList ) : null;
			}
		}

		#endregion // UIRole

		#region Editor

		protected internal override EmbeddableEditorBase Editor { get { return null; } }

		#endregion Editor

		#endregion // Properties

		#region Methods

		#region OnClick

		protected internal override void OnClick()
		{
			// A hidden toolbar can always be shown. A visible one is hidden only when
			// AllowHidingResolved is true, so a visible, non-hideable toolbar is left as it is.
			// The menu closes in every case.
			if ( ! this.Toolbar.VisibleResolved || this.Toolbar.SettingsResolved.AllowHidingResolved )
				this.Toolbar.InternalSetVisible( ! this.Toolbar.VisibleResolved, false );

			// Just in case close the menu.
			//
			this.MenuAgent.CloseDropDown( false );
		}
		#endregion OnClick

		#region Activate
		protected internal override void Activate()
		{
			base.Activate();

			// CanActivate is always true here, so Enabled alone decides whether the item draws as
			// active.
			if ( this.Enabled && this.CanActivate )
				this.activated = true;
		}
		#endregion Activate

		#region CanActivate
		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}
		#endregion CanActivate

		#region Deactivate
		protected internal override void Deactivate()
		{
			// Make sure we call the base implementation
			//
			base.Deactivate();

			// The flag is cleared after the base deactivation, so DrawAsActive turns false.
			this.activated = false;
		}
		#endregion Deactivate

		#region DropDown
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// NOTE: Do not remove. This is to ensure that the base implementation doesn't get invoked.			
		}
		#endregion DropDown

		#region GetMenuUIElementType
		protected internal override Type GetMenuUIElementType()
		{
			return typeof( ToolbarListMenuItemUIElement );
		}
		#endregion GetMenuUIElementType

		#region IsSameMenuItem
		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			ToolbarListMenuItem toolbarListItem = menuItem as ToolbarListMenuItem;
			// Two items are the same when they wrap the same toolbar reference, even if they are
			// different objects.
			return null != toolbarListItem && toolbarListItem.toolbar == this.toolbar;
		}
		#endregion // IsSameMenuItem

		#region GetMenuUIElement
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			// A new element is created only when none exists. Otherwise previousElement must be a
			// ToolbarListMenuItemUIElement, because the cast below requires it, and it is
			// re-initialized for this item.
			if ( null == previousElement )
				return new ToolbarListMenuItemUIElement( parentElement, this );

			( (ToolbarListMenuItemUIElement)previousElement ).InitializeElement( this, parentElement );
			return previousElement;
		}
		#endregion GetMenuUIElement

		#region ResolveAppearance
		
		protected internal override void ResolveAppearance(
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps,
			bool drawAsActive )
		{
			// Left-align the text and center it vertically.
			// 
			if ( 0 != ( AppearancePropFlags.TextHAlign & requestedProps ) )
			{
				// Each alignment is set here and its flag cleared, so the manager's resolution
				// below cannot override it.
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			this.ToolbarsManager.ResolvePopupItemAppearance( null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this );
		}

		#endregion ResolveAppearance

		#region GetTextSize
		protected internal override System.Drawing.Size GetTextSize( ref AppearanceData appearance )
		{
			string text = this.Text;
			// The text is measured with the given appearance and a null second argument.
			return MeasureString( ref appearance, null, text );
		}

		protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData( );
			// Only font and fore color are requested, since those are all the measurement needs.
			AppearancePropFlags flags = 
				AppearancePropFlags.FontData |
				AppearancePropFlags.ForeColor;

			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref flags );
			
			return this.GetTextSize( ref appearance );
		}
		#endregion // GetTextSize

		#endregion Methods

		#region Data

		/// <summary>
		/// Set by Activate, cleared by Deactivate, and reported by DrawAsActive.
		/// </summary>
		private bool activated = false;
		
		private UltraToolbar toolbar;

		private bool isFirstInGroup;

		#endregion Data
	}

	#endregion ToolbarListMenuItem Class
}
