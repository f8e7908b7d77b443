using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// A text entry based embeddable editor that will work with any object that can be converted to a string.
	/// </summary>
	public class EditorWithText : EmbeddableEditorButtonBase, IEmbeddableTextBoxListener
	{
		internal const int idealWidth = 100;

		#region Private Vars

		internal string currentText						= string.Empty;
		private EmbeddableTextBox textBox				= null;
		private object editorVal						= null;	// Just used to track the current value for change comparison
		private Rectangle textboxRect					= new Rectangle( 0, 0, 0, 0 );
		private bool takeFocusWhenEnteringEditMode		= true;
		private bool validateMaxLength                  = true;
		private ShowInkButton showInkButton				= ShowInkButton.Default;
		private object originalEditorContext						= null;
		private Image overflowIndicatorImageDefault;
		private bool enteringEditFromMouseClick;

		private EditorStylePropertyCache stylePropertyCache;
		internal const string AppStylingOverflowIndicatorImage = "OverflowIndicatorImage";

		#endregion //Private Vars

		/// <summary>
		/// Constructor.
		/// </summary>
		public EditorWithText() : this( null )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the instance.</param>
		public EditorWithText( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
			this.EditorSharedObjectName = "EditorWithText";
		}

		/// <summary>
		/// Gets or sets the current value held by the editor while in edit mode.
		/// </summary>
		protected object EditorValue
		{
			get
			{
				return this.editorVal;
			}
			set
			{
				this.editorVal = value;
			}
		}

		/// <summary>
		/// Indicates if this editor is capable of getting the focus.
		/// </summary>
		/// <returns>True if the editor supports receiving the focus.</returns>
		public override bool CanFocus
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not this editor currently has the input focus.
		/// </summary>
		/// <value>Boolean</value>
		/// <remarks>
		/// <para class="body">Returns True if the editor has the input focus, False if the editor is disabled or does not have the input focus.</para>
		/// <para class="note"><B>Note</B>: Instances of the <see cref="EditorWithText"/> class will return True if their underlying EmbeddableTextBox has the focus.</para>
		/// </remarks>
		public override bool Focused
		{
			get
			{
				// Can't have the focus if we aren't in edit mode
				if ( !this.IsInEditMode )
					return false;
				return this.TextBox.Focused;
			}
		}
		internal bool EnteringEditFromMouseClick
		{
			get
			{
				return this.enteringEditFromMouseClick;
			}
			set
			{
				this.enteringEditFromMouseClick = value;
			}
		}


		/// <summary>
		/// Tries to give focus to the editor if it is capable of getting focus.
		/// </summary>
		/// <returns>Success</returns>
		/// <remarks>
		/// <para class="body">Returns true if the editor is in edit mode and focus was successfully shifted to this editor.</para>
		/// </remarks>
		public override bool Focus() 
		{
			if ( !this.IsInEditMode )
				return false;

			if ( ! this.TextBox.Visible )
				this.TextBox.Show();

			return this.TextBox.SetFocusWithValidation();
		}

		/// <summary>
		/// Gets a boolean indicating whether the underlying editor supports SpellChecking.
		/// </summary>
		public override bool SupportsSpellChecking
		{
			get
			{
				return true;
			}
		}
	
		/// <summary>
		/// Gets a value indicating whether the editor with text supports selectable text.
		/// </summary>
		/// <value>True</value>
		public override bool SupportsSelectableText
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets or sets the current selected Text within the control.
		/// </summary>
		protected override string SelectedTextInternal
		{
			get
			{
				return this.TextBox.SelectedText; 
			}
			set 
			{
				if ( null != textBox && null == this.TextBox.OwningElement  )
					this.TextBox.Initialize( this.ElementBeingEdited );

				this.TextBox.SelectedText = value;
			}
		}

		/// <summary>
		/// Gets or sets the starting point of the currently selected text.
		/// </summary>
		protected override int SelectionStartInternal
		{
			get
			{
				return this.TextBox.SelectionStart; 
			}
			set 
			{
				if ( null != textBox && null == this.TextBox.OwningElement  )
					this.TextBox.Initialize( this.ElementBeingEdited );

				// Stop the mouse mode of the text box if the left button is down.
				//
				try
				{
					if (MouseButtons.Left == Control.MouseButtons)
						this.CancelMode();
				}
				catch {}

				this.TextBox.SelectionStart = value; 
			}
		}

		private void CancelMode()
		{
			EmbeddableTextBoxWithUIPermissions textBoxWithPermissions = this.TextBox as EmbeddableTextBoxWithUIPermissions;

			if (textBoxWithPermissions != null)
				textBoxWithPermissions.CancelMode();
		}

		/// <summary>
		/// Gets or sets the number of characters selected in the editor.
		/// </summary>
		protected override int SelectionLengthInternal 
		{
			get
			{
				return this.TextBox.SelectionLength; 
			}
			set 
			{
				if ( null != textBox && null == this.TextBox.OwningElement  )
					this.TextBox.Initialize( this.ElementBeingEdited );

				// Stop the mouse mode of the text box if the left button is down.
				//
				try
				{
					if (MouseButtons.Left == Control.MouseButtons)
						this.CancelMode();
				}
				catch {}
				
				this.TextBox.SelectionLength = value; 
			}
		}

		/// <summary>
		/// Gets or sets the number of characters in the editor.
		/// </summary>
		protected override int TextLengthInternal 
		{
			get
			{
				// When the element being edited has a display text element, its text
				// determines the text length.
				//
				EditorWithTextUIElement textUIElem = this.EditorWithTextUIElement;
				if ( null != textUIElem )
				{
					EditorWithTextDisplayTextUIElement displayTextElem =
						textUIElem.GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) )
						as EditorWithTextDisplayTextUIElement;

					if ( null != displayTextElem )
						return null != displayTextElem.Text ? displayTextElem.Text.Length : 0;
				}

				return this.TextBox.TextLength;
			}
		}

		/// <summary>
		/// Gets or sets the value of the owner objct using the display format.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Assigning to Value property will convert the value to the type expected by the owner
		/// and save the value so it can be read via the Value member.
		/// </para>
		/// </remarks>
		public override object Value 
		{
			get 
			{
				return base.Value;
			}
			set 
			{
				// Only allow setting the value on the editor if it is in edit mode.
				//
				if ( ! this.IsInEditMode )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_15") );

				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, 
					this.ElementBeingEdited.Owner, 
					this.ElementBeingEdited.OwnerContext );

				this.SetEditorValueInternal( value );
			}
	
		}

		/// <summary>
		/// Sets the value of an In-Edit-Mode editor.
		/// </summary>
		/// <param name="newVal">The new value.</param>
		/// <remarks>
		/// <para class="body">
		/// This method just sets the value but doesn't validate it.
		/// </para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SetEditorValueInternal( object newVal )
		{
			// Only allow setting the value on the editor if it is in edit mode.
			//
			if ( ! this.IsInEditMode )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_15") );

			object origEditorVal = this.EditorValue;
			if ( origEditorVal == newVal )
				return;

			this.EditorValue = newVal;

			if ( null != this.textBox )
			{
				bool canConvert = false;
				object convertedVal = null;

				if ( null != this.DataFilter )
					convertedVal = this.GetDataFilteredDestinationValue( ConversionDirection.EditorToDisplay, out canConvert,
						this.ElementBeingEdited.Owner,
						this.ElementBeingEdited.OwnerContext );

				if ( null != this.DataFilter && this.dfCache.CanHandle[1] == DefaultableBoolean.True )
				{
					if ( canConvert )
						this.textBox.SetTextWithoutFiringValueChangedEvent( (string)convertedVal );
					else
						this.textBox.SetTextWithoutFiringValueChangedEvent( string.Empty );
				}
				else if ( !this.SetAutoConvertedEditorValueInternal( newVal ) )
					return;
			}

			if ( ! this.IsInEditMode )
				return;

			object newEditorVal = this.EditorValue;
			if ( origEditorVal != newEditorVal )
			{
				if ( null == origEditorVal || null == newEditorVal ||
					origEditorVal.GetType() != newEditorVal.GetType( ) ||
					! origEditorVal.Equals( newEditorVal ) )
				{
					this.RaiseValueChangedEvent( );

					// Dirty the parent element since the value changed.
					//
					if ( this.IsInEditMode && null != this.ElementBeingEdited && null != this.ElementBeingEdited.Parent )
					{
						this.ElementBeingEdited.Parent.DirtyChildElements( true );
						this.ElementBeingEdited.Parent.VerifyChildElements( true );
					}
				}
			}
		}

		/// <summary>
		/// Returns the text currently in the editor's text box. Only valid while the editor is in edit mode.
		/// </summary>
		/// <returns>Undisplayed text as known to the editor currently.</returns>
		public override string CurrentEditText
		{
			get
			{
				if ( ! this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_141") );

				return this.TextBox.Text;
			}
		}

		/// <summary>
		/// Indicates if the editor implementation supports auto-sizing by providing a non-empty size as a result of the GetSize call.
		/// </summary>
		public override bool SupportsAutoSizeEdit
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The EmbeddableTextBox control being used by the editor.  The editors that derive from the EmbeddableEditorWithText class use a special TextBox control to enable text editing when text is selected.
		/// </summary>
		public virtual EmbeddableTextBox TextBox
		{
			get
			{
				if ( null == textBox && !this.Disposed )
				{
					try
					{
                        SecurityPermission permission =
                            new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        if (Utilities.CanAssert)
                            permission.Assert();

						this.CreateEmbeddableTextBoxWithUIPermissions();
					}
					catch
					{
						// Under partial trust fall back to the plain text box.
						textBox = new EmbeddableTextBox(this);
					}

					// The textbox is created outside of the visible bounds.
					this.textBox.Location = new System.Drawing.Point( -10000, -10000 );
				}

				return this.textBox;
			}
		}

		private void CreateEmbeddableTextBoxWithUIPermissions()
		{
			this.textBox = new EmbeddableTextBoxWithUIPermissions(this);
		}

		/// <summary>
		/// Returns the element being edited cast as an EditorWithTextUIElement.
		/// </summary>
		protected internal virtual EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				return this.ElementBeingEdited as EditorWithTextUIElement;
			}
		}

		/// <summary>
		/// A boolean value indicating if the embeddable editor is allowing the return key in its text editing window(multi-line only).
		/// </summary>
        /// <value>Boolean</value>
		public bool AcceptsReturn 
		{
			get
			{
				return this.TextBox.AcceptsReturn;
			}
			set
			{
				this.TextBox.AcceptsReturn = value;
			}
		}
		
		/// <summary>
		/// A boolean value indicating if the embeddable editor is allowing the tab key in its text editing window.
		/// </summary>
        /// <value>Boolean</value>
		public bool AcceptsTab 
		{ 
			get
			{
				return this.TextBox.AcceptsTab;
			}
			set
			{
				this.TextBox.AcceptsTab = value;
			}
		}

		/// <summary>
		/// An indicator of any scrollbars that should be present on the embeddable editor.
		/// </summary>
        /// <value>ScrollBars</value>
		public System.Windows.Forms.ScrollBars ScrollBars 
		{
			get
			{
				return this.TextBox.ScrollBars;
			}
			set
			{
				this.TextBox.ScrollBars = value;
			}
		}

		/// <summary>
		/// The border style of the editor's text box.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public System.Windows.Forms.BorderStyle BorderStyleTextBox
		{
			get { return this.TextBox.BorderStyle; }
			set { this.TextBox.SetBorderStyle( value ); }
		}

		/// <summary>
		/// Determines whether the Ink Button should be shown on this editor.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_EditorWithText_P_ShowInkButton" ) ]
		[ DefaultValue( ShowInkButton.Default ) ]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				if ( !Enum.IsDefined( typeof( ShowInkButton ), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ShowInkButton)); 

				if ( this.showInkButton != value )
				{
					this.showInkButton = value;
				}
			}
		}

		/// <summary>
		/// Determines whether to validate the max length before setting the Value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ValidateMaxLength
		{
			get
			{
				return this.validateMaxLength;
			}
			set
			{
				this.validateMaxLength = value;
			}
		}

		#region Protected/Internal Methods

		internal Image OverflowIndicatorImageDefault
		{
			get
			{
				if (this.overflowIndicatorImageDefault == null)
				{
					System.IO.Stream imageStream = typeof(EditorWithText).Module.Assembly.GetManifestResourceStream(typeof(EditorWithText), "OverflowIndicator.bmp");
					Image image = null;
					if (imageStream != null)
						image = System.Drawing.Image.FromStream(imageStream);

					this.overflowIndicatorImageDefault = image;
				}

				return this.overflowIndicatorImageDefault;
			}
		}

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
		{
		}

		/// <summary>
		/// Called when the key released is processed by the editor.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.KeyEventArgs that contains the event data.</param>
		public void OnKeyUp( System.Windows.Forms.KeyEventArgs e ){}

		/// <summary>
		/// Triggered by the TextChanged event on the EmbeddableTextBox this 
		/// EmbeddableEditorWithText relies on. (Raised by EmbeddableEditorWithText)
		/// </summary>
		/// <remarks>
		/// Updates the EditorValue with the textbox Text - so it is accurate and ready.
		/// Lets the owner of the CellUIElement know that the value has changed.
		/// </remarks>
		void IEmbeddableTextBoxListener.OnTextChanged( )
		{
			this.OnTextBoxTextChanged( true );
		}

		internal virtual void OnTextBoxTextChanged( bool fireValueChanged )
		{
			try
			{
                bool validConversion;
				string newVal = (string)this.GetDataFilteredDestinationValue(
					ConversionDirection.DisplayToEditor, out validConversion, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
				if (!validConversion)
				{
					newVal = null;
				}
                
                if ( this.IsInEditMode )
				{
					IValueList valueList = this.ElementBeingEdited.Owner.GetValueList( this.ElementBeingEdited.OwnerContext );
					if ( valueList != null )
					{
						// Try to update the list selection index
						int val = valueList.SelectedItemIndex;
						// convert the newly typed string to a value based on the value list's
						// editor/data list info
						object sv = valueList.GetValue( newVal, ref val );

						if ( sv != null )
						{
							this.EditorValue = sv;
							return;
						}
					}

					// If the value list didn't return the EditorValue then set it
					// to the text. This is needed so when value lists are used
					// without data lists, the value can get set to the text. 
					this.EditorValue = newVal;
				}
			}
			finally
			{
				if ( fireValueChanged )
					this.RaiseValueChangedEvent();
			}
		}

		void IEmbeddableTextBoxListener.OnLeave( )
		{
			
		}

		void IEmbeddableTextBoxListener.OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseWheel( System.Windows.Forms.MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnClick( )
		{
			EmbeddableUIElementBase beingEdited = this.ElementBeingEdited;
			if ( null != beingEdited && null != beingEdited.Owner )
				beingEdited.Owner.OnEditorClick( beingEdited, new EmbeddableClickEventArgs( beingEdited,
					false ) );		
		}
		
		void IEmbeddableTextBoxListener.OnDoubleClick( )
		{
			EmbeddableUIElementBase beingEdited = this.ElementBeingEdited;
			if ( null != beingEdited && null != beingEdited.Owner )
				beingEdited.Owner.OnEditorDoubleClick( beingEdited, new EmbeddableClickEventArgs( beingEdited,
					false ) );		
		}

		
		void IEmbeddableTextBoxListener.OnMouseHover()
		{
		}
		
		void IEmbeddableTextBoxListener.OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
		}
		
		void IEmbeddableTextBoxListener.OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
		}
		
		void IEmbeddableTextBoxListener.OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
		}

		/// <summary>
		/// Determines if the type can be edited by the editor.
		/// </summary>
		/// <param name="type">The type of data.</param>
		/// <returns>True if the ValueEditorBase knows how to modify data objects of the type.</returns>
		public override bool CanEditType( System.Type type )
		{
			return true;
		}

		/// <summary>
		/// Determines if this editor can display the type.
		/// </summary>
		/// <param name="type">The data type to check.</param>
		/// <returns>True if the editor is capable of displaying the type.</returns>
		public override bool CanRenderType( System.Type type )
		{
			if ( null != this.DataFilter )
				return true;

			if ( typeof( string ) == type )
				return true;

			return TypeDescriptor.GetConverter( type ).CanConvertTo( typeof( string ) );
		}

		/// <summary>
		/// Returns the type of EmbeddableElement to use with an Editor.
		/// </summary>
		/// <returns></returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EditorWithTextUIElement );
		}

		/// <summary>
		/// Returns the element to be used in an embeddable editor element hierarchy.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the element.</param>
		/// <param name="ownerContext">The context that describes how the element is being used.</param>
		/// <param name="includeEditElements">True to have the element include the editing elements (i.e. dropdown lists, etc)</param>
		/// <param name="reserveSpaceForEditElements">True to indicate if the element should reserve the space for the edit buttons.</param>
		/// <param name="drawOuterBorders">A boolean indicating if the the element should automatically draw a border around itself based on the <see cref="EmbeddableEditorOwnerBase.GetDisplayStyle"/> property.</param>
		/// <param name="isToolTip">Element will be used as a tooltip balloon.</param>
		/// <param name="previousElement">If not null, an optimization is performed and the method first checks to see whether the reference element can be reused in case it is non-null. If it can, then it just reinitializes it and returns it. If it can't be reused then this method simply ignores the element passed in and creates a new one.</param>
		/// <returns>A new embeddable element.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, object ownerContext, 
			bool includeEditElements, 
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
			EditorWithTextUIElement textElem = null;
			if ( null != previousElement && previousElement.GetType( ) == typeof( EditorWithTextUIElement ) )
				textElem = previousElement as EditorWithTextUIElement;

			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				// If it is the same element being edited, then just re-intialize it and re-use
				// it instead of creating a new element.
				//
				previousElement.Initialize( owner, this, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			if ( null != textElem && textElem.Parent == parentElement && previousElement is EditorWithTextUIElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}
			
			return new EditorWithTextUIElement( parentElement, owner, this,
				ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// Called before the editor enters edit mode.
		/// </summary>
        /// <param name="cancel">Set to true to prevent the editor from entering edit mode.</param>
		protected override void OnBeforeEnterEditMode( ref bool cancel )
		{
            // Store the original context so it can be restored if the edit mode is canceled.
            if (this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null)
                this.originalEditorContext = this.ElementBeingEdited.Owner.GetEditorContext(this.ElementBeingEdited.OwnerContext);

			base.OnBeforeEnterEditMode( ref cancel );

			if ( ! cancel )
			{
				// Clear out what is in the texbox and set the 
				// editing variables based on the current value
				//
				if ( this.textBox != null )
				{
					this.TextBox.SetTextWithoutFiringValueChangedEvent( String.Empty );
				}

				if ( this.ElementBeingEdited != null )
				{
					this.EditorValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor,
						this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );

					this.TextBoxRect = new Rectangle( 0, 0, 0, 0 );

					// Dirty the element when entering edit mode.
					//
					this.ElementBeingEdited.DirtyChildElements( true );
					this.ElementBeingEdited.VerifyChildElements( true );

					this.DisplayTextBox();
						
					this.RepositionTextBox();

					if ( ! this.DisplaysTextBoxWhenInEditMode( this.ElementBeingEdited ) && ! this.TextBox.Focused && this.TextBox.Visible )
						this.TextBox.Hide( );
					else
						this.TextBox.Show();

					if ( null == this.ElementBeingEdited )
					{
						this.TextBox.Hide();
					}
					else
					{
						this.TextBox.Initialize( this.ElementBeingEdited );
					}
				}
			}
		}

		/// <summary>
		/// Called after the editor is in edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
            this.ElementBeingEdited.DirtyChildElements();
            this.ElementBeingEdited.VerifyChildElements(true);

			// Simulate mouse down on the edit box so that a click that caused the editor to
			// enter edit mode positions the caret in the edit box.
			// 
			if ( this.EnteringEditFromMouseClick )
			{
				try
				{
					this.TextBox.Initialize( this.EditorWithTextUIElement );
					this.SimulateMouseDown();
				}
				catch {}

				this.EnteringEditFromMouseClick = false;
			}

			base.OnAfterEnterEditMode();

			if ( null != ElementBeingEdited && null != this.TextBox )
			{
				AppearanceData appData = new AppearanceData( );

				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor
					| AppearancePropFlags.ForeColor
					| AppearancePropFlags.FontName
					| AppearancePropFlags.TextHAlign
					| AppearancePropFlags.TextVAlign
					| AppearancePropFlags.FontBold
					| AppearancePropFlags.FontItalic
					| AppearancePropFlags.FontUnderline
					| AppearancePropFlags.FontStrikeout
					| AppearancePropFlags.FontSize
					| AppearancePropFlags.Cursor;

				this.ElementBeingEdited.InitAppearanceInternal( ref appData, ref requestedProps );

				this.TextBox.ApplyAppearance( appData );
			}
		}

		/// <summary>
		/// Raised before the editor exits edit mode.
		/// </summary>
		/// <param name="cancel">A boolean controlling whether the EmbeddableEditorBase should exit Edit Mode.</param>
		/// <param name="forceExit">Indicates if the editor is being forced out of edit mode.</param>
		/// <param name="applyChanges">Indicates if changes are to be applied when the editor exits edit mode.</param>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			try
			{
				base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
				if ( cancel )
					return;

				// Store the text box in a local variable because it can get set to null while
				// exiting edit mode.
				//
				EmbeddableTextBox tbLocalRef = this.textBox;

				if ( null != this.textBox )
					this.TextBox.AutoSizeEditInfo.ProcessingAutoEdit = false;

				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.DirtyChildElements( true );

				if ( null == this.textBox )
				{
					if ( null != tbLocalRef && ! tbLocalRef.Disposing && ! tbLocalRef.IsDisposed )
						tbLocalRef.SetTextWithoutFiringValueChangedEvent( string.Empty );
				}

				if ( this.textBox != null )
				{
					if ( null != this.ElementBeingEdited && null != this.ElementBeingEdited.Owner )
					{
						System.Windows.Forms.Control grid = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
						System.Windows.Forms.Control focusedControl = this.TextBox;

						Utilities.SetFocusToOwnerIfActive( grid, focusedControl );
					}

					if ( ! this.TextBox.Focused )
					{
						this.TextBox.Hide( );

						Utilities.CorrectActiveControl( this.textBox );
					}
					else
						this.TextBox.SetBounds( 0, 0, 0, 0 );

					this.TextBox.UnInitialize( );

					if ( null != tbLocalRef )
						tbLocalRef.SetTextWithoutFiringValueChangedEvent( string.Empty );
						
					this.EditorValue = null;
				}
			}
			finally
			{
				// Reset the editor context to the original value if the changes are not
				// being applied, since the editor context is updated while the user
				// changes the value.
				//
				if ( null != this.ElementBeingEdited && null != this.ElementBeingEdited.Owner && ! applyChanges )
				{
					if ( forceExit || ! cancel )
						this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, 
							this.originalEditorContext );
				}
			}
		}

		/// <summary>
		/// Returns the preferred size for the editor.
		/// </summary>
		/// <remarks>
		/// <para class="body">If full is false the size returned will only be the size needed to display the editor interface (I.e. the dropdown button for EditorWithCombo instances).  Otherwise, it should return the "ideal" size that would allow all the text to be shown and full editing capability.</para>
		/// </remarks>
		/// <param name="sizeInfo">An <see cref="EditorSizeInfo"/> structure containing additional information needed to evaluate the size.</param>
		/// <returns></returns>
		protected override System.Drawing.Size GetSize( ref EmbeddableEditorBase.EditorSizeInfo sizeInfo )
		{
			return this.InternalGetSize( sizeInfo.Owner, sizeInfo.OwnerContext, sizeInfo.ValueOnly, sizeInfo.Full,
 				sizeInfo.IncludeBorders, sizeInfo.MaxTextWidth, true, true, sizeInfo.IsToolTip );
		}

		internal Size InternalGetSize( EmbeddableEditorOwnerBase owner, object ownerContext, 
			bool valueOnly, 
			bool full, 
			bool includeBorders,
			int maxTextWidth,
			bool allowMultiline,
			bool includeOwnerPadding,
			bool isTooltip )
		{
			const int idealWidth = EditorWithText.idealWidth;

			if ( owner == null )
				return Size.Empty;

			Size size = new Size( 0, 0 );

			if ( ! full )
				size.Width = idealWidth;

			AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.Image;

			AppearanceData appData = new AppearanceData();

			EmbeddableUIElementBase beingEdited = this.ElementBeingEdited;
			bool isCurrentEditOrOwnerContext = null != beingEdited
					&& null != beingEdited.Owner
					&& beingEdited.Owner == owner
					&& beingEdited.OwnerContext == ownerContext;

			if ( !isCurrentEditOrOwnerContext )
				this.ResolveNullTextAppearance( ref appData, ref flags, owner, ownerContext, false );

			owner.ResolveAppearance(ownerContext, ref appData, ref flags, EmbeddableEditorArea.Text);

			if (appData.Image != null && appData.ImageHAlign != HAlign.Center)
			{
				Image image = appData.GetImage(owner.GetImageList(ownerContext));

				if (image != null)
					size.Width += Math.Max(image.Width, size.Height);
			}

			// include the text editor's padding
			if ( includeOwnerPadding )
			{
				Size paddingSize = Size.Empty;
				owner.GetPadding( ownerContext, out paddingSize );
				size.Width = size.Width + paddingSize.Width * 2;
				size.Height = size.Height + paddingSize.Height * 2;
			}

			// if requested add in the borders
			if ( includeBorders )
				AdjustSizeForOwnerBorders(owner, ownerContext, ref size);

			size.Width = size.Width + 2;
			if ( !valueOnly )
			{
				// include the width for the ink button
				//
				IInkProvider inkProvider = GetInkProvider( owner, ownerContext );
				if ( ResolveShowInkButton( inkProvider, owner, ownerContext ) )
				{
					Size buttonSize = inkProvider.GetInkEditorPopupButtonSize( new Size( Math.Max( size.Width, size.Height + 2 ), size.Height + 2 ) );
					size.Width += buttonSize.Width + 2;
				}

				size.Width += CalculateButtonExtent(owner, ownerContext);
			}

			if (full)
				maxTextWidth -= size.Width; // remove the size of the non-text
			else
				maxTextWidth = 0; // don't bother calculating the text

			// get the "ideal" size for the formatted text
			Size textSize = this.GetTextSizeOfValue(owner, ownerContext, allowMultiline, maxTextWidth, isTooltip);

			// add the size of the text if we're getting the full
			// size that includes space for everything
			//
			size.Width += full ? textSize.Width : 0;

			size.Height += textSize.Height;

			// add the height needed for the spell checker
			//
			if ( null != owner && null != owner.GetSpellChecker( ownerContext ) )
				size.Height += 3;

			// if this is the minimum size, we need to ensure 
			// at least the font height is taken into account.
			//
			if ( !full && size.Height == 0 )
			{
				Control control = owner.GetControl( ownerContext );

				if ( null != control )
				{
					Font font	= null;
					Font usedFont = control.Font;
				
					// take any font param changes into account
					//
					if ( appData.HasFontData )
					{
						// if the font data is not valid then we'll 
						// get null and will have to use the parent 
						// font
						font = appData.CreateFont(usedFont);

						if ( null != font )
						{
							usedFont = font;
						}

						size.Height = usedFont.Height;

						if ( null != font )
							font.Dispose();
					}
				}
			}

			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );
			switch ( displayStyle )
			{
				case EmbeddableElementDisplayStyle.Standard:
				case EmbeddableElementDisplayStyle.Default:
					break;
				default:
					ExpandForDisplayStyle( displayStyle, ref size );
					break;
			}

			return size;
		}

		/// <summary>
		/// Returns the control that is associated with the editor.
		/// </summary>
		/// <remarks>
		/// This method returns the textbox used with an editor's embeddable element.
		/// </remarks>
		/// <returns>The control used with the editor if appropriate; otherwise null</returns>
		public override object GetSpellCheckTarget()
		{
			if ( !this.IsInEditMode )
				return null;

			return this.TextBox;
		}

		/// <summary>
		/// Called to determine if this editor uses a particular key.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the editor returns true then it will use that keyboard input and prevent the grid from handling the key.</para>
		/// </remarks>
		/// <param name="keyData">Key that was pressed</param>
		/// <returns>True if the editor is using this key</returns>
		public override bool IsInputKey(Keys keyData)
		{
			if ( !this.IsInEditMode )
				return false;

			return this.TextBox.InternalIsInputKey( keyData );
		}

		/// <summary>
		/// Initializes all the properties on this instance of the <see cref="EmbeddableEditorBase"/> class with the the property values of the reference <see cref="EmbeddableEditorBase"/> instance.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom (source); // call base class implementation

			EditorWithText editorWithText = source as EditorWithText;
			if ( null != editorWithText )
			{
				this.showInkButton = editorWithText.showInkButton;
			}
		}

		#endregion Protected/Internal Methods

		#region Public Methods

		/// <summary>
		/// Creates a new shallow copy of the instance.
		/// </summary>
		/// <returns>A copy of the instance of EditorWithText.</returns>
		public EditorWithText Clone()
		{
			return this.Clone( null ) as EditorWithText;
		}

		#endregion

		#region Overridden

		/// <summary>
		/// Determines whether the textbox is displayed for the element while in edit mode.
		/// </summary>
		/// <param name="element">The element being edited.</param>
		/// <returns>True if the textbox should be displayed.</returns>
		protected internal virtual bool DisplaysTextBoxWhenInEditMode( EmbeddableUIElementBase element )
		{
			return true;
		}

		/// <summary>
		/// Converts the data value to its text representation, applying the format string.
		/// </summary>
		/// <param name="valueToConvert">The value to convert.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used in.</param>
		/// <returns>The text representation of the value.</returns>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.DataValueToText( valueToConvert, owner, ownerContext, true );
		}

		/// <summary>
		/// Converts the data value to its text representation, using the display text of a matching value list item if there is one.
		/// </summary>
		/// <param name="valueToConvert">The value to convert.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used in.</param>
		/// <param name="applyFormatString">True to apply the owner's format string.</param>
		/// <returns>The text representation of the value.</returns>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
		{
			string itemText = EditorWithCombo.GetValueListItemDisplayTextFromDataValue( valueToConvert, owner, ownerContext, this.IsInEditMode );
			if ( itemText != null )
				return itemText;

			return base.DataValueToText( valueToConvert, owner, ownerContext, applyFormatString );
		}

		/// <summary>
		/// Called to dispose of the object on destruction
		/// </summary>
		protected override void OnDispose()
		{
			// dispose the textbox if we created it
			//
			if (this.textBox != null)
			{
				if ( !this.textBox.Disposing )
				{
					// Explicitly set the parent to null before disposing.
					//
					this.textBox.Parent = null;

					this.textBox.Dispose();
				}
			}

			if (this.overflowIndicatorImageDefault != null)
			{
				this.overflowIndicatorImageDefault.Dispose();

				this.overflowIndicatorImageDefault = null;
			}

			base.OnDispose ();
		}

		/// <summary>
		/// Returns the text representation of the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method will return the string representation of the element based on its Value and associated owner information.</para>
		/// </remarks>
		/// <param name="element">The element.</param>
		/// <param name="ignorePasswordChar">If true, PasswordChar is ignored.</param>
		/// <returns>The text representation of the element.</returns>
		protected internal virtual string GetElementText( EmbeddableUIElementBase element, bool ignorePasswordChar )
		{
			// this must be an instance of EditorWithText
			//
			if ( ! ( element.Editor is EditorWithText ) )
				return string.Empty;

			// get the value
			//
			object 	val = null;

			if ( null != element && element == this.ElementBeingEdited && this.IsInEditMode && !this.isInOnBeforeEnterEditMode )
			{
				// get the current value from the editor
				//
				val = this.EditorValue;
			}
			else // for rest of the cases get the value from the owner directly
			{
				val = element.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor,
					element.Owner, 
					element.OwnerContext );

				// Update the element's last value so that if the element is dirtied later, 
				// the value just fetched from the owner is used when rendering it.
				//
				if ( element is EditorWithTextUIElement )
				{
					string tmpMaskDisplay;
					IFormatProvider tmpFormatInfo;
					element.Owner.GetFormatInfo( element.OwnerContext, out tmpMaskDisplay, out tmpFormatInfo );

					((EditorWithTextUIElement)element).InternalSetLastValue(val, tmpMaskDisplay, tmpFormatInfo);
				}
			}

			// If there is a custom data filter that can convert the value to a string, use it.
			//
			bool validConversion = false;
			object convertedVal = null;
			
			if ( null != this.DataFilter )
				convertedVal = this.GetDataFilteredDestinationValue( val, ConversionDirection.EditorToDisplay,
					out validConversion,
					element.Owner, 
					element.OwnerContext );

			if ( null != this.DataFilter && this.dfCache.CanHandle[1] == DefaultableBoolean.True )
			{
				if ( validConversion )
					return (string)convertedVal;

				if ( null != element && this.ElementBeingEdited == element )
					return this.CurrentEditText;

				return string.Empty;
			}

			string nullText	= string.Empty;

			// get the Nulltext
			//
			element.Owner.GetNullText( element.OwnerContext, out nullText );

			// see if there is a value list and it has access to text
			//
			string ret			= null;
			IValueList valueList		= element.Owner.GetValueList( element.OwnerContext );

			if ( valueList != null )
			{
				int index = -1;
				if ( this.IsInEditMode && element == this.ElementBeingEdited )
				{
					index = valueList.SelectedItemIndex;
				}
				// Otherwise retrieve the selected index from the 
				// current editor context
				//
				else 
				{
					object ctx = element.Owner.GetEditorContext( element.OwnerContext );

					if ( ctx is int )
						index = (int)ctx;
				}

				ret = valueList.GetText( val, ref index );

				if ( index > -1 )
					element.Owner.SetEditorContext( element.OwnerContext, index );

				if ( ret != null )
				{
					if ( ! EditorWithText.ApplyPasswordChar( element, ref ret ) )
						EditorWithText.ApplyCharacterCasing( element, ref ret );

					return ret;
				}
			}

			// if the value is null or DBNull return the nulltext
			// unless the element is in edit mode in which case return string.Empty
			if ( val == null || val == DBNull.Value )
			{
				if ( ! element.IsInEditMode )
					return nullText;

				return string.Empty;
			}

			string ret2 = string.Empty;

			bool isMaskType = element.Editor.IsInEditMode && element == element.Editor.ElementBeingEdited;

			// While in edit mode the format string is only applied if the editor does so;
			// otherwise it is always applied.
			//
			bool applyFormatString = isMaskType ? this.AppliesFormatStringWhenInEditMode : true;

			ret2 = this.DataValueToText( val, element.Owner, element.OwnerContext, applyFormatString );

			if (ret2 == null)
				return nullText;

			if ( ! ignorePasswordChar )
			{
				if ( ! EditorWithText.ApplyPasswordChar( element, ref ret2 ) )
					EditorWithText.ApplyCharacterCasing( element, ref ret2 );
			}
			else
				EditorWithText.ApplyCharacterCasing( element, ref ret2 );

			return ret2;
		}

		#endregion //Overridden



		/// <summary>
		/// Gets/Sets the bounding rectangle of the text box.
		/// </summary>
		internal Rectangle TextBoxRect
		{
			get
			{
				return this.textboxRect;
			}
			set
			{
				this.textboxRect = value;
			}
		}

		// Simulate left mouse down on the text box.
		// 
		private void SimulateMouseDown( )
		{
			EmbeddableTextBoxWithUIPermissions textBoxWithPermissions = this.TextBox as EmbeddableTextBoxWithUIPermissions;
			if ( null != textBoxWithPermissions )
				textBoxWithPermissions.SimulateLButtonDown( );
		}

		#region Private/Internal Methods

		/// <summary>
		/// Displays the textbox associated with the editor.
		/// </summary>
		protected internal virtual void DisplayTextBox()
		{
			if ( ! this.IsInEditMode )
				return;

			this.TextBox.Initialize( this.ElementBeingEdited );
			this.TextBox.PositionControl( this.TextBoxRect );
			this.TextBox.Show();

			// Bring the focus back to the textbox so that the user
			// can continue typing.
			//
			if ( this.takeFocusWhenEnteringEditMode )
				this.TextBox.SetFocusWithValidation( );
		}

		/// <summary>
		/// Repositions the textbox associated with the editor.
		/// </summary>
		protected internal virtual void RepositionTextBox()
		{
			// The text box is only repositioned while in edit mode.
			//
			if ( this.IsInEditMode )
				this.TextBox.PositionControl( this.TextBoxRect );
		}

		/// <summary>
		/// Invoked when the textbox is disposed.
		/// </summary>
		protected internal virtual void OnEmbeddableTextBoxDisposed()
		{
			if ( !this.Disposed )
			{
				// Set the textBox to null so next time around a new one is created.
				// 
				this.textBox = null;
			}
		}

		#endregion //Private/Internal Methods

		#region Protected/Internal Properties

		/// <summary>
		/// Controls whether we use the whole text when editing.
		/// </summary>
		protected internal virtual bool ShouldSelectAllTextOnFocus
		{
			get
			{
				return false;
			}
		}

		#endregion Protected/Internal Properties

		#region Private/Internal Methods

		/// <summary>
		/// Retrieves the DisplayValue.  The text value of the Editor.
		/// </summary>
		/// <returns>Display version of the Text in the Editor.</returns>
		protected override string GetDisplayValue( )
		{
			return this.TextBox.Text;
		}

		/// <summary>
		/// Returns the value entered into the editor.
		/// </summary>
		/// <returns>Editor value.</returns>
		protected override object GetEditorValue( )
		{
			return this.EditorValue;
		}

		/// <summary>
		/// Called to determine whether the editor destinations value is valid.
		/// </summary>
		/// <param name="direction">There are two directions: EditorToOwner or OwnerToEditor.</param>
		/// <param name="destinationVal">The potential destination value.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used, this provides the context specific owner info.</param>
		/// <param name="message">Description of why the check fails.</param>
		/// <returns>True if the value is valid.</returns>
		protected override bool IsDestinationValueValid( ConversionDirection direction , object destinationVal , EmbeddableEditorOwnerBase owner , object ownerContext , out string message )
		{
			message = string.Empty;

			if ( direction == ConversionDirection.EditorToOwner )
			{
				if ( destinationVal == null || destinationVal == DBNull.Value )
					return owner.IsNullable( ownerContext );

				if ( this.CanEditType( owner.GetDataType( ownerContext ) ) == false )
					return false;

				// Don't allow empty strings for non-string, non-nullable data types.
				//
				if ( typeof(string) != owner.GetDataType( ownerContext ) && ! owner.IsNullable( ownerContext ) )
				{
					string tmp = destinationVal as string;
					if ( null != tmp && 0 == tmp.Length )
						return false;
				}

				// Validate the max length of string values.
				// 
				if ( typeof(string) == owner.GetDataType( ownerContext ) && null != destinationVal
					&& typeof(string) == destinationVal.GetType( ) )
				{
					string val = destinationVal as string;
					int maxLength;
					if ( this.ValidateMaxLength && owner.GetMaxLength( ownerContext, out maxLength ) 
						&& maxLength > 0 && val.Length > maxLength )
					{
						message = SR.GetString( "LMSG_ValueConstraint_MaxLength", maxLength );
						return false;
					}
				}

				object minVal = owner.GetMinValue( ownerContext );
				object maxVal = owner.GetMaxValue( ownerContext );

				if ( minVal != null && destinationVal != null 
					&& destinationVal.GetType() == minVal.GetType() && minVal is IComparable )
				{
					try
					{
						if ( ((IComparable)minVal).CompareTo( destinationVal ) > 0 )
							return false;
					}
					catch ( System.Exception )
					{}
				}

				if ( maxVal != null && destinationVal != null 
					&& destinationVal.GetType() == maxVal.GetType() && maxVal is IComparable )
				{
					try
					{
						if ( ((IComparable)maxVal).CompareTo( destinationVal ) < 0 )
							return false;
					}
					catch ( System.Exception )
					{}
				}

				return true;
			}

			return base.IsDestinationValueValid( direction , destinationVal , owner , ownerContext , out message );
		}

		/// <summary>
		/// Called when the EmbeddableEditorBase needs to auto-convert a source value to assign to a target.
		/// </summary>
		/// <param name="direction">There are two directions: EditorToOwner or OwnerToEditor.</param>
		/// <param name="sourceVal">Current source (input) value as known by the source object.</param>
		/// <param name="destinationType">Type of containing object .GetType().</param>
		/// <param name="isValidConversion">True if the value passed in can be converted to a target value type.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used, this provides the context specific owner info.</param>		
		/// <returns>Target version of converted value.</returns>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType , out bool isValidConversion , EmbeddableEditorOwnerBase owner , object ownerContext )
		{
			if ( direction == ConversionDirection.EditorToOwner )
			{
				object sourceValIn = sourceVal;

				isValidConversion = true;

				bool fillingInDBNull = false;
				if ( null != sourceVal )
				{
					fillingInDBNull = sourceVal is string && ((string)sourceVal).Length == 0;
					sourceVal = this.ValueToDataValue( sourceVal, owner, ownerContext );

					if ( null == sourceVal )
					{
						isValidConversion = owner.IsNullable( ownerContext );

						if ( isValidConversion && fillingInDBNull )
							sourceVal = DBNull.Value;
					}
				}

				// If the value to convert is null and the user is typing into the edit area
				// of an element that does not require selecting from the list, use the
				// current edit text.
				//
				if ( null == sourceVal &&
					null != this.ElementBeingEdited && !this.IsEnteringEditMode
					&& ! this.ElementBeingEdited.Owner.MustSelectFromList( this.ElementBeingEdited.OwnerContext ) )
				{
					sourceVal = this.CurrentEditText;
				}

				return sourceVal;
			}			

			return base.GetAutoConvertedDestinationValue( direction , sourceVal , destinationType , out isValidConversion , owner , ownerContext );
		}

		#region App-Styling

		private UIRole cachedNullTextRole;

		internal bool ResolveNullTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext, bool isHotTracking)
		{
			if (null != owner)
			{
				// While the owner context is being edited, the text is based on the
				// EditorValue, so the null text appearance does not apply.
				//
				EmbeddableUIElementBase eBeingEdited = this.ElementBeingEdited;
				if ( null == eBeingEdited || eBeingEdited.Owner != owner || eBeingEdited.OwnerContext != ownerContext )
				{
					string tmp = string.Empty;
					if ( owner.GetNullText( ownerContext, out tmp ) && null != tmp && tmp.Length > 0 )
					{
						object val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor,
							owner, ownerContext );
						if ( null == val || DBNull.Value == val )
						{
							ResolutionOrderInfo roInfo;
							UIRole nullTextRole = StyleUtilities.GetCachedRoleHelper( ref this.cachedNullTextRole, owner, ownerContext,
								"NullText", out roInfo );

							StyleUtilities.ResolveAppearance( true, roInfo, nullTextRole, ref appearance, ref requestedProps,
								RoleState.Normal );

							if ( roInfo.UseControlInfo )
								owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, isHotTracking );

							StyleUtilities.ResolveAppearance( false, roInfo, nullTextRole, ref appearance, ref requestedProps,
								RoleState.Normal );
						}
					}
				}
			}

			return false;
		}

		internal override void ResolveOwnerNullTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.ResolveNullTextAppearance(ref appearance, ref requestedProps, owner, ownerContext, false 

				);
		}

		#endregion //App-Styling

		#endregion // Private/Internal Methods

		#region PasswordChar Helper

		/// <summary>
		/// Applies PasswordChar to the specified text.
		/// </summary>
		/// <param name="element">EmbeddableUIElement.</param>
		/// <param name="text">String.</param>
		internal static bool ApplyPasswordChar( EmbeddableUIElementBase element, ref string text )
		{
			if ( element == null )
				return false;

			return EditorWithText.ApplyPasswordChar( element.Owner, element.OwnerContext, ref text );
		}

		/// <summary>
		/// Applies PasswordChar to the specified text.
		/// </summary>
		/// <param name="owner">EmbeddableEditorOwner.</param>
		/// <param name="ownerContext">OwnerContext.</param>
		/// <param name="text">String.</param>
		public static bool ApplyPasswordChar( EmbeddableEditorOwnerBase owner, object ownerContext, ref string text )
		{

			if ( owner == null )
				return false;

			char passwordChar = (char)0;

			if ( owner.GetPasswordChar( ownerContext, out passwordChar ) )
			{
				if ( passwordChar != (char)0 )
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					for ( int i = 0; i < text.Length; i++ )
						sb.Append( passwordChar );

					text = sb.ToString();
				}
				else
				{
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Applies CharacterCasing to the specified text.
		/// </summary>
		/// <param name="element">EmbeddableUIElement.</param>
		/// <param name="text">String.</param>
        internal static bool ApplyCharacterCasing(EmbeddableUIElementBase element, ref string text)
		{
			if ( element == null )
				return false;

			return EditorWithText.ApplyCharacterCasing( element.Owner, element.OwnerContext, ref text );
		}

		/// <summary>
		/// Applies CharacterCasing to the specified text.
		/// </summary>
		/// <param name="owner">EmbeddableEditorOwner.</param>
		/// <param name="ownerContext">OwnerContext.</param>
		/// <param name="text">String.</param>
        public static bool ApplyCharacterCasing(EmbeddableEditorOwnerBase owner, object ownerContext, ref string text)
		{
			if ( owner == null )
				return false;

			CharacterCasing casing = owner.GetCharacterCasing( ownerContext );

			if ( casing == CharacterCasing.Normal )
				return false;

			if ( casing == CharacterCasing.Lower )
				text = text.ToLower( System.Threading.Thread.CurrentThread.CurrentCulture );
			else if ( casing == CharacterCasing.Upper )
				text = text.ToUpper( System.Threading.Thread.CurrentThread.CurrentCulture );

            return true;
		}

		#endregion

		#region SizeOfImages
		
		internal static int GetImageWidth( EmbeddableEditorOwnerBase owner, object ownerContext,
			ref AppearanceData appData, int constrainingWidth )
		{
			if (owner == null)
				return 0;

			int		maxX = 0;
			Image	img = null;

			IValueList valueList = owner.GetValueList(ownerContext);

			if (valueList != null && valueList.ShouldDisplayImage)
			{
				ValueList vl = valueList as ValueList;

				// if the items have images then check their appearance
				if (null != vl && vl.ItemHasImages )
				{
					int itemCount = valueList.ItemCount;

					// Skip the MRU items.
					//
					if (vl != null && vl.MRUListProvider != null && vl.MRUListProvider.MRUList != null )
						itemCount -= vl.MRUListProvider.MRUList.Count;

					for (int i = 0; i < itemCount; i++)
					{
						// go to the style's resolve method to get the appearance properties.
						AppearanceData valListAppData = new AppearanceData();
						AppearancePropFlags requestFlags = AppearancePropFlags.Image;

						ComponentRole componentRole = StyleUtilities.GetComponentRole( owner, ownerContext );

						valueList.ResolveItemAppearance( i, ref valListAppData, ref requestFlags, componentRole );

						img = valListAppData.GetImage(owner.GetImageList(ownerContext));

						// we only need to scan the items until we find one that is wider then the constraining width
						if (img != null)
						{
							maxX = Math.Max(maxX, img.Width);

							if (maxX > constrainingWidth)
							{
								maxX = constrainingWidth;
								break;
							}
						}
					}
				}
			}

			// if we didn't find any images return 0.
			//
			if (maxX == 0)
			{
				if (appData.Image == null || appData.ImageHAlign == HAlign.Center)
					return 0;
			}

			Size sizeOfImages = Size.Empty;

			owner.GetSizeOfImages(ownerContext, out sizeOfImages);

			maxX = Math.Max(maxX, sizeOfImages.Width);

			img = appData.GetImage(owner.GetImageList(ownerContext));

			if (img != null && appData.ImageHAlign != HAlign.Center)
				maxX = Math.Max(maxX, img.Width);

			maxX = Math.Min(maxX, constrainingWidth);

			maxX = maxX + 1;

			return maxX;
		}

		#endregion //SizeOfImages

		#region ApplyDefaultAppearance
		
		internal static void ApplyDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor=SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor=SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appData.BackColorDisabled=SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appData.ForeColorDisabled=SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor=SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign=HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign=VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appData.ImageHAlign=HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}
			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 & false == appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appData.ImageVAlign=VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion //ApplyDefaultAppearance

		/// <summary>
		/// Creates a new shallow copy of the instance.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the new instance.</param>
		/// <returns>A copy of the instance of EditorWithText.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithText clone = new EditorWithText( defaultOwner );
			clone.InitializeFrom( this );

			return clone;
		}

		/// <summary>
		/// Returns the appropriate border style for the element.
		/// </summary>
		/// <param name="element">The element whose border style should be resolved.</param>
		/// <returns>The border style to be used based on the element properties.</returns>
		public static UIElementBorderStyle CalculateBorderStyle(EmbeddableUIElementBase element)
		{
			if (element == null)
				throw new ArgumentNullException();

			if (!element.DrawOuterBorders)
				return UIElementBorderStyle.None;

			// only the highest level element should draw the borders
			//
			EmbeddableUIElementBase highest = element.HighestLevelEmbeddableElement;

			if (highest != element)
				return UIElementBorderStyle.None;


			EmbeddableElementDisplayStyle displayStyle = element.Owner.GetDisplayStyle(element.OwnerContext);

			Control oCtrl = element.Owner.GetControl( element.OwnerContext );
			bool enabled = null != oCtrl && oCtrl.Enabled;

			if ( enabled )
			{
				DefaultableBoolean drawAsActive = element.Owner.DrawAsActive( element.OwnerContext );

				if ( displayStyle == EmbeddableElementDisplayStyle.Office2007
					|| displayStyle == EmbeddableElementDisplayStyle.WindowsVista && drawAsActive == DefaultableBoolean.False
					|| displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
					return UIElementBorderStyle.Solid;

				if (drawAsActive == DefaultableBoolean.True)
				{
					if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
						return UIElementBorderStyle.Inset;

					switch (displayStyle)
					{
						case EmbeddableElementDisplayStyle.OfficeXP:
						case EmbeddableElementDisplayStyle.Office2003:
						case EmbeddableElementDisplayStyle.VisualStudio2005:
							return UIElementBorderStyle.Solid;
					}

					if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
						return UIElementBorderStyle.WindowsVista;
				}
				else if (drawAsActive == DefaultableBoolean.False)
					return UIElementBorderStyle.None;

				if ( displayStyle == EmbeddableElementDisplayStyle.Standard && !element.DrawOuterBorders )
					return UIElementBorderStyle.None;
			}

			bool hotTrack = element.Owner.IsHotTrackingEnabled( element.OwnerContext );

			if ( displayStyle == EmbeddableElementDisplayStyle.Standard )
			{
				if (!element.DrawOuterBorders)
					return UIElementBorderStyle.None;
					
				UIElementBorderStyle borderStyle;
				if (element.Owner.GetBorderStyle(element.OwnerContext, out borderStyle))
					return borderStyle;

				return UIElementBorderStyle.None;
			}
			else if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
			{
				if ( element.IsMouseOverElement && hotTrack || element.IsInEditMode || ! enabled )
					return UIElementBorderStyle.Inset;
				else
					return UIElementBorderStyle.None;
			}
			else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
				displayStyle == EmbeddableElementDisplayStyle.Office2003 || 
				displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
			{
				if ( element.IsMouseOverElement && hotTrack || element.IsInEditMode || ! enabled )
					return UIElementBorderStyle.Solid;
				else
					return UIElementBorderStyle.None;
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.Office2007 || displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
			{
				return UIElementBorderStyle.Solid;
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
			{
				return element.IsMouseOverElement && hotTrack
					|| element.Control.ContainsFocus
					? UIElementBorderStyle.WindowsVista : UIElementBorderStyle.Solid;
			}

			return UIElementBorderStyle.None;
		}

		internal static void MakeAppearanceOpaque( ref AppearanceData appearance )
		{
			appearance.BackColorAlpha = Alpha.Opaque;
			appearance.ForegroundAlpha = Alpha.Opaque;
			appearance.BackColor = DrawUtility.MakeOpaque( appearance.BackColor );
			appearance.ForeColor = DrawUtility.MakeOpaque( appearance.ForeColor );
			appearance.BorderColor = DrawUtility.MakeOpaque( appearance.BorderColor );
			appearance.BorderColor3DBase = DrawUtility.MakeOpaque( appearance.BorderColor3DBase );
		}

		/// <summary>
		/// Creates the accessible object for the editor.
		/// </summary>
		/// <param name="parent">The parent accessible object.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used in.</param>
		/// <returns>A new accessible object representing the editor.</returns>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorWithTextAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}

		/// <summary>
		/// Returns whether the ink button should be shown.
		/// </summary>
		/// <param name="inkProvider">The ink provider.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The context the owner is being used in.</param>
		/// <returns>True if the ink button should be shown.</returns>
		public override bool ResolveShowInkButton(IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton( this.showInkButton, inkProvider, owner, ownerContext );
		}

		/// <summary>
		/// Returns a value indicating whether the editor applies the FormatString when in edit mode
		/// </summary>
		protected virtual bool AppliesFormatStringWhenInEditMode
		{
			get
			{
				return false;
			}
		}

		#region DeflateForDisplayStyle and ExpandForDisplayStyle

		internal static void DeflateForDisplayStyle( EmbeddableElementDisplayStyle displayStyle, ref Rectangle rect )
		{
			int amount = EditorWithText.GetBorderThicknessForDisplayStyle( displayStyle );
			amount = -1 * amount;
			rect.Inflate( amount, amount );
		}

		internal static void ExpandForDisplayStyle( EmbeddableElementDisplayStyle displayStyle, ref Size size )
		{
			int amount = EditorWithText.GetBorderThicknessForDisplayStyle( displayStyle );
			amount = 2 * amount;
			size.Width += amount;
			size.Height += amount;
		}

		private static int GetBorderThicknessForDisplayStyle( EmbeddableElementDisplayStyle displayStyle )
		{
			switch ( displayStyle )
			{
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
					return ( 1 );

				case EmbeddableElementDisplayStyle.Office2000:
					return ( 2 );

				case EmbeddableElementDisplayStyle.Default:
				case EmbeddableElementDisplayStyle.Standard:
					return ( 0 );
			}

			return 0;
		}

		#endregion // DeflateForDisplayStyle and ExpandForDisplayStyle

		#region EditorWithTextAccessibleObject class

		/// <summary>
		/// Accessible object for the EditorWithText. Its Role property returns AccessibleRole.None
		/// instead of the client role returned by the base class, so that accessibility clients such
		/// as magnifiers do not treat the editor as a separate cell.
		/// </summary>
		protected class EditorWithTextAccessibleObject : EmbeddableEditorButtonBase.EditorWithButtonsAccessibleObject
		{
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject inkButton;

			/// <summary>
			/// Constructor. Always use this when creating an instance of this class
			/// </summary>
			/// <param name="parent">Parent AccessibleObject</param>
			/// <param name="editor">Editor to create the AccessibleObject for.</param>
			/// <param name="owner">EditorWithText's owner.</param>
			/// <param name="ownerContext">The context the owner is being used in.</param>
			public EditorWithTextAccessibleObject( AccessibleObject parent, EditorWithText editor, EmbeddableEditorOwnerBase owner, object ownerContext ) 
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// The role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.None;
				}
			}

			/// <summary>
			/// Gets the state of the AccessibleObject
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					// set the AccessibleStates.Protected flag if the PasswordChar is a valid value
					char passwordChar;
					if ( this.Owner.GetPasswordChar( this.OwnerContext, out passwordChar ) && passwordChar != '\0' ) 
						state |= AccessibleStates.Protected;

					return state;
				}
			}

			/// <summary>
			/// Returns the child AccessibleObject at the index specified: the left buttons first, then the
			/// children of the base class, then the ink button and finally the right buttons.
			/// </summary>
			/// <param name="index">Index of the child.</param>
			/// <returns>Returns an AccessibleObject or null if the index is out of range.</returns>
			public override AccessibleObject GetChild( int index )
			{
				if (index < this.ButtonLeftCount)
					return this.GetEditorButtonLeft(index);
				index -= this.ButtonLeftCount;

				// first give the base class the crack at the index.
				if (index < base.GetChildCount())
					return base.GetChild(index);
				index -= base.GetChildCount();

				if ( index == 0 )
					return this.InkButton; 
				index -= 1;
				
				if (index < this.ButtonRightCount)
					return this.GetEditorButtonRight(index);

				return null;
			}

			/// <summary>
			/// Gets the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children.</returns>
			public override int GetChildCount()
			{
				return 1 + ButtonLeftCount + ButtonRightCount;
			}

			private AccessibleObject InkButton
			{
				get
				{
					if ( this.inkButton == null )
						this.inkButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject( this );
    
					return this.inkButton.AccessibleObject;
				}
			}
		} // end of EditorWithTextAccessibleObject class
		#endregion // EditorWithTextAccessibleObject class

		#region Style Resolution


		#region PropertyCacheInfo

		internal enum CachedStyleProperties : int
		{
			OverflowIndicatorImage = 0,
		}

		internal EditorStylePropertyCache StylePropertyCache
		{
			get
			{
				if (this.stylePropertyCache == null)
				{
					this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] {
						AppStylingOverflowIndicatorImage
					});
				}

				return this.stylePropertyCache;
			}
		}
		#endregion PropertyCacheInfo

		#endregion //Style Resolution

		/// <summary>
		/// Determines whether or not the text element should be drawn.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwnerBase object associated with it.</param>
		/// <param name="ownerContext">The context of the owner being used.</param>
		/// <returns>A boolean indicating whether the text element should be drawn.</returns>
		protected internal virtual bool ShouldDisplayTextElement(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return true;
		}
		
		/// <summary>
		/// Determines whether the editor is rendered as a drop down list.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwnerBase object associated with it.</param>
		/// <param name="ownerContext">The context of the owner being used.</param>
		/// <returns>A boolean indicating whether the cell is considered a drop down list.</returns>
		protected internal virtual bool IsDropDownList(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return false;
		}

		/// <summary>
		/// Determines whether the drop down list is displayed when the mouse is pressed on the editor.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwnerBase object associated with it.</param>
		/// <param name="ownerContext">The context of the owner being used.</param>
		/// <returns>A boolean indicating whether the drop down list is displayed on mouse down.</returns>
		protected internal virtual bool DisplayDropDownListOnMouseDown(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return true;
		}

		/// <summary>
		/// Sets the text of the textbox based on the value being passed in. If the owner provides a value list,
		/// the value list is used to get the text and the selected item is synchronized. Otherwise the value
		/// is converted to a string. If the value is null the textbox's text is cleared.
		/// </summary>
		/// <param name="newValue">The object that is to be set to this editor.</param>
		/// <returns>True if the value was auto converted and was sucessfully set. Else returns false.</returns>
		protected virtual bool SetAutoConvertedEditorValueInternal( object newValue )
		{
			if ( ! this.IsInEditMode )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_15") );

			EmbeddableEditorOwnerBase owner		= this.ElementBeingEdited.Owner;
			object ownerContext					= this.ElementBeingEdited.OwnerContext;

			if ( owner == null || ownerContext == null )
				return false;

			IValueList valueList		= owner.GetValueList( ownerContext );

			if ( newValue != null )
			{
				if ( valueList != null )
				{
					int index = valueList.SelectedItemIndex;
					string itemText = valueList.GetText( newValue, ref index );

					if ( itemText != null )
					{
						this.textBox.SetTextWithoutFiringValueChangedEvent( itemText );

						if ( index != valueList.SelectedItemIndex )
							valueList.SelectedItemIndex = index;
					}

					if ( index >= 0 )
						owner.SetEditorContext( ownerContext, index );

					// A string not found in the list is displayed as is if the owner
					// does not require selecting from the list.
					//
					if ( ! owner.MustSelectFromList( ownerContext ) && index == -1 && newValue is string )
						this.textBox.SetTextWithoutFiringValueChangedEvent( newValue as string );

					if ( -1 == index && DBNull.Value == newValue )
						this.textBox.SetTextWithoutFiringValueChangedEvent( newValue.ToString() );
				}
				else
				{
					object convertedVal = this.ValueToDataValue( newValue, typeof(string), owner, ownerContext );

					if ( convertedVal != null && convertedVal is string )
						this.textBox.SetTextWithoutFiringValueChangedEvent( convertedVal as string );
				}
			}
			else
			{
				this.textBox.SetTextWithoutFiringValueChangedEvent( String.Empty );

				if ( valueList != null )
				{
					int index = valueList.SelectedItemIndex;
					valueList.GetText( newValue, ref index );

					if ( index != valueList.SelectedItemIndex )
						valueList.SelectedItemIndex = index;
				}
			}

			return true;
		}

		/// <summary>
		/// Lets the owner have the textbox set the text.
		/// </summary>
		/// <param name="newText">Text to set.</param>
		/// <param name="suppressValueChanged">True to set the text without firing the value changed event.</param>
		protected void SetTextBoxText( string newText, bool suppressValueChanged )
		{
			if (!this.IsInEditMode)
				throw new ArgumentException( SR.GetString("LE_ArgumentException_15") );

			if ( this.textBox != null )
			{
				if ( suppressValueChanged )
					this.textBox.SetTextWithoutFiringValueChangedEvent( newText );
				else
					this.textBox.Text = newText;
			}
		}

		/// <summary>
		/// Returns the value list used for the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The value list provided by the element's owner, or null.</returns>
		protected internal virtual IValueList GetValueList(EmbeddableUIElementBase element)
		{
			if (element == null)
				return null;

			return element.Owner.GetValueList( element.OwnerContext );
		}

		/// <summary>
		/// Shows the textbox associated with the element.
		/// </summary>
		/// <param name="embeddableElement">The EmbeddableUIElementBase to be edited.</param>
		/// <param name="takeFocus">True to give the textbox the input focus when entering edit mode.</param>
		/// <returns>True if successful.</returns>
		public bool EnterEditMode( EmbeddableUIElementBase embeddableElement, bool takeFocus )
		{
			this.takeFocusWhenEnteringEditMode = takeFocus;
			return this.EnterEditMode( embeddableElement );
		}
	}
}
