using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Base class for controls that display formatted text and links.
	/// </summary>
	[UltraLicense("UltraFormattedTextEditorBase")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultEvent("LinkClicked")]
    [DefaultProperty( "Value" )]	
	[DefaultBindingProperty("Value")]
	public abstract class UltraFormattedTextEditorBase : EditorButtonControlBase,
		IProvidesEmbeddableEditor, IFormattedTextEditorDesignInfoBase, IUltraLicensedComponent
	{
		#region Constants and Member Vars
		
		// Design-Time About Widget
		//
		/// <summary>
		/// Shows the current version of the assembly.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Allows for an About box to be represented in the property grid as an item you can drop down to reveal an 
		/// entry field containing the current version of the assembly containing this custom editor type.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraFormattedTextEditorBase_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		[ParenthesizePropertyName(true)]
		public object About {get{ return null; } }

		/// <summary>
		/// Reference to the license
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;

		/// <summary>
		/// Implementation of ILicensedComponent.License
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License { get { return this.license; } }
		
		private FormattedLinkEditor internalEditor = null;
        private FormattedLinkEditor externalEditor = null;
		private FormattedTextEditorControlUIElementBase element = null;
		
		private Size padding = Size.Empty;

		private bool autoSize = false;
		
		private bool wrapText = true;

		private EventManager eventManager = null;
		
		private Size lastNonAutoSize_Size = Size.Empty;

		private EmbeddableEditorOwnerBase editorOwnerInfo = null;
        private AppearancesManager appearanceManager = null;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook	 scrollbarLook	= null;

		private object dataValue = null;
		private object cachedDataValue = null;
		private ParsedFormattedTextValue cachedParsedDataValue = null;
		
		#endregion Constants and Member Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFormattedTextEditorBase"/> class.
		/// </summary>
		public UltraFormattedTextEditorBase() 
		{
			try
			{
				// Obtain a reference to the license.
				this.license = LicenseManager.Validate(typeof(UltraFormattedTextEditorBase), this) as Infragistics.Shared.UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
				// Just squash the exception for now.
			}
			
			this.Initialize();
		}

		#endregion Constructor
		
		#region Events
        /// <summary>
        /// Occurs when a link within the control is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraFormattedLinkLabel_E_LinkClicked")]
        public event LinkClickedEventHandler LinkClicked
        {
			add
			{
				this.Events.AddHandler(EVENT_LINKCLICKED, value);
			}
    		remove
			{
				this.Events.RemoveHandler(EVENT_LINKCLICKED, value);
			}
		}

		private static readonly object EVENT_LINKCLICKED = new object ();
		private static readonly object EVENT_PARSEERROR = new object();
		private static readonly object EVENT_VALUECHANGED = new object();
		
		/// <summary>
		/// Event that occurs if there is a problem converting the Value to a FormattedText or if there is an exception setting the Value.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ParseError")]
		public event Infragistics.Win.FormattedLinkLabel.ParseErrorEventHandler ParseError 
		{ 
			add { this.Events.AddHandler(EVENT_PARSEERROR, value); }
			remove { this.Events.RemoveHandler(EVENT_PARSEERROR, value); }
		}

		/// <summary>
		/// Event that occurs when the Value changes.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ValueChanged")]
		public event System.EventHandler ValueChanged 
		{ 
			add { this.Events.AddHandler(EVENT_VALUECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_VALUECHANGED, value); }
		}
		#endregion Events
		
		#region Style overrides

		#region BackColor

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		// Hide this property which otherwise would now do nothing, but seem like it did.
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]      
		[Browsable(false)]
		public override System.Drawing.Color BackColor { get { return base.BackColor;} set {base.BackColor = value; } }
		#endregion BackColor
		#region ForeColor

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		// Hide this property which otherwise would now do nothing, but seem like it did.
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]        
		[Browsable(false)]
		public override System.Drawing.Color ForeColor { get { return base.ForeColor;} set {base.ForeColor = value; } }
		#endregion ForeColor
		#region BackgroundImage

		/// <summary>
		/// Gets or sets the background image of the control.
		/// </summary>
		// Hide this property which otherwise would now do nothing, but seem like it did.
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]      
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage 
		{ 
			get { return base.BackgroundImage;} 
			set {base.BackgroundImage = value; } 
		}
		#endregion BackgroundImage
		#region Cursor
		/// <summary>
		/// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		// Hide this property which otherwise would now do nothing, but seem like it did.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]    
        [Browsable(false)]
		public override System.Windows.Forms.Cursor Cursor
		{ 
			get { return base.Cursor;} 
			set {base.Cursor = value; } 
		}
		#endregion Cursor
		#region Font
		/// <summary>
		/// Gets or sets the font of the text displayed by the control.
		/// </summary>
		// Hide this property which otherwise would now do nothing, but seem like it did.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
        [Browsable(false)]
		public override System.Drawing.Font Font 
		{ 
			get { return base.Font;} 
			set {base.Font = value; } 
		}
		#endregion Font
		

		#endregion Style overrides

		#region EditorOwner properties

		/// <summary>
		/// Allows derived controls to hook into the EditorOwnerInfo generation process.
		/// </summary>
		/// <returns></returns>
		protected abstract EmbeddableEditorOwnerBase CreateEditorOwner();

		/// <summary>
		/// EditorOwnerInfo implementation
		/// </summary>
		/// <value></value>
		protected override EmbeddableEditorOwnerBase EditorOwner { get { return this.EditorOwnerInfo; } }

		/// <summary>
		/// EditorOwnerContext implementation
		/// </summary>
		internal object EditorOwnerContext { get { return this; } }
		
		#endregion EditorOwner properties
		
		#region Editor Properties

		/// <summary>
		/// Gets a reference to the internal editor.
		/// </summary>
        internal FormattedLinkEditor Editor
		{
			get
			{
				if (null == this.internalEditor)
				{
                    this.internalEditor = new FormattedLinkEditor(this is UltraFormattedTextEditor);

					// Hook up to events
					//
					this.internalEditor.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(Editor_LinkClicked);
					this.internalEditor.ParseError += new Infragistics.Win.FormattedLinkLabel.ParseErrorEventHandler(Editor_ParseError);
					this.internalEditor.ValueChanged += new System.EventHandler(Editor_ValueChanged);
					this.internalEditor.EditStateChanged += new EditStateChangedEventHandler(Editor_EditStateChanged);
					this.internalEditor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(Editor_BeforeExitEditMode);
					
					this.OnEditorCreated(this.internalEditor, true);
				}
				return this.internalEditor;
			}
		}

		/// <summary>
		/// Gets a reference to the external editor.
		/// </summary>
        internal FormattedLinkEditor ExternalLinkEditor
		{
			get
			{
				if (null == this.externalEditor)
				{
					this.externalEditor = this.InternalEditor.Clone(this.EditorOwnerInfo) as FormattedLinkEditor;

					// Hook up to events
					//
					this.externalEditor.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(Editor_LinkClicked);
					this.externalEditor.ParseError += new Infragistics.Win.FormattedLinkLabel.ParseErrorEventHandler(Editor_ParseError);
										
					this.OnEditorCreated(this.externalEditor, false);
				}
				return this.externalEditor;
			}
		}

		/// <summary>
		/// Returns the internal editor instance. This editor is always created if it
		/// doesn't already exist and can be used to manipulate the editor state.
		/// Use this instance if you want to control the editor's state and settings.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor { get { return this.Editor; } }

		/// <summary>
		/// Indicates whether the control owns an internal editor (not necessarily
		/// created but it will be when it's referenced). Returns true only if the 
		/// internal editor allocated for performing edits.
		/// </summary>
		protected override bool HasInternalEditor { get { return null != this.internalEditor; } }

		/// <summary>
		/// Returns the external editor used for rendering the UI. The first time this
		/// property is referenced an external editor is lazy created. Use this instance
		/// to draw the editor by setting the rendering parameters of the editor.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor { get { return this.ExternalLinkEditor; } }

		/// <summary>
		/// Indicates whether the control owns an internal editor (not necessarily
		/// created but it will be when it's referenced).
		/// </summary>
		protected override bool HasExternalEditor { get { return null != this.externalEditor; } }
		#endregion Editor Properties

		#region Overrides

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.internalEditor != null)
				{
					if (this.Editor.IsInEditMode)
					{
						this.Editor.ExitEditMode(true, true);
					}
					
					this.internalEditor.LinkClicked -= new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(Editor_LinkClicked);
					this.internalEditor.ParseError -= new Infragistics.Win.FormattedLinkLabel.ParseErrorEventHandler(Editor_ParseError);
					this.internalEditor.ValueChanged -= new System.EventHandler(Editor_ValueChanged);
					this.internalEditor.EditStateChanged -= new EditStateChangedEventHandler(Editor_EditStateChanged);
					this.internalEditor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(Editor_BeforeExitEditMode);

					this.internalEditor = null;
				}
                
                if ( this.appearanceManager != null )
                    this.appearanceManager.Dispose();

                this.appearanceManager = null;

                if(this.element != null )
				{
					this.element.Dispose();
					this.element = null;
				}

				if (this.externalEditor != null)
				{
					this.externalEditor.LinkClicked -= new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(Editor_LinkClicked);
					this.externalEditor.ParseError  -= new Infragistics.Win.FormattedLinkLabel.ParseErrorEventHandler(Editor_ParseError);
					this.externalEditor.Dispose();
					this.externalEditor = null;
				}

                // Dispose the scrollbar look if there.
				//
				if (this.scrollbarLook != null)
				{
					this.scrollbarLook.Dispose();
                    ((SubObjectBase)this.scrollbarLook).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.scrollbarLook = null;
				}
				
				// Release references to the license instance.
				//
				if (this.license != null)
				{
					this.license.Dispose();
					this.license = null;
				}
			}
			
			base.Dispose ( disposing );
		}
		#endregion // Dispose

		#region OnKeyDown
		/// <summary>
		/// Raises the KeyDown event
		/// </summary>
		/// <param name="e">A KeyEventArgs object containing the event arguments.</param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			if (this.Editor.IsInEditMode && this.Editor.IsInputKey(e.KeyData))
			{
				// Check the IsInputKey to prevent duplicate events when the control is
				// in edit mode and the editor processed the keypress. KeyPreview test
				// is removed because it's handled in the base Control.OnKeyDown method.
				//
				this.EditorOwnerInfo.RaiseKeyDown(e);
			}
		}
		#endregion OnKeyDown

		#region OnKeyUp
		/// <summary>
		/// Raises the KeyUp event
		/// </summary>
		/// <param name="e">A KeyEventArgs object that provides data for the event.</param>
		protected override void OnKeyUp(KeyEventArgs e) 
		{
			base.OnKeyUp( e );

			if ( e.Handled )
				return;

			if (this.Editor.IsInEditMode && this.Editor.IsInputKey(e.KeyData))
			{
				// Check the IsInputKey to prevent duplicate events when the control is
				// in edit mode and the editor processed the keypress. KeyPreview test
				// is removed because it's handled in the base Control.OnKeyUp method.
				//
				this.EditorOwnerInfo.RaiseKeyUp(e);
			}
		}
		#endregion OnKeyUp

		#region OnKeyPress
		/// <summary>
		/// Raises the KeyPress event
		/// </summary>
		/// <param name="e">A KeyPressEventArgs object that provides data for the event.</param>
		protected override void OnKeyPress(KeyPressEventArgs e) 
		{		
			base.OnKeyPress( e );
			
			if ( e.Handled )
				return;

			if (this.Editor.IsInEditMode)
			{
				// Invoke the KeyPress event only during edit mode since the edit key IsChar keys
				// will return true since we need to handle the character ourselves as this is
				// desired behavior.
				//
				this.EditorOwnerInfo.RaiseKeyPress( e );
			}
		}
		#endregion OnKeyPress

		#region IsInputChar
		/// <summary>
		/// Determines whether a character is an input character that the embeddable
		/// <see cref="EmbeddableEditorBase"/> recognizes.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>true if the character should be sent to the embeddable editor; otherwise, false.</returns>
		protected override bool IsInputChar( char charCode ) 
		{
			// Should return false if alt is pressed. Otherwise, we can preprocess the Alt-P
			// keys and more.
			//
			if ( ( ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return this.Editor.IsInEditMode;
		}
        #endregion // IsInputChar

        #region IsInputKey
        /// <summary>
		/// Determines whether a character is an input key that the embeddable
		/// <see cref="EmbeddableEditorBase"/> recognizes.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>true if the character should be sent directly to the embeddable editor; otherwise, false.</returns>
		protected override bool IsInputKey( Keys keyData ) 
		{
			return this.Editor.IsInEditMode && this.Editor.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region OnPropertyChanged
		/// <summary>
		/// Called by ISubObject instances (subclasses of <see cref="SubObjectBase"/> to notify that
		/// one of their properties has changed.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Win.PropertyChangedEventArgs"/> object that describes the change.</param>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e ) 
		{
			if ( e.ChangeInfo.PropId is Infragistics.Win.UltraWinEditors.PropertyID )
			{
				Infragistics.Win.UltraWinEditors.PropertyID prop = (Infragistics.Win.UltraWinEditors.PropertyID)e.ChangeInfo.PropId;

				switch ( prop )
				{
					case UltraWinEditors.PropertyID.ButtonsRight:
					{
						StyleUtils.DirtyCachedPropertyVals( this );
						break;
					}
				}
			}
			else if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				UltraControlPropIds prop = (UltraControlPropIds)e.ChangeInfo.PropId;

				switch ( prop )
				{
					case UltraControlPropIds.Font:
					{
						// The Editor stores all of it's information in the Editor's ValueProvider
						// object which means that the widths of the various pieces of text are
						// now invalid and the info needs to be recalculated. This is because
						// it caches the length of the prefix, etc.
						//
						this.SetIdealSizeHelper();
						break;
					}
				}
			}
			else if ( e.ChangeInfo.PropId is PropertyIds )
			{
				PropertyIds prop = (PropertyIds)e.ChangeInfo.PropId;
				
				switch ( prop )
				{
					case PropertyIds.BorderStyle:
					case PropertyIds.TreatValueAs:
					case PropertyIds.Value:
					case PropertyIds.ShowTitleToolTips:
					case PropertyIds.UnderlineLinks:
					case PropertyIds.WrapText:
					case PropertyIds.ReadOnly:
					case PropertyIds.TextSmoothingMode:
					case PropertyIds.ScrollBarDisplayStyle:
					case PropertyIds.HideSelection:
					case PropertyIds.ActiveLinkStyle:
					case PropertyIds.BaseURL:
					case PropertyIds.ScrollBarLook:
					case PropertyIds.ShowFocusRect:
					{
						this.DirtyElement();
						break;
					}
				}
			}
			
			base.OnPropertyChanged( e );
		}
		#endregion OnPropertyChanged

		#region GetPreferredSize
		/// <summary>
		/// Retrieves the size of a rectangular area into which a control can be fitted.
		/// </summary>
		/// <param name="proposedSize">The custom-sized area for a control.</param>
		/// <returns>An ordered pair of type <see cref="Size"/> representing the width and height of a rectangle.</returns>
		public override Size GetPreferredSize( Size proposedSize ) 
		{
			if ( proposedSize == Size.Empty ||
				 ( Int32.MaxValue == proposedSize.Width && Int32.MaxValue == proposedSize.Height ) )
				return this.CalcIdealSize( );

			// Some things may pass in a 0 or 1 width, so set it to infinity as well
			//
			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
				proposedSize.Width = 2000000000;

			if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
				proposedSize.Height = 2000000000;
			
			return this.CalcIdealSize( proposedSize );
		}
		#endregion GetPreferredSize

		#region OnMouseEnter
		/// <summary>
		/// Raises the MouseEnter event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> object that contains the event data.</param>
		protected override void OnMouseEnter(System.EventArgs e) 
		{
			base.OnMouseEnter( e );
			this.Invalidate();
		}
		#endregion OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> object that contains the event data.</param>
		protected override void OnMouseLeave(System.EventArgs e) 
		{
			base.OnMouseLeave( e );
			this.Invalidate();

		}
		#endregion OnMouseLeave

		#endregion Overrides	

		#region Non Public Properties

		#region EditorOwnerInfo
		internal bool HasUIElement { get { return null != this.element; } }

		internal Infragistics.Win.EmbeddableEditorOwnerBase EditorOwnerInfo
		{
			get
			{
				if (null == this.editorOwnerInfo)
					this.editorOwnerInfo = this.CreateEditorOwner();
				
				return this.editorOwnerInfo;
			}
		}
		#endregion EditorOwnerInfo

		#region AppearanceManager
        internal AppearancesManager AppearanceManager
		{
			get
			{
				if ( this.appearanceManager == null )
				{
					this.appearanceManager = new AppearancesManager( 
                        this.Appearances, 
                        ( int ) AppearanceIndex.LastItem + 1,
                        AppearancePropIds );

                    this.appearanceManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceManager;
			}
		}
		#endregion AppearanceManager	
    
		#region SubObjectPropChangeHandler
		/// <summary>
		/// Handles the SubObjectPropChanged event generated by an appearance object.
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

		#region ImageTransparentColorResolved
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object valueAsObj;
				if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out valueAsObj ) == false )
				{
					valueAsObj = StyleUtils.CachePropertyValue( this,
						StyleUtils.CachedProperty.ImageTransparentColor,
						this.ImageTransparentColor,
						Color.Transparent,
						Color.Transparent);
				}
				
				return ( Color ) valueAsObj;
			}
		}
		#endregion ImageTransparentColorResolved

		#region BorderStyleResolved
		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object valueAsObj;
				if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out valueAsObj ) == false )
				{
					UIElementBorderStyle defaultBorderStyle = 
                        this is UltraFormattedLinkLabel
                        ? UIElementBorderStyle.None 
                        : UIElementBorderStyle.Inset;

                    valueAsObj = StyleUtils.CacheBorderStylePropertyValue( this,
                        StyleUtils.CachedProperty.BorderStyle,
                        StyleUtils.GetMainRole( this ),
                        this.BorderStyle,
                        defaultBorderStyle );
				}
				
				return ( UIElementBorderStyle ) valueAsObj;
			}
		}
		#endregion BorderStyleResolved

		#region DefaultScrollBarDisplayStyle
		internal virtual UltraWinScrollBar.ScrollBarDisplayStyle DefaultScrollBarDisplayStyle
		{
			get { return UltraWinScrollBar.ScrollBarDisplayStyle.Automatic; }
		}
		#endregion DefaultScrollBarDisplayStyle

		#region HasScrollbarLook

		internal bool HasScrollbarLook
		{
			get			{ return null != this.scrollbarLook;	}
		}

		#endregion HasScrollbarLook

		#region IsReadOnly
		internal virtual bool IsReadOnly { get { return false; } }
		#endregion IsReadOnly

		#endregion Non Public Properties

		#region Non Public Methods

		#region Initialize
		internal virtual void Initialize()
		{
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			if ( this is UltraFormattedLinkLabel )
                this.SetStyle( ControlStyles.Selectable, false );
            else
                this.SetStyle( ControlStyles.Selectable, true );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );	

			this.ResetScrollBarDisplayStyle();
		}

		#endregion Initialize
		
		#region SyncBackColor
		private void SyncBackColor()
		{
			Color newBackColor = Color.Empty;
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			this.ResolveAppearance( ref appData, ref flags, false );
			newBackColor = appData.BackColor;

			// Sync to the Control's BackColor.
			//
			this.BackColor = newBackColor;
		}
		#endregion SyncBackColor

		#region OnSubObjectPropChanged
		
		internal void OnSubObjectPropChanged( PropChangeInfo info )
		{
			if ( info.FindSource( typeof( Infragistics.Win.AppearanceBase ) ) != null
				 || info.FindSource( typeof( Infragistics.Win.AppearanceHolder ) ) != null
				 || info.Source == this.appearanceManager )
			{
				this.SetIdealSizeHelper();
				this.SyncBackColor();
			}

			this.DirtyElement();
			
			if ( info.Source == this.appearanceManager )
			{
				// Notify the property change of the particular property that the appearance
				// holder represents.
				// 
				this.NotifyPropChange( info.PropId, info.Trigger );		
				return;
			}
			else if ( info.Source == this.scrollbarLook )
			{
				NotifyPropChange( PropertyIds.ScrollBarLook, info );
				return;
			}

			this.NotifyPropChange( info.PropId, info );
		}

		#endregion OnSubObjectPropChanged	
			
		#region DirtyElement
		internal void DirtyElement( )
		{
			this.DirtyElement( false );
		}

		internal void DirtyElement( bool dirtyCachedParsedVal )
		{
			if ( dirtyCachedParsedVal )
				this.cachedParsedDataValue = null;

			if ( this.HasUIElement )
				this.ControlUIElement.DirtyChildElements();
		}
		#endregion DirtyElement

		#region Editor Event Handlers
		#region Editor_ValueChanged
		private void Editor_ValueChanged( object sender, System.EventArgs e )
		{
			if ( this.Editor.IsInEditMode )
			{
				// Don't bother firing these events unless we are in edit mode since we don't
				// want to fire them when we set the property ourselves which sets the editor's
				// Value property which would fire the ValueChanged event but we're in non
				// edit mode which means that we need to manually fire the events.
				//
				this.FireEvent(EventIds.ValueChanged, e);
				RaseTextChangedEvent(e);
			}
		}
		#endregion Editor_ValueChanged

		#region Editor_ParseError
		private void Editor_ParseError( object sender, ParseErrorEventArgs e )
		{
			this.FireEvent(EventIds.ParseError, e);
		}
		#endregion Editor_ParseError

		#region Editor_LinkClicked
		private void Editor_LinkClicked( object sender, LinkClickedEventArgs e )
		{
			this.FireEvent(EventIds.LinkClicked, e);
		}
		#endregion Editor_LinkClicked

		#region Editor_EditStateChanged
		private void Editor_EditStateChanged( object sender, EditStateChangedEventArgs e )
		{
			this.FireEvent(EventIds.EditStateChanged, e);
		}
		#endregion Editor_EditStateChanged

		#region Editor_BeforeExitEditMode
		private void Editor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			if ( e.ApplyChanges && this.Editor.IsInEditMode )
			{
				this.dataValue = this.Editor.Value;
			}
		}
		#endregion Editor_BeforeExitEditMode
		#endregion Editor Event Handlers
		
		#region RaseTextChangedEvent
		internal void RaseTextChangedEvent(EventArgs e)
		{
			this.OnTextChanged( e );
		}
		#endregion RaseTextChangedEvent

		#region FireEvent

		internal void FireEvent(EventIds eventId, EventArgs e)
		{
			// only in the case where (1) client code is listening for the event and (2) the 
			// event isn't in the EventManager.SkippedEvents list, will the following block
			// of code be executed. otherwise, we just return early
			//
			if(!this.EventManager.CanFireEvent(eventId))
				return;

			this.EventManager.IncrementInProgress(eventId);
			try
			{
				this.FireControlSpecificEvent(eventId, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(eventId);
			}
		}
		#endregion FireEvent

		#region FireControlSpecificEvent
		internal virtual void FireControlSpecificEvent(EventIds eventId, EventArgs e)
		{
			switch(eventId)
			{
				case EventIds.LinkClicked:
				{
					this.OnLinkClicked((LinkClickedEventArgs)e);
					break;
				}
				case EventIds.ParseError:
				{
					this.OnParseError((ParseErrorEventArgs)e);
					break;
				}
				case EventIds.ValueChanged:
				{
					this.OnValueChanged(e);
					break;
				}
			}
		}
		#endregion FireControlSpecificEvent	
		
		#region GetCachedParsedValue
		internal ParsedFormattedTextValue GetCachedParsedValue()
		{
			if ( this.cachedParsedDataValue != null && 
				  object.ReferenceEquals(this.cachedDataValue, this.dataValue) )
				return this.cachedParsedDataValue;

			this.cachedParsedDataValue = this.Editor.ParseValue( this.dataValue, this.EditorOwnerInfo, this.EditorOwnerContext );
			this.cachedDataValue = this.dataValue;

			return this.cachedParsedDataValue;
		}
		#endregion GetCachedParsedValue

		#region SetIdealSizeHelper
		internal void SetIdealSizeHelper()
		{
			if ( this.AutoSize )
			{
				this.AutoSize_SetSizeHelper( this.CalcIdealSize() );
			}
		}
		#endregion SetIdealSizeHelper

		#region AutoSize_SetSizeHelper
		private void AutoSize_SetSizeHelper( Size size )
		{
			// Don't change the auto sized base on the control's width for the formatted
			// link label - it's supposed to stretch.
			//
			if ( !( this is UltraFormattedLinkLabel ) )
				size.Width = this.Size.Width;

			this.Size = size;
		}
		#endregion AutoSize_SetSizeHelper
		
		#region ResolveDefaultColors
		internal virtual void ResolveDefaultColors( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}
		#endregion ResolveDefaultColors	
		#endregion Non Public Methods

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance used to control the color, image and fonts of text regions.
		/// </summary>
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase Appearance 
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.Appearance ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.Appearance, value); }
		}

		internal bool HasAppearance 
		{
			get { return this.AppearanceManager.HasAppearance( (int) AppearanceIndex.Appearance ); }
		}

		#endregion Appearance
       
		#region ActiveLinks

		#region ActiveLinkAppearance

		/// <summary>
		/// Returns or sets the Appearance used use to render an active link.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_ActiveLinkAppearance") ]
		public AppearanceBase ActiveLinkAppearance 
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.ActiveLinkAppearance ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.ActiveLinkAppearance, value ); }
		}

		#endregion ActiveLinkAppearance

		#region HotTrackLinkAppearance

		/// <summary>
		/// Returns or sets the Appearance used use to render a hot tracked link.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_HotTrackLinkAppearance") ]
		public AppearanceBase HotTrackLinkAppearance 
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.HotTrackLinkAppearance ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.HotTrackLinkAppearance, value ); }
		}
		#endregion HotTrackLinkAppearance

		#region LinkAppearance

		/// <summary>
		/// Returns or sets the Appearance used use to render an unactivated link.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_LinkAppearance") ]
		public AppearanceBase LinkAppearance 
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.LinkAppearance ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.LinkAppearance, value ); }
		}

		#endregion LinkAppearance

		#region VisitedLinkAppearance

		/// <summary>
		/// Returns or sets the Appearance used use to render a link that has been activated.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_VisitedLinkAppearance") ]
		public AppearanceBase VisitedLinkAppearance 
		{
			get { return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.VisitedLinkAppearance ); }
			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.VisitedLinkAppearance, value ); }
		}

		#endregion VisitedLinkAppearance
		#endregion ActiveLinks

		#region AutoSize

		/// <summary>
		/// Returns or sets a value determine if the control will change its size to fit
		/// the size and contents of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_AutoSize") ]
		[ LocalizedCategory("LC_Behavior") ]
        [ Browsable( true ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [ RefreshProperties( RefreshProperties.Repaint ) ]
		public override bool AutoSize 
		{
			get { return this.autoSize; }
			set 
			{ 
				if ( value != this.autoSize )
				{
					if ( value )
						this.lastNonAutoSize_Size = this.Size;					

					// Call the base member before setting the AutoSize to true.
					// This would avoid spurious problem with controls in the PropertyGrid.
					//
					base.AutoSize = value;

					this.autoSize = value;

					if ( this.autoSize )
					{
						this.SetIdealSizeHelper();						
					}
					else
					{
						if ( !this.lastNonAutoSize_Size.IsEmpty )
						{
							this.AutoSize_SetSizeHelper( this.lastNonAutoSize_Size );
							this.lastNonAutoSize_Size = Size.Empty;
						}
					}
					this.NotifyPropChange( PropertyIds.AutoSize );
					this.OnAutoSizeChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAutoSize( )
		{
			return this.autoSize;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public bool ResetAutoSize( )											
		{
			return this.AutoSize = false;
		}

		#endregion AutoSize
		
		#region WrapText
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWrapText( )
		{
			return !this.wrapText;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public bool ResetWrapText( )											
		{			
			return this.WrapText = true;
		}
		#endregion WrapText
		#region BorderStyle

		/// <summary>
		/// Determines how the control's border is rendered
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the Getdefaultborderstyle()/Setdefaultborderstyle() methods to change the default value for all 
		/// controls on the Form.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementBorderStyle BorderStyle 
		{
			get { return this.borderStyle;}
			set 
			{
				if ( value == this.borderStyle )
					return;

				if ( false == Enum.IsDefined( typeof(UIElementBorderStyle), value) )
					throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof(UIElementBorderStyle) );

				this.borderStyle = value;

				StyleUtils.DirtyCachedPropertyVals( this );

				this.SetIdealSizeHelper();

				this.DirtyElement();

				this.NotifyPropChange( PropertyIds.BorderStyle );
			}
		}				
		#endregion BorderStyle

		#region Padding

		/// <summary>
		/// Determines the amount of pixels between the border of the text area and the text.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_Padding") ]
		public Size Padding 
		{
			get
			{
				return this.padding;
			}
			set
			{
				// to prevent unnecessary renderings & notifications,
				// only proceed with processing, if there actually is a change.
				//
				if ( value != this.padding	)
				{
					if ( value.Width < 0 || value.Height < 0 )
						throw new ArgumentOutOfRangeException( "Padding", value, "Padding can not be less than zero." );
					
					this.padding = value;					
					
					StyleUtils.DirtyCachedPropertyVals( this );

					// make sure the element gets drawn again, so that the 
					// new padding value can take effect. also, make sure
					// the parent panel gets repositioned, if needed.
					//
					this.DirtyElement();
					this.SetIdealSizeHelper();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}
		#endregion Padding

		#region TextSmoothingMode

		/// <summary>
		/// Indicates whether we should try to smooth the edges of the text.
		/// </summary>
		[ LocalizedDescription("LD_UltraFormattedTextEditorBase_P_TextSmoothingMode") ]
		[ LocalizedCategory("LC_Appearance")]
		public TextSmoothingMode TextSmoothingMode
		{
			get
			{
				return this.Editor.TextSmoothingMode;
			}

			set
			{
				if ( this.TextSmoothingMode != value )
				{
					this.Editor.TextSmoothingMode = value;
					if ( null!= this.externalEditor )
						this.externalEditor.TextSmoothingMode = value;

					this.DirtyElement();
					this.SetIdealSizeHelper();

					this.NotifyPropChange( PropertyIds.TextSmoothingMode );
				}
			}
		}
		#endregion TextSmoothingMode
		
		#region Misc Properties

		#region EventManager

		/// <summary>
		/// Returns or sets the EventManager
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EventManager EventManager
		{
			get
			{
				if(null == this.eventManager)
					this.eventManager = new EventManager(this);

				return this.eventManager;
			}
		}

		#endregion EventManager
		#region VisitedLinks

		/// <summary>
		/// Returns a collection of strings each indicating an href that has been
		/// navigated to in any editor that has VisitedLinksManager shared.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public static VisitedLinksCollection VisitedLinks
		{
			get { return FormattedLinkEditor.VisitedLinks; }
		}
		#endregion VisitedLinks
        
		#region VisitedLinksManager

		/// <summary>
		/// Gets/Sets the <see cref="IVisitedLinksManager"/> for a control instance.
		/// </summary>
		/// <remarks>
		/// It is intentionally not hooked into ControlPropertyCache. If the user
		/// wants to add it there, they can.
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IVisitedLinksManager VisitedLinksManager
		{
			get	{ return this.Editor.VisitedLinksManager; }
			set
			{
				this.Editor.VisitedLinksManager = value;

				if ( this.HasExternalEditor )
					this.externalEditor.VisitedLinksManager = value;
			}
		}
		#endregion VisitedLinksManager

		#region Text

		/// <summary>
		/// Gets or sets the text associated with this control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]       
		[Localizable(false)]
		public override string Text 
		{
			get 
			{ 
				if ( this.Editor.IsInEditMode )
					return this.Editor.GetText( true );

				// this will automatically under-the-hood get
				// the cached parsed value as needed.
				//
				ParsedFormattedTextValue val = this.GetCachedParsedValue();
				return val.GetText( true ); 
			}
			set
			{
				Exception ex;

				// call the value setter - an exception will be thrown if the text is not parsable.
				//
				this.Value = ParsedFormattedTextValue.Parse(value, ParsedFormattedTextValue.ValueType.FormattedText, out ex);

				// If there was a parsed error, then throw the exception.
				//
				if (ex != null)
					throw ex;
			}
		}
		#endregion Text

		#region Value
		/// <summary>
		/// Returns or sets the value/data associated with the control
		/// </summary>
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_Value") ]
		[ LocalizedCategory("LC_Data") ]
		[Localizable(true)]
		[Bindable(true)]
		[TypeConverter(typeof(StringConverter))]
		[Editor( "Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" , typeof(UITypeEditor))]
		public object Value
		{
			get
			{
				if (this.Editor.IsInEditMode)
					return this.Editor.Value;

   				return this.dataValue;
			}
			set
			{
				if ( this.Editor.IsInEditMode )
					this.Editor.Value = value;

				if ( this.dataValue != value )
				{
					this.dataValue = value;

					if ( !this.Editor.IsInEditMode )
					{
						EventArgs ea = EventArgs.Empty;
						this.FireEvent(EventIds.ValueChanged, ea);
						this.RaseTextChangedEvent(ea);

						this.DirtyElement( true );
					}

					this.SetIdealSizeHelper();
				}
			}
		}

		#endregion Value

		#region TreatValueAs

		/// <summary>
		/// Returns or sets how the Value will be treated, either as formatted text or a file.
		/// </summary>
		/// <remarks>
		/// Getting this value returns the current setting since it.  Setting this value affects
		/// the editor state even if the control is in edit mode. But since this value must
		/// be parsed ahead of time, if there is an error, it will be ignored and a ParseError event will be generated.
		/// </remarks>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_TreatValueAs") ]
		public TreatValueAs TreatValueAs 
		{
			get { return this.Editor.TreatValueAs; }
			set 
			{
				if ( value != this.TreatValueAs )
				{
					this.Editor.TreatValueAs = value;						
					if ( null != this.externalEditor )
						this.externalEditor.TreatValueAs = value;

					this.DirtyElement( true );

					this.SetIdealSizeHelper();
					this.NotifyPropChange( PropertyIds.TreatValueAs );
				}
			}
		}
	
		#endregion TreatValueAs
		#region ShowTitleToolTips

		/// <summary>
		/// Indicates whether title="toolTipText" related to any <see cref="ParsedFormattedTextElement"/> should be automatically shown when the mouse hovers over 
		/// the element.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_ShowTitleToolTips") ]
		public bool ShowTitleToolTips
		{
			get { return Infragistics.Win.DefaultableBoolean.False != this.Editor.ShowTitleToolTips; }
			set 
			{
				if( value != this.ShowTitleToolTips )
				{
					DefaultableBoolean val = value ? DefaultableBoolean.True : DefaultableBoolean.False;
					this.Editor.ShowTitleToolTips = val;

					if( null != externalEditor )
						this.ExternalLinkEditor.ShowTitleToolTips = val;
					this.NotifyPropChange( PropertyIds.ShowTitleToolTips );
				}
			}
		}
	
		#endregion ShowTitleToolTips

		#region UnderlineLinks

		/// <summary>
		/// Determines whether links (<a> tags) should be underlined in normal mode and on active links.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_UnderlineLinks") ]
		public UnderlineLink UnderlineLinks 
		{
			get { return this.Editor.UnderlineLinks; }
			set 
			{
				if ( value != this.UnderlineLinks )
				{
					this.Editor.UnderlineLinks = value;

					if( null != externalEditor )
						this.ExternalLinkEditor.UnderlineLinks = value;
					
					this.DirtyElement();

					this.NotifyPropChange( PropertyIds.UnderlineLinks );
				}
			}
		}
		#endregion UnderlineLinks

		#region WrapText

		/// <summary>
		/// Indicates whether text elements get wrapped.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Widths are determined based on the control width and there is no horizontal scrolling allowed. This will cause
		/// text with no whitespace to not wrap.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraFormattedLinkLabel_P_WrapText") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if ( this.wrapText != value )
				{
					this.wrapText = value;

					this.DirtyElement();

					this.NotifyPropChange( PropertyIds.WrapText );
				}
			}
		}		
		#endregion WrapText

		#region DefaultSize
		/// <summary>
		/// The default size for the control. Used when AutoSize=false. (This is the best we can do for auto-size)
		/// </summary>
		/// <value></value>
		protected override Size DefaultSize
		{
			get { return new Size( 130, 23 ); }
		}
		#endregion DefaultSize

		#region BaseURL

		/// <summary>
		/// Default URL that will be used when a relative URL is encountered in trying to resolve a link to a resource.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BaseURL is typically an absolute URL used to qualify a relative href reference when attempting to determine how to open an 
		/// href reference in a LinkClicked event.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraFormattedTextEditorBase_P_BaseURL")]
		[LocalizedCategory("LC_Behavior")]
		public string BaseURL
		{
			get { return this.Editor.BaseURL; }
			set
			{
				if (this.BaseURL != value)
				{
					this.Editor.BaseURL = value;

					if ( null != externalEditor )
						this.externalEditor.BaseURL = value;
					
					// make sure the behaviors are affected.
					//
					this.NotifyPropChange( PropertyIds.BaseURL );
				}
			}
		}
		#endregion // BaseURL

		#region ScrollBarDisplayStyle
		/// <summary>
		/// Determines when scroll bars are displayed
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If scroll bars are displayed, the <see cref="WrapText"/> property will automatically get set to true so that
		/// elements don't get clipped.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraFormattedTextEditorBase_P_ScrollBarDisplayStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		public UltraWinScrollBar.ScrollBarDisplayStyle ScrollBarDisplayStyle
		{
			get { return this.Editor.ScrollBarDisplayStyle; }
			set
			{
				if ( this.ScrollBarDisplayStyle != value )
				{
					Infragistics.Win.Misc.Utilities.VerifyIsValidEnum(typeof(UltraWinScrollBar.ScrollBarDisplayStyle), (int)value );

					this.Editor.ScrollBarDisplayStyle = value;

					if ( null != externalEditor )
						this.externalEditor.ScrollBarDisplayStyle = value;


					this.NotifyPropChange( PropertyIds.ScrollBarDisplayStyle );				
				}
			}
		}
		#endregion //ScrollBarDisplayStyle

		#region ScrollBarLook

		/// <summary>
		/// Object that determines how the ScrollBars look.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can set appearance properties on this object to determine how the scrollbars look.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_ScrollBarLook_P_ScrollBarLook") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollbarLook )
				{
					this.scrollbarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook( this.Appearances ); 

					((SubObjectBase)this.scrollbarLook).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
    
				return this.scrollbarLook;
			}
			set
			{
				if ( this.scrollbarLook == value )
					return;
				
				if ( null != this.scrollbarLook )
					((SubObjectBase)this.scrollbarLook).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollbarLook = value;

				if ( null != this.scrollbarLook )
				{
					((SubObjectBase)this.scrollbarLook).SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollbarLook.InitializeAppearances( this.Appearances );
				}

				this.NotifyPropChange( PropertyIds.ScrollBarLook, null );
			}
		}
		#endregion ScrollBarLook

		#endregion	Misc Properties

		#endregion Public Properties

		#region Public Methods

		#region CalcIdealSize
	
		/// <summary>
		/// Calculates the ideal size to display the contents of the Text.
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">This method calls the <see cref="CalcIdealSize( Size proposedSize )"/>
		/// passing in <see cref="System.Drawing.Size.Empty"/> as a proposal size. The <see cref="MaximumSize"/>
		/// property is used to set the width. If you want to specify what the width,
		/// use the <see cref="CalcIdealSize( Size proposedSize )"/> which takes a
		/// proposal size for you to specify the width.</p>
		/// </remarks>
		public Size CalcIdealSize()
		{
			return this.CalcIdealSize( new Size( this.MaximumSize.Width, 0 ) );
		}
		#endregion CalcIdealSize

		#region CalcIdealSize( Size proposedSize )
		/// <summary>
		/// Calculates the size if the control width to the contents.
		/// </summary>
		/// <param name="proposedSize">Size proposal</param>
		/// <returns></returns>
		public Size CalcIdealSize( Size proposedSize )
		{
			return this.Editor.GetSize( this.EditorOwnerInfo, this.EditorOwnerContext, false, true, true, proposedSize.Width ); 
		}
		#endregion CalcIdealSize

        #region ResolveCustomAreaAppearance
		/// <summary>
		/// Called when a custom area uiElement needs the Appearance resolved. The customArea value is treated
		/// as case-sensitive, so a null reference will result in a false result and the value can not have
		/// leading or trailing white-space.
		/// </summary>
		/// <param name="appData">Reference to the <see cref="Infragistics.Win.AppearanceData"/> to be updated</param>
		/// <param name="flags">Reference to the <see cref="AppearancePropFlags"/> indicating which properties still need to be resolved</param>
		/// <param name="customArea">String identifying the custom area ("Link", "ActiveLink", "HotTrackedLink" or "VisitedLink").</param>
		public bool ResolveCustomAreaAppearance( ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags flags, string customArea )
		{
            AppearancesManager appManager = this.AppearanceManager;

			switch (customArea)
            {
                case "Link":
                    appManager.ResolveAppearance( (int)AppearanceIndex.LinkAppearance, ref appData, ref flags);
                    return true;
                case "ActiveLink":
                    appManager.ResolveAppearance( (int)AppearanceIndex.ActiveLinkAppearance, ref appData, ref flags);
                    return true;
                case "HotTrackedLink":
                    appManager.ResolveAppearance( (int)AppearanceIndex.HotTrackLinkAppearance, ref appData, ref flags);
                    return true;
                case "VisitedLink":
                    appManager.ResolveAppearance( (int)AppearanceIndex.VisitedLinkAppearance, ref appData, ref flags);
                    return true;
            }

			return false;
		}
		#endregion ResolveCustomAreaAppearance

		#region ResolveAppearance
		/// <summary>
		/// Resolves the appearance
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{			
			this.ResolveAppearance(ref appData, ref requestedProps, true);
		}

		/// <summary>
		///  Resolves the appearance
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="resolveDefaults"></param>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder( this );
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole( this );

			if ( this.IsReadOnly )
			{
				if ( ro.UseStyleBefore || ro.UseStyleAfter )
					role.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.ReadOnly );
			}

			if ( ro.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( ro.UseControlInfo )
                this.AppearanceManager.ResolveAppearance( (int)AppearanceIndex.Appearance, ref appData, ref requestedProps );

			if ( ro.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( requestedProps == 0 )
				return;

			if ( !resolveDefaults )
				return;

			this.ResolveDefaultColors( ref appData, ref requestedProps );
		}

		#endregion // ResolveAppearance
       
		#region Reset Methods
        
		#region ResetBorderStyle
		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBorderStyle()										
		{
			this.borderStyle = UIElementBorderStyle.Default;
		}
		#endregion ResetBorderStyle

		#region ResetPadding
		/// <summary>
		/// Resets the Padding property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPadding()											
		{
			this.Padding = Size.Empty;
		}
		#endregion ResetPadding
    
		#region ResetTextSmoothingMode
		/// <summary>
		/// Resets the TextSmoothingMode property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTextSmoothingMode()											
		{
			this.TextSmoothingMode = TextSmoothingMode.Default;
		}
		#endregion ResetTextSmoothingMode

		#region ResetAppearance
		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()											
		{
			if ( null != this.appearanceManager )
                this.appearanceManager.ResetAppearance( (int) AppearanceIndex.Appearance );
		}
		#endregion ResetAppearance

		#region ResetShowTitleToolTips
		/// <summary>
		/// Resets ShowTitleToolTips to default which is true.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowTitleToolTips()											
		{
			this.ShowTitleToolTips = true;
		}
		#endregion ResetShowTitleToolTips
		
		#region ResetUnderlineLinks
		/// <summary>
		/// Resets the UnderlineLinks property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUnderlineLinks()											
		{
			this.UnderlineLinks = UnderlineLink.Default;
		}
		#endregion ResetUnderlineLinks

		#region ResetTreatValueAs
		/// <summary>
		/// Resets the TreatValueAs property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTreatValueAs()											
		{
			this.TreatValueAs = TreatValueAs.Auto;
		}
		#endregion ResetTreatValueAs

		#region ResetActiveLinkAppearance
		/// <summary>
		/// Resets the ActiveLinkAppearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveLinkAppearance()											
		{
            if ( null != this.appearanceManager )
                this.appearanceManager.ResetAppearance( (int) AppearanceIndex.ActiveLinkAppearance );
		}
		#endregion ResetActiveLinkAppearance

		#region ResetHotTrackLinkAppearance
		/// <summary>
		/// Resets the HotTrackLinkAppearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackLinkAppearance()											
		{
            if ( null != this.appearanceManager )
                this.appearanceManager.ResetAppearance( (int) AppearanceIndex.HotTrackLinkAppearance );
		}
		#endregion ResetHotTrackLinkAppearance
        
		#region ResetLinkAppearance
		/// <summary>
		/// Resets the LinkAppearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLinkAppearance()											
		{
            if ( null != this.appearanceManager )
                this.appearanceManager.ResetAppearance( (int) AppearanceIndex.LinkAppearance);
		}
		#endregion ResetLinkAppearance
        
		#region ResetVisitedLinkAppearance
		/// <summary>
		/// Resets the VisitedLinkAppearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetVisitedLinkAppearance()											
		{
            if ( null != this.appearanceManager )
                this.appearanceManager.ResetAppearance( (int) AppearanceIndex.VisitedLinkAppearance);
        }
		#endregion ResetVisitedLinkAppearance

		#region ResetBaseURL
		/// <summary>
		/// Resets the BaseURL property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBaseURL()											
		{
            this.BaseURL = null; 
		}
		#endregion ResetBaseURL		

		#endregion	//Reset Methods

 		#region PerformAction

        /// <summary>
        /// Performs the specified action.
        /// </summary>
        /// <param name="actionCode">Action to perform.</param>
        /// <param name="shift">True to extend selection.</param>
        /// <param name="control">True to extend selection.</param>
        /// <returns>True if the action was performed. False if the action could not be executed or the action
        /// is not supported.</returns>
        public virtual bool PerformAction(FormattedLinkEditorAction actionCode, bool shift, bool control)
		{
            return Editor.PerformAction(actionCode, shift, control);
		}
		#endregion //PerformAction
	
		#region ShouldSerializeXXXXX/ResetXXXXX
		#region ShouldSerializeScrollBarDisplayStyle
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollBarDisplayStyle( )
		{
			return this.DefaultScrollBarDisplayStyle != this.ScrollBarDisplayStyle;
		}
		#endregion ShouldSerializeScrollBarDisplayStyle

		#region ResetScrollBarDisplayStyle
		/// <summary>
		/// Resets the ScrollBarDisplayStyle property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollBarDisplayStyle()											
		{
			this.ScrollBarDisplayStyle = this.DefaultScrollBarDisplayStyle;
		}
		#endregion ResetScrollBarDisplayStyle

		#region ResetScrollBarLook
		/// <summary>
		/// Resets the ScrollBarLook property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollBarLook()											
		{
			if ( null != this.scrollbarLook )
				this.scrollbarLook.Reset();			
		}
		#endregion ResetScrollBarLook
		#endregion ShouldSerializeXXXXX/ResetXXXXX

		#endregion Public Methods
		
		#region Protected Methods
		
		#region OnParseError
		/// <summary>
		/// Called when <see cref="Editor_ParseError"/> event is fired, raising the ParseError event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnParseError( ParseErrorEventArgs e )
		{
			ParseErrorEventHandler eDelegate = ( ParseErrorEventHandler ) this.Events[EVENT_PARSEERROR];

			if (eDelegate == null)
				return;

			if(!this.EventManager.CanFireEvent(EventIds.ParseError))
				return;

			this.EventManager.IncrementInProgress(EventIds.ParseError);
			try
			{
				eDelegate( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(EventIds.ParseError);
			}
		}
		#endregion OnParseError
        
		#region OnValueChanged
		/// <summary>
		/// Called when <see cref="Editor_ValueChanged"/> event is fired and
		/// the control is in edit mode. Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler eDelegate = ( EventHandler ) this.Events[EVENT_VALUECHANGED];

			if (eDelegate == null)
				return;

			if(!this.EventManager.CanFireEvent(EventIds.ValueChanged))
				return;

			this.EventManager.IncrementInProgress(EventIds.ValueChanged);
			try
			{
				eDelegate( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(EventIds.ValueChanged);
			}
		}
		#endregion OnValueChanged

		#region OnLinkClicked
		/// <summary>
		/// Called when the <see cref="Editor_LinkClicked"/> event is fired and the
		/// control is in edit mode. Raises the <see cref="LinkClicked"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnLinkClicked( LinkClickedEventArgs e )
		{
            LinkClickedEventHandler eDelegate = (LinkClickedEventHandler)this.Events[EVENT_LINKCLICKED];

			if (eDelegate == null)
				return;

			if(!this.EventManager.CanFireEvent(EventIds.LinkClicked))
				return;

			this.EventManager.IncrementInProgress(EventIds.LinkClicked);
			try
			{
				eDelegate( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(EventIds.LinkClicked);
			}
		}
		#endregion OnLinkClicked

		#region CreateComponentRole
		/// <summary>
		/// Creates the component role used to resolve application styling.
		/// </summary>
		/// <returns>A new component role for the control.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraFormattedLinkLabel );
		}
		#endregion CreateComponentRole

		#region OnCreateControl
		/// <summary>
		/// Raises the CreateControl event and syncs the back color.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.SyncBackColor();
		}
		#endregion OnCreateControl
		#endregion Protected Methods	

		#region OnAppStyleChanged
		internal void OnAppStyleChanged()
		{
			if ( !this.Disposing && !this.IsDisposed )
			{
				this.SyncBackColor();
				this.DirtyElement();
				this.SetIdealSizeHelper();
			}
		}
		#endregion OnAppStyleChanged

		#region Private/Internal Properties		
	
		#region ControlUIElement
		/// <summary>
		/// Returns the root UIElement associated with the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (null == this.element)
				{
					this.element = this.CreateControlUIElement();
					this.element.Rect = this.Bounds;
				}

				return this.element;
			}
		}

		#region CreateControlUIElement
		internal abstract FormattedTextEditorControlUIElementBase CreateControlUIElement( );
		#endregion CreateControlUIElement

		#endregion ControlUIElement
		#endregion Private Methods

		#region Interface implementations

		#region IProvidesEmbeddableEditor.Editor
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.ExternalLinkEditor; }
		}
		#endregion IProvidesEmbeddableEditor.Editor

		#region IFormattedTextEditorDesignInfoBase.GetTextBaseLine
		DefaultableInteger IFormattedTextEditorDesignInfoBase.GetTextBaseLine()
		{
			FormattedLinkEmbeddableUIElement embeddableElement = (FormattedLinkEmbeddableUIElement)this.ControlUIElement.GetDescendant( typeof( FormattedLinkEmbeddableUIElement ) );
			int baseLine = null != embeddableElement ? this.Editor.GetTextBaseLine( embeddableElement ) : -1;

			return new DefaultableInteger( baseLine > 0 ? baseLine : this.Height );
		}
		#endregion IFormattedTextEditorDesignInfoBase.GetTextBaseLine

		#endregion Interface implementations
		
		#region ResetXXX/ShouldResetXXX

		#region ShouldSerializeBorderStyle
		protected bool ShouldSerializeBorderStyle()
		{
			return (UIElementBorderStyle.Default != this.borderStyle);
		}
		#endregion ShouldSerializeBorderStyle

		#region ShouldSerializePadding
		protected bool ShouldSerializePadding()
		{
			return Size.Empty != this.padding;
		}
		#endregion ShouldSerializePadding

		#region ShouldSerializeAppearance
		protected bool ShouldSerializeAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.Appearance );
		}
		#endregion ShouldSerializeAppearance
		
		#region ShouldSerializeShowTitleToolTips
		protected bool ShouldSerializeShowTitleToolTips()
		{
			return !this.ShowTitleToolTips;
		}
		#endregion ShouldSerializeShowTitleToolTips
		
		#region ShouldSerializeUnderlineLinks
		protected bool ShouldSerializeUnderlineLinks()
		{
			return UnderlineLink.Default != this.UnderlineLinks;
		}
		#endregion ShouldSerializeUnderlineLinks
		
		#region ShouldSerializeTreatValueAs
		protected bool ShouldSerializeTreatValueAs()
		{
			return TreatValueAs.Auto != this.TreatValueAs;
		}
		#endregion ShouldSerializeTreatValueAs

		#region ShouldSerializeTextSmoothingMode
		protected bool ShouldSerializeTextSmoothingMode()
		{
			return TextSmoothingMode.Default != this.TextSmoothingMode;
		}
		#endregion ShouldSerializeTextSmoothingMode

		#region ShouldSerializeActiveLinkAppearance
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeActiveLinkAppearance( )
		{
			return ( null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int) AppearanceIndex.ActiveLinkAppearance ) );
		}

		#endregion ShouldSerializeActiveLinkAppearance

        #region ShouldSerializeHotTrackLinkAppearance
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackLinkAppearance( )
		{
            return ( null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int) AppearanceIndex.HotTrackLinkAppearance ) );
        }
		#endregion ShouldSerializeHotTrackLinkAppearance	
	
		#region ShouldSerializeLinkAppearance
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeLinkAppearance( )
		{
            return ( null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int) AppearanceIndex.LinkAppearance ) );
		}
		#endregion ShouldSerializeLinkAppearance

		#region ShouldSerializeVisitedLinkAppearance
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeVisitedLinkAppearance( )
		{
            return ( null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int) AppearanceIndex.VisitedLinkAppearance ) );
        }
		#endregion ShouldSerializeVisitedLinkAppearance

		#region ShouldSerializeBaseURL
		/// <summary>
		/// Indicates whether the contents of the property should be serialized at deisgn-time.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBaseURL( )
		{
			return this.BaseURL != null && this.BaseURL.Length > 0;
		}
		#endregion ShouldSerializeBaseURL

		#region ShouldSerializeScrollBarLook
		protected bool ShouldSerializeScrollBarLook()
		{
            return null != this.scrollbarLook && scrollbarLook.ShouldSerialize();
		}
		#endregion ShouldSerializeScrollBarLook

		#endregion ResetXXXX/ShouldResetXXXXX
		
		#region AppearancePropIdsEnum
		enum AppearanceIndex { Appearance	= 0, 
                               ActiveLinkAppearance,
                               HotTrackLinkAppearance,
                               LinkAppearance,
                               VisitedLinkAppearance,
                               LastItem = VisitedLinkAppearance,
		};
		#endregion AppearancePropIdsEnum

        private static readonly PropertyIds[] AppearancePropIds = new PropertyIds[] { 
            PropertyIds.Appearance, 
            PropertyIds.ActiveLinkAppearance,
            PropertyIds.HotTrackLinkAppearance,
            PropertyIds.LinkAppearance,
            PropertyIds.VisitedLinkAppearance
                                                                                    };
	
		#region AppearancesManager Inner Class
		internal class AppearancesManager : SubObjectBase
		{
            #region Member Vars

            private AppearanceHolder[] appearanceHolders;
            private PropertyIds[] appearancePropIds;
            private AppearancesCollection appearanceColl;
            private int maxAppearanceCount = -1;

            private System.Collections.ArrayList deserializedAppearances;

            #endregion Member Vars

            #region Constructor

			internal AppearancesManager(AppearancesCollection appearanceColl, int maxAppearanceCount, PropertyIds[] appearancePropIds)
			{
                this.Initialize(appearanceColl, maxAppearanceCount, appearancePropIds);
			}

            #endregion Constructor

            #region Initialize
            private void Initialize(AppearancesCollection appearanceColl, int maxAppearanceCount, PropertyIds[] appearancePropIds)
			{
				this.appearanceColl = appearanceColl;
				this.maxAppearanceCount = maxAppearanceCount;
                this.appearancePropIds = appearancePropIds;

 				if (null != this.appearanceHolders  && 
                    this.maxAppearanceCount != this.appearanceHolders.Length)
                {
                    AppearanceHolder[] oldAppearanceHolders = this.appearanceHolders;
					this.appearanceHolders = new AppearanceHolder[this.maxAppearanceCount];

					int numToCopy = Math.Min(oldAppearanceHolders.Length, this.appearanceHolders.Length );
					
					for (int i = 0; i < numToCopy; i++ )
						this.appearanceHolders[i] = oldAppearanceHolders[i];
				}
			}

            #endregion //Initialize

			#region AppearanceHolders

			private AppearanceHolder[] AppearanceHolders
			{
				get
				{
					if (this.appearanceHolders == null)
						this.appearanceHolders = new AppearanceHolder[this.maxAppearanceCount];
					
					return this.appearanceHolders;
				}
			}
			#endregion AppearanceHolders

			#region Appearances
			private AppearancesCollection Appearances
			{
				get
				{
					return this.appearanceColl;
				}
			}
			#endregion Appearances

			#region GetAppearance

			internal AppearanceBase GetAppearance(int index)
			{
				if (null == this.AppearanceHolders[index])
				{
					this.AppearanceHolders[index] = new AppearanceHolder();
					this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.AppearanceHolders[index].Collection = this.Appearances;	

				return this.AppearanceHolders[index].Appearance;
			}
			#endregion GetAppearance

			#region SetAppearance

			/// <summary>
			/// sets the appearance associated with the corresponding border style.
			/// </summary>
			/// <param name="index"></param>
			/// <param name="appearance"></param>
			internal void SetAppearance(int index, AppearanceBase appearance)
			{
				// lazy-instantiate the appearance holder
				//
				if (null == this.AppearanceHolders[index])
				{
					this.AppearanceHolders[index] = new AppearanceHolder();
					this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// set the value of the appearance.
				//
				if ((appearance != null && !this.AppearanceHolders[index].HasAppearance)
					|| appearance != this.AppearanceHolders[index].Appearance)
				{
					this.AppearanceHolders[index].Collection = this.Appearances;	
					this.AppearanceHolders[index].Appearance = appearance;

					NotifyPropChange( this.appearancePropIds[index], null );
				}
			}
			#endregion SetAppearance

			#region ShouldSerializeAppearance
			/// <summary>
			/// indicates whether the appearance holder needs to serialized
			/// </summary>
			/// <returns></returns>
			internal bool ShouldSerializeAppearance(int index)
			{
				return HasAppearance(index) && GetAppearance(index).ShouldSerialize();
			}
			#endregion ShouldSerializeAppearance

			#region ResetAppearance
			/// <summary>
			/// resets the appearance associated with the borderstyle.
			/// </summary>
			/// <param name="index"></param>
			internal void ResetAppearance(int index)
			{
				if(HasAppearance(index) && null != this.appearanceHolders[index])
				{
					this.appearanceHolders[index].Reset();

					// notify the appearance poperty change
					//
					NotifyPropChange( this.appearancePropIds[index] );
				}
			}
			#endregion ResetAppearance

			#region HasAppearance
			/// <summary>
			/// indicates whether there is an appearance associate wtih this index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			internal bool HasAppearance(int index)
			{
				if (null != this.appearanceHolders && null != this.appearanceHolders[index] && this.appearanceHolders[index].HasAppearance)
					return true;

				return false;
			}
			#endregion HasAppearance

			#region GetAppearanceIfAllocated
			/// <summary>
			/// returns the appearance without lazy-instantiating it.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			internal AppearanceBase GetAppearanceIfAllocated(int index)
			{
				if ( this.appearanceHolders != null )
				{
					AppearanceHolder ah = this.appearanceHolders[ index ];

					if ( ah != null && ah.HasAppearance )
						return ah.Appearance;					
				}

				return null;
			}
			#endregion GetAppearanceIfAllocated
			
			#region ShouldSerializeAppearances 	
			internal bool ShouldSerializeAppearances()
			{
                for (int i = 0; i < this.maxAppearanceCount; i++)
				{
					if (this.ShouldSerializeAppearance(i))
						return true;
				}
				
				return false;
			}
			#endregion ShouldSerializeAppearances 

			#region ResetAppearances
			internal void ResetAppearances()
			{
                for (int i = 0; i < this.maxAppearanceCount; i++)
				{
					this.ResetAppearance(i);
				}
			}
			#endregion ResetAppearances

			#region Reset
			/// <summary>
			/// Resets the appearances.
			/// </summary>
			public void Reset()
			{
				this.ResetAppearances();	
			}
			#endregion Reset

            #region ShouldSerialize
            /// <summary>
			/// Indicates whether there are appearances that need to be serialized.
			/// </summary>
			/// <returns></returns>
			protected internal bool ShouldSerialize()
			{
				return this.ShouldSerializeAppearances();
			} 
			#endregion ShouldSerialize

			#region ResolveAppearance
			/// <summary>
            /// Resolves the appearance of the element associated with the specified index.
            /// </summary>
            /// <param name="index">Element's appearamce index</param>
            /// <param name="appData">Reference to the <see cref="Infragistics.Win.AppearanceData"/> to be updated</param>
            /// <param name="flags">Reference to the <see cref="AppearancePropFlags"/> indicating which properties still need to be resolved</param>
			internal void ResolveAppearance( int index, ref AppearanceData appData, ref AppearancePropFlags flags)
			{
				AppearanceBase appr = this.GetAppearanceIfAllocated(index);
	
				if (appr != null)
				{
					appr.MergeData(ref appData, ref flags);
				}
			}
			#endregion ResolveAppearance

			#region OnDispose

			protected override void OnDispose()
			{
				if (this.appearanceHolders != null)
				{
					for (int i = 0; i < this.appearanceHolders.Length; i++)	
					{
						if (this.appearanceHolders[i] != null)
						{
							this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
							this.appearanceHolders[i].Reset();
							this.appearanceHolders[i] = null;
						}
					}
				}

				base.OnDispose();
			}
			#endregion OnDispose

			#region OnSubObjectPropChanged
		
			/// <summary>
			/// Handles notifications of changes to the underlying subobject properties.
			/// </summary>
			/// <param name="propChange">The PropChangeInfo containing information about the sub-object property that changed</param>
			protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
			{
				// try to see if the source is one of the appearances. if so, 
				// notify the corresponding propid
				//
				int index = -1;
				for (int i = 0; i < this.AppearanceHolders.Length; i++)
				{
					if (this.HasAppearance(i) && this.GetAppearance(i).Equals(propChange.Source))
					{
						index = i;
						break;
					}
				}

				// notify the property
				if ( index >= 0 && null != this.appearancePropIds )
					this.NotifyPropChange( this.appearancePropIds[index], propChange);
				else
					this.NotifyPropChange (propChange);
			}
			#endregion OnSubObjectPropChanged
		}
		#endregion AppearancesManager Inner Class
	}
}
