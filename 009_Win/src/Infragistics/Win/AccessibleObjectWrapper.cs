#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.ComponentModel;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Helper class used to implement the <see cref="System.Windows.Forms.AccessibleObject"/> instance.
	/// </summary>
	public abstract class AccessibleObjectWrapper
	{
		// Accessible object associated with this wrapper
		private AccessibleObject	accessibleObject;

		private Control			marshallingControl;
		private string			accessibleName;
		private string			accessibleValue;

		protected AccessibleObjectWrapper() {}

		#region Abstract/protected methods

		/// <summary>
		/// To be overridden.
		/// Returns the <see cref="Control"/> that this <see cref="AccessibleObjectWrapper"/> marshalls from.
		/// </summary>
		protected abstract Control GetMarshallingControl();
		
		#region MarshallingControl

		/// <summary>
		/// Returns the <see cref="Control"/> that can be used to marshal calls to this UI element.
		/// </summary>
		public Control MarshallingControl
		{
			get
			{
				if ( marshallingControl == null || marshallingControl.IsDisposed )
					marshallingControl = this.GetMarshallingControl();

				return marshallingControl;
			}
		}

		#endregion MarshallingControl

		#region AccessibleObject

		/// <summary>
		/// Returns the <see cref="AccessibleObject"/> instance that this <see cref="AccessibleObjectWrapper"/>
		/// class works with.
		/// </summary>
		public AccessibleObject AccessibleObject
		{
			get
			{
				if ( accessibleObject == null )
					accessibleObject = this.CreateAccessibilityInstance();

				return accessibleObject;
			}
		}
        #endregion //AccessibleObject

        #region CanPerformDefaultAction

        /// <summary>
        /// Returns true if the DefaultAction property should be exposed because the UI element can perform the default action.
        /// </summary>
        protected virtual bool CanPerformDefaultAction
        {
            get
            {
                return 0 == (this.State & AccessibleStates.Unavailable);
            }
        }

        #endregion //CanPerformDefaultAction	

        #endregion Abstract/protected methods

        #region Public methods

        private AccessibleObject GetObjectWithState(AccessibleStates state)
        {
            int children = this.GetChildCount();
            for (int i = 0; i < children; i++)
            {
                AccessibleObject child = this.GetChild(i);

                if (child != null && 0 != (child.State & state))
                    return child;
            }

            if (0 != (this.State & state))
                return this.AccessibleObject;

            return null;
        }

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an instance of an UltraAccessibleObject wrapper.
		/// </summary>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraAccessibleObject( this );
		}

		#endregion CreateAccessibilityInstance

		#region DoDefaultAction

		/// <summary>
		/// To be overridden. Performs the default action for this element.
		/// </summary>
		public virtual void DoDefaultAction()
		{
		}

		#endregion DoDefaultAction
	
		#region GetChild

		/// <summary>
		/// Returns the child of this element.
		/// </summary>
		/// <param name="index">Child index</param>
		public virtual AccessibleObject GetChild(int index)
		{
			return null;
		}

		#endregion GetChild

		#region GetChildCount

		/// <summary>
		/// Returns the number of children for this UI element.  Returns -1 if this UI element has no children.
		/// </summary>
		/// <returns>Returns the number of children for this UI element.  Returns -1 if this UI element has no children.</returns>
		public virtual int GetChildCount()
		{
			return -1;
		}

		#endregion GetChildCount

		#region GetFocused

		/// <summary>
		/// Navigates to the child UI element that has the keyboard focus, or this element if it has the focus.
		/// Returns null if no such element is found.
		/// </summary>
		public virtual AccessibleObject GetFocused()
		{
			return this.GetObjectWithState(AccessibleStates.Focused);
		}

		#endregion GetFocused

		#region GetHelpTopic

		/// <summary>
		/// Returns a topic on the Help file associated with this UI element.
		/// </summary>
		/// <param name="fileName">Returns the help file name</param>
		/// <returns>Returns the id of the Help topic.</returns>
		public virtual int GetHelpTopic(out string fileName)
		{
			fileName = null;
			return -1;
		}

		#endregion GetHelpTopic

		#region GetSelected

		/// <summary>
		/// Returns the currently selected element.
		/// </summary>
		public virtual AccessibleObject GetSelected()
		{
			return this.GetObjectWithState(AccessibleStates.Selected);
		}

		#endregion GetSelected

		#region HitTest

		/// <summary>
		/// Performs HitTesting in the given point.
		/// </summary>
		public virtual AccessibleObject HitTest( int x, int y )
		{
			int children = this.GetChildCount();
			for ( int i = 0; i < children; i++ )
			{
				AccessibleObject child = this.GetChild(i);

				if (child != null &&
					child.Bounds.Contains( x, y ) )
					return child;
			}

			return this.Bounds.Contains( x, y ) ? this.AccessibleObject : null;
		}
		#endregion HitTest

		#region Navigate

		/// <summary>
		/// Navigates to an element, starting from the current element, according to the specified flags.
		/// Returns null if this UI element does not support this method or if this element
		/// is not capable of navigating according to these rules.
		/// </summary>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			switch( navdir )
			{
				// any "normal" navigation indicates no navigation
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Up:
					break;

				case AccessibleNavigation.FirstChild:
				{
					int children = this.GetChildCount();
					if (children > 0)
						return this.GetChild(0);
				}
					break;

				case AccessibleNavigation.LastChild:
				{
					int children = this.GetChildCount();
					if (children > 0)
						return this.GetChild(children - 1);
				}
					break;

				default:
					break;
			}

			return null;
		}

		#endregion Navigate
		#region Select

		/// <summary>
		/// Selects this element.
		/// </summary>
		public virtual void Select( AccessibleSelection flags )
		{
		}
		#endregion Select

		#endregion Public methods

		#region Public Properties

		#region Bounds

		/// <summary>
		/// Returns the location of the UI element in screen coordinates.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get
			{
				return Rectangle.Empty;
			}
		}

		#endregion Bounds

		#region DefaultAction

		/// <summary>
		/// Returns the default action string to be used by accessibility clients.
		/// </summary>
		public virtual string DefaultAction
		{
			get
			{
				return null;
			}
		}

		#endregion DefaultAction

		#region Description

		/// <summary>
		/// Returns a description to be used by accessibility clients.
		/// </summary>
		public virtual string Description
		{
			get
			{
				return null;
			}
		}

		#endregion Description

		#region Help

		/// <summary>
		/// Returns the Help information for this UI element.
		/// </summary>
		public virtual string Help
		{
			get
			{
				return null;
			}
		}

		#endregion Help

		#region KeyboardShortcut

		/// <summary>
		/// Returns the keyboard shortcut string.
		/// </summary>
		public virtual string KeyboardShortcut
		{
			get
			{
				return null;
			}
		}

		#endregion KeyboardShortcut

		#region Name

		/// <summary>
		/// Returns or sets the name of this UI element
		/// </summary>
		public virtual string Name
		{
			get			{ return accessibleName; }
			set			{ accessibleName = value; }
		}

		#endregion Name

		#region Parent

		/// <summary>
		/// Returns the parent of this UI element.
		/// </summary>
		public virtual AccessibleObject Parent
		{
			get
			{
				return null;
			}
		}

		#endregion Parent

		#region Role

		/// <summary>
		/// Returns the role of this UI element as defined by the <see cref="AccessibleRole"/> enumeration.
		/// </summary>
		public virtual AccessibleRole Role
		{
			get
			{
				return AccessibleRole.None;
			}
		}

		#endregion Role

		#region State

		/// <summary>
		/// Returns the state of the UI element using the <see cref="AccessibleStates"/> enumeration.
		/// </summary>
		public virtual AccessibleStates State
		{
			get
			{
				return AccessibleStates.None;
			}
		}

		#endregion State

		#region Value

		/// <summary>
		/// Returns or sets the value of this UI element.
		/// </summary>
		public virtual string Value
		{
			get			{ return accessibleValue; }
			set			{ accessibleValue = value; }
		}

		#endregion Value

		#endregion Public properties

		/// <summary>
		/// Returns the <see cref="AccessibleObjectWrapper"/> that implements the <see cref="AccessibleObject"/> instance's
		/// functionality.
		/// </summary>
		public static AccessibleObjectWrapper FromAccessibleObject( AccessibleObject accessibleObject )
		{
			return accessibleObject is UltraAccessibleObject ? ((UltraAccessibleObject)accessibleObject).Wrapper : null;
		}

		#region UltraAccessibleObject class

		/// <summary>
		/// Implements the <see cref="AccessibleObject"/> instance which marshals calls back to the <see cref="AccessibleObjectWrapper"/>.
		/// </summary>
		public class UltraAccessibleObject : AccessibleObject
		{
			private delegate AccessibleObject AccessibleObjectDelegate();
			private delegate AccessibleObject AccessibleObjectIntDelegate(int index);
			private delegate int GetHelpTopicDelegate(string[] stringArray);
			private delegate AccessibleObject HitTestDelegate(int x, int y);
			private delegate int IntDelegate();
			private delegate AccessibleObject NavigationDelegate( AccessibleNavigation navDir );
			private delegate Rectangle RectangleDelegate();
			private delegate void SelectDelegate( AccessibleSelection flags );
            private delegate string StringGetDelegate();
			private delegate void StringSetDelegate( string newValue );

			private AccessibleObjectWrapper		wrapper;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="wrapper">An <see cref="AccessibleObjectWrapper"/></param>
			public UltraAccessibleObject( AccessibleObjectWrapper wrapper ) : base()
			{
				this.wrapper = wrapper;
			}

			private bool InvokeRequired
			{
				get
				{
					Control control = wrapper.MarshallingControl;
					return control != null ? control.InvokeRequired : false;
				}
			}

			/// <summary>
			/// Returns the <see cref="AccessibleObjectWrapper"/> which implements this <see cref="AccessibleObject"/> instance.
			/// </summary>
			public AccessibleObjectWrapper Wrapper		{ get { return wrapper; } }

			#region Public Methods
			/// <summary>
			/// Invokes the default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.InvokeRequired )
					wrapper.MarshallingControl.Invoke( new MethodInvoker( wrapper.DoDefaultAction ) );
				else
					wrapper.DoDefaultAction();
			}

			/// <summary>
			/// Returns the child at the specified index.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				return this.InvokeRequired ?
					(AccessibleObject)wrapper.MarshallingControl.Invoke( new AccessibleObjectIntDelegate( wrapper.GetChild ), new object[]{ index } ) :
					wrapper.GetChild( index );
			}

			/// <summary>
			/// Returns the number of children for this UI element.  Returns -1 if this UI element has no children.
			/// </summary>
			/// <returns>Returns the number of children for this UI element.  Returns -1 if this UI element has no children.</returns>
			public override int GetChildCount()
			{
				return this.InvokeRequired ?
					(int)wrapper.MarshallingControl.Invoke( new IntDelegate( wrapper.GetChildCount ), new object[]{} ) :
					wrapper.GetChildCount();
			}

			/// <summary>
			/// Navigates to the child UI element that has the keyboard focus. Returns null if this is a 'simple' UI element that cannot receive
			/// the keyboard focus.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				return this.InvokeRequired ?
					(AccessibleObject)wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( wrapper.GetFocused ), new object[]{} ) :
					wrapper.GetFocused();
			}

			/// <summary>
			/// Returns a topic on the Help file associated with this UI element.
			/// </summary>
			/// <param name="fileName">Returns the help file name</param>
			/// <returns>Returns the id of the Help topic.</returns>
			public override int GetHelpTopic(out string fileName)
			{
				if ( this.InvokeRequired )
				{
					string[] arr = new string[1];
					int retVal = (int)wrapper.MarshallingControl.Invoke( new GetHelpTopicDelegate( this.GetHelpTopicSynchronized ), new object[] {arr} );
					fileName = arr[0];
					return retVal;
				}
				else
					return wrapper.GetHelpTopic( out fileName );
			}

			/// <summary>
			/// Returns the currently selected element.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				return this.InvokeRequired ?
					(AccessibleObject)wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( wrapper.GetSelected ), new object[]{} ) :
					wrapper.GetSelected();
			}

			/// <summary>
			/// Performs HitTesting in the given point.
			/// </summary>
			public override AccessibleObject HitTest( int x, int y )
			{
				return this.InvokeRequired ?
					(AccessibleObject)wrapper.MarshallingControl.Invoke( new HitTestDelegate( wrapper.HitTest ), new object[]{ x, y } ) :
					wrapper.HitTest( x, y );
			}
			/// <summary>
			/// Navigates to an element, starting from the current element, according to the specified flags.
			/// Returns null if this UI element does not support this method or if this element
			/// is not capable of navigating according to these rules.
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				return this.InvokeRequired ?
					(AccessibleObject)wrapper.MarshallingControl.Invoke( new NavigationDelegate( wrapper.Navigate ), new object[]{ navdir } ) :
					wrapper.Navigate( navdir );
			}
			/// <summary>
			/// Selects this element.
			/// </summary>
			public override void Select( AccessibleSelection flags )
			{
				if ( this.InvokeRequired )
					wrapper.MarshallingControl.Invoke( new SelectDelegate( wrapper.Select ), new object[]{ flags } );
				else
					wrapper.Select( flags );
			}
			#endregion Public Methods

			#region Overrides
            #region Bounds
            /// <summary>
			/// Returns the location of the UI element in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					if ( this.InvokeRequired )
						return (Rectangle)wrapper.MarshallingControl.Invoke( new RectangleDelegate( GetBounds ), new object[] { } );
					else
						return wrapper.Bounds;
				}
			}
            #endregion Bounds

            #region DefaultAction
            /// <summary>
			/// Returns the default action string to be used by accessibility clients.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
                    string retVal;

					if ( this.InvokeRequired )
                        retVal = (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetDefaultAction ), new object[] { } );
					else
                        retVal = this.GetDefaultAction();

                    return retVal;
				}
			}
            #endregion DefaultAction

            #region Description
            /// <summary>
			/// Returns a description to be used by accessibility clients.
			/// </summary>
			public override string Description
			{
				get
				{
					if ( this.InvokeRequired )
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetDescription ), new object[] { } );
					else
						return wrapper.Description;
				}
			}
            #endregion Description

            #region Help
            /// <summary>
			/// Returns the Help information for this UI element.
			/// </summary>
			public override string Help
			{
				get
				{
					if ( this.InvokeRequired )
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( GetHelp ), new object[] { } );
					else
						return wrapper.Help;
				}
			}
            #endregion Help

            #region KeyboardShortcut
            /// <summary>
			/// Returns the keyboard shortcut string.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					if ( this.InvokeRequired )
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetKeyboardShortcut ), new object[] { } );
					else
						return wrapper.KeyboardShortcut;
				}
			}
            #endregion KeyboardShortcut

            #region Name
            /// <summary>
			/// Returns or sets the name of this UI element
			/// </summary>
			public override string Name 
			{
				get
				{
					if ( this.InvokeRequired )
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetName ), new object[] { } );
					else
						return wrapper.Name;
				}
				set			
				{ 
					if ( this.InvokeRequired )
						wrapper.MarshallingControl.Invoke( new StringSetDelegate( SetName ), new object[] { value } );
					else
						wrapper.Name = value;
				}
			}
            #endregion Name

            #region Parent
            /// <summary>
			/// Returns the parent of this UI element.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.InvokeRequired ?
						(AccessibleObject)wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( this.GetParent ), new object[]{} ) :
						wrapper.Parent;
				}
			}
            #endregion Parent

            #region Role
            /// <summary>
			/// Returns the role of this UI element as defined by the <see cref="AccessibleRole"/> enumeration.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return this.InvokeRequired ?
						(AccessibleRole)wrapper.MarshallingControl.Invoke( new IntDelegate( this.GetRole ), new object[]{} ) :
						wrapper.Role;
				}
			}
            #endregion Role

            #region State
            /// <summary>
			/// Returns the state of the UI element using the <see cref="AccessibleStates"/> enumeration.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					return this.InvokeRequired ?
						(AccessibleStates)wrapper.MarshallingControl.Invoke( new IntDelegate( this.GetState ), new object[]{} ) :
						wrapper.State;
				}
			}
            #endregion State

            #region Value
            /// <summary>
			/// Returns or sets the value of this UI element.
			/// </summary>
			public override string Value
			{
				get
				{
					if ( this.InvokeRequired )
						return (string)wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetValue ), new object[]{} );
					else
						return wrapper.Value;
				}
				set
				{
					if ( this.InvokeRequired )
						wrapper.MarshallingControl.Invoke( new StringSetDelegate( SetValue ), new object[] { value } );
					else
						wrapper.Value = value;
				}
			}
            #endregion Value
			#endregion Overrides

			#region Private/Protected Methods

			private int GetHelpTopicSynchronized( string[] arr )
			{
				string fileName;
				int retVal = base.GetHelpTopic( out fileName );
				arr[0] = fileName;
				return retVal;
			}

			private Rectangle GetBounds()
			{
				return wrapper.Bounds;
			}

            private string GetDefaultAction()
            {
                string defAction = wrapper.DefaultAction;
                if (defAction == null)
                    return null;

                if (!wrapper.CanPerformDefaultAction)
                    return null;

                return defAction;
            }

			private string GetDescription()
			{
				return wrapper.Description;
			}

			private string GetHelp()
			{
				return wrapper.Help;
			}

			private string GetKeyboardShortcut()
			{
				return wrapper.KeyboardShortcut;
			}

			private AccessibleObject GetParent()
			{
				return wrapper.Parent;
			}

			private int GetRole()
			{
				return (int)wrapper.Role;
			}

			private int GetState()
			{
				return (int)wrapper.State;
			}

			private string GetName()
			{
				return wrapper.Name;
			}

			private void SetName(string newName)
			{
				wrapper.Name = newName;
			}

			private string GetValue()
			{
				return wrapper.Value;
			}

			private void SetValue(string newValue)
			{
				wrapper.Value = newValue;
			}

			#endregion Private/Protected Methods
		}

		#endregion UltraAccessibleObject class
	}
}
