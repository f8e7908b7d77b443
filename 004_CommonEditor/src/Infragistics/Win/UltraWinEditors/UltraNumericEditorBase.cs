using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.AppStyling;
using Microsoft.VisualBasic;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Control used for editing and presenting numeric values.
	/// </summary>
	[
		ToolboxItem(false)
	]
	public partial class UltraNumericEditorBase : UltraWinEditorMaskedControlBase, IProvidesEmbeddableEditor
	{
		private const UIElementBorderStyle		defaultBorderStyle			= UIElementBorderStyle.Default;
		private const EmbeddableElementDisplayStyle	defaultDisplayStyle			= EmbeddableElementDisplayStyle.Default;
		private const ButtonAlignment     defaultSpinButtonAlignment  = ButtonAlignment.Left;
		private const ButtonDisplayStyle  defaultSpinButtonDisplayStyle = ButtonDisplayStyle.Never;

		private const MaskMode            defaultDataMode             = MaskMode.Raw;
		private const MaskMode            defaultDisplayMode          = MaskMode.IncludeBoth;
		private const MaskMode            defaultClipMode             = MaskMode.IncludeLiterals;
		private const UIElementButtonStyle defaultButtonStyle         = UIElementButtonStyle.Default;
		private const char                defaultPromptChar           = '_';

		internal const int defaultTextPadding = 4;

		// the control element to render all of the ui elements
		protected UIElement mainElement;
		protected NumericEditorOwnerBase embeddableOwner = null;

		// border style for the ui element
		private UIElementBorderStyle    borderStyle              = defaultBorderStyle;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		// Property changed event handler
		private Infragistics.Win.PropertyChangedEventHandler propChangedEventHandler = null;

		// the display style of the control
		// 
		private EmbeddableElementDisplayStyle displayStyle               = defaultDisplayStyle;

		// the alignment of the spin button when displayed
		// 
		private ButtonAlignment spinButtonAlignment        = defaultSpinButtonAlignment;

		// shows/hides the spin buttons based on the control's state
		// 
		private ButtonDisplayStyle spinButtonDisplayStyle  = defaultSpinButtonDisplayStyle;
			
		// mask constants
		private MaskMode                           dataMode              = defaultDataMode;
		private MaskMode                           displayMode           = defaultDisplayMode;
		private MaskMode                           clipMode              = defaultClipMode;
		private char                               promptChar            = defaultPromptChar;
		private string inputMask = null;
		private IFormatProvider formatProvider		 = null;
		private string						 formatString		 = null;

		// the control appearance
		private AppearanceHolder controlAppearance = null;
		
		// the control's button appearance
		private AppearanceHolder buttonAppearance = null;

		// button style for the spin buttons
		private UIElementButtonStyle buttonStyle  = defaultButtonStyle;

		// the underlying value and the last value that was successfully validated
		protected object editorValue = 0;
		protected object lastValidValue = 0;

		private bool firstDraw = true;
		private Color backColorInternal = Color.Empty;

		// timer used to return focus to the control after a failed validation
		private Timer takeFocusTimer = null;
		internal bool isProcessingEditorValueChanged = false;

		private Form parentForm = null;

		internal bool isMinValueExplicitlySet = false;

		private bool ignoreOnLeave = false;
		protected EmbeddableEditorBase embeddableEditor = null;
		protected EmbeddableEditorBase embeddableEditorCopy = null;

		/// <summary>
		/// Delegate for handling the ValidationError event.
		/// </summary>
		public delegate void ValidationErrorEventHandler( object sender, ValidationErrorEventArgs e );
		private static bool isValidating = false;
		
		private static readonly object EVENT_VALUECHANGED = new object( );
		private static readonly object EVENT_BEFOREENTEREDITMODE = new object( );
		private static readonly object EVENT_BEFOREEXITEDITMODE = new object( );
		private static readonly object EVENT_AFTERENTEREDITMODE = new object( );
		private static readonly object EVENT_AFTEREXITEDITMODE = new object( );
		private static readonly object EVENT_VALIDATIONFAILED = new object( );

		// delegate handlers for value changed events
		private EventHandler valueChangedEventHandler = null;
		private CancelEventHandler beforeEnterEditModeEventHandler = null;
		private BeforeExitEditModeEventHandler beforeExitEditModeEventHandler = null;
		private EventHandler afterEnterEditModeEventHandler = null;
		private EventHandler afterExitEditModeEventHandler = null;

		// Events...
		//
		/// <summary>
		/// Occurs when the <see cref="EmbeddableEditorBase.Value"/> property changes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This event is raised when the value of the editor changes -- for example, as the result of the user entering text when the control is in <see cref="EmbeddableEditorBase.IsInEditMode"/> or changing the value via the up and down buttons. See <see cref="EmbeddableEditorBase.Value"/> property for more information about the value.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_ValueChanged")]
		public event System.EventHandler ValueChanged
		{
			add {	this.Events.AddHandler(EVENT_VALUECHANGED, value); }
			remove {	this.Events.RemoveHandler(EVENT_VALUECHANGED, value); }
		}
		
		/// <summary>
		/// Occurs before the control enters edit mode
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The editor will enter edit mode in response to a variety of actions, such as receiving the focus.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_BeforeEnterEditMode")]
		public event System.ComponentModel.CancelEventHandler BeforeEnterEditMode
		{
			add { this.Events.AddHandler( EVENT_BEFOREENTEREDITMODE, value ); }
			remove	{ this.Events.RemoveHandler( EVENT_BEFOREENTEREDITMODE, value ); }
		}

		/// <summary>
		/// Occurs before the control exits edit mode
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The editor will exit edit mode in response to a variety of actions, such as moving focus to another control.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_BeforeExitEditMode")]
		public event BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add { this.Events.AddHandler( EVENT_BEFOREEXITEDITMODE, value ); }
			remove	{ this.Events.RemoveHandler( EVENT_BEFOREEXITEDITMODE, value ); }
		}

		/// <summary>
		/// Occurs after the control has entered edit mode
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The editor will enter edit mode in response to a variety of actions, such as receiving the focus.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_AfterEnterEditMode")]
		public event System.EventHandler AfterEnterEditMode
		{
			add { this.Events.AddHandler( EVENT_AFTERENTEREDITMODE, value ); }
			remove	{ this.Events.RemoveHandler( EVENT_AFTERENTEREDITMODE, value ); }
		}  			

		/// <summary>
		/// Occurs after the control has exited edit mode
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The editor will exit edit mode in response to a variety of actions, such as moving focus to another control.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_AfterExitEditMode")]
		public event System.EventHandler AfterExitEditMode
		{
			add { this.Events.AddHandler( EVENT_AFTEREXITEDITMODE, value ); }
			remove	{ this.Events.RemoveHandler( EVENT_AFTEREXITEDITMODE, value ); }
		}  

		/// <summary>
		/// Occurs when the current entry fails validation. Properties of the event let you determine how the editor should respond to the failed validation, such as whether focus should be retained and whether the editor should beep.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_ValidationError")]
		public event UltraNumericEditorBase.ValidationErrorEventHandler ValidationError
		{
			add { this.Events.AddHandler( EVENT_VALIDATIONFAILED, value ); }
			remove	{ this.Events.RemoveHandler( EVENT_VALIDATIONFAILED, value ); }
		}
		                

		#region ResetXXX / ShouldSerializeXXX methods

		#region ResetBorderStyle

		/// <summary>
		/// Resets BorderStyle to its default value (Default)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.borderStyle = defaultBorderStyle;
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetDisplayStyle

        /// <summary>
        /// Resets DisplayStyle to its default value (Default)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayStyle()
		{
			this.displayStyle = defaultDisplayStyle;
			mainElement.DirtyChildElements();
		}

        #endregion

        #region ResetSpinButtonDisplayStyle

        /// <summary>
        /// Resets SpinButtonDisplayStyle to its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpinButtonDisplayStyle()
		{
			this.spinButtonDisplayStyle = defaultSpinButtonDisplayStyle;
			ResetEditorSpinButtonDisplayStyle( );
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetButtonStyle

        /// <summary>
        /// Resets ButtonStyle to its default value (Default)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonStyle()
		{
			this.buttonStyle = defaultButtonStyle;
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetSpinButtonAlignment

        /// <summary>
        /// Resets SpinButtonAlignment to its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpinButtonAlignment()
		{
			this.spinButtonAlignment = defaultSpinButtonAlignment;
			ResetEditorSpinButtonDisplayStyle( );
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetMaskInput

        /// <summary>
        /// Resets MaskInput to its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaskInput()
		{
			this.inputMask = null;
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetMaskDataMode

        /// <summary>
        /// Resets MaskDataMode to its default value (Raw)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaskDataMode()
		{
			this.dataMode = defaultDataMode;
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetMaskDisplayMode

        /// <summary>
        /// Resets MaskDisplayMode to its default value (IncludeBoth)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaskDisplayMode()
		{
			this.displayMode = defaultDisplayMode;
			mainElement.DirtyChildElements();
		}

		#endregion

        #region ResetMaskClipMode

        /// <summary>
        /// Resets MaskClipMode to its default value (IncludeLiterals)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaskClipMode()
		{
			this.clipMode = defaultClipMode;
			mainElement.DirtyChildElements();
		}

		#endregion        

        #region ResetFormatProvider

        /// <summary>
        /// Resets FormatProvider to its default value (null)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFormatProvider()
		{
			this.formatProvider = null;
			mainElement.DirtyChildElements();
		}

        #endregion

        #region ResetFormatString


        /// <summary>
        /// Resets FormatString to its default value (null)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFormatString()
		{
			this.formatString = null;
			mainElement.DirtyChildElements();
		}

		#endregion        

        #region ResetPromptChar


        /// <summary>
        /// Resets PromptChar to its default value (_)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPromptChar()
		{
			this.promptChar = defaultPromptChar;
			((UIElement)this.UIElement).DirtyChildElements();
		}

        #endregion        

        #region ShouldSerializeBorderStyle

        /// <summary>
        /// Determines whether to persist BorderStyle
        /// </summary>
        protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != defaultBorderStyle;
		}

        #endregion

        #region ShouldSerializeDisplayStyle

        /// <summary>
        /// Determines whether to persist DisplayStyle
        /// </summary>
        protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != defaultDisplayStyle;
		}

		#endregion

        #region ShouldSerializeSpinButtonDisplayStyle

        /// <summary>
        /// Determines whether to persist SpinButtonDisplayStyle
        /// </summary>
        protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return this.spinButtonDisplayStyle != defaultSpinButtonDisplayStyle;
		}

		#endregion

        #region ShouldSerializeButtonStyle

        /// <summary>
        /// Determines whether to persist ButtonStyle
        /// </summary>
        protected bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != defaultButtonStyle;
		}

		#endregion

        #region ShouldSerializeSpinButtonAlignment

        /// <summary>
        /// Determines whether to persist SpinButtonAlignment
        /// </summary>
        protected bool ShouldSerializeSpinButtonAlignment()
		{
			return this.spinButtonAlignment != defaultSpinButtonAlignment;
		}

		#endregion

        #region ShouldSerializeMaskInput

        /// <summary>
        /// Determines whether to persist MaskInput
        /// </summary>
        protected bool ShouldSerializeMaskInput()
		{
			return this.inputMask != null;
		}

		#endregion

        #region ShouldSerializeMaskDataMode

        /// <summary>
        /// Determines whether to persist MaskDataMode
        /// </summary>
        protected bool ShouldSerializeMaskDataMode()
		{
			return this.dataMode != defaultDataMode;
		}

		#endregion

        #region ShouldSerializeMaskDisplayMode

        /// <summary>
        /// Determines whether to persist MaskDisplayMode
        /// </summary>
        protected bool ShouldSerializeMaskDisplayMode()
		{
			return this.displayMode != defaultDisplayMode;
		}

		#endregion

        #region ShouldSerializeMaskClipMode

        /// <summary>
        /// Determines whether to persist MaskClipMode
        /// </summary>
        protected bool ShouldSerializeMaskClipMode()
		{
			return this.clipMode != defaultClipMode;
		}

		#endregion

        #region ShouldSerializeFormatProvider

        /// <summary>
        /// Determines whether to persist FormatProvider
        /// </summary>
        protected bool ShouldSerializeFormatProvider()
		{
			return this.formatProvider != null;
		}

		#endregion

        #region ShouldSerializeFormatString

        /// <summary>
        /// Determines whether to persist FormatString
        /// </summary>
        protected bool ShouldSerializeFormatString()
		{
			return this.formatString != null;
		}

		#endregion

        #region ShouldSerializePromptChar

        /// <summary>
        /// Determines whether to persist PromptChar
        /// </summary>
        protected bool ShouldSerializePromptChar()
		{
			return this.PromptChar != defaultPromptChar;
		}

		#endregion

        #endregion // ResetXXX / ShouldSerializeXXX methods


		#region Constructor
		
        // The constructor is public so that a TypeConverter can instantiate instances.
        /// <summary>
        ///  Constructor
        /// </summary>
        [ToolboxItem(false)]
        public UltraNumericEditorBase()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
			this.mainElement = new UltraNumericEditorUIElement( this );

        	this.CreateEmbeddableEditorOwner( );

			this.Editor.ValueChanged += this.ValueChangedEventHandler;
			
			this.Editor.BeforeEnterEditMode += this.BeforeEnterEditModeEventHandler;
			this.Editor.BeforeExitEditMode += this.BeforeExitEditModeEventHandler;
			this.Editor.AfterEnterEditMode += this.AfterEnterEditModeEventHandler;
			this.Editor.AfterExitEditMode += this.AfterExitEditModeEventHandler;

			// Allow transparent background colors.
			//
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
		}
		#endregion //Constructor

		#region ControlUIElement

		/// <summary>
		/// Returns the ControlUIElement for this control.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get{ return (UltraNumericEditorUIElement)this.mainElement;}
		}
		#endregion //ControlUIElement

		#region EditorCopy

		/// <summary>
		/// A copy of the internally owned editor. This copy is associated with this control.
		/// </summary>
		protected internal virtual Infragistics.Win.EditorWithMask EditorCopy
		{
			get
			{
				// Never create a new editor while the control is being disposed.
				//
				if (this.Disposing)
					return null;

				if ( null == this.embeddableEditorCopy )
				{
					this.embeddableEditorCopy = this.Editor.Clone( (EmbeddableEditorOwnerBase)this.Owner );
					this.OnEditorCreated( this.embeddableEditorCopy, false );
				}

				return this.embeddableEditorCopy as EditorWithMask;
			}
		}

		#endregion // EditorCopy

        #region Owner


        /// <summary>
        /// The editor owner for this editor control.
        /// </summary>
        protected internal virtual NumericEditorOwnerBase Owner
        {
            get
            {
                if (this.embeddableOwner == null)
                    this.embeddableOwner = new NumericEditorOwnerBase(this);

                return this.embeddableOwner;
            }
        }

        #endregion

        #region GetOwner
        /// <summary>
        /// Gets the owner associated with this editor
        /// </summary>
        /// <returns></returns>
        protected internal override EmbeddableEditorOwnerBase GetOwner()
        {
            return this.Owner;
        }
        #endregion // GetOwner

        #region ControlElement


        /// <summary>
        /// Returns the main ui element cast as an UltraNumericEditorUIElement.
        /// </summary>
        internal UltraNumericEditorUIElement ControlElement
        {
            get { return this.mainElement as UltraNumericEditorUIElement; }
        }
        #endregion

        #region InternalValue

        /// <summary>
        /// Returns/sets the underlying value of the control.
        /// </summary>
        protected internal virtual object InternalValue
        {
            get
            {
                return this.editorValue;
            }

            set
            {
                this.editorValue = value;
            }
        }
        #endregion

        #region InternalMinValue

        /// <summary>
        /// Returns the minimum value used for calculating the UpDown buttons.
        /// </summary>
        protected internal virtual object InternalMinValue
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region InternalMaxValue

        /// <summary>
        /// Returns the maximum value used for calculating the UpDown buttons.
        /// </summary>
        protected internal virtual object InternalMaxValue
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region EditorWithMask

        /// <summary>
        /// Returns the EditorWithMask instance used by this control.
        /// </summary>
        internal EditorWithMask EditorWithMask
		{
			get	
			{ 
				return this.Editor as EditorWithMask;
			}	
		}
		#endregion //EditorWithMask

		#region UIElement

		/// <summary>
		/// Used to obtain the UIElement for this control.
		/// </summary>
        [Browsable(false)]
		public UltraNumericEditorUIElement UIElement
		{
			get{ return this.mainElement as UltraNumericEditorUIElement;}
		}
		#endregion // UIElement

		#region DisplayStyle

        /// <summary>
        /// Specifies the display style of the control. 
        /// <para>See <see cref="BorderStyle"/> for more information about borders.</para>
        /// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public EmbeddableElementDisplayStyle  DisplayStyle 
		{ 
			get 
			{ 
                return this.displayStyle;
			}
			set
			{
				if ( value != this.displayStyle ) 
				{ 
					this.displayStyle = value;

                    // Dirty the cached property values.
                    // 
                    StyleUtils.DirtyCachedPropertyVals( this );
					
					this.NotifyPropChange( PropertyID.DisplayStyle );
				}
			}
		}
		#endregion // DisplayStyle

		#region SpinButtonDisplayStyle

		/// <summary>
		/// Gets or sets whether or not to display the spin buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonDisplayStyle")]
		public ButtonDisplayStyle SpinButtonDisplayStyle 
		{ 
			get { return this.spinButtonDisplayStyle; }

			set
			{
				if ( this.spinButtonDisplayStyle != value )
				{
					this.spinButtonDisplayStyle = value;

					this.ResetEditorSpinButtonDisplayStyle( );
			
					this.mainElement.DirtyChildElements( true );
				
					this.NotifyPropChange( PropertyID.SpinButtonDisplayStyle );
				}
			}
		}
		#endregion // SpinButtonDisplayStyle

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the style of the buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle 
		{ 
			get { return this.buttonStyle; }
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

		#region SpinButtonAlignment

		/// <summary>
		/// Gets or sets the location of the spin buttons in regards to the text area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonAlignment")]
		public ButtonAlignment SpinButtonAlignment 
		{ 
			get { return this.spinButtonAlignment; }
			set
			{
				if ( this.spinButtonAlignment != value )
				{
					this.spinButtonAlignment = value; 
					
					this.ResetEditorSpinButtonDisplayStyle( );
			
					this.mainElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.SpinButtonAlignment );
				}
			}
		}
		#endregion // SpinButtonAlignment

		#region MaskInput

		/// <summary>
		/// Gets or sets the input mask.
		/// </summary>
		[ TypeConverterAttribute(typeof(MaskTypeConverter)),
		LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput"),
		LocalizedCategory("LC_Behavior"),
		Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor))]
		public virtual string MaskInput
		{
			get { return this.inputMask; }
			set
			{
				if ( this.inputMask != value )
				{
					this.inputMask = value;
					this.mainElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.MaskInput );
				}
			}
		}
		#endregion // MaskInput

		#region MaskDataMode

		/// <summary>
		/// Gets or sets the behavior of the control when reading/writing the value of the control.
		/// </summary>
        /// <remarks>
        /// <p class="body">Note: This property is no longer supported. Please use the <see cref="MaskDisplayMode"/> property instead.</p>
        /// </remarks>
		[ Obsolete ("This property is no longer supported and will be removed in a future version of control.", false),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MaskMode MaskDataMode 
		{ 
			get { return this.dataMode; }
			set
			{
				if ( this.dataMode != value )
				{
					this.dataMode = value; 
					this.mainElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.DataMode );
				}
			}
		}
		#endregion // MaskDataMode

		#region MaskDisplayMode

		/// <summary>
		/// Gets or sets the behavior of the control when displaying the control.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditorBase_P_MaskDisplayMode") ]
		public MaskMode MaskDisplayMode 
		{ 
			get { return this.displayMode; }
			set
			{
				if ( this.displayMode != value )
				{
					this.displayMode = value; 
					this.mainElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.DisplayMode );
				}
			}
		}
		#endregion // MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// Gets or sets the behavior of the control when reading the value of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskClipMode"), 
		LocalizedCategory("LC_Behavior") ]
		public MaskMode MaskClipMode 
		{ 
			get { return this.clipMode; }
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
		/// Gets or sets the IFormatProvider used when dsiplaying the control value. If null then the 
		/// current thread's current culture will be used to provide the format.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
		Editor(typeof(FormatProviderEditor), typeof(UITypeEditor)),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		TypeConverterAttribute( typeof(FormatProviderTypeConverter) ), 
		LocalizedDescription("LD_UltraNumericEditorBase_P_FormatProvider")]
		public IFormatProvider FormatProvider 
		{ 
			get { return this.formatProvider; }
			set
			{
				if ( this.formatProvider != value )
				{
					this.formatProvider = value; 
					this.mainElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.FormatProvider );
				}
			}
		}
		#endregion // FormatProvider

		#region FormatString

		/// <summary>
		/// Gets or sets the format string used when displaying the value of the control. 
		/// If empty this this value will default based on the type of the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditorBase_P_FormatString")]
		public string FormatString 
		{ 
			get { return this.formatString; }
			set
			{
				if ( this.formatString != value )
				{
					this.formatString = value; 
					this.mainElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.FormatString );
				}
			}
		}
		#endregion //FormatString

        #region DefaultSize

        /// <summary>
        /// Returns the default size of the control.
        /// </summary>
        [Browsable(false)]
        protected override Size DefaultSize
        {
            get { return new System.Drawing.Size(TextEditorControlBase.defaultTextBasedControlWidth,
                                                  TextEditorControlBase.defaultTextBasedControlHeight); }
        }
        #endregion DefaultSize

		#region PromptChar

		/// <summary>
		/// Character used to display the unfilled part of the prompt.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_PromptChar")]
		public char PromptChar
		{
			get { return this.promptChar; }
			set
			{
				if ( value != this.promptChar )
				{
					// A prompt char of zero is displayed as a space.
					if (value == 0)
						value = ' ';

					if ( !EditorWithMask.IsValidPromptChar( value ) )
						throw new Exception(SR.GetString("LE_V2_Exception_16"));

					this.promptChar = value;
					this.UIElement.DirtyChildElements();
					this.NotifyPropChange( Infragistics.Win.UltraWinMaskedEdit.PropertyIds.PromptChar );
				}
			}
		}
		#endregion		

		#region IsInEditMode

		/// <summary>
		/// Returns whether the control is in EditMode.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get
			{	
				if ( this.IsDesignMode )
					return false;

				return this.Editor.IsInEditMode;
			}
		}        

		#endregion // IsInEditMode

		#region Editor

        /// <summary>
        /// The internally owned editor that has no owner associated with it when created.
        /// You have to associate it with a an <see cref="Infragistics.Win.ISyncEmbeddableEditorOwner"/> 
        /// in order to use this editor.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public virtual EmbeddableEditorBase Editor
        {
            get
            {
				// Never create a new editor while the control is being disposed.
				//
                if ( null == this.embeddableEditor && !Disposing )
                {
					this.embeddableEditor = new EditorWithMask( );
					this.OnEditorCreated( this.embeddableEditor, true );
                }

                return this.embeddableEditor as EditorWithMask;
            }
		}

		#region Editor_IProvidesEmbeddableEditor

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor thisProvidesEditor = (IProvidesEmbeddableEditor)this;
				if ( thisProvidesEditor != null )
					return this.EditorCopy;
				return null;
			}
		}

		#endregion //Editor_IProvidesEmbeddableEditor

		#endregion // Editor

		#region OnCreateControl

		/// <summary>
		/// Raises the CreateControl event
		/// </summary>
		protected override void OnCreateControl()
		{
			this.PropertyChanged += this.PropertyChangedHandler;

			this.AutoSizeControl( );

			this.HookParentForm();

			base.OnCreateControl ();

			this.SyncBackColor();
		}

		#endregion // OnCreateControl

		#region Dispose

		/// <summary>
		/// Makes sure the UIElement is disposed, unhooks the PropertyChanged event,
		/// and removes references that could keep the control alive.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Release all this control's links to external objects in Dispose
			if (disposing)
			{
				this.UnhookParentForm();

				if ( this.embeddableEditor != null && !embeddableEditor.Disposed )
					this.embeddableEditor.Dispose();

				// This disposes of the control element and all the children
				if (!mainElement.Disposed)
					this.mainElement.Dispose();

				this.PropertyChanged -= this.PropertyChangedHandler;
				this.propChangedEventHandler = null;

				base.Dispose (disposing);
			}
		}

        #endregion //Dispose

        #region OnPaint
        /// <summary>
		/// Overridden paint.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{	
			base.OnPaint( e );
			
			// On the first paint, enter edit mode if the control is supposed to be
			// always in edit mode. This is deferred until now so that the ui element
			// tree has been created.
			if ( this.firstDraw )
			{
				this.firstDraw = false;

				if ( this.AlwaysInEditMode && this.Editor.IsInEditMode == false )
					this.EnterEditMode( );
			}
		}
        #endregion //OnPaint
        
        #region IsInputKey
        /// <summary>
		/// Called to determine if the specified key is an input key
		/// </summary>
		/// <param name="keyData">The key data to check</param>
		/// <returns>True if the passed in key value should be treated as an input key</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			return this.Editor.IsInputKey( keyData );
		}
		#endregion //IsInputKey
        
        #region IsInputChar
        /// <summary>
		/// Allow the control to process input characters.
		/// </summary>
		/// <param name="charCode">Input character to process</param>
		/// <returns>True if input should be sent to the control. False to pass it to the
		/// parent control.</returns>
		protected override bool IsInputChar(char charCode)
		{
			if( ( Control.ModifierKeys & Keys.Alt )  == Keys.Alt )
				return false;
			return true;
		}
        #endregion //IsInputChar 

        #region OnEnabledChanged
        /// <summary>
		/// Called when the Enabled property is changed
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnEnabledChanged( System.EventArgs e )
		{
			base.OnEnabledChanged( e );

			if ( this.spinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				 this.spinButtonDisplayStyle == ButtonDisplayStyle.Always )
			{
				this.UIElement.DirtyChildElements();
			}
		}
        #endregion //OnEnabledChanged

        #region OnEnter
        /// <summary>
		/// Performs processing when the focus enters this control.
		/// </summary>
		protected override void OnEnter(System.EventArgs e)
		{
			if ( EmbeddableEditorBase.pendingCanceledEditModeControl == this )
				EmbeddableEditorBase.pendingCanceledEditModeControl = null;

			if ( isValidating )
			{
				base.OnEnter( e );
				return;
			}

			EditorWithMaskEmbeddableUIElement textAreaElem = this.mainElement.GetDescendant(
				typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;
			
			if ( null != textAreaElem )
			{
				this.Editor.EnterEditMode( textAreaElem );
			}
			else 
			{
				// make sure the ui element tree is all up to date
				this.mainElement.VerifyChildElements( true );

				// get the text area element
				textAreaElem = this.mainElement.GetDescendant(typeof(
					EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;

				if (textAreaElem != null)
				{
					this.Editor.EnterEditMode( textAreaElem );
				}
			}
			
			if ( this.Editor.IsInEditMode && this.Editor.IsValid )
				this.lastValidValue = this.editorValue;

			base.OnEnter( e );
		}
		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Performs processing when focus leaves this control, and handles the validation.
		/// </summary>
		protected override void OnLeave( System.EventArgs e )
		{
			// Skip validation while focus is being returned after a failed validation
			// or while the validation error is being reported.
            if ( isValidating || this.ignoreOnLeave )
			{
				base.OnLeave(e);
				return;
			}

			bool retainFocus = false;

			if ( this.Editor.IsInEditMode )
			{
				string changedText = null;

				if ( !this.Editor.IsValid )
				{
					ValidationErrorEventArgs validationArgs = ValidationFailedHelper( );

					// if the event args say that focus should be retained,
					// skip calling ExitEditMode.
					//
					if (validationArgs.RetainFocus)
					{
						retainFocus = true;
					}

					changedText = this.Editor.CurrentEditText;
				}

				if ( !this.AlwaysInEditMode && !retainFocus )
					this.Editor.ExitEditMode( false, true );
					
				if ( changedText != null && !changedText.Equals( this.Text ) )
					base.OnTextChanged( new EventArgs( ) );
			}

			// If we are retaining focus, DON'T reset the contol
			//
			if ( !retainFocus )
				this.mainElement.DirtyChildElements( true );

			// Set up the last valid value
			this.lastValidValue = this.editorValue;

			base.OnLeave( e );

			// Retain focus by setting up a timer to transfer it back to us.
			//
			if( retainFocus == true )
			{
				// Set up a timer to transfer focus back to us.
				this.takeFocusTimer = Utilities.CreateTimer();
				this.takeFocusTimer.Tick += new System.EventHandler(this.OnTakeFocusTimerTick);
				this.takeFocusTimer.Interval = 50;
				this.takeFocusTimer.Enabled = true;

				isValidating = true;
			}
		}

		private void OnTakeFocusTimerTick(object sender, System.EventArgs e)
		{
			if (this.takeFocusTimer == null)
				return;

			this.takeFocusTimer.Tick -= new System.EventHandler(this.OnTakeFocusTimerTick);
			this.takeFocusTimer = null;

			try
			{
				// Return focus only if our form is active
				Form form = TextEditorControlBase.GetParentForm(this);

				if ( null != form && form == Form.ActiveForm )
					this.Focus();
			}
			catch
			{
			}
			finally
			{
				isValidating = false;
			}
		}
		#endregion //OnLeave		

		#region OnKeyDown

		/// <summary>
		/// Performs processing on the Keydown event.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);

			if (e.Handled)
				return;

			if (this.IsInputKey(e.KeyData))
				((EmbeddableEditorOwnerBase)this.Owner).RaiseKeyDown(e);
		}
		#endregion // OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Performs processing on the KeyUp event
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);

			if (this.IsInputKey(e.KeyData))
				((EmbeddableEditorOwnerBase)this.Owner).RaiseKeyUp(e);
		}
		#endregion // OnKeyUp

		
		#region OnKeyPress

		/// <summary>
		/// Performs processing on the KeyPress event
		/// </summary>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			if (e.Handled)
				return;

			((EmbeddableEditorOwnerBase)this.Owner).RaiseKeyPress(e);
		}
		#endregion // OnKeyPress

		#region OnValidating
		/// <summary>
		/// Performs processing to check if the value is valid.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if ( this.takeFocusTimer != null && this.takeFocusTimer.Enabled )
			{
				if ( this.takeFocusTimer != null )
				{
					if ( isValidating )
						isValidating = false;
					
					this.takeFocusTimer.Stop( );
				}

				e.Cancel = true;
				return;
			}
			
			if ( this.Editor.IsInEditMode && !this.Editor.IsValid )
			{
				ValidationErrorEventArgs args = ValidationFailedHelper( );

				// Cancel the event if we are told to retain focus.
				//
				if ( args.RetainFocus )
				{
					e.Cancel = true;
					return;
				}
			}			

			base.OnValidating( e );
		}	
		#endregion //OnValidating

		#region ValidationFailedHelper

		private ValidationErrorEventArgs ValidationFailedHelper( )
		{
			ValidationErrorEventArgs args = new ValidationErrorEventArgs( this.lastValidValue, this.Editor.CurrentEditText );

			// Ignore the OnLeave while the ValidationError event is being raised.
			bool oldIgnoreOnLeave = this.ignoreOnLeave;
			try
			{
				this.ignoreOnLeave = true;
				this.FireValidationError( args );
			}
			finally
			{
				this.ignoreOnLeave = oldIgnoreOnLeave;
			}

			if ( args.Beep )
				Interaction.Beep( );

			return args;
		}

		#endregion // ValidationFailedHelper
        
        #region BorderStyle

        /// <summary>
        /// Identifies the border style of the control.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle 
		{ 
			get { return this.borderStyle; }
			set
			{
				if ( value != this.borderStyle ) 
				{ 
					this.borderStyle = value;
					mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}
		#endregion //BorderStyle

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion // IsDesignMode

		#region BorderStyleResolved
		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, 
					StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.Inset );
			}
		}
		#endregion // BorderStyleResolved
		
		#region ButtonStyleResolved
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( this, 
					StyleUtils.GetMainRole( this ), this.buttonStyle, UIElementButtonStyle.Button3D );
			}

		}
		#endregion // ButtonStyleResolved

		#region DisplayStyleResolved

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				object cachedVal;
				
				// The resolved display style is cached.
				// 
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.DisplayStyle, out cachedVal ) )
				{
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.DisplayStyle, 
						Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ),
						this.DisplayStyle, EmbeddableElementDisplayStyle.Default, EmbeddableElementDisplayStyle.Standard );
				}

				return (EmbeddableElementDisplayStyle)cachedVal;
			}
		}

		#endregion // DisplayStyleResolved

		#region EnterEditMode
		internal override bool EnterEditMode()
		{
			if ( this.IsDesignMode )
				return false;

            if ( null == this.UIElement )
                return false;
            this.UIElement.VerifyChildElements( );
            
			EditorWithMaskEmbeddableUIElement textAreaElem = this.UIElement.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;

			if ( null == textAreaElem )
				return false;

			return this.Editor.EnterEditMode( textAreaElem );
		}

		#endregion // EnterEditMode

        #region OnAppStyleChanged
        internal void OnAppStyleChanged()
        {
            this.SyncBackColor();
        }
        #endregion

        #region SyncBackColor

		private void SyncBackColor() 
		{		
            base.BackColor = Utilities.ResolveControlBackColor( StyleUtils.GetMainRole( this ),
                StyleUtils.GetResolutionOrder( this ), 
                this.HasAppearance ? this.Appearance : null,
				this.backColorInternal );
        }
        #endregion SyncBackColor

        #region ResetEditorSpinButtonDisplayStyle

        /// <summary>
		/// Update the Editor's SpinButtonDisplayStyle to be in sync with the control
		/// </summary>		
		internal void ResetEditorSpinButtonDisplayStyle( )
		{
			bool inEditMode = 
				this.DesignMode	|| this.ContainsFocus || this.Editor.IsInEditMode;
			
			if ( SpinButtonDisplayStyle == ButtonDisplayStyle.Never || 
				( SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter
				&& ! (this.ControlElement.IsMouseOverElement || inEditMode ) ) )
			{
				this.EditorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;
				if ( this.HasExternalEditor )
					this.EditorCopy.SpinButtonDisplayStyle = 
						this.EditorWithMask.SpinButtonDisplayStyle;
				return;
			}

			if ( this.SpinButtonDisplayStyle == ButtonDisplayStyle.Always
				|| ( this.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter 
				&& ( this.ControlElement.IsMouseOverElement || inEditMode ) ) )
			{
				if ( this.spinButtonAlignment == ButtonAlignment.Right )
				{
					this.EditorWithMask.SpinButtonDisplayStyle = 
						Infragistics.Win.SpinButtonDisplayStyle.OnRight;
					if ( this.HasExternalEditor && ! ((EmbeddableEditorBase)this.EditorCopy).IsInEditMode )
						this.EditorCopy.SpinButtonDisplayStyle = 
							this.EditorWithMask.SpinButtonDisplayStyle;

					return;
				}
				if ( this.spinButtonAlignment == ButtonAlignment.Left )
				{
					this.EditorWithMask.SpinButtonDisplayStyle = 
						Infragistics.Win.SpinButtonDisplayStyle.OnLeft;
					if ( this.HasExternalEditor && ! ((EmbeddableEditorBase)this.EditorCopy).IsInEditMode )
						this.EditorCopy.SpinButtonDisplayStyle = 
							this.EditorWithMask.SpinButtonDisplayStyle;
					return;
				}
			}
		}
		#endregion // ResetEditorSpinButtonDisplayStyle
				
		#region ConvertStringToNumericValue

		/// <summary>
		/// Attempts to convert the string value to the editors strongly typed value.
		/// </summary>
		/// <param name="stringVal">The string to convert</param>
		/// <param name="objectValue">The returned object</param>
		/// <returns>Returns true if the string value was converted successfully</returns>
		protected internal virtual bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
			// base class has no implementation
			objectValue = null;
			return false;
		}

		#endregion // ConvertStringToNumericValue

		#region IsValueWithinMinMaxRange

		/// <summary>
		/// This function checks the specified value to determine whether it 
		/// is within MinValue and MaxValue. Returns true if within.
		/// </summary>
		/// <param name="val">specified value</param>
		/// <returns>true if within MinValue and MaxValue, false otherwise.</returns>
		protected internal virtual bool IsValueWithinMinMaxRange( object val )
		{
			IComparable minVal = this.InternalMinValue as IComparable;
			IComparable maxVal = this.InternalMaxValue as IComparable;
			IComparable val2 = val as IComparable;
			
			if ( null == minVal && null == maxVal )
				return true;
			if ( val2.CompareTo( minVal ) >= 0 && val2.CompareTo( maxVal ) <= 0 )
				return true;
			return false;
		}

		#endregion // IsValueWithinMinMaxRange

		#region CreateEmbeddableEditorOwner

		/// <summary>
		/// Creates an instance of the editor owner that should be passed
		/// to EditorWithMask/EditorWithCombo or other embeddable editors. Derived
		/// classes can over-ride this method to create an instance of their own custom
		/// numeric editor owner which they can pass into the constructors of
		/// their embeddable editors they own.
		/// </summary>
		protected internal virtual void CreateEmbeddableEditorOwner( )
		{
		}
		
		#endregion // CreateEmbeddableEditorOwner

		#region ShouldAutoSizeHeight
		/// <summary>
		/// Determines if the control can autosize vertically based on the font height.
		/// </summary>
		/// <param name="height">The resizable height of the control.</param>
		/// <returns>Returns true if AutoSize is true and the height was set.</returns>
		internal override bool ShouldAutoSizeHeight(out int height)
		{
			height = 0;

			if ( !this.AutoSize )
				return false;
			
			// calculate the height based on the font
			Font font = this.Font;
			Font disposeFont = null;

			if (this.HasAppearance && this.Appearance.HasFontData)
			{
				disposeFont = this.Appearance.CreateFont(font);

				if ( disposeFont != null )
					font = disposeFont;
			}

			// get the image size from the Appearance if one is being used
			int imageHeight = 0;
			Image image = this.HasAppearance ? this.Appearance.GetImage(this.ImageList) : null;

			if (image != null)
				imageHeight = image.Height + 2;	// added 2 pixels otherwise image looks clipped

			// get a graphics context for measuring
            System.Drawing.Graphics graphicsContext = this.EditorOwner.GetCachedGraphics( this );

			try
			{
				// get the text height
				height = DrawUtility.MeasureString(
                   graphicsContext,
                   "Wj",
                   font ).ToSize().Height 
					+ ( UltraNumericEditorBase.defaultTextPadding );

				// compare the height with the image height
				height = Math.Max(height, imageHeight);
                
				// Since the UIElements are not inside the client area, we need to
				// account for the borders.
				//
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(
					this.BorderStyleResolved, 
					Border3DSide.All, 
					mainElement );

				height += borderWidths.Bottom + borderWidths.Top;

				return true;
			}
			finally
			{
				// dispose the font
				if (disposeFont != null)
					disposeFont.Dispose();

				// release the graphics context
                this.EditorOwner.ReleaseCachedGraphics( graphicsContext );
			}
		}
		#endregion // ShouldAutoSizeHeight

	}		
}
