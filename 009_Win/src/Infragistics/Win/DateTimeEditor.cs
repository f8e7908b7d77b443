using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Microsoft.Win32;

using System.Security;
using System.Security.Permissions;
using System.Drawing;




namespace Infragistics.Win
{
	/// <summary>
	/// A SpinButton editor that allows date and time values to be entered using a mask containing date/time specific input tokens.
	/// </summary>
	/// <para><seealso cref="UIElement"/>, <seealso cref="UltraWinEditors.DateTimeEditor"/></para>
    /// <remarks><para class="body">The DateTimeEditor is an embeddable editor for showing and editing dates and times in a predefined format. Its toolbars equivalent is the (<see cref="TBarComboDateTime"/>). The DateTimeEditor works much like the EditorWithMask, using a mask to define an input with specific input types. The DateTimeEditor provides a set of specialized input mask characters. It also inherits the SpinnerDisplayStyle, which can be set to OnLeft, OnRight or None. Note that the DateTimeEditor will generally not raise the ValueChanged events until the current date/time component is changed, unless the ResourceSettings.EditSessionValueChangedInterval is set to ValueChangeInterval.Keystroke. </para></remarks>
    public class DateTimeEditor : EditorWithMask, System.ICloneable
	{
        private const int idealWidth = 121;

		#region Private Members

		private MonthDropDown monthDropDown;

        private ButtonDisplayStyle dropDownButtonDisplayStyle = ButtonDisplayStyle.Always;

        private ButtonDisplayStyle spinButtonDisplayStyle;

        private ButtonAlignment dropDownButtonAlignment = ButtonAlignment.Right;

        private ButtonAlignment spinButtonAlignment = ButtonAlignment.Right;

        private DropDownListAlignment dropdownListAlignment = DropDownListAlignment.Right;

		internal bool suppressValueChangedEvent = true;

		private static DateTime DefaultMaxDate = new DateTime( 9998, 12, 31 );

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeEditor"/> class using a default editor owner
		/// </summary>
		public DateTimeEditor() : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeEditor"/> class using a user-specified owner object
		/// </summary>
		/// <param name="defaultOwner">The owner object to be used as this instance's owner</param>
		public DateTimeEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
			this.ExpectedType			= typeof(DateTime);
			this.EditorSharedObjectName = "DateTimeEditor";
		}
		#endregion // Constructors

		#region OnDispose
        /// <summary>
        /// Called when the object is disposed.
        /// </summary>
        protected override void OnDispose()
		{
			// SSP 7/23/04 UWE194
			// Call CacheForDisposal(null) which will dispose off the cached monthdropdown.
			// 
			this.CacheForDisposal( null );

			if ( this.monthDropDown != null )
			{
				this.monthDropDown.Dispose();
			}

			base.OnDispose();
		}
		#endregion OnDispose
		
		internal DateTime MinDate
		{
			get
			{
				if ( this.IsInEditMode == false )
					return new DateTime( 1, 1, 1 );

				EmbeddableUIElementBase elem = this.ElementBeingEdited;

				object temp = elem.Owner.GetMinValue( elem.OwnerContext );

				if ( temp == null ||
					 (DateTime)temp < CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime )
					return CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime;
				
				return (DateTime)temp;
			}
		}
		internal DateTime MaxDate
		{
			get
			{
				if ( this.IsInEditMode == false )
					return new DateTime( 1, 1, 1 );

				EmbeddableUIElementBase elem = this.ElementBeingEdited;

				object temp = elem.Owner.GetMaxValue( elem.OwnerContext );

				// JJD 8/24/01
				// This constant corresponds to the DayView constant of the same
				// name (the hard-coded date exceeds the maximum allowable date
				// in the .NET frameowrk and generates ArgumentOutOfRange exceptions)
				//
				DateTime temp2 = CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MaxSupportedDateTime;

				if ( temp == null ||
					 (DateTime)temp > temp2 )
				{
					if ( DateTimeEditor.DefaultMaxDate >= temp2 )
						return temp2;

					return DateTimeEditor.DefaultMaxDate;
				}

				return (DateTime)temp;
			}
		}

        internal static void ApplyDefaultButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
				false == appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appData.BackColor = SystemColors.Control;
                requestedProps = (requestedProps & ~AppearancePropFlags.BackColor);
            }


            if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
				false == appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps = (requestedProps & ~AppearancePropFlags.ForeColor);
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled )&&
				false == appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
            {
                appData.BackColorDisabled = SystemColors.Control;
                requestedProps = (requestedProps & ~AppearancePropFlags.BackColorDisabled);
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled )&& 
				false == appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
            {
                appData.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps = (requestedProps & ~AppearancePropFlags.ForeColorDisabled);
            }
        }

		/// <summary>
		/// Updates the editor with mask spin button display.
		/// </summary>
		internal void UpdateEditorWithMaskSpinButtonDisplayStyle( DateTimeEditorUIElement element )
		{
			// We only want to make can use the spin button property
			// if we have use the ButtonDisplayStyle.Always or
			// if we have used ButtonDisplayStyle.OnMouseEnter
			// and the mouse is over the element or if the element
			// the editor is in edit mode and if the element is
			// the element that is being edited. Otherwise we want
			// to clear out the dropdown button display style
			// which will hide it from view.
			EditorWithMask mask = this as EditorWithMask;

			if ( mask == null || element == null )
				return;

			if ( ButtonDisplayStyle.Never == this.GetSpinButtonDisplayStyle() )
				mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
			else if ( ButtonDisplayStyle.Always == this.GetSpinButtonDisplayStyle() )
			{
				if ( ButtonAlignment.Left == this.SpinButtonAlignment )
					mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnLeft;
				else if ( ButtonAlignment.Right == this.SpinButtonAlignment )
					mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
				else if ( ButtonAlignment.Default == this.SpinButtonAlignment )
					mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
			}
			else if ( ButtonDisplayStyle.OnMouseEnter == this.GetSpinButtonDisplayStyle() )
			{
				bool showSpinButton = element.IsMouseOver || element == this.ElementBeingEdited;
				
				if ( showSpinButton )
				{
					if ( ButtonAlignment.Left == this.SpinButtonAlignment )
						mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnLeft;
					else if ( ButtonAlignment.Right == this.SpinButtonAlignment )
						mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
					else if ( ButtonAlignment.Default == this.SpinButtonAlignment )
						mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
				}
				else
					mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
			}
			else if ( ButtonDisplayStyle.Default == this.GetSpinButtonDisplayStyle() )
				// the spin buttons of a date editor are not displayed by default
				mask.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
		}


		private bool ProcessKey(Keys keyData)
		{
			// If the focus if definitely in the month dropdown
			// we need to just return true
			if (this.monthDropDown != null && 
				!this.monthDropDown.IsDisposed && 
				this.monthDropDown.Focused)
				return true;
	
			if ((0x40000 & (int)keyData) == 0x40000) // ALT key
			{
				// Alt+Up OR Alt+Down
				if ( (keyData & Keys.KeyCode) == Keys.Up || // VK_UP
					(keyData & Keys.KeyCode) == Keys.Down ) // VK_DOWN
				{
					if ( this.IsDroppedDown )
						this.CloseUp( );
					else
						this.DropDown( );
					return true;
				}
			}

			switch (keyData)
			{
					// Escape & Return handled by base class
				case Keys.Escape:
				case Keys.Enter:
				{
					if(this.IsDroppedDown)
					{
						this.CloseUp();
						return true;
					}
					return false;
				}
				case Keys.PageUp:
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.monthDropDown.SelectionStart;
					newTime = newTime.AddMonths(-1);
					// SSP 3/2/04 UWE736
					// We should be checking against our min and max dates and not EditorWithMask's
					// MinValue and MaxValue.
					//
					if (newTime >= this.MinDate )
						this.monthDropDown.SelectionStart = newTime;
					return true;
				}
				case Keys.PageDown:
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.monthDropDown.SelectionStart;
					newTime = newTime.AddMonths(1);
					if ( newTime <= this.MaxDate )
						this.monthDropDown.SelectionStart = newTime;
					return true;
				}
				case Keys.Left:
				{
					if (!this.IsDroppedDown)
						return false;

					if (this.monthDropDown.SelectionStart > this.MinDate)
						this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(-1);
					return true;
				}
				case Keys.Up:
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.MinDate;

					if (this.monthDropDown.SelectionStart >= newTime.AddDays(7))
						this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(-7);
					else
						this.monthDropDown.SelectionStart = newTime;
				
					return true;
				}
				case Keys.Right:
				{
					if (!this.IsDroppedDown)
						return false;

					if ( this.monthDropDown.SelectionStart < this.MaxDate )
						this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(1);
					return true;
				}
				case Keys.Down:
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.MaxDate;

					if (this.monthDropDown.SelectionStart <= newTime.AddDays(-7))
						this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(7);
					else
						this.monthDropDown.SelectionStart = newTime;

					return true;
				}
				case Keys.Control | Keys.PageUp:	// (Ctrl+PageUp)
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.monthDropDown.SelectionStart;
					newTime = newTime.AddYears(-1);
					if ( newTime >= this.MinDate )
						this.monthDropDown.SelectionStart = newTime;
					return true;
				}
				case Keys.Control | Keys.PageDown:	// (Ctrl+PageDown)
				{
					if (!this.IsDroppedDown)
						return false;

					DateTime newTime = this.monthDropDown.SelectionStart;
					newTime = newTime.AddYears(1);
					if ( newTime <= this.MaxDate )
						this.monthDropDown.SelectionStart = newTime;
					return true;
				}
				case Keys.F4:
				{
					if(this.IsDroppedDown)
						this.CloseUp();
					else
						this.DropDown();
					return true;
				}
				default:
					return false;
			}
		}

        /// <summary>
        /// Gets the element used to render this editor
        /// </summary>
        /// <returns>The element used to render the editor</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(DateTimeEditorUIElement);
		}

        /// <summary>
        /// Gets an element derived from UIElement that represents the editor in
        /// an embeddable environment
        /// </summary>
        /// <param name="parentElement">Element that will own the editor element being created</param>
        /// <param name="owner">Owner of the editor</param>
        /// <param name="ownerContext">Owner context</param>
        /// <param name="includeEditElements">Whether to include edit-mode elements. This is typically false for toolbars.</param>
        /// <param name="reserveSpaceForEditElements">Whether space for edit-mode elements should be reserved when IncludeEditElements is false.</param>
        /// <param name="drawOuterBorders">Whether to include outer borders for the editor</param>
        /// <param name="isToolTip">Whether we are generating the element for a tool tip</param>
        /// <param name="previousElement">The element previously created by this method</param>
        /// <returns>An elementderived from UIElement</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(	UIElement parentElement,
																		EmbeddableEditorOwnerBase owner, 
																		object ownerContext,
																		bool includeEditElements, 
																		bool reserveSpaceForEditElements,
																		bool drawOuterBorders,
			    														bool isToolTip,
																		EmbeddableUIElementBase previousElement)
		{
			if ( previousElement != null && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}
			
			if ( previousElement != null && previousElement.Parent == parentElement && previousElement is DateTimeEditorUIElement )
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}
			return new DateTimeEditorUIElement(
				parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

        /// <summary>
        /// Calculates the size required of the object based on the current value.
        /// </summary>
        /// <param name="sizeInfo">Measurement attributes including the height and owner</param>
        /// <returns>The calculated size</returns>
        protected override Size GetSize(ref Infragistics.Win.EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

            Size size = base.GetSize(ref sizeInfo);

            // SSP 8/30/02 UWE970
            // If the element is not value only then we need to adjust the size for
            // the embedded buttons.
            //
            if ( !sizeInfo.ValueOnly )
            {
                if ( this.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never )
                    size.Width += SystemInformation.VerticalScrollBarWidth;

                if ( this.SpinButtonDisplayStyle == SpinButtonDisplayStyle.None || 
					ButtonAlignment.Right == this.SpinButtonAlignment ||
					ButtonAlignment.Default == this.SpinButtonAlignment )
					size.Width += 2;
            }

			// if necessary add the width of the borders
            //
			if (sizeInfo.IncludeBorders)
				this.AdjustSizeForOwnerBorders(owner, ownerContext, ref size);

            return size;
        }


        /// <summary>
        /// Called after the user moves focus into the editor.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            this.ElementBeingEdited.DirtyChildElements(true);
            base.OnAfterEnterEditMode();
        }

        /// <summary>
        /// Used internally to display the drop down portion of the control
        /// </summary>
        /// <returns>Returns true if the dropDown was sucessfully displayed</returns>
        protected override bool DoDropDown()
        {
            // SSP 7/23/04 UWE194
            // If the drop down is created in a different thread where we don't have unmanaged
            // code security permissions, then we need to cache it for garbage collection
            // instead of disposing it off right away.
            //
            this.CacheForDisposal( null );

            if ( this.monthDropDown != null )
            {
                this.monthDropDown.Dispose( );
                this.monthDropDown = null;				
            }


            suppressValueChangedEvent = true;

            try
            {
                if (!this.ElementBeingEdited.Owner.IsEnabled(this.ElementBeingEdited.OwnerContext) ||
                    this.ElementBeingEdited.Owner.IsReadOnly(this.ElementBeingEdited.OwnerContext))
                    return false;

                DateTimeEditorDropDownButtonUIElement button = this.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;

                if (button != null)
                {                    
                    button.Pushed = true;
                    button.ButtonState = UIElementButtonState.MouseDownAndOver;
                    button.Invalidate();
                }

                this.MonthDropDown.DoDropDown(this.ElementBeingEdited);
                return true;
            }
            finally
            {
                suppressValueChangedEvent = false;
            }
        }

        /// <summary>
        /// Used internally to close the drop down portion of the control
        /// </summary>
        protected override void DoCloseUp()
        {
            this.MonthDropDown.DoCloseUp(true, false);

            DateTimeEditorDropDownButtonUIElement button = this.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
            if (button != null)
            {
                button.Pushed = false;
                button.Invalidate();
            }
        }

		// SSP 7/23/04 UWE194
		// 
		internal void CacheForDisposal( MonthDropDown instance )
		{
			if ( this.lastMonthDropDown != null && this.lastMonthDropDown != instance ) 
			{
				this.lastMonthDropDown.Dispose( );
				this.lastMonthDropDown = null; 
			}

			if ( instance != null )	
			{
				this.lastMonthDropDown	= instance; 

				// SSP 7/23/04 UWE194
				// Calling dispose on a control created on a different thread than the UI thread
				// will not help. It will result in exceptions. If control is disposed on a different thread than
				// it was created in, then the .NET framework will queue that disposal to be done in the
				// thread the control was created in thus resulting in OutOfMemory exception in garbage collection.
				// 
				Utilities.SetControlCapture( this.lastMonthDropDown, false ); // false to not call us back
			}
		}

		
		#region CanEditType
		/// <summary>
		/// Returns a boolean indicating if the editor can possibly edit the specified type of value
		/// </summary>
		/// <param name="type">the Type of value being considered</param>
		/// <returns>A boolean indicating if the editor can possibly edit the specified type of value</returns>
		public override bool CanEditType(Type type)
		{
			// AS 11/5/02 UWE88
			// If we have a default context, we can't check for a type converter since
			// we're just getting information to determine which row column style to use.
			// at this point we won't have an instance.
			//
			if (this.DataFilter != null)
				return true;

			if (type == typeof(DateTime))
				return true;

			if (type == typeof(string))
				return true;
			
			// SSP 9/6/01
			// Changed the way CanEdit{Render}Type methods are implemented.
			//
			return TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(DateTime));
		}
		#endregion CanEditType
		
		#region CanRenderType
		/// <summary>
		/// Returns a boolean indicating if the editor can render the specified type of value
		/// </summary>
		/// <param name="type">the Type of value being considered</param>
		/// <returns>A boolean indicating if the editor can render the specified type of value</returns>
		public override bool CanRenderType(Type type)
		{
			// AS 11/5/02 UWE88
			// If we have a default context, we can't check for a type converter since
			// we're just getting information to determine which row column style to use.
			// at this point we won't have an instance.
			//
			if (this.DataFilter != null)
				return true;
			if (type == typeof(DateTime))
				return true;

			if (type == typeof(string))
				return true;

			// SSP 9/6/01
			// Changed the way CanEdit{Render}Type methods are implemented.
			//
			return TypeDescriptor.GetConverter(type).CanConvertTo(typeof(DateTime));
		}
		#endregion CanRenderType

        #region Value
        /// <summary>
        /// Gets or sets the current value of the editor in un-masked form. Type will depend on the editors type mask. Passing an incompatible value will result in an ArgumentException.
        /// Setting Null will clear the editor, Setting String.Empty will clear the editor and set CheckState to Indeterminate on a CheckEditor.
        /// See <see cref="ValueChanged"/> for details on other intricasies in this process.
        /// </summary>
        public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// set it here first to ensure that we use the validated value
				//
				base.Value = value;

				// get what was passed in or what the base ended up with if it was a better match								
				object temp = base.Value;

				// AS 2/9/04 UWE1185
				// Use the dropdown calendar value.
				//
				if ( this.IsDroppedDown && temp != null )
				{
					try
					{
						this.MonthDropDown.SelectionStart =
							this.MonthDropDown.SelectionEnd = (DateTime)temp;
					}
					catch
					{
						this.MonthDropDown.SelectionStart =
							this.MonthDropDown.SelectionEnd = DateTime.Today;
					}
				}
			}
		}
        #endregion // Value

		#region IsInputKey

        /// <summary>
        /// This virtual method is called for each key sent to the control and is used to determine
        /// if a key should be considered as an input key.
        /// </summary>
        /// <param name="keyData">Key to check</param>
        /// <returns>true to treat the keyp is an input key</returns>
        public override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			if (!this.IsInEditMode)
				return false;

			if (!this.IsDroppedDown)
			{
                if (keyData == (Keys.Alt | Keys.Up) ||
                    keyData == (Keys.Alt | Keys.Down))
                    return true;

                if (keyData == Keys.F4)
                    return true;

                switch (keyData)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        return true;
                }

				return base.IsInputKey(keyData);
			}

			switch (keyData)
			{
				case Keys.F4:
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Escape:
				case Keys.Enter :				
				case Keys.PageUp :
				case Keys.Next :
				case Keys.Control | Keys.PageUp :
				case Keys.Control | Keys.Next :
					return true;
			}

			// if we have gotten here no case was met
			return false;
		}
		#endregion //IsInputKey
		#region Focused

        // MBS 2/10/08 - BR18231
        // This property was seemingly implemented backwards at some point...
        /// <summary>
        /// Gets a value indicating whether the control currently has focus.
        /// </summary>
        public override bool Focused
		{
			get
			{
				return false;
			} 
		}
		#endregion //Focused

		#region CanFocus
        /// <summary>
        /// Gets a value indicating whether the control can receive focus.
        /// </summary>
        public override bool CanFocus
		{
			get
			{
				return false;
			}
		}
		#endregion //CanFocus

		#region Focus
        /// <summary>
        /// Attempts to give focus to the editor.
        /// </summary>
        /// <returns>Returns true if focus was successfully set.</returns>
        public override bool Focus()
		{
			return false;
		}
		#endregion //Focus

        /// <summary>
        /// Allow editor to implement own default formatting for audo-generation.
        /// </summary>
        // SSP 7/28/03
        // Since now we have time only and date only masks, we need to override
        // GetDefaultInputMask since we override the FormatString to return the
        // full date and time format string, we need to also return the default
        // input mask.
        //
        internal protected override string GetDefaultInputMask(IFormatProvider formatProvider)
        {
			EditorWithMask editor = this as EditorWithMask;
			if ( null != editor )
				return editor.CalcDefaultDateMask( formatProvider );
			return null;
        }


        /// <summary>
        /// Sets and returns the MonthDropDown instance. We don't create the MonthDropDown
        /// instance with UIPermissions becausw when used in data bound mode, the dropdown
        /// can be created on a different threat. MonthDropDown_Popup method sets the UI
        /// permissions if it can assert the permissions.
        /// </summary>
        internal MonthDropDown MonthDropDown
		{
			get
			{
                if (this.monthDropDown == null)
				{
					try
					{
						SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						if (Utilities.CanAssert)
                            permission.Assert();

						// SSP 7/23/04 UWE194
						// Created a new method and moved all the code into it from below to use
						// if the below call fails.
						//
						CreateMonthDropDownWithUIPermissions( );
					}
					catch
					{
						this.monthDropDown = new MonthDropDown( this );
					}
				}

				return this.monthDropDown;
			}
		}
        
		// SSP 7/23/04 UWE194
		// If the drop down is created in a different thread where we don't have unmanaged
		// code security permissions, then we need to cache it for garbage collection
		// instead of disposing it off right away.
		// 
		private void CreateMonthDropDownWithUIPermissions( )
		{
			this.monthDropDown = new MonthDropDownWithUIPermissions( this );
		}

        // SSP 7/23/04 UWE194
        // If the drop down is created in a different thread where we don't have unmanaged
        // code security permissions, then we need to cache it for garbage collection
        // instead of disposing it off right away.
        //
        internal void DisposeMonthDropDown( )
        {
            if ( null == this.monthDropDown )
                return;

            // Need to cleanup timer before disposing off monthDropDown because otherwise
            // timer will stay alive referencing monthDropDown!!!!
            //
            if ( null != this.monthDropDown.dropdownButtonTimer )
            {
                this.monthDropDown.dropdownButtonTimer.Tick -= 
                    new EventHandler( this.monthDropDown.OnDropDownButtonTimerTick );
                this.monthDropDown.dropdownButtonTimer.Dispose( );
                this.monthDropDown.dropdownButtonTimer = null;

                DateTimeEditorDropDownButtonUIElement button = 
                    this.ElementBeingEdited.GetDescendant( typeof( DateTimeEditorDropDownButtonUIElement ) ) 
                    as DateTimeEditorDropDownButtonUIElement;
                if ( null != button )
                {
                    button.ButtonState = UIElementButtonState.MouseOver;
                    button.Invalidate( );
                }
            }

            if ( null != this.monthDropDown && this.monthDropDown.isInOnDateChanged )
                return;

            this.monthDropDown.Parent = null;
            this.monthDropDown.Dispose( );
            this.monthDropDown = null;
        }

		// SSP 2/22/02 UWE384
		
		/// <summary>
		/// Specifies how the drop down button is displayed.
		/// </summary>
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropDownButtonDisplayStyle;
			}

			set
			{
				if ( this.dropDownButtonDisplayStyle != value )
				{
					this.dropDownButtonDisplayStyle = value;					
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( null != element )
						element.DirtyChildElements( true );
				}
			}
		}

        /// <summary>
        /// Gets the button display style for the spin button.
        /// </summary>
        /// <returns>A ButtonDisplayStyle value.</returns>
        // SSP 3/14/05 BR02798
        // These methods are needed for code gen serialization.
        // 
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ButtonDisplayStyle GetSpinButtonDisplayStyle( )
        {
            return this.spinButtonDisplayStyle;
        }

        /// <summary>
        /// Sets the button display style for the spin button.
        /// </summary>
        /// <param name="newVal">New ButtonDisplayStyle value.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void SetSpinButtonDisplayStyle( ButtonDisplayStyle newVal )
        {
            this.spinButtonDisplayStyle = newVal;
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if ( null != element )
                element.DirtyChildElements( true );
        }

        /// <summary>
        /// Specifies how the drop down button is aligned.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property determines which side of the editor the drop down button will appear on. By default the drop down button is on the right.</p>
        /// </remarks>
        /// <seealso cref="DropDownButtonDisplayStyle"/> 
        // SSP 3/5/05 BR02601
        // Added back DropDownButtonAlignment property and code generation support.
        //
        public ButtonAlignment DropDownButtonAlignment
        {
            get
            {
                return this.dropDownButtonAlignment;
            }
            set
            {
                if ( this.dropDownButtonAlignment != value )
                {
                    this.dropDownButtonAlignment = value;
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    if ( null != element )
                        element.DirtyChildElements( true );
                }
            }
        }

        /// <summary>
        /// Specifies how the spin button is aligned.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property determines which side of the editor the spin button will appear on. By default the spin button is on the right side.</p>
        /// </remarks>
        /// <seealso cref="SpinButtonDisplayStyle"/>
        // SSP 3/5/05 BR02601
        // Added back SpinButtonAlignment property and code generation support.
        //
        public ButtonAlignment SpinButtonAlignment
        {
            get
            {
                return this.spinButtonAlignment;
            }
            set
            {
                if ( this.spinButtonAlignment != value )
                {
                    this.spinButtonAlignment = value;
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    if ( null != element )
                        element.DirtyChildElements( true );
                }
            }
        }

        #region EditorWithMaskValue

        // SSP 6/7/05 - NAS 5.2 Filter Row
        // 
        internal object EditorWithMaskValue
        {
            get
            {
                return this.GetEditorValue( );
            }
            set
            {
                this.EnsureInEditMode( );

                // JJD 12/06/01
                // Call SyncOwnerInfo to see if Border or Back colors have changed
                this.MaskedEditElementBeingEdited.SyncOwnerInfo( );				

                this.MaskedEditElementBeingEdited.EditInfo.Value = value;
            }
        }

        #endregion // EditorWithMaskValue

        // AS 5/6/02
		// Track the MonthDropDown that was last disposed so it can be disposed later
		// if it is still around.
		//
        // SSP 2/26/03 UWE270 - Performance optimizations
        // Made this internal so ControlUIElementBase can access it to dispose it.
        //
		internal MonthDropDown lastMonthDropDown = null;


		#region DropDownListAlignment

		/// <summary>
		/// Determines the starting horizontal position for the display of the dropdown relative to the bounds of the editor control.
		/// </summary>
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.dropdownListAlignment;
			}
			set
			{
				if ( this.dropdownListAlignment != value )
				{
					if ( this.IsInEditMode && IsDroppedDown )
						this.CloseUp( );
					this.dropdownListAlignment = value;
				}
			}
		}
		#endregion // DropDownListAlignment

		/// <summary>
		/// Called when the dropdown is deactivated due to a mouse click outside of the dropdown window.
		/// </summary>
		protected internal void OnMonthDropDownLeave( )
		{
			this.DoCloseUp( );
		}

        /// <summary>
        /// Abstract Property overridden in derived classes to determine if the actual editor itself wants to
        /// recieve OnKeyUp and OnKeyDown events - This should only be true if the embeddable editor wants to
        /// look at characters that would otherwise be absorbed by the masked element (example numpad) and misintergrated
        /// with the logic exposed by the masked element (example numlock implimented with a set of keys that both popup
        /// select the current iteems in a dropdown and enters a number into a masked input field with int mask)
        /// </summary>
        /// <remarks>
        /// <p class="body">Override WantsOwnerKeyEvents to have the owner of the control call <see cref="OnOwnerKeyDown"/> and <see cref="OnOwnerKeyUp"/> instead of the control.</p>
        /// </remarks>
        protected override bool WantsOwnerKeyEvents
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Called when a key has been pressed.
        /// </summary>
        /// <remarks>
        /// 	<p class="body">In order for OnOwnerKeyDown to be called, the derived editor must respond yes to WantsOwnerKeyEvents.  The Ultra winControls use this to allow the control to catch numpad events which otherwise would be trapped at a lower level and used for mask entry.</p>
        /// 	</remarks>
        /// <param name="e">Information about the key being processed.</param>
        protected override void OnOwnerKeyDown(KeyEventArgs e)
		{
			if ( this.ProcessKey(e.KeyData) == true )
				return;

			base.OnOwnerKeyDown(e);
		}

        /// <summary>
        /// Specifies whether editor supports drop-down.
        /// </summary>
        /// <remarks>
        /// 	<p class="body">Derived editors will override this method to indicate that they provide the ability to drop down some interface for selection or configuration.</p>
        /// 	<p class="body">Different editors use this interface to access the drop down control if that editor supports a drop down.  Setting this to true will automatically result in the drop down button being displayed and clicking it or invoking a keystroke that maps to this editor should result in DoDropDown being called.</p>
        /// 	</remarks>
        public override bool SupportsDropDown
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Raised before the editor exists from edit mode
        /// </summary>
        /// <param name="cancel">Set to true to cancel the exit from edit mode</param>
        /// <param name="forceExit">Indicates whether this exit operation is being forced. For example, if the control is being programmatically killed via PerformAction(UltraGridAction.Deactivate) then this parameter would be true, as
        /// the control should be killed regardless of whether the value is valid or not.</param>
        /// <param name="applyChanges">Indicates if changes are to be applied. If false, the editor should put its value back to the value it had when this exit operation began.</param>
        protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
        {
            base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);

            if (cancel)
                return;

            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if (element != null)
            {
                DateTimeEditorDropDownButtonUIElement button = element.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
                if (button != null && button.Pushed)
                {
                    button.Pushed = false;
                }
            }

            this.CloseUp();
        }

        #region ICloneable Members

        ///<summary>
        /// Creates a new instance of the current EditBase derived object that contains a shallow
        /// copy of the current instance.  Used in conjunction with <see cref="EmbeddableEditorBase.GetEditor(EmbeddableEditorBase[], System.Type)"/> method.
        ///</summary>
        ///<remarks><para class="note"><b>Note:</b> Cloning an editor will result in an unowned editor.  It will most likely be used to set the <see cref="EditorControlBase.EditorButton"/> of a control.</para></remarks>
        ///<returns>New editor derived from EditBase</returns>
        ///<seealso cref="EmbeddableEditorBase.Clone(EmbeddableEditorOwnerBase)"/>
        object System.ICloneable.Clone()
		{
            DateTimeEditor clone = new DateTimeEditor();
            clone.InitializeFrom( this );
			return clone;
		}

        /// <summary>
        /// Initializes an instance of an editor with the property values of another instance.
        /// </summary>
        /// <param name="source">The editor from which to copy property values.</param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom( source );

            DateTimeEditor dtSource = source as DateTimeEditor;
            if ( dtSource != null)
            {
                this.dropDownButtonAlignment = dtSource.dropDownButtonAlignment;

                this.dropDownButtonDisplayStyle = dtSource.dropDownButtonDisplayStyle;

                this.spinButtonDisplayStyle = dtSource.spinButtonDisplayStyle;

                this.spinButtonAlignment = dtSource.spinButtonAlignment;

                this.dropdownListAlignment = dtSource.dropdownListAlignment;
            }
        }

        #endregion

        #region Clone Methods
        
        /// <summary>
        /// Creates a new instance of this embeddable editor.
        /// </summary>
        /// <param name="defaultOwner">The owner for the new instance</param>
        /// <returns>A new EmbeddableEditorBase that has the same state as this instance.</returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            DateTimeEditor clone = new DateTimeEditor(defaultOwner);

            clone.InitializeFrom(this);

            return clone;
        }

        #endregion // Clone Methods

        #region CreateAccessibilityInstance
        // CDS 04/16/09 TFS15865 Accessibility Support
        /// <summary>
        /// Creates a new instance of the accessible object for an embeddable editor.
        /// </summary>
        /// <param name="parent">The accessible parent</param>
        /// <param name="owner">The owner of the editor; if this is not supplied, then the default owner is used.</param>
        /// <param name="ownerContext">The owner context</param>
        /// <returns>Returns a instance of an automation peer.</returns>
        public override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance(System.Windows.Forms.AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return (new DateTimeEditorAccessibleObject(parent, this, owner, ownerContext)).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        #region Protected AccessibleObject class 

        /// <summary>
        /// The implemenation of AccessibleObject for DateTimeEditor.
        /// </summary>
        protected class DateTimeEditorAccessibleObject : EditorWithMask.EditorWithMaskAccessibleObject
        {
            private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;

            /// <summary>
            /// Initializes a new <see cref="EmbeddableEditorBase.EmbeddableEditorAccessibleObject"/>
            /// </summary>
            public DateTimeEditorAccessibleObject(System.Windows.Forms.AccessibleObject parent, DateTimeEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext)
                : base(parent, editor, owner, ownerContext)
            {
            }

            #region Role
            /// <summary>
            /// Returns the role of the <see cref="EmbeddableEditorBase.EmbeddableEditorAccessibleObject"/>.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get
                {
                    return System.Windows.Forms.AccessibleRole.ComboBox;
                }
            }
            #endregion //Role

            #region GetChild

            /// <summary>
            /// Return the accessible child added to the list of child of this accessible object
            /// using it's zero relative index.
            /// </summary>
            /// <param name="index"></param>
            /// <returns>The child accessible object.</returns>
            public override AccessibleObject GetChild(int index)
            {
                bool left = ((Infragistics.Win.DateTimeEditor)this.Editor).DropDownButtonAlignment ==
                    ButtonAlignment.Left;

                // when the dropdown is on the left return it as 0 and shift
                // index up by 1
                if (left && index == 0)
                    return this.DropDownButton;

                if (left)
                    index--;

                int count = base.GetChildCount();

                if (index == count && !left)
                    return this.DropDownButton;

                return base.GetChild(index);
            }

            /// <summary>
            /// Returns the number of child accessible objects
            /// </summary>
            /// <returns>The count.</returns>
            public override int GetChildCount()
            {
                return base.GetChildCount() + 1;
            }
            #endregion // GetChild

            #region GetChildUIElement
            /// <summary>
            /// Returns the UIElement associated with the specified child accessibility object.
            /// </summary>
            /// <param name="child">The child accessibility object for which the UIElement should be returned.</param>
            /// <returns>Returns the UIElement associated with the specified child object or null if a UIElement is not found.</returns>
            protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                if (this.dropdownButton != null &&
                    this.dropdownButton == child)
                {
                    UIElement uie = this.UIElement;
                    if (uie != null)
                        return uie.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement));

                    return null;
                }

                return base.GetChildUIElement(child);
            }
            #endregion // GetChildUIElement

            #region DropDownButton
            private System.Windows.Forms.AccessibleObject DropDownButton
            {
                get
                {
                    if (this.dropdownButton == null)
                        this.dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject(this);

                    return this.dropdownButton.AccessibleObject;
                }
            }
            #endregion //DropDownButton
        }
        #endregion // Protected AccessibleObject class
    }
}
