using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Drawing;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinEditors
{
	#region DropDownEditorButtonBase

	/// <summary>
	/// DropDownEditorButtonBase contains the euivalent of a combo box arrow in an <see cref="EditorButton"/> object. 
	/// It may be configured to trigger the display of a control (usually a pop-up panel) just like the combo box arrow button triggers lists of options in standard combo boxes.
	/// </summary>
    public abstract class DropDownEditorButtonBase : EditorButton
    {
        /// <summary>
        /// Returns accessible role of an item.
        /// </summary>
        protected override AccessibleRole AccessibleRole
        {
            get
            {
                return AccessibleRole.ButtonDropDown;
            }
        }

        /// <summary>
        /// Returns the default action for element's accessible object.
        /// </summary>
        /// <param name="buttonAccessibleObject">Button's accessible object.</param>
        /// <returns>Action</returns>
        protected override string GetDefaultAction(AccessibleObject buttonAccessibleObject)
        {
            EditorButtonBase.EditorButtonBaseAccessibleObject eButtonAccessibleObject 
                = AccessibleObjectWrapper.FromAccessibleObject(buttonAccessibleObject) as EditorButtonBase.EditorButtonBaseAccessibleObject;

            if (eButtonAccessibleObject == null)
                return null;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject iea = eButtonAccessibleObject.InternalParent;
            if (iea == null)
                return null;

            if (iea.IsInEditMode && this.IsDroppedDown)
                return SR.GetString("AccessibleActionCloseUp");
            else
                return SR.GetString("AccessibleActionDropDown");
        }


        #region Infragistics Internal Use Only





		/// <summary>
		/// For internal use only.
		/// </summary>
        protected internal override string UIRoleName
        {
            get { return "DropDownEditorButton"; }
        }

        #endregion Infragistics Internal Use Only

		#region InitializeFrom

		/// <summary>
		/// Copies the properties from the specified button.
		/// </summary>
		/// <param name="button"></param>
		/// <remarks>
		/// <para class="body">The method does not copy the Tag property.</para>
		/// </remarks>
        protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );

			DropDownEditorButtonBase dropDownEditorButtonBase = button as DropDownEditorButtonBase;

			if ( null == dropDownEditorButtonBase )
				return;

			this.rightAlignDropDown = dropDownEditorButtonBase.rightAlignDropDown;
		}

		#endregion // InitializeFrom

		#region RightAlignDropDown

		/// <summary>
		/// Indicates whether the drop-down window is right aligned with the <see cref="EditorButtonBase"/>.
		/// </summary>
		/// <value>Indicates whether the drop-down window is right or left aligned with the <see cref="EditorButtonBase"/>. Default value is <b>False</b></value>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		[LocalizedDescription("LD_DropDownEditorButtonBase_P_RightAlignDropDown")]
		public DefaultableBoolean RightAlignDropDown
		{
			get { return this.rightAlignDropDown; }
			set
			{
				if (value == this.rightAlignDropDown)
					return;

                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.rightAlignDropDown = value;

				this.NotifyPropChange( EditorButtonPropertyId.RightAlignDropDown );
			}
		}

		#endregion // RightAlignDropDown

		#region Private Var

		private DefaultableBoolean rightAlignDropDown = DefaultableBoolean.Default;
		private EditorButtonEventHandler afterCloseUpDelegate;
		private BeforeEditorButtonDropDownEventHandler beforeDropDownDelegate;

		#endregion // Private Var
		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="DropDownEditorButtonBase"/> instance
        /// </summary>
        protected DropDownEditorButtonBase()
        {
        }

		/// <summary>
		/// Initializes a new <see cref="DropDownEditorButtonBase"/> instance
		/// </summary>
		/// <param name="key">The <see cref="EditorButtonBase.Key"/> that will be assigned to the <see cref="EditorButtonBase"/>.</param>
        protected DropDownEditorButtonBase(string key)
			: base(key)
        {
        }

        #endregion //Constructor

		#region Clone

		/// <summary>
		/// Returns a copy of this button.
		/// </summary>
		public abstract override object Clone( );
		#endregion // Clone

		#region CreateInstanceDescriptor

		/// <summary>
		/// Generates an InstanceDescriptor that can be used to serialize this object
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected abstract override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context);

		#endregion // CreateInstanceDescriptor

		#region CloseUp

		/// <summary>
		/// Dismisses the drop-down window associated with the <see cref="EditorButtonBase"/>. This method has no effect if the window is not displayed.
		/// </summary>
		public abstract void CloseUp();

		#endregion // CloseUp

		#region DropDown
		/// <summary>
		/// Displays the drop-down window associated with the <see cref="EditorButtonBase"/>. This method has no effect if the window is already displayed and may raise an exception if the <see cref="EmbeddableEditorBase"/> is not in edit mode.
		/// </summary>
		public abstract void DropDown();
		#endregion // DropDown

		#region IsDroppedDown
		/// <summary>
		/// Indicates whether the <see cref="DropDownGroup"/> associated with the <see cref="EditorButtonBase"/> instance is visible.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract bool IsDroppedDown { get; }

		#endregion // IsDroppedDown

		#region AfterCloseUp

		/// <summary>
		/// Occurs after a drop-down of <see cref="EditorButtonBase"/> is closed up.
		/// </summary>
		public event EditorButtonEventHandler AfterCloseUp
		{
			add
			{
				if (this.afterCloseUpDelegate == null)
				{
					this.afterCloseUpDelegate = value;
				}
				else
				{
					this.afterCloseUpDelegate = (EditorButtonEventHandler)Delegate.Combine(this.afterCloseUpDelegate, value);
				}
			}
			remove
			{
				if (this.afterCloseUpDelegate != null)
				{
					this.afterCloseUpDelegate = (EditorButtonEventHandler)Delegate.Remove(this.afterCloseUpDelegate, value);
				}
			}
		}

		#endregion // AfterCloseUp

		#region BeforeDropDown

		/// <summary>
		/// Occurs before a drop-down of <see cref="EditorButtonBase"/> is displayed
		/// </summary>
		public event BeforeEditorButtonDropDownEventHandler BeforeDropDown
		{
			add
			{
				if (this.beforeDropDownDelegate == null)
				{
					this.beforeDropDownDelegate = value;
				}
				else
				{
					this.beforeDropDownDelegate = (BeforeEditorButtonDropDownEventHandler)Delegate.Combine(this.beforeDropDownDelegate, value);
				}
			}
			remove
			{
				if (this.beforeDropDownDelegate != null)
				{
					this.beforeDropDownDelegate = (BeforeEditorButtonDropDownEventHandler)Delegate.Remove(this.beforeDropDownDelegate, value);
				}
			}
		}
		#endregion // BeforeDropDown

		#region OnAfterCloseUp
		/// <summary>
		/// Raises the <see cref="AfterCloseUp">AfterCloseUp</see> event.
		/// </summary>
		/// <param name="e"><see cref="EditorButtonEventArgs"/> object that contains the event data.</param>
		protected virtual void OnAfterCloseUp(EditorButtonEventArgs e)
		{
			if (this.afterCloseUpDelegate != null)
				this.afterCloseUpDelegate(this, e);
		}

		#endregion // OnAfterCloseUp

		#region OnBeforeDropDown
		/// <summary>
		/// Raises the <see cref="BeforeDropDown">BeforeDropDown</see> event.
		/// </summary>
		/// <param name="e"><see cref="BeforeEditorButtonDropDownEventArgs"/> object that contains the event data.</param>
		protected virtual void OnBeforeDropDown(BeforeEditorButtonDropDownEventArgs e)
		{
			if (this.beforeDropDownDelegate != null)
				this.beforeDropDownDelegate(this, e);
		}

		#endregion // OnBeforeDropDown

		#region CalculatePreferredSize

		/// <summary>
		/// Returns a <see cref="Size"/> structure containing 
		/// the width and height for the button.
		/// </summary>
		/// <param name="buttonInfo">New instance of EditorButtonInfo class</param>
		protected override Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			Size size = base.CalculatePreferredSize( buttonInfo );

			if (this.HasText || this.HasImage)
				size.Width += 10;

			return size;
		}

		#endregion //CalculatePreferredSize
		
		#region DoDefaultAction
		/// <summary>
		/// Performs the default action associated with this button.
		/// </summary>
		/// <param name="buttonAccessibleObject">Button's accessible object.</param>
		protected override void DoDefaultAction(AccessibleObject buttonAccessibleObject)
		{
            EditorButtonBase.EditorButtonBaseAccessibleObject eButtonAccessibleObject 
                = AccessibleObjectWrapper.FromAccessibleObject(buttonAccessibleObject) as EditorButtonBase.EditorButtonBaseAccessibleObject;

            if (eButtonAccessibleObject == null)
                return;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject iea = eButtonAccessibleObject.InternalParent;
            if (iea == null)
                return;

            if (iea.IsInEditMode && this.IsDroppedDown)
                this.CloseUp();
            else
            {
                if (!iea.EnterEditMode())
                    return;

                this.DropDown();
            }
		}

		#endregion DoDefaultAction
	}

	#endregion

	#region DropDownEditorButton

	/// <summary>
	/// DropDownEditorButton contains the equivalent of a combo box arrow in an <see cref="EditorButton"/> object. 	
	/// It may be configured to trigger the display of a control (usually a pop-up panel) just like the combo box arrow button triggers lists of options in standard combo boxes.
	/// </summary>
	public class DropDownEditorButton : DropDownEditorButtonBase, IDropDownResizeHandleOwner
	{
		#region Private Variables

		private bool autoFocus = true;
		private Control control;
		private bool isDroppedDown;

		private static Dictionary<Control, DropDownEditorButton> dropDownTable;


		private EmbeddableUIElementBase editorElement;

		private DropDownResizeHandleStyle dropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
		private AppearanceHolder dropdownResizeHandleAppearanceHolder;
		private Size preferredDropDownSize;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Intializes a new button
		/// </summary>
        public DropDownEditorButton()
		{
		}

		/// <summary>
		/// Intializes a new button
		/// </summary>
		/// <param name="key">The <see cref="EditorButtonBase.Key"/> that will be assigned to the <see cref="EditorButtonBase"/>.</param>
        public DropDownEditorButton(string key) : base(key)
		{
		}

		#endregion // Constructor

		#region Properties

		#region Control

		/// <summary>
		/// Returns or sets the control that is displayed after clicking the drop-down button.
		/// </summary>
		[DefaultValue(null)]
		[TypeConverter(typeof(DropDownEditorButtonControlConverter))]
		[LocalizedDescription("LD_DropDownEditorButton_P_Control")]
		[LocalizedCategory("LC_Behavior")]
		public Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				if (this.control == value)
					return;

				if (this.isDroppedDown)
					throw new InvalidOperationException("The 'Control' property cannot be changed while the control is dropped down.");

				this.control = value;	
				DropDownEditorButton.HideControl(this.Control);
				this.NotifyPropChange(EditorButtonPropertyId.Control);
			}
		}

		#endregion //Control

		#region IsDroppedDown
		/// <summary>
		/// Indicates whether the <see cref="DropDownGroup"/> associated with the <see cref="EditorButtonBase"/> instance is visible.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsDroppedDown
		{
			get
			{
				if(isDroppedDown)
					return true;

				return false;
			}

		}

		#endregion // IsDroppedDown

		#region AutoFocus
		/// <summary>
		/// Gets or sets a value indicating whether the editor control will automatically focus
		/// its child control that is dropped down.
		/// </summary>
		/// <version>8.2</version>
		[DefaultValue(true)]
		public bool AutoFocus
		{
			get { return this.autoFocus; }
			set { this.autoFocus = value; }
		}
		#endregion //AutoFocus

		#region DropDownResizeHandleStyle
		/// <summary>
		/// Gets/sets the drop down resize handle style.
		/// </summary>
		/// <value>
		/// <p class="body">This property returns or sets a <see cref="DropDownResizeHandleStyle"/> which indicates if and where the drop down should display a resize handle to allow the user to resize the window.</p>
		/// <p class="body">The default value is <see cref="DropDownResizeHandleStyle.Default"/> which causes the <see cref="DropDownResizeHandleStyleResolved"/> to return a value from the <see cref="DropDownManager"/> class. The <see cref="DropDownResizeHandleStyleResolved"/> will return the setting of this property unless it is <b>Default</b> in which case the value of the <see cref="DropDownManager.DefaultDropDownHandleStyle"/> will be returned - by default this is <see cref="DropDownResizeHandleStyle.None"/>.</p>
		/// </value>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DropDownEditorButton_P_DropDownResizeHandleStyle")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.dropDownResizeHandleStyle; }
			set
			{
				if (this.dropDownResizeHandleStyle != value)
				{
					if (!Enum.IsDefined(typeof(DropDownResizeHandleStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("DropDownResizeHandleStyle", (int)value, typeof(DropDownResizeHandleStyle));

					this.dropDownResizeHandleStyle = value;
					this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleStyle);
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="DropDownResizeHandleStyle"/> back to its default of <see cref="DropDownResizeHandleStyle.Default"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownResizeHandleStyle()
		{
			this.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
		}

		/// <summary>
		/// Returns true if the property should be serialized (used in the generated code)
		/// </summary>
		protected bool ShouldSerializeDropDownResizeHandleStyle()
		{
			return this.dropDownResizeHandleStyle != Infragistics.Win.DropDownResizeHandleStyle.Default;
		}
		#endregion //DropDownResizeHandleStyle

		#region DropDownResizeHandleStyleResolved
		/// <summary>
		/// Gets the resolved drop down resize handle style setting (read-only)
		/// </summary>
		/// <value>
		/// <p class="body">This property is based on the <see cref="DropDownResizeHandleStyle"/> but returns the setting specified by the <see cref="DropDownManager.DefaultDropDownHandleStyle"/> if the <see cref="DropDownResizeHandleStyle"/> is <b>Default</b>.</p>
		/// </value>
		[Browsable(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DropDownEditorButton_P_DropDownResizeHandleStyleResolved")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyleResolved
		{
			get { return DropDownManager.GetResolvedDropDownHandleStyle(this.DropDownResizeHandleStyle); }
		}
		#endregion //DropDownResizeHandleStyleResolved

		#region DropDownResizeHandleAppearance
		/// <summary>
		/// Returns or sets an appearance object whose properties are applied to drop-down handles that allow the user to resize the dropdown.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="DropDownResizeHandleStyle"/> determines when the handle(s) are displayed - if the resolved drop down handle setting is <b>None</b> then no handles will be displayed.</p>
		/// </remarks>
		[LocalizedCategory("LC_DropDownResizeHandleAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraDropDownBase_P_DropDownResizeHandleAppearance")]
		public AppearanceBase DropDownResizeHandleAppearance
		{
			get
			{
				if ( dropdownResizeHandleAppearanceHolder == null )
				{
					dropdownResizeHandleAppearanceHolder = new AppearanceHolder();
					dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return dropdownResizeHandleAppearanceHolder.Appearance;
			}

			set
			{
				if ( dropdownResizeHandleAppearanceHolder == null )
				{
					dropdownResizeHandleAppearanceHolder = new AppearanceHolder();
					dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				dropdownResizeHandleAppearanceHolder.Appearance = value;
				this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleAppearance, null);
			}
		}

		/// <summary>
		/// Resets the <see cref="DropDownResizeHandleAppearance"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownResizeHandleAppearance()
		{
			if ( this.HasDropdownResizeHandleAppearance )
			{
				this.dropdownResizeHandleAppearanceHolder.Reset();
				this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleAppearance);
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized (used in the generated code)
		/// </summary>
		protected bool ShouldSerializeDropDownResizeHandleAppearance()
		{
			return this.HasDropdownResizeHandleAppearance && this.dropdownResizeHandleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownResizeHandleAppearance"/> has been allocated.
		/// </summary>
		[ Browsable(false) ]
		public bool HasDropdownResizeHandleAppearance
		{
			get
			{
				return null != this.dropdownResizeHandleAppearanceHolder &&
					this.dropdownResizeHandleAppearanceHolder.HasAppearance;
			}
		}
		#endregion //DropDownResizeHandleAppearance

		#region PreferredDropDownSize
		/// <summary>
		/// Gets/sets the preferred size of the dropdown.
		/// </summary>
		public Size PreferredDropDownSize
		{
			get { return this.preferredDropDownSize; }
			set
			{
				if (this.preferredDropDownSize != value)
				{
					this.preferredDropDownSize = value;
					this.NotifyPropChange(ValueListPropIds.PreferredDropDownSize);
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="PreferredDropDownSize"/> property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPreferredDropDownSize()
		{
			this.PreferredDropDownSize = Size.Empty;
		}

		/// <summary>
		/// Returns true if the property should be serialized (used in the generated code)
		/// </summary>
		protected bool ShouldSerializePreferredDropDownSize()
		{
			return this.preferredDropDownSize != Size.Empty;
		}
		#endregion //PreferredDropDownSize

		#endregion //Properties

		#region Clone

		/// <summary>
		/// Returns a copy of this button.
		/// </summary>
		public override object Clone( )
		{
			DropDownEditorButton button = new DropDownEditorButton( );
			button.InitializeFrom( this );

			return button;
		}
		#endregion // Clone

		#region InitializeFrom

		/// <summary>
		/// Copies the properties from the specified button.
		/// </summary>
		/// <param name="button"></param>
		/// <remarks>
		/// <para class="body">The method does not copy the Tag property.</para>
		/// </remarks>
        protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );

			DropDownEditorButton buttonObj = button as DropDownEditorButton;

			if ( null == buttonObj )
				return;

			// Control doesn't appear to have any problems such as referencing an object
			// in a different designer etc... so just copy it across.
			// 
			this.control = buttonObj.control;

			this.dropDownResizeHandleStyle = buttonObj.DropDownResizeHandleStyle;
			if (buttonObj.HasDropdownResizeHandleAppearance)
			{
				AppearanceBase app = this.DropDownResizeHandleAppearance;
				this.dropdownResizeHandleAppearanceHolder.InitializeFrom(
					buttonObj.dropdownResizeHandleAppearanceHolder);
			}
			else
				this.ResetDropDownResizeHandleAppearance();
		}

		#endregion // InitializeFrom

		#region CreateInstanceDescriptor

		/// <summary>
		/// Generates an InstanceDescriptor that can be used to serialize this object
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			Type type = typeof( DropDownEditorButton );

			if ( this.Key != null && this.Key.Length > 0)
			{
				ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof( string ) });
				object[] args = new object[] { this.Key };
				return new InstanceDescriptor(constructor, args, false);
			}

			return new InstanceDescriptor(type.GetConstructor(new Type[] { }), new object[] { }, false);
		}

		#endregion // CreateInstanceDescriptor

		#region CloseUp

		/// <summary>
		/// Dismisses the drop-down window associated with the <see cref="EditorButtonBase"/>. This method has no effect if the window is not displayed.
		/// </summary>
		public override void CloseUp()
		{
			if (!this.isDroppedDown)
				return;

			this.isDroppedDown = false;			
			
			if ( null != this.Editor )
			{
				// Pick up the element in edit mode if our reference to editor element is null.
				// 
				EmbeddableUIElementBase iuee = null != this.editorElement ? this.editorElement : this.Editor.ElementBeingEdited;

				if ( null != iuee )
				{
					Control control = iuee.Owner.GetControl( iuee.OwnerContext );
					DropDownManager.CloseDropDown( control );
				}
			}

			this.editorElement = null;
		}


		internal void InitEditorElement(EmbeddableUIElementBase editorElement)
		{
			this.editorElement = editorElement;
		}

		#endregion // CloseUp

		#region DropDown

		/// <summary>
		/// Displays the drop-down window associated with the <see cref="EditorButtonBase"/>. This method has no effect if the window is already displayed and may raise an exception if the <see cref="EmbeddableEditorBase"/> is not in edit mode.
		/// </summary>
		public override void DropDown()
		{
			if (this.isDroppedDown)
				return;

			if (this.Editor == null || this.Control == null)
				return;


			// Pick up the element in edit mode if our reference to editor element is null.
			// 
			EmbeddableUIElementBase iuee = null != this.editorElement ? this.editorElement : this.Editor.ElementBeingEdited;

			if ( ! this.Editor.IsInEditMode )
			{
				if ( ! ( null != iuee && iuee.Owner.AlwaysRaiseEditorButtonEvents( iuee.OwnerContext ) ) )
					throw new InvalidOperationException("The associated editor must be in edit mode to be dropped down.");
			}

			if ( null != iuee )
			{
				Control control = iuee.Owner.GetControl( iuee.OwnerContext );

				if ( control == null || control.IsDisposed || control.Disposing )
					return;

				Rectangle exclusionRect = iuee.Rect;

				// Since the rect is in control coords, call the RectangleToScreen on the control.
				// 
				Rectangle rect = control.RectangleToScreen( exclusionRect );

		
				// The RightAlignDropDown property determines whether the drop down will
				// be aligned on the right.
				// 
				// ------------------------------------------------------------------------------
				bool rightAlignDropDown;
				if ( this.RightAlignDropDown == DefaultableBoolean.False )
					rightAlignDropDown = false;
				else if ( this.RightAlignDropDown == DefaultableBoolean.True )
					rightAlignDropDown = true;
				else
				{
					EmbeddableEditorButtonBase buttonBase = this.Editor as EmbeddableEditorButtonBase;
					rightAlignDropDown = buttonBase != null ? buttonBase.ButtonsRightInternal.Contains( this ) : true;
				}

				Point dropDownPoint = rightAlignDropDown ? new Point( rect.Right, rect.Bottom ) : new Point( rect.Left, rect.Bottom );
				// ------------------------------------------------------------------------------


				BeforeEditorButtonDropDownEventArgs a = new BeforeEditorButtonDropDownEventArgs( this, iuee.Owner, iuee.OwnerContext, dropDownPoint );

				//	Raise the BeforeDropDown event
				this.OnBeforeDropDown(a);

				if ( a.Cancel )
					return;

				if ( ( null == this.Editor 
					|| ( ! object.ReferenceEquals( iuee, this.Editor.ElementBeingEdited ) 
					&& ! iuee.Owner.AlwaysRaiseEditorButtonEvents( iuee.OwnerContext ) ) ) )
					return;

				// Make sure the calendar's handle is created before it is dropped down.
				if ( this.control is MonthCalendar )
				{
					IntPtr handle = this.control.Handle;
				}

				DropDownManagerParameters parameters = new DropDownManagerParameters(control, this.Control, null, new EventHandler(this.OnCloseUp), rect, this.Control.Size, a.Location, rightAlignDropDown);
				parameters.ClearExisting = true;
				parameters.AutoCloseUp = true;
				parameters.IgnoreClicksInExclusionArea=true;
				parameters.DropDownPosition = DropDownPosition.BelowExclusionRect;
				parameters.EatMouseMessageOnAutoCloseup = true;	

				parameters.DropDownResizeHandleOwner = this;

				DropDownManager.DropDown( parameters );
				this.isDroppedDown = null != this.Control && DropDownManager.IsDroppedDown(control);
				
				if(this.isDroppedDown)
				{
					//Add to our static list of droppediown controls
					AddToDropDownList(this, this.control);

					// Give focus to the control.
					// 
					if ( this.autoFocus )
						this.Control.Focus();
				}
			}
		}


		#endregion // DropDown

		#region Internal Methods
		private void OnCloseUp(object sender, EventArgs e)
		{									
			this.isDroppedDown = false;
			DropDownEditorButton.RemoveFromDropDownList( this, this.control );

			// Use the editorElement. Also, if the editor element had gone null, then use the
			// editor's ElementBeingEdited as an alternate.
			// 
			EmbeddableUIElementBase editorElement = this.editorElement;
			if ( null == editorElement && null != this.Editor && this.Editor.IsInEditMode )
				editorElement = this.Editor.ElementBeingEdited;
			this.OnAfterCloseUp( new EditorButtonEventArgs( this, null != editorElement ? editorElement.Owner : null, null != editorElement ? editorElement.OwnerContext : null ) );
		}

		private static void AddToDropDownList( DropDownEditorButton button, Control droppedDownControl )
		{			
			DropDownList.Add(droppedDownControl, button);
		}

		private static void RemoveFromDropDownList( DropDownEditorButton button, Control droppedDownControl )
		{
			DropDownList.Remove(droppedDownControl);
		}

		private static Dictionary<Control,DropDownEditorButton> DropDownList
		{
			get 
			{
				if (dropDownTable == null)
				{
					dropDownTable = new Dictionary<Control, DropDownEditorButton>( 4 );
				}

				return dropDownTable;
			}
		}

		/// <summary>
		/// Locates the parent DropDownEditorButton instance based on the dropped down editor control
		/// </summary>
		/// <param name="control">A dropped down control enclosing the specified control will be returned except if the control parameter is a dropped down control. In that case, the exact control's parent DropDownEditorButton will be returned.</param>
		public static DropDownEditorButton FromControl(Control control)
		{
			//Find the control in our static hashtable and return the corresponding DropDownEditorButton instance
			//If we can't find a match, return null
			if ( null != dropDownTable && DropDownList.Count > 0 )
			{
				Dictionary<Control,DropDownEditorButton>.KeyCollection keys = dropDownTable.Keys;

				foreach ( Control c in keys )
				{
					if(control == c)
						return DropDownList[c];
					else if (DropDownManager.IsChildControl(c, control))
						return DropDownList[c];
				}
			}

			return null;
		}

		private static void HideControl( Control control )
		{
			if ( null != control )
			{
				PropertyDescriptor visiblePropDesc = TypeDescriptor.GetProperties( control )[ "Visible" ];

				if ( null != visiblePropDesc )
					visiblePropDesc.SetValue( control, false );
				else
					control.Visible = false;
			}
		}
		#endregion //Internal Methods

		#region OnDispose

		/// <summary>
		/// Called after the EditorButtonBase has been disposed. Allows the object an opportunity to dispose any nested objects.
		/// </summary>
		protected override void OnDispose( )
		{
			if (this.dropdownResizeHandleAppearanceHolder != null)
			{
				this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.dropdownResizeHandleAppearanceHolder = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose

		#region DropDownEditorButtonControlConverter

		/// <summary>
		/// The DropDownEditorButtonControlConverter lets you select any control available from the component's container or any 
		/// namespace that the component is in
		/// </summary>
		public class DropDownEditorButtonControlConverter : ReferenceConverter
		{
			#region Constructor

			/// <summary>
			/// Initializes a new DropDownEditorButtonControlConverter object
			/// </summary>
			/// <param name="type"></param>
			public DropDownEditorButtonControlConverter(Type type) : base(type)
			{
			}

			#endregion //Constructor

			#region Base Overrides

			/// <summary>
			/// A filter method that allows or disallows an object from being added to the list of references
			/// </summary>
			/// <param name="context"></param>
			/// <param name="value"></param>
			/// <returns>Returns true if the object is valid</returns>
			protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
			{
				if (value == null)
					return true;
				Control c = value as Control;
				if ( c == null )
					return false;

				// make sure it's not a form
				if (c is Form)
					return false;

                if (context == null)
                    return false;

				// Don't allow a control that is currently selected in the designer.
				ISelectionService selectionService = context.GetService(typeof(ISelectionService)) as ISelectionService;
				if(selectionService!=null)
				{
					ICollection selectedComponents = selectionService.GetSelectedComponents();

					foreach(object selectedComponent in selectedComponents)
					{
                        if (selectedComponent == (object)c)
							return false;
					}
				}

				return true;
			}

			#endregion //Base Overrides	
		}

		#endregion //DropDownEditorButtonControlConverter

		#region IDropDownResizeHandleOwner Members

		void IDropDownResizeHandleOwner.ResolveDropDownResizeHandleAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags)
		{
			EmbeddableUIElementBase uiElement = this.editorElement;
			if (uiElement == null && this.Editor != null)
				uiElement = this.Editor.ElementBeingEdited;

			if (uiElement == null)
			{
				if (this.HasDropdownResizeHandleAppearance)
					this.DropDownResizeHandleAppearance.MergeData(ref appearanceData, ref appearancePropFlags);
				return;
			}

			ResolutionOrderInfo resInfo;
			UIRole role = StyleUtilities.GetRole(uiElement, "DropDownEditorButtonDropDownResizeHandle", out resInfo);

			if (resInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearanceData, ref appearancePropFlags, RoleState.Normal);

			if (this.HasDropdownResizeHandleAppearance && resInfo.UseControlInfo)
				this.DropDownResizeHandleAppearance.MergeData(ref appearanceData, ref appearancePropFlags);

			if (resInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearanceData, ref appearancePropFlags, RoleState.Normal);
		}

		void IDropDownResizeHandleOwner.FireBeforeDropDownResizeStart()
		{
			this.OnBeforeDropDownResizeStart(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="BeforeDropDownResizeStart"/> event for this button.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeDropDownResizeStart(EventArgs e)
		{
			if (this.BeforeDropDownResizeStart != null)
				this.BeforeDropDownResizeStart(this, e);
		}

		void IDropDownResizeHandleOwner.FireAfterDropDownResize()
		{
			this.OnAfterDropDownResize(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="AfterDropDownResize"/> event for this button.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterDropDownResize(EventArgs e)
		{
			if (this.AfterDropDownResize != null)
				this.AfterDropDownResize(this, e);
		}

		#endregion

		#region Events

		#region BeforeDropDownResizeStart

		/// <summary>
		/// Occurs before the user begins resizing the drop down.
		/// </summary>
		public event System.EventHandler BeforeDropDownResizeStart;

		#endregion // BeforeDropDownResizeStart

		#region AfterDropDownResize

		/// <summary>
		/// Occurs after the user has completed resizing the drop down.
		/// </summary>
		public event System.EventHandler AfterDropDownResize;

		#endregion // AfterDropDownResize

		#endregion // Events
	}

	#endregion
}
