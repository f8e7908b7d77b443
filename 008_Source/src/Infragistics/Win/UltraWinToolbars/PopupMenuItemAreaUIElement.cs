/*
 * Provides the item area of a popup menu. The menu agent it is given is stored as the primary
 * context, both when the element is built and when it is reused. Appearance resolution is handed
 * to that agent. Painting adds an icon-area background and image on top of the base painting.
 * Layout first positions the agent's menu items, then rebuilds the clipping region of the popup
 * tool's control container host from the control-container items. The accessible object is created
 * on first use and cached.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	[ SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" ) ]
	public sealed class PopupMenuItemAreaUIElement : MenuItemAreaUIElement
	{
		/// <summary>
		/// Null until AccessibilityInstance is first read; the same instance is returned on every
		/// later read.
		/// </summary>
		private AccessibleObject accessibilityObject;

		#region Constructor

		internal PopupMenuItemAreaUIElement( UIElement parent, MenuAgentBase menuAgent )
			: base( parent, menuAgent )
		{
            // Storing the agent as primary context is what lets GetContext find the PopupMenuAgent
            // in RefreshControlContainerHostRegion.
            this.PrimaryContext = menuAgent;
		}

		#endregion Constructor

		#region AccessibilityInstance
		/// <summary>
		/// Gets the AccessibleObject the represents this object.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibilityObject == null)
				{
					// Built lazily with the Grouping role, so the item area is exposed to
					// accessibility clients as a container of the menu items.
					this.accessibilityObject = new UIElementAccessibleObject(this, AccessibleRole.Grouping).AccessibleObject;
				}

				return this.accessibilityObject;
			}
		}
		#endregion //AccessibilityInstance

		#region DrawBackColor
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

            // Runs after the base fill so the icon-area colour paints over it, limited to the
            // invalid rect and the area inside the borders.
            ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams,
                false,
				drawParams.InvalidRect, 
				this.RectInsideBorders,
				this.MenuAgent,
                this );
		
		}
		#endregion DrawBackColor

		#region DrawImageBackground
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// If the ImageBackground is specified and is an Image, we should draw
			// the icon areas first. Otherwise the image we draw below may not be
			// seen.
			// 
			if ( null != drawParams.AppearanceData.ImageBackground )
				ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams,
					false, 
					drawParams.InvalidRect, 
					this.RectInsideBorders,
					this.MenuAgent,
					this );

			// Unlike the back colour call above, this runs whether or not an ImageBackground is
			// set, and receives the element's Enabled state.
			ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams,
                false,
                this.Enabled,
				drawParams.InvalidRect, 
				this.RectInsideBorders,
				this.MenuAgent,
                this );
			
		}
		#endregion DrawImageBackground

		#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The base InitAppearance is never called, so every requested property comes from the
			// menu agent's resolution.
			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}
		#endregion InitAppearance

		#region IsAccessibleElement

		/// <summary>
		/// Indicates whether this element should be queried by the <see cref="AccessibilityNotificationsService"/>
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		#endregion //IsAccessibleElement

		#region PopupControl
		internal PopupControlBase PopupControl
		{
			get
			{
				// Null when the hosting control is not a PopupControlBase.
				return this.Control as PopupControlBase;
			}
		}
		#endregion PopupControl

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Read through PopupControl with no null check, so this is only usable while the
				// element is hosted by a PopupControlBase.
				return this.PopupControl.ToolbarsManager;
			}
		}
		#endregion ToolbarsManager

		#region InitializeElement
		internal void InitializeElement( MenuAgentBase menuAgent )
		{


			// assign the new menuagent as context.

			this.PrimaryContext = menuAgent;
		}
		#endregion InitializeElement

		#region RefreshControlContainerHostRegion
		private void RefreshControlContainerHostRegion()
		{
			// Does nothing unless a PopupMenuAgent can be found in the element's context.
			PopupMenuAgent popupAgent = this.GetContext( typeof( PopupMenuAgent ) ) as PopupMenuAgent;

			if ( popupAgent == null )
				return;

			PopupMenuTool popupTool = popupAgent.PopupTool as PopupMenuTool;

			// if the tool is not a popupmenutool, there is nothing to do
			if ( popupTool == null || popupTool.ControlContainerHost == null )
				return;

			// Cleared first so that a region from an earlier layout does not stay on the host when
			// no child contributes a new one.
			popupTool.ControlContainerHost.Region = null;

			Region resultRegion = null;


			// for each controlcontainer child element
			foreach ( UIElement element in this.ChildElements )
			{
				ControlContainerToolMenuItemUIElement controlContainerToolMenuItemUIElement
					= element as ControlContainerToolMenuItemUIElement;

				if ( controlContainerToolMenuItemUIElement != null )
					controlContainerToolMenuItemUIElement.PositionContainedControl( ref resultRegion );
			}

			// A null result leaves the host with no Region, so the WinForms control uses its full
			// rectangle.
			if ( resultRegion == null )
				return;
			else
				popupTool.ControlContainerHost.Region = resultRegion;
		}
		#endregion RefreshControlContainerHostRegion

		#region PositionChildElements
		protected override void PositionChildElements()
		{
			// Passes the agent's whole item list together with the first index the agent reports
			// for this element.
			PositionMenuItems(this.MenuAgent.MenuItems, this.MenuAgent.GetFirstItemIndex(this));

			// Runs after item layout so that it walks the child elements just positioned.
			this.RefreshControlContainerHostRegion();
		}

		#endregion PositionChildElements
	}    
}
