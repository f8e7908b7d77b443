namespace Infragistics.Win 
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;    
    using Infragistics.Shared;
    using Infragistics.Win.Layout;

    /// <summary>
    /// An object which provides the functionality necessary to allow turning a value on or off.
    /// </summary>
	/// <remarks>
	/// <p class="body">The CheckEditor provides the functionality required to implement a check box editor that can be 
    /// embedded in any object. The CheckEditor contains within it all services for editing objects that use two state logic, with 
    /// a toggle style or a standard check box style end user interface.</p>
	/// <p class="body">The CheckEditor extends the capabilities of a standard check box, providing rich cell 
    /// data presentations that support fine font control and select / hot tracking appearances. This appearance details are 
    /// also customizeable at design or run time. The CheckEditor can also use the native Visual Style resources and upon 
    /// detection of a client machine running Windows Xp, will present correctly.</p>
	/// <p class="body">The cornerstone of the CheckEditor itself is its appearance. The CheckEditor APIs allow the end user programmer
    /// to define appearances for the CheckEditor and its Value (or cell) elements. An appearance defines attributes such as color, font
    /// style and texture. The use of appearances is optional, if no customized appearance have been supplied, the CheckEditor
    /// merely inherits any existing appearance from its parent, be it a form, the grid or the Band being viewed. </p>
	/// <p class="body">In addition to its programmatic API, the CheckEditor 
    /// allows its appearance to be defined at design time via the VS.NET designer, as the CheckEditor can be used as the editor for a
    /// DataColumn. </p>
	/// </remarks>
	public class CheckEditor : EmbeddableEditorBase
	{
        #region Events

        #region BeforeCheckStateChanged

        /// <summary>
        /// Delegate for handling the BeforeCheckStateChanged event.
        /// </summary>
        public delegate void BeforeCheckStateChangedHandler(object sender, System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// Occurs when the CheckState property is about to change
        /// </summary>
        public event BeforeCheckStateChangedHandler BeforeCheckStateChanged;

        #endregion // BeforeCheckStateChanged
		
        #region AfterCheckStateChanged

        /// <summary>
        /// Delegate for handling the AfterCheckStateChanged event.
        /// </summary>
        public delegate void AfterCheckStateChangedHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Occurs after the CheckState property changes
        /// </summary>
        public event AfterCheckStateChangedHandler AfterCheckStateChanged;

        #endregion // AfterCheckStateChanged
		
        #region ValidateCheckState

        /// <summary>
        /// Delegate for handling the ValidateCheckState event.
        /// </summary>
        public delegate void ValidateCheckStateHandler(object sender, ValidateCheckStateEventArgs e);

        /// <summary>
        /// Occurs when the CheckState is about to change
        /// </summary>
        public event ValidateCheckStateHandler ValidateCheckState;

        #endregion // ValidateCheckState

		#endregion // Events

        #region Private Vars

        private bool checkStateShouldFireValueChanged = true;

        private AppearanceHolder checkedAppearanceHolder;
        private AppearanceHolder indeterminateAppearanceHolder;
        private AppearanceHolder hotTrackingAppearanceHolder;

        private string text = "";
        private EditCheckStyle style;
		private ContentAlignment checkAlign = ContentAlignment.MiddleLeft;

		private CheckState checkState;
		private bool threeState;

		internal bool buttonStateDirty;

		#endregion // Private Vars

        #region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public CheckEditor() : this( null ) { }

        /// <summary>
        /// constructor
        /// </summary>
        public CheckEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
        {
            // Shared Object Name
            this.EditorSharedObjectName = "CheckEditor";
        }

		#endregion // Constructor

        #region Base Overrides

        /// <summary>
        /// Called when a sub object's property is changed.
        /// </summary>
        /// <param name="propChange">Provides information about the change that occured and the sender of the notification.</param>
        /// <remarks>
        /// <p class="body">Called when a sub object provided for the a property on this object has had a change made to one of its properties. For example, MarginsReference of Style object.</p>
        /// <p class="body">This method simply implements the correct firing behavior, which is to invoke the PropertyChanged event for the property that is provided to this object that represents the sub object that was modified. In the example of the marginReference this method would fire up a property change event for the Style property since that is the propertyId that represents the MarginsReference sub object being changed.</p>
        /// </remarks>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            if ( this.HasCheckedAppearance && propChange.Source == this.checkedAppearanceHolder.RootAppearance )
                this.NotifyPropChange(CheckEditorPropertyIds.CheckedAppearance, propChange);
            else if ( this.HasHotTrackingAppearance && propChange.Source == this.hotTrackingAppearanceHolder.RootAppearance )
                this.NotifyPropChange(CheckEditorPropertyIds.HotTrackingAppearance, propChange);
            else if ( this.HasIndeterminateAppearance && propChange.Source == this.indeterminateAppearanceHolder.RootAppearance )
                this.NotifyPropChange(CheckEditorPropertyIds.IndeterminateAppearance, propChange);

            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Called after the editor has entered edit mode
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            this.checkState = ((EmbeddableCheckUIElement)this.ElementBeingEdited).GetOwnerCheckState(true);
            base.OnAfterEnterEditMode();
        }

        /// <summary>
        /// Returns true if this editor can be used to edit a value of the specified type
        /// </summary>
        /// <remarks>The type specified can be any value type or class that can be represented, including</remarks>
        /// <param name="type">Type to test</param>
        public override bool CanEditType( Type type )
        {
            if (this.DataFilter != null)
                return true;

            if ( typeof(bool) == type )
                return true;

            if ( typeof(String) == type )
                return true;

			if(typeof(CheckState) == type)
				return true;

            if ( type != null )
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                if ( null != converter && converter.CanConvertTo(typeof(bool)) )
                    return true;
            }

            return false;
        }

        // we need to do this since when the user presses the space bar we 
        // do not get an idle. Instead we get a key up
        //
        protected override void OnOwnerKeyUp(KeyEventArgs e)
        {
            base.OnOwnerKeyUp (e);

            // set the next state since we might be keyboard nav. Pressing the space bar will
            // move to the next value
            //
            if ( e.KeyCode == Keys.Space )
                this.SetNextState();
        }


		#region CanFocus

		/// <summary>
		/// Returns true if the embeddable editor can have focus. This is overridden from Control.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
                return false;
			}
		}

		#endregion // CanFocus

        /// <summary>
        /// Returns true if the specified type can be represented using this editor
        /// </summary>
        /// <remarks>This version of the method is identical to CanEditType</remarks>
        /// <param name="type">Type to test</param>
        public override bool CanRenderType( Type type )
        {
            return this.CanEditType(type);
        }


        /// <summary>
        /// Moves input focus to the embeddable editor if possible
        /// </summary>
        /// <remarks>
        /// <p class="body">This is overridden from Control. CheckEditor does not accept input focus as it is only 
        /// interested in toggling its value in response to a mouse click. Returns false always.</p>
        /// </remarks>
        /// <returns>True if focus could be transferred, false if it could not.</returns>
        public override bool Focus()
        {
			return false;
        }

        /// <summary>
        /// Returns true if the embedded editor has input focus.
        /// </summary>
        /// <remarks>
        /// This is overridden from Control.
        /// <p class="body">Returns true if the editor is the control that currently has input focus.</p>
        /// </remarks>
        public override bool Focused
        {
            get
            {
                EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;
                if ( elementBeingEdited == null )
                    return false;

                return elementBeingEdited.Owner.ShouldDrawFocus( elementBeingEdited.OwnerContext );
            }
        }
        /// <summary>
        /// Calculates the recommended size of the embeddable editor based on the specified parameters via the sizeInfo parameter. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the <b>Size</b> that should be used when rendering the embeddable editor.</p>
        /// </remarks>
        /// <param name="sizeInfo">An object containing information about the desired size of the editor</param>
        /// <returns>The recommended size of the editor.</returns>
        /// <seealso cref="EmbeddableEditorBase.EditorSizeInfo"/>
        protected override Size GetSize(ref EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase owner     = sizeInfo.Owner;
            object                    context   = sizeInfo.OwnerContext;

            // obtain the correct owner font            
            //
            Size			textSize;
            AppearanceData	appearanceData		= new AppearanceData();
            AppearancePropFlags	requestedProps		= 
				AppearancePropFlags.FontName | AppearancePropFlags.ImageHAlign | AppearancePropFlags.Image |
				AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | 
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout 
				| AppearancePropFlags.FontSize ;

            owner.ResolveAppearance( context, 
                                     ref appearanceData, 
                                     ref requestedProps, 
                                     EmbeddableEditorArea.Text );

            // temporary font
            Font fontTemp		= null;

            // get the control's font
            Font currentFont    = owner.GetControl( context ).Font;

            // check validity of font data
            if ( appearanceData.HasFontData )
            {
                // create temoporary font, but
                // return value may be null
                fontTemp = appearanceData.CreateFont( currentFont );
                if ( fontTemp != null )
                    currentFont = fontTemp;
            }


            // obtain cached graphics object (cached on a per thread, data type, and owner context basis)
            Graphics graphics   = owner.GetCachedGraphics( context );


            textSize = Size.Ceiling( DrawUtility.MeasureString( graphics, this.Text, currentFont, owner, context ) );

            if ( sizeInfo.MaxTextWidth > 0 )
                textSize.Width = Math.Min( sizeInfo.MaxTextWidth, textSize.Width );


            if ( fontTemp != null )
                fontTemp.Dispose();


            // release cached graphics object
            // (we are done measuring strings)
            owner.ReleaseCachedGraphics( graphics );

            
            EditCheckStyle style = this.Style;

            if ( style == EditCheckStyle.Check )
            {
                Control ctl = owner.GetControl( context );

                IUltraControlElement ultraControlElement = ctl as IUltraControlElement;
                ControlUIElementBase controlElement      = ultraControlElement != null ? ultraControlElement.MainUIElement : null;


                Size glyphSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, 
                                                                   owner, 
                                                                   context, 
                                                                   controlElement );

                textSize.Width += glyphSize.Width  + 1;
                textSize.Height = Math.Max( textSize.Height, glyphSize.Height + 1 );
            }

            object image = appearanceData.Image;

            if ( image != null )
            {
                Image imageActual = appearanceData.GetImage( owner.GetImageList( context ) );

                if ( imageActual != null )
                {
                    if ( appearanceData.ImageHAlign != HAlign.Center )
                        textSize.Width += imageActual.Width;

                    textSize.Height = Math.Max( textSize.Height, imageActual.Height );
                }
            }

            textSize.Width  += 4;
            textSize.Height += 4;
                    

            return textSize;
        }

        /// <summary>
        /// Returns true if the key specified is handled by the control or optionally should be interpreted as an input key and not used as a shortcut. This is also used to see if keys should be sent to the control's ProcessDialogKey method or wait for WM_KEYDOWN.
        /// </summary>
        /// <param name="keyData">Key to test including modifiers</param>
        /// <returns>Boolean true if the key is an input key</returns>
        public override bool IsInputKey( Keys keyData )
        {
            // return true for the Spacebar, in the event that we currently have the 
            // input focus. Returning true for the spacebar allows the form to do 
            // button clicks when appropriate. If we don't return true here, then
            // the spacebar will cause the control to process the escape key of the last
            // time we had the input focus.
            // 
            if ( this.IsInEditMode && keyData == Keys.Space )
                return true;

            return false;
        }

		#region IsValid

		/// <summary>
		/// Property: Returns true whenever the current value is valid per the result of Validate.  
		/// </summary>
		public override bool IsValid 
		{ 
			get
			{ 
				if( this.IsInEditMode == false )
					throw new NotSupportedException(SR.GetString("LE_System.NotSupportedException_5"));

				// CheckEditor ALWAYS returns true - the value is imposed in the UI
				return true;
			} 
		}

		#endregion // IsValid

		#region Value
		/// <summary>
		/// Gets/sets the current data value
		/// </summary>
		/// <remarks>
		/// This returns the Value conformed per the current data type of the owner.  Note that if you set this property, the new value will be validated per the Validate routine.  If your new value is illegal, a Validation Failing error will occur since there will be an attempt to correct the data before setting it into the Value.
		/// </remarks>
		public override object Value
		{
			get 
			{ 
				EmbeddableUIElementBase	elem		= this.ElementBeingEdited;
                EmbeddableEditorOwnerBase owner     = elem == null ? null : elem.Owner;
                object                    context   = elem == null ? null : elem.OwnerContext;

				return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, owner, context );
			}
			set 
			{
				EmbeddableUIElementBase	elem		= this.ElementBeingEdited;
                EmbeddableEditorOwnerBase owner     = elem == null ? null : elem.Owner;
                object                    context   = elem == null ? null : elem.OwnerContext;

				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, owner, context );
				this.SetEditorValueInternal( value );
			}
        }

        /// <summary>
        /// Sets the editor's value in its native format without converting it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetEditorValueInternal( object newVal )
        {
            // only change the value if it is different from the current state
            //
            CheckState	newState	= this.CheckState;
			EmbeddableUIElementBase elem = this.ElementBeingEdited;

            // Pass the element being edited so we determine the check state as it pertains to the cell to which
            // this element is being held onto by the form.
            //
			newState = CalculateCheckState( newVal, this, elem.Owner, elem.OwnerContext );

            if ( this.CheckState != newState )
            {
                // suspend firing the ValueChanged event since attempting to set
                // the checkstate will cause the event to fire if necessary
                //
				checkStateShouldFireValueChanged = false;

                this.CheckState = newState;

                checkStateShouldFireValueChanged = true;

                this.RaiseValueChangedEvent();
            }
        }

        #endregion //Value
   		
		#region GetEmbeddableElementType
	
		/// <summary>
		/// Returns the System.Type of the embeddable element that should be used to display this editor when it is not in edit mode.
		/// </summary>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof( EmbeddableCheckUIElement );
		}

		#endregion	// GetEmbeddableElementType

		#region GetEmbeddableElement

		/// <summary>
		/// Returns an embeddable UI element to display and optionally edit the value represented by this embeddable editor. When the method is called the editor will use the previousElement paramater if it is the correct type for this editor, otherwise this method will generate a new UI element instance.
		/// </summary>
		/// <param name="parentElement">Reference to the parent UIElement of the element that will be returned from this method.</param>
		/// <param name="owner">Reference to the EmbeddableEditorOwner that owns this embeddable editor.</param>
		/// <param name="ownerContext">Context of the owner.</param>
		/// <param name="includeEditElements">If true the element or any child elements will include UI elements for adjusting the value (i.e. spin button, drop down, etc.)</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether the UIElement will reserve space for any edit elements or not.</param>
		/// <param name="drawOuterBorders">If true then the outer borders of the editor will be drawn. When rendering inside the grid this parameter is generally false if the cell is active or selected.</param>
		/// <param name="isToolTip">Indicates whether the element is being used for a tooltip.</param>
		/// <param name="previousElement">Reference to a UIElement that was previously returned from this method. If null (or Nothing if VB) or of an incorrect type for this editor, then this method will generate a new UIElement instance.</param>
		/// <returns>UIElement to be used for visual representation of this data type.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( 
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner, 
			object ownerContext,
			bool includeEditElements, 
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
			EmbeddableCheckUIElement elem = null;

            if ( previousElement != null &&
                previousElement.GetType() == typeof(EmbeddableCheckUIElement) )
                 elem = previousElement as EmbeddableCheckUIElement;

			// Check for the previous element being the same as the elem being edited first.
			// 
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableCheckUIElement;
			}

			// If the previous element is reused and if it's still embedded in the parent,
			// then we can reuse it. Otherwise pass a null previous element to the constructor 
			// since we won't be able to reuse the previous element. This way it will create a new
			// intance of the element.
			//
			if ( null != previousElement && null != elem && elem.Parent == parentElement && previousElement is EmbeddableCheckUIElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableCheckUIElement;
			}
			
			return new EmbeddableCheckUIElement( parentElement, 
				                              owner, 
				                              this, 
				                              ownerContext, 
				                              includeEditElements,
				                              reserveSpaceForEditElements,
				                              drawOuterBorders,
                                              isToolTip );
		}

		#endregion	// GetEmbeddableElement

        #region CurrentEditText

        /// <summary>
        /// Returns a string representing the text of the editor based on its current state.
        /// </summary>
        public override string CurrentEditText
        {
            get            
            {
                EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;

                return this.DataValueToText( this.Value, elementBeingEdited.Owner, elementBeingEdited.OwnerContext );
            }
        }

        #endregion // CurrentEditText 

        #endregion  // Base Overrides

		#region Public Properties

		#region CheckedAppearance

		/// <summary>
		/// Returns an AppearanceData structure that applies settings used when the check box is checked.
		/// </summary>
        public AppearanceBase CheckedAppearance
		{
			get 
			{
				if ( null == this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();
					this.checkedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				return this.checkedAppearanceHolder.Appearance; 
			} 

			set
			{
				if ( this.checkedAppearanceHolder == null || 
					!this.checkedAppearanceHolder.HasAppearance ||
					!( value == this.checkedAppearanceHolder.Appearance ))
				{
					if ( this.checkedAppearanceHolder == null )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();

						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.checkedAppearanceHolder.Appearance = value;

					base.NotifyPropChange( CheckEditorPropertyIds.CheckedAppearance );
                }
			}

		}

		#endregion // Checked Appearance

		#region HotTrackingAppearance

		/// <summary>
		/// Returns an instance of AppearanceBase that applies settings used when the check box is in a hot tracking state.
		/// </summary>
		public AppearanceBase HotTrackingAppearance
		{
			get 
			{
				if ( null == this.hotTrackingAppearanceHolder )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				return this.hotTrackingAppearanceHolder.Appearance; 
			} 

			set
			{
				if ( this.hotTrackingAppearanceHolder == null || 
					!this.hotTrackingAppearanceHolder.HasAppearance ||
					!( value == this.hotTrackingAppearanceHolder.Appearance ))
				{
					if ( this.hotTrackingAppearanceHolder == null )
					{
						this.hotTrackingAppearanceHolder = new AppearanceHolder();

						this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackingAppearanceHolder.Appearance = value;

					base.NotifyPropChange( CheckEditorPropertyIds.HotTrackingAppearance );
				}
			}
		}

		#endregion // Hot Tracking Appearance

		#region IndeterminateAppearance

		/// <summary>
		/// Returns an AppearanceData structure that applies settings used when the check box is in an indeterminate state.
		/// </summary>
		public AppearanceBase IndeterminateAppearance
		{
			get 
			{
				if ( null == this.indeterminateAppearanceHolder )
				{
					this.indeterminateAppearanceHolder = new AppearanceHolder();
					this.indeterminateAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				return this.indeterminateAppearanceHolder.Appearance; 
			} 

			set
			{
				if ( this.indeterminateAppearanceHolder == null || 
					!this.indeterminateAppearanceHolder.HasAppearance ||
					!( value == this.indeterminateAppearanceHolder.Appearance ))
				{
					if ( this.indeterminateAppearanceHolder == null )
					{
						this.indeterminateAppearanceHolder = new AppearanceHolder();

						this.indeterminateAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.indeterminateAppearanceHolder.Appearance = value;

					base.NotifyPropChange( CheckEditorPropertyIds.IndeterminateAppearance );
				}
			}
		}

		#endregion // Indeterminate Appearance

		#region HasHotTrackingAppearance

		/// <summary>
		/// Returns true if HotTrackingAppearance has been set; otherwise false.
		/// </summary>
		public bool HasHotTrackingAppearance
		{
			get
			{
				if ( null == this.hotTrackingAppearanceHolder )
					return false;

				return this.hotTrackingAppearanceHolder.HasAppearance;
			}
		}

		#endregion // HasHotTrackingAppearance

		#region HasCheckedAppearance
		/// <summary>
		/// Returns true if CheckedAppearance has been set; otherwise false.
		/// </summary>
		public bool HasCheckedAppearance
		{
			get 
			{ 
				if ( null == this.checkedAppearanceHolder )
					return false;

				return this.checkedAppearanceHolder.HasAppearance; 
			} 
		}
		#endregion HasCheckedAppearance

		#region HasIndeterminateAppearance

		/// <summary>
		/// Returns true if IndeterminateAppearance has been set; otherwise false.
		/// </summary>
		public bool HasIndeterminateAppearance
		{
			get
			{
				if ( null == this.indeterminateAppearanceHolder )
					return false;

				return this.indeterminateAppearanceHolder.HasAppearance;
            }
        }
        #endregion HasIndeterminateAppearance

        #region Text

        /// <summary>
        /// Text to be displayed next to check box
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        #endregion Text

        #region Style

        /// <summary>
        /// Controls the appearance of the checkbox.
        /// </summary>
		public EditCheckStyle Style
        {
            get { return style; }
            set { style = value; }
        }
        #endregion Style

		#region CheckAlign

		/// <summary>
		/// Returns or sets a value indicating the alignment of the editor's image when the style is not check.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.checkAlign;
			}
			set
			{
				this.checkAlign = value;
			}
		}
		#endregion CheckAlign

        #region WantsOwnerKeyEvents

        // we need to do this since when the user presses the space bar we 
        // do not get an idle. Instead we get a key up
        //
        /// <summary>
        /// Indicates whether the editor wants to receive key events from the owner form
        /// </summary>
        protected override bool WantsOwnerKeyEvents
        {
            get
            {
                return true;
            }
        }
        #endregion WantsOwnerKeyEvents

        #region CheckState
		/// <summary>
		/// Returns or sets a value indicating the editor's current CheckState (checked, unchecked, indeterminate)
		/// </summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( value != this.checkState )
				{
					try
					{
						this.buttonStateDirty = true;

						// fire the event to see if the item change should be cancelled
						//
						if ( null != this.BeforeCheckStateChanged )
						{
							CancelEventArgs e = new CancelEventArgs( false );
							this.BeforeCheckStateChanged( this, e );

							if ( e.Cancel ) 
							{
								EmbeddableUIElementBase elem = this.ElementBeingEdited;
								elem.DirtyChildElements( ! elem.IsDrawing );
								return; 
							}
						}

						// Save the current checkState value so we can fire
						// RaiseValueChangedEvent later if necessary.
						//
						CheckState currCheckState = this.checkState;

						// The ValidateCheckState event lets the app validate cell values
						// in multi-cell operations.
						//
						ValidateCheckStateEventArgs ev = new ValidateCheckStateEventArgs( value );

						// fire the event to see new value
						// 
						if ( null != this.ValidateCheckState )
							this.ValidateCheckState( this, ev );

						this.checkState = ev.NewCheckState;

						// only raise the ValueChanged event if the checkstate really changed
						//
						// Since the handler for the above ValidateCheckState will set the new value
						// we can't compare this value anymore so let's use the saved away value
						// of the check state from before the above event was fired.
						//
						if ( this.checkStateShouldFireValueChanged && this.checkState != currCheckState )
						{
							this.RaiseValueChangedEvent();
						}

						EmbeddableUIElementBase elemx = this.ElementBeingEdited;

						if ( null != elemx )
							elemx.DirtyChildElements( !elemx.IsDrawing );

						// fire the AfterCheckStateChanged event
						//
						if ( null != this.AfterCheckStateChanged )
							this.AfterCheckStateChanged( this, new System.EventArgs() );
					}
					finally
					{
						this.buttonStateDirty = false;
					}
				}
			}
		}
		#endregion CheckState

        #region ThreeState

		/// <summary>
		/// Returns or sets a valuable indicating whether the editor supports three states (checked, unchecked, indeterminate).
		/// </summary>
		public bool ThreeState
		{
			get { return this.threeState; }
			set { this.threeState = value; }
		}

		#endregion ThreeState

		#region ResolveAppearance

		/// <summary>
		/// Initializes specified AppearanceData structure with the display settings appropriate for the Editor
		/// </summary>
		/// <remarks>
		/// Use the ResolveAppearance method to transfer the <see cref="AppearanceData"/> properties to the specified object (an <see cref="AppearanceData"/> object). Pass in a <see cref="AppearancePropFlags"/>
		/// that specifies what specific properties to resolve. Use the hotTracking member to specify whether you resolve for hot track appearance.
		/// </remarks>
		/// <param name="appearance">The AppearanceData structure to initialize.</param>
		/// <param name="requestedProps">The AppearancePropFlags instance to determine the appearance information that should be resolved.</param>
		/// <param name="hotTracking">True if mouse is over object.</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
			                           ref AppearancePropFlags requestedProps,	
			                           bool hotTracking )
		{
            this.ResolveAppearance( ref appearance, ref requestedProps, hotTracking, this.CheckState );
        }

		/// <summary>
		/// Initializes specified AppearanceData structure with the display settings appropriate for the Editor
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the ResolveAppearance method to transfer the AppearanceData properties to the specified object (an AppearanceData object). Pass in a AppearancePropFlags 
		/// that specifies what specific properties to resolve. Use the hotTracking/checkState members to specify appearance attributes to consider 
		/// while resolving the appearance.</p>
		/// </remarks>
		/// <param name="appearance">AppearanceData structure to initialize.</param>
		/// <param name="requestedProps">AppearancePropFlags instance to determine the appearance information that should be resolved.</param>
		/// <param name="hotTracking">A boolean parameter to determine whether to resolve the appearance for hot tracking appearance.</param>
		/// <param name="checkState">CheckState of the editor</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
									   ref AppearancePropFlags requestedProps,	
									   bool hotTracking,
									   System.Windows.Forms.CheckState checkState )
		{
			// merge the appearances based on the current state
			// 
			if ( hotTracking && HasHotTrackingAppearance )
				HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			if ( CheckState.Checked == checkState )
			{
				if ( this.HasCheckedAppearance )
					CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else if ( CheckState.Indeterminate == checkState && this.HasIndeterminateAppearance )
				IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion ResolveAppearance

		#endregion Public Properties

		#region Methods

		#region Private Methods

		internal void SetNextState() 
		{
			CheckState newState = CheckState.Unchecked;
            bool canChangeState = true;
			// Get the state from element since this editor
			// may be holding on to a check state of another cell.
			//
			EmbeddableUIElementBase elem = this.ElementBeingEdited;

            if ( null != elem && null != elem.Owner && elem.Owner.IsReadOnly( elem.OwnerContext ) )
            {
                canChangeState = false;
            }

			if ( null != elem && this == elem.Editor )
				newState =  ((EmbeddableCheckUIElement)elem).GetOwnerCheckState( );
			else
				newState = this.CheckState;

            if ( canChangeState )
			    newState = CalculateNextState( newState, this.ThreeState );
            else
                newState = this.CheckState;

            if ( null != elem )
            {
                this.SetNextState( newState );

				// We have to dirty the child elements or the checkboxes will not draw new
				// state until SetNextState is called before it knows the state properly.
				//
				elem = this.ElementBeingEdited;
				if ( null != elem )
					elem.DirtyChildElements( ! elem.IsDrawing );
            }
		}

        internal void SetNextState( CheckState newState )
        {
            this.SetEditorValueInternal( newState );
        }

		/// <summary>
		/// Gets the next check state based on the given current state and the three state paramter.
		/// </summary>
		internal static CheckState CalculateNextState( CheckState currentState, bool isThreeState )
		{
		    return Utilities.GetNextCheckState( currentState, isThreeState ); 
		}

		/// <summary>
		/// Calculates and returns a CheckState value that the specified value represents.
		/// </summary>
		internal static CheckState CalculateCheckState( object value, CheckEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == value || value is DBNull )
				return CheckState.Indeterminate;

			if ( value is CheckState )
				return (CheckState)value;

			if ( value is bool )
				return ((bool)value) ? CheckState.Checked : CheckState.Unchecked;

            // Use the convertors to convert the value to check state.
            // 
            object convVal = editor.ValueToDataValue( value, typeof( CheckState ), owner, ownerContext );

            if ( null != convVal )
                return (CheckState)convVal;

            convVal = editor.ValueToDataValue( value, typeof( bool ), owner, ownerContext );

            if ( convVal is bool )
                return ( (bool)convVal ) ? CheckState.Checked : CheckState.Unchecked;

			return CheckState.Unchecked;
		}
		
		#endregion Private Methods

		#region OnDispose

		/// <summary>
		/// Called after the Dispose method is invoked on this instance.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.checkedAppearanceHolder != null )
			{
				this.checkedAppearanceHolder = null;
			}

			if ( this.indeterminateAppearanceHolder != null )
			{
				this.indeterminateAppearanceHolder = null;
			}

			if ( this.hotTrackingAppearanceHolder != null )
			{
				this.hotTrackingAppearanceHolder = null;
			}
			// Always call base method last!
			base.OnDispose();
		}

		#endregion //OnDispose

		#region PropertySerialization

		#region ShouldSerializeHotTrackingAppearance

		/// <summary>
		/// Returns true if the HotTrackingAppearance property should be persisted
		/// </summary>
		public bool ShouldSerializeHotTrackingAppearance()
		{
			if ( this.HasHotTrackingAppearance )
				return this.hotTrackingAppearanceHolder.ShouldSerialize();
			return false;
		}

		#endregion ShouldSerializeHotTrackingAppearance

		#region ShouldSerializeCheckedAppearance

		/// <summary>
		/// Returns true if the CheckedAppearance property should be persisted
		/// </summary>
		public bool ShouldSerializeCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
				return this.checkedAppearanceHolder.ShouldSerialize();
			return false;
		}

		#endregion ShouldSerializeCheckedAppearance

		#region ShouldSerializeIndeterminateAppearance

		/// <summary>
		/// Returns true if the IndeterminateAppearance property should be persisted
		/// </summary>
		public bool ShouldSerializeIndeterminateAppearance()
		{
			if ( this.HasIndeterminateAppearance )
				return this.indeterminateAppearanceHolder.ShouldSerialize();
			return false;
		}

		#endregion ShouldSerializeIndeterminateAppearance

		#endregion // PropertySerialization

		#region ResetCheckedAppearance

		/// <summary>
		/// Resets CheckedAppearance to its default value causing ShouldSerializeCheckedAppearance to return false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset( );
				base.NotifyPropChange( CheckEditorPropertyIds.Appearance );

				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate();
			}
		}
		#endregion ResetCheckedAppearance

		#region ResetHotTrackingAppearance

		/// <summary>
		/// Resets HotTrackingAppearance to its default value causing ShouldSerializeHotTrackingAppearance to return false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingAppearance()
		{
			if ( this.HasHotTrackingAppearance )
			{
				this.hotTrackingAppearanceHolder.Reset( );
				base.NotifyPropChange( CheckEditorPropertyIds.Appearance );

				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate();
			}
		}
		#endregion ResetHotTrackingAppearance

		#region ResetIndeterminateAppearance

		/// <summary>
		/// Resets IndeterminateAppearance to its default value causing ShouldSerializeIndeterminateAppearance to return false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIndeterminateAppearance()
		{
			if ( this.HasIndeterminateAppearance )
			{
				this.indeterminateAppearanceHolder.Reset( );
				base.NotifyPropChange( CheckEditorPropertyIds.Appearance );

				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate();
			}
		}
		#endregion ResetIndeterminateAppearance

		#region OnBeforeExitEditMode

		/// <summary>
		/// Called before the editor exits edit mode.
		/// </summary>
		/// <param name="cancel">If set to true, then indicates that the editor shouldn't exit edit mode and stay in edit mode.</param>
		/// <param name="forceExit">Indicates whether the editor is being forced to exit edit mode.</param>
		/// <param name="applyChanges">Indicates whether changes are to be applied to the embedding object (eg. cell) when existing edit mode.</param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
		} 

		#endregion // OnBeforeExitEditMode

		#region Clone

		/// <summary>
		/// Returns a clone of the embeddable editor.
		/// </summary>
		/// <param name="defaultOwner">The owner the cloned editor should have by default.</param>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			// Create a new instance of the same type of editor.
			//
			CheckEditor editor = new CheckEditor( defaultOwner );

			// Now clone this instance's data into the cloned instance.
			// We don't clone the owner because we pass in the default owner in the constructor.
			//
			editor.InitializeFrom( this );

			return editor;
		}

		#endregion // Clone

		#region InitializeFrom

		/// <summary>
		/// Called when this instance needs to be initialized from another instance.
		/// </summary>
		/// <param name="source">Embeddable editor instance to initialize this instance from.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			// Call the base class's InitializeFrom method first.
			//
			base.InitializeFrom( source );

			// If the specified instance is not the same type as the object doing
			// the initialization, there is nothing more to copy.
			//
			CheckEditor srcEd = source as CheckEditor;

			if ( srcEd == null )
				return;

			// Clone various properties.
			//
			this.text		= srcEd.text;
			this.style		= srcEd.style;
			this.checkAlign	= srcEd.checkAlign;
			this.threeState = srcEd.threeState;

			// Clone the appearances.
			//
			if ( srcEd.HasCheckedAppearance )
			{
				AppearanceBase ab = this.CheckedAppearance;
				this.checkedAppearanceHolder.InitializeFrom( srcEd.checkedAppearanceHolder );
			}
			else
				this.ResetCheckedAppearance( );

			if ( srcEd.HasHotTrackingAppearance )
			{
				AppearanceBase ab = this.HotTrackingAppearance;
				this.hotTrackingAppearanceHolder.InitializeFrom( srcEd.hotTrackingAppearanceHolder );
			}
			else
				this.ResetHotTrackingAppearance( );

			if ( srcEd.HasIndeterminateAppearance )
			{
				AppearanceBase ab = this.IndeterminateAppearance;
				this.indeterminateAppearanceHolder.InitializeFrom( srcEd.indeterminateAppearanceHolder );
			}
			else
				this.ResetIndeterminateAppearance( );
		}

		#endregion // InitializeFrom

		#region CreateAccessibilityInstance

		/// <summary>
		/// Called to create an AccessibleObject for the embeddable editor.
		/// </summary>
		/// <param name="parent">The parent AccessibleObject for the returned object.</param>
		/// <param name="owner">Owner of the editor. This is the grid or the UltraWinEditor.</param>
		/// <param name="ownerContext">Owner context specific to the editor and the owner.</param>
		/// <returns>An AccessibleObject to be used a child of a grid row or cell.</returns>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
            return new CheckEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}
		#endregion // CreateAccessibilityInstance

		#region GetEditorValue

		/// <summary>
		/// Called from GetOwnerDataCellError. Editor should provide its current value without converting it to the owner's data type.
		/// For instance, for text box editor, this should return the text inside the editor, it not being a string type, it shouldn't convert it to the proper type.
		/// </summary>
		protected override object GetEditorValue( )
		{
			return this.checkState;
		}

		#endregion // GetEditorValue

		#region GetAutoConvertedDestinationValue
	
		// Convert values to and from CheckStates.
		// 
		/// <summary>
		/// Returns the value in the destination format convertable by auto convertable converters.
		/// </summary>
		/// <param name="direction">Direction of value conversion.</param>
		/// <param name="sourceVal">Input value in the source format.</param>
		/// <param name="destinationType">Type convertable through auto convertable converters. For instance if editor format is Text then this will be string.</param>
		/// <param name="isValidConversion">Whether the conversion succeeded or not (input value was not in a valid state or whatnot).</param>
		/// <param name="owner">Owner object through which to lookup the converters.</param>
		/// <param name="ownerContext">Owner's context.</param>
		/// <returns>The converted value.</returns>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( ConversionDirection.EditorToOwner == direction )
			{
				isValidConversion = true;

				// Convert CheckState values into bool first.
				// 
				if ( sourceVal is CheckState )
				{
					CheckState state = (CheckState)sourceVal;
					if ( null != owner && typeof( CheckState ) == owner.GetDataType( ownerContext ) )
						return state;

					return state == CheckState.Indeterminate ? this.ValueToDataValue( DBNull.Value, destinationType, owner, ownerContext ) :
						this.ValueToDataValue( state == CheckState.Checked, owner, ownerContext ); 
				}

				if ( null == sourceVal || DBNull.Value == sourceVal || sourceVal is bool )
				{
					if ( typeof( CheckState ) == destinationType )
						return null == sourceVal || DBNull.Value == sourceVal
							? CheckState.Indeterminate : ( (bool) sourceVal ? CheckState.Checked : CheckState.Unchecked );
				}

				object convertedValue = this.ValueToDataValue( sourceVal, owner.GetDataType( ownerContext ), owner, ownerContext );
				if (convertedValue != null)
					return convertedValue; 
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue
	
		#region GetOwnerCheckState

		/// <summary>
		/// Returns the owner's CheckState (i.e. enumeration such as unchecked, checked, intermeidate) based on the
		/// owner's data value.
		/// </summary>
		public CheckState GetOwnerCheckState( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
            object val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );
            return this.GetOwnerCheckState( val, owner, ownerContext );
		}


        /// <summary>
        /// Returns the owner's CheckState (i.e. enumeration such as unchecked, checked, intermeidate) based on the
        /// specified data value.
        /// </summary>
        public CheckState GetOwnerCheckState( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
        {
			bool isValid;
			CheckState state = this.GetOwnerCheckStateHelper( val, owner, ownerContext, out isValid );
			if ( isValid )
				return state;

			if ( null != owner )
			{
				// If we failed the above test then see if the target is an enum and the value is convertable to it
				//
				Type type = owner.GetDataType( ownerContext );
				if ( null != type && type.IsEnum )
				{
					try
					{
						state = this.GetOwnerCheckStateHelper( Enum.ToObject( type, val ), owner, ownerContext, out isValid );
						if ( isValid )
							return state;
					}
					catch ( Exception )
					{
					}
				}
			}

			// Use the convertors if available to convert the values to bool if available.
			//             
			TypeConverter converter = TypeDescriptor.GetConverter( val.GetType( ) );
			if ( null != converter && converter.CanConvertTo( typeof( bool ) ) )
			{
				try
				{
					bool convVal = (bool)converter.ConvertTo( val, typeof( bool ) );
					return convVal ? CheckState.Checked : CheckState.Unchecked;
				}
				catch
				{
					return CheckState.Indeterminate;
				}
			}

			// We know the above GetOwnerCheckStateHelper call to have returned isValid false
			// so we can just return here as there is no point getting the format info and retrying
			// performance the operation with the same value.
			// 
			return CheckState.Indeterminate;
        }


		/// <summary>
		/// Helper method called from GetOwnerCheckState.
		/// </summary>
		private CheckState GetOwnerCheckStateHelper( object val, EmbeddableEditorOwnerBase owner, object ownerContext, out bool isValid )
		{
			isValid = true;

            if ( val is CheckState )
                return (CheckState)val;

            if ( null == val || val == System.DBNull.Value )
                return CheckState.Indeterminate;

			if ( val is bool )
				return (bool)val == false ? CheckState.Unchecked : CheckState.Checked;

			// The string needs to be parsed via the culture technique
			//
			        if (val is string ) 
			{
				
				try
				{
					IFormatProvider formatProvider = null;

					string maskInput = null;
					owner.GetFormatInfo( ownerContext, out maskInput, out formatProvider );
				 
					string strValue = val as string;
					bool blnVal = Convert.ToBoolean( strValue, formatProvider );
					return blnVal ? CheckState.Checked : CheckState.Unchecked;
				}
				catch
				{
					isValid = false;
					return CheckState.Indeterminate;
				}
			}

			isValid = false;
			return CheckState.Indeterminate;
		}

		#endregion // GetOwnerCheckState
		
		#endregion Methods

		#region Nested Class CheckEditorAccessibleObject

		/// <summary>
		/// Summary description for CheckEditorAccessibleObject
		/// </summary>
		protected class CheckEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			#region Constructor
            
			/// <summary>
			/// Initializes a new <see cref="CheckEditorAccessibleObject"/>
			/// </summary>
			/// <param name="parent">Parent <see cref="AccessibleObject"/></param>
			/// <param name="editor">The editor instance</param> 
			/// <param name="owner">The editor owner</param> 
			/// <param name="ownerContext">Owner context specific to the editor and the owner.</param>
			public CheckEditorAccessibleObject( AccessibleObject parent, CheckEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{				
			}
			#endregion //Constructor

            #region Base Overrides

            /// <summary>
            /// Returns the AccessibleRole for the child
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {						
                    return AccessibleRole.CheckButton;
                }
            }

			/// <summary>
			/// State of the editor
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					CheckState checkState = this.CurrentCheckState;

					if ( CheckState.Checked == checkState )
						state |= AccessibleStates.Checked;
					else if ( CheckState.Indeterminate == checkState )
						state |= AccessibleStates.Mixed;

					return state;
				}
			}

			/// <summary>
			/// The name of the object
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null == name )
					{
						CheckEditor ed = this.Editor as CheckEditor;
						if ( null != ed )
							name = Utilities.StripMnemonics( ed.Text );
					}
					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Returns the DefaultAction of the embedded editor
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					CheckEditor ed = this.Editor as CheckEditor;
					CheckState checkState = this.CurrentCheckState;
					checkState = CheckEditor.CalculateNextState( checkState, ed.ThreeState );

					switch ( checkState )
					{
						case CheckState.Checked:
							return SR.GetString( "AccessibleActionCheck" );
						case CheckState.Unchecked:
							return SR.GetString( "AccessibleActionUncheck" );
						case CheckState.Indeterminate:
							return SR.GetString( "AccessibleActionSetIndeterminate" );
					}
					return SR.GetString( "AccessibleActionCheck" );
				}
			}
            
            /// <summary>
            /// Simulates invoking the default action of the embedded editor; in this case
            /// it changes the check state to the next valid value
            /// </summary>
            public override void DoDefaultAction()
			{				
				if ( !this.EnterEditMode() )
					return;

				CheckEditor ed = this.Editor as CheckEditor;
				ed.SetNextState();
			}

            #endregion //Base Overrides

			#region Properties
		
			private CheckState CurrentCheckState
			{
				get
				{
					CheckEditor editor = this.Editor as CheckEditor;

					// Get the current editor check state
					if ( this.IsInEditMode )
						return editor.CheckState;

					// Get the check state of the cell
					object dataValue = editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );
					return CheckEditor.CalculateCheckState( dataValue, editor, this.Owner, this.OwnerContext );
				}
			}

            
			#endregion // Properties
		}

		#endregion // Nested Class CheckEditorAccessibleObject
	}
}
