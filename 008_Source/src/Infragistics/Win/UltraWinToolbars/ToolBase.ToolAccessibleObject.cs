using System;
using System.Drawing;

using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Static Fields

		internal static readonly Color OuterGlowColor = Color.Transparent;

		internal static readonly object TOOLEVENT_AFTERTOOLACTIVATE = new object();
		internal static readonly object TOOLEVENT_AFTERTOOLCLOSEUP = new object();
		internal static readonly object TOOLEVENT_AFTERTOOLDROPDOWN = new object();
		internal static readonly object TOOLEVENT_AFTERTOOLDEACTIVATE = new object();
		internal static readonly object TOOLEVENT_BEFORETOOLACTIVATE = new object();
		internal static readonly object TOOLEVENT_BEFORETOOLDROPDOWN = new object();
		internal static readonly object TOOLEVENT_TOOLCLICK = new object();
		internal static readonly object TOOLEVENT_TOOLDOUBLECLICK = new object();
		internal static readonly object TOOLEVENT_TOOLKEYDOWN = new object();
		internal static readonly object TOOLEVENT_TOOLKEYPRESS = new object();
		internal static readonly object TOOLEVENT_TOOLKEYUP = new object();
		internal static readonly object TOOLEVENT_TOOLVALUECHANGED = new object();
		internal static readonly object TOOLEVENT_TOOLEDITERROR = new object();
		internal static readonly object TOOLEVENT_BEFORETOOLENTEREDITMODE = new object();
		internal static readonly object TOOLEVENT_BEFORETOOLEXITEDITMODE = new object();
		internal static readonly object TOOLEVENT_AFTERTOOLENTEREDITMODE = new object();
		internal static readonly object TOOLEVENT_AFTERTOOLEXITEDITMODE = new object();

		#endregion Static Fields

		#region ToolAccessibleObject

		/// <summary>
		/// Provides information about a tool (button, popup menu, etc.) that can be used by accessibility aids.
		/// </summary>
		public class ToolAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

			private ToolBase tool;

			#endregion Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the ToolAccessibleObject class. 
			/// </summary>
			public ToolAccessibleObject(ToolBase tool)
			{
				this.tool = tool;
			}

			#endregion Constructor

			#region Properties

				#region Bounds

			/// <summary>
			/// Gets the object's coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					return tool.Bounds;
				}
			}

				#endregion Bounds

				#region DefaultAction

			/// <summary>
			/// Gets a string that describes the tool's default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return tool.DefaultActionInternal;
				}
			}

				#endregion DefaultAction

				#region Description

			/// <summary>
			/// Gets or sets an object's description.
			/// </summary>
			public override string Description
			{
				get
				{
					string description = null;

					// Obtain the AccessibleDescription for the tool instance.
					//
					if (null != this.tool.UnderlyingTool)
					{
						description = this.tool.UnderlyingTool.SharedProps.AccessibleDescription;

						// If there is one, return it.
						//
						if (null != description && description.Length > 0)
							return description;
					}

					// Use the TooltipText.
					//
					description = this.tool.ToolTipTextResolved;

					// If there is one, return it.
					//
					if (null != description && description.Length > 0)
						return description;

					// Use the Caption as the Description.
					//
					return this.tool.CaptionAsToolTip;
				}
			}

				#endregion Description

				#region KeyboardShortcut

			/// <summary>
			/// Gets an object's shortcut key or access key.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					return tool.KeyboardShortcut;
				}
			}

				#endregion KeyboardShortcut

				#region Name

			/// <summary>
			/// Gets or sets an object's name.
			/// </summary>
			public override string Name
			{
				get
				{
					// If the base Name has a value, then return it.
					//
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					// Obtain the AccessibleName for the tool instance.
					//
					if (null != this.tool.UnderlyingTool)
					{
						name = this.tool.UnderlyingTool.SharedProps.AccessibleName;

						// If there is one, return it.
						//
						if (null != name && name.Length > 0)
							return name;

						// If the tool is an instance of QuickCustomizeTool use its tooltip text.
						//
						if (this.tool.UnderlyingTool is QuickCustomizeTool)
							return tool.ToolTipTextResolved; 
					}

					// Use the Caption as the Name.
					//
					return this.tool.CaptionAsToolTip;
				}
				set
				{
					base.Name = value;
				}
			}

				#endregion Name

				#region Parent

			/// <summary>
			/// Gets an object's parent accessibility object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// Obtain the Tool.Owner.
					//
					object owner = this.tool.OwnerInternal;

					// If the owner is the instance of a PopupMenuTool return its accessibility
					// object. Note that even if the ToolBase.OwnerIsMenuInternal is true the
					// object returned by the OwnerInternal method may actually be the toolbar
					// in which the popup menu resides.
					//
					if (owner is PopupMenuTool)
						return ((PopupMenuTool)owner).AccessibilityObject;

					// If the owner is the instance of a UltraToolbarBase return its 
					// accessibility object.
					//
					if (owner is UltraToolbarBase)
						return ((UltraToolbarBase)owner).AccessibilityObject;

					// Obtain the Tool.Owner.
					//
					owner = this.tool.Owner;

					// If the owner is the instance of a RibbonGroup return its 
					// accessibility object.
					//
					if (owner is RibbonGroup)
						return ((RibbonGroup)owner).RibbonGroupAccessiblilityObject;

					// If the owner is the instance of an ApplicationMenuArea return its 
					// accessibility object.
					//
					if (owner is ApplicationMenuArea)
						return ((ApplicationMenuArea)owner).AccessibilityObject;

					return null;
				}
			}

				#endregion Parent

				#region Role

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return this.tool.AccessibleRoleResolved;
				}
			}

				#endregion Role

				#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					return tool.AccessibleState;
				}
			}

				#endregion State

				#region Value

			/// <summary>
			/// Gets or sets the value of an object.
			/// </summary>
			public override string Value
			{
				get
				{
					return this.tool.AccessibleValue;
				}
				set
				{
					this.tool.AccessibleValue = value;
				}
			}

				#endregion Value

				#region Tool

			/// <summary>
			/// Returns the tool.
			/// </summary>
			public ToolBase Tool
			{
				get
				{
					return this.tool;
				}
			}

				#endregion Tool

			#endregion Properties

			#region Methods

				#region DoDefaultAction

			/// <summary>
			/// Performs the tool's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.tool.DoDefaultActionInternal();
			}

				#endregion DoDefaultAction

				#region GetChild

			/// <summary>
			/// Gets an accessible child object by index.
			/// </summary>
			/// <param name="index">The zero-based index of the child object.</param>
			/// <returns>An accessible child object at the specified index, or a null reference (Nothing in Visual Basic) if the specified object has no children at the index specified.</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				return this.tool.GetAccessibleChild(index);
			}

				#endregion GetChild

				#region GetChildCount

			/// <summary>
			/// Gets the number of child objects belonging to an accessible object.
			/// </summary>
			/// <returns> The number of child objects, or -1 if the object does not have child objects.</returns>
			public override int GetChildCount()
			{
				return tool.AccessibleChildCount;
			}

				#endregion GetChildCount

				#region GetFocused

			/// <summary>
			/// Gets an accessible object that represents the tool's that has the focus. 
			/// </summary>
			/// <returns> An object that specifies the currently focused child, or a null reference (Nothing in Visual Basic) if the child itself has the keyboard focus or if the object does not support this method.</returns>
			public override AccessibleObject GetFocused()
			{
				// Get the AccessibleObject that represents the tool that has the Focus.
				//
				AccessibleObject focused = this.tool.ToolbarsManagerInControl.GetFocusedAccessibleObject();

				// Look through the hierarchy of tools starting with the has focus checking if 
				// they are either the tool itself or one of its descendants.
				//
				for (AccessibleObject focusedCheck = focused; null != focusedCheck; focusedCheck = focusedCheck.Parent)
				{
					// We have found the tool or one of its descendants, and it has the focus.
					//
					if (focusedCheck == this.AccessibleObject)
						return focused;
				}

				// If we havn't returned by this time the tool has not passed the test, so
				// null is returned.
				//
				return null;
			}

				#endregion GetFocused

				#region GetMarshallingControl

			/// <summary>
			/// Returns the control used for marshalling.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

				if (manager == null)
					return null;

				return manager.DockWithinContainer;
			}


				#endregion GetMarshallingControl

				#region GetSelected

			/// <summary>
			/// Gets an accessible object that is selected in the tool. 
			/// </summary>
			/// <returns> An AccessibleObject that specifies the selected child of the  tool, or a null reference (Nothing in Visual Basic) if no child is currently selected. Objects representing child elements of this AccessibleObject can also include AccessibleObjects. </returns>
			public override AccessibleObject GetSelected()
			{
				// Get the AccessibleObject that represents the tool that has the Focus.
				//
				AccessibleObject selected = this.tool.ToolbarsManagerInControl.GetSelectedAccessibleObject();

				// Look through the hierarchy of tools starting with the has focus checking if 
				// they are either the tool itself or one of its descendants.
				//
				for (AccessibleObject selectedCheck = selected; null != selectedCheck; selectedCheck = selectedCheck.Parent)
				{
					// We have found the tool or one of its descendants, and it has the focus.
					//
					if (selectedCheck == this.AccessibleObject)
						return selected;
				}

				// If we havn't returned by this time the tool has not passed the test, so
				// null is returned.
				//
				return null;
			}

				#endregion GetSelected

				#region HitTest

			/// <summary>
			/// Gets the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>An AccessibleObject that represents the child object at the given screen coordinates, or a null reference (Nothing in Visual Basic) if the object itself is at the location.</returns>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				// Call the base implementation.
				//
				return base.HitTest(x, y);
			}

				#endregion HitTest

				#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				return this.tool.Navigate(navdir);
			}

				#endregion Navigate

				#region Select

			/// <summary>
			/// Modifies the selection or moves the keyboard focus.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values.</param>
			public override void Select(System.Windows.Forms.AccessibleSelection flags)
			{
				// If the tool is not enabled or visible we don't want it to be able to 
				// obtain focus so exit immediately.
				//
				if (false == this.tool.EnabledResolved ||
					false == this.tool.VisibleResolved )
					return;

				// If the tool's owner is a menu we are going to be insetting into the hierarchy
				// of open menus.
				//
				if (this.tool.OwnerIsMenuInternal)
				{
					// Get the top level popup menu from the tool.
					//
					PopupMenuTool topLevelPopup = this.tool.OwningMenuInternal;

					// Only continue if the menu has a menu agent and is open.
					//
					if (false == topLevelPopup.IsMenuAgentCreated || false == topLevelPopup.IsOpen)
						return;

					ToolMenuItem currentMenuItem = topLevelPopup.MenuAgent.ActiveMenuItem as ToolMenuItem;

					// If the selection flags specify one of the values that describes an action
					// we are going to take on the tool activate the tool.
					//
					if ((flags & (AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection)) != 0)
					{
						// If the requested tool is already active do nothing.
						//
						if (currentMenuItem != null && currentMenuItem.Tool == this.tool)
							return;

						// Close any submenus that may be open.
						//
						topLevelPopup.MenuAgent.CloseOpenSubmenuTools(null, false);

						// Activate the tool if it is visible already.
						//
						foreach (ToolMenuItem item in topLevelPopup.MenuAgent.GetMenuItems(this.Tool))
						{
							// If we have a match active the item and stop processing.
							//
							if (item.Tool == this.tool)
							{
								item.Activate();
								break;
							}
						}
					}
						// If the AccessibleSelection flags value is RemoveSelection deactivate the
						// tool.
						//
					else if ((flags & AccessibleSelection.RemoveSelection) != 0)
					{
						// Make sure the tool is active.
						//
						if (currentMenuItem != null && currentMenuItem.Tool == this.tool)
						{
							topLevelPopup.MenuAgent.CloseOpenSubmenuTools(null, false);
							currentMenuItem.Deactivate();	
						}
					}

					// Return now, since none of the code below applies if the tool's owner is 
					// a menu.
					//
					return;
				}

				// If the tool does not has a UIElement in which it can reside exit immediately.
				//
				UIElement uielement = this.tool.UIElement;

				if (null == uielement)
					return;

				UltraToolbarBase toolbar = null;
				RibbonGroup ribbonGroup = null;

				// If the tool's owner is a toolbar or a RibbonGroup, we will be giving focus to the
				// tool so we need to take all the necessary steps to make that happen.
				//
				if (this.tool.OwnerIsToolbarInternal)
				{
					// Get the toolbar, and only go further if the tool is visible.
					//
					toolbar = this.tool.OwningToolbarInternal;

					if (null != toolbar && false == toolbar.VisibleResolved)
						return;

					// If the tool has been bumped from the toolbar exit immediately because
					// it is not visible.
					//
					if (this.tool.BumpedFromToolbar)
						return;

					UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

					// Determine whether the tool is an instance of a RibbonGroup.
					//
					ribbonGroup = this.tool.OwningRibbonGroup;

					// If the tool resides in a RibbonGroup and the Ribbon is not visible exit
					// immediately.
					//
					if (null != ribbonGroup && false == manager.Ribbon.VisibleResolved)
						return;

					// If the tool has focus already we don't need to do anything so exit now.
					//
					if ((flags & (AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection)) != 0)
					{
						if (this.tool.IsActiveTool)
							return;

						manager.PopupManager.CloseAllPopups();

						// We are going to give the tool the focus so setup it up so the tool gets
						// the capture when it is activated.
						//
						if (toolbar != null)
						{
							if ((flags & AccessibleSelection.TakeFocus) != 0)
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = toolbar;
							}
							else if (manager.ToolOwnerWithCapture != toolbar && manager.ToolOwnerWithCapture != null)
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = null;
							}
						}
						else if (ribbonGroup != null)
						{
							if ((flags & AccessibleSelection.TakeFocus) != 0)
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = ribbonGroup;
							}
							else if (manager.ToolOwnerWithCapture != ribbonGroup && manager.ToolOwnerWithCapture != null)
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = null;
							}
						}

						// Activate the tool.
						//
						manager.InternalSetActiveTool(this.tool, true, true);
					}
						// If the AccessibleSelection flags value is RemoveSelection deactivate the
						// tool.
						//
					else if ((flags & AccessibleSelection.RemoveSelection) != 0 && this.tool.IsActiveTool)
					{
						manager.InternalSetActiveTool((ToolBase)null, false, true);
					}
				}
			}

				#endregion Select

			#endregion Methods
		}

		#endregion ToolAccessibleObject
    }
}
