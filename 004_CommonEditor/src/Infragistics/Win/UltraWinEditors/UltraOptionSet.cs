using System;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraOptionSet Control.
	/// </summary>
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[UltraLicense( "UltraOptionSet" )]
	[Designer( "Infragistics.Win.UltraWinEditors.UltraOptionSetControlDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) )]
	[DefaultProperty( "Items" )]
    [LocalizedDescriptionAttribute("LD_UltraOptionSet")]
    [DefaultBindingProperty("Value")]
    [LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "Value")]
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraOptionSet.bmp")]
	[System.ComponentModel.DefaultEvent("ValueChanged")]
    public class UltraOptionSet : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, ISupportInitialize
	{
		#region Constants

		private const int defaultCheckedIndex = -1;

		#endregion // Constants

        #region Licensing
        private Infragistics.Shared.UltraLicense license = null;
        #endregion // Licensing

        #region Private Variables
		
		internal Infragistics.Win.ValueList			internalValueList				= null;
		private Infragistics.Win.UIElementBorderStyle	borderStyle						= UIElementBorderStyle.Default;
		private System.ComponentModel.Container		components = null;			
		private UltraOptionSetUIElement				mainElement						= null;
		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler		= null;
		private OptionSetEditor						optionSetEditor					= null;
		private OptionSetEditor						providedEditor					= null;
		private AppearanceHolder					appearanceHolder				= null;
		private UltraOptionSetControlOwnerInfo		ownerInfo						= null;

        private GlyphStyle glyphStyle = GlyphStyle.Default;
        private GlyphInfoBase glyphInfo = null;
        private bool inInit;

		private Color transparentColor = Color.Transparent;
		private bool useMnemonics = defaultUseMnemonics;
		private Color backColorInternal = Color.Empty;
		private int storedCheckedIndex = -1;

        private const bool defaultUseMnemonics = false;

		private static readonly object EVENT_VALUECHANGED = new object();
		private static readonly object EVENT_INITIALIZEDATAITEM = new object();

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraOptionSet"/>
		/// </summary>
		public UltraOptionSet()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraOptionSet ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion // Constructor

        #region Control Overrides

        #region OnKeyDown

        /// <summary>
        /// Processes the <see cref="Control.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
        /// <seealso cref="Control.OnKeyDown"/>
        /// <seealso cref="OwnerInfo"/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            OwnerInfo.RaiseKeyDown( e );
            base.OnKeyDown( e );
        }

        #endregion // OnKeyDown

        #region OnGotFocus

        /// <summary>
        /// Processes the <see cref="Control.GotFocus"/> event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnGotFocus( EventArgs e )
        {
            // forward focus to the editor
            this.OptionSetEditor.Focus( );

            // Raise the Focus event for the accessibility object
            OnEditorAccessibleEventOccurred( AccessibleEvents.Focus );

            base.OnGotFocus( e );

            
            if ( null != this.UIElement )
                this.UIElement.DirtyChildElements( true );
        }

        #endregion // OnGotFocus

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose( );
                }

				if ( null != this.optionSetEditor )
				{
					this.optionSetEditor.ValueChanged -= new System.EventHandler( this.OptionEditor_ValueChanged );
					this.optionSetEditor.Dispose( );
					this.optionSetEditor = null;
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

				if ( null != this.internalValueList )
				{
					this.internalValueList.Dispose( );
					this.internalValueList = null;
				}
            }

            base.Dispose( disposing );
        }

        #endregion // Dispose

        #region OnCreateControl

        /// <summary>
        /// Creates the underlying control and any child control it uses.
        /// </summary>
        /// <seealso cref="Control.OnCreateControl"/>
        protected override void OnCreateControl()
        {
            base.OnCreateControl( );

            // The first time we create a control, with items, 
            // set the selected index to the first item.
            //
            if (this.Items.Count > 0 &&
                this.FocusedIndex == -1)
                this.FocusedIndex = 0;

			this.SyncBackColor();
        }

        #endregion // OnCreateControl

        #region ControlUIElement

        /// <summary>
        /// Gets the element that represents the whole of the client area of the OptionSet control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if ( null == mainElement )
                    mainElement = new UltraOptionSetUIElement( this );

                return mainElement;
            }
        }

        #endregion // ControlUIElement

        #region ProcessMnemonic

        /// <summary>
        /// Called by a containercontrol to process a mnemonic.
        /// </summary>
        /// <param name="ch">The mnemonic character to be processed.</param>
        /// <returns>True if the character was processed as a mnemonic by the control; otherwise false.</returns>
        /// <seealso cref="UseMnemonics"/>
        /// <seealso cref="ValueList.ValueListItems"/>
        [UIPermission(SecurityAction.LinkDemand, Window =  UIPermissionWindow.AllWindows)]
        [UIPermission(SecurityAction.InheritanceDemand, Window =  UIPermissionWindow.AllWindows)]
        protected override bool ProcessMnemonic(char ch)
        {
            if (this.UseMnemonics)
            {
                if (this.Focus())
                {
                    // loop through the value list items and check the
                    // item whose mnemonic matches
                    for ( int i = 0; i < this.ValueList.ValueListItems.Count; i++ )
                    {
                        string text = this.ValueList.ValueListItems[i].DisplayText;

                        if (Control.IsMnemonic(ch, text ))
                        {
                            this.CheckedIndex = i;
                            this.FocusedIndex = i;
                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            
            return base.ProcessMnemonic( ch );
        }

        #endregion // ProcessMnemonic

        #region IsInputChar

        /// <summary>
        /// Determines whether a character is an input character that the editor recognizes.
        /// </summary>
        /// <param name="charCode">The character to test.</param>
        /// <returns>True if the character should be sent directly to the editor and not preprocessed; otherwise, false.</returns>
        protected override bool IsInputChar( char charCode )
        {
            // This will tell the system that we want to process
            // any characters with Alt, so a user can access mnemonics
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt) 
            {
                return false;
            }

            return true;
        }

        #endregion // IsInputChar

		#region CreateAccessibilityInstance

		/// <summary>
		/// Returns the <see cref="AccessibleObject"/> for the control
		/// </summary>
		/// <returns>The <see cref="AccessibleObject"/> for the control</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraOptionSetControlAccessibleObject( this );			
		}

		#endregion // CreateAccessibilityInstance

		#region OnLeave

		/// <summary>
		/// Processes the <see cref="Control.Leave"/> event.
		/// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		/// <seealso cref="Control.OnLeave"/>
		protected override void OnLeave( EventArgs e )
		{
			// cause the UI element to refresh itself
			//
			this.UIElement.DirtyChildElements( );

			base.OnLeave( e );
		}

		#endregion // OnLeave	
	
		#region CreateComponentRole

		/// <summary>
		/// Creates the role for this component. Each control and ui element that implements <see cref="IAppStyleUpdateProvider"/>
		/// must override this.
		/// </summary>
		/// <returns>A new role that represents the style for this component instance.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraOptionSet );
		}

		#endregion //CreateComponentRole

		#region BackColor

		/// <summary>
		/// <see cref="Control.BackColor"/>
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				
				this.BackColorInternal = value;
			}
		}

		#endregion // BackColor

		#region OnChangeUICues

		/// <summary>
		/// Invoked when the <see cref="Control.ShowKeyboardCues"/> or <see cref="Control.ShowFocusCues"/> values have changed.
		/// </summary>
		/// <param name="e">A <see cref="UICuesEventArgs"/> instance that contains the event data.</param>
		/// <seealso cref="Control.OnChangeUICues"/>
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			// The UI element caches the keyboard cue state
			//
			if (e.ChangeKeyboard && null != this.ControlUIElement)
				this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion //OnChangeUICues	

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 96, 32 ); }
		}

		#endregion // DefaultSize
	
		#endregion // Control Overrides

        #region Public Methods

		#region ResetValueList		
	
		/// <summary>
		/// Called when the <see cref="ValueList"/> should be reset to its default value.
		/// </summary>
		/// <seealso cref="ResetDataSource"/>
		/// <seealso cref="ResetDataMember"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValueList( )
		{
			this.ValueList.Reset( );
		}

		#endregion //ResetValueList

		#region ResetBorderStyle		
	
		/// <summary>
		/// Called when the <see cref="BorderStyle"/> should be reset to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeBorderStyle"/>
		[
		EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion //ResetBorderStyle	
	
		#region ShouldSerializeBorderStyle		
	
		/// <summary>
		/// Returns true if the <see cref="BorderStyle"/> property's value is different than its default value.
		/// </summary>
		/// <seealso cref="ResetBorderStyle"/>
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		#endregion //ShouldSerializeBorderStyle		

		#region ImageTransparentColor serialization

		/// <summary>
		/// Returns true if the <see cref="ImageTransparentColor"/> property's value is different than its default value.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}

		/// <summary>
		/// Called when the <see cref="ImageTransparentColor"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		#endregion // ImageTransparentColor serialization

		#region Layout serialization

		/// <summary>
		/// Returns true if the <see cref="ItemSpacingHorizontal"/> property's value is different than its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeItemSpacingHorizontal()
		{
			return this.OptionSetEditor.ShouldSerializeHorizontalItemSpacing();
		}

		/// <summary>
		/// Called when the <see cref="ItemSpacingHorizontal"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSpacingHorizontal()
		{
			this.ItemSpacingHorizontal = 0;
		}

		/// <summary>
		/// Returns true if the <see cref="ItemSpacingVertical"/> property's value is different than its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeItemSpacingVertical()
		{
			return this.OptionSetEditor.ShouldSerializeVerticalItemSpacing();
		}

		/// <summary>
		/// Called when the <see cref="ItemSpacingVertical"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSpacingVertical()
		{
			this.ItemSpacingVertical = 0;
		}

		/// <summary>
		/// Returns true if the <see cref="ItemOrigin"/> property's value is different than its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeItemOrigin()
		{
			return this.OptionSetEditor.ShouldSerializeItemOrigin();
		}

		/// <summary>
		/// Called when the <see cref="ItemOrigin"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemOrigin()
		{
			this.ItemOrigin = Point.Empty;
		}

		/// <summary>
		/// Returns true if the <see cref="TextIndentation"/> property's value is different than its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeTextIndentation()
		{
			return this.OptionSetEditor.ShouldSerializeTextIndentation();
		}

		/// <summary>
		/// Called when the <see cref="TextIndentation"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTextIndentation()
		{
			this.TextIndentation = 0;
		}

		#endregion // Layout serialization

		#region CheckedIndex serialization

		/// <summary>
		/// Returns true if the <see cref="CheckedIndex"/> property's value is different than its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCheckedIndex()
		{
			return this.CheckedIndex != defaultCheckedIndex;
		}

		/// <summary>
		/// Called when the <see cref="CheckedIndex"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCheckedIndex()
		{
			this.CheckedIndex = defaultCheckedIndex;
		}

		#endregion // CheckedIndex serialization

		#region ISupportInitialize

		/// <summary>
		/// Signals the control that initialization is starting.
		/// </summary>
		public void BeginInit()
		{
			this.inInit = true;
		}

		/// <summary>
		/// Signals the control that initialization is complete.
		/// </summary>
		public void EndInit()
		{
			this.inInit = false;

			if ( this.storedCheckedIndex != defaultCheckedIndex )
				this.CheckedIndex = this.storedCheckedIndex;
		}

		#endregion // ISupportInitialize
    
        #endregion // Public Methods	
    
        #region Methods

        #region Private Methods

        #region IsDesignMode

        internal bool IsDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        #endregion // IsDesignMode

		#region OptionSetEditor		
    
		internal OptionSetEditor OptionSetEditor
		{
			get
			{
				if ( null == this.optionSetEditor )
				{
					this.optionSetEditor = new OptionSetEditor( this.OwnerInfo );
					this.optionSetEditor.ValueChanged += new System.EventHandler( this.OptionEditor_ValueChanged );
				}

				return this.optionSetEditor;
			}	
		}

		#endregion // OptionSetEditor
    
		#region OptionEditor_ValueChanged		
    
		private void OptionEditor_ValueChanged( object sender, System.EventArgs e )
		{
			// Sync the control text with the editor.
			// Use the value list to resolve the text since it
			// may have been localized.
			//
			IValueList list = this.ValueList;			
			string newText = list.GetText( this.ValueList.SelectedIndex );

			if ( this.Text != newText )
				base.Text = newText;

			EventHandler handler = (EventHandler)this.Events[EVENT_VALUECHANGED];

			if ( null != handler )
				handler( this, e );
		}


		#endregion // OptionEditor_ValueChanged		

		#region ResyncValueListContents
		
		private void ResyncValueListContents( )
		{
			// There was no value list so whatever we are resyncing doesn't need to be.
			//
			if ( null == this.internalValueList )
				return;
	
			ValueListItem lastSelectedItem = this.ValueList.SelectedItem as ValueListItem;			
			this.internalValueList.ReSyncContents( );

			for ( int i = 0; i < this.ValueList.ValueListItems.Count; i++ )
			{
				if ( this.ValueList.ValueListItems[i].Equals(lastSelectedItem) )
				{
					this.ValueList.SelectedIndex = i;
					break;
				}

			}
		}

		#endregion // ResyncValueListContents
	
		#region VerifyCheckedIndex		
   
		private void		VerifyCheckedIndex()
		{
			// If our index is greater than the max index, set it to -1
			//
			if ( this.ValueList.SelectedIndex >= this.ValueList.ValueListItems.Count )		
				this.ValueList.SelectedIndex = -1;		
		}

		#endregion // VerifyCheckedIndex	
	
		#region VerifyEditorIsInEditMode
		
		private void VerifyEditorIsInEditMode( )
		{
			if ( this.OptionSetEditor.IsInEditMode )
				return;

			if ( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( false );
				this.UIElement.VerifyChildElements( true );
			}
		}

		#endregion // VerifyEditorIsInEditMode

        #endregion // Private Methods	
    
		#region Internal Methods

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}

		#endregion //OnAppStyleChanged	

		#region SyncBackColor

		private void SyncBackColor()
		{
			base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(StyleUtils.GetRole(this, StyleUtils.Role.UltraOptionSet), StyleUtils.GetResolutionOrder(this),
				this.HasAppearance ? this.Appearance : null,this.BackColorInternal);
		}

		#endregion // SyncBackColor

		#endregion // Internal Methods

		#endregion // Methods

        #region Event Handlers

		#region ValueList_ListChanged
		
		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			if ( null != this.mainElement && null != this.internalValueList )
			{
				this.ResyncValueListContents();
				this.mainElement.DirtyChildElements( true );
			}
		}

		#endregion //ValueList_ListChanged	
    
        #endregion // Event Handlers
       
	    #region Events

		#region ValueChanged
    
		/// <summary>
		/// Occurs when the value of the <see cref="CheckedIndex"/> has changed.
		/// </summary>
        [LocalizedDescription("LD_UltraOptionEditor_E_ValueChanged")]
		public event System.EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_VALUECHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALUECHANGED, value);
			}
		}

		#endregion //ValueChanged	

		#region InitializeDataItem

		/// <summary>
		/// Occurs when an item is created from a row of the bound data source.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_E_InitializeDataItem")]
		public event InitializeDataItemHandler InitializeDataItem
		{
			add
			{
				this.Events.AddHandler( EVENT_INITIALIZEDATAITEM, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_INITIALIZEDATAITEM, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="InitializeDataItem"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected internal virtual void FireInitializeDataItem( InitializeDataItemEventArgs e )
		{
			InitializeDataItemHandler handler = (InitializeDataItemHandler)this.Events[EVENT_INITIALIZEDATAITEM];

			if ( null != handler )
				handler( this, e );
		}

		private void OnBindableValueListInitializeDataItem( object sender, InitializeDataItemEventArgs e )
		{
			this.FireInitializeDataItem( e );
		}

		#endregion // InitializeDataItem
    
	    #endregion // Events	
       
        #region Properties

            #region UltraOptionSetControl Properties
            #region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_About")]
		[LocalizedCategoryAttribute("LC_Design")]
		[DesignOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
        [Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) )]
        [ParenthesizePropertyName( true )]
        public new object About { get { return null; } }
            #endregion //About

            #region BackgroundImage

        /// <summary>
        /// Gets or sets the background image of the control.
        /// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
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

            #endregion //BackgroundImage

			#region License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion //License

			#region Text

		/// <summary>
		/// Gets or sets the text of the checked item.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				if ( this.Text == value )
					return;

				// ensure the editor is in edit mode on the next paint if we are
				// not already in edit mode
				//
				this.VerifyEditorIsInEditMode();

				IValueList list = this.ValueList;

				if ( list != null )
				{
					int index = this.CheckedIndex;
					object dataValue = list.GetValue( value, ref index );

                    if (index > -1)
                    {
                        base.Text = value;
                       
                    }
                    else
                    {
                        base.Text = String.Empty;
                    }

					if ( this.OptionSetEditor.IsInEditMode )
						this.OptionSetEditor.Value = dataValue;
					else
						this.ValueList.SelectedIndex = index;
				}


			}
		}

			#endregion //Text	
        
			#region ForeColor

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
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

			#endregion //ForeColor

			#region Font

        /// <summary>
        /// Gets or sets the font of the control.
        /// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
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

			#endregion //Font
            #region ItemSpacingHorizontal

		/// <summary>
		/// Returns or sets the spacing between the items horizontally.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_ItemSpaceHorizontal")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int ItemSpacingHorizontal
		{
			get { return this.OptionSetEditor.HorizontalItemSpacing;}
			set 
			{
				if ( this.ItemSpacingHorizontal == value )
					return;

				this.OptionSetEditor.HorizontalItemSpacing = value;
				this.ControlUIElement.DirtyChildElements( true);
				this.NotifyPropChange( PropertyID.ItemSpacingHorizontal );
			}
		}

            #endregion //ItemSpacingHorizontal	
            #region ItemSpacingVertical

		/// <summary>
		/// Returns or sets the spacing between the items vertically.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_ItemSpacingVertical")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int ItemSpacingVertical
		{
			get { return this.OptionSetEditor.VerticalItemSpacing;}
			set 
			{
				if ( this.ItemSpacingVertical == value )
					return;

				this.OptionSetEditor.VerticalItemSpacing = value;
				this.ControlUIElement.DirtyChildElements( true);


				this.NotifyPropChange( PropertyID.ItemSpacingVertical );
			}
		}

            #endregion //ItemSpacingVertical	
            #region TextIndentation

		/// <summary>
		/// Returns or sets the indent of the text from the item/check box display area.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_TextIndentation")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int TextIndentation
		{
			get { return this.OptionSetEditor.TextIndentation;}
			set 
			{
				if ( this.TextIndentation == value )
					return;

				this.OptionSetEditor.TextIndentation = value;
				this.ControlUIElement.DirtyChildElements( true );
				this.NotifyPropChange( PropertyID.TextIndentation );
			}
		}

            #endregion //TextIndentation	
            #region ItemOrigin

		/// <summary>
		/// The position of the first item.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_ItemOrigin")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public System.Drawing.Point ItemOrigin
		{
			get { return this.OptionSetEditor.ItemOrigin;}
			set 
			{
				if ( this.ItemOrigin == value )
					return;
				
				this.OptionSetEditor.ItemOrigin = value;
				this.ControlUIElement.DirtyChildElements( true);
				this.NotifyPropChange( PropertyID.ItemOrigin );
			}
		}

            #endregion //ItemOrigin	
            #region MinColumnWidth

		/// <summary>
		/// Returns or sets the minimum column width of the editor.
		/// </summary>
		[DefaultValue(0)]
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_MinColumnWidth")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int MinColumnWidth
		{
			get { return this.OptionSetEditor.MinColumnWidth; }
			set 
			{
				if ( this.MinColumnWidth == value )
					return;
			
				
				this.OptionSetEditor.MinColumnWidth = value;
				this.ControlUIElement.DirtyChildElements( true);
				this.NotifyPropChange( PropertyID.MinColumnWidth );
			}
		}

            #endregion //MinColumnWidth
            #region MaxColumnWidth

		/// <summary>
		/// Returns or sets the maximum column width of the editor.
		/// </summary>
		[DefaultValue(0)]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_MaxColumnWidth")]
		public int MaxColumnWidth
		{
			get { return this.OptionSetEditor.MaxColumnWidth; }
			set 
			{
				if ( this.MaxColumnWidth == value )
					return;
				
				this.OptionSetEditor.MaxColumnWidth = value;
				this.ControlUIElement.DirtyChildElements( true );
				
				this.NotifyPropChange( PropertyID.MaxColumnWidth );
			}
		}
            #endregion //MaxColumnWidth 
 
            #endregion // UltraOptionSetControl Properties

            #region Protected Properties

            #region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the handler used to listen for property changes of sub objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

            #endregion // SubObjectPropChangeHandler

            #endregion // Protected Properties

            #region Internal Properties
            
            #region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get 
			{ 
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.Inset ); 
			}
		}

            #endregion // BorderStyleResolved 
    
            #region ImageTransparentColorResolved

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object value;

				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out value ) )
					value = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor,
						this.ImageTransparentColor,
						Color.Transparent, Color.Transparent );

				return (Color)value;
			}
		}

            #endregion // ImageTransparentColorResolved
    
            #region ShouldShowKeyboardCues

		internal bool ShouldShowKeyboardCues
		{
			get { return this.ShowKeyboardCues; }
		}
			
            #endregion //ShouldShowKeyboardCues
			
        #endregion // Internal Properties

        #region Public Properties

		#region ImageTransparentColor

		/// <summary>
		/// Returns/sets the color to be used as the transparent hued color in the image.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		public Color ImageTransparentColor
		{
			get{ return this.transparentColor;}

			set
			{
				if (value != this.transparentColor)
				{
					this.transparentColor = value;

					// clear the cache
					// 
					StyleUtils.DirtyCachedPropertyVals( this );

					// cause the editor to repaint
					//
					ControlUIElement.DirtyChildElements(true);

					this.NotifyPropChange(PropertyID.ImageTransparentColor);
				}
			}
		}
		#endregion //ImageTransparentColor
            #region Value

		/// <summary>
		/// The <see cref="Infragistics.Win.ValueListItem.DataValue"/> associated with the checked value list item.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(true)]
        public object Value 
        { 
            get { return (null == this.CheckedItem) ? null : this.OptionSetEditor.GetDataFilteredDestinationValue( this.CheckedItem.DataValue, ConversionDirection.EditorToOwner, this.OwnerInfo, this); }
            set
            {
				if ( object.Equals( this.Value, value ) )
					return;

				// set the checked index depending on the value
				// or the item related to that value...
				// 
				this.VerifyEditorIsInEditMode();

				if ( this.OptionSetEditor.IsInEditMode )
					this.OptionSetEditor.Value = value;
				else
				{
					int index = -1;

					IValueList val = this.ValueList;
					val.GetText( value, ref index );

					this.ValueList.SelectedIndex = index;
				}

				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.Value );
            }
        }

		#endregion //Value	

			#region CheckedItem

		/// <summary>
		/// Returns the <see cref="ValueListItem"/> that is currently selected.
		/// </summary>
        /// <seealso cref="Value"/>
        /// <seealso cref="Items"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ValueListItem CheckedItem 
        { 
            get 
            { 
                VerifyCheckedIndex();
            
                return (this.ValueList.SelectedIndex != -1) ? this.ValueList.ValueListItems[this.ValueList.SelectedIndex] : null;
            } 
            set 
            {
                if ( this.CheckedItem == value )
                    return;

				this.VerifyEditorIsInEditMode();

				// set the selected item
				//
				if ( null == value )
				{
					if ( this.CheckedIndex != -1 )
						this.ValueList.SelectedIndex = -1;
				}
				else
				{
					for ( int i = 0; i < this.ValueList.ValueListItems.Count; i++ )
					{
						if ( this.ValueList.ValueListItems[i].Equals( value ) )
						{
							this.ValueList.SelectedIndex = i;
							break;
						}
					}
				}

				if ( -1 == this.FocusedIndex && this.CheckedIndex > -1 )
					this.FocusedIndex = this.CheckedIndex;

				this.NotifyPropChange( PropertyID.CheckedItem );
            }
        }

		#endregion //CheckedItem	
	
            #region CheckedIndex

		/// <summary>
		/// Returns or sets the index of the checked item.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_CheckedIndex")]
		public int CheckedIndex 
        { 
            get 
            {
				// During initialization the checked index is stored and
				// applied once initialization is complete.
				//
				if (this.inInit)
					return this.storedCheckedIndex;

                this.VerifyCheckedIndex();

                return this.ValueList.SelectedIndex;
            } 
            set 
            {
                if ( this.CheckedIndex == value )
                    return;

				if (this.inInit)
				{
					this.storedCheckedIndex = value;
					return;
				}

				this.VerifyEditorIsInEditMode();

                if ( this.OptionSetEditor.IsInEditMode )
                {
                    object dataValue = ( ( -1 == value ) || ( value > this.Items.Count - 1 ) ) ? null : this.ValueList.ValueListItems[ value ].DataValue;
                    
                    this.OptionSetEditor.Value = dataValue;
                }					
				else if ( value != this.ValueList.SelectedIndex )
				{
					this.ValueList.SelectedIndex = value;

					EventHandler handler = (EventHandler)this.Events[EVENT_VALUECHANGED];

					if ( null != handler )
						handler( this, EventArgs.Empty );
				}

				if ( -1 == this.FocusedIndex && this.CheckedIndex > -1 )
					this.FocusedIndex = this.CheckedIndex;

				this.NotifyPropChange( PropertyID.CheckedIndex );
            }
            
        }
    
		#endregion //CheckedIndex	
	
			#region FocusedIndex

		/// <summary>
		/// Returns or sets the index of the item that has the focus.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int FocusedIndex 
		{ 
			get 
			{
				return this.OptionSetEditor.FocusedIndex;
			} 

			set 
			{ 
				if ( value == this.FocusedIndex )
					return;
			

				this.OptionSetEditor.FocusedIndex = value;

				this.NotifyPropChange( PropertyID.FocusedIndex );
			}
		}

			#endregion //FocusedIndex
 
            #region Items

		/// <summary>
		/// Returns the collection of <see cref="ValueListItem"/> instances.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_Items")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[Editor("Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection Items 
        { 
            get { return this.ValueList.ValueListItems; }
        }

            #endregion //Items

            #region ValueList

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueList"/> to be used with this control.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Setting this property is valid only when <see cref="DataSource"/> is <see langword="null"/>. A 
		/// <see cref="System.InvalidOperationException"/> is thrown if this property is set when <see cref="DataSource"/> is not <see langword="null"/>.</para>
        /// </remarks>
		/// <seealso cref="Value"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public ValueList ValueList
		{
			get
			{
				if ( this.internalValueList == null )
				{
					BindableValueList _bindableValueList = new BindableValueList();
					_bindableValueList.BindingContextControl = this;
                    _bindableValueList.InitializeDataItem += new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );

					this.internalValueList = _bindableValueList;

					IValueList list = this.internalValueList;
					list.Activate( this.OptionSetEditor );
					this.internalValueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
                    this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.internalValueList;
			}
            set
            {
                // We don't want users explicitly setting the internal value list when the
                // control is bound to a data source.
                //
                if ( this.IsBound )					
                    throw new InvalidOperationException( Infragistics.Shared.SR.GetString( "LE_UltraOptionSet_ValueList_NotWhenBound" ) );

                if ( this.internalValueList == value )
                    return;

				if ( null != this.internalValueList )
				{
					this.internalValueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );
                    this.internalValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    // Unhook from the event.
                    //
                    if ( this.internalValueList is BindableValueList )
                        ( (BindableValueList)this.internalValueList ).InitializeDataItem -= new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );
				}

                if ( null != value )
                {
                    this.internalValueList = value;

                    IValueList list = this.internalValueList;
                    list.Activate( this.OptionSetEditor );
                    this.internalValueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
                    this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    // Hook into the event.
                    //
                    if ( this.internalValueList is BindableValueList )
                        ( (BindableValueList)this.internalValueList ).InitializeDataItem += new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );
                }
                else
                {
					this.internalValueList = value;
                }

				// Clear out the checked index in case the items got cleared out.
				// 
				this.CheckedItem = null;

				this.ControlUIElement.DirtyChildElements( true );
				
				this.NotifyPropChange( PropertyID.ValueList );
            }
		}
	
		#endregion //ValueList	

		#region ItemAppearance

		/// <summary>
		/// Accesses the Appearance of the items.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_ItemAppearance")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ItemAppearance
		{
			get
			{
				return this.ValueList.Appearance;
			}

			set
			{
				if ( this.ItemAppearance == value )
					return;

				if ( value != this.ValueList.Appearance )
					this.ValueList.Appearance = value;

				this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}
	
		#endregion //ItemAppearance

		#region Appearance
        /// <summary>
        /// Provides access to the properties for the control's appearance.
        /// </summary>
        [LocalizedCategoryAttribute("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescriptionAttribute("LD_UltraOptionSet_P_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                if (null == this.appearanceHolder)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.appearanceHolder.Appearance;
            }

            set
            {
                if ( null == this.appearanceHolder || 
                    !this.appearanceHolder.HasAppearance ||
                    value != this.appearanceHolder.Appearance)
                {
                    if ( null == this.appearanceHolder )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;								
                    }

                    this.appearanceHolder.Appearance = value;

					this.SyncBackColor();

					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
                }
            }
        }

        /// <summary>
        /// Indicates whether an appearance has been created for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool HasAppearance
        {
            get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
        }
        #endregion // Appearance

			#region BorderStyle

		/// <summary>
		/// Returns or sets the border style
		/// </summary>
		/// <remarks>
		/// <p class="body">The BorderStyle property specifies the border style of the control's UIElement. All of the UIElementBorderStyle values are available as options to the user.</p>
		/// </remarks>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
		{
			get{ return this.borderStyle; }

			set
			{
				if (value != this.borderStyle)
				{
					if ( ! Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;
					
					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}
		#endregion //BorderStyle	
	
			#region IsInputKey

		/// <summary>
		/// Gets a value indicating whether the specified key is a regular input key that the control should process or a special key that allows the parent form to process.
		/// </summary>
		/// <param name="keyData">One of the <see cref="Keys"/> values.</param>
		/// <returns>True if the character should be sent directly to the control and not preprocessed; otherwise, false.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
            // The arrow keys are needed to move between the items, so the
            // editor decides which keys are input keys.
			//
			return this.OptionSetEditor.IsInputKey( keyData );
		}

		#endregion IsInputKey

		#region UseMnemonics

		/// <summary>
		/// Returns or sets a boolean value indicating whether this editor should respond to mnemonics.
		/// </summary>
		/// <remarks>
		/// <p class="body">The UseMnemonics property controls whether this editor should respond to mnemonics. If true, the items in the value list are checked to see if the mnemonic refers to one of the value list items.</p>
		/// </remarks>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_UltraOptionSet_P_UseMnemonics")]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if ( this.useMnemonics != value )
				{
					this.useMnemonics = value;

					this.NotifyPropChange( PropertyID.UseMnemonics );

					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UseMnemonics"/> property's value is different than its default value.
		/// </summary>
		/// <seealso cref="ResetUseMnemonics"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeUseMnemonics()
		{
			return this.UseMnemonics != defaultUseMnemonics;
		}

		/// <summary>
		/// Called when the <see cref="UseMnemonics"/> should be reset to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeUseMnemonics"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = defaultUseMnemonics;
		}

		#endregion UseMnemonics 

			#region BackColorInternal
    
		/// <summary>
		/// Returns or sets the background color
		/// </summary>
		/// <remarks>
		/// <p class="body">The BackColorInternal property stores the background color assigned to the control; it is combined with the control's appearance and style to resolve the displayed background color.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue(typeof(Color), "" )]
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
					this.SyncBackColor();
					
				}
			}
		}

			#endregion //BackColorInternal

			#region UIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElement UIElement
		{
			get { return this.ControlUIElement; }
		}

			#endregion // UIElement

			#region DataFilter

		/// <summary>
		/// Returns or sets the data filter used to convert values between the editor and its owner.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		[DefaultValue(null)]
		public IEditorDataFilter DataFilter
		{
			get
			{
				return this.Editor.DataFilter;
			}
			set
			{
				if ( this.DataFilter == value )
					return;

				this.Editor.DataFilter = value;
				this.OptionSetEditor.DataFilter = value;

				this.NotifyPropChange( PropertyID.DataFilter );
			}
		}

			#endregion // DataFilter

        #endregion // Public Properties

        #region Data Binding

		#region DataSource

		/// <summary>
		/// Returns or sets the data source the items are created from.
		/// </summary>
		[AttributeProvider(typeof(IListSource))]
		[LocalizedCategory("LC_Data")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("LD_UltraOptionSet_P_DataSource")]
		public object DataSource
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DataSource;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable();

				if ( this.DataSource == value )
					return;

				// Items added at design time are cleared when a data source is assigned.
				//
				if ( this.DesignMode && null != this.internalValueList && !this.internalValueList.IsBound )
					this.internalValueList.ValueListItems.Clear();

				this.BindableValueList.DataSource = value;

				this.NotifyPropChange( PropertyID.DataSource );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DataSource"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDataSource()
		{
			return this.HasBindableValueList && null != this.DataSource;
		}

		/// <summary>
		/// Called when the <see cref="DataSource"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDataSource()
		{
			if ( this.HasBindableValueList )
				this.DataSource = null;
		}

		#endregion // DataSource

		#region DataMember

		/// <summary>
		/// Returns or sets the member of the data source the items are created from.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("LD_UltraOptionSet_P_DataMember")]
		[LocalizedCategory("LC_Data")]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		public string DataMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DataMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable();

				if ( this.DataMember == value )
					return;

				this.BindableValueList.DataMember = value;

				this.NotifyPropChange( PropertyID.DataMember );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DataMember"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDataMember()
		{
			return this.HasBindableValueList && null != this.DataMember && this.DataMember.Length != 0;
		}

		/// <summary>
		/// Called when the <see cref="DataMember"/> should be reset to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDataMember()
		{
			if ( this.HasBindableValueList )
				this.DataMember = null;
		}

		#endregion // DataMember

		#region DisplayMember

		/// <summary>
		/// Returns or sets the field that supplies the display text of the items.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_DisplayMember")]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Data")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		public string DisplayMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.DisplayMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable();

				string member = null == value ? null : DataBindingUtils.StripMember( value );

				if ( this.DisplayMember == member )
					return;

				this.BindableValueList.DisplayMember = member;

				this.NotifyPropChange( PropertyID.DisplayMember );
			}
		}

		#endregion // DisplayMember

		#region ValueMember

		/// <summary>
		/// Returns or sets the field that supplies the data values of the items.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraOptionSet_P_ValueMember")]
		public string ValueMember
		{
			get
			{
				if ( this.HasBindableValueList )
					return this.BindableValueList.ValueMember;

				return null;
			}
			set
			{
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable();

				string member = null == value ? null : DataBindingUtils.StripMember( value );

				if ( this.ValueMember == member )
					return;

				this.BindableValueList.ValueMember = member;

				this.NotifyPropChange( PropertyID.ValueMember );
			}
		}

		#endregion // ValueMember

		#region SetDataBinding

		/// <summary>
		/// Sets the data source and the data member in one call.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="dataMember">The data member.</param>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}

		#endregion // SetDataBinding

		#region DataBind

		/// <summary>
		/// Reloads the items from the data source.
		/// </summary>
		public void DataBind()
		{
			if ( !this.ShouldSerializeDataSource() )
				throw new InvalidOperationException( Infragistics.Shared.SR.GetString( "LE_UltraOptionSet_M_DataBind_NotBound" ) );

			this.BindableValueList.RefreshDataItems();

			if ( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( true );
				this.UIElement.VerifyChildElements( true );
			}
		}

		#endregion // DataBind

		#region BindableValueList

		private BindableValueList BindableValueList
		{
			get { return this.ValueList as BindableValueList; }
		}

		private bool HasBindableValueList
		{
			get { return this.internalValueList is BindableValueList; }
		}

		private bool IsBound
		{
			get { return this.ShouldSerializeDataSource(); }
		}

		private void VerifyValueListIsBindable()
		{
			if ( !this.HasBindableValueList )
				this.ValueList = null;
		}

		#endregion // BindableValueList

        #endregion // Data Binding

        #region Internal Properties

		#region OwnerInfo		
    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if ( null == this.ownerInfo )
					this.ownerInfo = new Infragistics.Win.UltraWinEditors.UltraOptionSetControlOwnerInfo( this );

				return this.ownerInfo;
			}
		}

		#endregion // OwnerInfo

		#region Editor

		/// <summary>
		/// Returns a reference to the embeddable editor that can be used for interacting with the embeddable editor owner.
		/// </summary>
		/// <seealso cref="IProvidesEmbeddableEditor"/>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase Editor																					
		{
			get
			{
                if ( null == this.providedEditor )
				    this.providedEditor = this.OptionSetEditor.Clone( this.OwnerInfo ) as OptionSetEditor;

				return this.providedEditor;
			}
		}

        #endregion // Editor
        #endregion // Internal Properties		
		#endregion // Properties

		#region Methods

		#region Public Methods

		#region ResolveItemAppearance
		/// <summary>
		/// Resolves the appearance for an item in the option set.
		/// </summary>
		/// <param name="appearance">Reference to the appearance object</param>
		/// <param name="requestedProps">Flags indicating properties to resolve</param>
		public void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// resolve the appearance for the item if the appearance has not been set
			//
			if (this.ValueList.HasAppearance)
				this.ValueList.Appearance.MergeData(ref appearance, ref requestedProps);

			// resolve the control appearance
			//
			if (this.HasAppearance)
			{
				AppearancePropFlags styleRequest = requestedProps & 
					(AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColorDisabled2);

				requestedProps &= ~(AppearancePropFlags.BackGradientStyle);

				this.Appearance.MergeData( ref appearance, ref requestedProps);

				requestedProps |= styleRequest;
			}

			// set the defaults
			//
			if ( (AppearancePropFlags.BackColor & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~(AppearancePropFlags.BackColor);
			}
			if ( (AppearancePropFlags.BackColorDisabled & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~(AppearancePropFlags.BackColorDisabled);
			}
			if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~(AppearancePropFlags.ForeColor);
			}
			if ( (AppearancePropFlags.ForeColorDisabled & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~(AppearancePropFlags.ForeColorDisabled);
			}
			if ( (AppearancePropFlags.BorderColor & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
			{
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps &= ~(AppearancePropFlags.BorderColor);
			}
			if ( (AppearancePropFlags.TextHAlign & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~(AppearancePropFlags.TextHAlign);
			}
			if ( (AppearancePropFlags.TextVAlign & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~(AppearancePropFlags.TextVAlign);
			}
			if ( (AppearancePropFlags.ImageHAlign & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~(AppearancePropFlags.ImageHAlign);
			}
			if ( (AppearancePropFlags.ImageVAlign & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~(AppearancePropFlags.ImageVAlign);
			}
		}
		#endregion //ResolveItemAppearance

        #region ResolveAppearance
		/// <summary>
		/// Resolves the appearance of the control.
		/// </summary>
		/// <param name="appearance">Reference to the appearance object</param>
		/// <param name="requestedProps">Flags indicating properties to resolve</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			// The role is incorporated into the resolution order.
			//
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
			
			UIRole controlRole = StyleUtils.GetMainRole( this );

			if (order.UseStyleBefore && null != controlRole)
				controlRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			
			if ( this.HasAppearance && order.UseControlInfo)
				this.Appearance.MergeData( ref appearance, ref requestedProps);

			if (order.UseStyleAfter && null != controlRole)
				controlRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ( (AppearancePropFlags.BackColorDisabled & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~(AppearancePropFlags.BackColorDisabled);
			}
			if ( (AppearancePropFlags.ForeColorDisabled & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~(AppearancePropFlags.ForeColorDisabled);
			}
		}
		#endregion //ResolveAppearance

		#region ShouldSerializeAppearance
		/// <summary>
		/// Returns true if any properties of the appearance row need to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		#endregion //ShouldSerializeAppearance

		#region ResetAppearance
		/// <summary>
		/// Called when the appearance is reset.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}
		#endregion //ResetAppearance

		#region ShouldSerializeItemAppearance
		/// <summary>
		/// Returns true if any properties of the appearance need to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeItemAppearance()
		{
			return this.ValueList.HasAppearance && this.ValueList.Appearance.ShouldSerialize();
		}
		#endregion //ShouldSerializeItemAppearance

		#region ResetItemAppearance
		/// <summary>
		/// Called when the appearance is reset.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAppearance()
		{
			if ( this.ValueList.HasAppearance )
			{
				this.ValueList.ResetAppearance();
				this.NotifyPropChange( PropertyID.ItemAppearance );
				this.Invalidate();
			}
		}
		#endregion //ResetItemAppearance

		#region OnLeaveEditor		
	
		/// <summary>
		/// Called when the editor associated is leaving its edit state.
		/// </summary>
		/// <param name="editor"></param>
        /// <seealso cref="OptionSetEditor"/>
        /// <seealso cref="EmbeddableEditorBase.IsInEditMode"/>
        /// <seealso cref="EmbeddableEditorBase.ExitEditMode"/>
        public void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			if ( this.OptionSetEditor.IsInEditMode )
			{
				this.OptionSetEditor.ExitEditMode( false, true );
				
				this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion //OnLeaveEditor	

        #region GetItemText

		/// <summary>
		/// Returns list item text given a value.
		/// </summary>
		/// <param name="item">An item in the value list.</param>
		/// <returns>List item text or an empty string if a match is not found</returns>
		public string GetItemText(object item)
		{
			return this.ValueList.GetItemText(item);
		}

		#endregion //GetItemText

		#endregion //Public Methods			

		#region Protected Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			PropChangeInfo propChange = propChangeInfo.FindTrigger(null);

			if ( propChange.PropId.Equals(ValueListPropIds.DataValue) )
			{
				ValueListItem item = propChange.Source as ValueListItem;

				if ( null != item && this.CheckedItem == item )
				{
					this.CheckedItem = null;
				}
			}

			if ( this.Created )
			{
				PropertyID propId = PropertyID.Appearance;

				if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
					this.ControlUIElement.DirtyChildElements();

				if ( propChangeInfo.Source == this.ValueList )
				{
					propId = PropertyID.ValueList;
					this.ControlUIElement.DirtyChildElements();
				}

				this.NotifyPropChange( propId, propChangeInfo );
			}
		}
		#endregion //OnSubObjectPropChanged

		#endregion //Protected Methods

		#endregion // Methods

        #region Accessibility

		#region OnEditorAccessibleEventOccurred
		
		/// <summary>
		/// Called when an event is raised on behalf of the editor.
		/// </summary>
		/// <param name="eventId">The <see cref="System.Windows.Forms.AccessibleEvents">AccessibleEvents</see> id of the event.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			if ( !this.IsHandleCreated )
				return;

			switch ( eventId )
			{
				case AccessibleEvents.Selection:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );					
					break;
				case AccessibleEvents.Reorder:
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
				case AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );
					break;
				case AccessibleEvents.Focus:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexFocusedItem );
					break;
			}
		}
		#endregion // OnEditorAccessibleEventOccurred

		#region AccessibleIndexCheckedItem

		private int AccessibleIndexCheckedItem
		{
			get
			{
				if ( null == this.CheckedItem )
				{
					return 0;
				}
				else if ( false == this.Focused )
				{
					return 1;
				}

				return 2;
			}
		}

		#endregion // AccessibleIndexCheckedItem

		#region AccessibleIndexFocusedItem

		private int AccessibleIndexFocusedItem
		{
			get
			{
				return 1;
			}
		}

		#endregion // AccessibleIndexFocusedItem

		#region UltraOptionSetControlAccessibleObject Class

		/// <summary>
		/// The accessibility object used by <see cref="UltraOptionSet"/>
		/// </summary>
		protected class UltraOptionSetControlAccessibleObject : Control.ControlAccessibleObject
		{
			private AccessibleObject editor;

			/// <summary>
			/// Initializes a new instance of the UltraOptionSetControlAccessibleObject
			/// </summary>
			/// <param name="ownerControl">The <see cref="UltraOptionSet"/> associated with this instance.</param>
			public UltraOptionSetControlAccessibleObject(UltraOptionSet ownerControl) : base( ownerControl )
			{
			}

			/// <summary>
			///Gets the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if (this.Owner.AccessibleRole != AccessibleRole.Default)
						return this.Owner.AccessibleRole;

					return AccessibleRole.List;
				}
			}

			/// <summary>
			/// Gets the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based accessible child index. </param>
			/// <returns>The <b>AccessibleObject</b> corresponding to the index.</returns>
            /// <seealso cref="OptionSetEditor"/>
			public override AccessibleObject GetChild(int index)
			{
				if (index == 0)
				{
					if (this.editor == null)
						this.editor = ((UltraOptionSet)this.Owner).OptionSetEditor.CreateAccessibilityInstance( this, ((UltraOptionSet)this.Owner).OwnerInfo, ((UltraOptionSet)this.Owner) );

					return editor;
				}

				index--;

				if (index == 0 && this.Owner.Focused)
					return GetFocused();
				index--;

				if ( 0 == index && null != ( (UltraOptionSet)this.Owner ).CheckedItem )
					return GetSelected();

				index--;

				return base.GetChild(index);
			}

			/// <summary>
			/// Returns the count of AccessibleObjects which belong to this instance
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				int count = 1;

				if (this.Owner.Focused)
					count++;

				if ( null != ( (UltraOptionSet)this.Owner ).CheckedItem )
					count++;

				return count;
			}

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			/// <value>The value of an accessible object. </value>
			public override string Value
			{
				get
				{
					if (this.GetChildCount() > 0)
						return this.GetChild(0).Value;

					return base.Value;
				}
				set
				{
					if (this.GetChildCount() > 0)
						this.GetChild(0).Value = value;

					base.Value = value;
				}
			}

			/// <summary>
			/// Gets the child object that currently has focus.
			/// </summary>
			/// <returns>An <b>AccessibleObject</b> that represents the child object that currently has focus, this object itself, or null if no object has focus.</returns>
			public override AccessibleObject GetFocused()
			{
				return GetChild(0).GetFocused();
			}

			/// <summary>
			/// Gets the currently selected child.
			/// </summary>
			/// <returns>An <b>AccessibleObject</b> that represents the current selection, this object itself, or null if there is no current selection.</returns>
			public override AccessibleObject GetSelected()
			{
				return GetChild(0).GetSelected();
			}
		}
	
		#endregion UltraOptionSetControlAccessibleObject Class

        #endregion // Accessibility

		#region GlyphStyle

		/// <summary>
		/// Specifies the style of the glyph
		/// </summary>
		[Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraOptionSet_P_GlyphStyle")]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GlyphStyle GlyphStyle
		{
			get { return this.glyphStyle; }
			set
			{
				if (this.glyphStyle == value)
					return;

				this.glyphStyle = value;

				// clear the caches
				StyleUtils.DirtyCachedPropertyVals(this);

				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange(PropertyID.GlyphStyle);

				switch (this.glyphStyle)
				{
					case GlyphStyle.Default:
						this.ResetGlyphInfo();
						break;
					case GlyphStyle.Standard:
						this.GlyphInfo = UIElementDrawParams.StandardRadioButtonGlyphInfo;
						break;
					case GlyphStyle.Office2007:
						this.GlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
						break;
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GlyphStyle"/> property's value has been changed from the default.
		/// </summary>
		protected bool ShouldSerializeGlyphStyle()
		{
			return this.glyphStyle != GlyphStyle.Default;
		}

		/// <summary>
		/// Called when the <see cref="GlyphStyle"/> should be reset to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeGlyphInfo"/>
		/// <seealso cref="GlyphInfo"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphStyle()
		{
			this.GlyphStyle = GlyphStyle.Default;
		}

		/// <summary>
		/// Returns the resolved glyph style.
		/// </summary>
		internal GlyphStyle GlyphStyleResolved
		{
			get
			{
				object value;

				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GlyphStyle, out value) )
					value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.GlyphStyle,
						this.GlyphStyle,
						GlyphStyle.Default, GlyphStyle.Default);

				return (GlyphStyle)value;
			}
		}

		#endregion //GlyphStyle

		#region GlyphInfo

		/// <summary>
		/// Returns or sets the radio button images
		/// </summary>
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public GlyphInfoBase GlyphInfo 
		{
			get { return this.glyphInfo; }
			set 
			{ 
				if (this.glyphInfo == value)
					return;

				this.glyphInfo = value;

				// clear the caches
				StyleUtils.DirtyCachedPropertyVals(this);

				this.ControlUIElement.DirtyChildElements(true);

				// notify for the particular property that changed
				this.NotifyPropChange(PropertyID.GlyphInfo);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GlyphInfo"/> property's value has been changed from the default.
		/// </summary>
		protected bool ShouldSerializeGlyphInfo()
		{
			return this.glyphInfo != null;
		}

		/// <summary>
		/// Called when the <see cref="GlyphInfo"/> should be reset to its default value.
		/// </summary>
		/// <seealso cref="ShouldSerializeGlyphInfo"/>
		/// <seealso cref="GlyphInfo"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGlyphInfo()
		{
			this.GlyphInfo = null;
		}

		/// <summary>
		/// Returns the resolved glyph info.
		/// </summary>
		internal GlyphInfoBase GlyphInfoResolved
		{
			get
			{
				object value;

				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.RadioButtonGlyphInfo, out value) )
					value = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.RadioButtonGlyphInfo,
						this.GlyphInfo,
						null, 
						null);

				if (value == null)
				{
					switch (this.GlyphStyleResolved)
					{
						case GlyphStyle.Office2007:
							value = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
							break;
						case GlyphStyle.Standard:
							value = UIElementDrawParams.StandardRadioButtonGlyphInfo;
							break;
					}
				}

				return (GlyphInfoBase)value;
			}
		}

		#endregion //GlyphInfo
	}
}
