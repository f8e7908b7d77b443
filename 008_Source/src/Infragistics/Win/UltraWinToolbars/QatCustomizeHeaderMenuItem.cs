// QatCustomizeHeaderMenuItem: the header ("Customize Quick Access Toolbar") above the tools of the quick access
// toolbar's customize menu; written from its caller (QuickAccessToolbar.AddQatMenuItems).
using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A header label in the customize menu that can't be clicked. Its text comes from the resource
	/// key QatCustomizeMenuHeader, and its style from the MenuItemQatCustomizeHeader role.
	/// </summary>
	internal class QatCustomizeHeaderMenuItem : SpecialCommandMenuItemBase
	{
		/// <summary>
		/// The agent is kept only so UIRole can reach the toolbars manager.
		/// </summary>
		private MenuAgentBase menuAgent;

		internal QatCustomizeHeaderMenuItem( MenuAgentBase menuAgent ) : base()
		{
			this.menuAgent = menuAgent;
		}

		// A header can not be activated or clicked.
		protected internal override bool CanActivate
		{
			get { return false; }
		}

		internal override bool IsLabelHeader
		{
			get { return true; }
		}

		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			SpecialCommandMenuItemUIElement element = previousElement as SpecialCommandMenuItemUIElement;

			// The previous element is reused only if it is exactly
			// SpecialCommandMenuItemUIElement, not a subclass, and sits under the same parent.
			// Otherwise a new element is created.
			if ( null == element || element.GetType() != typeof( SpecialCommandMenuItemUIElement ) || element.Parent != parentElement )
				element = new SpecialCommandMenuItemUIElement( parentElement, this );

			// Whether reused or new, the element is bound again to this item.
			element.InitializeElement( this );

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( SpecialCommandMenuItemUIElement );
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			// Any two headers count as the same item, since a header carries nothing that tells
			// one from another.
			return menuItem is QatCustomizeHeaderMenuItem;
		}

		protected internal override string Text
		{
			get { return SR.GetString( "QatCustomizeMenuHeader" ); }
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.menuAgent.ToolbarsManager;
				// With no manager there is no role to look up, so no role is returned.
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.MenuItemQatCustomizeHeader );
			}
		}
	}
}
