using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinToolTip;
using System.Text;

namespace Infragistics.Win
{
	/// <summary>
	/// EmbeddableEditorBase is a base class for classes that serve as an editor that may be embedded within an <see cref="EmbeddableUIElementBase"/>.
	/// </summary>
	/// <remarks>
	/// This base class is used to implement all the editors that implement the <b>Embeddable Editor</b> architecture.  Its properties and memebers allow the editors to be used with any control that derives from the <see cref="UltraControlBase"/> and exposes editing features for its elements, such as the Ultra Grid or the UltraToolbarManager.<br/> 
	/// <br/>
	/// <b>About the Embeddable Editor Architecture</b><br/>
	/// The embeddable editor architecture has the ability of allowing pluggable editors (i.e. like the Office Spreadsheet Control or Microsoft Excel which allows other COM controls to be used as a cell editor).<br/>
	/// The embeddable editor architecture defines a common model for listing and aggregating various UI Elements and UI Physical Elements representing itself onto a scrollable, owner drawn and eventually clickable and draggable UI. When an EmbeddableEditor is requested from a given UI element, the UI element first checks a common owner interface which is implemented by the control, UI Element or item of each row or cell that requests this editor. All rows and cells return their set editor or a default editor if no other editor is set. The requesting element than gets the editor and calculates all the UIElements it needs for it's appearance. All operations on the editor are also delegated through this interface to the calling owner. <br/>
	/// <br/>
	/// The editors themselves also keep track of their state not just in “Edit” or “Not Edit", but also states such as "Off" (Not visible at all), "Static" (Look like a text and not editable), "StaticDropDown, "StaticDropDownButton",  "StaticIncrDecrement",  "Idle" (look like not selected and no context button, but if something, like a dropdown list is pressed, it will drop down. "DropDown" - has a dropdown list associated with it, "DropDownButton" - like a dropdown, but has a popup associated with it, "IncDec" - has increment/decrement buttons that need to be added to the UI, "Selected" - Has the look of being selected, and allows cursor keys for navigation instead of for text scrolling, but not "edit" yet, and "Edit" - which is the same as selected but has all the keys that should be enabled in an edit mode: Text cursor and mouse navigation, text selection ext.<br/> 
	/// <br/>
	/// Deriving from this class and adding embedding functionality via the <see cref="GetEmbeddableElement"/>  and <see cref="CanEditType"/> function, allows the type to be used as a pluggable cell or cell editor whether or not it holds a value or only performs an action or is just visual. It allows the editor to simple return the dimensions it needs for display, and all of the UI Elements as Style and draw it self via  <see cref="ControlUIElementBase"/> Draw functions. All aspects of an existing editors such as the dropdown list, increment/decrement buttons of the spin editors and the edit boxes are drawn through this mechanism.<br/>  
	/// <br/>
	/// To apply a date time editor for example, you would use the following code:<br/>
	/// <br/>
	/// <b>Code Example</b><br/>
	/// <code>
	/// //assignment
	/// UltraGrid1.DisplayLayout.Bands[0].Columns[0].Editor = new EmbeddableEditorDateTime();<br/>
	/// //usage
	/// UltraGrid1.DisplayLayout.Bands[0].Columns[0].Editor = new EmbeddableEditorDateTime();<br/>
	/// </code>
	/// <br/>
	/// 
	/// </remarks>
	public abstract class EmbeddableEditorBase : SubObjectBase
	{
		#region Constants

		// Width of the flat border drawn around embeddable elements in the flat
		// display styles (Office2000 draws one more pixel, see EditorWithText).
		internal const int BorderThickness = 1;

		#endregion // Constants

		#region EmbeddableEditorControlConverter

		/// <summary>
		/// A type converter for editors.
		/// </summary>
		public class EmbeddableEditorControlConverter : ReferenceConverter
		{
			/// <summary>
			/// Creates a new instance of this type converter
			/// </summary>
			/// <param name="type">The reference type it applies to.</param>
			public EmbeddableEditorControlConverter( Type type )
				: base( type ) { }

			/// <summary>
			/// Determines if the specified component is compatible with the editor.
			/// </summary>
			/// <param name="context">The design mode context.</param>
			/// <param name="value">The value</param>
			/// <returns></returns>
			protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
				if ( value == null )
				{
					return true;
				}
				Control control = value as Control;
				if ( control == null )
				{
					return false;
				}
				if ( context == null )
				{
					return false;
				}
				IProvidesEmbeddableEditor ctrl = control as IProvidesEmbeddableEditor;
				if ( ctrl == null )
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		#endregion // EmbeddableEditorControlConverter

		#region Class AccessibleObject

		/// <summary>
		/// <see cref="EmbeddableEditorAccessibleObject"/> is an <see cref="AccessibleObjectWrapper"/> subclass that's used to expose an editor's accessibility information.
		/// </summary>
		public class EmbeddableEditorAccessibleObject : AccessibleObjectWrapper
		{
			private EmbeddableEditorOwnerBase owner;
			private EmbeddableEditorBase editor;
			private object ownerContext;
			private AccessibleObject parent;

			private int cacheUIElementCount;
			private bool isElementCached;
			private EmbeddableUIElementBase cachedUIElement;

			private bool requestingState;

			#region Constructor

			/// <summary>
			/// Ctor for this class. To be called by derived classes.
			/// </summary>
			protected EmbeddableEditorAccessibleObject( AccessibleObject parent, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
			{
				this.parent = parent;
				this.editor = editor;
				this.owner = owner;
				this.ownerContext = ownerContext;
			}

			#endregion // Constructor

			#region Editor

			/// <summary>
			/// Returns the editor object that's being exposed.
			/// </summary>
			public EmbeddableEditorBase Editor
			{
				get
				{
					return this.editor;
				}
			}

			#endregion // Editor

			#region Owner

			/// <summary>
			/// Returns the owner.
			/// </summary>
			public EmbeddableEditorOwnerBase Owner
			{
				get
				{
					return this.owner;
				}
			}

			#endregion // Owner

			#region OwnerContext

			/// <summary>
			/// Returns the ownerContext.
			/// </summary>
			public object OwnerContext
			{
				get
				{
					return this.ownerContext;
				}
			}

			#endregion // OwnerContext

			#region IsInEditMode

			/// <summary>
			/// Returns true if the editor is in edit mode.
			/// </summary>
			public bool IsInEditMode
			{
				get
				{
					if ( !this.Editor.IsInEditMode || this.Editor.ElementBeingEdited == null ||
						this.Editor.ElementBeingEdited.Owner != this.Owner )
						return false;

					if ( object.Equals( this.Editor.ElementBeingEdited.OwnerContext, this.OwnerContext ) )
						return true;

					object editorContext = this.Owner.GetExternalContext( this.Editor.ElementBeingEdited.OwnerContext );
					object thisContext = this.Owner.GetExternalContext( this.OwnerContext );

					return object.Equals( editorContext, thisContext );
				}
			}

			#endregion // IsInEditMode

			#region UIElement

			/// <summary>
			/// Returns the editor's UIElement.
			/// </summary>
			public EmbeddableUIElementBase UIElement
			{
				get
				{
					if ( this.cacheUIElementCount > 0 )
					{
						if ( !this.isElementCached )
						{
							this.isElementCached = true;
							this.cachedUIElement = this.Owner.GetEditorElement( this.OwnerContext );
						}
						return this.cachedUIElement;
					}
					else
					{
						return Owner.GetEditorElement( this.OwnerContext );
					}
				}
			}

			#endregion // UIElement

			#region ValueList

			/// <summary>
			/// Returns the editor's value list.
			/// </summary>
			protected virtual IValueList ValueList
			{
				get
				{
					return this.Owner.GetValueList( this.OwnerContext );
				}
			}

			#endregion // ValueList

			#region GetMarshallingControl

			/// <summary>
			/// Overridden. Returns the control that owns this accessible object.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.owner.GetControl( this.ownerContext );
			}

			#endregion // GetMarshallingControl

			#region Parent

			/// <summary>
			/// Overridden. Returns the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.parent;
				}
			}

			#endregion // Parent

			#region Bounds

			/// <summary>
			/// Overridden. Returns the screen bounds of the editor.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					EmbeddableUIElementBase elem = this.UIElement;
					if ( elem != null && !elem.Disposed )
					{
						Control control = elem.Control;
						if ( control != null && !control.Disposing && !control.IsDisposed )
							return control.RectangleToScreen( elem.Rect );
					}
					return Rectangle.Empty;
				}
			}

			#endregion // Bounds

			#region State

			/// <summary>
			/// Overridden. Returns the state of the editor.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					bool isEnabled = this.Owner.IsEnabled( this.OwnerContext );

					if ( !isEnabled )
					{
						state |= AccessibleStates.Unavailable;
					}
					else
					{
						if ( this.Owner.IsReadOnly( this.OwnerContext ) )
						{
							state |= AccessibleStates.ReadOnly;
						}
					}

					if ( isEnabled )
					{
						if ( this.IsInEditMode || this.Editor.CanEditType( this.Owner.GetDataType( this.OwnerContext ) ) )
						{
							state |= AccessibleStates.Focusable;

							if ( !this.requestingState )
							{
								this.requestingState = true;
								try
								{
									if ( this.AccessibleObject == this.GetFocused() )
										state |= AccessibleStates.Focused;
								}
								finally
								{
									this.requestingState = false;
								}
							}
						}
					}

					EmbeddableUIElementBase elem = this.UIElement;
					if ( elem != null && elem.IsHotTracking )
					{
						state |= AccessibleStates.HotTracked;
					}
					else if ( elem == null || elem.Disposed || elem.Rect.Size.IsEmpty || elem.ClipRect.Size.IsEmpty )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion // State

			#region Value

			/// <summary>
			/// Overridden. Returns the value of the editor expressed as a string. Setting the value
			/// will place the editor into edit mode, and then set its current value. 
			/// </summary>
			/// <remarks>
			/// <p class="body">
			/// If the editor's data type doesn't permit string parsing, nothing will happen.
			/// </p>
			/// </remarks>
			public override string Value
			{
				get
				{
					if ( this.IsInEditMode )
					{
						return this.Editor.CurrentEditText;
					}
					object val = this.Owner.GetValue( this.OwnerContext );
					return this.Editor.DataValueToText( val, this.Owner, this.OwnerContext );
				}
				set
				{
					if ( !this.EnterEditMode() )
						return;
					this.Editor.Value = value;
				}
			}

			#endregion // Value

			#region GetChildCount

			/// <summary>
			/// Overridden. Returns the number of children the editor has.
			/// </summary>
			public override int GetChildCount()
			{
				return 0;
			}

			#endregion // GetChildCount

			#region HitTest

			/// <summary>
			/// Overridden. Performs a hit test on the rows and cells underneath this accessible object.
			/// </summary>
			/// <param name="x">Screen x-coordinate</param>
			/// <param name="y">Screen y-coordinate</param>
			/// <returns></returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				AccessibleObject hitTest;
				try
				{
					this.CacheUIElement();
					hitTest = base.HitTest( x, y );
				}
				finally
				{
					this.ReleaseCachedUIElement();
				}
				return hitTest;
			}

			#endregion // HitTest

			#region GetFocused

			/// <summary>
			/// Overridden. Returns the item that has the keyboard focus (if any).
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				if ( !this.CanContainFocusedItem() )
					return null;

				// If the editor isn't in edit mode, just return null.
				if ( !this.IsInEditMode )
					return null;

				Control control = this.Owner.GetControl( this.OwnerContext );

				// If the control isn't around or isn't focused, just return null.
				if ( control == null || !control.Focused )
					return null;

				int count = this.GetChildCount();

				if ( count == 0 )
					return this.AccessibleObject;

				for ( int i = 0; i < count; ++i )
				{
					AccessibleObject child = this.GetChild( i );
					if (( child.State & AccessibleStates.Focused ) != 0 )
						return child;
				}

				return this.AccessibleObject;
			}

			#endregion // GetFocused
			
			#region Navigate

			/// <summary>
			/// Overridden. Navigates to a sibling, upward, downward, or in a logical order relative to this object.
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation direction )
			{
				switch ( direction )
				{
					case AccessibleNavigation.FirstChild:
					{
						return this.GetChildCount() == 0 ? null : this.GetChild(0);
					}
					case AccessibleNavigation.LastChild:
					{
						int count = this.GetChildCount();
						return count == 0 ? null : this.GetChild( count - 1 );
					}
				}
				return null;
			}

			#endregion // Navigate

			#region CanPerformDefaultAction

			/// <summary>
			/// Overridden. Indicates if the item can perform its default action.
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get
				{
					bool isEnabled = this.Owner.IsEnabled( this.OwnerContext );
					if ( !isEnabled )
						return false;

					return base.CanPerformDefaultAction;
				}
			}

			#endregion // CanPerformDefaultAction

			#region EnterEditMode

			/// <summary>
			/// Enters edit mode for the editor.
			/// </summary>
			/// <returns></returns>
			public bool EnterEditMode()
			{
				if ( this.IsInEditMode )
					return true;

				if ( !this.Editor.CanEditType( this.Owner.GetDataType( this.OwnerContext ) ) )
					return false;

				if ( !this.IsInEditMode )
				{
					EmbeddableUIElementBase elem = this.UIElement;
					if ( elem == null || !this.Editor.EnterEditMode( elem ) )
						return false;
				}

				return this.IsInEditMode;
			}

			#endregion // EnterEditMode

			#region GetChildUIElement

			/// <summary>
			/// Returns the specified UI element for a given child accessible object. 
			/// This is how those child accessible objects query for the element that they're working with.
			/// </summary>
			/// <param name="child"> - The child accessible object.</param>
			/// <returns></returns>
			protected internal virtual UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
				// Is it the ink popup accessible object?
				if ( child is InkPopupButtonAccessibleObject )
				{
					UIElement elem = this.UIElement;
					if (elem != null)
					{
						return elem.GetDescendant( typeof(InkEditorPopupButtonUIElement) ) as InkEditorPopupButtonUIElement;
					}
				}
				return null;
			}

			#endregion // GetChildUIElement

			#region IsDroppedDown

			private bool IsDroppedDown( DropDownButtonAccessibleObject dropdownButton )
			{
				// If the editor isn't in edit mode, it can't be dropped down.
				if ( this.IsInEditMode )
				{
					return this.Editor.IsDroppedDown;
				}

				return false;
			}

			#endregion // IsDroppedDown

			#region CacheUIElement

			/// <summary>
			/// Caches the UIElement until ReleaseCachedUIElement.
			/// </summary>
			protected void CacheUIElement()
			{
				if ( this.cacheUIElementCount > 0 )
				{
					++this.cacheUIElementCount;
				}
			}

			#endregion // CacheUIElement

			#region ReleaseCachedUIElement

			/// <summary>
			/// Resets cached UIElement.
			/// </summary>
			protected void ReleaseCachedUIElement()
			{
				if ( this.cacheUIElementCount == 0 )
					return;

				--this.cacheUIElementCount;

				if ( this.cacheUIElementCount == 0 )
				{
					this.isElementCached = false;
					this.cachedUIElement = null;
				}
			}

			#endregion // ReleaseCachedUIElement

			#region PerformChildNavigation

			/// <summary>
			/// Interpretes and performs navigation for the child accessible object(s).
			/// </summary>
			/// <param name="child"> - Child object making the navigation request. Cannot be null.</param>
			/// <param name="direction"> - Direction of the navigation request.</param>
			protected internal virtual AccessibleObject PerformChildNavigation( AccessibleObjectWrapper child, AccessibleNavigation direction )
			{
				switch ( direction )
				{
					// Treat all child objects as siblings in left to right order
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
					{
						bool isLeftOrPrev = direction == AccessibleNavigation.Left ||
							direction == AccessibleNavigation.Previous;

						int index = this.IndexOf( child );

						if ( index < 0 ||
							( isLeftOrPrev  && index == 0 ) ||
							( !isLeftOrPrev && index == ( this.GetChildCount() - 1 ) ) )
							return null;

						return isLeftOrPrev ? this.GetChild( index - 1 ) : this.GetChild( index + 1 );
					}

					// Go to the first direct child, ignoring the ordered list
					case AccessibleNavigation.FirstChild:
					{
						int count = child.GetChildCount();
						return count > 0 ? child.GetChild( 0 ) : null;
					}

					// Go to the last direct child, ignoring the ordered list
					case AccessibleNavigation.LastChild:
					{
						int count = child.GetChildCount();
						return count > 0 ? child.GetChild( count - 1 ) : null;
					}
				}
				return null;
			}

			#endregion // PerformChildNavigation

			#region IndexOf

			/// <summary>
			/// Returns the position of the specified child, or -1 if not found.
			/// </summary>
			/// <param name="child"> - Child to look for.</param>
			/// <returns></returns>
			protected virtual int IndexOf( AccessibleObjectWrapper child )
			{
				int count = this.GetChildCount();

				for ( int i = 0; i < count; ++i )
					if ( object.Equals( this.GetChild( i ), child.AccessibleObject ) )
						return i;

				return -1;
			}

			#endregion // IndexOf

			#region CanContainFocusedItem

			/// <summary>
			/// Returns true if the editor can possibly have child items with focus.
			/// </summary>
			/// <returns></returns>
			protected bool CanContainFocusedItem()
			{
				// If the editor isn't in edit mode, just return false.
				if ( !this.IsInEditMode )
					return false;

				Control control = this.Owner.GetControl( this.OwnerContext );

				// If the control isn't around or isn't focused, just return false.
				if ( control == null || !control.Focused )
					return false;

				return true;
			}

			#endregion // CanContainFocusedItem

			#region Class EditorChildAccessibleObject

			/// <summary>
			/// A base class for embeddable editor children.
			/// </summary>
			public abstract class EditorChildAccessibleObject : AccessibleObjectWrapper
			{
				#region Member variables

				private EmbeddableEditorAccessibleObject parent;

				#endregion // Member variables

				#region Constructor

				/// <summary>
				/// Ctor.
				/// </summary>
				public EditorChildAccessibleObject( EmbeddableEditorAccessibleObject parent )
				{
					this.parent = parent;
				}

				#endregion // Constructor

				#region UIElement

				/// <summary>
				/// Returns the element associated with this accessible
				/// object, or null if the element is not currently visible.
				/// </summary>
				protected UIElement UIElement
				{
					get
					{
						return this.parent.GetChildUIElement( this );
					}
				}

				#endregion // UIElement

				#region InternalParent

				/// <summary>
				/// Returns the parent.
				/// </summary>
				internal EmbeddableEditorAccessibleObject InternalParent
				{
					get
					{
						return this.parent;
					}
				}

				#endregion // InternalParent

				#region GetMarshallingControl

				/// <summary>
				/// Returns the marshalling control.
				/// </summary>
				/// <returns></returns>
				protected override Control GetMarshallingControl()
				{
					return this.parent.MarshallingControl;
				}

				#endregion // GetMarshallingControl

				#region Parent

				/// <summary>
				/// Returns this object's parent.
				/// </summary>
				public override AccessibleObject Parent
				{
					get
					{
						return this.parent.AccessibleObject;
					}
				}

				#endregion // Parent

				#region Bounds

				/// <summary>
				/// Overridden. Returns the screen bounds of the element.
				/// </summary>
				public override System.Drawing.Rectangle Bounds
				{
					get
					{
						UIElement elem = this.UIElement;
						if ( elem != null )
						{
							Control control = elem.Control;
							if ( control != null && !control.IsDisposed && !control.Disposing )
								return control.RectangleToScreen( elem.Rect );
						}
						return Rectangle.Empty;
					}
				}

				#endregion // Bounds

				#region GetChildCount

				/// <summary>
				/// Overridden. Returns the number of children the object has.
				/// </summary>
				public override int GetChildCount()
				{
					return 0;
				}

				#endregion // GetChildCount

				#region Navigate

				/// <summary>
				/// Overridden. Navigates to a sibling, upward, downward, or in a logical order relative to this object.
				/// </summary>
				/// <param name="direction">Navigation direction.</param>
				/// <returns></returns>
				public override AccessibleObject Navigate( AccessibleNavigation direction )
				{
					return this.parent.PerformChildNavigation( this, direction );
				}

				#endregion // Navigate
			}

			#endregion // Class EditorChildAccessibleObject

			#region DropDownButtonAccessibleObject

			/// <summary>
			/// Used as an accessible object representing a drop down button.
			/// </summary>
			protected class DropDownButtonAccessibleObject : EditorChildAccessibleObject
			{
				#region Constructor

				/// <summary>
				/// Creates a new instance of <see cref="DropDownButtonAccessibleObject"/>.
				/// </summary>
				/// <param name="parent">The parent.</param>
				public DropDownButtonAccessibleObject( EmbeddableEditorAccessibleObject parent )
					: base( parent ) { }

				#endregion // Constructor

				#region Role
				/// <summary>
				/// Overridden. Returns editor's accessible role.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.ButtonDropDown;
					}
				}
				#endregion // Role

				#region State

				/// <summary>
				/// Overridden. Returns the state of the editor.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						AccessibleStates state = AccessibleStates.None;

						UIElement elem = this.UIElement;

						if ( elem == null || elem.Rect.IsEmpty )
							state |= AccessibleStates.Invisible;
						else if ( elem is ButtonUIElementBase )
						{
							ButtonUIElementBase elemButton = (ButtonUIElementBase)elem;
							if ( elemButton.IsMouseDownAndOver )
								state |= AccessibleStates.Pressed;
							else if ( elemButton.IsMouseOver )
								state |= AccessibleStates.HotTracked;
						}

						if ( elem != null && !elem.Enabled )
						{
							state |= AccessibleStates.Unavailable;
						}
						else
						{
							// Propagate the ReadOnly and Unavailable states from the parent
							AccessibleStates parentState = this.Parent.State;
							if ( ( parentState & AccessibleStates.ReadOnly ) != 0 )
								state |= AccessibleStates.ReadOnly;

							if ( ( parentState & AccessibleStates.Unavailable ) != 0 )
								state |= AccessibleStates.Unavailable;
						}

						return state;
					}
				}

				#endregion // State

				#region Name

				/// <summary>
				/// Overridden. Returns the UI element's accessible name.
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						if ( name == null )
						{
							name = this.IsDroppedDown ? SR.GetString( "AccessibleActionCloseUp" )
								: SR.GetString( "AccessibleActionDropDown" );
						}
						return name;
					}
					set
					{
						base.Name = value;
					}
				}

				#endregion // Name

				#region DefaultAction

				/// <summary>
				/// Overridden. The description of the default action for the UI element.
				/// </summary>
				public override string DefaultAction
				{
					get
					{
						return this.IsDroppedDown ? SR.GetString( "AccessibleActionCloseUp" )
							: SR.GetString( "AccessibleActionDropDown" );
					}
				}

				#endregion // DefaultAction

				#region DoDefaultAction

				/// <summary>
				/// Overridden. Performs the default action for the UI element.
				/// </summary>
				public override void DoDefaultAction()
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;

					// Enter edit mode in not already.
					if ( !parent.EnterEditMode() )
						return;

					if ( !this.IsDroppedDown )
						parent.Editor.DropDown();
					else
						parent.Editor.CloseUp();
				}

				#endregion // DoDefaultAction

				#region CanPerformDefaultAction

				/// <summary>
				/// Overridden. Indicates if the item can perform its default action.
				/// </summary>
				protected override bool CanPerformDefaultAction
				{
					get
					{
						if ( !this.InternalParent.Owner.IsEnabled( this.InternalParent.OwnerContext ) )
							return false;

						const AccessibleStates noGood = AccessibleStates.Unavailable | AccessibleStates.Invisible;

						return 0 == ( noGood & this.State );
					}
				}

				#endregion // CanPerformDefaultAction

				#region IsDroppedDown

				/// <summary>
				/// Returns true if the editor is dropped down.
				/// </summary>
				protected virtual bool IsDroppedDown
				{
					get
					{
						return this.InternalParent.IsDroppedDown( this );
					}
				}

				#endregion // IsDroppedDown
			}

			#endregion // DropDownButtonAccessibleObject

			#region InkPopupButtonAccessibleObject

			/// <summary>
			/// Used as an accessible object representing a popup button for the ink editors.
			/// </summary>
			protected class InkPopupButtonAccessibleObject : DropDownButtonAccessibleObject
			{
				#region Constructor

				/// <summary>
				/// Creates a new instance of <see cref="InkPopupButtonAccessibleObject"/>.
				/// </summary>
				/// <param name="parent">The parent.</param>
				public InkPopupButtonAccessibleObject( EmbeddableEditorAccessibleObject parent )
					: base( parent ) { }

				#endregion // Constructor

				#region IsDroppedDown

				/// <summary>
				/// Returns true if the editor is dropped down.
				/// </summary>
				protected override bool IsDroppedDown
				{
					get
					{
						EmbeddableEditorAccessibleObject parent = this.InternalParent;
						if ( parent.IsInEditMode )
						{
							IInkProvider inkProvider = this.InkProvider;
							if ( inkProvider != null && inkProvider.IsUltraPenInputPanelPoppedUp )
							{
								if ( inkProvider.CurrentEditor == parent.Editor )
									return true;
							}
						}
						return false;
					}
				}

				#endregion // IsDroppedDown

				#region InkProvider

				private IInkProvider InkProvider
				{
					get
					{
						EmbeddableEditorAccessibleObject parent = this.InternalParent;
						Control control = parent.Owner.GetControl( parent.OwnerContext );
						if ( control != null && control is IUltraControlElement )
						{
							ControlUIElementBase mainUIElement = ( (IUltraControlElement)control ).MainUIElement;
							if ( mainUIElement != null )
							{
								return mainUIElement.GetInkProvider();
							}
						}
						return null;
					}
				}

				#endregion // InkProvider

				#region Name

				/// <summary>
				/// Overridden. Returns the UI element's accessible name.
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						if ( name == null )
						{
							name = this.IsDroppedDown ? SR.GetString( "AccessibleActionInkCloseUp" ) : SR.GetString( "AccessibleActionInkDropDown" );
						}
						return name;
					}
					set
					{
						base.Name = value;
					}
				}

				#endregion // Name

				#region DefaultAction

				/// <summary>
				/// Overridden. The description of the default action for the UI element.
				/// </summary>
				public override string DefaultAction
				{
					get
					{
						return this.IsDroppedDown ? SR.GetString( "AccessibleActionInkCloseUp" ) : SR.GetString( "AccessibleActionInkDropDown" );
					}
				}

				#endregion // DefaultAction

				#region DoDefaultAction

				/// <summary>
				/// Overridden. Performs the default action for the UI element.
				/// </summary>
				public override void DoDefaultAction()
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;

					// Enter edit mode in not already.
					if ( !parent.EnterEditMode() )
						return;

					IInkProvider inkProvider = this.InkProvider;
					if ( inkProvider != null )
					{
						if ( this.IsDroppedDown )
						{
							inkProvider.CloseUltraPenInputPanel( true );
						}
						else
						{
							InkEditorPopupButtonUIElement elem = parent.GetChildUIElement( this ) as InkEditorPopupButtonUIElement;

							if ( elem != null )
							{
								inkProvider.PopupUltraPenInputPanel( elem );
							}
						}
					}
				}

				#endregion // DoDefaultAction
			}

			#endregion // InkPopupButtonAccessibleObject

			#region SpinButtonAccessibleObject

			/// <summary>
			/// Used as an accessible object representing a spin button.
			/// </summary>
			protected class SpinButtonAccessibleObject : EditorChildAccessibleObject
			{
				private SpinButtonItemAccessibleObject buttonMore;
				private SpinButtonItemAccessibleObject buttonLess;

				#region Constructor

				/// <summary>
				/// Creates a new instance of <see cref="SpinButtonAccessibleObject"/>.
				/// </summary>
				/// <param name="parent">The parent.</param>
				public SpinButtonAccessibleObject( EmbeddableEditorAccessibleObject parent )
					: base( parent ) { }

				#endregion // Constructor

				#region GetChild

				/// <summary>
				/// Returns the specified child of the UI element.
				/// </summary>
				/// <param name="index">Zero-based index of the child accessible object.</param>
				/// <returns></returns>
				public override AccessibleObject GetChild( int index )
				{
					if ( index == 0 )
						return this.MoreButton;
					if ( index == 1 )
						return this.LessButton;

					return null;
				}

				#endregion // GetChild

				#region GetChildCount

				/// <summary>
				/// Returns the number of children the object has.
				/// </summary>
				/// <returns></returns>
				public override int GetChildCount()
				{
					return 2;
				}

				#endregion // GetChildCount

				#region Role

				/// <summary>
				/// Overridden. Returns the UI element's accessible role.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.SpinButton;
					}
				}

				#endregion // Role

				#region State

				/// <summary>
				/// Returns the state of the UI element.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						AccessibleStates state = AccessibleStates.None;

						UIElement elem = this.UIElement;

						if ( elem == null || elem.Rect.IsEmpty )
							state |= AccessibleStates.Invisible;

						if ( elem != null && !elem.Enabled )
						{
							state |= AccessibleStates.Unavailable;
						}
						else
						{
							// Propagate the ReadOnly and Unavailable states from the parent
							AccessibleStates parentState = this.Parent.State;
							if ( ( parentState & AccessibleStates.ReadOnly ) != 0 )
								state |= AccessibleStates.ReadOnly;

							if ( ( parentState & AccessibleStates.Unavailable ) != 0 )
								state |= AccessibleStates.Unavailable;
						}

						return state;
					}
				}

				#endregion // State

				#region MoreButton

				private AccessibleObject MoreButton
				{
					get
					{
						if ( this.buttonMore == null )
							this.buttonMore = new SpinButtonItemAccessibleObject( this, true );

						return this.buttonMore.AccessibleObject;
					}
				}

				#endregion // MoreButton

				#region LessButton

				private AccessibleObject LessButton
				{
					get
					{
						if ( this.buttonLess == null )
							this.buttonLess = new SpinButtonItemAccessibleObject( this, false );

						return this.buttonLess.AccessibleObject;
					}
				}

				#endregion // LessButton

				#region DoDefaultAction

				/// <summary>
				/// Performs the default action for the UI element.
				/// </summary>
				/// <param name="increment">True to increment the value, false to decrement.</param>
				protected internal virtual void DoDefaultAction( bool increment ) { }

				#endregion // DoDefaultAction

				#region CanSpin

				/// <summary>
				/// Returns true if the underlying editor can be incremented/decremented.
				/// </summary>
				/// <param name="increment">True to increment the value, false to decrement.</param>
				/// <returns></returns>
				protected internal virtual bool CanSpin( bool increment )
				{
					return true;
				}

				#endregion // CanSpin

				#region GetSpinElement

				/// <summary>
				/// Returns the specified element.
				/// </summary>
				/// <param name="increment">True to return more button, false to return the less button</param>
				/// <returns></returns>
				protected internal virtual UIElement GetSpinElement( bool increment )
				{
					return null;
				}

				#endregion // GetSpinElement

				#region Class SpinButtonItemAccessibleObject

				internal class SpinButtonItemAccessibleObject : AccessibleObjectWrapper
				{
					private bool isMoreButton;
					private SpinButtonAccessibleObject parent;

					internal SpinButtonItemAccessibleObject( SpinButtonAccessibleObject parent, bool isMoreButton )
					{
						this.parent = parent;
						this.isMoreButton = isMoreButton;
					}

					protected override Control GetMarshallingControl()
					{
						return this.parent.MarshallingControl;
					}

					public override AccessibleRole Role
					{
						get
						{
							return AccessibleRole.PushButton;
						}
					}

					public override AccessibleObject Parent
					{
						get
						{
							return this.parent.AccessibleObject;
						}
					}

					public override string Name
					{
						get
						{
							string name = base.Name;
							if ( name == null )
							{
								if ( this.isMoreButton )
									name = SR.GetString( "AccessibleActionSpinIncrement" );
								else
									name = SR.GetString( "AccessibleActionSpinDecrement" );
							}
							return name;
						}
						set
						{
							base.Name = value;
						}
					}

					public override Rectangle Bounds
					{
						get
						{
							UIElement elem = this.parent.GetSpinElement( this.isMoreButton );
							if ( elem != null )
							{
								Control control = elem.Control;
								if ( control != null && !control.IsDisposed && !control.Disposing )
									return control.RectangleToScreen( elem.Rect );
							}
							return Rectangle.Empty;
						}
					}

					public override AccessibleStates State
					{
						get
						{
							AccessibleStates state = AccessibleStates.None;

							UIElement elem = this.parent.GetSpinElement( this.isMoreButton );


							if ( elem == null || elem.Rect.IsEmpty )
								state |= AccessibleStates.Invisible;

							if ( elem != null && !elem.Enabled )
							{
								state |= AccessibleStates.Unavailable;
							}
							else
							{
								if ( !this.parent.CanSpin( this.isMoreButton ) )
								{
									state |= AccessibleStates.Unavailable;
								}
								else
								{
									// Propagate the ReadOnly and Unavailable states from the parent
									AccessibleStates parentState = this.parent.State;
									if ( ( parentState & AccessibleStates.ReadOnly ) != 0 )
										state |= AccessibleStates.ReadOnly;

									if ( ( parentState & AccessibleStates.Unavailable ) != 0 )
										state |= AccessibleStates.Unavailable;
								}
							}

							return state;
						}
					}

					public override string DefaultAction
					{
						get
						{
							if ( this.isMoreButton )
								return SR.GetString( "AccessibleActionSpinIncrement" );

							return SR.GetString( "AccessibleActionSpinDecrement" );
						}
					}

					public override void DoDefaultAction()
					{
						this.parent.DoDefaultAction( this.isMoreButton );
					}

					public override AccessibleObject Navigate( AccessibleNavigation direction )
					{
						switch ( direction )
						{
							case AccessibleNavigation.Down:
							case AccessibleNavigation.Next:
								if ( this.isMoreButton )
									return this.parent.GetChild( 1 );
								return null;
							case AccessibleNavigation.Previous:
							case AccessibleNavigation.Up:
								if ( this.isMoreButton )
									return null;
								return this.parent.GetChild( 0 );
							case AccessibleNavigation.Left:
							case AccessibleNavigation.Right:
							case AccessibleNavigation.FirstChild:
							case AccessibleNavigation.LastChild:
								break;
						}
						return null;
					}

					protected override bool CanPerformDefaultAction
					{
						get
						{
							if ( !this.parent.CanSpin( this.isMoreButton ) )
								return false;

							return base.CanPerformDefaultAction;
						}
					}
				}

				#endregion // Class SpinButtonItemAccessibleObject
			}

			#endregion // SpinButtonAccessibleObject

			#region Class ValueListAccessibleObject

			/// <summary>
			/// Used as an accessible object representing a value list.
			/// </summary>
			protected class ValueListAccessibleObject : EditorChildAccessibleObject
			{
				#region Member variables

				private List<ValueListItemAccessibleObject> listItems;

				#endregion // Member variables

				#region Constructor

				/// <summary>
				/// Creates a new instance of <see cref="ValueListAccessibleObject"/>.
				/// </summary>
				/// <param name="parent">The parent.</param>
				public ValueListAccessibleObject( EmbeddableEditorAccessibleObject parent )
					: base( parent ) { }

				#endregion // Constructor

				#region Bounds

				/// <summary>
				/// Overridden. Returns the screen bounds of the element.
				/// </summary>
				public override Rectangle Bounds
				{
					get
					{
						return Rectangle.Empty;
					}
				}

				#endregion // Bounds

				#region GetChildCount

				/// <summary>
				/// Returns the number of children the UI element has.
				/// </summary>
				public override int GetChildCount()
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					IValueList list = parent.ValueList;
					return list == null ? 0 : list.ItemCount;
				}

				#endregion // GetChildCount

				#region Role

				/// <summary>
				/// Overridden. Returns the editor's accessible role.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.List;
					}
				}

				#endregion // Role

				#region GetFocused

				/// <summary>
				/// Returns the item that has the keyboard focus (if any).
				/// </summary>
				/// <returns></returns>
				public override AccessibleObject GetFocused()
				{
					return null;
				}

				#endregion // GetFocused

				#region GetSelected

				/// <summary>
				/// Overridden. Returns the current selected item.
				/// </summary>
				/// <returns></returns>
				public override AccessibleObject GetSelected()
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if ( parent != null && parent.IsInEditMode )
					{
						IValueList list = parent.ValueList;
						int index = list == null ? -1 : list.SelectedItemIndex;
						if ( list != null && index >= 0 )
						{
							return this.GetChild( index );
						}
					}
					return null;
				}

				#endregion // GetSelected

				#region GetChild

				/// <summary>
				/// Overridden. Returns the child item specified by the index.
				/// </summary>
				/// <param name="index">Zero-based index of the child accessible object.</param>
				/// <returns></returns>
				public override AccessibleObject GetChild( int index )
				{
					if ( index < 0 )
						return null;

					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if ( parent == null )
						return null;

					IValueList list = parent.ValueList;
					if ( list == null )
						return null;

					int count = list.ItemCount;
					if ( index >= count )
						return null;

					if ( this.listItems == null )
					{
						this.listItems = new List<ValueListItemAccessibleObject>( 30 );
					}
					else if ( this.listItems.Count > count )
					{
						int removeCount = this.listItems.Count - count;
						this.listItems.RemoveRange( count, removeCount );
					}

					int listCount = this.listItems.Count;
					for ( ; listCount <= index; ++listCount )
						this.listItems.Add( null );

					if ( this.listItems[index] == null )
						this.listItems[index] = new ValueListItemAccessibleObject( this, index );

					return this.listItems[index].AccessibleObject;
				}

				#endregion // GetChild

				#region Name

				/// <summary>
				/// Overridden. Name (used mainly for debugging).
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						if ( name == null )
							name = SR.GetString("AccessibleNameValueList");

						return name;
					}
					set
					{
						base.Name = value;
					}
				}

				#endregion // Name

				#region GetChildItemName

				/// <summary>
				/// Returns the name/text of a specific child item.
				/// </summary>
				/// <param name="index">Index of the child item.</param>
				/// <returns></returns>
				internal string GetChildItemName( int index )
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if ( parent == null )
						return null;

					IValueList list = parent.ValueList;
					if ( list == null )
						return null;

					if ( index >= list.ItemCount )
						return null;

					return list.GetText( index );
				}

				#endregion // GetChildItemName

				#region DoDefaultAction

				internal void DoDefaultAction( int index )
				{
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if ( parent == null || !parent.EnterEditMode() )
						return;

					IValueList list = parent.ValueList;

					if ( list == null )
						return;

					int count = list.ItemCount;

					if ( index >= count )
						return;

					list.SelectedItemIndex = index;
				}

				#endregion // DoDefaultAction

				#region Class ValueListItemAccessibleObject

				internal class ValueListItemAccessibleObject : AccessibleObjectWrapper
				{
					private ValueListAccessibleObject parent;
					private int index;

					#region Constructor

					internal ValueListItemAccessibleObject( ValueListAccessibleObject parent, int index )
					{
						this.parent = parent;
						this.index = index;
					}

					#region Index

					internal int Index
					{
						get
						{
							return this.index;
						}
					}

					#endregion // Index

					protected override Control GetMarshallingControl()
					{
						return this.parent.MarshallingControl;
					}

					public override AccessibleObject Parent
					{
						get
						{
							return this.parent.AccessibleObject;
						}
					}

					#endregion // Constructor

					public override Rectangle Bounds
					{
						get
						{
							return Rectangle.Empty;
						}
					}

					public override int GetChildCount()
					{
						return 0;
					}

					public override AccessibleRole Role
					{
						get
						{
							return AccessibleRole.ListItem;
						}
					}

					public override AccessibleStates State
					{
						get
						{
							AccessibleStates state = AccessibleStates.Invisible;
							state |= AccessibleStates.Selectable;
							state |= AccessibleStates.Focusable;

							// Determine if the item is actually selected.
							if ( this.parent.GetSelected() == this.AccessibleObject )
								state |= AccessibleStates.Selected;

							return state;
						}
					}

					public override string Name
					{
						get
						{
							string name = base.Name;
							if ( name == null )
								name = this.parent.GetChildItemName( this.index );

							return name;
						}
						set
						{
							base.Name = value;
						}
					}

					public override AccessibleObject Navigate( AccessibleNavigation direction )
					{
						switch ( direction )
						{
							case AccessibleNavigation.Up:
							case AccessibleNavigation.Down:
							case AccessibleNavigation.Left:
							case AccessibleNavigation.Right:
							case AccessibleNavigation.FirstChild:
							case AccessibleNavigation.LastChild:
								return null;
							case AccessibleNavigation.Next:
								{
									if ( this.Index == this.parent.GetChildCount() - 1 )
										return null;

									return this.Parent.GetChild( this.Index + 1 );
								}
							case AccessibleNavigation.Previous:
								{
									if ( this.Index == 0 )
										return null;

									return this.Parent.GetChild( this.Index - 1 );
								}
						}

						return base.Navigate( direction );
					}

					#region DefaultAction

					public override string DefaultAction
					{
						get
						{
							return SR.GetString( "AccessibleActionSelectValueListItem" );
						}
					}

					#endregion // DefaultAction

					#region DoDefaultAction

					public override void DoDefaultAction()
					{
						this.parent.DoDefaultAction( this.index );
					}

					#endregion // DoDefaultAction

					#region CanPerformDefaultAction

					protected override bool CanPerformDefaultAction
					{
						get
						{
							if ( !this.parent.InternalParent.CanPerformDefaultAction )
								return false;

							return base.CanPerformDefaultAction;
						}
					}

					#endregion // CanPerformDefaultAction
				}

				#endregion // Class ValueListItemAccessibleObject
			}

			#endregion // Class ValueListAccessibleObject
		}

		#endregion // Class AccessibleObject

		#region Member Variables

		private ImeMode originalImeMode = ImeMode.Inherit;
		private ImeMode resolvedImeMode = ImeMode.Inherit;
		private EmbeddableUIElementBase editModeElement = null;
		private EmbeddableUIElementBase ownerKeyEventsHookedElement = null;
		private bool editValueChanged = false;
		private bool inEditMode = false;
		private bool droppedDown = false;
		private EmbeddableEditorOwnerBase defaultOwner;

		private bool isExitingEditMode = false;
		private bool isInCloseUp = false;
		private bool isEnteringEditMode = false;

		/// <summary>
		/// The control whose pending edit mode is being canceled, if any.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public static UltraControlBase pendingCanceledEditModeControl;

		private string editorSharedObjectName;
		internal bool isInOnBeforeEnterEditMode;
		private IEditorDataFilter dataFilter;
		internal DataFilterCache dfCache;

		#region Events Members

		private EventHandler valueChangedDelegate = null;
		private CancelEventHandler beforeEnterEditModeDelegate = null;
		private EventHandler afterEnterEditModeDelegate = null;
		private BeforeExitEditModeEventHandler beforeExitEditModeDelegate = null;
		private EventHandler afterExitEditModeDelegate = null;
		private KeyEventHandler keyDownDelegate = null;
		private KeyPressEventHandler keyPressDelegate = null;
		private KeyEventHandler keyUpDelegate = null;
		private EventHandler selectedChangedDelegate = null;
		private CancelEventHandler beforeDropDownDelegate = null;
		private EventHandler afterDropDownDelegate = null;
		private EventHandler afterCloseUpDelegate = null;

		#endregion // Events Members

		#endregion // Member Variables

		#region Constuctors

		/// <summary>
		/// Creates a new instnace of <see cref="EmbeddableEditorBase"/>.
		/// </summary>
		protected EmbeddableEditorBase()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="EmbeddableEditorBase"/>.
		/// </summary>
		/// <param name="defaultOwner">The specific owner.</param>
		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
			: base()
		{
			this.defaultOwner = defaultOwner;
		}

		#endregion // Constuctors

		#region Abstract Members

		/// <summary>
		/// Abstract. Returns the text currently displayed by the editor while it is in edit mode.
		/// </summary>
		public abstract string CurrentEditText { get; }

		/// <summary>
		/// Abstract. Returns true if the editor can edit values of the specified type.
		/// </summary>
		/// <param name="type">The data type.</param>
		/// <returns></returns>
		public abstract bool CanEditType( Type type );

		/// <summary>
		/// Abstract. Returns true if the editor can display values of the specified type.
		/// </summary>
		/// <param name="type">The data type.</param>
		/// <returns></returns>
		public abstract bool CanRenderType( Type type );

		/// <summary>
		/// Abstract. Gives the editor the focus.
		/// </summary>
		/// <returns>True if the editor received the focus.</returns>
		public abstract bool Focus();

		/// <summary>
		/// Abstract. Returns the size of the editor for the information specified.
		/// </summary>
		/// <param name="sizeInfo">The information used to calculate the size.</param>
		/// <returns></returns>
		protected abstract Size GetSize( ref EditorSizeInfo sizeInfo );

		/// <summary>
		/// Abstract. Returns true if the specified key is handled by the editor rather than by the owner.
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns></returns>
		public abstract bool IsInputKey( Keys keyData );

		/// <summary>
		/// Abstract. Creates a copy of the editor using the specified default owner.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the new editor.</param>
		/// <returns></returns>
		public abstract EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner );

		#endregion // Abstract Members

		#region Properties

		#region DesignerHidden Properties

		#region CanFocus

		/// <summary>
		/// Abstract. Indicates if the editor can ever be focussable.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract bool CanFocus { get; }

		#endregion // CanFocus

		#region DefaultOwner

		/// <summary>
		/// Returns the default owner associated with the editor if there
		/// was one specified during its construction (or cloning).
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorOwnerBase DefaultOwner
		{
			get
			{
				return defaultOwner;
			}
		}

		#endregion // DefaultOwner

		#region ElementBeingEdited

		/// <summary>
		/// Returns the element being edited. This property returns 
		/// an instance of <see cref="EmbeddableUIElementBase"/> 
		/// being edited by 
		/// this editor.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get
			{
				if ( !this.IsInEditMode && !this.isExitingEditMode )
				{
					return null;
				}

				return this.editModeElement;
			}
		}

		#endregion // ElementBeingEdited

		#region Focused

		/// <summary>
		/// Abstract. Returns true if the editor has the focus.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract bool Focused { get; }

		#endregion // Focused

		#region IsDroppedDown

		/// <summary>
		/// Returns true if the editor is dropped down. This is generally used
		/// to display drop-down lists associated with the editors.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDroppedDown
		{
			get
			{
				if ( !this.droppedDown )
				{
					return false;
				}

				return this.IsInEditMode;
			}
		}

		#endregion // IsDroppedDown

		#region IsInEditMode

		/// <summary>
		/// Returns true if the editor is in edit mode.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get
			{
                if ( null == this.editModeElement || false == this.inEditMode )
					return false;

				if ( this.editModeElement.Disposed )
				{
					this.UnhookOwnersKeyEvents();
					this.editModeElement = null;
					this.inEditMode = false;
					this.editValueChanged = false;
				}

				return this.inEditMode;
			}
		}

		#endregion // IsInEditMode

		#region IsValid

		/// <summary>
		/// Returns true if the editor has a valid value.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				string errorDescription;
				return this.IsValidValue( out errorDescription );
			}
		}

		#endregion // IsValid

		#region SelectionLength

		/// <summary>
		/// Returns or sets a value indicating the number of characters selected in the editor's text.
		/// </summary>
		public int SelectionLength
		{
			get
			{
				if ( !this.SupportsSelectableText )
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_22" ) );
				}

				if ( !this.IsInEditMode && !this.IsEnteringEditMode )
				{
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_21" ) );
				}

				return this.SelectionLengthInternal;
			}
			set
			{
				this.SelectionLengthInternal = value;
			}
		}

		#endregion // SelectionLength

		#region SelectionStart

		/// <summary>
		/// Returns or sets the selection start of the edit text of the editor.
		/// </summary>
		public int SelectionStart
		{
			get
			{
				if ( !this.SupportsSelectableText )
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_22" ) );
				}

				if ( !this.IsInEditMode && !this.IsEnteringEditMode )
				{
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_23" ) );
				}
				return this.SelectionStartInternal;
			}
			set
			{
				if ( this.SelectionStart != value )
				{
					this.SelectionStartInternal = value;
				}
			}
		}

		#endregion // SelectionStart

		#region SelectedText

		/// <summary>
		/// Gets or sets the currently selected text in the editor.
		/// </summary>
		public string SelectedText
		{
			get
			{
				if ( !this.SupportsSelectableText )
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_22" ) );
				}

				if ( !this.IsInEditMode && !this.IsEnteringEditMode )
				{
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_24" ) );
				}

				return this.SelectedTextInternal;
			}
			set
			{
				if ( this.SelectedText != value )
				{
					this.SelectedTextInternal = value;
				}
			}
		}

		#endregion // SelectedText

		#region SupportsDropDown

		/// <summary>
		/// Returns true if the editor supports the use of drop-down.<br/> 
		/// <br/>
		/// Editors that return true for this property support the <see cref="DropDown"/> method, which displays the drop-down, and the <see cref="CloseUp"/> method, which closes the drop-down.<br/>
		/// <br/>
		/// Editors that return true for this member generally support also the OnBeforeDropDown event, the OnAfterDropUp event, the OnAfterCloseUp event which are fired when the editor is dropped or closed.<br/>
		/// <br/>
		/// The derived classes should implement and return the appropriate value for this flag.
		/// <br/>
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool SupportsDropDown
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsDropDown

		#region SupportsSelectableText

		/// <summary>
		/// Returns true if the editor supports the use of text selection in the editor. 
		/// </summary>
		/// <remarks>
		/// Editors that return true for this method support the <see cref="SelectionStart"/> and <see cref="SelectionLength"/> properties, as well as the <see cref="SelectAll"/> method. Setting the <see cref="SelectionStart"/> or <see cref="SelectionLength"/>, or callig <see cref="SelectAll"/> implies that the editor will give itself focus and display the selection when the editor is in edit mode.<br/>
		/// <br/>
		/// The derived classes should implement and return the appropriate value for this flag.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool SupportsSelectableText
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsSelectableText

		#region SupportsSpellChecking

		/// <summary>
		/// Returns whether the current editor inherently supports spell checking. When editor works 
		/// with the plain text, it supports spell checking but some text editors such as HTML don't.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool SupportsSpellChecking
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsSpellChecking

		#region TextLength

		/// <summary>
		/// Returns the length of the edit text of the editor.
		/// </summary>
		/// <value>The text length.</value>
		/// <exception cref="NotSupportedException">Get when the editor <see cref="SupportsSelectableText"/> is false.</exception>
		/// <exception cref="InvalidOperationException">Get if the editor is NOT in edit mode.</exception>
		public int TextLength
		{
			get
			{
				if ( !this.SupportsSelectableText )
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_22" ) );
				}

				if ( !this.IsInEditMode && !this.IsEnteringEditMode )
				{
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_25" ) );
				}

				return this.TextLengthInternal;
			}
		}

		#endregion // TextLength

		#region Value

		/// <summary>
		/// Returns or sets the current value of the editor when in edit mode.
		/// </summary>
		/// <exception cref="ArgumentException">Get or set if the editor is NOT in edit mode.</exception>
		/// <exception cref="Exception">Get or set when there is a problem in the conversion of the value from the editor to the owner or when the value does not satisfy the constraints applied to the owner.</exception>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object Value
		{
			get
			{
				if ( !this.IsInEditMode )
				{
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_15" ) );
				}

				bool convertToDataTypeSucceeded;
				string errorMsgFromDataFilter = null;
				object ownerValue = this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner,out convertToDataTypeSucceeded, 
																			this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext, out errorMsgFromDataFilter );
				if ( ! convertToDataTypeSucceeded )
					if ( errorMsgFromDataFilter == null || errorMsgFromDataFilter.Length == 0 )
						throw new Exception( SR.GetString( "LE_Exception_140" ) );
					else
						throw new Exception( errorMsgFromDataFilter );

				string errMsg;
				if ( ! this.ValueSatisfiesConstraints( ownerValue, out errMsg ) )
					throw new Exception( SR.GetString("LE_Exception_Constraints_0"));

				return ownerValue;
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		#endregion // Value

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Returns true if the editor wants to receive key events from the owner when its in edit mode. The editors that can not be focused will need to receive keyDown events and forward it to the derived class so that the editor can handle the keys.
		/// </summary>
		/// <seealso cref="EmbeddableEditorOwnerBase.LockEditorKeyEvents"/>
		protected virtual bool WantsOwnerKeyEvents
		{
			get
			{
				return !this.CanFocus;
			}
		}

		#endregion // WantsOwnerKeyEvents

		#region SupportsValueList

		/// <summary>
		/// Returns true if the editor supports the usage of combolists or a dropdown list (the <see cref="DropDown"/> method is supported).
		/// </summary>
		/// <seealso cref="SupportsDropDown"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool SupportsValueList
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsValueList

		#region SupportsAutoSizeEdit

		/// <summary>
		/// Returns true if the editor supports the auto sizing the edit box, in which case the editor that returns True should always return True even when displayed as a button. This is only used to set the widths of cells equal to the width of editor when there is only one cell in the column and it has is not active or selected.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool SupportsAutoSizeEdit
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsAutoSizeEdit

		#region EditorSharedObjectName

		/// <summary>
		/// Returns/sets a value that is to be used as a key for sharing an editor.
		/// </summary>
		public string EditorSharedObjectName
		{
			get
			{
				return this.editorSharedObjectName;
			}
			set
			{
				this.editorSharedObjectName = value;
			}
		}

		#endregion // EditorSharedObjectName

		#endregion // DesignerHidden Properties

		#region HasOwnDefaultContextMenu

		/// <summary>
		/// Returns true if the editor handles its own context menu, in which case the owning control
		/// is given an empty context menu strip while the editor is in edit mode.
		/// </summary>
		protected virtual bool HasOwnDefaultContextMenu
		{
			get
			{
				return false;
			}
		}

		#endregion // HasOwnDefaultContextMenu

		#region Selection Internal Properties

		/// <summary>
		/// Returns or sets the number of selected characters. Derived editors that support text selection override this member.
		/// </summary>
		protected virtual int SelectionLengthInternal
		{
			get
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_31" ) );

				return 0;
			}
			set
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_31" ) );
			}
		}

		/// <summary>
		/// Returns or sets the start of the selection. Derived editors that support text selection override this member.
		/// </summary>
		protected virtual int SelectionStartInternal
		{
			get
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_32" ) );

				return 0;
			}
			set
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_32" ) );
			}
		}

		/// <summary>
		/// Returns or sets the selected text. Derived editors that support text selection override this member.
		/// </summary>
		protected virtual string SelectedTextInternal
		{
			get
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_33" ) );

				return null;
			}
			set
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_33" ) );
			}
		}

		/// <summary>
		/// Returns the length of the edit text. Derived editors that support text selection override this member.
		/// </summary>
		protected virtual int TextLengthInternal
		{
			get
			{
				if ( this.SupportsSelectableText )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_34" ) );

				return 0;
			}
		}

		#endregion // Selection Internal Properties

		#region EditorBrowsable Properties

		#region IsEnteringEditMode

		/// <summary>
		/// Returns whether the control is in the process of entering edit mode.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsEnteringEditMode
		{
			get
			{
				return this.isEnteringEditMode;
			}
		}

		#endregion // IsEnteringEditMode

		#endregion // EditorBrowsable Properties

		#region Internal Properties

		#region IsExitingEditMode

		/// <summary>
		/// Returns true if the editor is exiting edit mode.
		/// </summary>
		internal bool IsExitingEditMode
		{
			get
			{
				return this.isExitingEditMode;
			}
		}

		#endregion // IsExitingEditMode

		#endregion // Internal Properties

		#endregion // Properties

		#region Methods

		#region Public Methods

		#region CloseUp

		/// <summary>
		/// Closes the drop-down associated with the editor. Does nothing if the editor doesn't support a dropdown (<see cref="SupportsDropDown"/>) or if the associated drop-down is not displayed.
		/// </summary>
		/// <seealso cref="DropDown"/>
		public void CloseUp()
		{
			if ( !this.IsDroppedDown )
			{
				return;
			}

			// Reentrancy check
			if ( this.isInCloseUp )
				return;

			try
			{
				this.isInCloseUp = true;

				this.DoCloseUp(); // Chance to prepare environment for dropdown list.

				this.droppedDown = false;
				this.OnAfterCloseUp();
			}
			finally
			{
				this.isInCloseUp = false;
			}
		}

		#endregion // CloseUp

		#region DropDown

		/// <summary>
		/// Displays a drop-down (if the editor supports it), allowing the associated <see cref="EmbeddableUIElementBase.Control"/> to set the <see cref="EmbeddableUIElementBase.ValueListResolved"/> to autogenerate a dropdown, use a designated dropdown or not perform any action.<br/>
		/// <br/>
		/// If successful, the <see cref="IsDroppedDown"/> property is set to true.<br/>
		/// <br/>
		/// Generally used in conjunction with value lists, in which case the <see cref="SupportsValueList"/> member is implemented to return true. Some editors however do not use value lists but still support a drop-down.
		/// <br/>
		/// If the derived editor supports a drop down (even if it does not use a value list), it should call the OnBeforeDropDown to allow the user to prevent the dropping of the drop-down.<br/> 
		/// <br/>
		/// The base class implementation simply sets the <see cref="IsDroppedDown"/> flag to true and does nothing.<br/>
		/// </summary>
		/// <returns>Returns false if the editor does not support a dropdown (<see cref="SupportsDropDown"/> is false) or if the editor is <b>not</b> in edit mode (<see cref="IsInEditMode"/> is false), and returns true otherwise. If the editor has <see cref="IsDroppedDown"/> is false, and does not support a dropdown (<see cref="SupportsDropDown"/> is false) then if DorpDown is called do nothing and return false. If a dropdown exists it will be dropped as long as the editor is in edit mode (<see cref="IsInEditMode"/> is true).</returns>
		public bool DropDown()
		{
			if ( !this.SupportsDropDown )
			{
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_26" ) );
			}

			if ( !this.IsInEditMode )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_141" ) );
			}

			// If the editor is dropped down, return true.
			if ( this.IsDroppedDown )
			{
				return true;
			}

			bool cancel = false;
			this.OnBeforeDropDown( ref cancel );

			if ( cancel )
			{
				return false;
			}

			// The handlers of the before drop down may have ended edit mode.
			//
			if (false == this.IsInEditMode)
				return false;

			if ( !this.DoDropDown() )
			{
				return false;
			}

			this.droppedDown = true;

			this.OnAfterDropDown();

			return true;
		}

		#endregion // DropDown

		#region EnterEditMode

		/// <summary>
		/// Causes the editor to enter edit mode using the specifies element.
		/// </summary>
		/// <param name="embeddableElement"></param>
		/// <returns></returns>
		public bool EnterEditMode( EmbeddableUIElementBase embeddableElement )
		{
			if ( embeddableElement == null )
			{
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_27" ), SR.GetString( "LE_ArgumentNullException_29" ) );
			}

			if ( embeddableElement.Editor != this )
			{
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_30" ), SR.GetString( "LE_ArgumentNullException_27" ) );
			}

			if ( !embeddableElement.Owner.IsEnabled( embeddableElement.OwnerContext ) )
			{
				return false;
			}

			//if the same owner element is being edited, simple fire the event.
			if ( this.IsInEditMode )
			{
				if ( embeddableElement == this.editModeElement )
				{
					return true;
				}
				else
				{
					this.ExitEditMode( false, false );

					if ( this.IsInEditMode )
					{
						return false;
					}
				}
			}

			bool cancel = false;

			//Set this so internal functions can work properly, for example the HtmlEditor when it
			// attempts to get the document of the control, and the WebBrowser Control which 
			// doesnt support the IsValidMethod.
			this.editModeElement = embeddableElement;
			this.editValueChanged = false;
			this.inEditMode = true;

			this.isEnteringEditMode = true;

			try
			{
				embeddableElement.OnBeforeEnterEditMode();

				cancel = !embeddableElement.Owner.OnEditorBeforeEnterEditMode( this, embeddableElement );

				if ( ! cancel )
				{
					// Private method to invoke delegate
					this.OnBeforeEnterEditMode( ref cancel );
				}
			}
			catch
			{
				this.editModeElement = null;
				this.inEditMode = false;
				throw;
			}
			finally
			{
				this.isEnteringEditMode = false;
			}

			if ( cancel )
			{
				this.editModeElement = null;
				this.inEditMode = false;
				return false;
			}

			// In the editor's OnBeforeEnterEditMode it may call ExitEditMode in which 
			// case we don't want to continue execution since it would put us back in 
			// edit mode.
			//
			if ( !this.inEditMode || this.editModeElement == null )
			{
				this.editModeElement = null;
				this.inEditMode = false;
				return false;
			}

			if ( this.WantsOwnerKeyEvents )
			{
				this.HookOwnersKeyEvents();
			}

			this.ManipulateImeMode( embeddableElement.Owner, embeddableElement.OwnerContext );

			this.OnAfterEnterEditMode();

			if ( this.SupportsSpellChecking && this.editModeElement != null )
			{
				IUltraSpellChecker checker = this.editModeElement.Owner.GetSpellChecker( this.editModeElement.OwnerContext );

				if ( checker != null )
					checker.OnEnterEditMode( this );
			}

			// An editor with its own context menu suppresses the context menu of the owning control.
			if ( this.HasOwnDefaultContextMenu )
			{
				Control c = ( this.editModeElement == null || this.editModeElement.Owner == null )
					? null : this.editModeElement.Owner.GetControl( this.editModeElement.OwnerContext );

				if ( c != null && c.ContextMenu == null && c.ContextMenuStrip == null )
					c.ContextMenuStrip = IGEmptyContextMenuStrip.Instance;
			}

			return true;
		}

		#endregion // EnterEditMode

		#region ExitEditMode

		/// <summary>
		/// Conditionally exits edit mode depending on the state of the editor.
		/// </summary>
		/// <param name="forceExit">forceExit - True, then exit edit mode and don't fire <see cref="BeforeExitEditMode"/> events. False, then exit edit mode if <see cref="BeforeExitEditMode"/> event don't cancel exit.</param>
		/// <param name="applyChanges">True if edits are are to be saved to the datasource, false otherwise.</param>
		/// <returns>Returns true if the editor exited edit mode, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method exits edit mode only if all of the following are True:
		/// <ul class="body">
		/// <li> - The editor is not currently exiting edit mode. <see cref="IsExitingEditMode"/> is false.</li>
		/// <li> - The editor is actually in edit mode. <see cref="IsInEditMode"/> is true.</li>
		/// <li> - No other owner requests that exiting edit mode is dissallowed. This occurs only when the editor decides to do so by calling the <see cref="UltraGridBase.DisableExitEditModeFlags"/> or the <see cref="UltraGridLayout.DisableExitEditModeFlags"/> or the <see cref="UltraGridColumn.DisableExitEditModeFlags"/> methods of 
		///  the corresponding owners. Passing true in the forceExit parameter or any of the owners disable all flags to disable disallow editing. <see cref="DisableExitEditModeFlags.Forbidden"/> can only be disabled by passing true to forceExit.</li>
		/// <li> - The 'BeforeExittEditMode' event does not cancel the exiting of edit mode. The event can cancel the exit when an exit edit mode is requested except when forceExit is true in which case the event is not fired at all.</li>
		/// </ul>
		/// </p>
		/// </remarks>
		/// <seealso cref="BeforeExitEditMode"/>
		/// <seealso cref="UltraGridLayout.DisableExitEditModeFlags"/>
		/// <seealso cref="UltraGridColumn.DisableExitEditModeFlags"/>
		/// <seealso cref="UltraGridBase.DisableExitEditModeFlags"/>
		/// <seealso cref="DisableExitEditModeFlags"/>
		public bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			bool returnValue;

			try
			{
				this.isExitingEditMode = true;

				Control control = null;

				if ( this.editModeElement != null && this.editModeElement.Owner != null )
				{
					control = this.editModeElement.Owner.GetControl( this.editModeElement.OwnerContext );
				}

				// When an element is not in edit mode it can't be exited from edit mode, so always return true 
				// because we want the owner to always update its visual state and plugged in editor.
				// At least remove the context menu if it was one that was put there by the editor.
				if ( ! this.IsInEditMode )
				{
					if ( control != null  && control.ContextMenuStrip is IGEmptyContextMenuStrip )
						control.ContextMenuStrip = null;

					this.UnhookOwnersKeyEvents();

					return true;
				}

				// If edit mode is pending cancellation for a different control, don't exit edit mode here.
				if ( !forceExit && pendingCanceledEditModeControl != null )
				{
					EmbeddableUIElementBase elem = this.ElementBeingEdited;
					if ( elem != null )
					{
						Control control1 = elem.Owner.GetControl( elem.OwnerContext );
						if ( pendingCanceledEditModeControl != control1 )
						{
							// At least remove the context menu if it was one that was put there by the editor.
							if ( control != null && control.ContextMenuStrip is IGEmptyContextMenuStrip )
								control.ContextMenuStrip = null;

							return true;
						}
					}
				}

				if ( this.SupportsSpellChecking )
				{
					EmbeddableUIElementBase elem = this.ElementBeingEdited;
					if ( elem != null )
					{
						IUltraSpellChecker checker = elem.Owner.GetSpellChecker( elem.OwnerContext );
						if ( checker != null )
							checker.OnExitEditMode( this, forceExit, applyChanges );
					}
				}

				bool cancel = false;

				this.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

				if ( cancel )
				{
					return false;
				}

				pendingCanceledEditModeControl = null;

				this.inEditMode = false;

				this.UnhookOwnersKeyEvents();

				EmbeddableUIElementBase elemBeingEdited = this.ElementBeingEdited;
				if ( elemBeingEdited != null )
				{
					// If we are exiting edit mode and the embeddable element had the mouse captured, then
					// terminate the capture.
					//
					ControlUIElementBase ctrlElem = elemBeingEdited.ControlElement;

					if ( ctrlElem != null &&
						null != ctrlElem.ElementWithMouseCapture &&
						ctrlElem.ElementWithMouseCapture.HasAncestor( elemBeingEdited ) )
					{
						ctrlElem.TerminateCaptureInternal( true );
					}

					this.RestoreImeMode( elemBeingEdited.Owner, elemBeingEdited.OwnerContext );
				}

				if ( control != null && control.ContextMenuStrip is IGEmptyContextMenuStrip )
					control.ContextMenuStrip = null;

				this.OnAfterExitEditMode();

				this.editModeElement = null;

				// Reset the changed flag.
				this.editValueChanged = false;

				returnValue = true;

			}
			finally
			{
				this.isExitingEditMode = false;
			}
			return returnValue;
		}

		#endregion // ExitEditMode

		#region GetDropDownState

		/// <summary>
		/// Returns true if the editor is in edit mode and the associated drop-down is displayed. 
		/// </summary>
		/// <seealso cref="SupportsDropDown"/>
		/// <param name="embeddableElement">The <see cref="EmbeddableUIElementBase"/> being edited. If the editor is not in edit mode this will be null.</param>
		/// <returns>True if the editor is in edit mode and the associated drop-down is displayed, false otherwise.</returns>
		public bool GetDropDownState( out EmbeddableUIElementBase embeddableElement )
		{
			embeddableElement = this.ElementBeingEdited;

			return this.IsDroppedDown;
		}

		#endregion // GetDropDownState

		#region GetEmbeddableElement

		/// <summary>
		/// Returns a new <see cref="EmbeddableUIElementBase"/> for this editor that includes the edit elements and reserves space for them, without outer borders.
		/// </summary>
		/// <param name="parentElement">The <see cref="UIElement"/> associated with the owner for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information.</param>
		/// <param name="previousElement">A previously existing element that can be reused for performance reasons, or null if a new element needs to be created.</param>
		/// <returns></returns>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, true, true, false, false, previousElement );
		}

		/// <summary>
		/// Returns a new <see cref="EmbeddableUIElementBase"/> for this editor that is not used for a tooltip.
		/// </summary>
		/// <param name="parentElement">The <see cref="UIElement"/> associated with the owner for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information.</param>
		/// <param name="includeEditElements">True if the caller wants an element that fully represents an element being in Edit mode.</param>
		/// <param name="reserveSpaceForEditElements">True if the caller wants an element that has the exact size of an element being in Edit mode.</param>
		/// <param name="drawOuterBorders">Determines if the borders of the element is drawn or not.</param>
		/// <param name="previousElement">A previously existing element that can be reused for performance reasons, or null if a new element needs to be created.</param>
		/// <returns></returns>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement );
		}

		/// <summary>
		/// Returns a new <see cref="EmbeddableUIElementBase"/> for this editor, and adding it to the parent's specified collection. The dimensions of the <see cref="EmbeddableUIElementBase"/> are based on the value of the editor, and if possible its formatting, and it embeds and positions other <see cref="EmbeddableUIElementBase"/>'s in a manner appropriate for a particular editor/editor context. 
		/// <br/>This information is used to determine the location of the <see cref="EmbeddableUIElementBase"/> being returned, and if possible, where other <see cref="EmbeddableUIElementBase"/>'s of the editor are to be drawn. 
		/// <br/>Queries a given owner for the <see cref="EmbeddableEditorBase"/> it supports, and all of the individual parameters associated with the editor and the owner.
		/// <br/>The editor is expected to add a subclass of the <see cref="EmbeddableUIElementBase"/> to the parent in the <see cref="UIElement.ChildElements"/> collection.
		/// </summary>
		/// <param name="parentElement">The <see cref="UIElement"/> associated with the owner for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information. For a <see cref="UltraGridCell"/> type owner, this would be the cell. For a <see cref="UltraGridColumn"/> type owner, this would be the <see cref="UltraGridColumn"/>.</param>
		/// <param name="includeEditElements">True if the caller wants an element that fully represents an element being in Edit mode, including button, spin increment/decrement areas, calendars, drop-downs or other visually element. If False is specified, then the element should draw the element text just usign text fonts, and its borders.</param>
		/// <param name="reserveSpaceForEditElements">True if the caller wants an element that has the exact size of an element being in Edit mode, including button, spin increment/decrement areas, calendars, drop-downs or other visually element. If False is specified, then the element will not be placed within client areas reserved for buttons and other edit spaces, the caller will reserve those areas for it during Draw. If this is True, then the area for such buttons and edit controls will be reserved by the caller and passed in as a DrawParam.</param>
		/// <param name="drawOuterBorders">Determines if the borders of the element is drawn or not.</param>
		/// <param name="isToolTip">True if we are resolving the subelement for a cell or row tooltip.</param>
		/// <param name="previousElement">A previously existing element that can be reused for performance reasons, or null if a new element needs to be created.</param>
		/// <returns>The UI bounding box <see cref="Rectangle"/> appropriate for the <see cref="EmbeddableEditorBase"/>.</returns>
		/// <remarks>
		/// <p class="body">
		/// Editors that have multiple states, such as a drop-down buttons, spin buttons, displayed ink buttons or numeric editors should pass in true for the includeEditElements parameter. Currency and percent symbols, while 'element'-like in nature, generally should not be drawn when includeEditElements is False, since the editor really doesn't look like it's in edit mode yet.
		/// </p> 
		/// <p class="body">
		/// Since the caller knows more about the surrounding UI, such as columns and rows, and board sizes, bold fonts, etc, the caller may decide to reserve more space for the edit elements. It will then reserve the same amount of space for all edit elements (increment, drop-down button, etc), vertically centering them, and horizontally right aligning them within the reserved space. It will be those size that will be passed to the <see cref="DrawEditorWithBorders"/>call, so the edit will draw in the correct place. If the entire <see cref="EmbeddableUIElementBase"/> is not cached, all memebrs of the <see cref="EmbeddableUIElementBase"/> tree edit elements area calculated on the fly based on the current size of those element, for example the height of a spin edit button is based on the midpoint of the value height, where the width of the button area is based on the height.
		/// </p>
		/// </remarks>
		/// <seealso cref="DrawEditorWithBorders"/>
		/// <seealso cref="EditorButton"/>
		/// <seealso cref="EditorButtonSetUIElement"/>
		/// <seealso cref="EditorWithMask"/>
		/// <seealso cref="EditorWithText"/>
		/// <seealso cref="EmbeddableCheckEditorElement"/>
		/// <seealso cref="EmbeddableDropDownEditorElement"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="EmbeddableEditorButtonUIElement"/>
		/// <seealso cref="EmbeddableEditorTextUIElement"/>
		/// <seealso cref="EmbeddableLargeEditAreaElement"/>
		/// <seealso cref="EmbeddableMaskEditorElement"/>
		/// <seealso cref="EmbeddableNumericEditorElement"/>
		/// <seealso cref="EmbeddablePasswordEditorElement"/>
		/// <seealso cref="EmbeddableSimpleTextElement"/>
		/// <seealso cref="EmbeddableSpinEditorElement"/>
		/// <seealso cref="EmbeddableTextValueEditorElement"/>
		public abstract EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement );

		/// <summary>
		/// Returns the type of the <see cref="EmbeddableUIElementBase"/> created by <see cref="GetEmbeddableElement"/>.
		/// </summary>
		/// <returns></returns>
		public abstract Type GetEmbeddableElementType();

		#endregion // GetEmbeddableElement

		#region GetEditStatus

		/// <summary>
		/// Returns true if the editor is in edit mode and has be modified since.
		/// </summary>
		/// <param name="embeddableElement">The <see cref="EmbeddableUIElementBase"/> being edited. If the editor is not in edit mode this will return null.</param>
		/// <param name="changed">True if the editor is in edit mode and the value of the editor has changed since it entered edit mode, false if the editor is not in edit mode or has not changed. This flag is not reset ny calling <see cref="Value"/> or refreshing the editor so the user can query the value and still know that it has changed.</param>
		/// <returns>True if the editor is in edit mode and the value of the editor has changed since it entered edit mode, false otherwise. If the editor is not in edit mode, false will be returned.</returns>
		public bool GetEditStatus( out EmbeddableUIElementBase embeddableElement, out bool changed )
		{
			if ( this.IsInEditMode )
			{
				embeddableElement = this.editModeElement;
				changed = this.editValueChanged;
				return true;
			}

			embeddableElement = null;
			changed = false;
			return false;
		}

		#endregion // GetEditStatus

		#region GetSize

		internal Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext,
			bool valueOnly, bool full, bool borders, int maxTextWidth, bool isTooltip )
		{
			EmbeddableEditorBase.EditorSizeInfo sizeInfo = new EmbeddableEditorBase.EditorSizeInfo( owner, ownerContext, valueOnly, full, borders, isTooltip );
			sizeInfo.MaxTextWidth = maxTextWidth;
			return this.GetSize( ref sizeInfo );
		}

		/// <summary>
		/// Returns the size of the <see cref="EmbeddableEditorBase"/> in pixels. This information is used to automatically size columns or rows that are autoresizeable.
		/// </summary>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information. For a <see cref="UltraGridCell"/> type owner, this would be the cell. For a <see cref="UltraGridColumn"/> type owner, this would be the <see cref="UltraGridColumn"/>.</param>
		/// <param name="valueOnly">True if the caller wants only the dimensions of the value display area, false if the caller wants the dimensions of the entire element. This  important since sometimes the caller may want to get the size of the entire element, but still setup edit areas with extra room for buttons. If this parameter is false, the owner only needs to reserve extra area for buttons, and should not include them in the dimensions returned by GetSize.</param>
		/// <param name="full">True if the caller wants GetSize to return the size of an element being in Edit mode. If False is specified, then the element will return the size of the element when in text mode.</param>
		/// <param name="borders">True if the caller wants GetSize to return the size including the borders of the element. If False is specified, then the element will not be placed within the client area of the parent.</param>
		/// <returns>The size, in the coordinates of the parent, of the <see cref="EmbeddableEditorBase"/> for the given parameters.</returns>
		public Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders )
		{
			EmbeddableEditorBase.EditorSizeInfo sizeInfo = new EmbeddableEditorBase.EditorSizeInfo( owner, ownerContext, valueOnly, full, borders, false );
			return this.GetSize( ref sizeInfo );
		}

		/// <summary>
		/// Returns the size of the <see cref="EmbeddableEditorBase"/> in pixels. This information is used to automatically size columns or rows that are autoresizeable.
		/// </summary>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information. For a <see cref="UltraGridCell"/> type owner, this would be the cell. For a <see cref="UltraGridColumn"/> type owner, this would be the <see cref="UltraGridColumn"/>.</param>
		/// <param name="valueOnly">True if the caller wants only the dimensions of the value display area, false if the caller wants the dimensions of the entire element. This  important since sometimes the caller may want to get the size of the entire element, but still setup edit areas with extra room for buttons. If this parameter is false, the owner only needs to reserve extra area for buttons, and should not include them in the dimensions returned by GetSize.</param>
		/// <param name="full">True if the caller wants GetSize to return the size of an element being in Edit mode. If False is specified, then the element will return the size of the element when in text mode.</param>
		/// <param name="borders">True if the caller wants GetSize to return the size including the borders of the element. If False is specified, then the element will not be placed within the client area of the parent.</param>
		/// <param name="maxTextWidth">The maximum width available for the text.</param>
		/// <returns>The size, in the coordinates of the parent, of the <see cref="EmbeddableEditorBase"/> for the given parameters.</returns>
		public Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth )
		{
			EmbeddableEditorBase.EditorSizeInfo sizeInfo = new EmbeddableEditorBase.EditorSizeInfo( owner, ownerContext, valueOnly, full, borders, false );
			sizeInfo.MaxTextWidth = maxTextWidth;
			return this.GetSize( ref sizeInfo );
		}

		/// <summary>
		/// Returns the size of the <see cref="EmbeddableEditorBase"/> in pixels. This information is used to automatically size columns or rows that are autoresizeable.
		/// </summary>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> for the <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="ownerContext">The context of the owner that requests the information. For a <see cref="UltraGridCell"/> type owner, this would be the cell. For a <see cref="UltraGridColumn"/> type owner, this would be the <see cref="UltraGridColumn"/>.</param>
		/// <param name="valueOnly">True if the caller wants only the dimensions of the value display area, false if the caller wants the dimensions of the entire element. This  important since sometimes the caller may want to get the size of the entire element, but still setup edit areas with extra room for buttons. If this parameter is false, the owner only needs to reserve extra area for buttons, and should not include them in the dimensions returned by GetSize.</param>
		/// <param name="full">True if the caller wants GetSize to return the size of an element being in Edit mode. If False is specified, then the element will return the size of the element when in text mode.</param>
		/// <param name="borders">True if the caller wants GetSize to return the size including the borders of the element. If False is specified, then the element will not be placed within the client area of the parent.</param>
		/// <param name="maxTextWidth">The maximum width available for the text.</param>
		/// <param name="height">The maximum available height.</param>
		/// <returns>The size, in the coordinates of the parent, of the <see cref="EmbeddableEditorBase"/> for the given parameters.</returns>
		public Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth, int height )
		{
			EmbeddableEditorBase.EditorSizeInfo sizeInfo = new EmbeddableEditorBase.EditorSizeInfo( owner, ownerContext, valueOnly, full, borders, false );
			sizeInfo.MaxTextWidth = maxTextWidth;
			sizeInfo.MaxHeight = height;
			return this.GetSize( ref sizeInfo );
		}

		/// <summary>
		/// Returns the <see cref="EmbeddableEditorBase"/> used to calculate spell check options when grid spell checking is enabled (<see cref="UltraGridOverride.EnableGridSpellChecking"/>). Returns null unless overridden by a derived class.
		/// </summary>
		/// <returns></returns>
		public virtual object GetSpellCheckTarget()
		{
			return null;
		}

		#endregion // GetSize

		#region DataValueToText

		/// <summary>
		/// Converts a UI value (from the Text property of a data-bound editor) to a string using the owner and the owner context to retrieve formatting information. The return value is the newly constructed instance. If the instance can't be converted for whatever reason, such as incompatible Data Type or indeterminate formatting information, it will return null from this method.
		/// </summary>
		/// <param name="valueToConvert">The string value to convert.</param>
		/// <param name="owner">The owner the editor to use to get the target data type, format string and null text value.</param>
		/// <param name="ownerContext">The context to use, in conjunction with the owner, to retrieve formatting information.</param>
		/// <returns>string value expaned from the editor's value.</returns>
		public virtual string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.DataValueToText( valueToConvert, owner, ownerContext, true );
		}

		/// <summary>
		/// Converts a UI value (from the Text property of a data-bound editor) to a string using the owner and the owner context to retrieve formatting information with an  explicit indication of whether to use the owner's format string. The return value is the newly constructed instance.
		/// If the instance can't be converted for whatever reason, such as incompatible Data Type or indeterminate formatting information, it will return null from this method.
		/// </summary>
		/// <param name="valueToConvert">The string value to convert.</param>
		/// <param name="owner">The owner the editor to use to get the target data type, format string and null text value.</param>
		/// <param name="ownerContext">The context to use, in conjunction with the owner, to retrieve formatting information.</param>
		/// <param name="applyFormatString">If this value is true, then the value's formatstring will be consulted, otherwise it will not be used.</param>
		/// <returns>string value expaned from the editor's value.</returns>
		public virtual string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
		{
			string formattedValueString = null;
			Type destType = owner.GetDataType( ownerContext );
			IFormatProvider formatProvider = null;
			string formatString = null;
			owner.GetFormatInfo( ownerContext, out formatString, out formatProvider );

			if ( !applyFormatString )
				formatString = null;

			// if it's a null value then we should attempt to get the null text.
			if ( valueToConvert == null || valueToConvert is DBNull )
			{
				EmbeddableUIElementBase elementInEditMode = this.ElementBeingEdited;
				bool isInEditMode = elementInEditMode != null && elementInEditMode.Owner == owner && elementInEditMode.OwnerContext == ownerContext;

				formattedValueString = String.Empty;

				// attempt to get the nulltext property - when in edit mode, we don't
				// want to show the nulltext but allow the user to enter a value
				if ( isInEditMode || !owner.GetNullText( ownerContext, out formattedValueString ) )
				{
					formattedValueString = String.Empty;
				}
			}
			else if ( destType != null )
			{
				if ( valueToConvert is String )
					formattedValueString = valueToConvert as String;

				if ( formattedValueString == null && ValueConstraint.UseTypeConverterToConvertValue )
				{
					try
					{
						// first try our own utility module to convert the value to a string
						// since it applies custom formats to the numeric types
						formattedValueString = Utilities.ToString( valueToConvert, formatString, formatProvider, true );
					}
					catch ( Exception )
					{
					}

					if ( formattedValueString == null )
					{
						// try the type converter
						bool inEmbeddableMode;
						TypeConverter tc = owner.GetTypeConverter( ownerContext, out inEmbeddableMode );

						if ( tc != null )
						{
							try
							{
								formattedValueString = ( string ) tc.ConvertTo( null, formatProvider as CultureInfo, valueToConvert, typeof( string ) );
							}
							catch
							{
								// continue with the other means of converting to a string
							}
						}
					}
				}
				// If the format provider implements ICustomFormatter, apply it.
				else if ( formattedValueString == null && formatProvider != null )
				{
					ICustomFormatter customFormatter = formatProvider.GetFormat( typeof( ICustomFormatter ) ) as ICustomFormatter;

					if ( customFormatter != null )
					{
						formattedValueString = customFormatter.Format( formatString, valueToConvert, formatProvider );
					}
				}

				if ( formattedValueString == null && typeof( Enum ).IsAssignableFrom( destType ) )
				{
					// Use the Enum.GetName method to get the name of the defined enum constant.
					//
					try
					{
						if ( Enum.IsDefined( destType, valueToConvert ) )
							formattedValueString = Enum.GetName( destType, valueToConvert );
					}
					catch ( Exception )
					{
					}
				}


				if ( formattedValueString == null && valueToConvert is IFormattable )
				{
					try
					{
						formattedValueString = ( ( IFormattable ) valueToConvert ).ToString( formatString, formatProvider );
					}
					catch ( Exception )
					{
						// ignore errors and proceed
					}
				}
				if ( valueToConvert is IConvertible )
				{
					if ( formattedValueString == null )
					{
						try
						{
							// this is the next chance to convert a value
							object obj = Convert.ChangeType( valueToConvert, typeof( string ), formatProvider );
							if ( obj != null )
								formattedValueString = obj.ToString();
						}
						catch ( Exception )
						{
						}
					}

					if ( formattedValueString == null )
					{
						try
						{
							object obj = Convert.ChangeType( valueToConvert, typeof( string ) );
							if ( obj != null )
								formattedValueString = obj.ToString();
						}
						catch ( Exception )
						{
						}
					}
				}
			}


			// let the derived editors supply the conversion
			if ( formattedValueString == null )
				return this.ValueToString( valueToConvert );

			return formattedValueString;
		}

		/// <summary>
		/// Returns the editor representation in string for the specified value. Overridden by a derived class 
		/// to provide a custom conversion logic.
		/// </summary>
		/// <param name="value">Value to convert to a string.</param>
		/// <returns></returns>
		protected internal virtual string ValueToString( object value )
		{
			return null == value ? null : value.ToString( );
		}

		/// <summary>
		/// Converts a string value (from the Text property of a data-bound editor) to an instance of conversionType using the owner and the owner context to retrieve formatting information. The return value is the newly constructed instance.
		/// </summary>
		/// <param name="valueToConvert">The string value to convert.</param>
		/// <param name="convertToType">The destination data type (specified in the <see cref="EmbeddableEditorOwnerBase.GetDataType"/> method).</param>
		/// <param name="owner">The owner of the editor to get format information from (using the ownerContext parameter.</param>
		/// <param name="ownerContext">The context to use, in conjunction with the owner, to retrieve formatting information.</param>
		/// <returns>An instance of convertType after conversion. This method never throws an exception.</returns>
		/// <remarks>
		/// The return value is a newly constructed instance if the types are incompatible or the value can't be parsed into the defined type  and formatting information.
		/// If the value is null or DBNull and the owner returns true in the <see cref="EmbeddableEditorOwnerBase.AllowNullText(Object)"/> method, the string returned by the <see cref="EmbeddableEditorOwnerBase.GetNullText"/> will be used to update the underlying datasource.
		/// </remarks>
		public object ValueToDataValue( object valueToConvert, Type convertToType, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IFormatProvider fmtProvider = null;
			string fmtString = null;

			// get the format information from the owner
			owner.GetFormatInfo( ownerContext, out fmtString, out fmtProvider );
			ValueConstraint.TypeConverterInfo typeConverterInfo = null;

			if ( ValueConstraint.UseTypeConverterToConvertValue )
			{
				bool useEmbeddableEditorTypeConverter;
				TypeConverter typeConverter = owner.GetTypeConverter( ownerContext, out useEmbeddableEditorTypeConverter );

				if ( typeConverter != null && valueToConvert != null && DBNull.Value != valueToConvert )
				{
					Type currentType = valueToConvert.GetType( );

					// If the property associated with this column is associated with an editor, use
					// the converted for converting from the current type to the type of data.
					//
					typeConverterInfo = useEmbeddableEditorTypeConverter ? null : ValueConstraint.GetTypeConverterInfo( currentType, convertToType );

					Type dataType = owner.GetDataType( ownerContext );

					// User is explicitly converting to type
					if ( typeConverterInfo != null && dataType == convertToType )
					{
						typeConverterInfo.convertFromTypeConverter = typeConverter;
						typeConverterInfo.useConvertFromTypeConverterFirst = true;
					}

					// User is explicitly converting from type
					if ( typeConverterInfo != null && dataType == currentType )
					{
						typeConverterInfo.convertToTypeConverter = typeConverter;
						typeConverterInfo.useConvertFromTypeConverterFirst = false;
					}
				}
			}

			return ValueConstraint.ValueToDataValue( valueToConvert, convertToType, fmtProvider, fmtString, typeConverterInfo );
		}

		/// <summary>
		/// Converts a string value (from the Text property of a data-bound editor) to an instance of conversionType using the owner and the owner context to retrieve formatting information. The return value is the newly constructed instance.
		/// </summary>
		/// <param name="valueToConvert">The string value to convert.</param>
		/// <param name="elementBeingEdited">The ui element associated with the editor.</param>
		/// <returns>An instance of convertType after conversion. This method never throws an exception.</returns>
		/// <remarks>
		/// The return value is a newly constructed instance if the types are incompatible or the value can't be parsed into the defined type  and formatting information.
		/// If the value is null or DBNull and the owner returns true in the <see cref="EmbeddableEditorOwnerBase.AllowNullText(Object)"/> method, the string returned by the <see cref="EmbeddableEditorOwnerBase.GetNullText"/> will be used to update the underlying datasource.
		/// </remarks>
		public object ValueToDataValue( object valueToConvert, EmbeddableUIElementBase elementBeingEdited )
		{
			return this.ValueToDataValue( valueToConvert, elementBeingEdited.Owner.GetDataType( elementBeingEdited.OwnerContext ),
				elementBeingEdited.Owner, elementBeingEdited.OwnerContext );
		}

		/// <summary>
		/// Converts the current edited value to an instance of dataType using the owner and the owner context to retrieve formatting information. The return value is the newly constructed instance.
		/// </summary>
		/// <param name="valueToConvert">The string value to convert.</param>
		/// <param name="owner">The owner of the editor to get format information from (using the ownerContext parameter <see cref="EmbeddableEditorOwnerBase.GetFormatInfo"/>). The non-Ownerless owners such as <see cref="UltraGridColumn"/> will call this method when requesting the element for a cell so that the grid can determine how to format the value.</param>
		/// <param name="ownerContext">The context to use, in conjunction with the owner, to retrieve formatting information.</param>
		/// <returns>An instance of convertType after conversion. This method never throws an exception.</returns>
		/// <remarks>
		/// The return value is a newly constructed instance if the types are incompatible or the value can't be parsed into the defined type  and formatting information.
		/// If the value is null or DBNull and the owner returns true in the <see cref="EmbeddableEditorOwnerBase.AllowNullText(Object)"/> method, the string returned by the <see cref="EmbeddableEditorOwnerBase.GetNullText"/> will be used to update the underlying datasource.
		/// </remarks>
		public object ValueToDataValue( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			Type dataType = owner.GetDataType( ownerContext );
			return this.ValueToDataValue( valueToConvert, dataType, owner, ownerContext );
		}

		#endregion // DataValueToText

		#region ComparesByValue

		/// <summary>
		/// Returns true if the editor must compare editors by value which is determined by the <see cref="Value"/>. Editors that return false are compared by reference for equality.
		/// </summary>
		/// <param name="owner">The owner the editor to use to get the target data type.</param>
		/// <param name="ownerContext">The owner context to use, in conjunction with the owner, to retrieve the target data type.</param>
		/// <returns>True if the editor should compare values as opposed to only comparing the reference for equality. </returns>
		public virtual bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return true;
		}

		#endregion // ComparesByValue

		#region ApplyValueAppearance

		/// <summary>
		/// Called by an owner to allow the editor to adjust the appearance of the value based on its state (such as 'Bad').
		/// </summary>
		/// <param name="appData">The appearance information to be merged.</param>
		/// <param name="resolveFlags">Flag indicating which property is to be merged.</param>
		/// <param name="dataVal">Return true to merge the changes with the passed data.</param>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Owner context</param>
		public virtual void ApplyValueAppearance( ref AppearanceData appData, ref AppearancePropFlags resolveFlags, object dataVal, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
		}

		#endregion // ResolveValueAppearance

		#region CreateAccessibilityInstance

		/// <summary>
		/// Overridable. Returns an <see cref="AccessibleObject"/> instance used for accessibility purposes.
		/// </summary>
		/// <param name="parent">Parent of the accessible object.</param>
		/// <param name="owner">Owner of the embeddable editor.</param>
		/// <param name="ownerContext">Context object of the embeddable editor.</param>
		/// <returns></returns>
		public virtual AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return null;
		}

		#endregion // CreateAccessibilityInstance

		#region ResolveShowInkButton

		/// <summary>
		/// Internal.  For 2.2 we don't want to have to add a property to the interface
		/// and so this method was added so the caller could determine whether or not the
		/// ink button will be shown since it will be shown by the editor's element when
		/// the binary value or image type field is bound to the editor.
		/// </summary>
		/// <param name="inkProvider"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool ResolveShowInkButton( IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return false;
		}

		#endregion // ResolveShowInkButton

		#region IsValidValue

		/// <summary>
		/// Returns true if the editor has a valid value.
		/// </summary>
		/// <exception cref="ArgumentException">Get if the editor is NOT in edit mode.</exception>
		public virtual bool IsValidValue( out string errorMessage )
		{
			if ( ! this.IsInEditMode )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_14" ) );

			bool isValidConversion;
			this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner,
													out isValidConversion,
													this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext,
													out errorMessage );

			return isValidConversion;
		}

		#endregion // IsValidValue

		#region SelectAll

		/// <summary>
		/// Scrolls to the beginning of the editor's text and selects all the text. Throws a <see cref="NotSupportedException"/> if the 
		/// editor does no support text selection, which is determined by the <see cref="SupportsSelectableText"/> member.
		/// </summary>
		/// <exception cref="NotSupportedException">Throw if the editor does no support text selection, which is determined by the <see cref="SupportsSelectableText"/> member.</exception>
		public virtual void SelectAll()
		{
			this.SelectionStart = 0;
			this.SelectionLength = this.TextLength;
		}

		#endregion // SelectAll

		#endregion // Public Methods		

		#region Protected Methods

		#region DoDropDown

		/// <summary>
		/// Displays any associated drop-down list or popups if the editor supports them (<see cref="SupportsDropDown"/>). Returns true if the drop-down is successfully displayed. The editor does nothing if it does not support a drop-down (returns false in <see cref="SupportsDropDown"/>).<br/>
		/// <br/>
		/// The base class implementation does nothing.<br/>
		/// </summary>
		/// <returns>The base class implementation simply returns false.</returns>
		/// <seealso cref="UltraControlBase.DrawDropDownElement"/>
		/// <seealso cref="UltraControlBase.DrawPopup"/>
		/// <seealso cref="ValueList"/>
		protected virtual bool DoDropDown()
		{
			return false;
		}

		#endregion // DoDropDown

		#region DoCloseUp

		/// <summary>
		/// This method is called from the <see cref="CloseUp"/> method to get a chance to prepare environment to close the drop down.
		/// </summary>
		protected virtual void DoCloseUp()
		{
		}

		#endregion // DoCloseUp

		#region GetInkProvider

		/// <summary>
		/// Returns an <see cref="IInkProvider"/> for the specified owner and context.
		/// </summary>
		protected IInkProvider GetInkProvider( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IInkProvider inkProvider = null;
			Control control = owner.GetControl( ownerContext );
			IUltraControlElement ctrl = control as IUltraControlElement;

			if ( ctrl != null )
			{
				inkProvider = ctrl.MainUIElement.GetInkProvider();
			}
			else
			{
				inkProvider = InkProviderManager.GetInkProvider( control );
			}

			return inkProvider;
		}

		#endregion // GetInkProvider

		#region HookOwnersKeyEvents

		/// <summary>
		/// Hooks the owner's KeyDown up to this editor so it can provide editing functionality when no <see cref="Control"/> has focus.
		/// </summary>
		protected void HookOwnersKeyEvents()
		{
			if ( !this.IsInEditMode )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_35" ) );
			}

			if ( this.editModeElement != this.ownerKeyEventsHookedElement )
			{
				this.UnhookOwnersKeyEvents();

				this.ownerKeyEventsHookedElement = this.ElementBeingEdited;
				this.ownerKeyEventsHookedElement.Owner.KeyDown += new KeyEventHandler( this.ProcessOwnerKeyDown );
				this.ownerKeyEventsHookedElement.Owner.KeyPress += new KeyPressEventHandler( this.ProcessOwnerKeyPress );
				this.ownerKeyEventsHookedElement.Owner.KeyUp += new KeyEventHandler( this.ProcessOwnerKeyUp );
			}
		}

		#endregion // HookOwnersKeyEvents

		#region OnAfterDropDown

		/// <summary>
		/// Called when the editor's associated drop-down (if it has one) has been displayed and the <see cref="IsDroppedDown"/> flag has been set, to allow Drop-Downs and other 'ignorable' UI elements, such as command buttons to be displayed.
		/// </summary>
		protected virtual void OnAfterDropDown()
		{
			if ( this.afterDropDownDelegate != null )
				this.afterDropDownDelegate( this, new EventArgs() );
		}

		#endregion // OnAfterDropDown

		#region OnAfterCloseUp

		/// <summary>
		/// Called when the editor's associated drop-down is closed up(even if it was aborted). Allows the environment to be restored to the state before <see cref="DropDown"/>.
		/// Note, this method gets called no matter what UI is used to implement the drop-down. If the drop-down list was an actual form or a toolbar drop-down menu window, 
		/// this will get called (same with the web). 
		/// </summary>
		protected virtual void OnAfterCloseUp()
		{
			if ( this.afterCloseUpDelegate != null )
				this.afterCloseUpDelegate( this, new EventArgs() );
		}

		#endregion // OnAfterCloseUp

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called when the editor has entered edit mode and the internal state variables and helper objects have been initialized.
		/// </summary>
		/// <remarks>
		/// Editors use the OnAfterEnterEditMode method to clone their own value instances as necessary, hook owner event handlers, and prepare the environment for 'InEditMode'.
		/// </remarks>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>       
		protected virtual void OnAfterEnterEditMode()
		{
			// When entering into edit mode, elements take mouse capture. In order
			// to continue editing something, we need to get rid of the mouse capture.
			//
			EmbeddableUIElementBase elemBeingEdited = this.ElementBeingEdited;

			if ( null != elemBeingEdited )
			{
				ControlUIElementBase ctrlElem = elemBeingEdited.ControlElement;

				if ( ctrlElem != null )
					ctrlElem.TerminateCapture();
			}

			if ( this.afterEnterEditModeDelegate != null )
				this.afterEnterEditModeDelegate( this, new EventArgs() );
		}

		#endregion // OnAfterEnterEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// Called when the editor has exited edit mode.
		/// </summary>
		/// <remarks>
		/// Editors use the OnAfterExitEditMode method to clean up the state they prepared for edit mode.
		/// </remarks>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		protected virtual void OnAfterExitEditMode()
		{
			// Start with a new DataFilterCache when a DataFilter is set.
			if ( this.DataFilter != null )
				this.dfCache = new DataFilterCache();

			if ( this.afterExitEditModeDelegate != null )
				this.afterExitEditModeDelegate( this, new EventArgs() );
		}

		#endregion // OnAfterExitEditMode

		#region OnBeforeDropDown

		/// <summary>
		/// Called before the <see cref="IsDroppedDown"/> flag is set to display the editors associated drop-down (if any). This method is ignored if the editor doesn't support a drop-down (<see cref="SupportsDropDown"/>).
		/// </summary>
		protected virtual void OnBeforeDropDown( ref bool cancel )
		{
			if ( this.beforeDropDownDelegate != null )
			{
				CancelEventArgs e = new CancelEventArgs();
				this.beforeDropDownDelegate( this, e );
				cancel = e.Cancel;
			}
			else
			{
				cancel = false;
			}
		}

		#endregion // OnBeforeDropDown

		#region OnBeforeEnterEditMode

		/// <summary>
		/// Called before the editor enters edit mode, and allows the caller to cancel this action.
		/// </summary>
		/// <remarks>
		/// Editors rarely use the OnBeforeEnterEditMode method, unless additional state information or dynamic initialization is required whenever the editor is in edit mode. The <see cref="ElementBeingEdited"/> member is not guaranteed to have yet been initialized when OnBeforeEnterEditMode is called.
		/// </remarks>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		protected virtual void OnBeforeEnterEditMode( ref bool cancel )
		{
			this.isInOnBeforeEnterEditMode = true;

			try
			{
				if ( this.beforeEnterEditModeDelegate != null )
				{
					CancelEventArgs e = new CancelEventArgs();
					this.beforeEnterEditModeDelegate( this, e );
					cancel = e.Cancel;
				}
				else
				{
					cancel = false;
				}
			}
			finally
			{
				this.isInOnBeforeEnterEditMode = false;
			}
		}

		#endregion // OnBeforeEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Called before the editor exits edit mode, and allows the caller to cancel this action.
		/// </summary>
		/// <remarks>
		/// Editors rarely use the OnBeforeExitEditMode method, unless additional state cleanup or dynamic uninitialization is required whenever the editor is leaving edit mode.
		/// </remarks>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		protected virtual void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			// if the editor is dropped down, close it up first
			if ( this.IsDroppedDown )
				this.CloseUp();

			if ( !this.IsInEditMode )
				return;

			if ( this.beforeExitEditModeDelegate != null )
			{
				BeforeExitEditModeEventArgs e = new BeforeExitEditModeEventArgs( applyChanges, forceExit );
				this.beforeExitEditModeDelegate( this, e );
				if ( forceExit )
				{
					cancel = false;
				}
				else
				{
					cancel = e.Cancel;
				}
			}
			else
			{
				cancel = false;
			}
		}

		#endregion // OnBeforeExitEditMode

		#region OnOwnerKeyDown

		/// <summary>
		/// Called when the owner's KeyDown event is called while the editor is active (<see cref="IsInEditMode"/> is True). This allows the editor to react to such events when the editor can't have focus.<br/>
		/// <br/>
		/// Handling the OnOwnerKeyDown for editors is critial so that all editors can leave edit mode when the ESCAPE key is pressed, cycle their values with the UP and DOWN keys, or enter edit mode with the letter or number keys.
		/// </summary>
		/// <param name="e">The KeyEventArgs that was pressed for the owner.</param>
		/// <seealso cref="OnOwnerKeyDown"/>
		/// <seealso cref="OnOwnerKeyPress"/>
		/// <seealso cref="OnOwnerKeyUp"/>
		protected virtual void OnOwnerKeyDown( KeyEventArgs e )
		{
		}

		#endregion // OnOwnerKeyDown

		#region OnOwnerKeyPress

		/// <summary>
		/// Called when the owner's KeyPress event is called while the editor is active (<see cref="IsInEditMode"/> is True). This allows the editor to react to such events when the editor can't have focus.<br/> 
		/// <br/>
		/// Handling the OnOwnerKeyPress for editors is critial so that that all editors can leave edit mode when the ESCAPE key is pressed, cycle their values with the UP and DOWN keys, or enter edit mode with the letter or number keys.
		/// </summary>
		/// <param name="e">The KeyPressEventArgs that was pressed for the owner.</param>
		/// <seealso cref="OnOwnerKeyDown"/>
		/// <seealso cref="OnOwnerKeyPress"/>
		/// <seealso cref="OnOwnerKeyUp"/>
		protected virtual void OnOwnerKeyPress( KeyPressEventArgs e )
		{
		}

		#endregion // OnOwnerKeyPress

		#region OnOwnerKeyUp

		/// <summary>
		/// Called when the owner's KeyUp event is called while the editor is active (<see cref="IsInEditMode"/> is True). This allows the editor to react to such events when the editor can't have focus.
		/// <br/>
		/// Handling the OnOwnerKeyUp for editors is critial so that all editors can leave edit mode when the ESCAPE key is pressed, cycle their values with the UP and DOWN keys, or enter edit mode with the letter or number keys.
		/// </summary>
		/// <param name="e">The KeyEventArgs that was pressed for the owner.</param>
		/// <seealso cref="OnOwnerKeyDown"/>
		/// <seealso cref="OnOwnerKeyPress"/>
		/// <seealso cref="OnOwnerKeyUp"/>
		protected virtual void OnOwnerKeyUp( KeyEventArgs e )
		{
		}

		#endregion // OnOwnerKeyUp

		#region RaiseEvents

		#region RaiseSelectionChangedEvent 

		/// <summary>
		/// Raises the <see cref="SelectionChanged"/> event.
		/// </summary>
		/// <seealso cref="SelectionChanged"/>
		protected internal void RaiseSelectionChangedEvent()
		{
			if ( this.selectedChangedDelegate != null )
				this.selectedChangedDelegate( this, new EventArgs() );
		}
		#endregion // RaiseSelectionChangedEvent

		#region RaiseValueChangedEvent 

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		/// <remarks>
		/// Editors use the <see cref="ValueChanged"/> event to notify the owner that the value of the editor's value has changed.
		/// </remarks>
		/// <seealso cref="ValueChanged"/>
		protected internal void RaiseValueChangedEvent()
		{
			this.editValueChanged = true;

			if ( this.valueChangedDelegate != null )
				this.valueChangedDelegate( this, new EventArgs() );

			if ( this.IsInEditMode )
			{
				this.ElementBeingEdited.Owner.AccessibilityNotifyClients( this.ElementBeingEdited.OwnerContext, AccessibleEvents.ValueChange );
			}
		}

		#endregion // RaiseValueChangedEvent

		#region RaiseKeyDownEvent 

		/// <summary>
		/// Raises the <see cref="KeyDown"/> event.
		/// </summary>
		/// <remarks>
		/// Editors use the <see cref="KeyDown"/> event to notify the owner any key presses.
		/// </remarks>
		/// <param name="e"></param>
		/// <seealso cref="KeyDown"/>
		/// <seealso cref="RaiseKeyPressEvent"/>
		/// <seealso cref="RaiseKeyUpEvent"/>
		protected internal void RaiseKeyDownEvent( KeyEventArgs e )
		{
			if ( this.keyDownDelegate != null )
				this.keyDownDelegate( this, e );
		}

		#endregion // RaiseKeyDownEvent

		#region RaiseKeyPressEvent( KeyPressEventArgs e) 

		/// <summary>
		/// Raises the <see cref="KeyPress"/> event.
		/// </summary>
		/// <remarks>
		/// Editors use the <see cref="KeyPress"/> event to notify the owner any key presses.
		/// </remarks>
		/// <param name="e"></param>
		/// <seealso cref="KeyPress"/>
		/// <seealso cref="RaiseKeyDownEvent"/>
		/// <seealso cref="RaiseKeyUpEvent"/>       
		protected internal void RaiseKeyPressEvent( KeyPressEventArgs e )
		{
			if ( this.keyPressDelegate != null )
				this.keyPressDelegate( this, e );
		}

		#endregion // RaiseKeyPressEvent

		#region RaiseKeyUpEvent 

		/// <summary>
		/// Raises the <see cref="KeyUp"/> event.
		/// </summary>
		/// <remarks>
		/// Editors use the <see cref="KeyUp"/> event to notify the owner any key presses.
		/// </remarks>
		/// <param name="e"></param>
		/// <seealso cref="KeyUp"/>
		/// <seealso cref="RaiseKeyDownEvent"/>
		/// <seealso cref="RaiseKeyPressEvent"/>
		protected internal void RaiseKeyUpEvent( KeyEventArgs e )
		{
			if ( this.keyUpDelegate != null )
				this.keyUpDelegate( this, e );
		}

		#endregion // RaiseKeyUpEvent

		#endregion // RaiseEvents

		#region OnDispose

		/// <summary>
		/// Overridden Ondispose.
		/// </summary>
		protected override void OnDispose()
		{
			// Make sure all hooked owner events are unhooked when the editor 
			// is destroyed
			this.UnhookOwnersKeyEvents();
		}

		#endregion // OnDispose

		#region UnhookOwnersKeyEvents

		/// <summary>
		/// Unhooks the owner's KeyDown up to this editor.
		/// </summary>
		protected void UnhookOwnersKeyEvents()
		{
			if ( null != this.ownerKeyEventsHookedElement )
			{
				this.ownerKeyEventsHookedElement.Owner.KeyDown -= new KeyEventHandler( this.ProcessOwnerKeyDown );
				this.ownerKeyEventsHookedElement.Owner.KeyPress -= new KeyPressEventHandler( this.ProcessOwnerKeyPress );
				this.ownerKeyEventsHookedElement.Owner.KeyUp -= new KeyEventHandler( this.ProcessOwnerKeyUp );
				this.ownerKeyEventsHookedElement = null;
			}
		}

		#endregion // UnhookOwnersKeyEvents

		#region InitializeFrom

		/// <summary>
		/// Initializes this editor from specified source.
		/// </summary>
		/// <param name="source">Source from which the properites will be copied.</param>
		protected virtual void InitializeFrom( EmbeddableEditorBase source )
		{
			this.DataFilter = source.DataFilter;
		}

		#endregion // InitializeFrom

		#region GetTextSizeOfValue

		/// <summary>
		/// Returns the size of the value as text (this is similar to TextRenderer.MeasureText).
		/// </summary>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Owner context of the editor.</param>
		/// <param name="allowMultiline">Whether to allow multiline.</param>
		/// <param name="maxWidth">Max width allowed.</param>
		/// <returns></returns>
		protected virtual Size GetTextSizeOfValue( EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth )
		{
			return this.GetTextSizeOfValue( owner, ownerContext, allowMultiline, maxWidth, false );
		}

		internal Size GetTextSizeOfValue( EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth, bool isTooltip )
		{
			if ( owner == null )
				return Size.Empty;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			owner.ResolveAppearance( ownerContext, ref appData, ref flags, EmbeddableEditorArea.Text );

			Font fontToDispose = null;
			Font fontToMeasure = owner.GetControl( ownerContext ).Font;

			if ( appData.HasFontData )
			{
				fontToDispose = appData.CreateFont( fontToMeasure );
				
				if ( fontToDispose != null )
					fontToMeasure = fontToDispose;
			}

			// get the cached graphics for measurement
			Graphics graphics = owner.GetCachedGraphics( ownerContext );

			// get the text to measure
			string text = string.Empty;

			if ( this.IsInEditMode &&
				!this.IsEnteringEditMode &&
				this.ElementBeingEdited.Owner == owner && this.ElementBeingEdited.OwnerContext == ownerContext )
			{
				text = this.CurrentEditText;
			}
			else
			{
				object ownerValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );

				object displayValue = null;
				if ( this.DataFilter != null )
					displayValue = this.GetDataFilteredDestinationValue(
						ownerValue,
						ConversionDirection.EditorToDisplay,
						owner,
						ownerContext );

				if ( this.DataFilter != null && this.dfCache.CanHandle[(int)ConversionDirection.EditorToDisplay] == DefaultableBoolean.True )
					text = (string)displayValue;
				else if ( ownerValue == null )
					owner.GetNullText( ownerContext, out text );
				else
				{
					text = EditorWithCombo.GetValueListItemDisplayTextFromDataValue( ownerValue, owner, ownerContext, false );

					if ( text == null )
						text = this.DataValueToText( ownerValue, owner, ownerContext, true );
				}
			}

			// if there is no text set it to some text so we can measure it
			if ( null == text || 0 == text.Length )
			{
                text = "Wj";
			}
				
			Size size;

			// see if this is a muliline editor
			bool isMultiline = allowMultiline && owner.IsMultiLine( ownerContext ) || isTooltip;

			// if we are Multiline editor then we will base the height and width on at least two lines.
			if ( isMultiline && 0 < maxWidth )
			{
				// In edit mode, the editor may actually include a newline at the end.

				if ( this.IsInEditMode &&
					!this.IsEnteringEditMode &&
					this.ElementBeingEdited.Owner == owner && this.ElementBeingEdited.OwnerContext == ownerContext )
				{
					StringBuilder sb = new StringBuilder( text.Length + 2 );
					sb.Append( text );
					sb.Append( Environment.NewLine );
					sb.Append( "W" );
					text = sb.ToString();
				}

				using ( StringFormat fmt = new StringFormat() )
				{
					size = Size.Ceiling( DrawUtility.MeasureString( graphics, text, fontToMeasure, maxWidth, fmt, owner, ownerContext ) );
				}
			}
			else
			{
				// we need to just show the first line for a tooltip or single line
				if ( !isMultiline )
					text = Utilities.GetFirstLineOfString( text );

				size = Size.Ceiling( DrawUtility.MeasureString( graphics, text, fontToMeasure, owner, ownerContext ) );
			}

			if ( maxWidth > 0 )
				size.Width = Math.Min( maxWidth, size.Width );

			int maxLines;
			if ( owner.GetMaxLines( ownerContext, out maxLines ) && maxLines != 0 )
			{
				// try to trim the height to a total number of lines
				double lineHeight = Math.Ceiling( fontToMeasure.GetHeight( graphics ) );
				double maxHeight = maxLines * lineHeight;

				if ( size.Height > maxHeight )
					size.Height = System.Convert.ToInt32( maxHeight );
			}

			if ( fontToDispose != null )
				fontToDispose.Dispose();

			// put away the cached graphics
			owner.ReleaseCachedGraphics( graphics );

			return size;
		}

		#endregion // GetTextSizeOfValue

		#region ResolveOwnerNullTextAppearance

		internal virtual void ResolveOwnerNullTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
		}

		#endregion // ResolveOwnerNullTextAppearance

		#region AdjustSizeForOwnerPadding

		/// <summary>
		/// Help method - adds the owner's padding around the text area size.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="size"></param>
		/// <param name="defaultPadding"></param>
		protected void AdjustSizeForOwnerPadding( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size, Size defaultPadding )
		{
			Size padding;

			if ( !owner.GetPadding( ownerContext, out padding ) )
				padding = defaultPadding;

			// we need to account for the padding on all sides
			size.Width += ( 2 * padding.Width );
			size.Height += ( 2 * padding.Height );
		}

		#endregion // AdjustSizeForOwnerPadding

		#region AdjustSizeForOwnerBorders

		/// <summary>
		/// Help method - accounts for the border sizes or the entire element of the editor.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="size"></param>
		protected void AdjustSizeForOwnerBorders( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size )
		{
			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );

			if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
			{
				// we need to add the 1 pixel border around the whole area
				// - width reserved for both the top and bottom borders - 2 each or just 4
				// - combined with a 3d border within the area of 1 width for both top and bottom 
				size.Height += 4;

				// - width reserved for both the left and right borders - 2 each or just 4
				// - combined with a 3d border within the area of 1 width for both left and right
				size.Width += 4;
			}
			else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
				displayStyle == EmbeddableElementDisplayStyle.Office2003 ||
				displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 ||
                displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
			{
				size.Height += 2;
				size.Width += 2;
			}
			else
			{
				// we need to take into account any borders that the editor will draw
				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
				owner.GetBorderStyle( ownerContext, out borderStyle );

				UIElementBorderWidths width = DrawUtility.CalculateBorderWidths( borderStyle, Border3DSide.All );

				size.Width += ( width.Left + width.Right );
				size.Height += ( width.Top + width.Bottom );
			}
		}

		#endregion // AdjustSizeForOwnerBorders

		#endregion // Protected Methods

		#region Private Methods

		#region ProcessOwnerKeyDown

		/// <summary>
		/// Called when any keys are pressed by the owner of the editor.
		/// </summary>
		private void ProcessOwnerKeyDown( object sender, KeyEventArgs e )
		{
			this.OnOwnerKeyDown( e );
		}

		#endregion // ProcessOwnerKeyDown

		#region ProcessOwnerKeyPress

		/// <summary>
		/// Called when any keys are pressed by the owner of the editor.
		/// </summary>
		private void ProcessOwnerKeyPress( object sender, KeyPressEventArgs e )
		{
			this.OnOwnerKeyPress( e );
		}

		#endregion // ProcessOwnerKeyPress

		#region ProcessOwnerKeyUp

		/// <summary>
		/// Called when any keys are pressed by the owner of the editor.
		/// </summary>
		private void ProcessOwnerKeyUp( object sender, KeyEventArgs e )
		{
			this.OnOwnerKeyUp( e );
		}

		#endregion // ProcessOwnerKeyUp

		#region ManipulateImeMode

		private void ManipulateImeMode( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			resolvedImeMode = owner.GetImeMode( ownerContext );

			Control instance = null;
			EditorWithText textEditor = this as EditorWithText;

			if( textEditor != null && textEditor.TextBox != null )
			{
				instance = textEditor.TextBox;
			}
			else if ( ImeMode.Inherit != resolvedImeMode )
			{
				instance = owner.GetControl( ownerContext );
			}

			if( instance == null ) return;
			
			this.originalImeMode = instance.ImeMode;
			instance.ImeMode = this.resolvedImeMode;
			this.resolvedImeMode = instance.ImeMode;
		}

		private void RestoreImeMode( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			EditorWithText textEditor = this as EditorWithText;
			Control instance = ( textEditor == null || textEditor.TextBox == null )
				? owner.GetControl( ownerContext ) : textEditor.TextBox;

			// Make sure the control hasn't been destroyed when we get here.
			//
			if ( instance != null &&
				( !instance.Disposing && !instance.IsDisposed ) &&
				instance.ImeMode == resolvedImeMode )
			{
				instance.ImeMode = this.originalImeMode;
                this.resolvedImeMode = System.Windows.Forms.ImeMode.Inherit;
				this.originalImeMode = System.Windows.Forms.ImeMode.Inherit;
			}
		}

		#endregion // ManipulateImeMode

		#endregion // Private Methods

		#region Static Methods

		#region AreValuesEqual

		internal static bool AreValuesEqual( object val1, object val2 )
		{
			// is a null
			if ( val1 == null && val2 == null )
				return true;

			// was a null
			if ( val1 == null && val1 != null ||
				val1 != null && val1 == null )
				return false;

			// do a standard equals
			if ( !object.Equals( val1, val2 ) )
			{
				// check reference
				return val1 == val2;
			}

			return true;
		}

		#endregion // AreValuesEqual

		#region ApplyToolTipAppearance

		/// <summary>
		/// This method automatically merges the resolved tooltip appearance so that editors
		/// which must draw one of their elements using the tooltip appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		public static void ApplyToolTipAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, null );
		}

		internal static void ApplyToolTipAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, EmbeddableUIElementBase editorElem )
		{
			if ( editorElem != null )
			{
				Control ctrl = editorElem.Control;
				ToolTipForm toolTipForm = ctrl == null ? null : UltraToolTipManager.GetOwningForm( ctrl ) as ToolTipForm;
				ToolTip tt = toolTipForm == null ? null : toolTipForm.ToolTip;

				if ( tt != null )
				{
					// first get the all of the applicable appearances from the tooltip
					// that we are interested in
					AppearancePropFlags requestedFlags = ( AppearancePropFlags.BackColor
						| AppearancePropFlags.ForeColor
						| AppearancePropFlags.ImageBackground
						| AppearancePropFlags.ForeColorDisabled
						| AppearancePropFlags.BackColorDisabled
						| AppearancePropFlags.BackColor2
						| AppearancePropFlags.BackColorDisabled2
						| AppearancePropFlags.BackGradientStyle ) & requestedPropFlags;

					tt.GetResolvedToolTipAppearance( ref appearance, ref requestedFlags );

					// remove the flags that we asked for and which were resolved.
					//
					requestedPropFlags = requestedPropFlags ^ ( ( AppearancePropFlags.BackColor
						| AppearancePropFlags.ForeColor
						| AppearancePropFlags.ImageBackground
						| AppearancePropFlags.ForeColorDisabled
						| AppearancePropFlags.BackColorDisabled
						| AppearancePropFlags.BackColor2
						| AppearancePropFlags.BackColorDisabled2
						| AppearancePropFlags.BackGradientStyle ) & requestedPropFlags ^ requestedFlags );
				}
			}

			Color backColor = SystemColors.Info;
			Color foreColor = SystemColors.InfoText;

			if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
				appearance.BackColor = backColor;

			if ( 0 != ( AppearancePropFlags.BackColorDisabled & requestedPropFlags ) )
				appearance.BackColorDisabled = backColor;

			if ( 0 != ( AppearancePropFlags.ForeColor & requestedPropFlags ) )
				appearance.ForeColor = foreColor;

			if ( 0 != ( AppearancePropFlags.ForeColorDisabled & requestedPropFlags ) )
				appearance.ForeColorDisabled = foreColor;

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
				appearance.BackGradientStyle = GradientStyle.None;

			requestedPropFlags = requestedPropFlags & ~( AppearancePropFlags.BackColor
				| AppearancePropFlags.ForeColor
				| AppearancePropFlags.ImageBackground
				| AppearancePropFlags.ForeColorDisabled
				| AppearancePropFlags.BackColorDisabled
				| AppearancePropFlags.BackColor2
				| AppearancePropFlags.BackColorDisabled2
				| AppearancePropFlags.BackGradientStyle );

			requestedPropFlags = requestedPropFlags & ~( AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle );
		}

		#endregion // ApplyToolTipAppearance

		#region ValueSatisfiesConstraints(...)

		internal bool ValueSatisfiesConstraints( object convertedVal, out string errorMsg )
		{
			return ValueSatisfiesConstraints( convertedVal, out errorMsg,
				(this.ElementBeingEdited!=null) ? this.ElementBeingEdited.Owner : null,
				(this.ElementBeingEdited!=null) ? this.ElementBeingEdited.OwnerContext : null );
		}

		internal static bool ValueSatisfiesConstraints( object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			errorMsg = null;

			if ( owner != null)
			{
				// get formatting information
				ValueConstraint constr = owner.GetConstraints( ownerContext );
				if ( constr != null )
				{
					Type destType = owner.GetDataType( ownerContext );
					ValidateAsType validateAsType = ValueConstraint.GetValidateAsTypeFromType( destType );

					if ( constr.HasAnyConstraints || validateAsType != ValidateAsType.Unknown )
					{
						IFormatProvider formatProvider;
						string formatString;
						owner.GetFormatInfo( ownerContext, out formatString, out formatProvider );

						if ( !constr.Validate( convertedVal, destType, ValueConstraintFlags.All, formatProvider, formatString, ref errorMsg ) )
							return false;
					}
				}
			}

			return true;
		}

		#endregion // ValueSatisfiesConstraints(...)

		#region MergeDisplayStyleAppearance

		internal static void MergeDisplayStyleAppearance( EmbeddableElementDisplayStyle displayStyle,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableUIElementBase editorElement )
		{
			EmbeddableEditorOwnerBase owner = editorElement.Owner;
			object ownerContext = editorElement.OwnerContext;

			Color defaultColor;
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) )
			{
				if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
					defaultColor = Office2003Colors.ToolBorder;
				else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
					defaultColor = VisualStudio2005ColorTable.Colors.ToolBorder;
				else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP )
					defaultColor = XPItemColor.HighlightBorder;
                else if ( displayStyle == EmbeddableElementDisplayStyle.Office2007 )
                    defaultColor = Office2007ColorTable.Colors.EditorBorder;
                else if ( displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
                    defaultColor = ScenicRibbonColorTable.Colors.EditorBorder;
                else 
					defaultColor = Color.Empty;

				if ( !defaultColor.IsEmpty )
				{
					appearance.BorderColor = defaultColor;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}

			bool drawAsActive = Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive( editorElement );
			bool inEditMode = editorElement.IsInEditMode;

			// If we are in edit mode while the control contains the focus, we should
			// not render it as inactive.
			//
			if ( (displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon) || !drawAsActive )
			{
				if (inEditMode)
				{
					Control ctrl = editorElement.Owner.GetControl(editorElement.OwnerContext);
					inEditMode = ctrl != null && ctrl.ContainsFocus;
				}

				drawAsActive = drawAsActive || inEditMode;
			}

			if ( drawAsActive && inEditMode)
			{
				bool mustSelectFromList = editorElement.Owner.MustSelectFromList( editorElement.OwnerContext );

				if ( mustSelectFromList && editorElement.Editor.IsDroppedDown )
					drawAsActive = false;
			}

			owner.ResolveDefaultAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null );

			if ( displayStyle == EmbeddableElementDisplayStyle.Office2007 )
			{
				if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor )
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					Color color = drawAsActive
						? Office2007ColorTable.Colors.EditorActiveBackColor
						: Office2007ColorTable.Colors.EditorBackColor;

					appearance.BackColor = color;
					requestedProps ^= AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				{
					appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
					requestedProps &= ~AppearancePropFlags.BackColorDisabled;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
				{
					appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
					requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
				}
			}
            else if ( displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
            {
                if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor )
                    && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    Color color = drawAsActive
                        ? ScenicRibbonColorTable.Colors.EditorActiveBackColor
                        : ScenicRibbonColorTable.Colors.EditorBackColor;

                    appearance.BackColor = color;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0
                    && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
                {
                    appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }

                if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0
                    && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                {
                    appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0
                    && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
                {
                    appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }
            }

			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
			{
				// Use the specific hot tracked border color when the editor is drawn as active.
				//
				if (0 != (requestedProps & AppearancePropFlags.BorderColor) &&
					false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
					drawAsActive)
				{
					appearance.BorderColor = WindowsVistaColorTable.Colors.EditorActiveBorderColor;
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}
			}

			bool isReadOnly = owner.IsReadOnly( ownerContext );

			// if they didn't set the back color, then set it to window or control
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor )
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = isReadOnly ? SystemColors.Control : SystemColors.Window;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			// set the disabled appearance info - the control will ApplyDisabled adjustments if 
			// the owner is disabled
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			else if ( isReadOnly &&
					appearance.BackColor == SystemColors.Control &&
					appearance.ForeColor == SystemColors.Control )
			{
				appearance.ForeColor = SystemColors.ControlText;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // MergeDisplayStyleAppearance

		#region MergeThemedEditAreaAppearance

		internal static void MergeThemedEditAreaAppearance( EmbeddableUIElementBase editorElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( XPThemes.IsThemeActive )
			{
				bool setBackColor = false, setForeColor = false;

				if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					setBackColor = true;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					setForeColor = true;
				}

				if ( setBackColor || setForeColor )
				{
					EmbeddableUIElementBase outermostEmbeddableElem = editorElement.HighestLevelEmbeddableElement;
					if ( outermostEmbeddableElem.DrawOuterBorders )
					{
						UltraControlBase owner = editorElement.Owner.GetControl( editorElement.OwnerContext ) as UltraControlBase;

						if ( owner != null && owner.UseOsThemesResolved )
						{
							bool isReadOnly = editorElement.Owner.IsReadOnly( editorElement.OwnerContext );

							if ( setBackColor )
							{
								// use the themed edit fill color
								appearance.BackColor = isReadOnly ? XPThemes.Edit.EditFillColorReadOnly : XPThemes.Edit.EditFillColor;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( setForeColor )
							{
								appearance.ForeColor = isReadOnly ? XPThemes.Edit.EditTextColorReadOnly : XPThemes.Edit.EditTextColor;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}
						}
					}
				}
			}
		}

		#endregion // MergeThemedEditAreaAppearance

		#endregion // Static Methods

		#endregion // Methods

		#region Events

		#region Public Events

		#region SelectionChanged

		/// <summary>
		/// Occurs when the <see cref="SelectedText"/> is changed. This gives the editor an opportunity to update the UI.
		/// </summary>
		/// <remarks>
		/// <p class="body"> Editors raise the <see cref="SelectionChanged"/> event when the selction of text is changed. This event allows the owner to update any appearance changes that may 
		/// result from the change, such as scrolling of editor text.</p>
		/// </remarks>
		/// <seealso cref="SelectedText"/>
		public event EventHandler SelectionChanged
		{
			add
			{
				if ( this.selectedChangedDelegate == null )
					this.selectedChangedDelegate = value;
				else
					this.selectedChangedDelegate = ( EventHandler ) Delegate.Combine( selectedChangedDelegate, value );
			}

			remove
			{
				if ( this.selectedChangedDelegate != null )
					this.selectedChangedDelegate = ( EventHandler ) Delegate.Remove( selectedChangedDelegate, value );
			}
		}

		#endregion // SelectionChanged

		#region ValueChanged

		/// <summary>
		/// Occurs when the value of the <see cref="Value"/> has changed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Editors raise the <see cref="ValueChanged"/> event when the value is edited by the user, such as when a letter is typed in a text box, the date is advanced in a date time editor, a new value is selected from a drop-down list or other similar operations that change the value of the editor.</p>
		/// </remarks>
		/// <seealso cref="Value"/>
		public event EventHandler ValueChanged
		{
			add
			{
				if ( this.valueChangedDelegate == null )
					this.valueChangedDelegate = value;
				else
					this.valueChangedDelegate = ( EventHandler ) Delegate.Combine( this.valueChangedDelegate, value );
			}

			remove
			{
				if ( this.valueChangedDelegate != null )
					this.valueChangedDelegate = ( EventHandler ) Delegate.Remove( this.valueChangedDelegate, value );
			}
		}

		#endregion // ValueChanged

		#region BeforeDropDown

		/// <summary>
		/// Occurs before the <see cref="IsDroppedDown"/> flag is set to display the editors associated drop-down (if any). This method is ignored if the editor doesn't support a drop-down (<see cref="SupportsDropDown"/>).
		/// </summary>
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				if ( this.beforeDropDownDelegate == null )
					this.beforeDropDownDelegate = value;
				else
					this.beforeDropDownDelegate = ( CancelEventHandler ) Delegate.Combine( beforeDropDownDelegate, value );
			}

			remove
			{
				if ( this.beforeDropDownDelegate != null )
					this.beforeDropDownDelegate = ( CancelEventHandler ) Delegate.Remove( beforeDropDownDelegate, value );
			}
		}

		#endregion // BeforeDropDown

		#region AfterDropDown

		/// <summary>
		/// Occurs when the editor's associated drop-down (if it has one) has been displayed and the <see cref="IsDroppedDown"/> flag has been set, to allow Drop-Downs and other 'ignorable' UI elements, such as command buttons to be displayed.
		/// </summary>
		public event EventHandler AfterDropDown
		{
			add
			{
				if ( this.afterDropDownDelegate == null )
					this.afterDropDownDelegate = value;
				else
					this.afterDropDownDelegate = ( EventHandler ) Delegate.Combine( afterDropDownDelegate, value );
			}

			remove
			{
				if ( this.afterDropDownDelegate != null )
					this.afterDropDownDelegate = ( EventHandler ) Delegate.Remove( afterDropDownDelegate, value );
			}
		}

		#endregion // AfterDropDown

		#region AfterCloseUp

		/// <summary>
		/// Occurs when the editor's associated drop-down is closed up(even if it was aborted). Allows the environment to be restored to the state before <see cref="DropDown"/>.
		/// </summary>
		public event EventHandler AfterCloseUp
		{
			add
			{
				if ( this.afterCloseUpDelegate == null )
					this.afterCloseUpDelegate = value;
				else
					this.afterCloseUpDelegate = ( EventHandler ) Delegate.Combine( afterCloseUpDelegate, value );
			}

			remove
			{
				if ( this.afterCloseUpDelegate != null )
					this.afterCloseUpDelegate = ( EventHandler ) Delegate.Remove( afterCloseUpDelegate, value );
			}
		}

		#endregion // AfterCloseUp

		#region BeforeEnterEditMode

		/// <summary>
		/// Occurs before the editor enters edit mode, and allows the caller to cancel this action.
		/// </summary>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		public event CancelEventHandler BeforeEnterEditMode
		{
			add
			{
				if ( this.beforeEnterEditModeDelegate == null )
					this.beforeEnterEditModeDelegate = value;
				else
					this.beforeEnterEditModeDelegate = ( CancelEventHandler ) Delegate.Combine( beforeEnterEditModeDelegate, value );
			}

			remove
			{
				if ( this.beforeEnterEditModeDelegate != null )
					this.beforeEnterEditModeDelegate = ( CancelEventHandler ) Delegate.Remove( beforeEnterEditModeDelegate, value );
			}
		}

		#endregion // BeforeEnterEditMode

		#region AfterEnterEditMode

		/// <summary>
		/// Occurs when the editor has entered edit mode and the internal state variables and helper objects have been initialized.
		/// </summary>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		public event EventHandler AfterEnterEditMode
		{
			add
			{
				if ( this.afterEnterEditModeDelegate == null )
					this.afterEnterEditModeDelegate = value;
				else
					this.afterEnterEditModeDelegate = ( EventHandler ) Delegate.Combine( afterEnterEditModeDelegate, value );
			}

			remove
			{
				if ( this.afterEnterEditModeDelegate != null )
					this.afterEnterEditModeDelegate = ( EventHandler ) Delegate.Remove( afterEnterEditModeDelegate, value );
			}
		}

		#endregion // AfterEnterEditMode

		#region BeforeExitEditMode

		/// <summary>
		/// Occurrs before the editor exits edit mode, and allows the caller to cancel this action.
		/// </summary>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		public event BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add
			{
				if ( this.beforeExitEditModeDelegate == null )
					this.beforeExitEditModeDelegate = value;
				else
					this.beforeExitEditModeDelegate = ( BeforeExitEditModeEventHandler ) Delegate.Combine( beforeExitEditModeDelegate, value );
			}

			remove
			{
				if ( this.beforeExitEditModeDelegate != null )
					this.beforeExitEditModeDelegate = ( BeforeExitEditModeEventHandler ) Delegate.Remove( beforeExitEditModeDelegate, value );
			}
		}

		#endregion // BeforeExitEditMode

		#region AfterExitEditMode

		/// <summary>
		/// Occurs when the editor has exited edit mode.
		/// </summary>
		/// <seealso cref="ElementBeingEdited"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		public event EventHandler AfterExitEditMode
		{
			add
			{
				if ( this.afterExitEditModeDelegate == null )
					this.afterExitEditModeDelegate = value;
				else
					this.afterExitEditModeDelegate = ( EventHandler ) Delegate.Combine( afterExitEditModeDelegate, value );
			}

			remove
			{
				if ( this.afterExitEditModeDelegate != null )
					this.afterExitEditModeDelegate = ( EventHandler ) Delegate.Remove( afterExitEditModeDelegate, value );
			}
		}

		#endregion // AfterExitEditMode

		#region KeyDown

		/// <summary>
		/// Raised when the user presses a key while the editor has focus. This event does not fire for key presses that cause editors to exit edit mode. To get detect key presses that cause an editor to exit edit mode hook the BeforeExitEditMode event and inspect the key state in the handler.
		/// </summary>
		public event KeyEventHandler KeyDown
		{
			add
			{
				if ( this.keyDownDelegate == null )
					this.keyDownDelegate = value;
				else
					this.keyDownDelegate = ( KeyEventHandler ) Delegate.Combine( keyDownDelegate, value );
			}

			remove
			{
				if ( this.keyDownDelegate != null )
					this.keyDownDelegate = ( KeyEventHandler ) Delegate.Remove( keyDownDelegate, value );
			}
		}

		#endregion // KeyDown

		#region KeyPress

		/// <summary>
		/// Raised when the user presses a key while the editor has focus. This event does not fire for key presses that cause editors to exit edit mode. To get detect key presses that cause an editor to exit edit mode hook the BeforeExitEditMode event and inspect the key state in the handler.
		/// </summary>
		public event KeyPressEventHandler KeyPress
		{
			add
			{
				if ( this.keyPressDelegate == null )
					this.keyPressDelegate = value;
				else
					this.keyPressDelegate = ( KeyPressEventHandler ) Delegate.Combine( keyPressDelegate, value );
			}

			remove
			{
				if ( this.keyPressDelegate != null )
					this.keyPressDelegate = ( KeyPressEventHandler ) Delegate.Remove( keyPressDelegate, value );
			}
		}

		#endregion // KeyPress

		#region KeyUp

		/// <summary>
		/// Raised when the user releases a key while the editor has focus. This event does not fire for key presses that cause editors to exit edit mode. To get detect key presses that cause an editor to exit edit mode hook the BeforeExitEditMode event and inspect the key state in the handler.
		/// </summary>
		public event KeyEventHandler KeyUp
		{
			add
			{
				if ( this.keyUpDelegate == null )
					this.keyUpDelegate = value;
				else
					this.keyUpDelegate = ( KeyEventHandler ) Delegate.Combine( keyUpDelegate, value );
			}

			remove
			{
				if ( this.keyUpDelegate != null )
					this.keyUpDelegate = ( KeyEventHandler ) Delegate.Remove( keyUpDelegate, value );
			}
		}

		#endregion // KeyUp

		#endregion // Public Events

		#endregion // Events

		#region DataFilter-Related

		#region Non-EditorBrowsable Members

		/// <summary>
		/// Returns whether the data filter handles the specified conversion direction.
		/// </summary>
		/// <param name="cd">The conversion direction.</param>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public DefaultableBoolean CanHandleConversionInternal( ConversionDirection cd )
		{
			return dfCache.CanHandle[(int)cd];
		
		}

		#endregion // Non-EditorBrowsable Members

		#region DataFilter Property

		/// <summary>
		/// Returns or sets the data filter used to convert values between the owner, the editor and the display.
		/// </summary>
		public IEditorDataFilter DataFilter
		{
			get { return dataFilter; }
			set
			{
				if ( dataFilter == value )
					return;

				this.dfCache = null;
				if ( value != null )
					this.dfCache = new DataFilterCache();
				
				this.dataFilter = value;

				this.NotifyPropChange( EmbeddableEditorPropertyId.DataFilter );
			}
		}

		#endregion // DataFilter Property

		#region Methods

		#region Non-EditorBrowsable Members

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public object GetDataFilteredDestinationValue( ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool isValidConversion = true;
			object retVal = this.GetDataFilteredDestinationValue( direction, out isValidConversion, owner, ownerContext );
			if ( ! isValidConversion )
					throw new Exception("Internal error: can't convert to DestinationValue.");

			return retVal;
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="direction">Specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">Specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			object sourceVal = this.GetDataFilterSourceValue(direction, owner, ownerContext);
			return this.GetDataFilteredDestinationValue(sourceVal,direction,out isValidConversion,owner,ownerContext);
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="validMessage">The status of this parameter specifies the reason for a failed conversion.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage )
		{
			object sourceVal = this.GetDataFilterSourceValue(direction, owner, ownerContext);
			return this.GetDataFilteredDestinationValue( sourceVal,direction,out isValidConversion,owner,ownerContext,out validMessage);
		}

		
		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="sourceVal">specifies the source value for Conversion.</param>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool isValidConversion = true;
			object retVal = this.GetDataFilteredDestinationValue(sourceVal,direction,out isValidConversion,owner,ownerContext);
			if ( ! isValidConversion )
				throw new Exception("Internal error: can't convert to DestinationValue.");

			return retVal;
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="sourceVal">specifies the source value for Conversion.</param>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			string validMessage;
			return GetDataFilteredDestinationValue(sourceVal,direction, out isValidConversion, owner, ownerContext, out validMessage );
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="sourceVal">specifies the source value for Conversion.</param>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="validMessage">The status of this parameter specifies the reason for a failed conversion.</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage )
		{
			return this.GetDataFilteredDestinationValue(sourceVal,direction,out isValidConversion,owner,ownerContext, out validMessage, true, true );
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="sourceVal">specifies the source value for Conversion.</param>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="doAutoConv">True to convert the value automatically when the data filter doesn't handle the conversion.</param>
		/// <param name="doIsValid">True to validate the converted value.</param>
		/// <param name="validMessage">The status of this parameter specifies the reason for a failed conversion.</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage, bool doAutoConv, bool doIsValid  )
		{
			bool convertedWithDataFilter;
			return this.GetDataFilteredDestinationValue(sourceVal,direction,out isValidConversion,owner,ownerContext, out validMessage, doAutoConv, doIsValid, out convertedWithDataFilter );
		}

		/// <summary>
		/// Calls the Convert method of the DataFilter for given the ConversionDirection.
		/// </summary>
		/// <param name="sourceVal">specifies the source value for Conversion.</param>
		/// <param name="direction">specifies the conversion to do.</param>
		/// <param name="isValidConversion">The status of this parameter specifies if the conversion succeeded.</param>
		/// <param name="owner">owner specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="ownerContext">specifies the owner object that will be used for certain information like bounded DataChannel</param>
		/// <param name="doAutoConv">True to convert the value automatically when the data filter doesn't handle the conversion.</param>
		/// <param name="doIsValid">True to validate the converted value.</param>
		/// <param name="validMessage">The status of this parameter specifies the reason for a failed conversion.</param>
		/// <param name="convertedWithDataFilter">The status of this parameter specifies if the object was converted with the DataFilter.</param>
		/// <returns>The converted DataValue or null if no conversion was done.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner , object ownerContext, out string validMessage, bool doAutoConv, bool doIsValid, out bool convertedWithDataFilter )
		{
			if ( owner == null )
				throw new Exception("Internal error: owner arg should never be null.");
			
			convertedWithDataFilter = false;
			validMessage = String.Empty;

			Type destinationType = GetDataFilterDestinationType(direction, owner, ownerContext);

			object convertedVal;

			if ( this.DataFilter != null && this.UpdateDataFilterCache(direction, sourceVal, destinationType, owner, ownerContext ) )
			{
				convertedVal            = this.dfCache.LastConvertedValue[(int)direction];
				isValidConversion       = this.dfCache.LastIsValid[(int)direction];
				convertedWithDataFilter = true;
			}
			else if ( doAutoConv )
			{
				convertedVal = this.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
			}
			else
			{
				convertedVal = sourceVal;
				isValidConversion = true;
			}

			if ( ! isValidConversion )
				isValidConversion = false;
			else if ( doIsValid )
			{
				isValidConversion = this.IsDestinationValueValid( direction, convertedVal, owner, ownerContext, out validMessage ); 

				if ( isValidConversion && direction == ConversionDirection.EditorToOwner )
					isValidConversion = this.EditorToOwnerValueSatisfiesConstraints(convertedVal, out validMessage, owner, ownerContext );
			}
			else
				isValidConversion = true;

			return convertedVal;
		}		

		internal virtual bool EditorToOwnerValueSatisfiesConstraints( object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return ValueSatisfiesConstraints( convertedVal, out errorMsg, owner, ownerContext );
		}

		private object GetDataFilterSourceValue(ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			switch(direction)
			{
				case ConversionDirection.EditorToDisplay :
					return this.GetEditorValue();
				case ConversionDirection.DisplayToEditor :
					return this.GetDisplayValue();
				case ConversionDirection.EditorToOwner :
					return this.GetEditorValue();
				case ConversionDirection.OwnerToEditor :
					return owner.GetValue(ownerContext);
				default:
					throw new Exception("Internal error in GetDataFilterSourceValue()");
			}
		}

		private Type GetDataFilterDestinationType(ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			switch (direction)
			{
				case ConversionDirection.EditorToDisplay :
					return typeof(String);
				case ConversionDirection.DisplayToEditor :
					return this.ExpectedType;
				case ConversionDirection.EditorToOwner :
					return owner.GetDataType(ownerContext);
				case ConversionDirection.OwnerToEditor :
					return this.ExpectedType;
				default:
					throw new Exception("Internal error in GetDataFilterDestinationType()");
			}
		}

		/// <summary>
		/// Clears the cached source value of the data filter for the specified conversion direction.
		/// </summary>
		/// <param name="direction">The conversion direction.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDataFilterCacheSourceValue(ConversionDirection direction)
		{
			if ( this.dfCache != null )
				this.dfCache.LastSourceValue[(int)direction] = null;
		}
		
		/// <summary>
		/// Updates the DataFilterCache for the given data.
		/// </summary>
		/// <returns>You should not use the cached value if false is returned, true otherwise.</returns>
		private bool UpdateDataFilterCache(ConversionDirection direction, object sourceVal, Type destinationType, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			DataFilterCache cache = this.dfCache;

			DefaultableBoolean dataChanged; 

			if ( this.IsInEditMode )
				dataChanged = cache.CanHandle[(int)direction];
			else
				dataChanged = DefaultableBoolean.Default;

			bool isEqual     = object.Equals( sourceVal, cache.LastSourceValue[(int)direction] );

			// dataChanged==Default means the conversion has not been attempted yet,
			// otherwise convert again only when the source value has changed
			if ( dataChanged==0 || !isEqual )
			{
				EditorDataFilterConvertArgs dfConvertArgs = new EditorDataFilterConvertArgs( direction, sourceVal, destinationType, this, owner, ownerContext );
				
				object result;
				try
				{
					result = this.DataFilter.Convert( dfConvertArgs );
				} catch ( Exception e )
				{
					throw new DataFilterException("Error in custom data filter: Convert(...) throws an exception.",e);
				}

				if ( ! dfConvertArgs.Handled )
					cache.CanHandle[ (int)direction ] = DefaultableBoolean.False;
				else
				{
					cache.CanHandle[(int)direction]      = DefaultableBoolean.True;
					cache.LastIsValid[(int)direction]    = dfConvertArgs.IsValid;
					cache.LastConvertedValue[(int)direction] = result;
				}

				cache.LastSourceValue[(int)direction] = sourceVal;
			}

			if ( cache.CanHandle[(int)direction] == DefaultableBoolean.True )
				return true;

			if ( cache.CanHandle[(int)direction] == DefaultableBoolean.False )
				return false;

			throw new Exception("Internal error: wrong behaviour in UpdateDataFilterCache(...).");
		}
		
		/// <summary>
		/// Returns the value displayed by the editor. Derived editors override this member.
		/// </summary>
		protected virtual string GetDisplayValue()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns the value of the editor. Derived editors override this member.
		/// </summary>
		protected virtual object GetEditorValue()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Sets the value of the editor. Derived editors override this member.
		/// </summary>
		/// <param name="newVal">The new value.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetEditorValueInternal( object newVal )
		{
			throw new NotImplementedException();
		}
		#endregion // Non-EditorBrowsable Members

		/// <summary>
		/// Returns true if the converted value is valid. The base implementation always returns true.
		/// </summary>
		protected virtual bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = String.Empty;
			
			return true;
		}

		/// <summary>
		/// Converts the source value to the destination type when the data filter doesn't handle the conversion.
		/// </summary>
		protected virtual object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			isValidConversion = true;
			try
			{
				if ( destinationType != null && sourceVal is IConvertible && typeof(IConvertible).IsAssignableFrom( destinationType ) )
				{
					if ( sourceVal is DBNull && direction == ConversionDirection.EditorToOwner )
						return sourceVal;
					if ( ! ( sourceVal is DBNull ) || destinationType == typeof(String) )
						return Convert.ChangeType(sourceVal, destinationType);
				}
			}
			catch ( Exception )
			{
				// keep the source value
			}

			return sourceVal;
		}
		#endregion // Methods
		#endregion // DataFilter-Related
		
		#region ExpectedType

		/// <summary>
		/// Returns the type of the value the editor works with. The base implementation returns null.
		/// </summary>
		public virtual Type ExpectedType
		{
			get{ return null; }
			set{ throw new NotImplementedException(); }
		}
		#endregion // ExpectedType

		#region DataFilterCache Class
		internal class DataFilterCache
		{	
			private static object EmptyObject = new object();
			public DataFilterCache()
			{
				this.CanHandle           = new DefaultableBoolean[ 4 ] ;
				this.LastSourceValue     = new object[ 4 ];
				this.LastConvertedValue  = new object[ 4 ];
				this.LastIsValid         = new bool[ 4 ];

				for (int i=0; i<4 ; i++)
				{
					this.LastSourceValue[i] = EmptyObject;
					this.LastConvertedValue[i] = EmptyObject;
				}
			}

			public DefaultableBoolean[] CanHandle;
			public object[] LastSourceValue;
			public object[] LastConvertedValue;
			public bool[]   LastIsValid;
		}
		#endregion // DataFilterCache Class		

		#region EmbeddableEditorComponentConverter

		/// <summary>
		/// 	A type converter for editors.
		/// </summary>
		public class EmbeddableEditorComponentConverter : ReferenceConverter
		{
			/// <summary>
			/// Creates a new instance of this type converter
			/// </summary>
			/// <param name="type">The reference type it applies to.</param>
			public EmbeddableEditorComponentConverter( Type type )
				: base( type ) { }

			/// <summary>
			/// Determines if the specified component is compatible with the editor.
			/// </summary>
			/// <param name="context">The design mode context.</param>
			/// <param name="value">The value</param>
			/// <returns></returns>
			protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
				if ( value == null )
				{
					return true;
				}
				Component control = value as Component;
				if ( control == null )
				{
					return false;
				}
				if ( context == null )
				{
					return false;
				}
				IProvidesEmbeddableEditor ctrl = control as IProvidesEmbeddableEditor;
				if ( ctrl == null )
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		#endregion // EmbeddableEditorComponentConverter

		#region EditorSizeInfo
		/// <summary>
		/// Structure that allows all info needed to get the Editor size, including the Owner, the OwnerContext and the Value/Full/Borders parameters
		/// </summary>
		protected internal struct EditorSizeInfo
		{
			private EmbeddableEditorOwnerBase owner;
			private object ownerContext;
			private bool valueOnly;
			private bool full;
			private bool includeBorders;
			private int maxTextWidth;
			private int maxHeight;
			private bool isToolTip;

			/// <summary>
			/// Initializes a new <see cref="EditorSizeInfo"/> helper object.
			/// </summary>
			/// <param name="owner">Instance of <see cref="EmbeddableEditorOwnerBase"/> owner</param>
			/// <param name="ownerContext">Object used as context of the owner</param>
			/// <param name="valueOnly">True if the caller wants only the dimensions of the value display area, false if the caller wants the dimensions of the entire element. This  important 
			///	since sometimes the caller may want to get the size of the entire element, but still setup edit areas with extra room for buttons. 
			/// If this parameter is false, the owner only needs to reserve extra area for buttons, and should not include them in the dimensions returned by GetSize.</param>
			/// <param name="full">True if the caller wants GetSize to return the size of an element being in Edit mode. If False is specified, then the element will 
			/// return the size of the element when in text mode.</param>
			/// <param name="includeBorders">True if the caller wants GetSize to return the size including the borders of the element. 
			///	If False is specified, then the element will not take in account the borders around the wanted size of the element. 
			///	This enables the owner to free up the space for the borders when needed (e.g. to paint in the area given by RowRect).</param>
			/// <param name="isToolTip">True if the size is calculated for a tooltip.</param>
			public EditorSizeInfo( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, bool isToolTip )
			{
				this.ownerContext = ownerContext;
				this.owner = owner;
				this.valueOnly = valueOnly;
				this.full = full;
				this.includeBorders = includeBorders;
				this.isToolTip = isToolTip;

				this.maxHeight = 0;
				this.maxTextWidth = 0;
			}

			/// <summary>
			/// Gets the <see cref="EmbeddableEditorOwnerBase"/>, ussually a <see cref="ColumnUIElement"/> told by the container <see cref="UltraGridBase"/>
			/// </summary>
			public EmbeddableEditorOwnerBase Owner
			{
				get
				{
					return this.owner;
				}
			}

			/// <summary>
			/// Gets the OwnerContext which is ussually set by the owner, and may be a <see cref="SubObjectBase"/> overriden and a <see cref="UltraGridCell"/> or <see cref="RowUIElement"/> of <see cref="UltraGridCell"/>.
			/// </summary>
			public object OwnerContext
			{
				get
				{
					return this.ownerContext;
				}
			}
			/// <summary>
			/// Boolean value indicating whether or not the <see cref="Size"/> returned by <see cref="EmbeddableEditorBase.GetSize"/> method is only the Value area
			/// </summary>
			public bool ValueOnly
			{
				get
				{
					return this.valueOnly;
				}
			}

			/// <summary>
			/// Boolean value indicating whether or not the <see cref="Size"/> returned by <see cref="EmbeddableEditorBase.GetSize"/> method is the size of the element in edit mode
			/// </summary>
			public bool Full
			{
				get
				{
					return this.full;
				}
			}

			/// <summary>
			/// Boolean value indicating whether or not the <see cref="Size"/> returned by <see cref="EmbeddableEditorBase.GetSize"/> method includes the border of the editor
			/// </summary>
			public bool IncludeBorders
			{
				get
				{
					return this.includeBorders;
				}
			}

			/// <summary>
			/// Gets or sets the maximum width that the editor should try for height/rowcount calcs. 
			/// </summary>
			public int MaxTextWidth
			{
				get
				{
					return this.maxTextWidth;
				}
				set
				{
					this.maxTextWidth = value;
				}
			}

			/// <summary>
			/// Gets or sets the maximum allowed height for the editor - used when the row has a fixed height (not autosized) - the editors may try to be shorter than this but not higher
			/// </summary>
			public int MaxHeight
			{
				get
				{
					return this.maxHeight;
				}
				set
				{
					this.maxHeight = value;
				}
			}

			/// <summary>
			/// Returns true if the size is calculated for a tooltip.
			/// </summary>
			public bool IsToolTip
			{
				get { return this.isToolTip; }
			}
		}
		#endregion // EditorSizeInfo
	}
}
