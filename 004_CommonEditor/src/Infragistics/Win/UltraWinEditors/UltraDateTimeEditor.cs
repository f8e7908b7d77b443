using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win;
using System.Drawing.Imaging;
using Infragistics.Win.AppStyling;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraDateTimeEditor Class

    /// <summary>
    /// UltraDateTime Editor control
    /// </summary>
    [ToolboxBitmapAttribute(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraDateTimeEditor.bmp")]
    [LocalizedDescription("LD_UltraDateTimeEditor")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Designer("Infragistics.Win.UltraWinEditors.UltraDateTimeEditorDesigner, " + AssemblyRef.Design, typeof(IDesigner))]
    [UltraLicenseAttribute("UltraDateTimeEditor")]
    [DefaultEvent("ValueChanged")]
    [DefaultProperty("DateTime")]
    [DefaultBindingProperty("Value")]
    public class UltraDateTimeEditor : UltraWinEditorMaskedControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, IEditType
	{
		#region Private Vars

		private UltraLicense						license = null;
		private const UIElementBorderStyle			defaultBorderStyle = UIElementBorderStyle.Default;
		private const ButtonAlignment				defaultDropDownButtonAlignment = ButtonAlignment.Default;
		private const ButtonAlignment				defaultSpinButtonAlignment = ButtonAlignment.Default;
		private const ButtonDisplayStyle			defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const ButtonDisplayStyle			defaultSpinButtonDisplayStyle = ButtonDisplayStyle.Default;
		private const EmbeddableElementDisplayStyle	defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const MaskMode						defaultDataMode = MaskMode.Raw;
		private const MaskMode						defaultDisplayMode = MaskMode.IncludeBoth;
		private const MaskMode						defaultClipMode = MaskMode.IncludeLiterals;
		private const UIElementButtonStyle			defaultButtonStyle = UIElementButtonStyle.Default;
		private const DropDownListAlignment			defaultDropDownCalendarAlignment = DropDownListAlignment.Right;
		private DateTime							minDate;
		private DateTime							maxDate;
		private DateTime							defaultMinDate = new DateTime( 1753, 1, 1 );
        private DateTime							defaultMaxDate = new DateTime( 9998, 12, 31 );

		
		private UIElement							mainElement = null;
		private DateTimeEditorOwner					embeddableOwner = null;
        private UIElementBorderStyle				borderStyle = defaultBorderStyle;
		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler = null;
		private PropertyChangedEventHandler			propChangedEventHandler = null;
		private EmbeddableElementDisplayStyle       displayStyle = EmbeddableElementDisplayStyle.Default;
		private DateTime							dateTime = DateTime.Today;
		private MaskMode							dataMode = defaultDataMode;
		private string								inputMask = null;
		private MaskMode							displayMode = defaultDisplayMode;
		private MaskMode							clipMode = defaultClipMode;
		private IFormatProvider						formatProvider = null;
		private string								formatString = null; 
		private AppearanceHolder					controlAppearance = null;
		private	AppearanceHolder					buttonAppearance = null;
		private AppearanceHolder					dropdownAppearance = null;
		private	ButtonAlignment						dropDownButtonAlignment = ButtonAlignment.Default;
		private ButtonAlignment						spinButtonAlignment = ButtonAlignment.Default;
		private ButtonDisplayStyle					dropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private ButtonDisplayStyle					spinButtonDisplayStyle = ButtonDisplayStyle.Default; 
        private UIElementButtonStyle				buttonStyle = UIElementButtonStyle.Default; 
		private DropDownListAlignment				dropdownCalendarAlignment = defaultDropDownCalendarAlignment; 

        // these get declared here, but instantiated in their
		// property wrappers so they can be created on demand
		//
		protected EmbeddableEditorBase				embeddableEditor = null;
		protected EmbeddableEditorBase				embeddableEditorCopy = null;
		private const bool							defaultNullable = true;
		private object								controlValue = DateTime.Today;
		private string								nullText = String.Empty;
		private bool								nullable = defaultNullable;
		private const char							defaultPromptChar = '_';
		private char								promptChar = defaultPromptChar;
		private Form								parentForm = null;
		private bool								firstDraw = true;
		private DateTimeIncrement					dateTimeIncrement = null;
		// AS 7/17/03 UWE27
		private object								lastValidValue = DateTime.Today;
		private bool								wasDateValidWhenLastExitingEditMode = true;
		private DateTime							lastOnEnterDate = DateTime.Today;
        private const InvalidTextBehavior           defaultInvalidTextBehavior = InvalidTextBehavior.RevertToLastValidValue;
		private InvalidTextBehavior					invalidTextBehavior = defaultInvalidTextBehavior;
		
		private const AutoFillDate					defaultAutoFillDate = AutoFillDate.None;
		private const AutoFillTime					defaultAutoFillTime = AutoFillTime.None;

		private Color                               backColorInternal = Color.Empty;

		internal const int							defaultTextPadding = 4;

		private EventHandler						valueChangedEventHandler = null;
		private CancelEventHandler					beforeDropDownEventHandler = null;
		private EventHandler						afterDropDownEventHandler = null;
		private EventHandler						afterCloseUpEventHandler = null;
		private CancelEventHandler					beforeEnterEditModeEventHandler = null;
		private BeforeExitEditModeEventHandler		beforeExitEditModeEventHandler = null;
		private EventHandler						afterEnterEditModeEventHandler = null;
		private EventHandler						afterExitEditModeEventHandler = null;
		private KeyEventHandler						editorKeyDownEventHandler = null;
		private KeyPressEventHandler				editorKeyPressEventHandler = null;
		private KeyEventHandler						editorKeyUpEventHandler = null;

		#endregion // Private Vars

		#region Constuctor
		/// <summary>
		/// Initializes a new <b>UltraDateTimeEditor</b>
		/// </summary>
		public UltraDateTimeEditor() : base( )
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraDateTimeEditor), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{				
			}

			//	JAS v5.2 Right-To-Left Support 5/12/05
			//	BF also put this in the constructor.  DefaultTabNavigation is virtual and so uses edit mask instead of text box.
			this.TabNavigation = DefaultTabNavigation;

			this.SetStyle( ControlStyles.Selectable, true );
	

			// initialize date values
			//
			this.minDate = defaultMinDate;
			this.maxDate = defaultMaxDate;
			this.dateTime = this.DefaultDateTime;
			this.controlValue = this.dateTime;

			// create our main element that everything draws off of
			//
			this.mainElement = new UltraDateTimeEditorUIElement( this );

			// create the owner of the embeddable editor
			//
			this.embeddableOwner = new DateTimeEditorOwner(this);

			// hook up the embeddable editor
			//
			this.DateTimeEditor.ValueChanged									+= ValueChangedEventHandler;
			this.DateTimeEditor.BeforeDropDown								+= BeforeDropDownEventHandler;
			this.DateTimeEditor.AfterCloseUp									+= AfterCloseUpEventHandler;
			this.DateTimeEditor.AfterDropDown								+= AfterDropDownEventHandler;
			this.DateTimeEditor.BeforeEnterEditMode							+= BeforeEnterEditModeEventHandler;
			this.DateTimeEditor.BeforeExitEditMode							+= BeforeExitEditModeEventHandler;
			this.DateTimeEditor.AfterEnterEditMode							+= AfterEnterEditModeEventHandler;
			this.DateTimeEditor.AfterExitEditMode							+= AfterExitEditModeEventHandler;
			
			this.DateTimeEditor.KeyDown										+= EditorKeyDownEventHandler;
			this.DateTimeEditor.KeyPress										+= EditorKeyPressEventHandler;
			this.DateTimeEditor.KeyUp										+= EditorKeyUpEventHandler;

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
		#endregion // Constuctor

        #region ControlUIElement

        /// <summary>
        /// Returns the element for the DateTimeEditor.
        /// </summary>
        protected override Infragistics.Win.ControlUIElementBase ControlUIElement
        {
            get { return mainElement as UltraDateTimeEditorUIElement; }
        }

        #endregion ControlUIElement	

        #region DateTimeEditor

        /// <summary>
		/// Gets the embaddable editor used by the UltraDateTimeEditor control.
		/// </summary>
		internal protected virtual DateTimeEditor DateTimeEditor
		{
			get 
			{
				if ( null == this.embeddableEditor && !this.Disposing )
				{
					this.embeddableEditor = new DateTimeEditor( );

					//	JAS v5.2 Right-To-Left Support 5/12/05
					//	Due to the fact that DateTimeEditor didn't have query the owner's TabNavigation, I set the DateTimeEditor 
					//	TabNavigation property here.
					( (EditorWithMask) this.embeddableEditor ).TabNavigation = this.TabNavigation;

					this.OnEditorCreated( this.embeddableEditor, true );
				}

				return this.embeddableEditor as DateTimeEditor;
			}
		}

		/// <summary>
		/// Gets the embaddable editor used by the UltraDateTimeEditor control.
		/// </summary>
		internal protected virtual DateTimeEditor DateTimeEditorCopy
		{
			get 
			{
				if (this.Disposing)
					return null;

				if ( null == this.embeddableEditorCopy )
				{
					this.embeddableEditorCopy = (DateTimeEditor)DateTimeEditor.Clone( this.Owner ) ;
					this.OnEditorCreated( this.embeddableEditorCopy, false );
				}

				return this.embeddableEditorCopy as DateTimeEditor;
			}

		}

		#endregion // DateTimeEditor

		#region Owner

		internal DateTimeEditorOwner Owner
		{
			get 
			{
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new DateTimeEditorOwner(this);
				return this.embeddableOwner;
			}
		}

		/// <summary>
		/// Returns the owner
		/// </summary>
		/// <returns>the owner for the editor</returns>
		protected internal override EmbeddableEditorOwnerBase GetOwner()
		{
			return this.Owner;
		}

		#endregion // Owner

        #region MinDate

        /// <summary>
        /// Specifies the minimum date allowed for the control.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraDateTimeEditor_P_MinDate")]
        public DateTime MinDate
        {
            get
            {
                return this.minDate;
            }
            set
            {
                if (this.minDate != value)
                {
                    if (value >= this.MaxDate)
                    {
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_MinDate"));
                    }
                    else if (value < this.defaultMinDate)
                    {
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_DateOutOfRange"));
                    }

                    this.minDate = value;
                    this.NotifyPropChange(PropertyID.MinDate);
                }
            }
        }

        #endregion // MinDate

        #region MaxDate

        /// <summary>
        /// Specifies the maximum date allowed for the control.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraDateTimeEditor_P_MaxDate")]
        public DateTime MaxDate
        {
            get
            {
                return this.maxDate;
            }
            set
            {
                if (this.maxDate != value)
                {
                    if (value <= this.MinDate)
                    {
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_MaxDate"));
                    }
                    else if (value > this.defaultMaxDate)
                    {
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_DateOutOfRange"));
                    }

                    this.maxDate = value;
                    this.NotifyPropChange(PropertyID.MaxDate);
                }
            }
        }

        #endregion // MaxDate

        #region DropDownButtonDisplayStyle

        /// <summary>
        /// Returns or sets a value controlling when the drop-down button is displayed for the control.
        /// </summary>
        [LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownButtonDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public ButtonDisplayStyle DropDownButtonDisplayStyle
        {
            get
            {
                return this.dropDownButtonDisplayStyle;
            }

            set
            {
                if (this.dropDownButtonDisplayStyle != value)
                {
                    this.dropDownButtonDisplayStyle = value;
                    this.DateTimeEditor.DropDownButtonDisplayStyle = value;

                    if (this.HasExternalEditor)
                    {
                        this.DateTimeEditorCopy.DropDownButtonDisplayStyle = value;
                    }

                    this.mainElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.DropDownButtonDisplayStyle);
                }
            }
        }

        #endregion // DropDownButtonDisplayStyle	

        #region SpinButtonDisplayStyle

        /// <summary>
        /// Returns or sets a value controlling when the spin buttons are displayed for the control.
        /// </summary>
        [LocalizedDescription("LD_UltraDateTimeEditor_P_SpinButtonDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public ButtonDisplayStyle SpinButtonDisplayStyle
        {
            get
            {
                return this.spinButtonDisplayStyle;
            }

            set
            {
                if (this.spinButtonDisplayStyle != value)
                {
                    this.spinButtonDisplayStyle = value;
                    this.DateTimeEditor.SetSpinButtonDisplayStyle(value);

                    if (this.HasExternalEditor)
                    {
                        this.DateTimeEditorCopy.SetSpinButtonDisplayStyle(value);
                    }

                    this.mainElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.SpinButtonDisplayStyle);
                }
            }
        }

        #endregion // SpinButtonDisplayStyle	

		#region ButtonStyle

		/// <summary>
		/// Determines the button style for the control's buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_ButtonStyle")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}

			set
			{
				if ( this.buttonStyle != value )
				{
					this.buttonStyle = value;
					this.mainElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}

		#endregion // ButtonStyle	

		#region DropDownButtonAlignment

		/// <summary>
		/// Controls the alignment of the drop-down button for the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownButtonAlignment")]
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
					this.DateTimeEditor.DropDownButtonAlignment = value;

					if ( this.HasExternalEditor )
						this.DateTimeEditorCopy.DropDownButtonAlignment = value;

					this.mainElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );
				}
			}
		}

		#endregion // DropDownButtonAlignment	

		#region SpinButtonAlignment

		/// <summary>
		/// Controls the alignment of the spin buttons for the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_SpinButtonAlignment")]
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
					this.DateTimeEditor.SpinButtonAlignment = value;

					if ( this.HasExternalEditor )
						this.DateTimeEditorCopy.SpinButtonAlignment = value;

					this.mainElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.SpinButtonAlignment );
				}
			}
		}

		#endregion // SpinButtonAlignment	

		#region UIElement 

		/// <summary>
		/// Returns the primary UIElement associated with this control. Read-only.
		/// </summary>
		[ Browsable( false ) ]
		public UltraDateTimeEditorUIElement UIElement
		{
			get
			{
				return this.mainElement as UltraDateTimeEditorUIElement;
			}
		}

		#endregion // UIElement 

		#region DisplayStyle

		/// <summary>
		/// Returns or sets a value controlling how the control's border will be drawn.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DisplayStyle")]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}

			set
			{
                if (value != this.displayStyle)
                {
                    this.displayStyle = value;

                    // SSP 4/9/04 PSWF193
                    // Whenever display style changes, we have to dirty cached property
                    // vals.
                    // 
                    StyleUtils.DirtyCachedPropertyVals(this);

                    this.AutoSizeControl();
                    this.NotifyPropChange(PropertyID.DisplayStyle);
                }
			}
		}

		#endregion // DisplayStyle

		#region MaskInput

		/// <summary>
		/// Returns or sets the editing mask for the data part of the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_MaskInput")]
		[TypeConverter(typeof(MaskTypeConverter))]
		[Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor))]
		public string MaskInput
		{
			get
			{
				return this.inputMask;
			}

			set
			{
				if ( this.inputMask != value )
				{
					this.inputMask = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.MaskInput );
				}
			}
		}

		#endregion // MaskInput

		#region MaskDataMode

		/// <summary>
		/// Returns or sets a value indicating how data edit strings are returned from the control's Text property.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is obsolete and will eventually be removed.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Obsolete("This property is no longer supported and will be removed in a future version of control.", false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MaskMode MaskDataMode
		{
			get
			{
				return this.dataMode;
			}

			set
			{
				if ( this.dataMode != value )
				{
					this.dataMode = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.DataMode );
				}
			}
		}

		#endregion // MaskDataMode

		#region MaskDisplayMode

		/// <summary>
		/// Returns or sets a value indicating what Text is displayed when the control is disabled or read-only.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_MaskDisplayMode")]
		public MaskMode MaskDisplayMode
		{
			get
			{
				return this.displayMode;
			}

			set
			{
				if ( this.displayMode != value )
				{
					this.displayMode = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.DisplayMode );
				}
			}
		}
		#endregion // MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// Determines whether literal characters are cut off at the end of the mask.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_MaskClipMode")]
		public MaskMode MaskClipMode
		{
			get
			{
				return this.clipMode;
			}

			set
			{
				if ( this.clipMode != value )
				{
					this.clipMode = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.ClipMode );
				}
			}
		}
		#endregion // MaskClipMode

		#region FormatProvider

		/// <summary>
		/// Returns or sets the format provider used to format the value for display.
		/// </summary>
		/// <remarks>
		/// <b>Note:</b> If the input mask property is not set, then the control's <see cref="FormatProvider"/> property is used to generate the input text.
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_FormatProvider")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( FormatProviderEditor ), typeof( UITypeEditor ) )]
		[TypeConverter(typeof(FormatProviderTypeConverter))]
		public IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}

			set
			{
				if ( this.formatProvider != value )
				{
					this.formatProvider = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.FormatProvider );
				}
			}
		}
		#endregion // FormatProvider

		#region FormatString

		/// <summary>
		/// Returns or sets the format string used to format the value for display.
		/// </summary>
		/// <remarks>
		/// <b>Note:</b> If the input mask property is not set, then the control's <see cref="FormatString"/> property is used to generate the input text.
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_FormatString")]
		public string FormatString
		{
			get
			{
				return this.formatString;
			}

			set
			{
				if ( this.formatString != value )
				{
					this.formatString = value;
					this.mainElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.FormatString );
				}
			}
		}
		#endregion // FormatString

		#region DefaultSize

		/// <summary>
		/// (internal) Returns the default size of this control.
		/// </summary>
		[ Browsable( false ) ]
		protected override Size DefaultSize 
		{ 
			get { return new Size( EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth, EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight ); } 
		}
		#endregion // DefaultSize

		#region Value

		/// <summary>
		/// Returns or sets the contents of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_Value") ]
		[ LocalizedCategory("LC_Data") ]
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[Bindable(true)]
		public object Value
		{
			get
			{
				if ( this.controlValue == null || this.controlValue == DBNull.Value )
					return null;

				return this.DateTime;
			}

			set
			{
				if(this.DateTimeEditor.IsInEditMode)
				{
					this.DateTimeEditor.Value = value;
					this.controlValue = value;
					return;
				}

				bool	parseSuccess = true;
				value = this.DateTimeEditor.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.Owner, this);

				if ( !object.Equals(value, this.controlValue) )
				{
					this.selectAllInGotFocus = true;

					if ( value == null || value == DBNull.Value )
					{
						if ( !this.Nullable )
							throw new Exception( SR.GetString("LER_UltraDateTimeEditor_Exception_ValueNotNullable"));

						this.controlValue = value;

						this.NotifyPropChange( PropertyID.Value );
					}
					else
					{
						if (value is DateTime )
						{
							InternalSetDateTime((DateTime)value);
							this.controlValue = this.dateTime;

							this.NotifyPropChange( PropertyID.Value );
						}
						if ( value is String )
						{
							string s = value as String;

							// if nullable is true then this is a nullable type editor so we'll
							// null out the value
							if ( s != null && s.Length == 0 && this.nullable )
							{
								this.Value = null;
								return;
							}

							DateTime dt = this.dateTime;

							
							try
							{
								dt = DateTime.Parse( s, this.FormatProvider );
							}
							catch
							{
								parseSuccess = false;
							}

							if ( parseSuccess )
							{
								InternalSetDateTime( dt );
								this.controlValue = this.dateTime;
								this.NotifyPropChange( PropertyID.Value );
							}
						}
					}

					if ( parseSuccess )
						if ( !this.DateTimeEditor.IsInEditMode )
							this.OnValueChanged( System.EventArgs.Empty );

					if ( this.mainElement != null )
					{
						this.mainElement.DirtyChildElements( true );
						this.Update();
					}
				}
			}
		}
		#endregion // Value

		#region Nullable

		/// <summary>
		/// Returns or sets a value indicating whether the associated cell will accept a null value as valid data.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This behavior has been added strictly to support the <see cref="Infragistics.Win.Design.EditorControlCollectionView"/>.
		/// Since the UltraDateTimeEditor is designed to only contain a single DateTime value, the <b>Nullable</b>
		/// property only affects how you can set it. Setting the <see cref="Value"/>
		/// property to an empty string, DBNull, or a null reference (Nothing in VB.Net)
		/// will set the <see cref="DateTime"/>
		/// to the default date of DateTime.Today. However, the <see cref="Value"/>
		/// and <see cref="Text"/>
		/// properties will return a null reference (Nothing in VB.Net) and empty string respectively.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_Nullable")]
		public bool Nullable
		{
			get
			{
				return this.nullable;
			}

			set
			{
				if ( value != this.nullable )
				{
					this.nullable = value;
					
					if ( !this.nullable )
						this.controlValue = this.dateTime;

					this.mainElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}
		#endregion // Nullable

		#region NullText

		/// <summary>
		/// Gets/sets the Text to be displayed when the <see cref="Value"/> is null.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraNumericEditor_P_NullText")]
		public string NullText
		{
			get
			{
				return this.nullText;
			}
			set
			{
				if ( value != this.nullText )
				{
					this.nullText = value;
					
					this.NotifyPropChange( PropertyID.NullText );
				}
			}
		}
		#endregion // NullText

		#region PromptChar

		/// <summary>
		/// Retrieves or sets the prompt character.  This character is not inserted into the text.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_PromptChar")]
		public char PromptChar
		{
			get
			{
				return this.promptChar;
			}

			set
			{
				if ( value != this.promptChar )
				{
					if ( 0 == value )
						value = ' ';

					if ( !EditorWithMask.IsValidPromptChar(value) )
						throw new Exception( SR.GetString("LE_V2_Exception_16") );

					this.promptChar = value;
					this.UIElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyIds.PromptChar );
				}
			}
		}
		#endregion PromptChar

		#region IsInEditMode

		/// <summary>
		/// Indicates whether the editor associated with this control is in edit mode.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get  
			{ 
				if ( this.IsDesignMode )
					return false;
				
				return this.DateTimeEditor.IsInEditMode; 
			}
		}
		#endregion // IsInEditMode

		#region Editor

		/// <summary>
		/// Gets the embaddable editor used by this control.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual EmbeddableEditorBase Editor 
		{
			get{ return this.DateTimeEditor; }
		}
		#endregion // Editor

		// AS 7/17/03 UWE27
		#region InvalidTextBehavior

		/// <summary>
		/// Returns or sets a value indicating how the control will behave when its edit mode value is invalid.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_InvalidTextBehavior")]
		public InvalidTextBehavior InvalidTextBehavior
		{
			get
			{
				return this.invalidTextBehavior;
			}
			set
			{
				if (value != this.invalidTextBehavior)
				{
					this.invalidTextBehavior = value;
					this.NotifyPropChange(PropertyID.InvalidTextBehavior);
				}
			}
		}

		/// <summary>
		/// Returns if the serialize value is to be serialized.
		/// </summary>
		protected bool ShouldSerializeInvalidTextBehavior()
		{
			return InvalidTextBehavior != defaultInvalidTextBehavior;
		}

		/// <summary>
		/// Resets the InvalidTextBehavior value to its default behavior.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInvalidTextBehavior()
		{
			this.invalidTextBehavior = defaultInvalidTextBehavior;
		}
		#endregion //InvalidTextBehavior

		#region AutoFillDate

		/// <summary>
		/// Returns or sets how a partially entered date is filled in by the editor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_AutoFillDate")]
		public AutoFillDate AutoFillDate
		{
			get
			{
				return ( (EditorWithMask)this.DateTimeEditor ).AutoFillDate;
			}
			set
			{
				if ( ( (EditorWithMask)this.DateTimeEditor ).AutoFillDate != value )
				{
					if ( !Enum.IsDefined( typeof( AutoFillDate ), value ) )
						throw new InvalidEnumArgumentException( "AutoFillDate", (int)value, typeof( AutoFillDate ) );

					( (EditorWithMask)this.DateTimeEditor ).AutoFillDate = value;

					if ( this.HasExternalEditor )
						( (EditorWithMask)this.DateTimeEditorCopy ).AutoFillDate = value;
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoFillDate property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoFillDate()
		{
			return this.AutoFillDate != defaultAutoFillDate;
		}

		/// <summary>
		/// Resets the AutoFillDate property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFillDate()
		{
			this.AutoFillDate = defaultAutoFillDate;
		}

		#endregion // AutoFillDate

		#region AutoFillTime

		/// <summary>
		/// Returns or sets how a partially entered time is filled in by the editor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_AutoFillTime")]
		public AutoFillTime AutoFillTime
		{
			get
			{
				return ( (EditorWithMask)this.DateTimeEditor ).AutoFillTime;
			}
			set
			{
				if ( ( (EditorWithMask)this.DateTimeEditor ).AutoFillTime != value )
				{
					if ( !Enum.IsDefined( typeof( AutoFillTime ), value ) )
						throw new InvalidEnumArgumentException( "AutoFillTime", (int)value, typeof( AutoFillTime ) );

					( (EditorWithMask)this.DateTimeEditor ).AutoFillTime = value;

					if ( this.HasExternalEditor )
						( (EditorWithMask)this.DateTimeEditorCopy ).AutoFillTime = value;
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoFillTime property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoFillTime()
		{
			return this.AutoFillTime != defaultAutoFillTime;
		}

		/// <summary>
		/// Resets the AutoFillTime property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFillTime()
		{
			this.AutoFillTime = defaultAutoFillTime;
		}

		#endregion // AutoFillTime

		#region BackColorInternal

		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "")]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor( );
				}
			}
		}

		#endregion // BackColorInternal

		#region Methods

		#region DropDown

		/// <summary>
		/// Opens the drop-down list.
		/// </summary>
		/// <returns>
		/// Returns true if the drop-down list is opened and returns false if the drop-down list is not opened
		/// because it's been cancelled.
		/// </returns>
		public bool DropDown( )
		{
			// DropDown requires the editor to be in edit mode, so focus the
			// control first to enter edit mode
			//
			this.Focus( );

			if ( !this.DateTimeEditor.IsInEditMode )
				return false;

			return this.DateTimeEditor.DropDown( );
		}
		#endregion // DropDown

		#region CloseUp

		/// <summary>
		/// Closes the dropped-down area if it is dropped.
		/// </summary>
		public void CloseUp( )
		{
			if ( !this.DateTimeEditor.IsInEditMode )
				return;

			this.DateTimeEditor.CloseUp( );
		}

		#endregion // CloseUp 

		#region EmbeddableEditorBase Members

		#region IProvidesEmbeddableEditor.Editor

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get 
			{ 
				IProvidesEmbeddableEditor provider = this as IProvidesEmbeddableEditor;

				return provider != null ? this.DateTimeEditorCopy as EmbeddableEditorBase : null;
			}
		}

		#endregion // IProvidesEmbeddableEditor.Editor	
        
		#endregion EmbeddableEditorBase Members

		#region HookParentForm

		private void HookParentForm( )
		{
			// release what's there
			//
			this.UnhookParentForm( );

			if (this.Disposing || this.IsDisposed)
				return;

			// get the new items
			//
			Form parent = TextEditorControlBase.GetParentForm( this );

			if ( null != parent )
			{
				this.parentForm = parent;
				parent.Activated += new EventHandler( this.OnFormActivate );
				parent.Deactivate += new EventHandler( this.OnFormDeactivate );
				parent.Disposed += new EventHandler(this.OnFormDisposed);
			}
		}


		private void UnhookParentForm()
		{
			if (null != this.parentForm)
			{
				this.parentForm.Activated	-= new EventHandler(this.OnFormActivate);
				this.parentForm.Deactivate	-= new EventHandler(this.OnFormDeactivate);
				this.parentForm.Disposed	-= new EventHandler(this.OnFormDisposed);

				this.parentForm = null;
			}
		}

		#endregion // HookParentForm

		#region OnCreateControl

		/// <summary>
		/// Simulate a create.  Overridden from system Control class.  Do not call directly.
		/// </summary>
		protected override void OnCreateControl()
		{
            this.PropertyChanged += this.PropertyChangedHandler;
			this.AutoSizeControl( );

			// hook the parent form
			//
			this.HookParentForm( );

			// call the base
			//
			base.OnCreateControl();

			this.SyncBackColor( );
		}
		#endregion // OnCreateControl

		#region Dispose

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// if we are not disposing then more than likely
			// our base class will only dispose the parts that
			// refer to objects outside of our scope and were
			// not created by us
			//
			if ( !disposing )
				return;
			
			// release the parent form hooked items
			//
			this.UnhookParentForm( );
			if ( this.embeddableEditor != null && !this.embeddableEditor.Disposed )
				this.embeddableEditor.Dispose();

			if ( null != this.mainElement && !this.mainElement.Disposed )
				this.mainElement.Dispose();


            // unhook event handlers
            this.PropertyChanged -= this.PropertyChangedHandler;
            this.propChangedEventHandler = null;

			// now call the base
			//
			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region OnPaint
		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint( e );

			// the first time this thing paints, check to see 
			// if it's meant to be alwaysInEditMode
			//
			if ( this.firstDraw )
			{
				this.firstDraw = false;

				if ( this.AlwaysInEditMode && !this.DateTimeEditor.IsInEditMode )
					this.EnterEditMode( );
			}

		}
		#endregion // OnPaint

		internal bool InternalIsInputKey(Keys keyData)
		{
			return this.IsInputKey(keyData);
		}

		#region IsInputKey
		/// <summary>
		/// Overridden. Determines whether the specified key is an input key.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
            // MRS 5/13/2004 - UWE1007
			// If the dropdown calendar is visible and it's a Tab key, we want
			// to indicate "true" to the caller (because it is a key that we are
			// interested in). This will cause OnKeyDown to be called, which
			// handles the Tab key appropriately.
			//
			if (this.DateTimeEditor.IsDroppedDown)
			{
				if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
					return true;
			}

			return this.DateTimeEditor.IsInputKey(keyData);
		}

		/// <summary>
		/// Overridden. Determines whether the specified character is an input character.
		/// </summary>
		protected override bool IsInputChar(char charCode)
		{
			// prevent undesirable input when the alt key is down
			if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
				return false;

			return true;
		}
		#endregion // IsInputKey

		#region OnGotFocus

		/// <summary>
		/// Called when the control gets input focus.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// if we don't have focus but we're not in edit mode, then go ahead
			// and check for edit mode since you can do this via codee
			//
			if ( !this.DateTimeEditor.IsInEditMode )
			{
				DateTimeEditorUIElement elem = this.mainElement.GetDescendant( typeof( DateTimeEditorUIElement ) ) as DateTimeEditorUIElement;

				if ( null != elem )
					this.DateTimeEditor.EnterEditMode( elem );
			}

			base.OnGotFocus( e );
		}
		#endregion // OnGotFocus

		#region OnEnter

		/// <summary>
		/// Handles the Enter event
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnter(EventArgs e)
		{
			// JJD 10/21/02
			// clear cancelled flag on the targeted element and parent control on Enter 
			if ( EmbeddableEditorBase.pendingCanceledEditModeControl == this )
				EmbeddableEditorBase.pendingCanceledEditModeControl = null;

			this.mainElement.DirtyChildElements( true );
			this.mainElement.VerifyChildElements( true );

			// JJD 10/22/02
			// if there are no child elements then verify the control
			if ( this.mainElement.ChildElements.Count == 0 )
				this.Update();

			// call the editor so it can track the element's state
			// and mode transitions as needed
			DateTimeEditorUIElement elem = this.mainElement.GetDescendant( typeof( DateTimeEditorUIElement ) ) as DateTimeEditorUIElement;

			if ( null != elem )
				this.DateTimeEditor.EnterEditMode( elem );

			base.OnEnter( e );

			lastOnEnterDate = DateTime;
			lastValidValue = this.controlValue;
		}
		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Handles the Leave event
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLeave(System.EventArgs e)
		{
			// AS 7/11/03 UWE379
			if (!this.AlwaysInEditMode && this.DateTimeEditor.IsInEditMode)
				this.DateTimeEditor.ExitEditMode(false, true);

            // AS 7/17/03 UWE27
			// The value may have been left invalid, so in the Leave we'll
			// correct it based on the InvalidTextBehavior.
			//
			AutoCorrectDate();

            // MRS 10/1/2004
			// To support autocomplete and drop-downs.
			this.mainElement.DirtyChildElements(true);

			base.OnLeave(e);
		}

		#endregion // OnLeave

        // AS 7/17/03 UWE27
		// pulled out into separate method so we can call from both
		// leave and validating
		private void AutoCorrectDate()
		{
			try
			{
				//Bottom out on error because this function may not be vital enough to get an indication from the USER that it happened
				// MRS 7/22/03 - UWE597
				bool dateValid = this.DateTimeEditor.IsInEditMode ? this.DateTimeEditor.IsValid : wasDateValidWhenLastExitingEditMode;
				if (!dateValid)
				{
					object valueToSet = DateTime.Today;
					DateTime dtToSet =	DateTime.Today ;
					
					switch ( this.InvalidTextBehavior )
					{
						case InvalidTextBehavior.RevertToLastValidValue:
							valueToSet = this.lastValidValue;
							break;

						case InvalidTextBehavior.RevertToOriginalValue:
							valueToSet = this.lastOnEnterDate;
							break;
                        
						case InvalidTextBehavior.PreserveWhileInEditMode:
							return;
					}

					if (valueToSet is DateTime)
						dtToSet = (DateTime)valueToSet;
                    
					// AS 7/11/03 ReadOnly
					this.InternalSetDateTime(dtToSet);
					this.controlValue = valueToSet; 
					if(this.DateTimeEditor.IsInEditMode)
						this.DateTimeEditor.Value = this.controlValue;
				}
			}
			catch
			{
			}
		}

        // AS 7/17/03 UWE27
		#region OnValidating

		/// <summary>
		/// OnValidating
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
		{
			base.OnValidating (e);

			if (e.Cancel)
				return;

			this.AutoCorrectDate();
		}

		#endregion //OnValidating

		#region OnKeyDown
		/// <summary>
		/// Called when the control has focus and a key is pressed
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// if it's already handled then stop now
			//
			if ( e.Handled )
				return;

			if ( this.IsInputKey( e.KeyData ) )
				this.Owner.RaiseKeyDown( e );
		}
		#endregion // OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Called when the control has focus and a key is released
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			// if it's already handled then stop now
			//
			if ( e.Handled )
				return;

			if ( this.IsInputKey( e.KeyData ) )
				this.Owner.RaiseKeyUp( e );
		}
		#endregion // OnKeyUp

		#region OnKeyPress

		/// <summary>
		/// Called when a keypress is being forwarded to this control.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// if it's already handled then stop now
			//
			if ( e.Handled )
				return;

			this.Owner.RaiseKeyPress( e );
		}
		#endregion // OnKeyPress

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the UltraDateTimeEditor control.
		/// </summary>
		///
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
        {
			get { return this.borderStyle; }
			set
			{
				if ( value != this.borderStyle )
				{
					this.borderStyle = value;

					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}
		#endregion // BorderStyle

		#region DateTime

		/// <summary>
		/// Returns or sets the DateTime object represented by the control.
		/// </summary>
		/// <remarks>
		/// If the element is set to allow nulls (i.e. DBNull.Value), a DateTime object 
		/// equal to Config.MinDate will be returned. If the time element of the date 
		/// is not displayed Config.MinDate will have the a 12:00 AM time.
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DateTime")]
		[Bindable(true)]
		public DateTime DateTime
		{
			get
			{
				if ( this.controlValue == null || this.controlValue == DBNull.Value )
				{
					// SSP 4/7/03 - Added code.
					// The default behavior was to return DateTime.Minvalue which didn't
					// seem correct. So we'll return the min date.
					//
					if ( this.Nullable )
						return this.MinDate;
				}

				return this.dateTime;
			}

			set
			{
				// AS 6/10/03
				// Update the datetime value in edit mode.
				//
				if (this.DateTimeEditor.IsInEditMode)
					this.DateTimeEditor.Value = value;

				if ( this.dateTime != value || this.controlValue == null )
				{
					if ( value < this.minDate || value > this.maxDate )
						throw new System.ArgumentException( SR.GetString("LE_V2_Exception_5") );

					InternalSetDateTime( value );
					this.controlValue = this.dateTime;

					if ( this.mainElement != null )
					{
						this.mainElement.DirtyChildElements( true );
						this.Update();
					}

					// SSP 12/5/03 UWE494
					//
					if ( ! this.DateTimeEditor.IsInEditMode )
						this.FireValueChanged( new System.EventArgs( ) );

					this.NotifyPropChange( PropertyID.DateTime );

				}
			}
		}

		#endregion // DateTime

		#region IsDateValid

        /// <summary>
        /// Returns true if the current date is valid when the DateTimeEditor is in 
        /// edit mode.
        /// </summary>
        [
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public bool IsDateValid
        {
            get { return false == this.DateTimeEditor.IsInEditMode || this.DateTimeEditor.IsValid; }
        }

        #endregion // IsDateValid

		#region DropDownCalendarAlignment
		
		/// <summary>
		/// Returns or sets a value that controls how the DropDownCalendar is aligned with the control's displayed bounds area when the DropDownCalendar is shown. 
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownCalendarAlignment")]
		public DropDownListAlignment DropDownCalendarAlignment
		{
			get
			{
				return this.dropdownCalendarAlignment;
			}

			set
			{
				if ( this.dropdownCalendarAlignment != value )
				{
					this.dropdownCalendarAlignment = value;
					this.DateTimeEditor.DropDownListAlignment = this.dropdownCalendarAlignment;

					if ( this.HasExternalEditor )
						this.DateTimeEditorCopy.DropDownListAlignment = this.dropdownCalendarAlignment;

                    this.NotifyPropChange( PropertyID.DropDownCalendarAlignment );
				}
			}
		}
		#endregion // DropDownCalendarAlignment

		#region DateTimeIncrementInternal

		private DateTimeIncrement DateTimeIncrementInternal 
		{
			get
			{
				if ( null == this.dateTimeIncrement )
					this.dateTimeIncrement = new DateTimeIncrement( );

				return this.dateTimeIncrement;
			}
		}

		#endregion // DateTimeIncrementInternal 

		#region SpinIncrement

		/// <summary>
		/// The amount that will be incremented or decremented when the up/down buttons are 
		/// pressed on the spin device.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>If this property is not set to anything, the editor embedded in 
		/// this control uses <b>DatePartIncrement.NextDivider</b> as the value for this property.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_SpinIncrement")]
		[TypeConverter( typeof(Infragistics.Shared.DateTimeIncrementTypeConverter) )]
		public DateTimeIncrement SpinIncrement
		{
			get
			{
				object tmp = this.GetEditor().SpinIncrement;
				if (null == tmp)
					return this.DateTimeIncrementInternal;

				return (DateTimeIncrement)tmp;
			}
			set
			{
				EditorWithMask tn = this.GetEditor();

				object oldVal = tn.SpinIncrement;

				if ( ( null != oldVal && ! ( ((DateTimeIncrement)oldVal) ).Equals(value) ) ||
					( null == oldVal && null != value && ! value.IsZero ) )
				{
					tn.SpinIncrement = value;

					if ( this.HasExternalEditor )
						this.DateTimeEditorCopy.SpinIncrement = value;

					this.NotifyPropChange( PropertyIds.SpinIncrement );
				}
			}
		}
		#endregion // SpinIncrement

		#region IsDesignMode

		
		internal bool IsDesignMode
		{
			get 
			{
				return this.DesignMode;
			}
		}
		#endregion // IsDesignMode 

		#region - X7.1.06 CR22343 - X7.2.06 BR26261

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( 
					(UltraControlBase)this
					, StyleUtils.GetMainRole( (UltraControlBase)this )
					, this.borderStyle
					, UIElementBorderStyle.Inset );
			} 
		}

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle(
					(UltraControlBase)this
					, StyleUtils.GetMainRole( (UltraControlBase)this )
					, this.buttonStyle
					, UIElementButtonStyle.WindowsXPCommandButton );
			} 
		}

		#region JAS v5.2 Right-To-Left Support 5/4/05

		/// <summary>
		/// Overriden.  Returns the default value of the <see cref="TabNavigation"></see> property for derived classes.
		/// </summary>
		/// <value>An instance of a <see cref="MaskedEditTabNavigation"/> enumeration.</value>
		protected override Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation DefaultTabNavigation
		{
			get
			{
				return Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			}
		}

		#endregion // JAS v5.2 Right-To-Left Support 5/4/05

		internal EmbeddableElementDisplayStyle DisplayStyleResolved 
		{ 
			get 
			{
                // SSP 4/9/04 PSWF193
                // The resolved display style is cached and dirtied whenever
                // the display style changes.
                // 
                object dsObj;

                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.DisplayStyle, out dsObj ) )
                    dsObj = 
                        StyleUtils.CachePropertyValue( 
                        this, 
                        StyleUtils.CachedProperty.DisplayStyle, 
                        AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ),
                        this.DisplayStyle, 
                        EmbeddableElementDisplayStyle.Default,
                        EmbeddableElementDisplayStyle.VisualStudio2005 );

                return (EmbeddableElementDisplayStyle)dsObj;
			} 
		}
		#endregion - X7.1.06 CR22343 - X7.2.06 BR26261

		#region - X7.2.06 BR26262

		internal override bool EnterEditMode()
		{
			if( this.IsDesignMode )
				return false;

			if ( this.UIElement == null )
				return false;

			this.UIElement.VerifyChildElements();
			DateTimeEditorUIElement elem = this.UIElement.GetDescendant( typeof( DateTimeEditorUIElement ) ) as DateTimeEditorUIElement;

			if ( null == elem )
				return false;

			return this.DateTimeEditor.EnterEditMode( elem );
		}

		#endregion Base Overide BR26262
		
		#region OnAppStyleChanged

		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
			this.AutoSizeControl( );
		}

		private void SyncBackColor( )
		{
			this.BackColor = Utilities.ResolveControlBackColor( 
				StyleUtils.GetMainRole( this ),
				StyleUtils.GetResolutionOrder( this ),
                this.HasAppearance ? this.Appearance : null,
				this.backColorInternal );
		}

		#endregion // OnAppStyleChanged	
	
		#region Reset Methods

		/// <summary>
		/// Specifies whether the control has an appearance object.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return ( null != this.controlAppearance );
            }
		}

		/// <summary>
		/// Resets BorderStyle to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetBorderStyle()
		{
			// SSP 12/5/03 UWE495
			//
			this.borderStyle = UIElementBorderStyle.Default;
			this.mainElement.DirtyChildElements();
		}
		/// <summary>
		/// Resets DropDownButtonAlignment to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDropDownButtonAlignment()
		{
			this.DropDownButtonAlignment = ButtonAlignment.Default;
		}

		/// <summary>
		/// Resets SpinButtonAlignment to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetSpinButtonAlignment()
		{
			this.SpinButtonAlignment = ButtonAlignment.Default;
		}

		/// <summary>
		/// Resets DropDownButtonDisplayStyle to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDropDownButtonDisplayStyle()
		{
			this.dropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
			this.mainElement.DirtyChildElements( true );
		}

		/// <summary>
		/// Resets SpinButtonDisplayStyle to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetSpinButtonDisplayStyle()
		{
			this.spinButtonDisplayStyle = ButtonDisplayStyle.Default;
			this.mainElement.DirtyChildElements( true );
		}
		/// <summary>
		/// Determines the button style for the control's buttons.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetButtonStyle()
		{
			this.buttonStyle = UIElementButtonStyle.Default;
			this.mainElement.DirtyChildElements( true );
		}
		/// <summary>
		/// Resets MinDate to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMinDate()
		{
			this.MinDate = defaultMinDate;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets MaxDate to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMaxDate()
		{
			this.MaxDate = defaultMaxDate;
			this.mainElement.DirtyChildElements();
		}
		/// <summary>
		/// Resets DateTime to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDateTime()
		{
			this.dateTime = this.DefaultDateTime;
			this.controlValue = this.dateTime;
			this.mainElement.DirtyChildElements();
		}
		/// <summary>
		/// Resets DisplayStyle to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDisplayStyle()
		{
			this.displayStyle = EmbeddableElementDisplayStyle.Default;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets MaskInput to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMaskInput()
		{
			this.inputMask = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets MaskDataMode to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMaskDataMode()
		{
			this.dataMode = defaultDataMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets MaskDisplayMode to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMaskDisplayMode()
		{
			this.displayMode = defaultDisplayMode;
			this.mainElement.DirtyChildElements();
		}
		/// <summary>
		/// Resets MaskClipMode to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetMaskClipMode()
		{
			this.clipMode = defaultClipMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets FormatProvider to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetFormatProvider()
		{
			this.formatProvider = null;
			this.mainElement.DirtyChildElements();
		}
		/// <summary>
		/// Resets FormatString to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetFormatString()
		{
			this.formatString = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets DropDownCalendarAlignment to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDropDownCalendarAlignment()
		{
			this.dropdownCalendarAlignment = defaultDropDownCalendarAlignment;
		}
		
		/// <summary>
		/// Resets Value to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetValue()
		{
			this.dateTime = this.DefaultDateTime;
			this.controlValue = this.dateTime;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets NullText to its default value ("").
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNullText()
		{
			this.nullText = String.Empty;
			if ( this.controlValue == null || this.controlValue == DBNull.Value )
				this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets Nullable to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNullable()
		{
			this.nullable = defaultNullable;
		}

		/// <summary>
		/// Resets PromptChar to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetPromptChar()
		{
			this.promptChar = defaultPromptChar;
			this.UIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets SpinIncrement to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetSpinIncrement()
		{
			this.GetEditor().SpinIncrement = null;

			if ( this.HasExternalEditor )
				this.DateTimeEditorCopy.SpinIncrement = null;

			if ( null != this.dateTimeIncrement )
				this.dateTimeIncrement.Reset( );
		}

		#endregion Reset Methods

		#region ShouldSerialize Methods

		/// <summary>
		/// Returns whether BorderStyle should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeBorderStyle()
		{
			// SSP 12/5/03 UWE495
			//
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns whether MinDate should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMinDate()
		{
			return this.minDate != this.defaultMinDate;
		}

		/// <summary>
		/// Returns whether DateTime should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeDateTime()
		{
			return this.dateTime != this.DefaultDateTime;
		}

		/// <summary>
		/// Returns whether MaxDate should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMaxDate()
		{
			return this.maxDate != this.defaultMaxDate;
		}

		/// <summary>
		/// Returns whether DropDownButtonAlignment should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeDropDownButtonAlignment()
		{
			return this.dropDownButtonAlignment !=	ButtonAlignment.Default;
		}

		/// <summary>
		/// Returns whether SpinButtonAlignment should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeSpinButtonAlignment()
		{
			return this.spinButtonAlignment != ButtonAlignment.Default;
		}

		/// <summary>
		/// Returns whether DropDownButtonDisplayStyle should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return this.dropDownButtonDisplayStyle != ButtonDisplayStyle.Always;
		}

		/// <summary>
		/// Returns whether SpinButtonDisplayStyle should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return this.spinButtonDisplayStyle !=	ButtonDisplayStyle.Default;
		}

		/// <summary>
		/// Returns whether ButtonStyle should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != UIElementButtonStyle.Default;
		}

		/// <summary>
		/// Returns whether DisplayStyle should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != EmbeddableElementDisplayStyle.Default;
		}


		/// <summary>
		/// Returns whether MaskInput should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMaskInput()
		{
			return this.inputMask != null;
		}

		/// <summary>
		/// Returns whether MaskDataMode should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMaskDataMode()
		{
			return this.dataMode != defaultDataMode;
		}

		/// <summary>
		/// Returns whether MaskDisplayMode should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMaskDisplayMode()
		{
			return this.displayMode != defaultDisplayMode;
		}

		/// <summary>
		/// Returns whether MaskClipMode should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeMaskClipMode()
		{
			return this.clipMode != defaultClipMode;
		}

		/// <summary>
		/// Returns whether FormatProvider should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeFormatProvider()
		{
			return this.formatProvider != null;
		}
		/// <summary>
		/// Returns whether FormatString should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeFormatString()
		{
			return this.formatString != null;
		}

		/// <summary>
		/// Returns whether DropDownCalendarAlignment should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeDropDownCalendarAlignment()
		{
			return this.dropdownCalendarAlignment != defaultDropDownCalendarAlignment;
		}


		/// <summary>
		/// Returns whether Value should be persisted.
		/// </summary>
		/// <returns>A System.Boolean indicating it the property value has changed from its default.</returns>
		protected bool ShouldSerializeValue()
		{
			if ( this.controlValue == null || this.controlValue == DBNull.Value )
				return true;
			
			return this.ShouldSerializeDateTime();
		}

		/// <summary>
		/// Returns True if <see cref="Nullable"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeNullable()
		{
			return ( false == this.nullable );
		}

		/// <summary>
		/// Returns True if the nulltext property should be persisted.
		/// </summary>
		protected bool ShouldSerializeNullText()
		{
			return this.nullText != String.Empty;
		}

		/// <summary>
		/// Returns true if the prompt char should be persisted.
		/// </summary>
		protected bool ShouldSerializePromptChar()
		{
			return this.PromptChar != defaultPromptChar;
		}

		/// <summary>
		/// Returns true if the SpinIncrement property is serialized.
		/// </summary>
		/// <returns>Returns true if it should be serialized. False otherwise.</returns>
		protected bool ShouldSerializeSpinIncrement( )
		{
			return ( null != this.SpinIncrement && ! this.SpinIncrement.IsZero );
		}

		#endregion ShouldSerialize Methods

		#region AutoSize Handling

		internal override bool ShouldAutoSizeHeight(out int height)
		{
            height = 0;
            if (this.AutoSize == false)
                return false;

            Font normalFont = this.Font;
            Font font = null;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            this.ResolveAppearance(ref appData, ref requestedProps);
            font = appData.CreateFont(normalFont);

            if (font != null)
                normalFont = font;
            

            int imageHeight = 0;
            Image displayImage = appData.GetImage(this.ImageList);
            if (null != displayImage)
                imageHeight = displayImage.Size.Height + 2; // add a two pixel offset

            // SSP 8/2/04 UWE1072
            // Replaced Graphics.FromHwnd by EditorOwner.GetCachedGraphics.
            // 
            Graphics graphics = EditorOwner.GetCachedGraphics(this);

            try
            {
                height = DrawUtility.MeasureString(graphics, "Wj", normalFont).ToSize().Height;
                height += UltraDateTimeEditor.defaultTextPadding;

                // in addtion to the DefaultTextPadding we add 2 px more for
                // the standard display style
                if ( DisplayStyleResolved == EmbeddableElementDisplayStyle.Standard )
                {
                    height += 2;
                }
                
                height = Math.Max(height, imageHeight);
                
                UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All, this.mainElement);

                height += borders.Bottom + borders.Top;
            }
            finally
            {
                if (null != font)
                    font.Dispose();

                // SSP 8/2/04 UWE1072
                // Replaced Graphics.FromHwnd by EditorOwner.GetCachedGraphics.
                // 
                EditorOwner.ReleaseCachedGraphics(graphics);
            }

			return true;
		}

		#endregion AutoSize Handling

		#endregion // Methods

		#region Events Handling Code

		#region OnFormActive



		private void OnFormActivate( object sender, EventArgs e )
		{
			this.OnFormActivate( e );
		}

		/// <summary>
		/// Invoked when the parent form is activated, either by user action or programmatically.
		/// </summary>
		protected internal void OnFormActivate( System.EventArgs e )
		{
			if ( null != this.mainElement )
				this.mainElement.DirtyChildElements( true );
		}

		#endregion // OnFormActive

		#region OnFormDeactivate
		
		private void OnFormDeactivate( object sender, EventArgs e )
		{
			this.OnFormDeactivate( e );
		}

		/// <summary>
		/// Invoked when the parent form is being deactivated, either by user action or programmatically.
		/// </summary>
		protected internal void OnFormDeactivate( System.EventArgs e )
		{
			if ( null != this.mainElement )
				this.mainElement.DirtyChildElements( true );
		}

		#endregion // OnFormDeactivate

		#region OnFormDisposed

		private void OnFormDisposed( object sender, EventArgs e )
		{
			this.UnhookParentForm( );
		}

		#endregion // OnFormDisposed

		#region Appearance handling

		#region Appearance

		/// <summary>
		/// The object containing formatting settings for the editor associated with the control.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_Appearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance 
		{
			get
			{
				if ( this.controlAppearance == null )
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
										
				}

				return this.controlAppearance.Appearance;
			}

			set
			{
				if ( null == this.controlAppearance || !this.controlAppearance.HasAppearance || value != this.controlAppearance.Appearance)
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Appearance = value;

					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns whether to serialize the <see cref="Appearance"/>.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return ( this.HasAppearance && this.controlAppearance.ShouldSerialize() );
		}

		#endregion Appearance

		#region Reset method

		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				bool resetFontData = this.Appearance.ShouldSerializeFontData() ||
					null != this.Appearance.Image;

				this.controlAppearance.Reset();

				if ( resetFontData )
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion Reset method

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Event that fires when the a sub object notifies that its properties 
		/// have been modified. Read Only.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region ResolveAppearance
		
		/// <summary>
		/// Button element appearance data resolver.
		/// </summary>
		/// <param name="appearance">Output: Resolved appearance.</param>
		/// <param name="requestedProps">Input: Flags indicating the requested properties to be resolved.</param>
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // SSP 10/31/03
			//
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

            // MRS 12/2/2004
			if	(   0 != ( (long)AppearancePropFlags.BorderColor3DBase & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
                appearance.BorderColor3DBase = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if	(   0 != ( (long)AppearancePropFlags.TextHAlign & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;                
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if	(   0 != ( (long)AppearancePropFlags.TextVAlign & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;                
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if	(   0 != ( (long)AppearancePropFlags.ImageHAlign & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;                
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if	(   0 != ( (long)AppearancePropFlags.ImageVAlign & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;                
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Drop down element appearance data resolver.
		/// </summary>
		/// <param name="appearance">Output: Resolved appearance.</param>
		/// <param name="requestedProps">Input: Flags indicating the requested properties to be resolved.</param>
		public void ResolveDropDownAppearance( 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// Verify if the appearance has any of the properties related to the embedded
			// editor. If it does, then use them.
			//
			if ( this.HasDropDownAppearance )
				this.DropDownAppearance.MergeData( ref appearance, ref requestedProps );

			// Get the regular editor's appearance
			//
			AppearanceData normalEditorAppData = new AppearanceData( );
			AppearancePropFlags normalEditorReqdProps = unchecked(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor 
				| AppearancePropFlags.Cursor);

			this.ResolveAppearance( ref normalEditorAppData, ref normalEditorReqdProps );


			// If the embedded prop is not set on the 
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				0 == (normalEditorReqdProps & AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = normalEditorAppData.BackColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
				0 == (normalEditorReqdProps & AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = normalEditorAppData.ForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}


			if ( 0 != ( requestedProps & AppearancePropFlags.Cursor ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				appearance.Cursor = normalEditorAppData.Cursor;
				requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// ActualAppearance data resolver
		/// </summary>
		/// <param name="appearance">Ref: AppearanceData</param>
		/// <param name="requestedProps">Ref: AppearancePropFlags</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

            UIRole role = StyleUtils.GetMainRole(this);

			if ( order.UseStyleBefore | order.UseStyleAfter && role != null )
			{
                if (StyleUtils.IsHottracking(this))
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                if (this.ReadOnly)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.ReadOnly);
                }
			}

			if ( order.UseStyleBefore && role != null)                
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ( this.HasAppearance )
			{
			    if ( order.UseControlInfo )
					this.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if	(   0 != ( (long)AppearancePropFlags.BorderColor3DBase & (long)requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control; 
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( 0 != ( (long)AppearancePropFlags.TextHAlign & (long)requestedProps ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;                
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( (long)AppearancePropFlags.TextVAlign & (long)requestedProps ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;                
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( (long)AppearancePropFlags.ImageHAlign & (long)requestedProps ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;                
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( (long)AppearancePropFlags.ImageVAlign & (long)requestedProps ) &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;                
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( (long)AppearancePropFlags.FontBold & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontBold;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
			}

			if ( 0 != ( (long)AppearancePropFlags.FontItalic & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontItalic;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
			}

			if ( 0 != ( (long)AppearancePropFlags.FontName & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontName;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontName;
			}

			if ( 0 != ( (long)AppearancePropFlags.FontSize & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontSize;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
			}

			if ( 0 != ( (long)AppearancePropFlags.FontStrikeout & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontStrikeout;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
			}

			if ( 0 != ( (long)AppearancePropFlags.FontUnderline & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
			{
				AppearancePropFlags resolvedProps = AppearancePropFlags.FontUnderline;
				this.ResolveControlAppearance( ref appData, ref resolvedProps );
				requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
			}
		}

		internal void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

            UIRole role = StyleUtils.GetMainRole(this);

			if ( order.UseStyleBefore && role != null)                
				role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

			if ( this.HasAppearance )
			{
			    if ( order.UseControlInfo )
					this.Appearance.MergeData( ref appData, ref requestedProps );
			}

			if ( order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);


		    if	(   0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps )
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
                // AS 5/17/03
                // The background should follow the ReadOnly state when
                // it is changed at runtime.
                //
                if (this.ReadOnly)
                    appData.BackColor = SystemColors.Control;
                else
				    appData.BackColor = SystemColors.Window; 
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( (long)AppearancePropFlags.BackColorDisabled & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.GrayText;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = this.ForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			// MRS 11/30/2004
			if (0 != ((long)AppearancePropFlags.ImageBackground & (long)requestedProps) &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
			{
				if (appData.ImageBackground == null)
					appData.ImageBackground = this.BackgroundImage;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
			}

			if ( 0 != ( (long)AppearancePropFlags.Cursor & (long)requestedProps ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				if ( null == appData.Cursor )
					appData.Cursor = this.Cursor;

				requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
			}
		}
		#endregion // ResolveAppearance

		#region ButtonAppearance Properties
		/// <summary>
		/// Gets or sets an instance of an <see cref="AppearanceBase"/> which contains
		/// display characteristics for the control's buttons.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_ButtonAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase ButtonAppearance
		{ 
			get
			{
				if ( null == this.buttonAppearance )
				{
					this.buttonAppearance = new AppearanceHolder();
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;					 				
				}									

				return this.buttonAppearance.Appearance;	
			}

			set
			{
				if ( null == this.buttonAppearance || !this.buttonAppearance.HasAppearance || value != this.buttonAppearance.Appearance)
				{
					if ( null == this.buttonAppearance )
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Appearance = value;

					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns True when <see cref="ButtonAppearance"/> is serialized. 
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasButtonAppearance
		{
			get{ return null != this.buttonAppearance; }
		}

		/// <summary>
		/// Returns whether to serialize the <see cref="ButtonAppearance"/>.
		/// </summary>		
		protected bool ShouldSerializeButtonAppearance()
		{
			return ( this.HasButtonAppearance && buttonAppearance.ShouldSerialize() );
		}

		#endregion // ButtonAppearance Properties
    
		#region ResetButtonAppearance

		/// <summary>
		/// Resets ButtonAppearance to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearance.Reset();
				this.ControlUIElement.DirtyChildElements(); 
			}
		}

		#endregion // ResetButtonAppearance

		#region DropDownAppearance

		/// <summary>
		/// Gets or sets an instance of an <see cref="AppearanceBase"/> which contains
		/// display characteristics for the Embedded editor used in the UltraDateTimeEditor.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DropDownAppearance 
		{ 
			get
			{
				if ( null == this.dropdownAppearance )
				{
					this.dropdownAppearance = new AppearanceHolder();
					this.dropdownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;					 				
				}

				return this.dropdownAppearance.Appearance;	
			}

			set
			{
				if ( null == this.dropdownAppearance || !this.dropdownAppearance.HasAppearance || value != this.dropdownAppearance.Appearance)
				{
					if ( null == this.dropdownAppearance )
					{
						this.dropdownAppearance = new AppearanceHolder();
						this.dropdownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.dropdownAppearance.Appearance = value;

					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns True when <see cref="DropDownAppearance"/> is serialized. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDropDownAppearance
		{
			get{ return ( null != this.DropDownAppearance ); }
		}

		/// <summary>
		/// Returns whether to serialize the <see cref="DropDownAppearance"/>.
		/// </summary>		
		protected bool ShouldSerializeDropDownAppearance()
		{
			return ( this.HasDropDownAppearance && this.DropDownAppearance.ShouldSerialize() );					
		}

		#endregion // DropDownAppearance

		#region ResetDropDownAppearance

		/// <summary>
		/// Resets DropDownAppearance to its default value.
		/// </summary>
		[ EditorBrowsable(	EditorBrowsableState.Advanced) ]
		public void ResetDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
			{
				this.DropDownAppearance.Reset();

				// Call DirtyChildElements on the ControlUIElement because the parenting element
				// is not going to receive the notification since it would be cleared out when 
				// the element is re-init'd.
				//
				this.ControlUIElement.DirtyChildElements(); 				
			}
		}

		#endregion // ResetDropDownAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// Method that is called a sub object notifies that one of its properties has changed
		/// </summary>
		/// <param name="propChangeInfo">An object containing details of the property change</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// don't verify the height and width if we're not created yet
			// AS 10/10/02
			if (this.Created)
			{
				// check to see if h/w must be verified
				// note that the default values for the appearance
				// are self relative
				if ( null != propChangeInfo.FindPropId(AppearancePropIds.FontData)
					 || null != propChangeInfo.FindPropId(AppearancePropIds.Image) )
				{
					this.AutoSizeControl();
				}

                this.mainElement.DirtyChildElements(true);

				if (propChangeInfo.PropId is AppearancePropIds && 
					((AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData || (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.Image))
				{
					this.AutoSizeControl();
				}

				if ((propChangeInfo.Source == this.Appearance || propChangeInfo.Source == this.ButtonAppearance) 
					&& propChangeInfo.PropId is AppearancePropIds)
				{
					this.NotifyPropChange(propChangeInfo.PropId);
                }

			}
		}


		#endregion OnSubObjectPropChanged

		#endregion // Appearance handling

		#region OnPropChanged

		/// <summary>
		/// Property change notification callback
		/// </summary>
		protected PropertyChangedEventHandler PropertyChangedHandler 
		{ 
			get
			{
				if ( null == this.propChangedEventHandler )
					this.propChangedEventHandler = new PropertyChangedEventHandler( this.OnPropChanged );

				return this.propChangedEventHandler;
			}
		}

		/// <summary>
		/// Invoked when a property changes. Forwards info to the override method that doesn't take any args.
		/// </summary>
		private void OnPropChanged( object sender, PropertyChangedEventArgs args )
		{
			this.OnPropChanged( args );
		}

		/// <summary>
		/// Invoked when a property changes.
		/// </summary>
		/// <param name="args">Conveys the PropId of the Property that was changed</param>
		protected virtual void OnPropChanged( PropertyChangedEventArgs args )
		{
			if ( args.ChangeInfo.PropId is PropertyID )
			{
				switch ( (PropertyID)args.ChangeInfo.PropId )
				{
					// SSP 4/9/04 PSWF193
					// Whenever display style changes, we have to dirty cached property
					// vals.
					// 
					case PropertyID.DisplayStyle:
					case PropertyID.ComponentRole:
						StyleUtils.DirtyCachedPropertyVals( this );
						break;
				}
			}

			this.mainElement.DirtyChildElements( true );
		}

		#endregion OnPropChanged

		#region Raise Events

		#region RaiseValueChanged

		/// <summary>
		/// Invoked when the value displayed by the control has changed.
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{
			get
			{
				if ( this.valueChangedEventHandler == null )
					this.valueChangedEventHandler = new EventHandler( this.OnValueChanged );

				return this.valueChangedEventHandler;
			}
		}

		private void OnValueChanged( object sender, EventArgs args )
		{
			this.OnValueChanged( args );
		}

		/// <summary>
		/// Invoked when the value displayed by the control has changed.
		/// </summary>
		/// <param name="args">Empty EventArgs</param>
		protected virtual void OnValueChanged( EventArgs args )
		{
			base.OnTextChanged( new EventArgs( ) );

			if ( ! this.DateTimeEditor.IsInEditMode )
				this.FireValueChanged( args );
			else if ( this.DateTimeEditor.IsValid )
			{
                bool	e_success = true;

                if ( null == this.DateTimeEditor.Value || this.DateTimeEditor.Value == DBNull.Value )
				{
					this.controlValue		= null;
					this.lastValidValue		= null;	// MRS 7/30/03 - UWE630
				}
				else
				{
					// check to see if the year portion of the mask is completely filled
					//
					YearSection ys = null;
					foreach( SectionBase sec in this.DateTimeEditor.Sections )
					{
						ys = sec as YearSection;

						if ( null != ys )
						{
							string yearText = sec.GetText( );

							if ( yearText == null || yearText.Length >= this.NumberOfMaskPositionsInYearPortionOfMask )
								break;

							e_success = false;
							break;
						}
					}

					// Get the value from the editor since its OnValueChanged
					// sets its value before raising the event
					object newVal = this.DateTimeEditor.Value;
						
					this.dateTime =
						newVal is DateTime ? (DateTime)newVal : this.DefaultDateTime;
					this.controlValue =
						newVal is DateTime ? (object)this.dateTime : null;


					// MRS 7/30/03 - UWE630
					if ( e_success )
						this.lastValidValue = this.dateTime;
				}
            
				// SSP 12/5/03 UWE494
				//
				this.FireValueChanged( args );
			}
		}

		// AS 1/16/04 WTR1291
		internal int NumberOfMaskPositionsInYearPortionOfMask
		{
			get
			{
				string editorMask;
                if (( null != this.MaskInput ) && (this.MaskInput.Length > 0))
					editorMask = this.MaskInput;
                else
					editorMask = this.DateTimeEditor.CalcDefaultDateMask( this.FormatProvider );

				if ( editorMask.IndexOf( "yyyy" ) >= 0 )
					return 4;
				if ( editorMask.IndexOf( "yyy" ) >= 0 )
					return 3 ;
				if ( editorMask.IndexOf( "yy" ) >= 0 )
					return 2 ;
				if ( editorMask.IndexOf( "y" ) >= 0 )
					return 1 ;
				return 0;
			}
		}

		/// <summary>
		/// Fires the ValueChanged event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="args"></param>
		protected internal virtual void FireValueChanged( System.EventArgs args )
		{
			EventHandler eventHandler = (EventHandler)this.Events[ EVENT_VALUECHANGED ];

			if( null != eventHandler ) 
				eventHandler( this, args );
		}
		#endregion // RaiseValueChanged

		#region RaiseBeforeDropDown

		/// <summary>
		/// Invoked when the dropdown portion is about to be dropped down. (Cancellable)
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if ( this.beforeDropDownEventHandler == null )
					this.beforeDropDownEventHandler = new System.ComponentModel.CancelEventHandler( this.OnBeforeDropDown );

				return this.beforeDropDownEventHandler;
			}
		}

		private void OnBeforeDropDown( object sender, System.ComponentModel.CancelEventArgs args )
		{
			this.OnBeforeDropDown( args );
		}

		/// <summary>
		/// Invoked when the dropdown portion is about to be dropped down. (Cancellable)
		/// </summary>
		/// <param name="args">Cancel event args</param>
		protected virtual void OnBeforeDropDown( System.ComponentModel.CancelEventArgs args )
		{
			this.FireBeforeDropDown( args );
		}

		/// <summary>
		/// Fires the BeforeDropDown event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireBeforeDropDown( System.ComponentModel.CancelEventArgs e )
		{
			System.ComponentModel.CancelEventHandler eventHandler = (System.ComponentModel.CancelEventHandler)this.Events[ EVENT_BEFOREDROPDOWN ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}

		#endregion // RaiseBeforeDropDown

		#region RaiseAfterDropDown

		/// <summary>
		/// Invoked after the the dropdown portion of the editor has been dropped down.
		/// </summary>
		protected System.EventHandler AfterDropDownEventHandler
		{
			get
			{
				if ( this.afterDropDownEventHandler == null )
					this.afterDropDownEventHandler = new System.EventHandler( this.OnAfterDropDown );

				return this.afterDropDownEventHandler;
			}
		}

		private void OnAfterDropDown( object sender, System.EventArgs args )
		{
			this.OnAfterDropDown( args );
		}

		/// <summary>
		/// Invoked after the the dropdown portion of the editor has been dropped down.
		/// </summary>
		/// <param name="args">Empty EventArgs</param>
		protected virtual void OnAfterDropDown( System.EventArgs args )
		{
			this.FireAfterDropDown( args );
		}

		/// <summary>
		/// Fires the AfterDropDown event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireAfterDropDown( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ EVENT_AFTERDROPDOWN ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}

		#endregion // RaiseAfterDropDown

		#region RaiseAfterCloseUp
		/// <summary>
		/// Invoked after the dropdown portion of the cell is closed.
		/// </summary>
		protected System.EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if ( this.afterCloseUpEventHandler == null )
					this.afterCloseUpEventHandler = new System.EventHandler( this.OnAfterCloseUp );

				return this.afterCloseUpEventHandler;
			}
		}

		private void OnAfterCloseUp( object sender, System.EventArgs args )
		{
			this.OnAfterCloseUp( args );
		}

		/// <summary>
		/// Invoked after the dropdown portion of the cell is closed.
		/// </summary>
		/// <param name="args">Empty EventArgs</param>
		protected virtual void OnAfterCloseUp( System.EventArgs args )
		{
			this.FireAfterCloseUp( args );
		}

		/// <summary>
		/// Fires the AfterCloseUp event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireAfterCloseUp( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}
		#endregion // RaiseAfterCloseUp

		#region RaiseBeforeEnterEditMode

		/// <summary>
		/// Invoked when the displayed during before the control enters editmode.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeEnterEditModeEventHandler
		{
			get
			{
				if ( this.beforeEnterEditModeEventHandler == null )
					this.beforeEnterEditModeEventHandler = new System.ComponentModel.CancelEventHandler( this.OnBeforeEnterEditMode );

				return this.beforeEnterEditModeEventHandler;
			}
		}

		private void OnBeforeEnterEditMode( object sender, System.ComponentModel.CancelEventArgs args )
		{
			this.OnBeforeEnterEditMode( args );
		}

		/// <summary>
		/// Invoked whenever the control is about to go into edit mode.  Cancellable.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnBeforeEnterEditMode( System.ComponentModel.CancelEventArgs args )
		{
			this.FireBeforeEnterEditMode( args );
		}

		/// <summary>
		/// Fires the BeforeEnterEditMode event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireBeforeEnterEditMode( System.ComponentModel.CancelEventArgs e )
		{
			System.ComponentModel.CancelEventHandler eventHandler = (System.ComponentModel.CancelEventHandler)this.Events[ EVENT_BEFOREENTEREDITMODE ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}

		#endregion // RaiseBeforeEnterEditMode

		#region RaiseBeforeExitEditMode

		/// <summary>
		/// Invoked when the displayed during before the control exits editmode.
		/// </summary>
		protected Infragistics.Win.BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
		{
			get
			{
				if ( this.beforeExitEditModeEventHandler == null )
					this.beforeExitEditModeEventHandler = new Infragistics.Win.BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );

				return this.beforeExitEditModeEventHandler;
			}
		}

		private void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs args )
		{
			this.OnBeforeExitEditMode( args );

            // AS 3/18/03
            if (!args.Cancel)
            {
                // and apply the cache if necessary
                ApplyCachedTextSelection(sender as EmbeddableEditorBase, false);
            }
		}

		/// <summary>
		/// Invoked whenever the control is about to go out of edit mode.  Cancellable.
		/// </summary>
		protected virtual void OnBeforeExitEditMode( Infragistics.Win.BeforeExitEditModeEventArgs args )
		{
			// MRS 8/12/03 - UWE961
			// A control that is always in edit mode never leaves edit mode.
			if (this.AlwaysInEditMode)
			{
				args.Cancel = true;
				return;
			}
			
            this.FireBeforeExitEditMode( args );

			this.wasDateValidWhenLastExitingEditMode = this.DateTimeEditor.IsValid;
		}

		/// <summary>
		/// Fires the BeforeExitEditMode event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireBeforeExitEditMode( Infragistics.Win.BeforeExitEditModeEventArgs e )
		{
			Infragistics.Win.BeforeExitEditModeEventHandler eventHandler = (Infragistics.Win.BeforeExitEditModeEventHandler)this.Events[ EVENT_BEFOREEXITEDITMODE ];

			if( null == eventHandler ) 
				return;

			// JJD 10/18/02
			// Raise the event
            //
			eventHandler( this, e );

			if ( e.Cancel ) 
			{
				// JJD 12/5/02
				// Only allow one control to cancel from the BeforeExitEditMode event
				if ( EmbeddableEditorBase.pendingCanceledEditModeControl != null &&
					EmbeddableEditorBase.pendingCanceledEditModeControl != this )
				{
					e.Cancel = false;
					return;
				}

				EmbeddableEditorBase.pendingCanceledEditModeControl = this;

				// SSP 8/2/02
				// Schedule a select call in the message queue.
				// Calling focus directly doesn't work since this call is part of
				// the focus change event(s).
				//
				if ( ! this.Disposing && !this.IsDisposed && this.IsHandleCreated )
					this.BeginInvoke( new MethodInvoker( this.Select ) );
			}		
		}

		#endregion // RaiseBeforeExitEditMode

		#region RaiseAfterEnterEditMode

		/// <summary>
		/// Invoked when the displayed during before the control enters editmode.
		/// </summary>
		protected System.EventHandler AfterEnterEditModeEventHandler
		{
			get
			{
				if ( this.afterEnterEditModeEventHandler == null )
					this.afterEnterEditModeEventHandler = new System.EventHandler( this.OnAfterEnterEditMode );

				return this.afterEnterEditModeEventHandler;
			}
		}

		private void OnAfterEnterEditMode( object sender, System.EventArgs args )
		{
            // SSP 10/14/03 UWE132
            //
            ApplyCachedTextSelection( sender as Infragistics.Win.EmbeddableEditorBase, true );

			this.OnAfterEnterEditMode( args );
		}

		/// <summary>
		/// Invoked after the control has entered edit mode.
		/// </summary>
		protected virtual void OnAfterEnterEditMode( System.EventArgs args )
		{
			this.FireAfterEnterEditMode( args );
		}

		/// <summary>
		/// Fires the AfterEnterEditMode event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireAfterEnterEditMode( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ EVENT_AFTERENTEREDITMODE ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}

		#endregion // RaiseAfterEnterEditMode

		#region RaiseAfterExitEditMode

		/// <summary>
		/// Invoked when the displayed during before the control exits editmode.
		/// </summary>
		protected System.EventHandler AfterExitEditModeEventHandler
		{
			get
			{
				if ( this.afterExitEditModeEventHandler == null )
					this.afterExitEditModeEventHandler = new System.EventHandler( this.OnAfterExitEditMode );

				return this.afterExitEditModeEventHandler;
			}
		}

		private void OnAfterExitEditMode( object sender, System.EventArgs args )
		{
			this.OnAfterExitEditMode( args );
		}

		/// <summary>
		/// Invoked whenever the control comes out of edit mode.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnAfterExitEditMode( System.EventArgs args )
		{
			this.FireAfterExitEditMode( args );
		}

		/// <summary>
		/// Fires the AfterExitEditMode event and forwards the event to its embeddable editor
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void FireAfterExitEditMode( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ EVENT_AFTEREXITEDITMODE ];

			if( null != eventHandler ) 
				eventHandler( this, e );
		}

		#endregion // RaiseAfterExitEditMode

		#endregion // Raise Events

		#region KeyDown, KeyUp, KeyPress event handlers
		
		/// <summary>
		/// Handler hooked to the editor's KeyDown event.
		/// </summary>
		protected KeyEventHandler EditorKeyDownEventHandler
		{
			get
			{
				if ( this.editorKeyDownEventHandler == null )
					this.editorKeyDownEventHandler = new KeyEventHandler( this.OnEditorKeyDown );

				return this.editorKeyDownEventHandler;
			}
		}

		/// <summary>
		/// Handler hooked to the editor's KeyPress event.
		/// </summary>
		protected KeyPressEventHandler EditorKeyPressEventHandler
		{
			get
			{
				if ( this.editorKeyPressEventHandler == null )
					this.editorKeyPressEventHandler = new KeyPressEventHandler( this.OnEditorKeyPress );

				return this.editorKeyPressEventHandler;
			}
		}

		/// <summary>
		/// Handler hooked to the editor's KeyUp event.
		/// </summary>
		protected KeyEventHandler EditorKeyUpEventHandler
		{
			get
			{
				if ( this.editorKeyUpEventHandler == null )
					this.editorKeyUpEventHandler = new KeyEventHandler( this.OnEditorKeyUp );

				return this.editorKeyUpEventHandler;
			}
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs args)
		{
			this.OnEditorKeyDown( args );
		}

		/// <summary>
		/// Called when is editor raises the KeyDown event
		/// </summary>
		/// <param name="args">KeyEventArgs</param>
		protected virtual void OnEditorKeyDown( KeyEventArgs args )
		{
			if ( args.KeyData == Keys.Tab|| args.KeyData == ( Keys.Shift | Keys.Tab ) )
			{
				if(this.DateTimeEditor.IsDroppedDown)
					this.CloseUp();

				bool isForward = true;
				
				if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					isForward = false;
				
				this.SetFocusToNextControl( isForward );
				args.Handled = true;
			}
			
			this.OnKeyDown(args);
		}
			
		private void OnEditorKeyPress(object sender, KeyPressEventArgs args)
		{
			this.OnEditorKeyPress( args );
		}

		/// <summary>
		/// Called when is editor raises the KeyPress event
		/// </summary>
		/// <param name="args">KeyPressEventArgs</param> 
		protected virtual void OnEditorKeyPress( KeyPressEventArgs args )
		{
			this.OnKeyPress( args );	
		}
		
		private void OnEditorKeyUp(object sender, KeyEventArgs args)
		{
			this.OnEditorKeyUp( args );
		}

		/// <summary>
		/// Called when is editor raises the KeyUp event
		/// </summary>
		/// <param name="args">KeyEventArgs</param>
		protected virtual void OnEditorKeyUp( KeyEventArgs args )
		{
			this.OnKeyUp( args );
		}
		#endregion // KeyDown, KeyUp, KeyPress event handlers

		#endregion // Events Handling Code

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Returns the license applied to the UltraDateTimeEditor, or null of none is applied.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion IUltraLicensedComponent Members
        
        #region Design Time Stuff

        // Design Time Stuff, used by HelpEditor UI Type Editor
        //
        /// <summary>
        /// Anything you assign to this will be serialized into code. This lets you
        /// run code at design time to create dialog boxes, or setup design-time
        /// data that you don't want to serialize.
        /// </summary>
        [
        EditorBrowsable( EditorBrowsableState.Never ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        DesignOnly( true ),
        LocalizedDescription("LD_UltraDateTimeEditor_P_About"),
        LocalizedCategory("LC_Design"),
        Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) ),
        ParenthesizePropertyName( true )
        ]
        public object About
        {
            get { return null; }
        }

        #endregion // Design Time Stuff

		#region Override methods

		// SSP 11/7/03 UWE506
		/// <summary>
		/// </summary>
		/// <value></value>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override Color BackColor 
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor			= value;
				this.Appearance.BackColor = value;
			}
		}

		// SSP 11/7/03 UWE506
		/// <summary>
		/// </summary>
		/// <value></value>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override Image BackgroundImage 
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage			 = value;
				this.Appearance.ImageBackground = value;
			}
		}

		// SSP 11/7/03 UWE506
		/// <summary>
		/// </summary>
		/// <value></value>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override System.Drawing.Color ForeColor 
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor			= value;
				this.Appearance.ForeColor = value;
			}
		}

		// SSP 11/7/03 UWE506
		/// <summary>
		/// </summary>
		/// <value></value>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor			= value;
				this.Appearance.Cursor = value;
			}
		}
		#endregion // Override methods

		#region EditorWithMask Implementation

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override Infragistics.Win.EditorWithMask GetEditor()
		{
			return this.DateTimeEditor;	
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override MaskMode GetMaskDisplayMode()
		{
			return this.MaskDisplayMode;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override bool GetNullable()
		{
			return this.Nullable;
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override string GetNullText()
		{
			return this.NullText;
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override object GetValue()
		{
			return this.Value;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override void SetValue(object newVal)
		{
			this.Value = newVal;
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
		protected internal override Infragistics.Win.UIElement GetUIElement()
		{
			return this.UIElement;
		}

		#endregion EditorWithMask Implementation

		#region DateTime 

		internal void InternalSetDateTime(DateTime newVal)
		{
			if ( newVal < this.MinDate || newVal > this.MaxDate  )
			{
				// JM 7/10/03 UWE390
				// Use the localized exception text.
				throw new ArgumentException( SR.GetString("LER_UltraDateTimeEditor_DateTimeOutOfRange_Exception") );
			}

			this.dateTime = newVal;
		}
		#endregion // DateTime

        #region DefaultDateTime

        internal DateTime DefaultDateTime
        {
            get
            {
                if (DateTime.Today >= this.minDate && DateTime.Today <= this.maxDate)
                {
                    return DateTime.Today;
                }
				else
                {
                    // MD 5/17/07 - BR23283
                    // If DateTime.Today is not in the valid date range,
                    // the value should snap to minDate.
					return this.minDate;
                }
            }
        }

        #endregion // DefaultDateTime

		#region HasInternalEditor
		/// <summary>
		/// Returns true if the internal editor has been created.
		/// </summary>
		protected override bool HasInternalEditor
		{
			get
			{
				return null != this.embeddableEditor;
			}
		}
		#endregion HasInternalEditor
		#region ExternalEditor

		/// <summary>
		/// Returns the editor provided to other controls.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor
		{
			get
			{
				return this.DateTimeEditorCopy;
			}
		}

		/// <summary>
		/// Returns true if the editor provided to other controls has been created.
		/// </summary>
		protected override bool HasExternalEditor
		{
			get
			{
				return null != this.embeddableEditorCopy;
			}
		}
		#endregion ExternalEditor

		#region IEditType implementation

		System.Type IEditType.EditType
		{
			get { return typeof(System.DateTime); }
		}

		#endregion

		// MRS v7.1 'Refactoring'	
		#region CreateComponentRole		
		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraDateTimeEditor);
		}
		#endregion // CreateComponentRole

		#region Events

		/// <summary>
		/// Called when value changes
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_ValueChanged") ]
		public event EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_VALUECHANGED, value );
		
			}
			remove{ this.Events.RemoveHandler( EVENT_VALUECHANGED, value ); }
		}

		private static readonly object EVENT_VALUECHANGED = new object( );

		/// <summary>
		/// Called Before DropDown
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value );
			}
			remove	
			{ 
				this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value );
			}
		}

		private static readonly object EVENT_BEFOREDROPDOWN = new object( );

		/// <summary>
		/// Called AfterDropDown
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERDROPDOWN, value );
			}
			remove	
			{ 	
				this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value );
			}
		}

		private static readonly object EVENT_AFTERDROPDOWN = new object( );

		/// <summary>
		/// Called AfterCloseUp
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCLOSEUP, value );
			}
			remove	
			{	
				this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value );
			}
		}

		private static readonly object EVENT_AFTERCLOSEUP = new object( );

		/// <summary>
		/// Called before EnterEditMode
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeEnterEditMode") ]
		public event System.ComponentModel.CancelEventHandler BeforeEnterEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREENTEREDITMODE, value );
			}
			remove	
			{ 
				this.Events.RemoveHandler( EVENT_BEFOREENTEREDITMODE, value );
			}
		}

		private static readonly object EVENT_BEFOREENTEREDITMODE = new object( );

		/// <summary>
		/// Called before ExitEditMode
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeExitEditMode") ]
		public event Infragistics.Win.BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREEXITEDITMODE, value );
			}
			remove	
			{	
				this.Events.RemoveHandler( EVENT_BEFOREEXITEDITMODE, value );
			}
		}

		private static readonly object EVENT_BEFOREEXITEDITMODE = new object( );

		/// <summary>
		/// Called after EnterEditMode
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterEnterEditMode") ]
		public event System.EventHandler AfterEnterEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERENTEREDITMODE, value );
			}
			remove	
			{
				this.Events.RemoveHandler( EVENT_AFTERENTEREDITMODE, value );
			}
		}

		private static readonly object EVENT_AFTERENTEREDITMODE = new object( );

		/// <summary>
		/// Called after ExitEditMode
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterExitEditMode") ]
		public event System.EventHandler AfterExitEditMode
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTEREXITEDITMODE, value );
			}
			remove	
			{ 	
				this.Events.RemoveHandler( EVENT_AFTEREXITEDITMODE, value );
			}
		}

		private static readonly object EVENT_AFTEREXITEDITMODE = new object( );

		#endregion // Events
	}

	#endregion UltraDateTimeEditor Class	
}
