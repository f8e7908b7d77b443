// QatCustomizeToolMenuItem: an item of the quick access toolbar's customize menu for one of its context menu
// tools, checked while the tool is on the quick access toolbar; clicking it adds or removes the tool. Written from
// its caller (QuickAccessToolbar.AddQatMenuItems) after the pattern of AddRemoveToolMenuItem.
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class QatCustomizeToolMenuItem : SpecialToolMenuItem
	{
		internal QatCustomizeToolMenuItem( ToolBase tool ) : base( tool )
		{
		}

		private ToolsCollection QatTools
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr || null == mgr.Ribbon ? null : mgr.Ribbon.QuickAccessToolbar.Tools;
			}
		}

		internal override bool CanSetToolWidth
		{
			get { return false; }
		}

		protected internal override bool CanDisplayToolTip
		{
			get { return false; }
		}

		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				ToolsCollection tools = this.QatTools;
				return null != tools && tools.Exists( this.Tool.Key );
			}
		}

		protected internal override void OnClick()
		{
			ToolsCollection tools = this.QatTools;
			if ( null == tools )
				return;

			string key = this.Tool.Key;

			if ( tools.Exists( key ) )
				tools.Remove( tools[key] );
			else
				tools.AddTool( key );
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.MenuItemQatCustomizeTool );
			}
		}
	}
}
