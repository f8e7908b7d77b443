using System;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Win;
namespace Infragistics.Win
{
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win.UltraWinSpellChecker;

	/// <summary>
	/// Used internally by the <see cref="EditorWithText"/> element when it is in edit mode.
	/// </summary>
	[ToolboxItem(false)]
	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		#region Private Vars
		
		private EmbeddableUIElementBase		owningElement		= null;
		private bool						disableOnLeave		= false;
		private bool						disableOwnerOnLeaveNotification		= false;
		private bool						disableOnTextChanged = false;
		private VAlign						textVAlign			= VAlign.Top;
		private HAlign						textHAlign			= HAlign.Left;

		/// <summary>
		/// Height of the spell checker error marker drawn below the text.
		/// </summary>
		[ Browsable( false ) ]
		public const int spellCheckerErrorMarkerHeight = 3;
		
		private EditorWithText				owningEditor	= null;
		private AutoSizeEditInfo autoSizeEditInfo;
		private bool						recalcAutoSize  = false;

		private bool isAutoCompleteModeAndTabKeyPending = false;
		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public EmbeddableTextBox( )
		{
			this.InitializeDefaults( ); 
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owningEditor"></param>
		public EmbeddableTextBox( EditorWithText owningEditor )
		{
			this.InitializeDefaults( );
			this.owningEditor		= owningEditor;
		}

		private void InitializeDefaults( )
		{
			// Set defaults for these properties.
			//
			this.WordWrap	= false;
			this.ReadOnly				= false;
			this.AutoSize				= false;
			this.SetBorderStyle( System.Windows.Forms.BorderStyle.None );
			this.MaxLength				= 0;
			this.Enabled				= true;
			this.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		}

		#endregion Constructor

		#region IsInputKey

		/// <summary>
		/// Indicates whether a specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>Returns true if the specified key is a regular input key or false if the key auto processed by the system.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			if ( null == this.OwningElement )
				return false;

			if ( System.Windows.Forms.AutoCompleteMode.None != this.AutoCompleteMode 
				&& ( Keys.Tab == keyData || ( Keys.Tab | Keys.Shift ) == keyData ) )
			{
				this.isAutoCompleteModeAndTabKeyPending = true;
			}

			if ( base.IsInputKey( keyData ) )
				return true;

			// Check if the key is mapped to some action in the owner (via key action mappings)
			// and if it is then take the key off of the embeddable text box.
			//
			if ( this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement ) )
				return true;

			if ( this.OwningElement.Editor.IsInputKey( keyData ) )
				return true;			

			this.isAutoCompleteModeAndTabKeyPending = false;

			return false;
		}

		#endregion IsInputKey

		#region OnEnter

		/// <summary>
		/// Overridden. Called when the control receives focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter(EventArgs e)
		{
            if (this.OwningElement == null)
				return;
            if (this.OwningElement != null && this.OwningElement.Owner != null)
			{
				this.ApplyAppearance();				

                this.OwningElement.Owner.OnEnterEditor(this.OwningElement.Editor);
			}

			base.OnEnter(e);
		}

		#endregion OnEnter

		#region Dispose

		/// <summary>
		/// Releases unmanaged and optionally managed resources.
		/// </summary>
		/// <param name="disposing">If true it will release managed resources in addition to unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && null != owningEditor )
			{
				owningEditor.OnEmbeddableTextBoxDisposed( );
			}

			base.Dispose( disposing );

			if ( disposing )
			{
				this.Font = null;
			}
		}

		#endregion Dispose

		#region ApplyAppearance(AppearanceData appData)

		/// <summary>
		/// Applies the appearance to the underlying Textbox control.
		/// </summary>
		/// <param name="appData">Appearance to apply.</param>
		public void ApplyAppearance( AppearanceData appData )
		{
			// ------------------------------------------------------------
			bool readOnly = false;
			bool owningElementsFlags = false;

            Control owningControl = null;

			EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Standard;

            if (null != this.OwningElement && this.OwningElement.Owner != null)
			{
                owningControl = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext);

                readOnly = this.OwningElement.Owner.IsReadOnly(this.OwningElement.OwnerContext);
                displayStyle = this.OwningElement.Owner.GetDisplayStyle(this.OwningElement.OwnerContext);

				// Check if outer borders need to be drawn. If so, we need to honor
				// the OS theme for the element.
				//
				owningElementsFlags = this.OwningElement.DrawOuterBorders;
			}

			UltraControlBase ultraControlBase = owningControl as UltraControlBase;

			if (  owningElementsFlags
                && XPThemes.IsThemeActive
                && null != ultraControlBase && ultraControlBase.UseOsThemesResolved
				&& displayStyle == EmbeddableElementDisplayStyle.Standard
				&& appData.ThemedElementAlpha != Alpha.Transparent )
            {
                if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                    this.ForeColor = readOnly ? XPThemes.Edit.EditTextColorReadOnly : XPThemes.Edit.EditTextColor;
                else
					this.ForeColor = DrawUtility.MakeOpaque( appData.ForeColor );

				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( this.GetStyle( ControlStyles.SupportsTransparentBackColor ) )
					{
						this.BackColor = readOnly ? XPThemes.Edit.EditFillColorReadOnly : XPThemes.Edit.EditFillColor;
					}
					else
					{
						this.BackColor = readOnly ? Color.FromArgb( 255, XPThemes.Edit.EditFillColorReadOnly ) : Color.FromArgb( 255, XPThemes.Edit.EditFillColor );
                }
            }
				else
				{
					// Only set the back color if it changes.
					//
					Color fillColor = Color.FromArgb( 255, appData.BackColor );

					if ( this.BackColor != fillColor )
						this.BackColor = fillColor;			
				}
			}
            else
            {
				this.ForeColor = appData.ForeColor;

				if ( this.GetStyle( ControlStyles.SupportsTransparentBackColor ) )
                    this.BackColor = appData.BackColor;
				else
					this.BackColor = Color.FromArgb( 255, appData.BackColor );
			}
			// ------------------------------------------------------------

			// If the textbox is disabled use the back color disabled color for the back color.
			//
			// --------------------------------------------------------------
			if ( null != this.OwningElement && this.OwningElement.Owner != null )
			{
				bool enabled = this.OwningElement.Owner.IsEnabled( this.OwningElement.OwnerContext );
			
				if ( ! enabled )
				{
					if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
						this.BackColor = DrawUtility.MakeOpaque( appData.BackColorDisabled );
					else
					{
						AppearanceData tmpData = new AppearanceData( );
						AppearancePropFlags resolveFlags = AppearancePropFlags.BackColorDisabled;
						this.Owner.ResolveAppearance( this.OwnerContext,
							ref tmpData, ref resolveFlags );
						
						if ( tmpData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
							this.BackColor = DrawUtility.MakeOpaque( tmpData.BackColorDisabled );
					}
				}
			}
			// --------------------------------------------------------------

			bool  orgDisableOnLeave = this.disableOnLeave;
			bool  orgDisableOwnerOnLeaveNotification = this.disableOwnerOnLeaveNotification;

			try
			{
				this.disableOnLeave = true;
				this.disableOwnerOnLeaveNotification = true;

				this.TextHAlign		= appData.TextHAlign;
				this.TextVAlign		= appData.TextVAlign;
			}
			finally
			{
				this.disableOnLeave = orgDisableOnLeave;
				this.disableOwnerOnLeaveNotification = orgDisableOwnerOnLeaveNotification;
			}
            
            this.SetFont(ref appData, owningControl);

			// ----------------------------------------------------------------------
			Cursor cursor = null;
			
			if ( null != appData.Cursor )
				cursor = appData.Cursor;
			else
				cursor = Cursors.IBeam;

			if ( cursor != this.Cursor )
				this.Cursor = cursor;
			// ----------------------------------------------------------------------
		}

		#endregion ApplyAppearance(AppearanceData appData)

		#region Initialize

		/// <summary>
		/// Initializes the underlying embeddable textbox from an editor element.
		/// </summary>
		/// <param name="owningElement">Appearance to apply.</param>
		public void Initialize( EmbeddableUIElementBase owningElement )
		{
			try
			{
				if ( null != owningElement )
				{
					// Initialize the textbox of the editor only if it isn't already initialized.
					// Otherwise only make sure it is parented to the owner's control.
					// 
					if ( null == this.OwningElement )
					{
						this.owningElement		= owningElement;

						this.disableOnLeave						= true;
						this.PasswordChar							= '\0';
						this.TabStop									= false;
			
						EmbeddableEditorOwnerBase		editorOwner      	= owningElement.Owner;

						try
						{
							this.Parent = editorOwner.GetControl( owningElement.OwnerContext );
						}
						catch
						{
						}

                        object ownerContext = owningElement.OwnerContext;

						this.recalcAutoSize = true;

						bool autoSize;
						Size minSize, maxSize;
						autoSize = false; minSize = Size.Empty; maxSize = Size.Empty;

						AutoSizeEditInfoParameters autoSizeEditInfoParameters;
						autoSizeEditInfoParameters = new AutoSizeEditInfoParameters( );

						// Use the extended auto size edit info if specified.
						// 
						object tmp = autoSizeEditInfoParameters;
						if ( editorOwner.GetExtendedInfo( ownerContext, ref tmp ) )
						{
							autoSizeEditInfoParameters = (AutoSizeEditInfoParameters)tmp;
							if ( autoSizeEditInfoParameters.autoSize )
								this.AutoSizeEditInfo.Initialize( autoSizeEditInfoParameters );
							else
								this.AutoSizeEditInfo.Reset( );
						}
						else if ( editorOwner.GetAutoSizeEditInfo( ownerContext, 
							out autoSize, out minSize, out maxSize ) )
						{
							if ( autoSize )
								this.AutoSizeEditInfo.Initialize( minSize, maxSize );
							else
								this.AutoSizeEditInfo.Reset( );
						}						
						else
						{
							this.AutoSizeEditInfo.Reset( );
						}					

						CharacterCasing				charCasing;

						int						maxLen;
						char					passwordChar;
			
			
						charCasing = editorOwner.GetCharacterCasing( ownerContext );
						
						if ( this.CharacterCasing != charCasing )
							this.CharacterCasing	= charCasing;

						if ( editorOwner.GetMaxLength( ownerContext, out maxLen ) )
						{
							if ( this.MaxLength != maxLen )
								this.MaxLength = maxLen;
						}
						else
							this.MaxLength = 0;
            
						if ( editorOwner.GetPasswordChar( ownerContext, out passwordChar ) )
							this.PasswordChar = passwordChar;
						else
							this.PasswordChar = '\0';

						bool enable = editorOwner.IsEnabled( ownerContext );
                        if (this.Enabled != enable)
                            this.Enabled = enable;

						bool readOnly = editorOwner.IsReadOnly( ownerContext );
                        if (this.ReadOnly != readOnly)
                            this.ReadOnly = readOnly;

						bool multiLine = editorOwner.IsMultiLine( ownerContext );
						bool wordWrap = editorOwner.WrapText( ownerContext );
						bool shouldSerializeFont = TypeDescriptor.GetProperties( typeof( Control ) )
							[ "Font" ].ShouldSerializeValue( this );
                    
						// Setting the multiline and word wrap properties of the textbox can lose an
						// explicitly set font. The workaround is to set the font to null before
						// setting the multiline and wordwrap properties and restore it back afterwards.
						bool changeFontHackNeeded = shouldSerializeFont && ( ( multiLine && !this.Multiline ) 
							|| ( wordWrap && !this.WordWrap ) ) && this.Width > 0;

						Font tmpFont = this.Font;
						if ( changeFontHackNeeded )
							this.Font = null;

			
						if ( this.Multiline != multiLine )
							this.Multiline = multiLine;

						// Set the ime mode of the text box to be the same as that of the parent.
						// 
						Control parent = Utilities.GetParent( this );
						if ( null != parent )
							this.ImeMode = this.ReadOnly ? ImeMode.Disable : parent.ImeMode;

						if ( this.WordWrap != wordWrap )
							this.WordWrap = wordWrap;
			
						if ( changeFontHackNeeded )
							this.Font = tmpFont;


						ContextMenu contextMenu = owningElement.Owner.GetContextMenu( owningElement.OwnerContext );
						if ( this.ContextMenu != contextMenu )
							this.ContextMenu = contextMenu;

                        ContextMenuStrip contextMenuStrip = owningElement.Owner.GetContextMenuStrip(owningElement.OwnerContext);
                        if (this.ContextMenuStrip != contextMenuStrip)
                            this.ContextMenuStrip = contextMenuStrip;
						
						this.ScrollBars						= editorOwner.GetTextBoxScrollBars( owningElement.OwnerContext );

						// Set the CausesValidation property of the embeddable textbox based on
						// that of the parent control since the textbox is virtually part of it.
						//
						if ( null != parent )
							this.CausesValidation = parent.CausesValidation;

						EditorWithText embTextBoxOwnerEditor = owningElement.Editor as EditorWithText;
						if ( null != embTextBoxOwnerEditor )
						{
							// Set the size to zero as we want the textbox to fit its text.
							this.SetBounds( this.Left, this.Top, 0, 0 );
							this.SetTextWithoutFiringValueChangedEvent( embTextBoxOwnerEditor.GetElementText( owningElement, true ) );
						}
						else
						{
							object text = owningElement.Editor.GetDataFilteredDestinationValue( ConversionDirection.EditorToDisplay, 
								owningElement.Owner, owningElement.OwnerContext );
						
							string emptyText = string.Empty;
							owningElement.Owner.GetNullText( owningElement.OwnerContext, out emptyText );
                    
							if ( null != text )
							{
								string txt = string.Empty;
								txt = owningElement.Editor.DataValueToText( text, owningElement.Owner, 
									owningElement.OwnerContext );
							
								if ( null != txt )
								{
									this.SetTextWithoutFiringValueChangedEvent( txt );
								}
								else
									this.SetTextWithoutFiringValueChangedEvent( string.Empty );
							}
							else
							{
								this.SetTextWithoutFiringValueChangedEvent( emptyText );
							}
						}

						this.ProcessAutoSizeEdit( );
			
						// Get just the needed flags rather than obtaining all.
						//
						AppearanceData appData = new AppearanceData( );
						AppearancePropFlags flags = AppearancePropFlags.BackColor
							| AppearancePropFlags.ForeColor | AppearancePropFlags.FontName
							| AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
							| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline
							| AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize
							| AppearancePropFlags.Cursor;

						owningElement.InitAppearanceInternal( ref appData, ref flags );

						this.ApplyAppearance( appData );
					
						if ( null != owningElement && null != embTextBoxOwnerEditor 
							&& embTextBoxOwnerEditor.ShouldSelectAllTextOnFocus )
						{
							this.SelectAll( );
						}

						this.disableOnLeave		= false;
				
					}
					else
					{
						try
						{
							if ( null == Utilities.GetParent( this ) )
								this.Parent = this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );
						}
						catch
						{
						}
					}
				}
			}
			finally
			{
				if ( null != owningElement )
					this.owningElement = owningElement;
			}
		}

		#endregion Initialize

		#region UnInitialize

		/// <summary>
		/// Clears the control's reference to associated embeddable element.
		/// </summary>
		public void UnInitialize( )
		{
			this.owningElement	= null;
		}

		#endregion UnInitialize

		#region PositionControl
	
		/// <summary>
		/// Called by the owning embeddable element so the underlying textbox control can be moved around.
		/// </summary>
		/// <param name="bounds"></param>
		public void PositionControl( Rectangle bounds )
		{
			// If the bounds were set to an autosize value and the recalcAutoSize
			// flag indicates that no recalculation is needed then don't reset the
			// bounds.
			// 
			if ( this.AutoSizeEditInfo.AutoSize && !this.recalcAutoSize )
				return;

			this.recalcAutoSize = false;

			if ( this.Bounds.X >= 0 && this.Bounds.Y >= 0 && ( this.Bounds == bounds || null == owningElement ) )
				// No need to do anything as the bounds are set already to what we were told.
				return;
			
			int top, left, width;
			top = bounds.Top;
			left = bounds.Left;
			width = bounds.Width;
			
			int height = this.GetTextHeight( );

			// Take the TextVAlign property into account when positioning the 
			// embeddable control.
			//
				if ( ! this.Multiline )
				{
					if ( this.TextVAlign == VAlign.Middle )
						top = top + bounds.Height / 2 - height / 2;
					else if ( this.TextVAlign == VAlign.Bottom )
						top = bounds.Bottom - height;
				}
				else
					// A multiline textbox takes up the whole height.
					//
					height = bounds.Height;

			// --------------------------------------------------------------------------------
			Rectangle newBounds = new Rectangle( left, top, width, height );

			
			if ( this.Bounds == newBounds )
				return;
			
			// Save the selection since SetBounds may cause the textbox to be scrolled to
			// make a non-empty selection visible.
			//
			
			int selStart = 0, selLength = 0;
			if ( null != this.OwningElement )
			{
				selStart  = this.OwningElement.Editor.SelectionStart;
				selLength = this.OwningElement.Editor.SelectionLength;
			}

			if ( selLength > 0 && null != this.OwningElement && ! this.AutoSizeEditInfo.AutoSize )
			{
				this.SelectionStart  = 0;
				this.SelectionLength = 0;
			}
			// --------------------------------------------------------------------------------

			this.SetBounds( left, top, newBounds.Width, newBounds.Height );

			// --------------------------------------------------------------------------------
			if ( selLength > 0 && null != this.OwningElement && ! this.AutoSizeEditInfo.AutoSize )
			{
				this.SelectionStart  = selStart;
				this.SelectionLength = selLength;
			}
			// --------------------------------------------------------------------------------

			this.ProcessAutoSizeEdit( );
		}

		#endregion PositionControl

		#region InitializeText

		/// <summary>
		/// Sets the specified text in the embeddable textbox control.
		/// </summary>
		/// <param name="text"></param>
		public void InitializeText( string text )
		{
			this.SetTextWithoutFiringValueChangedEvent( text );
		}

		#endregion InitializeText

		#region SetTextWithoutFiringValueChangedEvent

		internal void SetTextWithoutFiringValueChangedEvent( string text )
		{
			this.disableOnTextChanged = true;

			this.Text = text;

			this.disableOnTextChanged = false;
		}

		#endregion SetTextWithoutFiringValueChangedEvent

		#region TextVAlign

		/// <summary>
		/// Indicates the text vertical alignment.
		/// </summary>
		public VAlign TextVAlign
		{
			get
			{
				return this.textVAlign;
			}
			set
			{
				if ( VAlign.Default == value )
					this.textVAlign = VAlign.Top;
							
				this.textVAlign = value;
			}
		}

		#endregion TextVAlign

		#region TextHAlign

		/// <summary>
		/// Indicates the text horizontal alignment.
		/// </summary>
		public HAlign TextHAlign
		{
			get
			{
				return this.textHAlign;
			}
			set
			{
				this.textHAlign = value;

				if ( HAlign.Left == value || HAlign.Default == value )
					this.TextAlign = HorizontalAlignment.Left;

				if ( HAlign.Center == value )
					this.TextAlign = HorizontalAlignment.Center;

				if ( HAlign.Right == value )
					this.TextAlign = HorizontalAlignment.Right;
			}
		}

		#endregion TextHAlign

		#region OwningElement

		internal EmbeddableUIElementBase		OwningElement
		{
			get
			{
				return this.owningElement;
			}
		}

		#endregion OwningElement

		#region Owner

		internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( null == this.OwningElement )
					return null;

				return this.OwningElement.Owner;
			}
		}

		#endregion Owner

		#region OwnerContext

		internal object OwnerContext
		{
			get
			{
				if ( null == this.OwningElement )
					return null;

				return this.OwningElement.OwnerContext;
			}
		}

		#endregion OwnerContext

		#region DisableOwnerOnLeaveNotification

		/// <summary>
		/// When set to true, the underlying editor will disable its onleave notification.
		/// </summary>
		public bool DisableOwnerOnLeaveNotification
		{
			get
			{
				return this.disableOwnerOnLeaveNotification;
			}
			set
			{
				this.disableOwnerOnLeaveNotification = value;
			}
		}

		#endregion DisableOwnerOnLeaveNotification

		#region AutoSizeEditInfo

		internal AutoSizeEditInfo AutoSizeEditInfo
		{
			get
			{
				if ( null == this.autoSizeEditInfo )
					this.autoSizeEditInfo = new AutoSizeEditInfo( this );

				return this.autoSizeEditInfo;
			}
		}
        #endregion // AutoSizeEditInfo

		#region IsFullTrust

		internal virtual bool IsFullTrust
		{
			get
			{
				return false;
			}
		}

		#endregion // IsFullTrust

		#region InitializeComponent

		private void InitializeComponent()
		{
		}

		#endregion InitializeComponent

		#region Overridden Events

		#region OnKeyDown

		/// <summary>
		/// Called when the control has focus and user presses a key.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			this.isAutoCompleteModeAndTabKeyPending = false;

			if ( null == this.OwningElement )
				return;

			this.OwningElement.Editor.RaiseKeyDownEvent( e );
			if ( e.Handled )
				return;

			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if ( null != textBoxListener )
			{
				textBoxListener.OnKeyDown( e );

				if ( e.Handled )
					return;
			}

			base.OnKeyDown( e );
		}
		#endregion OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Called when the control has focus and user releases a key.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if ( this.isAutoCompleteModeAndTabKeyPending )
			{
				this.isAutoCompleteModeAndTabKeyPending = false;

				if ( Keys.Tab == e.KeyData || ( Keys.Tab | Keys.Shift ) == e.KeyData )
					this.OnKeyDown( e );
			}

			if ( null == this.OwningElement )
				return;

			this.OwningElement.Editor.RaiseKeyUpEvent( e );
			if ( e.Handled )
				return;

			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if ( null != textBoxListener )
			{
				textBoxListener.OnKeyUp( e );

				if ( e.Handled )
					return;
			}

			base.OnKeyUp( e );
		}
		#endregion OnKeyUp

		#region OnKeyPress
		/// <summary>
		/// Called when the control has focus and user presses a key.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( null == this.OwningElement )
				return;

			this.OwningElement.Editor.RaiseKeyPressEvent( e );
			if ( e.Handled )
				return;

			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if ( null != textBoxListener )
			{
				textBoxListener.OnKeyPress( e );

				if ( e.Handled )
					return;
			}

			base.OnKeyPress( e );
		}
		#endregion OnKeyPress

		#region OnTextChanged
		/// <summary>
		/// Overridden. Called when the underlying textbox text has been changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnTextChanged(System.EventArgs e)
		{
			// If owning element is disposed off, bail out.
			//
			if ( null == this.OwningElement )
				return;

			if ( this.IgnoreTextChanged )
			{
				base.OnTextChanged( e );
				return;
			}

			if ( ! this.isAutoCompleteModeAndTabKeyPending )
			{
				this.recalcAutoSize = true;
				this.ProcessAutoSizeEdit( );

				// The flag controls when to fire/block the embeddable textbox
				// text changed notification.
				//
				if ( ! this.disableOnTextChanged && null != this.OwningElement )
				{
					IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

					if ( null != textBoxListener )
						textBoxListener.OnTextChanged( );
				}
			}

			base.OnTextChanged( e );
		}
		#endregion OnTextChanged

		#region OnGotFocus

		/// <summary>
		/// Overridden. Called when the embeddable textbox receives focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			this.isAutoCompleteModeAndTabKeyPending = false;

            if (null != this.OwningElement && this.OwningElement.Owner != null)
                this.OwningElement.Owner.OnEditorGotFocus(this.OwningElement.Editor);

			base.OnGotFocus( e );
		}

		#endregion OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// Overridden. Called when the embeddable textbox loses focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			this.isAutoCompleteModeAndTabKeyPending = false;

			if ( null == this.OwningElement )
			{
				base.OnLostFocus( e );
				return;
			}

            if (this.OwningElement.Owner != null)
                this.OwningElement.Owner.OnEditorLostFocus(this.OwningElement.Editor);

			// Restore the current selection inside the editor element being edited.
			//
			if ( null != this.OwningElement 
				&& this.OwningElement.IsInEditMode 
				&& this.OwningElement.Editor.SupportsSelectableText )
			{
				this.OwningElement.Editor.SelectionStart  = this.SelectionStart;
				this.OwningElement.Editor.SelectionLength = this.SelectionLength;
			}

			Form formOnWhichTextBoxIsOn = UltraControlBase.GetParentForm( this );
			
			if ( null == formOnWhichTextBoxIsOn )
				this.ProcessOnLeave( EventArgs.Empty );
			else
			{
				if ( null != formOnWhichTextBoxIsOn 
					&& this.IsOnUserControl( ) 
					&& Utilities.IsControlOnActiveForm(this)
					&& formOnWhichTextBoxIsOn.ActiveControl != this )
					this.ProcessOnLeave( EventArgs.Empty );
            }

			base.OnLostFocus( e );
		}

		#endregion OnLostFocus

		#region OnLeave

		/// <summary>
		/// Overridden. Called when the embeddable textbox loses focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(EventArgs e)
		{
			if ( null == this.OwningElement )
			{
				base.OnLeave( e );
				return;
			}			
			
			this.ProcessOnLeave( e );

			base.OnLeave( e );
		}

		#endregion OnLeave

		#region OnMouseDown

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if ( ! this.IsSimulatingMouseDown && null != this.OwningElement )
			{
				this.OwningElement.RaiseMouseDownEvent( this.OwningElement, e, false );

				EmbeddableEditorBase editor = this.OwningElement.Editor;
				IEmbeddableTextBoxListener textBoxListener = editor as IEmbeddableTextBoxListener;
				if ( null != textBoxListener )
					textBoxListener.OnMouseDown( e );
			}

			base.OnMouseDown( e );
		}
		#endregion OnMouseDown
		
		#region OnMouseUp

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if ( null != this.OwningElement )
			{
				this.OwningElement.RaiseMouseUpEvent( this.OwningElement, e, false );

				EmbeddableEditorBase editor = null == this.OwningElement ? null : this.OwningElement.Editor;
				IEmbeddableTextBoxListener textBoxListener = editor as IEmbeddableTextBoxListener;
				if ( null != textBoxListener )
					textBoxListener.OnMouseUp( e );
			}

			if ( this.IsDisposed )
				return;

			base.OnMouseUp( e );
		}
		#endregion OnMouseUp

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when mouse enters the control.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			if ( null != this.OwningElement )
				this.OwningElement.OnMouseEnter( );

			base.OnMouseEnter( e );
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Called when mouse leaves the control.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			if ( null != this.OwningElement )
				this.OwningElement.OnMouseLeave( );

			base.OnMouseLeave( e );
		}
		#endregion OnMouseLeave

		#region OnMouseWheel

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			HandledMouseEventArgs handledMouseEventArgs = e as HandledMouseEventArgs;

			if ( null != handledMouseEventArgs && handledMouseEventArgs.Handled )
				return;

			EmbeddableEditorBase editor = null == this.OwningElement ? null : this.OwningElement.Editor;
			if ( null != editor && editor.IsInEditMode )
			{
				// Raise the OnMouseWheel on the editor if it is in edit mode.
				//
				IEmbeddableTextBoxListener textBoxListener = editor as IEmbeddableTextBoxListener;
				if ( null != textBoxListener )
					textBoxListener.OnMouseWheel( e );
			}
		}

		#endregion OnMouseWheel
		
		#region OnReadOnlyChanged

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged( e );

			this.ApplyAppearance( );
		}

		#endregion // OnReadOnlyChanged

        #endregion Overridden Events		

		#region GetTextHeight

		private int GetTextHeight( )
		{
			Graphics	graphics		= DrawUtility.GetCachedGraphics( this );

			// Use a string that can have both the decenders as well as ascenders. "Wj" seems 
			// good for that purpose.
			SizeF		size			= DrawUtility.MeasureString( graphics, "Wj", this.Font, 
				this.Owner, this.OwnerContext );
			Size        sizeInt         = size.ToSize();

			int			height			= sizeInt.Height;
			
			DrawUtility.ReleaseCachedGraphics( graphics );

			// Account for the spell check error marker at the bottom of the text.
			//
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;
            UltraWinSpellChecker.IUltraSpellChecker spellChecker = owner != null
				? owner.GetSpellChecker( ownerContext ) : null;
			if ( null != spellChecker )
				height += spellCheckerErrorMarkerHeight;
			
			return height;
		}

		#endregion GetTextHeight

		#region InternalIsInputKey

		internal protected bool InternalIsInputKey( System.Windows.Forms.Keys keyData )
		{
			return base.IsInputKey( keyData );
		}

		#endregion InternalIsInputKey

		#region ProcessAutoSizeEdit

		private void ProcessAutoSizeEdit( )
		{
			if ( ! this.AutoSizeEditInfo.AutoSize || null == this.OwningElement )
				return;

			// Nothing to do while the textbox has no size.
			//
			if ( 0 == this.Bounds.Width || 0 == this.Bounds.Height )
				return;

			Control owner = this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );

			// Auto sizing
			// 
			int width = 0, height = 0, selStart = this.SelectionStart, selLength = this.SelectionLength;
			Graphics graphics = null;			
			
			try
			{
				graphics = Infragistics.Win.DrawUtility.GetCachedGraphics( this );

				width = this.Bounds.Width;
				height = this.Bounds.Height;

				SizeF size = Size.Empty;

				// Replace a null text with string.Empty.
				//
				string text = null == this.Text ? string.Empty : this.Text;

				if ( this.Multiline )
				{
                    // Always take the start size into account.
                    //
					if ( this.AutoSizeEditInfo.HasStartSize )
						width = Math.Max( width, this.AutoSizeEditInfo.StartSize.Width );

					if ( this.AutoSizeEditInfo.AddExtraLineForPadding )
						text = text + "\n" + "Wj";
					else
						text = text + "Wj";
					size = DrawUtility.MeasureString( graphics, text, this.Font, width,
						this.Owner, this.OwnerContext );
				}
				else
				{
					text = text + "W";
					size = DrawUtility.MeasureString( graphics, text, this.Font,
						this.Owner, this.OwnerContext );
				}

				width = (int)Math.Ceiling( size.Width );
				height = (int)Math.Ceiling( size.Height );

				Rectangle origBounds = this.OwningElement.Rect;

				if ( this.Multiline )
				{
					width = Math.Max( width, origBounds.Width );
				}

				if ( this.AutoSizeEditInfo.HasStartSize )
				{
					width = Math.Max( width, this.AutoSizeEditInfo.StartSize.Width );

					if ( this.Multiline )
						height = Math.Max( height, this.AutoSizeEditInfo.StartSize.Height );
				}

				if ( this.AutoSizeEditInfo.HasMaxSize )
				{
					if ( this.AutoSizeEditInfo.MaxSize.Width > 0 )
						width = Math.Min( width, this.AutoSizeEditInfo.MaxSize.Width );

					if ( this.Multiline && this.AutoSizeEditInfo.MaxSize.Height > 0 )
						height = Math.Min( height, this.AutoSizeEditInfo.MaxSize.Height );
				}

				if ( this.Multiline )
				{
					height = Math.Max( height, origBounds.Height );

					// Use the specified height padding, or 10 if none is specified.
					// 
					if ( this.AutoSizeEditInfo.MultiLineTextboxHeightPadding > -1 )
						height = height + this.AutoSizeEditInfo.MultiLineTextboxHeightPadding;
					else
						height = height + 10;

					// Keep the textbox within the owning control's visible client area.
					//
					Rectangle ownerControlClientRect = owner.RectangleToScreen( owner.ClientRectangle );
					Rectangle updatedTextboxRect = owner.RectangleToScreen( new Rectangle( 
						origBounds.Location, new Size( width, height ) ) );

					if ( updatedTextboxRect.Height > ownerControlClientRect.Height )
					{
						// Move the top to origin
						// 
						this.SetBounds( origBounds.Left, 0, width, owner.Height );
					}
					else if ( updatedTextboxRect.Bottom > ownerControlClientRect.Bottom )
					{
						// Still inside the control region but outside the client area. In such a case,
						// move the textbox up so it's within the client area.
						// 
						int diff = updatedTextboxRect.Bottom - ownerControlClientRect.Bottom;						
						this.SetBounds( origBounds.Left, origBounds.Top - diff, width, height );
					}
					else
					{
						this.SetBounds( origBounds.Left, origBounds.Top, width, height );
					}
					// --------------------------------------------------------------------------------

					// If the width/height we got are bigger than the area available to the editor,
					// show the borders so the editor appears distinguished.
					//
					if ( width > origBounds.Width || height > origBounds.Height )
						this.SetBorderStyle( BorderStyle.FixedSingle );
					else
						this.SetBorderStyle( BorderStyle.None );
				}
				else
				{
					if ( null != owner )
					{
						// Make sure it doesn't fall outside the parent control by checking to see
						// if the height goes outside it.
						//
						Rectangle ownerControlClientRect = owner.RectangleToScreen( owner.ClientRectangle );
						Rectangle textBoxRect = owner.RectangleToScreen( this.Bounds );

						int posAvail = ownerControlClientRect.Bottom - textBoxRect.Y;
						if ( posAvail > 0 && posAvail < height )
							height = posAvail;
					
						// Now use the parent's bounds to constrain the width.
						//
						try
						{
							ownerControlClientRect = owner.Parent.RectangleToScreen( owner.Bounds );
							textBoxRect = owner.RectangleToScreen( this.Bounds );

							posAvail = ownerControlClientRect.Right - textBoxRect.Left;
							width = Math.Min( width, posAvail );
						}
						catch
						{
						}
					}

					Rectangle rect = this.OwningElement.Rect;

					// Use the rect of the embeddable text box in the editor element if any.
					// 
					EditorWithText embeddableEditor = this.OwningElement.Editor as EditorWithText;
					if ( null != embeddableEditor )
						rect = embeddableEditor.TextBoxRect;
					// ------------------------------------------------------------------------

					int availWidth = rect.Right - this.Left;
					int availHeight = rect.Bottom - this.Top;

					// Add the two pixels to take into account the border
					//
					if ( width > availWidth || height > availHeight )
					{
						this.SetBorderStyle( BorderStyle.FixedSingle );
						width += 2;
						height += 2;
					}
					else
						this.SetBorderStyle( BorderStyle.None );

					if ( width < availWidth )
						width = availWidth;
					if ( height < availHeight )
						height = availHeight;

					// Set the width and the height of the textbox so that the editor element can have
					// that information when calculating it's size
					//
					this.SetBounds( this.Left, this.Top, width, height );
				}

				this.AutoSizeEditInfo.ProcessingAutoEdit = true;
		
				// Go to the last letter before restoring the selection.
				// 
				if ( null != this.Text && this.Text.Length > 0 )
					this.SelectionStart = this.Text.Length - 1;

				this.SelectionStart = selStart;
				this.SelectionLength = selLength;
			}
			finally
			{
				if ( null != graphics )
					DrawUtility.ReleaseCachedGraphics( graphics );
			}
		}

		#endregion ProcessAutoSizeEdit

		#region SetFocusWithValidation

		internal bool SetFocusWithValidation( )
		{
			if ( this.Focused )
				return true;

			bool success = Utilities.FocusControl( this );

			if ( ! success && null != this.OwningElement )
				this.OwningElement.Editor.ExitEditMode( false, true );

			return success;
		}
		
		#endregion SetFocusWithValidation

		#region SetBorderStyle

		internal void SetBorderStyle( BorderStyle borderStyle )
		{
			// Setting the border style of the underlying textbox control can cause leave
			// notifications which we should ignore. Use the disableOwnerOnLeaveNotification
			// flag to do that.
			//
			bool origDisableOwnerOnLeaveNotification = this.DisableOwnerOnLeaveNotification;
			
			try
			{
				if ( ! origDisableOwnerOnLeaveNotification )
					this.DisableOwnerOnLeaveNotification = true;
				
				this.BorderStyle = borderStyle;
			}
			finally
			{
				if ( ! origDisableOwnerOnLeaveNotification )
					this.DisableOwnerOnLeaveNotification = false;
			}
		}

		#endregion SetBorderStyle

		#region IsOnUserControl

		internal bool IsOnUserControl( )
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					permission.Assert( );

				if ( null == this.Parent )
					return false;

				Control c = this.Parent;
				while ( null != c )
				{
					if ( c is UserControl )
						return true;

					c = c.Parent;
				}

				return false;
			}
			catch ( System.Security.SecurityException )
			{
				return false;
			}
		}

		#endregion IsOnUserControl

		#region ProcessOnLeave
		private void ProcessOnLeave( EventArgs e )
		{
			try
			{
				bool isOnActiveForm = Utilities.IsControlOnActiveForm( this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext ) );
				if ( ! isOnActiveForm )
				{
					// If the owning control is not on the active form, then reset
					// the flags so that the leave notification is processed.
					//
					this.disableOwnerOnLeaveNotification = false;
					this.disableOnLeave = false;
				}
			}
			catch
			{
			}

			if ( ! this.disableOnLeave && ! this.disableOwnerOnLeaveNotification )
			{
				if ( ! this.OwningElement.Editor.IsExitingEditMode )
					this.OwningElement.Owner.OnLeaveEditor( this.OwningElement.Editor );

				if ( null == this.OwningElement )
					return;

				IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if ( null != textBoxListener )
					textBoxListener.OnLeave( );

				// Dirty the element if it is no longer the element being edited.
				// 
				if ( this.OwningElement != this.OwningElement.Editor.ElementBeingEdited )
				{
					owningElement.DirtyChildElements( true );
				}
			}
		}

		#endregion ProcessOnLeave

		#region SetFont
		/// <summary>
		/// Sets the specified font to the underlying <seealso cref="TextBox" /> control.
		/// </summary>
		/// <param name="appData">Appearance data to set.</param>
        /// <param name="owningControl">Control to be used as a reference for default values.</param>
		internal void SetFont( ref AppearanceData appData, Control owningControl )
		{
            Font orgFont = owningControl != null ? owningControl.Font : null;

			FontData fontData			= appData.FontData;
            Font baseFont = owningControl != null ? orgFont : Control.DefaultFont;
            Font newFont = fontData.CreateFont(baseFont);
			
			if ( null != newFont )
				this.Font = newFont;
			else
                this.Font = orgFont;
		}
		#endregion SetFont
    
		#region ApplyAppearance()
		internal void ApplyAppearance()
		{
			AppearanceData appData = new AppearanceData( );

			AppearancePropFlags flags = AppearancePropFlags.BackColor
				| AppearancePropFlags.ForeColor | AppearancePropFlags.FontName
				| AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
				| AppearancePropFlags.BackColorDisabled
				| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline
				| AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize
				| AppearancePropFlags.ThemedElementAlpha | AppearancePropFlags.Cursor;

			if ( null != this.OwningElement && null != this.OwningElement.Owner )
			{
				this.OwningElement.InitAppearanceInternal( ref appData, ref flags );
				this.ApplyAppearance( appData );
			}
		}
		#endregion // ApplyAppearance()

		#region OnClick

		/// <summary>
		/// OnClick
		/// </summary>
		protected override void OnClick( System.EventArgs e )
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if ( null != textBoxListener )
					textBoxListener.OnClick( );
			}
			
			base.OnClick( e );
		}

		#endregion // OnClick

		#region OnDoubleClick

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		protected override void OnDoubleClick( System.EventArgs e )
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if ( null != textBoxListener )
					textBoxListener.OnDoubleClick( );
			}
			
			base.OnDoubleClick( e );
		}

		#endregion // OnDoubleClick
	
		#region OnMouseHover

		/// <summary>
		/// OnMouseHover
		/// </summary>
		protected override void OnMouseHover( System.EventArgs e )
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if ( null != textBoxListener )
					textBoxListener.OnMouseHover( );
			}
			
			base.OnMouseHover( e );
		}

		#endregion // OnMouseHover

		#region OnMouseMove

		/// <summary>
		/// OnMouseMove
		/// </summary>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener	= this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if ( null != textBoxListener )
					textBoxListener.OnMouseMove( e );
			}
			
			base.OnMouseMove( e );
		}

		#endregion // OnMouseMove

        #region IsSimulatingMouseDown

		/// <summary>
		/// IsSimulatingMouseDown
		/// </summary>
		protected virtual bool IsSimulatingMouseDown
		{
			get{ return false; }
		}

		#endregion // IsSimulatingMouseDown

		#region IEmbeddedControl Implementation

		UIElement IEmbeddedControl.OwningElement
		{
			get { return this.owningElement; }
		}

		#endregion // IEmbeddedControl Implementation

        #region IgnoreTextChanged

        internal virtual bool IgnoreTextChanged
        {
            get { return false; }
        }

        #endregion // IgnoreTextChanged

        #region IsInIMEComposition

        /// <summary>
        /// Indicates whether an IME composition is in progress.
        /// </summary>
        internal virtual bool IsInIMEComposition
        {
            get { return false; }
        }

        #endregion // IsInIMEComposition
    }
}
