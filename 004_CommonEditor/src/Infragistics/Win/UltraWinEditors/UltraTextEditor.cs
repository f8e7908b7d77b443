using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSpellChecker;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraTextEditor Class
	/// <summary>
	/// An UltraWinEditors control for editing text.
	/// </summary>
	/// <remarks>
	/// <p class="body">An UltraTextEditor editor replaces the Windows Forms TextBox edit control. It supports container parenting like <see cref="UltraLabel"/>.</p>
	/// <p class="body">Input Validation Sequence:</p>
	/// <ul>
	/// <li>OnSelecting. This is called when an editor is about to gain focus. As a result of this call, the editor may or may not be activated.</li>
	/// <li>OnSelected. This is called when the editor is selected.</li>
	/// <li>OnDeselecting. This is called when an editor is about to loose focus due to focus change, mouse click, tab or other keyboard input.</li>
	/// <li>OnDeselected. This is called after the editor has lost focus or where the editor cancelled OnDeselecting.</li>
	/// <li>OnDataChanging. This is called when the user is modifying the content of the editor. As a result of this call, the editor may or may not accept the value from the user.</li>
	/// <li>OnDataChanged. This is called when the editor has accepted a changed value from the user.</li>
	/// <li>OnValidating. This is called when the editor is about to accept a value from the user or some other process while the editor is active on the screen. As a result of this call, the editor may or may not accept the value from the user.</li>
	/// <li>OnValidated. This is called when the editor has accepted a value from the user or some other process while the editor is activated on the screen.</li>
	/// </ul>
	/// </remarks>
	[ DefaultProperty("Text"),
	DefaultEvent("ValueChanged"),
	DefaultBindingProperty("Value"),
    // JJD 12/19/01
    // Make sure the designer gets the correct license object on the
    // component it is associated with
    //
    Designer ("Infragistics.Win.UltraWinEditors.UltraTextEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ) ),
	ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraTextEditor.bmp"),
	LicenseProvider(typeof(UltraLicenseProvider)),
    UltraLicense("UltraTextEditor"),
    LocalizedDescription("LD_UltraTextEditor")]
    public class UltraTextEditor : TextEditorControlBase, Infragistics.Win.IProvidesEmbeddableEditor, IUltraLicensedComponent
    {
        private const UIElementBorderStyle	defaultBorderStyle = UIElementBorderStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const bool defaultAcceptsTab = false;
		private const bool defaultAcceptsReturn = false;
        private const bool defaultAutoSize = true;
        private const CharacterCasing defaultCharacterCasing = CharacterCasing.Normal;
		private const bool defaultHideSelection = true;
		// SSP 9/9/02 UWE6
		// Changed defaultMaxLength from 0 to 32767.
		// Description: The MaxLength property has be redefined as Int32.MaxValue.
		//		        'And if set to 0, the text box have a limit of 32767.' is removed from
		//		        the doc.
		//		        --
		//		Reason: In all environments (98,ME,2000,XP) the maximum number of
		//		        characters that the text control can contain is 32767.
		//		--
		private const int  defaultMaxLength = 32767;
		private const bool defaultMultiline = false;
        internal const char defaultPasswordChar = '\0';
		private const bool defaultReadOnly = false;
		private const ScrollBars defaultScrollbars = ScrollBars.None;
		private const bool defaultWordWrap = true;
		private const bool defaultAlwaysInEditMode = false;
		private const bool defaultNullable = false;

		// JJD 12/19/01
		// Made license a member variable since we always addref
		// in the constructor
		//
		private UltraLicense license;


        private EditorWithTextOwner embeddableOwner = null;
		private ScrollBars scrollBars;
		private bool multiline;
		private bool autoSize = true;
        private char passwordChar;
		private bool wordWrap = true;
        private IUltraSpellChecker spellChecker = null;
        private Color transparentColor = Color.Transparent;
        private EditorWithText editor;
        private EditorWithText editorCopy;
        #region Public Properties

        #region UIElement
        /// <summary>
        /// Returns the UIElement (read-only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
        public UltraTextEditorUIElement UIElement
        { 
            get
            {
                return this.ControlUIElement as UltraTextEditorUIElement;
            }
        }
		#endregion UIElement

		#region AcceptsReturn

		/// <summary>
		/// Indicates whether the control is multiline.
		/// </summary>
        // SSP 8/5/05 BR05476
        // Vertical scroll bar should only show up when the value cannot be displayed within
        // the visible client area of the control.
        // 
        protected internal override bool IsMultiline
        {
            get
            {
                return this.Multiline;
            }
        }

		/// <summary>
		/// Determines whether a multiline UltraTextEditor accepts the use of the ENTER key that creates a new line of text, or the ENTER key is associated with the form's default
		/// </summary>
		/// <value>
		/// True when a multiline UltraTextEditor accepts the use of the ENTER key that creates a new line of text, or False when the key is associated with the form's default.
		/// </value>
		/// <remarks>This property has no effect on a single-line UltraTextEditor.</remarks>
		/// <seealso cref="Multiline"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraTextEditor.AcceptsTab"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_AcceptsReturn")]
		public virtual bool AcceptsReturn
		{
			get { return this.ControlEditor.AcceptsReturn; }
			set 
			{
				if ( value != this.ControlEditor.AcceptsReturn )
				{
					this.ControlEditor.AcceptsReturn = value;

					if ( this.HasExternalEditor )
						this.ProvidedEditor.AcceptsReturn = value;

					this.NotifyPropChange( PropertyID.AcceptsReturn );
				}
			}
		}

		/// <summary>
        /// Resets the AcceptsReturn property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetAcceptsReturn()
		{
			this.AcceptsReturn = defaultAcceptsReturn;
		}
		#endregion 	AcceptsReturn

		#region AcceptsTab

		/// <summary>
		/// Indicates whether pressing the TAB key in a multiline UltraTextEditor or an UltraMaskedEdit that has <see cref="UltraMaskedEdit.Multiline"/> set to true, inserts a tab character in the text or moves the focus to the next control
		/// </summary>
		/// <value>
		/// True when pressing the TAB key in a multiline UltraTextEditor or in an UltraMaskedEdit that has <see cref="UltraMaskedEdit.Multiline"/> set to true, inserts a tab character; when False, the user moves the focus to the next control in the tab order by pressing the TAB key.
		/// </value>
		/// <remarks>This property has no effect on a single-line UltraTextEditor or single-line UltraMaskedEdit.</remarks>
		/// <seealso cref="Multiline"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraTextEditor.AcceptsReturn"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_AcceptsTab")]
		public virtual bool AcceptsTab
		{
			get { return this.ControlEditor.AcceptsTab; }
			set 
			{
				if ( value != this.ControlEditor.AcceptsTab )
				{
					this.ControlEditor.AcceptsTab = value;

					if ( this.HasExternalEditor )
						this.ProvidedEditor.AcceptsTab = value;

					this.NotifyPropChange( PropertyID.AcceptsTab );
				}
			}
		}

		/// <summary>
		/// Resets the AcceptsTab property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetAcceptsTab()
		{
			this.AcceptsTab = defaultAcceptsTab;
		}

		/// <summary>
		/// Returns the value of the AcceptsTab property.
		/// </summary>
		internal override bool GetAcceptsTab()
		{
			return this.AcceptsTab;
		}
		#endregion AcceptsTab
        
		#region Multiline

		/// <summary>
		/// Gets or sets a value indicating whether the control allows single-line or multiline editing
		/// </summary>
		/// <value>
		/// True to specify that this instance is a multiline Text Box control; False to specify that this instance contains only one line of text.
		/// </value>
        [Localizable(true)]
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_Multiline")]
		public virtual bool Multiline
		{
			get { return this.multiline; }
			set 
			{
				if ( value != this.multiline )
				{
					this.multiline = value;

                    if (!value && this.autoSize)
                    {
                        this.AutoSizeControl();
                    }

					this.NotifyPropChange( PropertyID.Multiline );

                    if (this.ControlEditor.IsInEditMode)
                    {
                        this.ControlEditor.TextBox.Multiline = value;
                    }
                    else
                    {
                        this.UIElement.DirtyChildElements();
                    }
				}
			}
		}

		/// <summary>
		/// Resets the Multiline property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetMultiline()
		{
			this.Multiline = defaultMultiline;
			this.mainElement.DirtyChildElements();
		}
		#endregion Multiline

		#region PasswordChar

		/// <summary>
		/// Gets or sets the character used to mask characters of a password in a single-line UltraTextEditor
		/// </summary>
		/// <value>
		/// The actual character to display in place of the password character, or '\0' if the text should be displayed normally. The default is '\0'.
		/// </value>
		/// <remarks>
		/// <p class="body">When <b>PasswordChar</b> is set, it masks each character entered into the control with the designated character. For example, to have a password character of asterisk (*) appear in place of the actual character typed, you could use the following code:</p>
		/// <p class="code">ultraTextEditor1.PasswordChar = '*';</p>
		/// </remarks>
        [ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_PasswordChar")]
		public virtual char PasswordChar
		{
			get { return this.passwordChar; }
			set 
			{
				if ( value != this.passwordChar )
				{
					this.passwordChar = value;
					this.NotifyPropChange( PropertyID.PasswordChar );

                    if (this.ControlEditor.IsInEditMode)
                    {
                        this.ControlEditor.TextBox.PasswordChar = value;
                    }
                    else
                    {
                        // SSP 3/15/04 - Essential Release
                        // When the PasswordChar changes, we need to dirty the ui element as we 
                        // do we don't create the editor in non-edit mode which leads to incorrect
                        // autosizing and such.
                        //
                        this.UIElement.DirtyChildElements();
                    }
				}
			}
		}

		/// <summary>
		/// Resets the PasswordChar property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetPasswordChar()
		{
            this.PasswordChar = UltraTextEditor.defaultPasswordChar;

            // SSP 3/15/04 - Essential Release
            // When the PasswordChar changes, we need to dirty the ui element as we 
            // do we don't create the editor in non-edit mode which leads to incorrect
            // autosizing and such.
            //
            this.UIElement.DirtyChildElements();
		}
		#endregion PasswordChar

		#region WordWrap

		/// <summary>
		/// Gets or sets a value indicating whether a multiline UltraTextEditor automatically wraps words to the beginning of the next line when necessary
		/// </summary>
		/// <value>
		/// True to automatically wrap words to the beginning of the next line when necessary; False to enable horizontal scrolling.
		/// </value>
		/// <remarks>
		/// <p class="body">Only a multiline UltraTextEditor wraps words. If the Multiline property is set to false, the control scrolls horizontally instead of wrapping words.</p>
		/// <p class="body">Also, the control wraps words only if the <see cref="Scrollbars"/> property is set to None (default), Horizontal, or Both; if Scrollbars is set to Vertical, the control always displays a vertical scroll bar and the WordWrap property is ignored</p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_WordWrap")]
		public virtual bool WordWrap
		{
			get { return this.wordWrap; }
			set 
			{
				if ( value != this.wordWrap )
				{
					this.wordWrap = value;
					this.NotifyPropChange( PropertyID.WordWrap );
                    if (this.ControlEditor.IsInEditMode)
                    {
                        this.ControlEditor.TextBox.WordWrap = value;
                    }
				}
			}
		}

		/// <summary>
		/// Resets the WordWrap property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetWordWrap()
		{
			this.WordWrap = defaultWordWrap;
			this.mainElement.DirtyChildElements();
		}
		#endregion WordWrap

		#region ScrollBars

		/// <summary>
		/// Gets or sets which scroll bars should appear in a multiline UltraTextEditor control
		/// </summary>
		/// <value>
		/// One of the <see cref="System.Windows.Forms.ScrollBars"/> values
		/// </value>
		/// <remarks>
		/// <p class="body">Only a multiline UltraTextEditor displays scroll bars.</p>
		/// <p class="body">The control does not display scroll bars unless it can benefit from them. For example, depending on the <see cref="WordWrap"/> property, the control can still display a horizontal scroll bar for text that is too wide for the current line and wraps the text if <b>Horizontal</b> scroll bars are enabled. When you set the Scrollbars property to <b>Both</b>, the control always displays horizontal scroll bars regardless of the WordWrap setting.</p>
		/// <p class="body">If the control contains enough text that one or more of the scroll bars are displayed or hidden, it often causes the text to rewrap, spelling to be re-evaluated, or both. For example, if text is wrapped and the addition of a vertical scroll bar causes the wrapping illusion to change, the control can rewrap the text as if no vertical scroll bar were present.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_Scrollbars")]
		public virtual ScrollBars Scrollbars
		{
			get { return this.scrollBars; }
			set 
			{
				if ( value != this.scrollBars )
				{
					this.scrollBars = value;

                    if (this.InternalEditor != null)
                        ((EditorWithText)this.InternalEditor).ScrollBars = this.scrollBars;

					this.NotifyPropChange( PropertyID.Scrollbars );
				}
			}
		}
		/// <summary>
		/// Resets the Scrollbars property to its default value.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetScrollbars()
		{
			this.Scrollbars = defaultScrollbars;
			this.mainElement.DirtyChildElements();
		}
		#endregion Scrollbars

		#region SpellChecker

		/// <summary>
		/// Specifies the SpellChecker to use for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The SpellChecker property determines, on a per control basis, which UltraSpell component to use to perform spell checking. Setting this 
		/// property causes the control to obtain its highlighting and spell checking services from the SpellChecker object it is set to. 
		/// Setting this property to null (&quot;Nothing&quot; in Visual Basic) prevents the control from obtaining's spell checking operations from 
		/// the SpellChecker (see <see cref="Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker"/>).</p>
		/// <p class="body">If the SpellChecker property is not set, the control looks for a UltraSpell component (marked as the default spell checking 
		/// component) on the parent <see cref="Infragistics.Win.UltraWinForm">UltraForm</see>. If there are no <see cref="Infragistics.Win.UltraWinForm">UltraForms</see> 
		/// or the parent form does not have a UltraSpell component, the control looks for a UltraSpell component (marked as the default spell checking component) on the parent <see cref="System.Windows.Forms.Form"/>. 
		/// If there are no UltraSpell components on the form or no forms, then the control does not acquire a spell checker.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTextEditor_P_SpellChecker")]
        [System.ComponentModel.DefaultValue(null)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public virtual IUltraSpellChecker SpellChecker 
		{
			get { return this.spellChecker; }
			set 
			{
				if ( spellChecker != value )
				{
					spellChecker = value;
					
					// execute the following only if the auto sizing didn't already do it.
                    if (this.autoSize && !this.AutoSizeControl() && this.AutoSize)
                    {
                        int height = this.Height;

                        if (null != this.spellChecker)
                            height += 3;
                        else
                            height -= 3;

                        this.SetBounds(this.Left, this.Top, this.Width, height, BoundsSpecified.Height);
                    }

                    if ((this.SpellChecker != null) && (this.ControlEditor != null) && (this.ControlEditor.IsInEditMode))
                        this.spellChecker.OnEnterEditMode(this.ControlEditor);

					this.NotifyPropChange( PropertyID.SpellChecker );
				}
			}
		}

		#endregion SpellChecker

		#region ShouldSerializeXxxx/ResetXxxx methods
		//
        /// <summary>
        /// Indicates whether the value of the AcceptsReturn property should be persisted
        /// </summary>
        /// <returns>True if the AcceptsReturn property is not at its default</returns>
        protected bool ShouldSerializeAcceptsReturn()
        {
            return this.AcceptsReturn;
        }

        /// <summary>
        /// Indicates whether the value of the AcceptsTab property should be persisted
        /// </summary>
        /// <returns>True if the AcceptsTab property is not at its default</returns>
		protected bool ShouldSerializeAcceptsTab()
		{
			return this.AcceptsTab;
		}

        /// <summary>
        /// Indicates whether the value of the Multiline property should be persisted
        /// </summary>
        /// <returns>True if the Multiline property is not at its default</returns>
        protected bool ShouldSerializeMultiline()
        {
            return this.Multiline;
        }

        /// <summary>
        /// Indicates whether the value of the PasswordChar property should be persisted
        /// </summary>
        /// <returns>True if the PasswordChar property is not at its default</returns>
        protected bool ShouldSerializePasswordChar()
        {
            return ( this.PasswordChar != UltraTextEditor.defaultPasswordChar);
        }

        /// <summary>
        /// Indicates whether the value of the Scrollbars property should be persisted
        /// </summary>
        /// <returns>True if the Scrollbars property is not at its default</returns>
        protected bool ShouldSerializeScrollbars()
        {
            return ( this.scrollBars != ScrollBars.None );
        }

        /// <summary>
        /// Indicates whether the value of the WordWrap property should be persisted
        /// </summary>
        /// <returns>True if the WordWrap property is not at its default</returns>
        protected bool ShouldSerializeWordWrap()
        {
            return ( this.WordWrap != true );
        }
        #endregion ShouldSerializeXxxx/ResetXxxx methods

        internal void SynchronizeEditorProperties()
        {
            if (this.editor == null || this.editorCopy == null)
                return;

            this.editorCopy.AcceptsReturn = this.editor.AcceptsReturn;
            this.editorCopy.AcceptsTab = this.editor.AcceptsTab;
            this.editorCopy.ScrollBars = this.editor.ScrollBars;
        }

        internal EditorWithTextUIElement EditorWithTextElement
        {
            get
            {
                return this.mainElement.GetDescendant(typeof(EditorWithTextUIElement)) as EditorWithTextUIElement;
            }
        }

		
		#endregion Public Properties

		#region Private/Internal Properties

        #region ControlUIElement

        /// <summary>
        /// Protected property overrides base class return a ControlUIElement object
        /// </summary>
        /// <value><b>ControlUIElement </b>Object, <see cref="Infragistics.Win.ControlUIElementBase"/></value>
        /// <seealso cref="UIElement" />
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                return (UltraTextEditorUIElement)this.mainElement;
            }
        }
        #endregion ControlUIElement

		#endregion Private/Internal Properties

		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		#region IUltraLicensedComponent
		/// <summary>
		/// Displays the about box
		/// </summary>
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))] 
		[DesignOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTextEditor_P_About")]
		[LocalizedCategory("LC_Design")]
		[ ParenthesizePropertyName(true)]
		[ EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public object About
		{
			get
			{
				return null;
			}
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion // IUltraLicensedComponent


		#region Constructor
		/// <summary>
		/// UltraTextEditor constructor.
		/// </summary>
        public UltraTextEditor()
        {
			// JJD 12/19/01
			// Validate the license in every control constructor so that the
			// correct license will be verified
			//
			try
			{
				/*
				   Validate and record the license purchased
				*/
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTextEditor), this) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException ){}

            this.mainElement = new UltraTextEditorUIElement(this);
            this.embeddableOwner = new EditorWithTextOwner(this);
        }
        #endregion Constructor

		#region Overriden methods/properties

        #region IProvidesEmbeddableEditor.Editor
        EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
        {
            get
            {
                IProvidesEmbeddableEditor iProvidesEmbeddableEditor = (IProvidesEmbeddableEditor)this;
                return iProvidesEmbeddableEditor != null ? this.ProvidedEditor : null;
            }
        }
        #endregion //IProvidesEmbeddableEditor.Editor

		#region IsInputKey
		/// <summary>
		/// Determines whether the specified key is the input key or a regular key.
		/// Returns true if the specified key is a regular key or returns false if the key is the input key. 
		/// </summary>
		/// <param name="keyData">One of the Keys values. </param>
		/// <returns>True if key is a regular input key; otherwise false. </returns>
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// SSP 1/16/03 - TAB/CTRL-TAB/SHIFT-TAB navigation improvements
			// Return true for Keys.Tab in your overrideable UltraControlBase.IsInputKey. This is needed to
			// prevent the windowless editors from swallowing the tab keys.
			// -- 
			if ( ( Keys.Tab | Keys.Shift ) == keyData || Keys.Tab == keyData )
				return true;

            return ((EmbeddableEditorBase)this.ControlEditor).IsInputKey(keyData);
		}
		#endregion // IsInputKey
	
		#region IsInputChar

		/// <summary>
		/// Indicates if this control handles the specified character
		/// </summary>
		/// <param name="charCode">Character to check</param>
		/// <returns>true if the control handles the character code, false otherwise</returns>
		protected override bool IsInputChar(char charCode)
		{
			// If the ALT key is down then return false;
			//
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;
			
			return true;
		}
		#endregion // IsInputChar

		#region Control methods

		/// <summary>
		/// Scrolls the content of the control to the current caret position.
		/// </summary>
		public void ScrollToCaret()
		{
            this.ControlEditor.TextBox.ScrollToCaret();
		}
		#endregion Control methods

		#region CreateEditorWithText( string text, ... )
		/// <summary>
		/// Returns an instance of an editor object.
		/// </summary>
        protected override EditorWithText CreateEditorWithText()
		{
			return new EditorWithText( );
		}

		/// <summary>
		/// Returns an instance of an editor object.
		/// </summary>
        protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new EditorWithText( owner );
		}

		#endregion // CreateEditorWithText( string text, ... )

		#region CreateOwner
		/// <summary>
		/// Returns a new instance of a class derived from <see cref="EmbeddableEditorOwnerBase"/>.
		/// </summary>
        protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new EditorWithTextOwner( this );
		}
		#endregion // CreateOwner

		#region CreateComponentRole
		/// <summary>
		/// Creates an instance of the role for this component
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraTextEditor );
		}
		#endregion // CreateComponentRole

        #region ResolveControlAppearance
        /// <summary>
        /// Resolves the appearance of the UltraTextEditor control.
        /// </summary>
        /// <param name="appData">Reference to an AppearanceData structure whose properties have been initialized from the object's appearance.</param>
        /// <param name="requestedProps">Reference to an AppearancePropFlags enum which specified which properties need to be resolved.</param>
        /// <remarks>
        /// <para class="body">The call to this method leads up to the control resolving parts of its appearance. If a specific property, is requested, 
        /// (i.e. AppearancePropFlags.BackColor), then the method should initialized the appearance value. This can occur by either using the appearance 
        /// from the appData structure by checking if the appearance has been initialized for that particular property, or by attempting to resolve the 
        /// appearance from the parent, or ultimately using a default value for the particular property.</para>
        /// </remarks>
        protected internal override void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // merge in user appearance
            //
            this.MergeAppearance(ref appData, ref requestedProps );

            // fill in teh backcolor if it wasn't set by the collection indicated
            //
            if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appData.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // fill in teh forecolor if it wasn't set by the collection indicated
            //
            if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appData.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            // fill in the back color disabled if it wasn't set by the collection indicated
			//
            if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
                appData.BackColorDisabled = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

            // fill in the fore color disabled if it wasn't set by the collection indicated
			//
            if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
                appData.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

            // fill in the bordercolor if it wasn't set by the collection indicated
            //
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // fill in the background image if it wasn't set by the collection indicated
            //
            if ((requestedProps & AppearancePropFlags.ImageBackground) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
            {
				if ( null == appData.ImageBackground )
					appData.ImageBackground = this.BackgroundImage; 

                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }
            
			// MRS v7.2 - Document Exporter
            // fill in the cursor if it wasn't set by the collection indicated
            //
            if ((requestedProps & AppearancePropFlags.Cursor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.Cursor))
            {
                if ( null == appData.Cursor )
                    appData.Cursor = this.BaseCursor;

                requestedProps &= ~AppearancePropFlags.Cursor;
            }
        }
        #endregion // ResolveControlAppearance

        #region SpellCheckerErrorMarkerHeight

        /// <summary>
        /// Internal ability to indicate the height of the display area of the spell-checker error marker
        /// </summary>
        protected internal override int SpellCheckerErrorMarkerHeight
        {
            get
            {
                if (this.SpellChecker == null)
                    return 0;
                return 3;
            }
        }
        #endregion // SpellCheckerErrorMarkerHeight

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a sub object of the control notified the control of a change in a property.
        /// </summary>
        protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            base.OnSubObjectPropChanged(propChangeInfo);
        }
        #endregion // OnSubObjectPropChanged

		#endregion // Overriden methods/properties
    }
	#endregion // UltraTextEditor Class
}
