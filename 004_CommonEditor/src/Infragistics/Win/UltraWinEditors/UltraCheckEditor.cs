namespace Infragistics.Win.UltraWinEditors
{
	#region Using directives

    using System;

    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;

    using System.Security.Permissions;

    using System.Reflection;
    using Infragistics.Shared;
    using Infragistics.Win;


    #endregion

    /// <summary>
    /// A UI wrapper control for a Check Button value editor.
    /// </summary>
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCheckEditor.bmp")]
	[UltraLicense("UltraCheckEditor")]
    [LocalizedDescription("LD_UltraCheckEditor")]
    [DefaultProperty("Checked")]
    [DesignerAttribute("Infragistics.Win.UltraWinEditors.UltraCheckEditorDesigner, " + AssemblyRef.Design, typeof(IDesigner))]
    [DefaultEvent("CheckedChanged")]
    [DefaultBindingProperty("CheckedValue")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class UltraCheckEditor : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, ISupportInitialize
    {
        // Static Fields, kept in alphabetical order
        //
        // Developer Note: Any static fields that refer to properties should be used by default in 
        // the "Obfuscate.NoObfuscation.cs" attributes file so they do not get linked out.
		//
        private static readonly bool         defaultUseMnemonics                    = false;
        
        // events
        private static readonly object EVENT_BEFORECHECKSTATECHANGED = new object(); 
        private static readonly object EVENT_AFTERCHECKSTATECHANGED  = new object(); 
        private static readonly object EVENT_VALIDATECHECKSTATE      = new object();      
        private static readonly object EVENT_CHECKEDCHANGED          = new object(); 
        private static readonly object EVENT_CHECKEDVALUECHANGED     = new object(); 
        private static readonly object EVENT_CHECKSTATECHANGED       = new object(); 

        private static readonly int defaultControlWidth = 120;
        private static readonly int defaultControlHeight = 20;
        
        // Styling changes
		private const System.Windows.Forms.CheckState defaultCheckState = System.Windows.Forms.CheckState.Unchecked;
		private const bool defaultChecked = false;
		private const ContentAlignment defaultCheckAlign = ContentAlignment.MiddleLeft;
		private const EditCheckStyle defaultStyle = EditCheckStyle.Check;
		private const bool defaultThreeState = false;
        private const int DefaultElementPadding = 2;

		// Since we are still using a lic file, leave the license
		// as a non-static member var since the licenses may or may
		// not be singleton objects.
		//
		private UltraLicense license;

		#region Members

		private System.ComponentModel.Container components;

		private CheckEditor checkEditor;
        private CheckEditor providedEditor;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private AppearanceHolder appearanceHolder;

		
        private UltraCheckControlUIElement mainElement;
        private CheckControlOwnerInfo ownerInfo;
        private EmbeddableMouseDownEventHandler editorMouseDownEventHandler;
        private bool lastCheckedValue = false;

		/// <summary>
		/// Specifies what kind of button is used to display the check box (System or UltraToolButton).
		/// </summary>
		private UIElementButtonStyle buttonStyle     = UIElementButtonStyle.Default;
		

        private Color transparentColor = Color.Transparent;
        
        // Cached checked state in case we are not in edit mode
		private CheckState checkState = defaultCheckState;

        // Cached enter edit mode state in case we are not in edit mode.
        private bool isEnteringEditMode;

		/// <summary>
		/// A boolean value representing the state of Mnemonic Keys processing.
		/// </summary>
		private bool                useMnemonics                   = UltraCheckEditor.defaultUseMnemonics;
		private object checkedValue = false;

		#region GlyphStyle
		//
		private GlyphStyle glyphStyle = GlyphStyle.Standard;
		#endregion //GlyphStyle

		#region GlyphInfo
		private GlyphInfoBase glyphInfo = null;
		#endregion //GlyphInfo

		#region Private Var BackColorInternal

		private Color backColorInternal = Color.Empty;

		#endregion Private Var BackColorInternal

        #region Private Var nonAutoSize
        
        // Check Box AutoSize at design time
        // 
        private System.Drawing.Size	nonAutoSize = System.Drawing.Size.Empty;
        private bool isInitializing = false;
        #endregion // Private Var SetMinMaxtAutoSize

		#endregion // Members

		#region Constructors

		/// <summary>
		/// Default constructor for the UltraCheckEditor control.
		/// </summary>
		public UltraCheckEditor():base()
		{	
			// Since we are still using a lic file, leave the license
			// as a non-static member var since the licenses may or may
			// not be singleton objects.
			//
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCheckEditor ), this ) as UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}					

            // Transparent Background Support on UI Controls
            // 
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        #endregion //Constructors

		#region Private Methods

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        internal void HookIntoEditorMouseEvents( EmbeddableUIElementBase element )
        {
            element.MouseDown += this.EditorMouseDownEventHandler;
        }

        private EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
        {
            get
            {
                if ( null == this.editorMouseDownEventHandler )
                    this.editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler( this.Editor_MouseDown );

                return this.editorMouseDownEventHandler;
            }
        }

        private void Editor_MouseDown( object sender, EmbeddableMouseDownEventArgs e )
        {
            e.EatMessage = true;
        }

		#endregion Private Methods

		#region Base Class Overrides

        #region Dispose

        /// <summary>
        /// Disposes of the resources used by the UltraCheckEditor.
        /// </summary>
        /// <param name="disposing">true if the object is being disposed explicitly</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            if ( null != this.checkEditor )
            { 
                this.checkEditor.BeforeCheckStateChanged -= new CheckEditor.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckChanged );
                this.checkEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckChanged );
                this.checkEditor.ValidateCheckState -= new CheckEditor.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
                this.checkEditor.BeforeEnterEditMode -= new System.ComponentModel.CancelEventHandler( this.CheckEditor_BeforeEnterEditMode );                                        
                this.checkEditor.AfterEnterEditMode -= new EventHandler( this.CheckEditor_AfterEnterEditMode );
                this.checkEditor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.CheckEditor_OnSubObjectPropChange );
                                
                this.checkEditor.Dispose( );
                this.checkEditor = null;
            }

            if ( null != this.providedEditor )
            {
                this.providedEditor.Dispose( );
                this.providedEditor = null;
            }

            if ( null != this.mainElement )
            {
                this.mainElement.Dispose( );
                this.mainElement = null;
            }
                
            base.Dispose( disposing );
        }
		#endregion Dispose

        #region OnGotFocus
        /// <summary>
        /// Inherited from Control.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {

			this.CheckEditor.Focus();

            base.OnGotFocus(e);
        }

        #endregion OnGotFocus

        #region OnPaint
        /// <summary>
		/// Called to repaint the contens of the control.
		/// </summary>
		/// <param name="pe">Paint event args containing the graphics and the rectangles for painting.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);			
        }

		#endregion // OnPaint

		#region ControlUIElement

		/// <summary>
		/// Gets the element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
                if ( this.mainElement == null )
                    this.mainElement = new UltraCheckControlUIElement( this );

                return this.mainElement;
            }
        }
        
        #endregion ControlUIElement
		
		#region ProcessMnemonic

		/// <summary>
		/// Determines whether a Mnemonic Key was pressed.
		/// </summary>
		/// <param name="ch">The Character entered.</param>
		/// <returns>True if the focus is on a UI Element Button.</returns>
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows),
		 UIPermission(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch)
		{
			if(this.UseMnemonics && Control.IsMnemonic(ch, this.Text) ) 
			{	
				// Use Focus() because it calls SelectActiveControl().
				if (this.Focus())
				{
					this.DoCheck();
					return true;
				}
					
				return false;
			}

			return base.ProcessMnemonic(ch);
		}
		
		#endregion // ProcessMnemonic

		#region IsInputChar

		/// <summary>
		/// Determines whether the ctrl+alt key combination should
		/// be processed as an input character or an already mapped key shortcut
		/// because otherwise this always returns true.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>True if the character should be processed as an input character, otherwise false.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// We don't want to test for ctlr keys so just check for Keys.Alt
			//
			if ( (Control.ModifierKeys & Keys.Alt) == Keys.Alt )
				return false;      
			
			return true;
		}
		
		#endregion //IsInputChar

        #region OnEnabledChanged

        /// <summary>
        /// Overridden. Called when the value of the Control.Enabled property changes.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            
			if ( null !=  this.UIElement )
                this.UIElement.DirtyChildElements( );
        }

        #endregion //OnEnabledChanged

        #region BackColor

        /// <summary>
        /// Returns or sets the background color of the control
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                base.BackColor = value;

				// Save the BackColor that the user sets in the BackColorInternal property.
				// This way users can set the BackColor of the checkbox in the Appearance
				// of the checkbox itself (object model support), using the BackColorInternal
				// property and the regular BackColor property.
				//
				this.BackColorInternal = value;
            }
        }

        #endregion // Individual Control BackColor support

		#region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		/// <remarks>
		/// Calls SyncBackColor().
		/// </remarks>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl();

			this.SyncBackColor( );
		}
		#endregion // OnCreateControl
		

		#region OnChangeUICues

		/// <summary>
		/// Called when the UI Cues change.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnChangeUICues(System.Windows.Forms.UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			// If you place a focus cue on a non-focused control (like a button), then 
			// the Ultra control gets invalidated, which in turn calls DirtyMetrics for
			// the embeddable element, which ends up clearing the cached member variables
			// such as backColor.  Thus the following check.
			if ( e.ChangeKeyboard && null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion // OnChangeUICues
		
		#endregion Base Class Overrides

        #region OwnerInfo

        internal EmbeddableEditorOwnerBase OwnerInfo
        {
            get
            {
                if ( null == this.ownerInfo )
                    this.ownerInfo = new CheckControlOwnerInfo( this );

                return this.ownerInfo;
            }
        }
        #endregion //OwnerInfo


        #region Editor

        /// <summary>
        /// Returns the editor used by the control.
        /// </summary>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        EditorBrowsable( EditorBrowsableState.Advanced ) ]       
        public EmbeddableEditorBase Editor
        {
            get
            {
                if ( null == this.providedEditor )
                    this.providedEditor = this.CheckEditor.Clone( this.OwnerInfo ) as CheckEditor;

                return this.providedEditor;
            }
        }
        #endregion Editor

		#region IsDesignMode
		// We are no longer going to add internal controls to the control's Controls collection.
		// If we do this, the events from this control will be proxied by the control and will cause
		// problems for our own internal logic. Since the control is now going to be a composite
		// of controls and elements, it should work out fine.
		//
		// Unfortunately, the people at Microsoft thought it was a great idea to combine the 
		// Component go Component converters and the design mode properties that needed to be
		// on Component to support desig-time to Component to Control conversions. Therefore
		// the behavior of this method (or property in our case) is not defined as nice in runtime
		// as it is in design-time. Fortunately, there is an easy fix...
		//
		internal bool IsDesignMode 
		{
			get { return this.DesignMode; }
		}
		#endregion IsDesignMode

		#region CheckEditor

		internal CheckEditor CheckEditor
		{
			get
			{
				if ( this.checkEditor == null )
				{
					this.checkEditor = new CheckEditor();

					this.checkEditor.BeforeCheckStateChanged += new CheckEditor.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckChanged );
					this.checkEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckChanged );
					this.checkEditor.ValidateCheckState += new CheckEditor.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
					this.checkEditor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler( this.CheckEditor_BeforeEnterEditMode );					
					this.checkEditor.AfterEnterEditMode += new EventHandler( this.CheckEditor_AfterEnterEditMode );
					this.checkEditor.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.CheckEditor_OnSubObjectPropChange );
				}
				return this.checkEditor;
			}
		}
		#endregion // CheckEditor		

		#region ImageTransparentColorResolved

		internal System.Drawing.Color ImageTransparentColorResolved
		{
			get
			{
                object cachedValue;

                if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out cachedValue ) )
                    cachedValue = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, 
                        Color.Transparent, Color.Transparent );

				return (Color)cachedValue;
			}
		}
        #endregion //ImageTransparentColorResolved

        #region ShouldShowKeyboardCues

        /// <summary>
        /// Determines if keyboard cues should be displayed.
        /// </summary>
        internal bool ShouldShowKeyboardCues
        {
            get
            {
                return this.ShowKeyboardCues;
            }
        }
        #endregion //ShouldShowKeyboardCues

		#region Properties

		#region Public

		#region Text

		/// <summary>
		/// The caption of the control.  Please note that the field for this is maintained in the Check Editor.
		/// </summary>
        public override string Text
		{
			get
			{
				return this.CheckEditor.Text;
			}
			set
			{
                if ( this.CheckEditor.Text == value )
                    return;

				this.CheckEditor.Text = value;
                this.SynchronizeEditorProperties();
                
                this.UpdateSize( );
                
                this.ControlUIElement.DirtyChildElements( true );
				
				this.OnTextChanged( EventArgs.Empty );
			}
		}
		#endregion Text

		#region ThreeState
		/// <summary>
		/// Determines whether the control will traverse between three states (Checked, Unchecked, Indeterminate)
		/// or just two (Checked, Unchecked) at design/runtime. (Inherited from UltraEditCheckEditor)
		/// </summary>                
        [ LocalizedDescription("LD_UltraCheckEditor_P_ThreeState") ]											
		[LocalizedCategory("LC_Appearance")]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Bindable(false)]
        public bool ThreeState
		{
            get
            {
                return this.CheckEditor.ThreeState;
            }
			set
			{
				if ( this.ThreeState == value )
					return;

                this.CheckEditor.ThreeState = value;
                this.SynchronizeEditorProperties();

                // Dirty the element tree so auto-sizing items will be
                // recalculated based upon the new editor's size
                //
				this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange( PropertyID.ThreeState );
            }
        }
		#endregion ThreeState

		#region CheckState
        /// <summary>
		/// Gets or sets the state of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The possible states of the control are Checked, Unchecked and Indeterminate.</p>
		/// <p class="note"><b>Note:</b> If the ThreeState is false then you will never get a value of Indeterminate from the control.</p>
		/// </remarks>        
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCheckEditor_P_CheckState")]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Bindable(true)]
        public CheckState CheckState
		{
			get
			{
                // We only need to use the cached state if the editor is not in edit mode
                return this.CheckEditor.IsInEditMode && !this.IsEnteringEditMode
                    ? this.CheckEditor.CheckState
                    : this.checkState;

			}
			set
			{
				if ( this.CheckState == value )
					return;

				if ( ! Enum.IsDefined(typeof(CheckState), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("CheckState", (int)value, typeof(CheckState));

				// If in edit mode, then we need to do some extra event raising.
                bool isInEditMode = this.CheckEditor.IsInEditMode;
				if (isInEditMode == false)
				{
					CancelEventArgs e = new CancelEventArgs( false );

					if ( value != this.checkState )
					{
						CheckEditor.BeforeCheckStateChangedHandler handler = (CheckEditor.BeforeCheckStateChangedHandler)this.Events[EVENT_BEFORECHECKSTATECHANGED];
						if ( null != handler )
							handler( this, e );
					}

					if ( false == e.Cancel )
					{
						// Cache the checked state in case we are not in edit mode.
						// 
						this.checkState = value;
					}

					if ( false == e.Cancel )
					{
						this.AfterCheckChangedHelper(value, new EventArgs());
					}
				}
				else
				{
					this.CheckEditor.CheckState = value;
				}

				// Do the dirtying inside the setter of the CehckState.
				this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange( PropertyID.CheckState );
			}
		}

		#endregion // CheckState

		#region Checked

        /// <summary>
		/// Determines the curret state of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Checked")]
		[LocalizedCategory("LC_Appearance")]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Bindable(true)]
        public bool Checked
		{
			get
			{
                // We only need to use the cached state if the editor is not in edit mode
                CheckState checkState = this.CheckEditor.IsInEditMode ? this.CheckEditor.CheckState : this.checkState;

				return ! ( CheckState.Unchecked == checkState );
			}
			set
			{
				if ( this.Checked == value )
					return;

				// Honor the ThreeState property when user sets the Checked
				// property via code
				// 
				if (value)
					this.CheckState = CheckState.Checked;
				else
				{
					this.CheckState = CheckState.Unchecked;
				}

                // Cannot just dirty the child elements and assume the check state has been refreshed because the 
                // check state can change only in edit mode.
                this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange( PropertyID.Checked );
			}
		}

		#endregion // Checked

		#region CheckedValue
		[ Bindable(true), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object CheckedValue
		{
			get { return this.CheckEditor.GetDataFilteredDestinationValue( this.checkedValue, ConversionDirection.EditorToOwner, this.OwnerInfo, this ); }
			set
			{
				value = this.CheckEditor.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.OwnerInfo, this );
				if ( value != this.checkedValue )
				{
					if ( !(value is bool) && DBNull.Value != value && null != value && !(value is CheckState) )
						throw new Exception( SR.GetString( "LER_Exception_UltraCheckEditor_Invalid_CheckedValue" ) );

					object newValue = ( null == value ) ? DBNull.Value : value;
					CheckState newCheckState = CheckState.Indeterminate;

					if ( value is CheckState )
						newCheckState = (CheckState)value;
					else
					{
						if ( newValue is bool )
							newCheckState = (bool)newValue ? CheckState.Checked : CheckState.Unchecked;
					}

					this.CheckState = newCheckState;
					if ( this.CheckState == newCheckState )
					{
						this.checkedValue = newValue;

						this.NotifyPropChange( PropertyID.CheckedValue );

						if ( null != this.UIElement )
							this.UIElement.DirtyChildElements( );
					}
				}
			}
		}
		#endregion // CheckedValue

		#region CheckAlign
        /// <summary>
		/// Determines where the DineEditor is going to draw the CheckButton.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckAlign")]
		[Bindable(false)]
        public ContentAlignment CheckAlign
		{
			get
			{
                return this.CheckEditor.CheckAlign;
			}
			set
			{
                if ( this.CheckAlign == value )
					return;

				if ( ! Enum.IsDefined(typeof(ContentAlignment), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("CheckAlign", (int)value, typeof(ContentAlignment));

                this.CheckEditor.CheckAlign = value;
                this.SynchronizeEditorProperties();

                this.UpdateSize( );

                // Dirty the element tree so auto-sizing items will be
                // recalculated based upon the new editor's size
                //
                this.ControlUIElement.DirtyChildElements( true );

                this.NotifyPropChange( PropertyID.CheckAlign );
			}
		}
		#endregion //CheckAlign

		#region Style
        /// <summary>
		/// Defines the looks of the CheckButton. Either CheckBox, RadioButton or Button.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCheckEditor_P_Style")]
		[Bindable(false)]
        public EditCheckStyle Style
		{
			get
			{
                return this.CheckEditor.Style;
			}
			set
			{
                if ( this.Style == value )
					return;

				if ( ! Enum.IsDefined( typeof(EditCheckStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("Style", (int)value, typeof(EditCheckStyle));

                this.CheckEditor.Style = value;
                this.SynchronizeEditorProperties();

                this.UpdateSize( );

                // Dirty the element tree so auto-sizing items will be
                // recalculated based upon the new editor's size
                //
                this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.Style );
			}
		}
		#endregion //Style

		#region Appearance

        /// <summary>
        /// Returns the Appearance object.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]        
        public AppearanceBase Appearance
        {
            get
            {
                if ( null == this.appearanceHolder )
                {
                    this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearanceHolder.Appearance;
            }

			set
			{
				if ( null == this.appearanceHolder || 
					 false == this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

                    
                    this.SyncBackColor( );


					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				}
			}
        }
        #endregion Appearance

		#region HasApperance

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> object has been created
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{ 
				return ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance); 
			}
		}

		#endregion //HasAppearance	

        #region HasHotTrackingAppearance

        /// <summary>
        /// Returns a boolean value indicating whether the HotTrackingAppearance property has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HasHotTrackingAppearance
        {
            get
            {
                return this.CheckEditor.HasHotTrackingAppearance;
            }
        }
        #endregion // HasHotTrackingAppearance

        #region HasIndeterminateAppearance
        /// <summary>
        /// Returns a value indicating whether an indeterminate appearance has been assigned to the editor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HasIndeterminateAppearance
        {
            get
            {
                return this.CheckEditor.HasIndeterminateAppearance;
            }
        }
        #endregion // HasIndeterminateAppearance

        #region HasCheckedAppearance

        /// <summary>
        /// Returns a value indicating whether an checked appearance has been assigned to the editor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HasCheckedAppearance
        {
            get
            {
                return this.CheckEditor.HasCheckedAppearance;
            }
        }
        #endregion //HasCheckedAppearance

        #region HotTrackingAppearance

        /// <summary>
        /// Returns or sets an Appearance object which is used when the control is hot tracked.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_HotTrackingAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackingAppearance
        {
            get
            {
                return this.CheckEditor.HotTrackingAppearance;
            }

            set
            {
                if ( (this.HasHotTrackingAppearance && this.HotTrackingAppearance == value) ||
                    (!this.HasHotTrackingAppearance && null == value) )
                    return;

                this.CheckEditor.HotTrackingAppearance = value;
                this.NotifyPropChange( PropertyID.HotTrackingAppearance );
            }
        }
        #endregion // HotTrackingAppearance

		#region ImageTransparentColor

		/// <summary>
		/// Specifies the color that will be treated as a transparent color if the image is an icon, emf, or wmf.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]		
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

                    this.ControlUIElement.DirtyChildElements( true );

					StyleUtils.DirtyCachedPropertyVals( this );

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}
        #endregion //ImageTransparentColor

        #region CheckedAppearance

        /// <summary>
        /// Returns or sets an Appearance which is used when the control is checked and the <see cref="Style"/> is set to <b>Button</b>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCheckEditor_P_CheckedAppearance")]
        public AppearanceBase CheckedAppearance
        {
            get
            {
                return this.CheckEditor.CheckedAppearance;
            }
            set
            {
                if ( (this.HasCheckedAppearance && this.CheckedAppearance == value) ||
                    (!this.HasCheckedAppearance && null == value) )
                    return;

                this.CheckEditor.CheckedAppearance = value;
                this.NotifyPropChange( PropertyID.CheckedAppearance );
            }
        }
        #endregion //CheckedAppearance

        #region IndeterminateAppearance

        /// <summary>
        /// Returns or sets the appearance for an indeterminate state.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_IndeterminateAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase IndeterminateAppearance
        {
            get
            {
                return this.CheckEditor.IndeterminateAppearance;
            }
            set
            {
                if ( (this.HasIndeterminateAppearance && this.IndeterminateAppearance == value) ||
                    (!this.HasIndeterminateAppearance && null == value) )
                    return;

                this.CheckEditor.IndeterminateAppearance = value;
                this.NotifyPropChange( PropertyID.IndeterminateAppearance );
            }
        }
        #endregion //IndeterminateAppearance

		#region UseMnemonics

		/// <summary>
		/// Determines whether the Mnemonic Keys are processed (Default is false, set it to true to enable mnemonic keys).
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_UseMnemonics")]
		[LocalizedCategory("LC_Behavior")]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if ( value != this.useMnemonics )
				{
					this.useMnemonics = value;
                    this.NotifyPropChange( PropertyID.UseMnemonics );

					// Invalidate so the underlined char is properly rendered/not-rendered
					// based on this new setting.
					//
					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Returns true if the <b>UseMnemonics</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeUseMnemonics()
		{
			return this.UseMnemonics != UltraCheckEditor.defaultUseMnemonics;
		}

		/// <summary>
		/// Resets the property to its default value. 
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUseMnemonics( )
		{
			this.UseMnemonics = UltraCheckEditor.defaultUseMnemonics;
		}

		#endregion // UseMnemonics


		#region ButtonStyle
		/// <summary>
		/// Returns/Sets the <B>UIElementButtonStyle</B> Type. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the same as the <B>UIElementButtonStyle</B> enumeration.<BR>
		/// The default is <B>Default</B>.</p>
		/// </remarks>
		[DefaultValue(UIElementButtonStyle.Default)]
		[LocalizedDescription("LD_UltraCheckEditor_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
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
					if ( !Enum.IsDefined(typeof(UIElementButtonStyle), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));
					
					this.buttonStyle = value;
					
					if ( this.IsHandleCreated )
						this.UIElement.DirtyChildElements();
						
					this.NotifyPropChange( PropertyID.ButtonStyle );

				}
			}
		}

		/// <summary>
		/// Returns the resolved button style
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get 
			{
				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole( this ), 
					this.buttonStyle, UIElementButtonStyle.Button );
			}
		}

		#endregion // ButtonStyle

		#region BackColorInternal

		/// <summary>
		/// Returns the BackColor of the control. This is independent of the BackColor property.
		/// </summary>
		/// <remarks>
		/// <p class="body">If appearances based styling is enabled and the style set provides
		/// a backcolor, then the BackColor property may be different from the back color the
		/// control is drawn with because the BackColor property will take precedence over the
		/// style set's backcolor since the appearances based styling gives precedenece to the
		/// user. Use this property if you need to know what the resolved back color for the control
		/// is such as when counting on the BackColor property from derived classes.</p>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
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

		#endregion Public

		#region Internal
	
		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for this control.
		/// </summary>
		/// <param name="appearance">The appearance to be modified with the resolved value.</param>
		/// <param name="requestedProps">The properties for which the value is being resolved.</param>
		/// <remarks>
		/// <p>This functions uses the CheckState in the ResolveAppearance to determine if it needs to apply the 
		/// Checked or Indeterminate appearance. This is particularly useful when the control is embedded in the grid
		/// or some other control where we don't have a reference to this control and all we know is the state is
		/// checked or indeterminate.</p>
		/// </remarks>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, this.CheckState );
		}

		/// <summary>
		/// Resolves the appearance for the control.
		/// </summary>
		/// <param name="appearance">The appearance to be modified with the resolved value.</param>
		/// <param name="requestedProps">The properties for which the value is being resolved.</param>
		/// <param name="checkState">Specifies the current state of the check button.</param>
		/// <remarks>
		/// <p>This functions uses the CheckState in the ResolveAppearance to determine if it needs to apply the 
		/// Checked or Indeterminate appearance. This is particularly useful when the control is embedded in the grid
		/// or some other control where we don't have a reference to this control and all we know is the state is
		/// checked or indeterminate.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			CheckState checkState )
		{
			// The CheckedAppearance and IndeterminateAppearance are always applied first,
			// no matter what the ResolutionOrder is.

			// Process the checked/indeterminate appearance before merging the property values.
			if ( requestedProps != 0 && checkState == CheckState.Checked 
				&& this.CheckEditor.HasCheckedAppearance )
			{
				// Overlay the check editor's appearance properties on to the cached appearance
				// and the textbox'es cachedprops.
				//
				this.CheckEditor.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else if ( requestedProps != 0 && checkState == CheckState.Indeterminate 
				&& this.CheckEditor.HasIndeterminateAppearance )
			{
				// Overlay the check editor's appearance properties on to the cached appearance
				// and the textbox'es cachedprops.
				//
				this.CheckEditor.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
			}

            // Move the common code for performing the resolution order to
            // a function that we can call from several places.
            //
            //--------------------------------------------------------------------
			Infragistics.Win.AppStyling.ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(this);
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole(this);

			if (roInfo.UseStyleBefore && role != null)
			{
				role.ResolveAppearance(ref appearance, 
					ref requestedProps, 
					AppStyling.RoleState.Normal);
			}

			if  (requestedProps != 0		&& 
				this.HasAppearance			&&
				roInfo.UseControlInfo									)
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if (roInfo.UseStyleAfter && role != null)
			{
				role.ResolveAppearance(ref appearance, 
					ref requestedProps, 
					Infragistics.Win.AppStyling.RoleState.Normal);
			}
            //--------------------------------------------------------------------

			// Interactions of TextHAlign, TextVAlign, and ImagePosition in UltraWinEditor:
			// We influence both the TextHAlign and TextVAlign of the UltraWinEditor control.
			// If we didn't get a TextHAlign prop because the fusion order didn't
			// include ControlInfo, then we need to set our own TextHAlign.  Since
			// all we influence is ImagePosition and TextHAlign, we know that our HAlign
			// needs to be Left and Center which is equivalent to an Undefined HAlign.
			// If we didn't get a TextVAlign prop, we again need to set our own TextVAlign
			// to Middle.  This will give us the correct V-position of our text and image.
			//
			// Only influence VAlign if we don't have the value and we didn't get TextHAlign pass through
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				! appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		#endregion ResolveAppearance

        #region SubObjectPropChangeHandler

		/// <summary>
		/// Property used to access to the 'PropChangedHandler'
		/// </summary>
		protected Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when one of the subordinate component's properties change.
		/// </summary>
		/// <param name="propChangeInfo">Provides info about the property change that occurred and why.</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Make sure the edit's created
			//
			if (this.Created)
			{
				// First check the appearance
				//
				if ( this.HasAppearance )
				{
					if ( propChangeInfo.Source == this.appearanceHolder.RootAppearance)
					{
                        this.UpdateSize();

                        CheckEditorPropertyIds propID = CheckEditorPropertyIds.Appearance;

						this.ControlUIElement.DirtyChildElements();
						
						this.NotifyPropChange( propID, propChangeInfo );
					}
				}

			}
		}

		#endregion // SubObjectPropChangeHandler

        #region CreateComponentRole

        /// <summary>
        /// Creates a ComponentRole for the 'main' element
        /// </summary>
        /// <returns>The ComponentRole object for the main element</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraCheckEditor);
        }
        #endregion // CreateComponentRole

		#endregion Internal

		#region Private
		internal void SynchronizeEditorProperties( )
		{
            CheckEditor editor = this.Editor as CheckEditor;

            if ( null == editor )
                return;
            
            editor.CheckAlign = this.CheckEditor.CheckAlign;
            editor.ThreeState = this.CheckEditor.ThreeState;
            editor.Style = this.CheckEditor.Style;
            editor.Text = this.CheckEditor.Text;
		}
        
		internal void DoCheck()
		{
			// If the check state is unchecked then make it checked.
			if ( CheckState.Unchecked == this.CheckState )
				this.CheckState = CheckState.Checked;
			else if ( CheckState.Indeterminate == this.CheckState )
				this.CheckState = CheckState.Checked;
			else
			{
				// Otherwise if three state is set then make the state indeterminate...
				if ( this.ThreeState )
					this.CheckState = CheckState.Indeterminate;
				else
					// else make the state unchecked.
					this.CheckState = CheckState.Unchecked;
			}
		}
		#endregion Private

        #region OnAppStyleChanged
        internal void OnAppStyleChanged()
        {
            this.SyncBackColor();
        }
        #endregion // OnAppStyleChanged

        #region CheckEditor_OnSubObjectPropChange
        private void CheckEditor_OnSubObjectPropChange( PropChangeInfo propChangeInfo )
        {
            if (this.IsHandleCreated)
                this.Invalidate();

            this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo.Trigger );
        }
        #endregion // CheckEditor_OnSubObjectPropChange

        #region CheckEditor_BeforeCheckChanged
        private void CheckEditor_BeforeCheckChanged( object sender, CancelEventArgs e)
        {
            CheckEditor.BeforeCheckStateChangedHandler handler = (CheckEditor.BeforeCheckStateChangedHandler)this.Events[EVENT_BEFORECHECKSTATECHANGED];
            if ( null!=handler )
                handler( this, e );        
        }
        #endregion // CheckEditor_BeforeCheckChanged
        
        #region OnCheckStateChangedAsIndicated

        private void AfterCheckChangedHelper(CheckState newVal, EventArgs e)
        {
            this.checkState = newVal;

			CheckEditor.AfterCheckStateChangedHandler handler = (CheckEditor.AfterCheckStateChangedHandler)this.Events[EVENT_AFTERCHECKSTATECHANGED];
			if ( null!=handler )
				handler( this, e );

            // We need to keep this going out to the non-infragistics controls
            this.OnCheckStateChanged( );


            if (lastCheckedValue != this.Checked )
			    this.OnCheckedChanged();
            lastCheckedValue = this.Checked;			
            
            switch( this.CheckState )
            {
                case CheckState.Unchecked:
                    this.checkedValue = false;
                    break;
                case CheckState.Indeterminate:
                    this.checkedValue = DBNull.Value;
                    break;
                case CheckState.Checked:
                    this.checkedValue = true;
                    break;
            }
			
            this.OnCheckedValueChanged( );
		}

        #endregion // OnCheckStateChangedHelper

        #region CheckEditor_AfterCheckChanged

        private void CheckEditor_AfterCheckChanged( object sender, EventArgs e )
        {
            this.AfterCheckChangedHelper( this.CheckEditor.CheckState, e);
        }
        #endregion // CheckEditor_AfterCheckChanged

        #region CheckEditor_ValidateCheckState
        private void CheckEditor_ValidateCheckState( object sender, ValidateCheckStateEventArgs e )
        {
            CheckEditor.ValidateCheckStateHandler handler = (CheckEditor.ValidateCheckStateHandler)this.Events[EVENT_VALIDATECHECKSTATE];
			if ( null!=handler )
				handler( this, e );
        }
        #endregion // CheckEditor_ValidateCheckState

        #region Events

		#region BeforeCheckStateChanged

		/// <summary>
		/// Occurs before the control's check state changes.
		/// </summary>
		/// <remarks>
		/// <p class="body">Canceling this event will prevent the the value from being changed and the <see cref="CheckStateChanged"/>
		/// event will not be fired.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_E_BeforeCheckStateChanged")]
		public event CheckEditor.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add    { this.Events.AddHandler(EVENT_BEFORECHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFORECHECKSTATECHANGED, value); }
		}

		#endregion // BeforeCheckStateChanged

		#region AfterCheckStateChanged Event

		/// <summary>
		/// Occurs after the control's check state is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add    { this.Events.AddHandler(EVENT_AFTERCHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERCHECKSTATECHANGED, value); }
		}
		#endregion // AfterCheckStateChanged Event

		#region ValidateCheckState

		/// <summary>
		/// Occurs when the control's check state is validated.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_ValidateCheckState")]
		public event CheckEditor.ValidateCheckStateHandler ValidateCheckState
		{
			add    { this.Events.AddHandler(EVENT_VALIDATECHECKSTATE, value); }
			remove { this.Events.RemoveHandler(EVENT_VALIDATECHECKSTATE, value); }
		}

		#endregion // ValidateCheckState
        
		#region CheckedChanged

		/// <summary>
		/// Occurs when the control's check state changes.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_CheckedChanged")]
		public event 	EventHandler CheckedChanged
		{
			add    { this.Events.AddHandler(EVENT_CHECKEDCHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_CHECKEDCHANGED, value); }
		}

		#endregion // CheckedChanged

		#region Value Changed
		/// <summary>
		/// Occurs when the Value property has been changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_CheckedValueChanged")]
		public event EventHandler CheckedValueChanged
		{
			add    { this.Events.AddHandler(EVENT_CHECKEDVALUECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_CHECKEDVALUECHANGED, value); }
		}

		#endregion //Value Changed

        #region CheckStateChanged

        /// <summary>
        /// Called after the check editor's check state changes.
        /// </summary>
	    [ LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged") ]
	    public event EventHandler CheckStateChanged
	    {
		    add		{this.Events.AddHandler(EVENT_CHECKSTATECHANGED,		value);}
		    remove	{this.Events.RemoveHandler(EVENT_CHECKSTATECHANGED,		value);}
	    }

        /// <summary>
        /// Raises the CheckStateChanged event
        /// </summary>
        protected internal void OnCheckStateChanged( )
        {
            EventHandler eh = (EventHandler)( Events[EVENT_CHECKSTATECHANGED] );

            if (eh != null)
                eh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the CheckedChanged event.
        /// </summary>
        protected internal void OnCheckedChanged( )
        {
            EventHandler eh = (EventHandler)( Events[EVENT_CHECKEDCHANGED] );

            if (eh != null)
                eh(this, EventArgs.Empty);
        }

        #endregion // CheckStateChanged

        #region OnCheckedValueChanged
        /// <summary>
        /// Called when the value changes.
        /// </summary>
        protected virtual void OnCheckedValueChanged()
        {
            EventHandler eh = (EventHandler)( Events[EVENT_CHECKEDVALUECHANGED] );
            if (eh != null)
                eh(this, EventArgs.Empty);
        }
        #endregion //OnCheckedValueChanged
		#endregion Events

		#region Serialization Methods

		#region CheckState

		/// <summary>
        /// Returns true if the <b>CheckState</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckState()
		{
			return this.CheckState != CheckState.Unchecked;
		}
        #endregion CheckState

		#region CheckedButtonAlign
        /// <summary>
		/// Returns true if the <b>CheckAlign</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckAlign()
		{
			return this.CheckAlign != ContentAlignment.MiddleLeft;
		}
        #endregion CheckedButtonAlign

		#region Checked

		/// <summary>
        /// Returns true if the <b>Checked</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeChecked()
		{
			return this.Checked;
		}

		#endregion // Checked

		#region Style

		/// <summary>
		/// Returns true if the <b>Style</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeStyle()
		{
			return this.Style != UltraCheckEditor.defaultStyle;
		}

		#endregion // Style

		#region ThreeState
        /// <summary>
        /// Returns true if the <b>ThreeState</b> property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeThreeState()
		{
			return this.ThreeState;
		}
		#endregion ThreeState

		#region Appearance

		/// <summary>
		/// Returns true if the <b>Appearance</b> property should be serialized.
		/// </summary>
		/// <returns><b>True</b> if the appearance has been created, otherwise <b>false</b>.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			// Use appearanceHolder.ShouldSerialize() to determine
			// if the Appearance property needs to be persisted
			//
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
        #endregion Appearance

        #region HotTrackingAppearance

        /// <summary>
        /// Returns a boolean value indicating whether the <b>HotTrackingAppearance</b> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeHotTrackingAppearance()
        {
            return this.CheckEditor.ShouldSerializeHotTrackingAppearance();
        }
        #endregion // ShouldSerializeHotTrackingAppearance

        #region CheckedAppearance

        /// <summary>
        /// Returns a boolean value indicating whether the <b>CheckedAppearance</b> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCheckedAppearance()
        {
            return this.CheckEditor.ShouldSerializeCheckedAppearance();
        }
        #endregion // ShouldSerializeCheckedAppearance

        #region IndeterminateAppearance

        /// <summary>
        /// Returns a boolean value indicating whether the <b>IndeterminateAppearance</b> property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeIndeterminateAppearance()
        {
            return this.CheckEditor.ShouldSerializeIndeterminateAppearance();
        }
        #endregion // ShouldSerializeIndeterminateAppearance
		
		#endregion // Serialization Methods

        #region Reset Methods

		#region CheckState

		/// <summary>
		/// Resets the <b>CheckState</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckState()
		{
			this.CheckState = CheckState.Unchecked;
		}

		#endregion // CheckState

		#region CheckedButtonAlign

		/// <summary>
		/// Resets the <b>CheckAlign</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckAlign()
		{
			this.CheckAlign = ContentAlignment.MiddleLeft;
		}

		#endregion // CheckedButtonAlign

		#region ImageTransparentColor

		/// <summary>
		/// Determines if the <b>ImageTransparentColor</b> property needs to be serialized.
		/// </summary>
		/// <returns><b>True</b> if the value is not the default</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}

		/// <summary>
		/// Resets the <b>ImageTransparentState</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		#endregion // ImageTransparentColor

		#region Checked

		/// <summary>
		/// Resets the <b>Checked</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{
			this.Checked = false;
		}

		#endregion // Checked

		#region Style

		/// <summary>
		/// Resets the <b>Style</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraCheckEditor.defaultStyle;
		}

		#endregion // Style
		
		#region ThreeState
		
		/// <summary>
		/// Resets the <b>ThreeState</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThreeState()
		{
			this.ThreeState = UltraCheckEditor.defaultThreeState;
		}
        #endregion ThreeState

        #region Appearance

        /// <summary>
        /// Resets the <b>Appearance</b> property to its default state and 
        /// 'HasAppearance' to false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if (this.HasAppearance)
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
                this.Invalidate(); 
            }
        }
        #endregion Appearance

		#region CheckedAppearance

		/// <summary>
		/// Resets the <b>CheckedAppearance</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
            {
                this.CheckEditor.ResetCheckedAppearance();
                this.NotifyPropChange( PropertyID.CheckedAppearance );
            }
		}

		#endregion // CheckedAppearance

		#region HotTrackingAppearance

		/// <summary>
		/// Resets the <b>HotTrackingAppearance</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingAppearance()
		{
			if ( this.HasHotTrackingAppearance )
            {
                this.CheckEditor.ResetHotTrackingAppearance();
                this.NotifyPropChange( PropertyID.HotTrackingAppearance );
            }
		}

		#endregion // HotTrackingAppearance

		#region IndeterminateAppearance

		/// <summary>
		/// Resets the <b>IndeterminateAppearance</b> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndeterminateAppearance()
		{
			if ( this.HasIndeterminateAppearance )
            {
                this.CheckEditor.ResetIndeterminateAppearance();
                this.NotifyPropChange( PropertyID.IndeterminateAppearance );
            }
		}

		#endregion // IndeterminateAppearance

		#endregion Reset Methods

		#region Base Class Overrides
		#region IsInputKey
		protected override bool IsInputKey(Keys keyData)
		{
			// Let the editor determine if this key is
			// a legit input key
			//
			return this.CheckEditor.IsInputKey(keyData);

        }
		#endregion //IsInputKey
		
		#endregion Base Class Overrides
        
        #region UltraEditorAbout
		/// <summary>
		/// This property returns an object that will present the UltraEditor version
		/// in the Property Browser.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraCheckEditor_P_About")]
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		public object About { get { return null; } }
		#endregion // UltraEditorAbout

		#region License
		
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{				
				return this.license;
			}
		}
		#endregion // License

		#region OnKeyUp
		/// <summary>
		/// Called after the onKeyDown event is fired
		/// </summary>
		/// <remarks>
		/// <p class="body">If the key is an input key <see cref="IsInputKey"/> then the
		/// <see cref="Control.KeyDown"/> event isn't fired for the control, however the <see cref="IUIElementEventInterceptor.KeyDown"/>
		/// event is fired so we need to inform the grid explicitly</p>
		/// </remarks>
		/// <param name="e">Event arg</param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp(e);

			if (CheckEditor.IsInputKey(e.KeyData))
				this.OwnerInfo.RaiseKeyUp(e);
		}
		#endregion // OnKeyUp

        #region ForeColor

		/// <summary>
        /// The forecolor of the control.
		/// </summary>
		/// <remarks>
		/// Hidden. Use the Appearance.ForeColor instead.
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[Browsable( false ) ]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
			}
		}
		#endregion ForeColor

        #region Font

		/// <summary>
		/// Hidden. Use the Appearance.FontData instead.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[Browsable( false ) ]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				base.Font = value;
			}
		}
		#endregion Font
		
		#region BackgroundImage

		/// <summary>
		/// Hidden. Use the Appearance.Image instead.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[Browsable( false ) ]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		#endregion BackgroundImage

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control that is displayed
		/// </summary>
		protected override System.Drawing.Size DefaultSize 
		{
			get 
            { 
                return new System.Drawing.Size( UltraCheckEditor.defaultControlWidth, UltraCheckEditor.defaultControlHeight ); 
            }
        }

        #endregion //DefaultSize

		#region UIElement

        /// <summary>
        /// Returns a reference to the top-level UI element.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public UIElement UIElement
		{
			get
			{
                return this.ControlUIElement;
			}
		}

		#endregion // UIElement

		#region CreateAccessibilityInstance

		/// <summary>
		/// Constructs a new instance of the accessibility object for this control. Subclasses should not call base.CreateAccessibilityInstance().
		/// </summary>
		/// <returns>The accessibility object instance for this control.</returns>
		/// <exception cref="InvalidOperationException">The AccessibleRole passed is not a valid constant.</exception>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraCheckEditorAccessibleObject( this );
		}

        #endregion // CreateAccessibilityInstance

        #region DataFilter

        /// <summary>
        /// Returns or sets the data filter used when getting or setting the value property.
        /// </summary>        
        [ LocalizedDescription("LD_UltraEditorControl_P_DataFilter") ]
		[DefaultValue(null)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IEditorDataFilter DataFilter
        {
            get
            {
                return this.Editor.DataFilter;
            }
            set
            {
                if ( value == this.CheckEditor.DataFilter )
                    return;
                
                this.Editor.DataFilter = value;
                this.CheckEditor.DataFilter = value;   
             
                this.NotifyPropChange( PropertyID.DataFilter );
            }
        }
        #endregion // DataFilter

        #region OnEditorAccessibleEventOccurred

		/// <summary>
		/// The various events that can occur in the editor that need to be propogated to the control.
		/// </summary>
		/// <param name="eventId">The accessibility event.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred(System.Windows.Forms.AccessibleEvents eventId )
        {
			// Don't bother if we don't have a handle
			//
			if ( !this.IsHandleCreated )
				return;

			switch (eventId)
			{
				case AccessibleEvents.Reorder:
				case AccessibleEvents.ValueChange:
                    this.AccessibilityNotifyClients(eventId, -1);

                    if (eventId == AccessibleEvents.ValueChange)
                        this.AccessibilityNotifyClients(AccessibleEvents.StateChange, -1);

					break;
            }
		}
		#endregion // OnEditorAccessibleEventOccurred

        #region IsEnteringEditMode

        // When we get the CheckState, if the editor is not in edit mode, we don't want to sync with the editor,
        // but just return the cached value
		internal bool IsEnteringEditMode { get { return this.isEnteringEditMode; } }

		// We need to cancel any set operations to the EditorValue property
		// during BeforeEnterEditMode
		//
        private void CheckEditor_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
			this.isEnteringEditMode = ! e.Cancel;
		}

		private void CheckEditor_AfterEnterEditMode( object sender, System.EventArgs e )
		{
			this.isEnteringEditMode = false;
		}
		#endregion // IsEnteringEditMode
               
        #region GlyphStyle

		/// <summary>
		/// Specifies the style of the glyph to be displayed within the <see cref="Style"/>=<b>CheckBox</b> and <see cref="Style"/>=<b>RadioButton</b> UIs
		/// 
		/// </summary>
		/// <seealso cref="Style"/>
		/// <seealso cref="GlyphInfo"/>
		[LocalizedDescription("LD_UltraCheckEditor_P_GlyphStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		#pragma warning disable 0618
		[Obsolete( "The GlyphStyle property has been replaced by the GlyphInfo property." )]
		public GlyphStyle GlyphStyle
		#pragma warning restore 0618
		{
			get
			{
				return this.glyphStyle;
			}
			set
			{
				if(this.glyphStyle == value)
					return;

				this.glyphStyle = value;
				
				StyleUtils.DirtyCachedPropertyVals(this);
				
                this.ControlUIElement.DirtyChildElements( true );
				
				this.NotifyPropChange( PropertyID.GlyphStyle );

				// only if we are not using the GlyphInfo property do we want to proxy it
				// when this changes.
				switch (this.glyphStyle)
				{
					default:
						break;

					case GlyphStyle.Standard:
						this.ResetGlyphInfo();
						break;

					case GlyphStyle.Standard2005:
						this.GlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
						break;
					case GlyphStyle.Standard2007:
						this.GlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
						break;
				}
			}
		}

		/// <summary>
		/// Returns true if the <b>GlyphStyle</b> property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeGlyphStyle()
		{
			return GlyphStyle.Standard != this.glyphStyle;
		}

		/// <summary>
		/// Resets the <b>GlyphStyle</b> property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphStyle()
		{
			this.GlyphStyle = GlyphStyle.Standard;
		}

		internal GlyphStyle GlyphStyleResolved
		{
			get
			{
				object tempResult;
				if (false == StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GlyphStyle, out tempResult))
					tempResult = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.GlyphStyle, this.GlyphStyle, GlyphStyle.Standard, GlyphStyle.Standard);
				return (GlyphStyle)tempResult;
			}
		}

		#endregion //GlyphStyle

		#region SyncBackColor

		private void SyncBackColor( )
		{
			base.BackColor = Utilities.ResolveControlBackColor( 
				StyleUtils.GetRole ( this, StyleUtils.Role.UltraCheckEditor ),
				StyleUtils.GetResolutionOrder( this ),
				this.HasAppearance ? this.Appearance : null,
				this.BackColorInternal );
		}

		#endregion // SyncBackColor

		// New GlyphInfo property 
		#region GlyphInfo
		/// <summary>
		/// Specifies the type of glyph that should be used.
		/// </summary>
		[Editor( "Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, " + AssemblyRef.SupportDialogs, typeof( System.Drawing.Design.UITypeEditor ) )]
		public GlyphInfoBase GlyphInfo
		{
			get
			{
				return this.glyphInfo;
			}
			set
			{
				if ( this.glyphInfo == value )
					return;

				this.glyphInfo = value;
				StyleUtils.DirtyCachedPropertyVals( this );
				this.UpdateSize( );
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.GlyphInfo );
			}
		}
		/// <summary>
		/// Returns true if the <b>GlyphInfo</b> property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeGlyphInfo( )
		{
			return null != this.glyphInfo;
		}

		/// <summary>
		/// Resets the <b>GlyphInfo</b> property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphInfo( )
		{
			this.GlyphInfo = null;
		}

		internal GlyphInfoBase GlyphInfoResolved
		{
			get
			{
				object tempResult;
				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.CheckBoxGlyphInfo, out tempResult ) )
					tempResult = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.CheckBoxGlyphInfo, this.GlyphInfo, null, null );

				if ( null == tempResult )
				{
					switch ( this.GlyphStyleResolved )
					{
						case GlyphStyle.Standard2005:
							tempResult = UIElementDrawParams.StandardCheckBoxGlyphInfo;
							break;
						case GlyphStyle.Standard2007:
							tempResult = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							break;
					}
				}

				return (GlyphInfoBase)tempResult;
			}
		}
		#endregion //GlyphInfo

		#region AutoSize

		/// <summary>
		/// Indicates if the control will automatically size.
		/// </summary>
		/// <para>
		/// <b>Note</b>: If the control is autosized, the control may have been resized by Windows.Forms because of anchoring or docking.
		/// If the control automatically sized, then when the autosizing is turned off, the control will be returned to its last 
		/// manually sized state. This may happen when docking or anchoring are used and AutoSize is then turned off.
		/// </para>
		/// 
		/// <para>If AutoSize is true, the surrounding box will determine the Width of the control, whereas the UI element
		/// determines the height.</para>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[EditorBrowsable( EditorBrowsableState.Always )]
		public override bool AutoSize
		{
			get 
			{
				return base.AutoSize;
			}
			set
			{
				if ( value == this.AutoSize )
					return;

				if ( value )
				{
					this.nonAutoSize = this.Size;
				}
			
				base.AutoSize = value;
			
				if ( value )
				{
					this.UpdateSize( );
				}
				else if ( this.nonAutoSize.Width >= 0 && this.nonAutoSize.Height >= 0 )
					this.Size = this.nonAutoSize;
									
				this.NotifyPropChange( PropertyID.AutoSize );
			}
		}

		#endregion // AutoSize

		#region GetPreferredSize

		/// <summary>
		/// Returns the size for the UltraCheckEditor based upon the current content
		/// </summary>        
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
		{
			if ( !this.AutoSize )
				return base.GetPreferredSize( proposedSize );

			int height = -1;
			int width = -1;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedPropFlags = (AppearancePropFlags)65011976;
				
			this.ResolveAppearance(ref appData, ref requestedPropFlags);

			System.Drawing.Font font = this.Font;
			Font fontCreated = appData.CreateFont(font);

			if (fontCreated != null)
				font = fontCreated;
		
			Image image = appData.GetImage(null);

			if (image != null)
			{				
				// First add heights
				height = image.Height + 4;
				
				// The image may not appear if the TextHAlign isn't set, but we still need to account for it.
				width += image.Width + 4;
			}
			
			if (!String.IsNullOrEmpty(this.Text))
			{
				Graphics g = this.OwnerInfo.GetCachedGraphics(this);

				try
				{
					Size textSize = DrawUtility.MeasureString(g, this.Text, font, this.OwnerInfo, this).ToSize();

					// Then add widths					
					width += textSize.Width + 4;

					height = Math.Max(height, textSize.Height + 4);
				}
				finally
				{
					if (fontCreated != null)
						fontCreated.Dispose();
					this.OwnerInfo.ReleaseCachedGraphics(g);
				}
			}

			Size checkboxSize;

			switch (this.Style)
			{
				case EditCheckStyle.Check:

					checkboxSize = UIElementDrawParams.CheckBoxGlyphInfo.GlyphSize;

					if (null != this.ControlUIElement)
					{
						EmbeddableUIElementBase editorElement = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

						if (editorElement != null)
							checkboxSize = UIElementDrawParams.GetGlyphSize(GlyphType.CheckBox, editorElement);
					}

					switch (this.CheckAlign)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.TopRight:
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.MiddleRight:
						case ContentAlignment.BottomLeft:
						case ContentAlignment.BottomRight:
							width += checkboxSize.Width + 2;
							height = Math.Max(height, checkboxSize.Height);
							break;
						case ContentAlignment.TopCenter:
						case ContentAlignment.BottomCenter:
							height += checkboxSize.Height + 2;
							width = Math.Max(width, checkboxSize.Width);
							break;
						case ContentAlignment.MiddleCenter:
							height *= 2;
							height += checkboxSize.Height + 2;
							width = Math.Max(width, checkboxSize.Width);
							break;
					}
					break;
				case EditCheckStyle.Button:
					UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(
						this.ButtonStyleResolved, 
						UIElementButtonState.NormalAndChecked);

					width += borderWidths.Left + borderWidths.Right;
					height += borderWidths.Bottom + borderWidths.Top;
					break;
			}

			Size preferredSize = new Size(width, height);
			ApplyBoundsConstraints(ref preferredSize);

			return preferredSize;
		}

		/// <summary>
		/// Applies the specified bounds constraints to the proposed size.
		/// </summary>
		/// <param name="proposedSize">The proposed size that will be modifed according to bounds constraints.</param>
		private void ApplyBoundsConstraints(ref Size proposedSize)
		{
			Size minSize = this.MinimumSize;
			Size maxSize = this.MaximumSize;

			if (maxSize.Width == 0)
				maxSize.Width = int.MaxValue;
			if (maxSize.Height == 0)
				maxSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max(minSize.Width, Math.Min(proposedSize.Width, maxSize.Width));
			proposedSize.Height = Math.Max(minSize.Height, Math.Min(proposedSize.Height, maxSize.Height));
		}


		/// <summary>
		/// Updates the size of the control if it is not currently initializing (set in BeginInit and cleared in EndInit).
		/// </summary>
		private void UpdateSize()
		{
            // If in initializing, then skip updating the size as well, because we
            // don't know about autosizing until EndInit as the AutoSize property
            // that we get from the base in BeginInit could be false because it is 
            // set in tag props.
            //
            if ( this.AutoSize && this.isInitializing == false)
                this.Size = this.GetPreferredSize(this.Size);
		}
		#region Member Variables



		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;
			this.UpdateSize();
		}

		#endregion


		#endregion
		#endregion // GetPreferredSize
		#endregion Private Methods

		#region UltraCheckEditorAccessibleObject

        /// <summary>
        /// AccessibleObject that exposes the ability to access the individual components of
        /// the UltraCheckEditor.
        /// </summary>
        protected class UltraCheckEditorAccessibleObject : Control.ControlAccessibleObject
        {
			/// <summary>
			/// The embeddable editor that is the acutal editor in the control.
			/// </summary>
			private AccessibleObject editor;

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraCheckEditorAccessibleObject"/> class.
            /// </summary>
            /// <param name="ownerControl">The UltraCheckEditor to expose accessibility features for.</param>
            public UltraCheckEditorAccessibleObject(UltraCheckEditor ownerControl)
                : base(ownerControl)
            {
            }

            /// <summary>
            /// Gets the accessible role of the Windows.Forms.Control.
            /// </summary>
            /// <value>
            /// The System.Windows.Forms.AccessibleRole enumeration value specifying the role
            /// of the Microsoft.Win32.UltraCheckEditor.
            /// </value>
            public override AccessibleRole Role
            {
                get
                {
                    if (this.Owner.AccessibleRole != AccessibleRole.Default)
                        return this.Owner.AccessibleRole;

                    return AccessibleRole.CheckButton;
                }
            }

            /// <summary>
			/// Gets an accessible object that represents a child object in the UltraCheckEditor control.
            /// </summary>
            /// <param name="index">The zero-based index of the child object to return.</param>
            /// <returns>
			/// An accessible object that represents the child object at the specified index
            /// or a null reference (Nothing in Visual Basic) if the specified child object
            /// does not have its own AccessibleObject instance.
            /// </returns>
            /// <exception cref="ArgumentException">The value of index is greater than 0 and the child object does not have its own accessibility instance.</exception>
            public override AccessibleObject GetChild(int index)
            {
				if (index == 0)
				{
					if (this.editor == null)
						this.editor = ((UltraCheckEditor)this.Owner).CheckEditor.CreateAccessibilityInstance(this, ((UltraCheckEditor)this.Owner).OwnerInfo, (UltraCheckEditor)this.Owner);

					return this.editor;
				}

				return base.GetChild(index);
            }

            /// <summary>
			/// Gets the number of children belonging to an accessible object.
            /// </summary>
			/// <returns>The number of child objects belonging to an accessible object.</returns>
            public override int GetChildCount()
            {
                return 1;
            }

            /// <summary>
			/// Gets the state of the UltraCheckEditor.
            /// </summary>
            /// <value>
			/// One of the <see cref="AccessibleStates"/> values plus any state flags
			/// from its base.
            /// </value>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = base.State;

                    CheckState chkState = ((UltraCheckEditor)this.Owner).CheckState;

                    if (chkState == CheckState.Checked)
                        state |= AccessibleStates.Checked;
                    else if (chkState == CheckState.Indeterminate)
                        state |= AccessibleStates.Mixed;

                    return state;
                }
            }

			/// <summary>
			/// Gets the currently focused child, if any.
			/// </summary>
			/// <returns>An AccessibleObject that represents the currently focused child, or null if no object is focused.</returns>
			public override AccessibleObject GetFocused()
			{
				return this.GetChild(0).GetFocused();
			}

			/// <summary>
			/// Gets or sets the name of the UltraCheckEditor.
			/// </summary>
			/// <value>
			/// A string representing the UltraCheckEditor's name.
			/// </value>
			public override string Name
			{
				get 
				{
					string name = base.Name;

					if (name == null)
						name = this.GetChild(0).Name;

					return name;
				}
				set { base.Name = value; }
			}
		}
		#endregion // UltraCheckEditorAccessibleObject
    }
}
