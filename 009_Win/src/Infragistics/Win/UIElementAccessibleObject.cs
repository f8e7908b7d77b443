namespace Infragistics.Win
{
    using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Shared;
	
	/// <summary>
	/// An instance of this type provides accessibility information <br />
	/// about UIElements for the MSAA interoperability layer. <br />
	/// </summary>
	/// <remarks>
	/// <para class="body">UIElements are non-window objects that draw themselves on the screen by acquiring <br />a context as necessary.</para>
	/// <para class="body">This class allows for accessing a UIElement as well as modifying the accessibility properties <br />of an element.</para>
	/// </remarks>
	public class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		#region Private Members

		private UIElement element;
		private System.Windows.Forms.AccessibleRole role = AccessibleRole.Default;
		private string defaultName;
		private string defaultDescription;

		#endregion //Private Members
		
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		/// <param name="role">An AccessibleRole representing the role of an accessible object.</param>
		/// <param name="defaultName">The default name of the accessible object.</param>
		/// <param name="defaultDescription">The default description of the accessible object.</param>
		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string defaultName, string defaultDescription)
		{
			this.element = element;
			this.role = role;
			this.defaultName = defaultName;
			this.defaultDescription = defaultDescription;
		}

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		/// <param name="role">An AccessibleRole representing the role of an accessible object.</param>
		/// <param name="defaultName">The default name of the accessible object.</param>
		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string defaultName)
			: this(element, role, defaultName, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		/// <param name="defaultName">The default name of the accessible object.</param>
		/// <param name="defaultDescription">The default description of the accessible object.</param>
		public UIElementAccessibleObject(UIElement element, string defaultName, string defaultDescription)
			: this(element, AccessibleRole.Default, defaultName, defaultDescription)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		/// <param name="defaultName">The default name of the accessible object.</param>
		public UIElementAccessibleObject(UIElement element, string defaultName)
			: this(element, AccessibleRole.Default, defaultName, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		/// <param name="role">An AccessibleRole representing the role of an accessible object.</param>
		public UIElementAccessibleObject(UIElement element, AccessibleRole role)
			: this(element, role, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UIElementAccessibleObject class.
		/// </summary>
		/// <param name="element">The UIElement associated with this accessible object.</param>
		public UIElementAccessibleObject(UIElement element)
			: this(element, AccessibleRole.Default, null, null)
		{
		}
		
		#endregion //Constructors

		#region Base Class Overrides

		#region GetMarshallingControl

		/// <summary>
		/// Returns the control to use for marshalling (usually the underlying control 
		/// associated with the passed in UIElement) or null.
		/// </summary>
		/// <returns>The control to use for marshalling or null.</returns>
		protected override Control GetMarshallingControl()
		{
			if (null != this.element.Control)
				return this.element.Control;

			AccessibleObjectWrapper parent = AccessibleObjectWrapper.FromAccessibleObject( this.Parent );

			if ( null != parent )
				return parent.MarshallingControl;

			return null;
		}

		#endregion //GetMarshallingControl

		#region HitTest

		/// <summary>
		/// Returns the child object (if any) at the indicated point.
		/// </summary>
		/// <param name="x">The horizontal point.</param>
		/// <param name="y">The vertical point.</param>
		/// <returns>An AccessibleObject.</returns>
		public override System.Windows.Forms.AccessibleObject HitTest( int x, int y )
		{
			if ( null != this.element )
				return this.element.HitTest( x, y );

			return base.HitTest( x, y );
		} 

		#endregion //HitTest

		#region Navigate

		/// <summary>
		/// Navigates to another accessible object.
		/// </summary>
		/// <param name="navdir">The navigation direction.</param>
		/// <returns>An accessible object.</returns>
		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			if ( null != this.element )
				return this.element.Navigate( navdir );

			return base.Navigate( navdir );
		} 

		#endregion //Navigate

		#region Bounds

		/// <summary>
		/// Returns the bounds of the underlying UIElement of the accessible object.
		/// </summary>
		public override Rectangle Bounds 
		{
			get
			{
				if ( !this.IsVisible )
					return Rectangle.Empty;

				System.Windows.Forms.Control ctrl = this.element.Control as System.Windows.Forms.Control;

				if ( null != ctrl && !ctrl.IsDisposed && !ctrl.Disposing )
					return ctrl.RectangleToScreen( this.element.Rect );

				return Rectangle.Empty;
			}
		}

		#endregion //Bounds

		#region Parent

		/// <summary>
		/// Returns the parent object of the accessible object.
		/// </summary>
		public override AccessibleObject Parent 
		{
			get
			{
				UIElement parent = this.element.Parent;
		
				if ( null != parent )
					return parent.AccessibilityInstanceResolved;
		
				return null;
			}
		}
		
		#endregion //Parent

		#region Role

		/// <summary>
		/// Returns the role of the UIElementAccessibleObject.
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{
				if ( role == AccessibleRole.Default )
					return AccessibleRole.None;

				return role;
			}
		}

		#endregion //Role

		#region State

		/// <summary>
		/// Returns an AccessibleStates value indicating the state of the UIElement
		/// associated with this accessible object.
		/// </summary>
		public override AccessibleStates State
		{
			get
			{
				AccessibleStates state = AccessibleStates.None;

				bool visible = this.IsVisible;

				if ( !visible )
					state |= AccessibleStates.Invisible;

				if ( !visible || !this.element.Enabled )
					state |= AccessibleStates.Unavailable;

				ISelectableItem selItem = this.element.SelectableItem;

				if ( null != selItem )
				{
					if ( null == this.element.Parent || this.element.Parent.SelectableItem != selItem )
						state |= AccessibleStates.Selectable;
				}

				return state;
			}
		}

		#endregion //State

		#region Name

		/// <summary>
		/// Gets or sets the name of the accessible object.
		/// </summary>
		public override string Name
		{
			get
			{
				string value = base.Name;

				if ( null != value )
					return value;

				if ( null != this.defaultName )
					return this.defaultName;

				return value;
			}
			set
			{
				base.Name = value;
			}
		}
		
		#endregion //Name

		#region GetChild
		
		/// <summary>
		/// Returns the specified child of the accessible object.
		/// </summary>
		/// <param name="index">The child index.</param>
		/// <returns>An AccessibleObject.</returns>
		public override AccessibleObject GetChild(int index)
		{
			if (this.element.HasChildElements == true)
			{
				int tempIndex = 0;
				foreach (UIElement childElement in this.element.ChildElements)
				{
					if (childElement != null && childElement.IsAccessibleElement == true)
					{
						if (tempIndex == index)
							return childElement.AccessibilityInstance;
						tempIndex++;
					}
				}
			}

			return base.GetChild(index);
		}
		
		#endregion //GetChild

		#region GetChildCount

		/// <summary>
		/// Returns the number of child objects.
		/// </summary>
		/// <returns>Number of child objects.</returns>
		public override int GetChildCount()
		{
			int count = 0;

			if (this.element.HasChildElements == true)
			{
				foreach (UIElement childElement in this.element.ChildElements)
				{
					if (childElement != null && childElement.IsAccessibleElement == true)
						count++;
				}
			}

			return count;
		}
		
		#endregion //GetChildCount

		#endregion //Base Class Overrides
		
		#region Properties

		#region Description

		/// <summary>
		/// Description of the object's visual appearance to the user.
		/// </summary>
		public override string Description
		{
			get
			{
				return this.defaultDescription;
			}
		}

		#endregion //Description

		#region UIElement

		/// <summary>
		/// Returns the UIElement associated with the UIElementAccessibleObject.
		/// </summary>
		public UIElement UIElement
		{
			get
			{
				return this.element;
			}
		}
		
		#endregion //UIElement

		#region IsVisible

		/// <summary>
		/// Determines whether the underlying element is visible or not.
		/// </summary>
		protected virtual bool IsVisible
		{
			get
			{
				Rectangle clipRect = this.element.ClipRect;
				System.Drawing.Size size = clipRect.Size;
				if (size.IsEmpty)
					return false;

				// Check that each element is contained in its parent's child elements.
				UIElement currentElement = this.element, parent = currentElement.Parent;
				while (parent != null)
				{
					if ( false == parent.ChildElements.Contains(currentElement) )
						return false;

					currentElement = parent;
					parent = parent.Parent;
				}

				ControlUIElementBase ctrlElement = currentElement as ControlUIElementBase;

				if (ctrlElement != null)
					return ctrlElement.Control.Visible;

				return false;
			}
		}
		#endregion //IsVisible

		#endregion //Properties	
	}
}
