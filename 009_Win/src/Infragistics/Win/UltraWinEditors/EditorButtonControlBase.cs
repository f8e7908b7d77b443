#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Reflection;


using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Resposnible for displaying an <see cref="EmbeddableEditorBase"/> within a Windows control along with a set of buttons on its right and left side.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// <b>EditorButtonControlBase</b> can be used in conjunction with the editor classes, such as <see cref="EditorWithMask"/>, within a control to 
    /// display a set of buttons along with some text area for user input. It mirrors the look and feel of the <see cref="UltraTextEditor"/> and the 
    /// <see cref="UltraMaskedEdit"/> control.
    /// </p>
    /// </remarks>
    public abstract class EditorButtonControlBase 
        : UltraControlBase, IImageListProvider
    {
        private ShowInkButton showInkButton = ShowInkButton.Default;
        private AppearancesCollection appearances = null;
        private ImageList imageList = null;

        private Color transparentColor = Color.Transparent;

        #region Constructor
        
        /// <summary>
        /// Creates a new instance of the <see cref="EditorButtonControlBase"/>
        /// </summary>
        protected EditorButtonControlBase() 
        {
        }
        
        #endregion Constructor

        #region Public Properties

		#region ButoonsLeft
		/// <summary>
		/// Gets the collection of buttons displayed on the left side of the editor (read-only).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>ButtonsLeft</b> collection contains references to the <see cref="EditorButtonBase"/> objects displayed on the left side of the editor.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_EditorButtonControlBase_P_ButtonsLeft")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
        public EditorButtonsCollection ButtonsLeft
        {
            get
            {
                EmbeddableEditorButtonBase editor = this.InternalEditor;
                return  editor != null ? editor.ButtonsLeft : null;
            }
        }

        /// <summary>
        /// Indicates whether the control should serialize the ButtonsLeft collection.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ButtonsLeft"/>
        /// </remarks>
        /// <returns>True if the editor has buttons on its left side, otherwise False.</returns>
        protected bool ShouldSerializeButtonsLeft()
        {
            return this.HasInternalEditor && this.InternalEditor.HasButtonsLeft;
        }

        /// <summary>
        /// Resets the ButtonsLeft to its empty state so ShouldSerialize will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonsLeft()
        {
            if (this.HasInternalEditor)
                this.InternalEditor.ButtonsLeft.Clear();
        }
		#endregion //ButoonsLeft

		#region ButtonsRight
		/// <summary>
		/// Gets the collection of buttons displayed on the ride side of the editor (read-only).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>ButtonsRight</b> collection contains references to the <see cref="EditorButtonBase"/> objects displayed on the right side of the editor.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_EditorButtonControlBase_P_ButtonsRight")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
        public EditorButtonsCollection ButtonsRight
        {
            get
            {
                EmbeddableEditorButtonBase editor = this.InternalEditor;
                return  editor != null ? editor.ButtonsRight : null;
            }
        }

        /// <summary>
        /// Indicates whether the control should seialize the ButtonsRight collection.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ButtonsRight"/>
        /// </remarks>
        /// <returns>True if the editor has buttons on its right side, otherwise False.</returns>
        protected bool ShouldSerializeButtonsRight()
        {
            return this.HasInternalEditor && this.InternalEditor.HasButtonsRight;
        }

        /// <summary>
        /// Resets the ButtonsRight to its empty state so ShouldSerialize will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonsRight()
        {
            if (this.HasInternalEditor)
                this.InternalEditor.ButtonsRight.Clear();
        }
		#endregion ButtonsRight

		#region ShowInkButton


		/// <summary>
		/// Indicates whether an ink button is displayed in the editor.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ShowInkButton")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ShowInkButton.Default)]
        public ShowInkButton ShowInkButton
        {
        
            get
            {
                return this.showInkButton;
            }

            set
            {
                if ( !Enum.IsDefined( typeof( ShowInkButton), value))
                     throw new InvalidEnumArgumentException( "value", (int)value, typeof( ShowInkButton) );

                this.showInkButton = value;

                if ( this.ControlUIElement != null )
                	this.ControlUIElement.DirtyChildElements();
            }
        }

		#endregion ShowInkButton

		#region Appearances


		/// <summary>
		/// Indicates if the collection contains an <see cref="Infragistics.Win.Appearance"/> object that defines
		/// the color and/or image properties to be used for the button.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            get
            {
                if ( this.appearances == null )
                    this.appearances = new AppearancesCollection(this);

                return this.appearances;
            }
        }

        /// <summary>
        /// Indicates whether the shoud serialize the Appearances property.
        /// </summary>
        /// <seealso cref="Appearances"/>
        /// <returns>True if the control should serialize the Appearances property.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearances()
        {
            return this.appearances != null && this.appearances.Count > 0;
        }

        /// <summary>
        /// Resets the Appearances property.
        /// </summary>
        public void ResetAppearances()
        {
            if (this.appearances != null)
				this.appearances.Clear();
        }

		#endregion Appearances

		#region ImageList


		/// <summary>
		/// Indicates the <see cref="ImageList"/> property to use for the <see cref="Appearance"/> images.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ImageList")]
		[LocalizedCategory("LC_Data")]
        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                if ( this.imageList != value )
                {
                    this.imageList = value;

					this.ControlUIElement.DirtyChildElements( this.IsHandleCreated );
                    this.NotifyPropChange( PropertyID.ImageList );

                }
            }
        }

        /// <summary>
        /// Resets the ImageList property to its default value.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ImageList"/>
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageList()
        {
            this.ImageList = null;
            this.ControlUIElement.DirtyChildElements();
        }

        /// <summary>
        /// Gets a Boolean indicating whether to serialize the ImageList property.
        /// </summary>
        /// <remarks>
        /// <seealso cref="ImageList"/>
        /// </remarks>
        /// <returns>Returns True if an ImageList has been assigned.</returns>
        protected bool ShouldSerializeImageList()
        {
            return this.imageList != null;
        }
		#endregion ImageList

		#region ImageTransparentColor


		/// <summary>
		/// Indicates the color that should be considered transparent in the images.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.transparentColor;
			}

			set
			{
				if ( value != this.transparentColor)
				{
					this.transparentColor = value;
					this.ControlUIElement.DirtyChildElements( this.IsHandleCreated );
					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Resets the ImageTransparentColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
			this.ControlUIElement.DirtyChildElements();
		}
		/// <summary>
		/// Indicates if the ImageTransparentColor property should be serialized.
		/// </summary>
		/// <returns> True if the ImageTransparentColor is not equal to the default value .</returns>
		/// <remarks>
		/// <seealso cref="ImageTransparentColor"/>
		/// </remarks>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}

		#endregion ImageTransparentColor

		#region DataFilter

		/// <summary>
		/// Gets or sets the data filter used by the editor to convert values.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_DataFilter")]
		[DefaultValue((string)null)]
		public IEditorDataFilter DataFilter
		{
			get
			{
				return this.InternalEditor.DataFilter;
			}
			set
			{
				if ( this.InternalEditor.DataFilter == value )
					return;

				this.InternalEditor.DataFilter = value;

				if ( this.HasExternalEditor )
					this.ExternalEditor.DataFilter = value;

				this.NotifyPropChange( PropertyID.DataFilter );
			}
		}

		#endregion DataFilter

        #endregion Public Properties

		#region Event Handler Wiring

		private void internalOnInitializeCheckState(object sender, InitializeCheckStateEventArgs e)
        {
            this.OnInitializeEditorButtonCheckState(e);
        }
        private void internalOnEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            this.OnEditorButtonClick(e);
        }

        private void internalOnEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
        {
            this.OnBeforeEditorButtonDropDown(e);
        }

        private void internalOnEditorButtonAfterCloseUp(object sender, EditorButtonEventArgs e)
        {
            this.OnAfterEditorButtonCloseUp(e);
        }

        private void internalOnEditorButtonSpinClick(object sender, SpinButtonClickEventArgs e)
        {
            this.OnEditorSpinButtonClick(e);
        }

        private void internalBeforeCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
        {
            this.OnBeforeEditorButtonCheckStateChanged(e);
        }

        private void internalAfterCheckStateChanged(object sender, EditorButtonEventArgs e)
        {
            this.OnAfterEditorButtonCheckStateChanged(e);
        }

        private void OnEditorDisposed(SubObjectBase editor)
        {
            EmbeddableEditorButtonBase subObjectBase = editor as EmbeddableEditorButtonBase;

            if (subObjectBase != null)
            {
                subObjectBase.AfterEditorButtonCloseUp -= new EditorButtonEventHandler(this.internalOnEditorButtonAfterCloseUp);
                subObjectBase.BeforeEditorButtonDropDown -= new BeforeEditorButtonDropDownEventHandler(this.internalOnEditorButtonDropDown);
                subObjectBase.EditorButtonClick -= new EditorButtonEventHandler(this.internalOnEditorButtonClick);
                subObjectBase.EditorSpinButtonClick -= new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
                subObjectBase.InitializeEditorButtonCheckState -= new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
                subObjectBase.BeforeEditorButtonCheckStateChanged -= new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
                subObjectBase.AfterEditorButtonCheckStateChanged -= new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
				subObjectBase.AfterEnterEditMode -= new EventHandler(this.OnAfterEditorEnterEditMode);
				subObjectBase.AfterExitEditMode -= new EventHandler(this.OnAfterEditorExitEditMode);
			}

            editor.SubObjectDisposed -= new SubObjectDisposedEventHandler(this.OnEditorDisposed);
            editor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);
            subObjectBase.EditorButtonAdded -= new EditorButtonEventHandler(this.internalOnEditorButtonAdded);
        }

        /// <summary>
        /// Called when a button is added to a button container
        /// </summary>
        /// <param name="sender">the button container</param>
        /// <param name="e">Event args containing the new editor button</param>
        private void internalOnEditorButtonAdded(object sender, EditorButtonEventArgs e)
        {
            //Since all the buttons are set to the EmbeddableEditor.EditorButtons.Buttons.Appearances
            //This needs to be set whenever a button is added to a button container so the client's appearances
            //is what is used when buttons are added to it.
            //
            e.Button.Appearances = this.Appearances;
        }

        /// <summary>
        /// Allows a derived class to do something when the <see cref="EmbeddableEditorBase"/> object gets created and assigned.
        /// </summary>
        /// <param name="editor">The <see cref="EmbeddableEditorBase"/> object that was created when the class is instantiated</param>
        /// <param name="controlEditor">True if the editor is the control's own editor.</param>
        protected virtual void OnEditorCreated(EmbeddableEditorBase editor, bool controlEditor)
        {
            EmbeddableEditorButtonBase subObjectBase = editor as EmbeddableEditorButtonBase;

            if (subObjectBase != null)
            {
                subObjectBase.AfterEditorButtonCloseUp += new EditorButtonEventHandler(this.internalOnEditorButtonAfterCloseUp);
                subObjectBase.BeforeEditorButtonDropDown += new BeforeEditorButtonDropDownEventHandler(this.internalOnEditorButtonDropDown);
                subObjectBase.EditorButtonClick += new EditorButtonEventHandler(this.internalOnEditorButtonClick);
                subObjectBase.EditorSpinButtonClick += new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
                subObjectBase.InitializeEditorButtonCheckState += new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
                subObjectBase.BeforeEditorButtonCheckStateChanged += new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
                subObjectBase.AfterEditorButtonCheckStateChanged += new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
                subObjectBase.SubObjectDisposed += new SubObjectDisposedEventHandler(this.OnEditorDisposed);

                if (controlEditor)
                {
                    subObjectBase.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);
                }

                if (controlEditor)
                {
					subObjectBase.AfterEnterEditMode += new EventHandler(this.OnAfterEditorEnterEditMode);
					subObjectBase.AfterExitEditMode += new EventHandler(this.OnAfterEditorExitEditMode);
				}

                subObjectBase.EditorButtonAdded += new EditorButtonEventHandler(this.internalOnEditorButtonAdded);
            }
        }
		
		private void OnAfterEditorEnterEditMode(object sender, EventArgs e)
		{
			// We need to notify the accessibility clients that a mask may have been added which would
			// cause the arrangement of the child items to change.
			//
			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( AccessibleEvents.Reorder, -1 );
		}

		private void OnAfterEditorExitEditMode(object sender, EventArgs e)
		{
			// We need to notify the accessibility clients that a mask may have been removed which would
			// cause the arrangement of the child items to change.
			//
			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( AccessibleEvents.Reorder, -1 );

		}
        /// <summary>
        /// Called when ever a property changes on the editor.
        /// </summary>
        /// <param name="propChangeInfo">PropChangeInfo object</param>
        protected virtual void OnEditorPropertyChanged(PropChangeInfo propChangeInfo)
        {
            PropChangeInfo ownerProp = propChangeInfo.FindTrigger(null);

            if(ownerProp.PropId is EditorButtonPropertyId && this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements();
            

            PropChangeInfo trigger = propChangeInfo.Trigger;
            if(trigger != null)
            {
                if(trigger.Source == this.InternalEditor.ButtonsLeft)
                    this.NotifyPropChange(EditorButtonPropertyId.ButtonsLeft, trigger);
                else if(trigger.Source == this.InternalEditor.ButtonsRight)
                    this.NotifyPropChange(EditorButtonPropertyId.ButtonsRight, trigger);
            }
        }

   
        #endregion // Event Handler Wiring

        #region Public/Internal methods

        /// <summary>
        /// Closes any up any <see cref="DropDownEditorButton"/> that is dropped down.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// None of the controls that utilize the editor buttons are aware of buttons dropDowns so this method may be used to
        /// dismiss any buttons that are dropped down.
        /// </p>
        /// </remarks>
        public void CloseEditorButtonDropDowns()
        {
            if (this.HasInternalEditor)
            {
                if (this.InternalEditor.HasButtonsLeftForDisplay)
                    CloseDropDownHelper(this.InternalEditor.ButtonsLeft);
                if (this.InternalEditor.HasButtonsRightForDisplay)
                    CloseDropDownHelper(this.InternalEditor.ButtonsRight);
            }
            if (this.HasExternalEditor)
            {
                if (this.ExternalEditor.HasButtonsLeft)
                    CloseDropDownHelper(this.ExternalEditor.ButtonsLeft);
                if (this.ExternalEditor.HasButtonsRight)
                    CloseDropDownHelper(this.ExternalEditor.ButtonsRight);
            }
        }

        private static void CloseDropDownHelper(EditorButtonsCollection buttons)
        {
            foreach (EditorButtonBase button in buttons)
            {
                DropDownEditorButtonBase dropdown = button as DropDownEditorButtonBase;
                if (dropdown != null && dropdown.IsDroppedDown)
                    dropdown.CloseUp();
            }
        }

        #endregion // Public/Internal methods

		#region EditorButtonControlAccessibleObject Class

        /// <summary>
        /// EditorButtonControlAccessibleObject class.
        /// </summary>
        protected class EditorButtonControlAccessibleObject : UltraControlAccessibleObject
		{
            private AccessibleObject editor;

			/// <summary>
			/// Initializes a new instance of the <see cref="EditorButtonControlAccessibleObject"/> class.
			/// </summary>
			/// <param name="ownerControl">Control that owns this accessible object.</param>
			public EditorButtonControlAccessibleObject( EditorButtonControlBase ownerControl )
				: base( ownerControl )
			{
			}

			private EmbeddableEditorBase Editor
			{
				get
				{
                    EditorButtonControlBase control = (EditorButtonControlBase)this.Owner;
					return control.InternalEditor;
				}
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( name == null )
					{
						if ( this.GetChildCount() > 0 )
							name = this.GetChild( 0 ).Name;
					}
					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if ( this.Owner.AccessibleRole != AccessibleRole.Default )
						return this.Owner.AccessibleRole;
					else if ( this.GetChildCount() > 0 )
						return this.GetChild( 0 ).Role;
					return base.Role;
				}
			}

			/// <summary>
			/// Gets a child accessible objecet based on the specified index.
			/// </summary>
			/// <param name="index">Index of child.</param>
			/// <returns>Specified child accessible object.</returns>
			public override AccessibleObject GetChild( int index )
			{
				if ( index == 0 )
				{
					if ( this.editor == null )
					{
						EditorButtonControlBase control = (EditorButtonControlBase)this.Owner;

                        editor = this.Editor.CreateAccessibilityInstance( this, control.EditorOwner, this.Owner );
					}
					
					return this.editor;
				}

				// offset index by the editor's access object
				index--;

            
                // determine whether the editor uses a mask
                bool hasMask = this.Editor is EditorWithMask;


				if ( hasMask )
				{
					// determine if the item at the specified index is the active character. if so, return it
					if ( index == 0 )
						return this.GetSelected();

					// decrement the index since the element was the active character
					index--;

					if ( this.Owner.Focused )
					{
						// determine if the item at the specified index is the focus element. if so, return it
						if ( index == 0 )
							return this.GetFocused();

						// decrement the index since the element was the focus element
						index--;
					}
				}

				return base.GetChild( index );
			}

			/// <summary>
			/// Gets the number of child accessible objects.
			/// </summary>
			/// <returns>Number of child accessible objects.</returns>
			public override int GetChildCount()
			{
				// Increment the count by 1 in order to account for the editor's access object
				int count = 1;

                if ( this.Editor is EditorWithMask )
				{
					count += 1;

					if ( this.Owner.Focused )
						count += 1;
				}

				count += base.GetChildCount();

				return count;
			}

			/// <summary>
			/// Gets or sets the value of the accessible object.
			/// </summary>
			public override string Value
			{
				get
				{
					if (this.Editor.IsExitingEditMode)
						return null;

					if (this.GetChildCount() > 0 )
						return this.GetChild( 0 ).Value;
                    else 
					    return base.Value;
				}
				set
				{
					// since the child item is what displays text, delegate to
					// that element
					if ( this.GetChildCount() > 0 )
						this.GetChild( 0 ).Value = value;

                    base.Value = value;
				}
			}

			/// <summary>
			/// Gets the accessible object child that has the keyboard focus.
			/// </summary>
			/// <returns>An AccessibleObject that specifies the currently focused child. This method returns null if no object has the focus.</returns>
			public override AccessibleObject GetFocused()
			{
				if ( this.Owner.Focused )
					return this.GetChild( 0 ).GetFocused();

				return base.GetFocused();
			}

			/// <summary>
			/// Gets the currently selected child.
			/// </summary>
			/// <returns>An AccessibleObject that represents the selected child, or null if no child is selected.</returns>
			public override AccessibleObject GetSelected()
			{
				return this.GetChild( 0 ).GetSelected();
			}
		}

		#endregion EditorButtonControlAccessibleObject Class

		#region Accessibility Methods

		/// <summary>
		/// Creates a new accessibility object for this control. 
		/// </summary>
		/// <returns>A new AccessibleObject for this control</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new EditorButtonControlAccessibleObject( this );
		}

		/// <summary>
        /// Called when an event occurred on the Internal Editor which requires any listening aacessibility clients to be notified
		/// </summary>
        internal protected virtual void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
		{
			if ( !this.IsHandleCreated )
				return;

			bool hasMask = this.InternalEditor is EditorWithMask;

			// only handle common appearance events - not selection events
			switch ( eventId )
			{
				case  AccessibleEvents.Focus:
					// with a mask, the focus element follows the editor and the active character
					this.AccessibilityNotifyClients( eventId, hasMask ? 2 : 0 );
					break;
				case  AccessibleEvents.Selection:
					// with a mask, the active character follows the editor
					this.AccessibilityNotifyClients( eventId, hasMask ? 1 : 0 );
					break;
				case  AccessibleEvents.Reorder:
				case  AccessibleEvents.ValueChange:
					// We need to notify all the children and not just the editor's access object that the value
					// has changed because we need to notify the underlying text area of the mask which is a 
					// child of the EditorAccessibleObject,.
					//
					this.AccessibilityNotifyClients( eventId, -1 );
					break;
			}
		}

		/// <summary>
		/// Occurs when the this control gets focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
		}

		#endregion Accessibility Methods

		#region IImageListProvider Members

		ImageList IImageListProvider.ImageList
		{
			get
			{
				return this.ImageList;
			}
		}

		#endregion IImageListProvider Members

        #region Events

		#region EditorButtonClick Event
		/// <summary>
		/// Called whenever an <see cref="EditorButtonBase"/> has been clicked.
		/// </summary>
		[LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_EditorButtonControlBase_E_EditorButtonClick")]
        public event EditorButtonEventHandler EditorButtonClick
        {
            add
            {
                this.Events.AddHandler(EVENT_EDITORBUTTONCLICK, value);
            }
            
            remove
            {
                this.Events.RemoveHandler(EVENT_EDITORBUTTONCLICK, value);
            }
        }
		#endregion // EditorButtonClick Event       
		#region EditorSpinButtonClick Event

		/// <summary>
		/// Occurs when one of the spin buttons is clicked.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_E_EditorSpinButtonClick")]
        [LocalizedCategory("LC_Action")]
        public event SpinButtonClickEventHandler EditorSpinButtonClick
        {
            add
            {
                this.Events.AddHandler(EVENT_EDITORSPINBUTTONCLICK, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_EDITORSPINBUTTONCLICK, value);
            }
        }

		#endregion // EditorSpinButtonClick Event
		#region AfterEditorButtonCloseUp Event

		/// <summary>
		/// Occurs after any dropdown portion of an <see cref="DropDownEditorButton"/>, such as a <see cref="ValueList"/> or <see cref="MonthCalendar"/>, is removed from view.
		/// </summary>
		[LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_EditorButtonControlBase_E_AfterEditorButtonCloseUp")]
        public event EditorButtonEventHandler AfterEditorButtonCloseUp
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTEREDITORBUTTONCLOSEUP, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_AFTEREDITORBUTTONCLOSEUP, value);
            }
        }


		#endregion // AfterEditorButtonCloseUp Event
		#region BeforeEditorButtonDropDown Event

		/// <summary>
		/// Occurs when one of the buttons with a dropdown (<see cref="DropDownEditorButton"/>) is clicked and prior to showing the dropdown.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_E_BeforeEditorButtonDropDown")]
		[LocalizedCategory("LC_Action")]
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFOREEDITORBUTTONDROPDOWN, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFOREEDITORBUTTONDROPDOWN, value);
            }
        }

		#endregion // BeforeEditorButtonDropDown Event
		#region InitializeEditorButtonCheckState Event

        /// <summary>
        /// Occurs when a button that supports toggling its check state is about to display initially so it allows a custom check state to be set.
        /// </summary>
		[LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_EditorButtonControlBase_E_InitializeEditorButtonCheckState")]
        public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
        {
            add
            {
                this.Events.AddHandler(EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value);
            }
        }
        
        #endregion // InitializeEditorButtonCheckState Event		
        #region BeforeEditorButtonCheckStateChanged Event

		/// <summary>
		/// Occurs before the check state changes on one of the <see cref="EditorButtonBase"/> objects with toggling.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_E_BeforeEditorButtonCheckStateChanged")]
        [LocalizedCategory("LC_Action")]
        public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORECHECKSTATECHANGED, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORECHECKSTATECHANGED, value);
            }
        }

        #endregion // BeforeEditorButtonCheckStateChanged Event
        #region AfterEditorButtonCheckStateChanged Event

		/// <summary>
		/// Occurs after the check state changes on one of the <see cref="EditorButtonBase"/> objects with toggling.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_E_AfterEditorButtonCheckStateChanged")]
        [LocalizedCategory("LC_Action")]
        public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERCHECKSTATECHANGED, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERCHECKSTATECHANGED, value);
            }
        }

        #endregion // AfterEditorButtonCheckStateChanged Event

		#region On<event>

        /// <summary>
        /// Raises the <see cref="BeforeEditorButtonCheckStateChanged"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="BeforeCheckStateChangedEventArgs"/>).</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged(BeforeCheckStateChangedEventArgs e)
        {
            BeforeCheckStateChangedEventHandler eventDelegate = (BeforeCheckStateChangedEventHandler)Events[EVENT_BEFORECHECKSTATECHANGED];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the <see cref="AfterEditorButtonCheckStateChanged"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="EditorButtonEventArgs"/>).</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged(EditorButtonEventArgs e)
        {
            EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)Events[EVENT_AFTERCHECKSTATECHANGED];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the <see cref="EditorButtonClick"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="EditorButtonEventArgs"/>).</param>
		protected virtual void OnEditorButtonClick(EditorButtonEventArgs e)
        {
            EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)Events[EVENT_EDITORBUTTONCLICK];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }
        
		/// <summary>
        /// Raises the <see cref="InitializeEditorButtonCheckState"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="InitializeCheckStateEventArgs"/>).</param>
		protected virtual void OnInitializeEditorButtonCheckState(InitializeCheckStateEventArgs e)
        {
            InitializeCheckStateEventHandler eventDelegate = (InitializeCheckStateEventHandler)Events[EVENT_INITIALIZEEDITORBUTTONCHECKSTATE];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }

		/// <summary>
        /// Raises the <see cref="EditorSpinButtonClick"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="SpinButtonClickEventArgs"/>).</param>
		protected virtual void OnEditorSpinButtonClick(SpinButtonClickEventArgs e)
		{
            SpinButtonClickEventHandler eventDelegate = (SpinButtonClickEventHandler)Events[EVENT_EDITORSPINBUTTONCLICK];

            if (eventDelegate != null)
                eventDelegate(this, e);
		}

        /// <summary>
        /// Raises the <see cref="BeforeEditorButtonDropDown"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="BeforeEditorButtonDropDownEventArgs"/>).</param>
		protected virtual void OnBeforeEditorButtonDropDown(BeforeEditorButtonDropDownEventArgs e)
        {
            BeforeEditorButtonDropDownEventHandler eventDelegate = (BeforeEditorButtonDropDownEventHandler)Events[EVENT_BEFOREEDITORBUTTONDROPDOWN];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Raises the <see cref="AfterEditorButtonCloseUp"/> event.
		/// </summary>
        /// <param name="e">Event args describing the event ( <see cref="EditorButtonEventArgs"/>).</param>
		protected virtual void OnAfterEditorButtonCloseUp(EditorButtonEventArgs e)
        {
            EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)Events[EVENT_AFTEREDITORBUTTONCLOSEUP];

            if (eventDelegate != null)
                eventDelegate(this, e);
        }

		#endregion // On<event>

        // Event members
        private static object EVENT_EDITORBUTTONCLICK = new object();
        private static object EVENT_AFTEREDITORBUTTONCLOSEUP = new object();
        private static object EVENT_BEFOREEDITORBUTTONDROPDOWN = new object();
        private static object EVENT_EDITORSPINBUTTONCLICK = new object();
        private static object EVENT_INITIALIZEEDITORBUTTONCHECKSTATE = new object();
        private static object EVENT_BEFORECHECKSTATECHANGED = new object();
        private static object EVENT_AFTERCHECKSTATECHANGED = new object();
        

        #endregion // Events

        #region Editor Abstracts

        /// <summary>
        /// Returns the Editor object for the control.
        /// </summary>
        protected abstract EmbeddableEditorButtonBase InternalEditor{ get; }
        /// <summary>
        /// Indicates if the control has an Editor object. This is to avoid creating an Editor object if we don't need one.
        /// </summary>
        protected abstract bool HasInternalEditor{ get; }
        /// <summary>
        /// Returns the Editor object for the control.
        /// </summary>
        protected abstract EmbeddableEditorButtonBase ExternalEditor{ get; }
        /// <summary>
        /// Indicates if the control has an Editor object. This is to avoid creating an Editor object if we don't need one.
        /// </summary>
        protected abstract bool HasExternalEditor{ get; }
		/// <summary>
		/// The Editor owner object.
		/// </summary>
		protected abstract EmbeddableEditorOwnerBase EditorOwner { get; }

        #endregion Editor Abstracts

        #region EditorButtonOwnerInfo

        /// <summary>
        /// A base class for clients which need to implement an EmbeddableEditorOwnerBase
        /// </summary>
		public abstract class EditorButtonOwnerInfo : EmbeddableEditorOwnerBase
        {
            private EditorButtonControlBase control;

            protected EditorButtonOwnerInfo(EditorButtonControlBase control)
            {
				this.control = control;
            }

            public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
            {
                control.OnEditorAccessibleEventOccurred(eventId);
            }


            #region ShowInkButton
            public override ShowInkButton GetShowInkButton(object ownerContext)
            {
                return this.control.ShowInkButton != ShowInkButton.Default
                    ? this.control.ShowInkButton
                    : base.GetShowInkButton(ownerContext);
            }
            #endregion ShowInkButton
            #region GetEditor

            public override EmbeddableEditorBase GetEditor(object ownerContext)
            {
                  return this.control.InternalEditor;

            }
            #endregion GetEditor
            #region GetEditorElement
            /// <summary>
            /// We use this to allow an editor to get its associated EmbeddableUIElementBase
            /// </summary>
            /// <param name="ownerContext">General purpose context object. Allows context to be passed in when using the same owner for multiple elements 
            /// that shouldn't all return the same information.</param>
            /// <returns>the EmbeddableUIElementBase associated with an ownerContext.</returns>
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
			{
				// Get the element that is associated with this editor.
				// We need to walk the UIElements to find the one that corresponds to this editor.				
				//
				UIElement uiElement = ((IUltraControlElement)this.control).MainUIElement;

				if (uiElement == null)
					return null;

                return uiElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			}
            #endregion GetEditorElement
            #region DesignMode
            public override bool DesignMode
            {
                get { return this.control.DesignMode; }
            }
            #endregion DesignMode
            #region GetControl

            /// <summary>
            /// We use this to allow the editor to get its assoicated control
            /// </summary>
            /// <param name="ownerContext">General purpose context object. Allows context to be passed in when using the same owner for multiple elements 
            /// that shouldn't all return the same information.</param>
            /// <returns>The assoicated control.</returns>
            public override Control GetControl(object ownerContext)
            {
                return this.control;
            }
            #endregion GetControl
            #region IsEnabled
            /// <summary>
            ///  We use this to allow the editor to get the owner's Enabled property.
            /// </summary>
            /// <param name="ownerContext">General purpose context object. Allows context to be passed in when using the same owner for multiple elements 
            /// that shouldn't all return the same information.</param>
            /// <returns>Returns the true if the control is Enabled otherwise false.</returns>

            public override bool IsEnabled(object ownerContext)
            {
                return this.control.Enabled;
            }
            #endregion IsEnabled
            #region OnEditorMouseDown
            /// <summary>
            /// Delegated method for handle an editor MouseDown event
            /// </summary>
            /// <param name="embeddableElem">The EmbeddableUIElementBase that is being clicked.</param>
            /// <param name="e">EmbeddableMouseDownEventArgs</param>
            public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
            {
                Control control = this.control;

                bool eatMessage = true;

                if (control != null && control.Enabled && embeddableElem != null && embeddableElem.HasAncestor(((IUltraControlElement)control).MainUIElement))
                {
                    // Since we're setting the focus to the UltraTextEditor (i.e. actually the 
                    // underlying embedded textbox). If we leave the message unhandled then
                    // the base WndProc will cause the control to get the focus. Otherwise the
                    // on quiting an editor called from a GotFocus event, the exiting editor takes
                    // precedence over the thing setting the focus.
                    //
                    if (!control.ContainsFocus)
                    {
                        try
                        {
                            UltraControlBase.FocusHelper(control);
                        }
                        catch
                        {
                            // for .NET cf, the UltraTextEditor does not implement all of the 
                            // complex focus logic that the full version does so we'll just
                            // trap this exception. Fail gracefully.
                        }
                    }

                    eatMessage = !control.Enabled || !control.ContainsFocus;
                }

                e.EatMessage = eatMessage;
            }
            #endregion OnEditorMouseDown
			#region EnterEditModeOnClick
			public override bool EnterEditModeOnClick(object ownerContext)
			{
				return this.control.ContainsFocus;
			}
			#endregion EnterEditModeOnClick
        }

        #endregion EditorButtonOwnerInfo    
    }
}
