// QatCustomizeMenuAgent: the menu agent of the quick access toolbar's customize menu tool; written from its caller
// (QatCustomizeMenuTool). Its menu items are the commands QuickAccessToolbar.AddQatMenuItems adds.
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class QatCustomizeMenuAgent : PopupToolAgentBase
	{
		internal QatCustomizeMenuAgent( QatCustomizeMenuTool tool ) : base( tool )
		{
		}

		/// <summary>
		/// The menu is a popup menu sized to its items.
		/// </summary>
		protected internal override PopupControlBase GetPopupControl()
		{
			PopupMenuControl popupMenuControl = PopupMenuControl.Create( this );
			popupMenuControl.Size = this.CalculateRequiredDropDownSize();

			return popupMenuControl;
		}

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				return null == mgr ? null : StyleUtils.GetRole( mgr, StyleUtils.Role.PopupMenu );
			}
		}
	}
}
