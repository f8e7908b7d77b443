/*
 * Drives the drop-down that lists toolbars. The menu cannot be resized, shows the add/remove check
 * column, shows no images and treats every item as recently used. It opens only when at least one
 * item is visible. Animation is forced on for the Office2000 style and otherwise follows the
 * manager's MenuAnimationStyle. Appearance and images come from the toolbars manager. When the
 * popup closes, popup ribbon group tools held by quick access add/remove items have their root
 * popup group removed before base close handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuAgent Class



	internal class ToolbarListMenuAgent : MenuItemMenuAgentBase
	{
		#region Constructor
		public ToolbarListMenuAgent(UltraToolbarsManager toolbarsManager) : base (toolbarsManager)
		{
		}
		#endregion //Constructor

		#region Properties

		#region CanResize

		protected internal override bool CanResize { get { return false; } }

		#endregion // CanResize

		#region OkToDropDown
		protected internal override bool OkToDropDown
		{
			get
			{
				// Don't bother dropping down if we don't have any items that
				// can be displayed by the control.
				//
				return this.VisibleMenuItemCount > 0;
			}
		}
		#endregion OkToDropDown

		#region HideNonRecentlyUsedItems

		protected internal override bool HideNonRecentlyUsedItems { get { return false; } }

		#endregion // HideNonRecentlyUsedItems

		#region UIRole

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				// Without a manager there is no role, and null is returned.
				return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.ToolbarListMenu ) : null;
			}
		}

		#endregion // UIRole

		#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Office2000 always animates, whatever MenuAnimationStyle says; other styles
				// animate unless it is None.
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.StyleResolved )
					return true;

				return MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle;
			}
		}

		#endregion IsMenuAnimationActive
	
		#endregion Properties

		#region Methods

		#region GetImageList
		
		protected internal override ImageList GetImageList( object context )
		{
			// The context is ignored; every menu uses the manager's resolved menu image list.
			return this.ToolbarsManager.ImageListMenuResolved;
		}
		#endregion //GetImageList

		#region GetPopupControl
		/// <summary>
		/// Gets an instance of the ToolbarListMenuControl for the menu to display
		/// </summary>
		/// <returns></returns>
		protected internal override PopupControlBase GetPopupControl()
		{
			// create the popup control
			//
			ToolbarListMenuControl downControl = 
				new ToolbarListMenuControl( this );

			// set teh size eof the control to be displayed to what we need
			//
			downControl.Size = this.CalculateRequiredDropDownSize();
		
			// return the control
			//
			return downControl;
		}
		#endregion //GetPopupControl

		#region OnPendingDropDownCancelled
		/// <summary>
		/// Nothing happens when a pending drop-down is cancelled.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled()
		{
		}
		#endregion //OnPendingDropDownCancelled

		#region OnPopupClosed
		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			// Only QuickAccessToolbarAddRemoveMenuItem entries whose tool is a
			// PopupRibbonGroupTool still attached to a manager are cleaned up; all other items are
			// skipped.
			foreach ( MenuItemBase item in this.MenuItems )
			{
				QuickAccessToolbarAddRemoveMenuItem quickItem = item as QuickAccessToolbarAddRemoveMenuItem;
				if ( null != quickItem && quickItem.Tool is PopupRibbonGroupTool && null != quickItem.Tool.ToolbarsManager )
				{
					PopupRibbonGroupTool popupGroupTool = quickItem.Tool as PopupRibbonGroupTool;
					// Groups without an underlying group have nothing to remove.
					if ( null != popupGroupTool.Group.UnderlyingGroup )
					{
						popupGroupTool.Group.UnderlyingGroup.RemoveRootPopupGroupTool( true );
					}
				}				
			}		
			// Cleanup runs before the base close logic.
			base.OnPopupClosed( sender, e );

		}
		#endregion //OnPopupClosed

		#region ResolveMenuAppearance
		protected internal override void ResolveMenuAppearance( ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps, object context )
		{
			// The context is ignored; appearance is resolved against the agent's role only.
			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref requestedProps );
		}
		#endregion //ResolveMenuAppearance

		#region ShowSupplementalDropShadows

		protected override bool ShowSupplementalDropShadows { get { return false; } }

		#endregion // ShowSupplementalDropShadows

		#region ShouldShowAddRemoveCheckColumn
		protected internal override bool ShouldShowAddRemoveCheckColumn( object context )
		{
			return true;
		}
		#endregion // ShouldShowAddRemoveCheckColumn

		#region ShouldShowImages
		protected internal override bool ShouldShowImages( object context )
		{
			return false;
		}
		#endregion // ShouldShowImages

		#endregion Methods
	}

	#endregion ToolbarListMenuAgent Class
}
