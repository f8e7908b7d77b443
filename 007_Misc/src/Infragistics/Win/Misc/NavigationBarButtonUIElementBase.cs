/*
 * Abstract base for the button elements drawn inside an UltraNavigationBar. Each element finds its
 * bar through Control and maps the abstract RoleId to an application styling role. It records the
 * last mouse button pressed and raises Click with the bar as sender. On hover it asks subclasses
 * to show a tooltip, but only while no location is expanded, and on leave it asks the bar to hide
 * it. Child layout is passed to an internal virtual overload that receives the previous child
 * collection. A nested accessible object, created once and cached, reports state, navigation and
 * default action from the element's IAccessibleEntity members and the bar's AccessibleElements
 * list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Collections.Generic;
using ScreenTip = Infragistics.Win.ToolTip;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents a UIElement that represents a button in the UltraNavigationBar.
    /// </summary>
    /// <seealso cref="ButtonUIElementBase"/>
    public abstract class NavigationBarButtonUIElementBase : ButtonUIElementBase
    {
        #region Private Vars

        /// <summary>
        /// Built on the first read of AccessibilityInstance; the role, name and description are
        /// captured at that moment.
        /// </summary>
        private NavigationBarButtonUIElementAccessibleObject accessibleInstance = null;
		/// <summary>
		/// Set on each mouse down and not cleared on mouse up, so it keeps the button of the most
		/// recent press.
		/// </summary>
		private MouseButtons lastButtonDown = MouseButtons.None;

		#endregion Private Vars

		#region Events

		/// <summary>
		/// Event fired when this element is clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">Clients may set <b>ParentElement</b> to point to this element and then manipulate its child elements.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public event UIElementEventHandler Click;

		#endregion //Events
		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="NavigationBarButtonUIElementBase"/>.
        /// </summary>
        /// <param name="parentElement">The parent element, which must be another <b>UIElement</b>.</param>
        public NavigationBarButtonUIElementBase(UIElement parentElement) : base(parentElement)
        {
        }

		#endregion //Constructor

		#region Properties

        /// <summary>
        /// Returns the top-level parent control of this UI element.
        /// </summary>
        public UltraNavigationBar NavigationBar
        {
            // Null when the element is hosted by a control other than UltraNavigationBar, which is
            // why members below check the result before using it.
            get { return this.Control as UltraNavigationBar; }
        }

        /// <summary>
        /// Specifies the type of button the UIElement represents.
        /// </summary>
        public override Infragistics.Win.UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Every navigation bar button uses the soft button style whatever its state.
                return UIElementButtonStyle.ButtonSoft;
            }
        }

		/// <summary>
		/// Sets or gets the display role associated with this UI element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// Null when there is no bar or its ComponentRole is not an UltraNavigationBarRole;
				// otherwise the subclass's RoleId is looked up on that role.
				UltraNavigationBar navigationBar = this.NavigationBar;
				UltraNavigationBarRole navigationBarRole = navigationBar != null ? navigationBar.ComponentRole as UltraNavigationBarRole
					: null;

				return null != navigationBarRole ? navigationBarRole.FromRoleId(this.RoleId) : null;
			}
		}

		/// <summary>
        /// Returns screen coordinates of the element, if the element's Rect is within the container's DisplayRect. Otherwise, returns Rectangle.Empty.
        /// </summary>
        public Rectangle ScreenRect
        {
            get
            {
                UltraNavigationBar navigationBar = this.NavigationBar;

                // Empty is returned only when there is no bar; otherwise Rect is converted to
                // screen coordinates whether or not it lies inside the visible area.
                return null != navigationBar ?
					navigationBar.RectangleToScreen(this.Rect) :
					Rectangle.Empty;
            }
        }

        internal bool ShouldDisplayToolTip
        {
            get
            {
				// True only when the element belongs to a bar and that bar has no expanded
				// location.
				UltraNavigationBar navigationBar = this.NavigationBar;

                // No tooltips when a child bar is visible.
                return null != navigationBar && null == navigationBar.ExpandedLocation;
            }
        }

		/// <summary>
        /// Returns true if the element requires mouse hover notification.
        /// </summary>
        /// <remarks>
        /// <p class="body"><br/>Returns true if the element requires mouse hover notification.</p>
        /// </remarks>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Returning true is what makes the base element call OnMouseHover.
                return true;
            }
        }

		internal MouseButtons LastMouseButtonDown
		{
			get
			{
				// MouseButtons.None until the first press on this element.
				return this.lastButtonDown;
			}
		}

		#region AccessibilityInstance

		/// <summary>
		/// Returns the accessible object representing this element.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleInstance == null)
				{
					// An element that does not implement IAccessibleEntity gets role None and
					// empty name and description.
					IAccessibleEntity entity = this as IAccessibleEntity;
					System.Windows.Forms.AccessibleRole role = entity != null ? entity.AccessibleRole : System.Windows.Forms.AccessibleRole.None;
					string description = entity != null ? entity.Description : string.Empty;
					string name = entity != null ? entity.Name : string.Empty;

					this.accessibleInstance = new NavigationBarButtonUIElementAccessibleObject(this, role, name, description);
				}

				// The wrapper holds the actual AccessibleObject handed to accessibility clients.
				return this.accessibleInstance.AccessibleObject;
			}
		}

		#endregion //AccessibilityInstance

		#region IsAccessibleElement

		/// <summary>
		/// Indicates if the element supports accessibility.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				// Lets the base element expose this element to accessibility clients.
				return true;
			}
		}

		#endregion //IsAccessibleElement
		#endregion //Properties

		#region Methods

		#region OnClick

		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected override void OnClick()
        {
			// Base handling runs first; the event is then raised only when the element belongs to
			// a bar, with the bar as sender and this element in the event args.
			base.OnClick();

            if (this.Click != null && this.NavigationBar != null)
            {
                this.Click(this.NavigationBar, new UIElementEventArgs(this));
            }
        } 

		#endregion // OnClick

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is pushed down over this element.
		/// </summary>
		/// <param name="e">Mouse event args.</param>
		/// <param name="adjustableArea">Indicates if the mouse is over an adjustable area.</param>
		/// <param name="captureMouseForElement">Reference to the UIElement that will capture the mouse.</param>
		/// <returns>True if the event has been handled by this element.</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Recorded before the base call so that any code the base call reaches already sees
			// the current button.
			this.lastButtonDown = e.Button;

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#region PositionChildElements
 
		/// <summary>
		/// Default does nothing; subclasses override it to add their children inside the given
		/// rectangle, and may reuse elements from oldElements.
		/// </summary>
		internal virtual void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
		}

		/// <summary>
		/// Determines the sizes and locations of all elements that report to this one. Also, based on element placement, may call <see cref="UIElement.SetPreferredSize"/>
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current collection is kept before the field is cleared, so the element starts
			// without children while the override can still reuse the old ones.
			UIElementsCollection oldElements = this.ChildElements;

			this.childElementsCollection = null;

			// Children are laid out inside the borders, not across the full Rect.
			this.PositionChildElements(oldElements, this.RectInsideBorders);
		}
		#endregion //PositionChildElements
		
		#region OnMouseHover

		/// <summary>
        /// Called when the mouse has remained in the UIElement's rectangle for a period of time.
        /// </summary>
        protected override void OnMouseHover()
        {
            // Tooltips are skipped while a location is expanded; base hover handling runs either
            // way.
            if (this.ShouldDisplayToolTip)
            {
                this.DisplayToolTip();
            }

            base.OnMouseHover();
        }

		/// <summary>
		/// Default does nothing; subclasses that have tooltip text override it.
		/// </summary>
		internal virtual void DisplayToolTip()
		{
		}

		#endregion //OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected override void OnMouseLeave()
		{
			// The bar is asked to hide its tooltip on every leave, whether or not this element
			// showed one.
			base.OnMouseLeave();

			UltraNavigationBar navigationBar = this.NavigationBar;

			if ( null != navigationBar )
				navigationBar.HideToolTip();
		}

		#endregion // OnMouseLeave

		#endregion //Methods		
		
		#region NavigationBarButtonUIElementAccessibleObject private class

        /// <summary>
        /// Accessible object for a single button; it has no children and reads its state and text
        /// from the element each time they are asked for.
        /// </summary>
        internal class NavigationBarButtonUIElementAccessibleObject : UIElementAccessibleObject
        {
            protected NavigationBarButtonUIElementBase buttonElement = null;

            public NavigationBarButtonUIElementAccessibleObject(NavigationBarButtonUIElementBase buttonElement, 
                                                                System.Windows.Forms.AccessibleRole role, 
                                                                string name, 
                                                                string description)
                : base(buttonElement, role, name, description)
            {
                // Every override below reads buttonElement, so a null element is rejected here.
                if (buttonElement == null)
                {
                    throw new ArgumentNullException("buttonElement");
                }

                this.buttonElement = buttonElement;
            }

            #region GetChild
            /// <summary>
            /// A button is a leaf for accessibility clients.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                return null;
            }
            #endregion //GetChild

            #region GetChildCount
            /// <summary>
            /// Matches GetChild, which returns null for every index.
            /// </summary>
            public override int GetChildCount()
            {
                return 0;
            }
            #endregion //GetChildCount

            #region GetFocused

            public override System.Windows.Forms.AccessibleObject GetFocused()
            {
                // State is computed afresh on each call; this object is returned only while that
                // state includes Focused.
                if ((this.State & System.Windows.Forms.AccessibleStates.Focused) != System.Windows.Forms.AccessibleStates.Focused)
                {
                    return null;
                }

                return this.AccessibleObject;
            }

            #endregion //GetFocused

            #region GetSelected

            /// <summary>
            /// State sets Selected together with Focused, so the selected object is the focused
            /// one.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }

            #endregion //GetSelected

            #region Parent
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    // A detached element has no accessible parent.
                    UltraNavigationBar navigationBar = this.buttonElement.NavigationBar;
     
                    if (navigationBar == null)
                    {
                        return null;
                    }
     
                    return navigationBar.AccessibilityObject;
                }
            }
            #endregion //Parent

            #region Select
            public override void Select(System.Windows.Forms.AccessibleSelection flags)
            {
                UltraNavigationBar navigationBar = this.buttonElement.NavigationBar;
     
                if (navigationBar == null)
                {
                    return;
                }
     
                // Only an exact match acts; for example TakeFocus | TakeSelection equals neither
                // value, so nothing happens.
                if (flags == System.Windows.Forms.AccessibleSelection.TakeFocus ||
                    flags == System.Windows.Forms.AccessibleSelection.TakeSelection)
                {
                    navigationBar.NavigationBarAccessibilityObject.SetFocused(this.AccessibleObject);
                }
            }
            #endregion //Select

            #region State
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    // With no bar the state stays None, without even Focusable.
                    System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

                    UltraNavigationBar navigationBar = this.buttonElement.NavigationBar;

                    if (navigationBar == null)
                    {
                        return state;
                    }

                    // Every button that belongs to a bar can be focused and selected.
                    state |= System.Windows.Forms.AccessibleStates.Focusable;
                    state |= System.Windows.Forms.AccessibleStates.Selectable;

                    IAccessibleEntity entity = this.buttonElement as IAccessibleEntity;

                    // Enabled comes from the element, while the remaining flags come from its
                    // IAccessibleEntity members.
                    if (!this.buttonElement.Enabled)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Unavailable;
                    }

                    // show or hide?
                    //
                    if (!entity.Visible)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Invisible;
                    }
                    
                    // Is the element focused?
                    //
                    if (entity.Focused)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Focused;
                        state |= System.Windows.Forms.AccessibleStates.Selected;
                    }

                    // Is the element expanded?
                    //
                    if (entity.Expanded)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Expanded;
                    }

                    // Is the element collapsed?
                    //
                    if (entity.Collapsed)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Collapsed;
                    }

                    // Is the button displayed as pressed?
                    //
                    if (entity.Pressed)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Pressed;
                    }

                    // is the mouse hovering?
                    //
                    if (entity.HotTracked)
                    {
                        state |= System.Windows.Forms.AccessibleStates.HotTracked;
                    }

                    // Is element off screen?
                    //
                    Rectangle buttonClipRect = this.buttonElement.Rect;
                    // Only sizes are compared, not positions: a Rect of 120x20 with a ClipRect of
                    // 100x20 is Offscreen, while a full-size element moved out of view is not.
                    Rectangle barClipRect = this.buttonElement.ClipRect;

                    if (buttonClipRect.Size.Width > barClipRect.Size.Width ||
                        buttonClipRect.Size.Height > barClipRect.Size.Height)
                    {
                        state |= System.Windows.Forms.AccessibleStates.Offscreen;
                    }

                    return state;
                }
            }
            #endregion //State

            #region Navigate
            public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                UltraNavigationBar navigationBar = this.buttonElement.NavigationBar;
                // Navigation needs the bar's main element, because it holds the ordered list of
                // accessible elements.
                UltraNavigationBarUIElement uiElement = navigationBar != null ? navigationBar.UIElement : null;

                if (uiElement == null)
                {
                    return null;
                }

                // Siblings are taken from this list in order; an empty or null list ends
                // navigation.
                List<UIElement> visibleElements = uiElement.AccessibleElements;

                if (visibleElements == null || visibleElements.Count == 0)
                {
                    return null;
                }

                // An element missing from the list cannot navigate anywhere.
                int thisIndex = visibleElements.IndexOf(this.buttonElement);
                
                if (thisIndex < 0)
                {
                    return null;
                }
     
                // Stays -1 for directions not handled below, such as Up, so they return null.
                int newIndex = -1;
     
                switch (navdir)
                {
                    // FirstChild and LastChild jump to the ends of the list, whatever this
                    // element's position.
                    case System.Windows.Forms.AccessibleNavigation.FirstChild:
                        newIndex = 0;
                        break;
     
                    case System.Windows.Forms.AccessibleNavigation.LastChild:
                        newIndex = visibleElements.Count - 1;
                        break;
     
                    // Stepping past an end gives -1 and so null; with four elements, Next from
                    // index 3 returns null.
                    case System.Windows.Forms.AccessibleNavigation.Left:
                    case System.Windows.Forms.AccessibleNavigation.Previous:
                        newIndex = thisIndex > 0 ? thisIndex - 1 : -1;
                        break;
     
                    case System.Windows.Forms.AccessibleNavigation.Right:
                    case System.Windows.Forms.AccessibleNavigation.Next:
                        newIndex = thisIndex < visibleElements.Count - 1 ? thisIndex + 1 : -1;
                        break;
     
                    case System.Windows.Forms.AccessibleNavigation.Down:
                    {
                        // Down moves to the next element only when the enclosing location is
                        // expanded, so it reaches the first entry that follows it in the list.
                        LocationUIElement locationElement = this.buttonElement.GetAncestor(typeof(LocationUIElement)) as LocationUIElement;
                        UltraNavigationBarLocation location = locationElement != null ? locationElement.Location : null;
     
                        if (location != null && location.IsExpanded)
                        {
                            newIndex = thisIndex < visibleElements.Count - 1 ? thisIndex + 1 : -1;
                        }

                        break;
                    }
                }
     
                // Clamps a found index into the list range while leaving -1 unchanged.
                newIndex = newIndex >= 0 ? Math.Min(newIndex, visibleElements.Count - 1) : newIndex;
                newIndex = newIndex >= 0 ? Math.Max(newIndex, 0) : newIndex;
                
                UIElement element = newIndex >= 0 ? visibleElements[newIndex] : null;
     
                if (element == null)
                {
                    return null;
                }

                // The target's own accessible object is returned, so the caller can keep
                // navigating from there.
                return element.AccessibilityInstance;
            }
            #endregion //Navigate

            #region DefaultAction

            /// <summary>
            /// A description of what happens to an object after executing its Microsoft Active Accessibility (MSAA) default action.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // The text and the action both come from the element's IAccessibleEntity
                    // implementation.
                    IAccessibleEntity entity = this.buttonElement as IAccessibleEntity;
                    return entity.DefaultAction;
                }
            }

            /// <summary>
            /// Performs the default action associated with this accessible object.
            /// </summary>
            public override void DoDefaultAction()
            {
                IAccessibleEntity entity = this.buttonElement as IAccessibleEntity;
                entity.DoDefaultAction();
            }

            #endregion //DefaultAction

            #region Name

            /// <summary>
            /// A string that identifies a particular accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    // The entity's name, when there is an entity, takes precedence over anything
                    // stored in base.
                    IAccessibleEntity entity = this.buttonElement as IAccessibleEntity;

                    if (entity == null)
                    {
                        return base.Name;
                    }

                    return entity.Name;

                }
                set
                {
                    // Only base storage is written, so the value is read back only when the
                    // element has no IAccessibleEntity.
                    base.Name = value;
                }
            }

            #endregion //Name

            #region Description

            /// <summary>
            /// A string that describes the visual appearance of the specified object.
            /// </summary>
            public override string Description
            {
                get
                {
                    // Falls back to the description given at construction when the element is not
                    // an entity.
                    IAccessibleEntity entity = this.buttonElement as IAccessibleEntity;

                    if (entity == null)
                    {
                        return base.Description;
                    }

                    return entity.Description;
                }
            }

            #endregion //Description
        }

		#endregion //NavigationBarButtonUIElementAccessibleObject private class

		/// <summary>
		/// Each subclass supplies its styling role id, which UIRole looks up on the bar's component
		/// role.
		/// </summary>
		internal abstract UltraNavigationBarApplicationStylingRole RoleId
		{
			get;
		}
	}
}
