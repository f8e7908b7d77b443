using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuControlUIElement

	/// <summary>
	/// A UIElement that contains all of the other elements that a PopupControl needs to display itself.
	/// </summary>
	public class PopupMenuControlUIElement : Infragistics.Win.ControlUIElementBase
	{
		#region Constructors

		/// <summary>
		/// Initializes an instance of PopupMenuControlUIElement
		/// </summary>
		/// <param name="popupControl">The associated popup control.</param>
		internal PopupMenuControlUIElement(PopupControlBase popupControl)
			: base(popupControl, popupControl.ToolbarsManager)
		{
			// set the primary context to the PopupControl
			this.PrimaryContext = popupControl;
		}
		#endregion //Constructors

		#region BorderSides
		/// <summary>
		/// Returns the border sides applicable to the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides { get { return this.MenuAgent.DropDownBorderSides; } }
		#endregion BorderSides

		#region BorderStyle
		/// <summary>
		/// Returns the border style applicable to the element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle { get { return this.MenuAgent.DropDownBorderStyle; } }
		#endregion BorderStyle

		#region ChildElementArrayCapacity

		/// <summary>
		/// Specifies the capacity to make the ChildElements array.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Need separators, bar, tearaway bar, scroll up and scroll down
				return 5;
			}
		}
		#endregion ChildElementArrayCapacity

		#region DrawBorders

		/// <summary>
		/// Draws the border around an element or the border segments for an element.
		/// </summary>
		/// <param name="drawParams">UIElement.DrawParams instance</param>
		protected override void DrawBorders(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			if (this.MenuAgent.DrawInterruptedBorders)
			{
				Control control = this.Control;

                if (control == null || control.IsDisposed || control.Disposing)
                    return;

				Rectangle rectExclusion = control.RectangleToClient(this.MenuAgent.ExclusionRect);
				Point p1 = Point.Empty;
				Point p2 = Point.Empty;
				Rectangle rect = this.Rect;

				if (rectExclusion != Rectangle.Empty)
				{
					bool useRoundedCorners = Infragistics.Win.DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
					Corners corners = useRoundedCorners ? Corners.All : Corners.None;
					UIElementBorderWidths widths = this.GetBorderWidths(this.BorderStyle, this.BorderSides);

                    Rectangle rectDefault = rect;

					bool setLineBetweenPoints = false;

					if (rectExclusion.Bottom == rect.Top)
					{
						rectExclusion.Inflate(0,1);
						rect.Intersect(rectExclusion);
						if (rect.Size.IsEmpty == false)
						{
							setLineBetweenPoints = true;
							p1 = new Point(rect.Left + 1, rect.Top);
							p2 = new Point(rect.Right - 2, rect.Top);

							// Turn off the left or right edge if they're drawn
                            if (rectDefault.Left + widths.Left >= rectExclusion.Left)
								corners ^= Corners.TopLeft;
                            if (rectDefault.Right - widths.Right <= rectExclusion.Right)
								corners ^= Corners.TopRight;
						}
					}
					else if (rectExclusion.Top == rect.Bottom)
					{
						rectExclusion.Inflate(0,1);
						rect.Intersect(rectExclusion);
						if (rect.Size.IsEmpty == false)
						{
							setLineBetweenPoints = true;
							p1 = new Point(rect.Left + 1, rect.Bottom - 1);
							p2 = new Point(rect.Right - 2, rect.Bottom - 1);

							// Turn off the left or right edge if they're drawn
                            if (rectDefault.Left + widths.Left >= rectExclusion.Left)
								corners ^= Corners.BottomLeft;
                            if (rectDefault.Right - widths.Right <= rectExclusion.Right)
								corners ^= Corners.BottomRight;
						}
					}		
					else if (rectExclusion.Right == rect.Left)
					{
						rectExclusion.Inflate(1,0);
						rect.Intersect(rectExclusion);
						if (rect.Size.IsEmpty == false)
						{
							setLineBetweenPoints = true;
							p1 = new Point(rect.Left, rect.Top + 1);
							p2 = new Point(rect.Left, rect.Bottom - 2);

							// Turn off the top or bottom edge if they're drawn
                            if (rectDefault.Top + widths.Top >= rectExclusion.Top)
								corners ^= Corners.TopLeft;
                            if (rectDefault.Bottom - widths.Bottom <= rectExclusion.Bottom)
								corners ^= Corners.BottomLeft;
						}
					}
					else if (rectExclusion.Left == rect.Right)
					{
						rectExclusion.Inflate(1,0);
						rect.Intersect(rectExclusion);
						if (rect.Size.IsEmpty == false)
						{
							setLineBetweenPoints = true;
							p1 = new Point(rect.Right - 1, rect.Top + 1);
							p2 = new Point(rect.Right - 1, rect.Bottom - 2);

							// Turn off the top or bottom edge if they're drawn
                            if (rectDefault.Top + widths.Top >= rectExclusion.Top)
								corners ^= Corners.TopRight;
                            if (rectDefault.Bottom - widths.Bottom <= rectExclusion.Bottom)
								corners ^= Corners.BottomRight;
						}
					}		

					drawParams.DrawBorders(
						this.BorderStyle,
						this.BorderSides,
						corners,
						drawParams.AppearanceData.BorderColor,
						drawParams.AppearanceData.BorderColor2,
						drawParams.AppearanceData.BorderColor3DBase,
						this.Rect,
						drawParams.InvalidRect);

					if (setLineBetweenPoints)
					{
						Pen pen;
                        if (this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
							pen = drawParams.GetPen(Infragistics.Win.DrawCache.PenType.Solid, XPItemColor.MenuIconArea );
						else
                            pen = drawParams.GetPen(Infragistics.Win.DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.MenuDroppedBackColor);

						drawParams.Graphics.DrawLine(pen, p1, p2);
					}
				}
			}
			else
				base.DrawBorders(ref drawParams);
			
		}
		#endregion DrawBorders

		#region InitAppearance

		/// <summary>
		/// Called when the element's appearance collection is requested.
		/// </summary>
		/// <param name="appearance">The AppearanceData to initialize.</param>
		/// <param name="requestedProps">Flags determining what properties are being requested.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			if(this.ToolbarsManager != null)
				this.ToolbarsManager.ResolvePopupAppearance((ToolBase)this.PopupControl.MenuAgent.PopupTool, this.UIRole, ref appearance, ref requestedProps );

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the UIRole object associated with theis element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				MenuAgentBase menuAgent = this.MenuAgent;

				if (null != menuAgent)
					return menuAgent.UIRole;
				else
					return null;
			}
		}
		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rectSideStrip = Rectangle.Empty;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rect = rectInsideBorders;
			Rectangle rectTearawayBar = new Rectangle(0, rect.Y, 0, 0);
			UIElementsCollection elems = this.ChildElements;

			// Determine whether to add the resize bar
			bool addResizeBar = false;
			if (this.MenuAgent.AllowResizeResolved)
			{
                foreach (MenuItemBase menuItem in this.MenuAgent.MenuItems)
				{
					if (menuItem.AllowResize)
						if (menuItem.RecentlyUsed || !this.MenuAgent.HideNonRecentlyUsedItems)
						{
							addResizeBar = true;
							break;
						}
				}
			}

			// Very important prior to syncing children that don't have parents. Otherwise ill-advised 
			// to muck with the child elements.
			this.childElementsCollection = null;

			if (addResizeBar)
			{
				int resizeBarHeight = 11;

				// Add the offset to account for the resize bar, if attached to the top
				if (this.MenuAgent.GrabHandleLocation == GrabHandleLocation.TopLeft ||
					this.MenuAgent.GrabHandleLocation == GrabHandleLocation.TopRight)
					rect.Y += resizeBarHeight;

				// Make the rc smaller to account for resize bar
				rect.Height -= resizeBarHeight;
			}


			// Add the tearaway bar
			if (this.MenuAgent.AllowTearaway)
			{
                PopupMenuTearawayStripUIElement tearawayStrip =
					UIElement.ExtractExistingElement(elems, typeof(PopupMenuTearawayStripUIElement), true)
					as PopupMenuTearawayStripUIElement;

				if (tearawayStrip == null)
                    tearawayStrip = new PopupMenuTearawayStripUIElement(this);

				rectTearawayBar		= rect;
                rectTearawayBar.X	+= this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
                rectTearawayBar.Width -= 2 * this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
                rectTearawayBar.Y = rect.Y + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				rectTearawayBar.Height = 7;

				tearawayStrip.Rect = rectTearawayBar;

				this.ChildElements.Add(tearawayStrip);
			}
			else
				rectTearawayBar = new Rectangle(0, rect.Y, 0, 0);

			if (this.MenuAgent.PopupStyle == PopupStyle.Toolbar)
				return;

			// Add the "side strip" unless not appropriate
			if (this.MenuAgent.IsSideStripVisible)
			{
                PopupMenuSideStripUIElement sideStrip =
					UIElement.ExtractExistingElement(elems, typeof(PopupMenuSideStripUIElement), true)
					as PopupMenuSideStripUIElement;

				if (sideStrip == null)
                    sideStrip = new PopupMenuSideStripUIElement(this);

				rectSideStrip = rect;
				rectSideStrip.Y = rectTearawayBar.Bottom;
				rectSideStrip.Height = rect.Bottom - rectSideStrip.Y;
				rectSideStrip.Width = this.MenuAgent.SideStripWidth;

				sideStrip.Rect = rectSideStrip;

				this.ChildElements.Add(sideStrip);
			}

			// Add the element containing all the menu items
            PopupMenuItemAreaUIElement itemArea =			
				UIElement.ExtractExistingElement(elems, typeof(PopupMenuItemAreaUIElement), true)
				as PopupMenuItemAreaUIElement;

			if (itemArea == null)
                itemArea = new PopupMenuItemAreaUIElement(this, this.MenuAgent);
			else
				itemArea.InitializeElement(this.MenuAgent);

			Rectangle rcMenuItemArea = rect;
			rcMenuItemArea.Y = rectTearawayBar.Bottom;
			rcMenuItemArea.Height = rect.Bottom - rcMenuItemArea.Y;
			rcMenuItemArea.X = rcMenuItemArea.X + rectSideStrip.Width;
			rcMenuItemArea.Width = rcMenuItemArea.Width - rectSideStrip.Width;

			itemArea.Rect = rcMenuItemArea;

			this.ChildElements.Add(itemArea);

			// Add the resize handle
			if (addResizeBar)
			{
                PopupMenuResizeHandleUIElement resizeHandleElement = 
					UIElement.ExtractExistingElement(elems, typeof(PopupMenuResizeHandleUIElement), true) 
					as PopupMenuResizeHandleUIElement;

				if (resizeHandleElement == null)
				{
                    resizeHandleElement = new PopupMenuResizeHandleUIElement(this, this.PopupControl);
					resizeHandleElement.ForceUpdateOnAdjustment = true;
				}

				this.InitializeResizeGrabHandle(resizeHandleElement, rectInsideBorders);

				this.ChildElements.Add(resizeHandleElement);
			}


		}
		#endregion //PositionChildElements

		#region InitializeResizeGrabHandle
		/// <summary>
		/// Initializes grab handle within the drop down
		/// </summary>
		/// <param name="resizeHandleElement"></param>
		/// <param name="dropDownRectInsideBorder"></param>
		private void InitializeResizeGrabHandle( PopupMenuResizeHandleUIElement resizeHandleElement, Rectangle dropDownRectInsideBorder )
		{
			Rectangle rect = dropDownRectInsideBorder;
			rect.Height = 11;

			resizeHandleElement.MinimumSize = this.PopupControl.MinimumDropDownSize;
			resizeHandleElement.MaximumSize = this.PopupControl.MaximumDropDownSize;

			if ( resizeHandleElement.MinimumSize.Width == resizeHandleElement.MaximumSize.Width )
			{									
				switch ( this.MenuAgent.GrabHandleLocation ) 
				{
					case GrabHandleLocation.BottomLeft:
					case GrabHandleLocation.BottomRight:
						resizeHandleElement.GrabHandleLocation = GrabHandleLocation.Bottom;
						break;
					case GrabHandleLocation.TopLeft:
					case GrabHandleLocation.TopRight:
						resizeHandleElement.GrabHandleLocation = GrabHandleLocation.Top;
						break;
				}
			} 
			else 
			{
                resizeHandleElement.GrabHandleLocation = this.MenuAgent.GrabHandleLocation;
			}

			// Position the grab handle appropriately
			switch ( resizeHandleElement.GrabHandleLocation ) 
			{
				case GrabHandleLocation.Bottom:
				case GrabHandleLocation.BottomLeft:
				case GrabHandleLocation.BottomRight:					
					rect.Y = dropDownRectInsideBorder.Bottom - rect.Height;
					break;

				case GrabHandleLocation.Top:
				case GrabHandleLocation.TopLeft:
				case GrabHandleLocation.TopRight:
					rect.Y = dropDownRectInsideBorder.Top;
					break;

				default:
					rect.Y = dropDownRectInsideBorder.Bottom - rect.Height;
					break;
			}

			resizeHandleElement.Rect = rect;
		}
		#endregion // InitializeResizeGrabHandle

		#region ToolbarsManager

		/// <summary>
		/// Returns the associated UltraToolbarManager instance
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
            get { return MenuAgent.ToolbarsManager; }
		}
		#endregion //ToolbarsManager

		#region MenuAgent

		internal MenuAgentBase MenuAgent { get { return PopupControl.MenuAgent; } }
		#endregion //MenuAgent

		#region PopupControl

		internal PopupControlBase PopupControl
		{
			get { return this.PrimaryContext as PopupControlBase; }
		}
		#endregion //PopupControl
	}
	#endregion // PopupMenuControlUIElement

	#region PopupControl Internal Classes

	#region AddRemoveButtonsPopupControl

	internal sealed class AddRemoveButtonsPopupControl : PopupControlBase
	{
		#region DATA_MEMBERS...For Important Member Data...

		private AddRemoveButtonsPopupControlUIElement mainElement;

		#endregion DATA_MEMBERS
		#region CONSTRUCTORS and DESTRUCTORS

		// Constructor
		internal AddRemoveButtonsPopupControl( AddRemoveButtonsAgent agent ) : base( agent )
		{
		}

		#endregion CONSTRUCTORS and DESTRUCTORS
		#region PUBLIC_PROPERTIES...

		// Return the agent cast to correct type
		internal AddRemoveButtonsAgent AddRemoveButtonsAgent { get { return this.MenuAgent as AddRemoveButtonsAgent; } }

		// Return the owning toolbar
		internal UltraToolbarBase Toolbar { get { return this.AddRemoveButtonsAgent.QuickCustomizeTool.Toolbar; } }

		#endregion PUBLIC_PROPERTIES
		#region NON_PUBLIC_METHODS...

		// Return the ControlUIElement, create it if necessary
		protected internal override Infragistics.Win.ControlUIElementBase GetControlUIElement()
		{
			if ( this.mainElement == null )
				this.mainElement = new AddRemoveButtonsPopupControlUIElement( this );

			return this.mainElement;
		}

		#endregion NON_PUBLIC_METHODS

	}

	#endregion	// AddRemoveButtonsPopupControl

	#region AddRemoveButtonsPopupControlUIElement

	/// <summary>
	/// Derived classes are expected to replace any necessary functionality.
	/// </summary>
	public class AddRemoveButtonsPopupControlUIElement : PopupMenuControlUIElement
	{
		#region Constructors

		internal AddRemoveButtonsPopupControlUIElement(AddRemoveButtonsPopupControl popupControl) 
			: base(popupControl)
		{}
		#endregion //Constructors

		#region ChildElementArrayCapacity

		// Specify the capacity of the child elements collection
		// It should have capactiy for all the buttons, plus 2 separators, the bar at the top, and one for scroll buttons, if the menu scrolls.
		protected override int ChildElementArrayCapacity { get { return this.Toolbar.Tools.Count + 5; } }
		#endregion ChildElementArrayCapacity

		#region Toolbar

		/// <summary>
		/// Returns the associated UltraToolbar instance
		/// </summary>
		public UltraToolbarBase Toolbar { get { return ((AddRemoveButtonsPopupControl) this.PopupControl).Toolbar; } }
		#endregion //Toolbar
	}

	#endregion	// AddRemoveButtonsPopupControlUIElement

	#endregion	// PopupControl Internal Classes
}
