using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A subclass of <see cref="ToolAgentBase"/> that implements functionality for <see cref="PopupControlContainerToolBase"/>-derived tools.
	/// </summary>
	internal class PopupControlContainerAgent : PopupToolAgentBase
	{
		/// <summary>
		/// The tool this agent was created for.
		/// </summary>
		private ToolBase parentTool;
		private PopupControlContainerToolBase popupControlTool;

		/// <summary>
		/// Initializes a new instance of <see cref="PopupControlContainerAgent"/> class
		/// </summary>
		/// <param name="tool">The tool whose popup is displayed by the agent</param>
		public PopupControlContainerAgent(ToolBase tool)
			: base(tool.PopupTool)
		{
            this.parentTool = tool;
			popupControlTool = tool.UnderlyingTool as PopupControlContainerToolBase;

			// Make sure the wrapper's underlying tool is the corresponding tool added to the corresponding toolbars manager.
			// This is needed to deal with scenarios in which the wrapped popup tool was added to the manager, cloned for usage
			// in a menu and then removed from the manager. In such scenarios, since the popup tool is removed from the manager's
			// instance of the tool, the popup tool is no longer seen as an alias for the corresponding tool.
			tool.AttachToUnderlyingTool();
		}

		internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
		{
            if (this.PopupControl != null)
				minSize = preferredMinSize = preferredSize = maxSize = this.PopupControl.Size;
			else
			{
				// We used to have values here of 0,0 but then with the client
				// docking indicator, the control's layout changed and we needed
				// a minimum size.
				//
				
				minSize = preferredMinSize = preferredSize = maxSize = new Size(8,8);
			}
		}

		/// <summary>
		/// Called when <see cref="ToolAgentBase.BeforeDropDown"/> method is about to be fired.
		/// </summary>
		/// <param name="cancel">true to cancel the drop-down operation</param>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			// We need to make sure that this is attached to its underlying tool since we've
			// clone it when we cloned this tool.
			this.parentTool.AttachToUnderlyingTool();

			// Fire BeforeToolDropdown
			BeforeToolDropdownEventArgs eventArgsToolDropdown = new BeforeToolDropdownEventArgs(this.PopupControlTool, this.SourceControl);

			this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolDropdown, eventArgsToolDropdown);

			if ( false == this.parentTool.OwnerIsApplicationMenuArea || false == this.ToolbarsManager.EnforceOffice2007Resolution )
				cancel = eventArgsToolDropdown.Cancel;

			// Base class
			base.BeforeDropDown(ref cancel);
		}

		/// <summary>
		/// Called when <see cref="ToolAgentBase.AfterDropDown"/> method is about to be fired.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			// Fire AfterToolDropdown
			this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(this.PopupControlTool, this.SourceControl));

			// Base class
			base.AfterDropDown();
		}

		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			// release the control if any
			//
			this.ReleaseContainedControl();

			this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(this.PopupControlTool,this.SourceControl));

			if (this.PopupTool != null)
			{
				//also, handle the case when the control has closed from a tab-group on the ribbon.
				UIElement element = this.parentTool.UIElement;
				if (null == element)
				{
					// If the element is no longer visible we still need to set the active tool
					// to null since the tool is no longer active.
					this.parentTool.ToolbarsManager.InternalSetActiveTool(this.parentTool, false, true);
				}
				else
				{
					// If the parentTool is still active, that means that the tool has been still in the toolbar.
					// If the mouse is no longer inside the text-area, we need to clear the active tool since the tool should be un-checked.
					if (this.parentTool.ToolbarsManager.ActiveTool == this.parentTool )
					{
						Control control = element.Control;
						if ( control != null && !control.IsDisposed && !control.Disposing)
						{
							Point cursorPos = control.PointToClient( Control.MousePosition );
							if (!element.Rect.Contains(cursorPos))
								this.parentTool.ToolbarsManager.InternalSetActiveTool(this.parentTool, false, true);
						}
					}
				}
			}
			
			// base class
			base.OnPopupClosed(sender, e);
		}
		/// <summary>
		/// Returns whether the popup supports tearaway functionality. True to say the popup supports it, otherwise false.
		/// </summary>
		protected internal override bool AllowTearaway
		{
			get
			{ 
				return this.PopupControlTool.AllowTearawayResolved && this.TearawayTool != null;
			}
		}

		protected internal override bool IsSideStripVisible
		{
			get
			{
				// no sidestrip for popupcontrol
				return false;
			}
		}
		
		protected internal override PopupStyle PopupStyle
		{
			get{return PopupStyle.Toolbar;}
		}

		protected internal override bool OkToDropDown
		{
			get
			{
				// Control must be non-null and the tool must be enabled
				return this.popupControlTool.EnabledResolved && this.popupControlTool.Control != null;
			}
		}

		protected internal override TearawayToolBase TearawayTool
		{
			get
			{ 
				this.parentTool.AttachToUnderlyingTool();
				
				return this.popupControlTool;
			}
		}

		protected override void DropDownFailed()
		{
			base.DropDownFailed ();

			// The drop down failed, we should release the control.
			//
			this.ReleaseContainedControl();
		}
		
		protected internal override bool IsControlContainer
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Popup control containers are never animated.
		/// </summary> 
		protected internal override bool IsMenuAnimationActive
		{
			set
			{
				return;
			}
			get
			{
				return false;
			}
		}

		protected internal override int SideStripWidth
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns an empty string since popup control containers have no side strip.
		/// </summary>
		protected internal override string SideStripText
		{
			get
			{
				return string.Empty;
			}
		}

		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManager;

				if (tbMgr != null)
					return StyleUtils.GetRole(tbMgr, StyleUtils.Role.PopupControlContainer); 

				return null;
			}
		}
		/// <summary>
		/// Returns the tool that was used to setup this agent.
		/// </summary>
        internal PopupControlContainerToolBase PopupControlTool
		{
			get{ return this.popupControlTool; }
		} 
		internal protected override bool CanResize
		{
			get { return false; }
		}

		private void ReleaseContainedControl()
		{
			PopupControlContainerToolBase control = this.PopupControlTool;

			// unassign the control if apppropriate
			//
			if (control != null && control.PopupToolbar.Tools.Count > 0 && control.ToolWithContainedControl == control.PopupToolbar.Tools[0])
				control.PopupToolbar.Tools[0].SetToolWithContainedControl( false, null );

			// if the tearaway toolbar has been created then move inmside that
			//
			if ( control != null && control.IsTearawayToolbarCreated && control.TearawayToolbar.Tools.Count > 0 )
				control.TearawayToolbar.Tools[0].SetToolWithContainedControl( true, this.ToolbarsManager.GetToolbarDockArea( control.TearawayToolbar ) );
		}

		internal protected override Control ContainedControl
		{
			get { return this.PopupControlTool.Control; }
		}

		/// <summary>
		/// Overridden. Returns the popup-control used for presenting this tool. Popup-control container returns <see cref="PopupMenuControl"/> object.
		/// </summary>
		/// <returns></returns>
		protected internal override PopupControlBase GetPopupControl()
		{
			Control control = this.PopupControlTool.Control;

			// Dock area that should be docked inside popup menu
			UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(DockStyle.None);
			// Set toolbarmanager
			dockArea.ToolbarsManager = this.ToolbarsManager;

			// Create docking toolbar
			dockArea.AddToolbar((UltraToolbarBase)this.PopupControlTool.PopupToolbar,0,0);

			// Calculate dock area size
			Size size;

			if(control!=null)
			{
				// Make sure the control has its handle created
				if(!control.IsDisposed && !control.Disposing && !control.IsHandleCreated)
					control.Handle.ToInt32();

				// Expand the UIPermissionWindow since we have to change the parent of the control
				Control oldParent = null;
				bool pushedAssert=false;
				if (!this.PopupTool.IsControlContainer || this.PopupTool.IsContainedControlShared)
				{
					try 
					{ 
						System.Security.Permissions.UIPermission permission = new System.Security.Permissions
							.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);

						if (Utilities.CanAssert)
							permission.Assert();
            
						oldParent = control.Parent;
						pushedAssert = true;
					} 
					catch (System.Security.SecurityException) { }
				}

				if(pushedAssert)
					ToolbarsManagerUtilities.SetParent(control,dockArea);

				size = control.Bounds.Size;

				if(pushedAssert)
					ToolbarsManagerUtilities.SetParent(control,oldParent);

			}
			else
				size = new Size (10,20);
		
			dockArea.Size = size;

			// Assign floating size
			this.PopupControlTool.PopupToolbar.InternalSetFloatingSize(size);

			// Create popup menu
			PopupMenuControl menu = PopupMenuControl.Create(this,dockArea);

			// Calculate effective size
			Size effectiveControlSize = size;
			effectiveControlSize.Height	+= 2 * this.ToolbarsManager.Metrics.MenuBorderThickness; 
			effectiveControlSize.Width	+= 2 * this.ToolbarsManager.Metrics.MenuBorderThickness; 

			if (this.AllowTearaway)
			{
				// Add tearaway height if needed
				effectiveControlSize.Height	+= (7 + this.ToolbarsManager.Metrics.PaddingAroundMenuitem);
				menu.Size		= effectiveControlSize;
				dockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness, 7 + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness );
			}
			else
			{
				menu.Size		= effectiveControlSize;
				dockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness );
			}

			menu.Controls.Add(dockArea);

			// Add controls to the document area dock area
			if (this.PopupTool.IsControlContainer && !this.PopupTool.IsContainedControlShared)
			{
				dockArea.Controls.Add(this.PopupTool.Control);
			}

			return menu;
		}
	}
}
