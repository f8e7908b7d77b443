// MinimizeRibbonMenuItem: the command that minimizes the ribbon to its tab items or restores it; written from its
// caller (QuickAccessToolbar.AddQatMenuItems).
using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class MinimizeRibbonMenuItem : SpecialCommandMenuItemBase
	{
		/// <summary>
		/// Set once by the constructor and returned by IsFirstInGroup, so the caller decides
		/// whether this item starts a new group in the menu.
		/// </summary>
		private bool isFirstInGroup;

		internal MinimizeRibbonMenuItem( bool isFirstInGroup ) : base()
		{
			this.isFirstInGroup = isFirstInGroup;
		}

		/// <summary>
		/// Null when the item has no toolbars manager or the manager has no ribbon; OnClick then
		/// changes nothing and IsCheckedAsVisible reports unchecked.
		/// </summary>
		private Ribbon Ribbon
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : mgr.Ribbon;
			}
		}

		protected internal override void OnClick()
		{
			// The ribbon is read before the drop-down is closed, and the drop-down is closed
			// before the minimized state is toggled.
			Ribbon ribbon = this.Ribbon;

			this.MenuAgent.CloseDropDown( false );

			if ( null != ribbon )
				ribbon.IsMinimized = !ribbon.IsMinimized;
		}

		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			SpecialCommandMenuItemUIElement element = previousElement as SpecialCommandMenuItemUIElement;

			// A previous element is reused only when it is exactly
			// SpecialCommandMenuItemUIElement, not a derived type, and has the same parent;
			// otherwise a new one is created. Either way it is initialized for this item.
			if ( null == element || element.GetType() != typeof( SpecialCommandMenuItemUIElement ) || element.Parent != parentElement )
				element = new SpecialCommandMenuItemUIElement( parentElement, this );

			element.InitializeElement( this );

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( SpecialCommandMenuItemUIElement );
		}

		// The item is shown checked while the ribbon is minimized.
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon && ribbon.IsMinimized;
			}
		}

		protected internal override bool IsFirstInGroup
		{
			get { return this.isFirstInGroup; }
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			// Any other MinimizeRibbonMenuItem counts as the same item, whatever its
			// isFirstInGroup value.
			return menuItem is MinimizeRibbonMenuItem;
		}

		protected internal override string Text
		{
			get { return SR.GetString( "MinimizeRibbon" ); }
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.MenuItemMinimizeRibbon );
			}
		}
	}
}
