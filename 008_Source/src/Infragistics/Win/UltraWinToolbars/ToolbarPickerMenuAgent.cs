/*
 * Drives the drop-down that lists toolbars for a QuickCustomizeTool. It builds a
 * ToolbarPickerMenuControl sized by CalculateRequiredDropDownSize, and takes its image list and
 * appearance from that tool and its manager. Animation state is read from and written to whichever
 * owner hosts the tool, either a toolbar or a menu. After the menu drops down, the tool's own menu
 * popup is repainted. When the popup closes or a pending drop-down is cancelled, the tool is told
 * to close the picker.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;



using Infragistics.Win.AppStyling;



#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarPickerMenuAgent Class

	internal class ToolbarPickerMenuAgent : MenuItemMenuAgentBase
	{
		/// <summary>
		/// The tool that owns this picker, exposed as QuickCustomizeTool; it supplies the image
		/// list, the appearance context and the owner used for animation state.
		/// </summary>
		private QuickCustomizeTool popupMenuTool;

		#region Constructor

		/// <summary>
		/// The base constructor is given the tool's ToolbarsManager, so popupMenuTool must not be
		/// null here.
		/// </summary>
		public ToolbarPickerMenuAgent(QuickCustomizeTool popupMenuTool) : base(popupMenuTool.ToolbarsManager)
		{
			this.popupMenuTool = popupMenuTool;
		}

		#endregion //Constructor

		#region Base Class Overrides
			
		#region AfterDropDown

		protected internal override void AfterDropDown()
		{
			// The tool's own menu popup is repainted before base handling: its child elements are
			// dirtied so they are rebuilt, then the control is refreshed.
			if (this.QuickCustomizeTool != null && this.QuickCustomizeTool.MenuAgent != null)
			{
				this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
				this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh();
			}

			base.AfterDropDown();
		}
		#endregion //AfterDropDown

			#region GetImageSize

		protected internal override Size GetImageBaseSize(object context)
		{
			// Images are sized at the manager's small image size whatever the context.
			return ToolbarsManager.ImageSizeSmall;
		}
			#endregion //GetImageSize

			#region GetImageList

		/// <summary>
		/// Returns the ImageList from the owner tool
		/// </summary>
		protected internal override ImageList GetImageList(object context)
		{
			return this.QuickCustomizeTool.ImageList;
		}
			#endregion //GetImageList

			#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			// A new control is created on each call and sized before it is returned.
			ToolbarPickerMenuControl popupControl = new ToolbarPickerMenuControl( this );

			popupControl.Size = this.CalculateRequiredDropDownSize();

			return popupControl;
		}

			#endregion //GetPopupControl

			#region HideNonRecentlyUsedItems

		protected internal override bool HideNonRecentlyUsedItems
		{
			get { return false; }
		}

			#endregion //HideNonRecentlyUsedItems

			#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Office2000 style always animates; otherwise the flag comes from the owning
				// toolbar's menu animation or the owning menu's submenu animation, and with
				// neither owner the result is true.
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return true;

				if ( this.QuickCustomizeTool.OwnerIsToolbarInternal )
					return this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive;

				if ( this.QuickCustomizeTool.OwnerIsMenuInternal )
					return	this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive;

				return true;
			}
			set
			{
				// Uses the same owner choice as the getter; with neither owner the value is not
				// stored.
				if ( this.QuickCustomizeTool.OwnerIsToolbarInternal )
					this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive = value;

				else if ( this.QuickCustomizeTool.OwnerIsMenuInternal )
					this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive = value;
			}
		}

			#endregion IsMenuAnimationActive

			#region OkToDropDown
		protected internal override bool OkToDropDown
		{
			// The menu drops down only when at least one item is visible.
			get	{ return (VisibleMenuItemCount != 0);	}
		}
			#endregion //OkToDropDown

			#region OnPendingDropDownCancelled
		protected internal override void OnPendingDropDownCancelled()
		{
			// A cancelled pending drop-down closes the whole picker through the tool.
			this.QuickCustomizeTool.CloseToolbarPickerMenu();
		}
			#endregion //OnPendingDropDownCancelled

			#region onPopupClosed
		
		protected internal override void OnPopupClosed( object sender, System.EventArgs e )
		{
			// The tool's submenu animation flag is reset to true before base close handling runs
			// and the tool closes the picker.
			this.QuickCustomizeTool.IsSubMenuAnimationActive = true;

			base.OnPopupClosed( sender, e );

			this.QuickCustomizeTool.CloseToolbarPickerMenu( );
		}

			#endregion //onPopupClosed

			#region ProcessLeftArrowKey
		protected internal override bool ProcessLeftArrowKey()
		{
			// close the drop down, which will result in this menu being closed
			this.CloseDropDown( false );
			// Returning true marks the key as handled.
			return true;
		}
			#endregion //ProcessLeftArrowKey

			#region ResolveMenuAppearance

		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
		{
			// Resolved against the tool, with this agent's picker-menu role.
			ToolbarsManager.ResolvePopupAppearance(this.QuickCustomizeTool, this.UIRole, ref appearance, ref requestedProps);
		}

			#endregion //ResolveMenuAppearance

			#region ShowSupplementalDropShadows

		/// <summary>
		/// Specifies whether supplemental drop shadows are to be displayed (BorderStyle is BorderStyle.None)
		/// </summary>
		protected override bool ShowSupplementalDropShadows 
		{ 
			get { return false; }
		}

			#endregion //ShowSupplementalDropShadows

		#endregion //Base Class Overrides
			
		#region Private Properties

		#region UIRole

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				// With no manager, no role is resolved and null is returned.
				if (null != manager)
					return StyleUtils.GetRole(manager, StyleUtils.Role.ToolbarPickerMenu);

				return null;
			}
		}
		#endregion //UIRole
            
        #region QuickCustomizeTool

        internal QuickCustomizeTool QuickCustomizeTool
		{
			get{ return this.popupMenuTool; }
		}
			#endregion //QuickCustomizeTool

		#endregion //Private Properties		
	}

	#endregion //ToolbarPickerMenuAgent Class
}
