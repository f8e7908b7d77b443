// QuickAccessToolbarAddRemoveMenuItem: the item of the toolbar list context menu of a tool that adds the tool to the
// quick access toolbar or removes it from there; written from its caller (ToolbarListMenuAgent.OnPopupClosed, which
// reads its Tool).
using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A context menu item whose text and click both depend on whether the tool's key is in the
	/// quick access toolbar's Tools at that moment. The check is made on every read, so the label
	/// flips after each click.
	/// </summary>
	internal class QuickAccessToolbarAddRemoveMenuItem : SpecialCommandMenuItemBase
	{
		/// <summary>
		/// The tool this item acts on. It is exposed through Tool and compared by IsSameMenuItem.
		/// </summary>
		private ToolBase tool;

		internal QuickAccessToolbarAddRemoveMenuItem( ToolBase tool ) : base()
		{
			this.tool = tool;
		}

		/// <summary>
		/// The tool the context menu was opened for.
		/// </summary>
		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		/// <summary>
		/// This is null when there is no manager or no ribbon. Callers then treat the tool as not
		/// on the toolbar and make the click do nothing.
		/// </summary>
		private ToolsCollection QatTools
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr || null == mgr.Ribbon ? null : mgr.Ribbon.QuickAccessToolbar.Tools;
			}
		}

		private bool IsOnQat
		{
			get
			{
				ToolsCollection tools = this.QatTools;
				return null != tools && tools.Exists( this.tool.Key );
			}
		}

		protected internal override void OnClick()
		{
			ToolsCollection tools = this.QatTools;

			// The menu is closed before the collection changes. This happens even when there are
			// no quick access tools, so a click always closes the menu.
			this.MenuAgent.CloseDropDown( false );

			if ( null == tools )
				return;

			// The click toggles by key: a present tool is removed by its instance, and an absent
			// one is added by its key.
			if ( tools.Exists( this.tool.Key ) )
				tools.Remove( tools[this.tool.Key] );
			else
				tools.AddTool( this.tool.Key );
		}

		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			SpecialCommandMenuItemUIElement element = previousElement as SpecialCommandMenuItemUIElement;

			if ( null == element || element.GetType() != typeof( SpecialCommandMenuItemUIElement ) || element.Parent != parentElement )
				element = new SpecialCommandMenuItemUIElement( parentElement, this );

			element.InitializeElement( this );

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof( SpecialCommandMenuItemUIElement );
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			QuickAccessToolbarAddRemoveMenuItem other = menuItem as QuickAccessToolbarAddRemoveMenuItem;
			// Two items are the same only when they hold the same tool instance, compared by
			// reference. Items for different tools are therefore never merged.
			return null != other && other.tool == this.tool;
		}

		protected internal override string Text
		{
			// The resource key is chosen on every read: QatRemoveTool while the tool is on the
			// quick access toolbar, QatAddTool otherwise.
			get { return SR.GetString( this.IsOnQat ? "QatRemoveTool" : "QatAddTool" ); }
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.MenuItemQatAddRemove );
			}
		}
	}
}
