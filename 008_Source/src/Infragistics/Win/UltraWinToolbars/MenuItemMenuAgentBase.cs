/*
 * Provides the menu agents for popups whose rows are menu items, including the agent behind the
 * quick customize tool's add/remove buttons menu. The abstract base narrows any new popup width by
 * the padding around menu items before passing it on. The add/remove agent takes its image list
 * from the quick customize tool and its image size from the toolbars manager. It creates a popup
 * control sized to its contents. A cancelled pending drop down and a closed popup both end by
 * asking the tool to close the add/remove menu. Its animation flag is read from, and written to,
 * whichever toolbar or menu owns the tool.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuItemMenuAgentBase
	
	abstract internal class MenuItemMenuAgentBase : MenuAgentBase
	{
        #region Constructor 
		
		protected MenuItemMenuAgentBase( UltraToolbarsManager toolbarsManager )
            : base( toolbarsManager )
		{
		}
		
		#endregion // Constructor 
	
		#region OnPopupWidthChanged
		
		internal override void OnPopupWidthChanged( int newWidth )
		{
			// Padding is removed from both sides: a new width of 200 with a padding of 3 reaches
			// the base as 194.
			base.OnPopupWidthChanged(newWidth - (2 * this.Metrics.PaddingAroundMenuitem));
		}
		
		#endregion // OnPopupWidthChanged
	}
	#endregion // MenuItemMenuAgentBase

	#region AddRemoveButtonsAgent

	/// <summary>
	/// Menu agent that handls drawing and interaction with the AddRemoveButtons menu.
	/// </summary>
	internal class AddRemoveButtonsAgent : MenuItemMenuAgentBase
	{

		#region Constructor

		/// <summary>
		/// The manager is read from the tool, so the tool must be non-null here.
		/// </summary>
		public AddRemoveButtonsAgent(QuickCustomizeTool popupMenuTool) : base(popupMenuTool.ToolbarsManager)
		{
			this.popupMenuTool = popupMenuTool;
		}

		#endregion // Constructor 

		#region Methods

		#region Overridden

		#region EnforceIsVisibleOnMenus

		protected internal override bool EnforceIsVisibleOnMenus
		{
			get
			{
				return false;
			}
		}

		#endregion // EnforceIsVisibleOnMenus

		#region GetImageBaseSize

		protected internal override System.Drawing.Size GetImageBaseSize(object context)
		{
			return this.ToolbarsManager.ImageSizeSmall;
		}

		#endregion // GetImageBaseSize
		
		#region GetImageList

		protected internal override ImageList GetImageList(object context)
		{
		    return this.QuickCustomizeTool.ImageList;	    
		}

		#endregion // GetImageList

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			AddRemoveButtonsPopupControl popupControl = new AddRemoveButtonsPopupControl(this);
			// The size is set before the control is returned, so the popup opens already fitted to
			// its items.
			popupControl.Size = this.CalculateRequiredDropDownSize();
			return popupControl;
		}

		#endregion // GetPopupControl
		
		#region HideNonRecentlyUsedItems

		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				return false;
			}
		}

		#endregion // HideNonRecentlyUsedItems

		#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Office2000 style always animates, whatever owns the tool.
				if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
					return true;

				// A toolbar owner supplies its menu animation flag and a menu owner its submenu
				// flag; a tool with neither owner falls through to true.
				if (this.QuickCustomizeTool.OwnerIsToolbarInternal)
					return this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive;
				else
					return this.QuickCustomizeTool.OwnerIsMenuInternal == false || this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive;
			}
			set
			{
                // With no toolbar or menu owner, the assigned value is dropped, so the getter may
                // not return it.
                if (this.QuickCustomizeTool.OwnerIsToolbarInternal)
                    this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive = value;
                else if (this.QuickCustomizeTool.OwnerIsMenuInternal)
                    this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive = value;
			}
		}

		#endregion // IsMenuAnimationActive

		#region OkToDropDown
		
		protected internal override bool OkToDropDown
		{
			get
			{
				// A menu with zero visible items is never dropped down.
				return this.VisibleMenuItemCount != 0;
			}
		}

		#endregion // OkToDropDown

		#region OnPendingDropDownCancelled

		protected internal override void OnPendingDropDownCancelled()
		{
			this.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
		}

		#endregion // OnPendingDropDownCancelled

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Submenu animation is switched back on before the base close handling runs; the tool
			// is told to close the menu only after that handling.
			this.QuickCustomizeTool.IsSubMenuAnimationActive = true;
			
			base.OnPopupClosed (sender, e);

			this.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
		}

		#endregion // OnPopupClosed

		#region ProcessLeftArrowKey

		protected internal override bool ProcessLeftArrowKey()
		{
			// Returning true marks the key as handled, so it is not processed further after this
			// drop down closes.
			CloseDropDown(false);
			return true;
		}

		#endregion // ProcessLeftArrowKey

		#region ResolveMenuAppearance

		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
		{
			// Appearance is resolved against the quick customize tool and the add/remove tools
			// menu role, not against a toolbar.
			this.ToolbarsManager.ResolvePopupAppearance(this.QuickCustomizeTool,
														this.UIRole,
														ref appearance, 
														ref requestedProps);
		}

		#endregion // ResolveMenuAppearance

		#region ShouldShowAddRemoveCheckColumn
		
		protected internal override bool ShouldShowAddRemoveCheckColumn(object context)
		{
			return true;
		}

		#endregion // ShouldShowAddRemoveCheckColumn

		#region ShowSupplementalDropShadows

		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				// draws a second shadow behind any drop shadows that are
                // displayed for Popup menus
				// for now we won't support this since we don't
				// draw both the shadow and the control border separately 
				return false;
			}
		}
		
		#endregion // ShowSupplementalDropShadows

		#endregion // Overridden

		#endregion // Methods

		#region Properties

		#region Private Properties

		#region UIRole

		internal override AppStyling.UIRole UIRole
		{
			// Without a manager there is no role, and null is returned.
			get { return this.ToolbarsManager != null ? StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.AddRemoveToolsMenu) : null; }
		}

		#endregion // UIRole

		#endregion // Private Properties

		#region Internal Properties

		#region QuickCustomizeTool

		internal Infragistics.Win.UltraWinToolbars.QuickCustomizeTool QuickCustomizeTool
		{
			get 
			{
				return this.popupMenuTool;
			}
		}

		#endregion // QuickCustomizeTool

		#endregion // Internal Properties

		#endregion // Properties

		#region Private/Internal Vars

		/// <summary>
		/// Set only by the constructor and read through QuickCustomizeTool, on which most overrides
		/// depend.
		/// </summary>
		private QuickCustomizeTool popupMenuTool;

		#endregion // Private/Internal Vars
	}

	#endregion // AddRemoveButtonsAgent
}
