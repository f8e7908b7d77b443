// RibbonGroupMenuAgent: the menu agent that drops down the tools of a collapsed ribbon group (from the group's
// button or from a PopupRibbonGroupTool); written from its callers (RibbonGroup, RibbonTabPageUIElement, the dock
// area element, Ribbon, ToolBase). The popup shows the group at its preferred size in a layout of its own.
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The menu agent of the popup of a collapsed ribbon group.
	/// </summary>
	internal class RibbonGroupMenuAgent : RibbonMenuAgentBase
	{
		#region Member Variables

		private RibbonGroup group;
		private RibbonGroupLayoutItem groupLayout;
		private RibbonTabPageLayoutItem tabLayout;

		#endregion // Member Variables

		#region Constructor

		internal RibbonGroupMenuAgent( RibbonGroup group ) : base( group.ToolbarsManager )
		{
			this.group = group;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The group whose tools the popup shows.
		/// </summary>
		internal RibbonGroup Group
		{
			get { return this.group; }
		}

		/// <summary>
		/// The layout of the group in the popup.
		/// </summary>
		internal RibbonGroupLayoutItem GroupLayout
		{
			get
			{
				if ( null == this.groupLayout )
					this.groupLayout = new RibbonGroupLayoutItem( this.group );

				return this.groupLayout;
			}
		}

		/// <summary>
		/// The tab page layout of the popup, which holds only the group.
		/// </summary>
		internal RibbonTabPageLayoutItem TabLayout
		{
			get
			{
				if ( null == this.tabLayout )
					this.tabLayout = new RibbonTabPageLayoutItem( this );

				return this.tabLayout;
			}
		}

		/// <summary>
		/// The group at its preferred size, as high as the tools area of a tab page.
		/// </summary>
		protected override Size ContentSize
		{
			get
			{
				Ribbon ribbon = this.group.Ribbon;

				this.TabLayout.SetCurrentExtent( int.MaxValue );

				return ribbon.Metrics.CalculateTabPageLayoutRect( this.TabLayout ).Size;
			}
		}

		internal override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.RibbonGroupDropDown ); }
		}

		#endregion // Properties

		#region AfterDropDown / OnPopupClosed

		/// <summary>
		/// Shows the group's button pressed while the popup is open.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			base.AfterDropDown();

			this.InvalidateDropDownButton();
		}

		/// <summary>
		/// Shows the group's button released again.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			base.OnPopupClosed( sender, e );

			this.InvalidateDropDownButton();
		}

		private void InvalidateDropDownButton()
		{
			UIElement buttonElement = this.group.DropDownButtonUIElement;
			if ( null != buttonElement )
				buttonElement.Invalidate();
		}

		#endregion // AfterDropDown / OnPopupClosed

		#region GetRelatedRibbonItem

		/// <summary>
		/// Returns the item of the group next to the specified one in the direction, or null when there is none.
		/// Moving down from the tools reaches the group's dialog box launcher; moving up or left from the launcher
		/// returns to the last tool.
		/// </summary>
		internal static RibbonItem GetRelatedRibbonItem( RibbonGroup group, RibbonGroupLayoutItem layout, RibbonItem item, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap )
		{
			if ( null == group || null == layout || null == item )
				return null;

			switch ( item.ItemType )
			{
				case RibbonItemType.RibbonTool:
				{
					RibbonToolLayoutItem sourceItem = layout.FindToolLayoutItem( item.Context as ToolBase );

					if ( null != sourceItem )
					{
						RibbonToolLayoutItem targetItem = layout.FindClosestToolLayoutItem( sourceItem, direction, requireSelectable, wrap );
						if ( null != targetItem )
							return new RibbonItem( RibbonItemType.RibbonTool, targetItem.Tool );
					}

					if ( direction == RibbonLayoutItemDirection.Below && group.IsDialogBoxLauncherActivatable )
						return new RibbonItem( RibbonItemType.RibbonGroupDialogBoxLauncher, group );

					break;
				}

				case RibbonItemType.RibbonGroupDialogBoxLauncher:
				{
					if ( direction == RibbonLayoutItemDirection.Above || direction == RibbonLayoutItemDirection.Left )
						return layout.GetLastActivatableItem( false );

					break;
				}
			}

			return null;
		}

		#endregion // GetRelatedRibbonItem
	}
}
