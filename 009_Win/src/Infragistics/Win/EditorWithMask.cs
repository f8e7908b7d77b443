using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Text;
using System.Collections.Specialized;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Security;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
    /// <summary>
    /// An editor which provides data input through an input masking display.
    /// </summary>
    /// <remarks>
    /// <p class="body">Editors are lightweight objects that you can use to display their text in lists, either on a drop-down window or in a grid. The EditorWithMask is an editor that provides data input utilizing an input masking display.</p>
    /// <p class="body">An input mask controls entry of valid values and simplifies the entry of data that has common, underlying features. When the number of valid choices is limited, or the input pattern is fixed, using a mask allows you to easily validate the input.</p>
    /// <p class="body">The appearance of this editor can be modified using the standard Editor appearance members: <b>Appearance, BorderStyle, TextHAlign, TextVAlign, ImageHAlign,</b> <b>and ImageVAlign.</b> However, you can also distinguish between the literals and prompts of a custom mask, using the <b>MaskLiteralsAppearance</b> and <b>PromptCharAppearance</b> members of the Editor Interface. In addition, you can use the Appearance properties of the <b>EditorButton</b> <b>EditorButtons</b> of <see cref="EmbeddableEditorButtonBase"/> to set up and modify the appearance of editing buttons that appear on the editor.</p>
    /// <p class="body">Specify the valid set of characters for input by setting the <b>InputMask</b> property either directly in code, or through the <b>InputMask</b> property member of the <b>MaskInfo</b> class. The <b>Mask</b> property of EditorWithMask returns a reference to this member class. Define a mask by concatenating strings of Mask Input Characters in any combination and length that satisfies your data-validation requirements. For more information about these individual Mask Input Characters and their combinations, as well as for exact masking sequence counterparts, refer to the Remarks section in the topic <b>Input Masking</b>.</p>
    /// <p class="body">When the EditorWithMask enters edit mode, the text includes input prompts at each editable position as well as the literal characters. For example, the masking sequence <b>|(###|)-|###|-|####|</b> might result in the display of the nine spaces for the telephone number, literal characters in parentheses, and the input prompts <b>(___)-___-____</b>.</p>
    /// <p class="body">There are several ways to customize the appearance of the EditorWithMask. See the following properties : <b>PadChar</b> and <b>PromptChar,</b> in the topic <b>Customizing the Masked Edit Display</b>; <b>BorderStyle,</b> in the topic <b>Setting the Editor Border Style</b>; <b>Appearance and Text Alignment</b>; and <b>MaskLiteralsAppearance</b> and <b>PromptCharAppearance</b>. Care must be taken to avoid making changes that alter the text length of the editor, however, such as SpinButtonDisplayStyle, or <b>Spinning</b>.</p>
    /// </remarks>
    public class EditorWithMask : EmbeddableEditorButtonBase, ICloneable
    {
		#region Private Variables

        internal const string AppStylingSelectedTextForeColor = "SelectedTextForeColor";
        internal const string AppStylingSelectedTextBackColor = "SelectedTextBackColor";
        private EditInfo editInfo = null;
		private System.Windows.Forms.Timer caretTimer = null;
		private KeyActionMappings keyActionMappings = null;
		private EditContextMenu editContextMenu = null;
		private Control lastHookedControl = null;
		private bool showHideCaretFlag = false;
        private MaskInfo	lastEditInfo_MaskInfo	  = null;
		private EditorWithMaskEmbeddableUIElement  lastEditInfo_MaskElement = null;

        // This saves us from querying editInfo everytime we need to reference the 
        // display chars (get the display chars property).
        //
        private SectionsCollection displayChars_Sections = null;
        private DisplayCharsCollection displayChars      = null;

        /// <summary>
        /// Invalid Operation indicates that and edit action was attempted
        /// that resulted in no action (usually backspacing, deleting, or 
        /// typing past the last edit section boundary). This is in addition 
        /// to the beep tone, and can be used to trigger a custom action.
        /// </summary>
        [ LocalizedDescription("LD_EditorWithMask_E_InvalidOperation") ]
		public event EditorWithMask.InvalidOperationEventHandler InvalidOperation;

        /// <summary>
        /// Invalid Char indicates that an invalid character was attempted to 
        /// be typed into the control (usually a non numeric character in 
        /// a numeric section). This is in addition to the beep tone, and can
        /// be used to trigger a custom action.
        /// </summary>
        [ LocalizedDescription("LD_EditorWithMask_E_InvalidChar") ]
		public event EditorWithMask.InvalidCharEventHandler	InvalidChar;
        

        private SpinButtonDisplayStyle spinButtonDisplayStyle = SpinButtonDisplayStyle.None;
        private System.Drawing.Color selectedTextBackColor = System.Drawing.Color.Empty;
        private System.Drawing.Color selectedTextForeColor = System.Drawing.Color.Empty;
        private bool spinWrap = false;
        private bool inMouseDownGivingFocusToControl = false;
        private bool displayNullTextWhenNotFocused = false;
        private bool displayFormattedTextWhenNotFocused = false;
        private string lastShortDatePattern=null, lastDefaultDateMask=null;
        private char lastDateSeparator;
        private string lastShortTimePattern = null, lastDefaultTimeMask = null;
        private char lastTimeSeparator;
        private ShowInkButton showInkButton;
        private Dictionary<MaskCache, SectionsCollection> parsedMaskHash = null;
        private Type expectedType = null;

        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <b>EditorWithMask</b> instance.
        /// </summary>
        public EditorWithMask( ) : this(null)
        {
	    }

		MaskedEditTabNavigation tabNavigation = MaskedEditTabNavigation.NextSection;

		bool allowShiftingAcrossSections = true;

        /// <summary>
        /// Initializes a new <b>EditorWithMask</b> instance.
        /// </summary>
        /// <param name="defaultOwner">Default owner of the editor</param>
        public EditorWithMask( EmbeddableEditorOwnerBase defaultOwner ) : base(defaultOwner)
        {
			this.EditorSharedObjectName = "EditorWithMask";

			this.caretManager = new EditorCaretManager( this );
			this.caretManager.ShowCursor = true;

            this.Reset( );
        }

        #endregion // Constructor

        #region CanFocus

        /// <summary>
        /// Overridden. Always returns false.
        /// </summary>
        public override bool CanFocus
        {
            get
            {
                // No special masked edit processing is performed when the 
                // control gets focus, so always return false.
                return false;
            }
        }
        #endregion //CanFocus

		#region Focused	
		/// <summary>
		/// Returns true if the editor has focus within the container (never returns true).
		/// </summary>
		public override bool Focused 
		{
			get
			{
				return false;
			}
		}
		#endregion	//Focused

		#region Value
		/// <summary>
		/// Returns or sets the value read from or to be written to the underlying data bound cell. 'Value' property provides 
		/// access to the editor's display data. Setting the 'Value' of an editor instance essentially tells the outside 
		/// world that the data has changed through the editor. This will cause the value to be converted to underlying 
		/// bound cell's data type and committed to the cell's data binding source. An exception is raised if the value 
		/// is not of valid type (typically will raise <b>InvalidMaskedEditorValueException</b> exception).
		/// </summary>
		/// <remarks>
		/// This property's value is maintained in the object's native data type. For example, if the <see cref="DataValueToText"/> 
		/// method targets a cell containing DateTime values, then the Value property stores a DateTime object for storage 
		/// and retrieval, but is displayed as text within the editor. Also note that the cache will only be used if the 
		/// <see cref="DataValueToText"/> method is called with a targetValue whose type is the same as the DataType of the editor.
		/// </remarks>
		public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
                this.EnsureInEditMode();
				this.MaskedEditElementBeingEdited.SyncOwnerInfo( );

				// The value needs to be in the format of the edit element
				EmbeddableUIElementBase editElement = this.ElementBeingEdited;
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor
					, editElement.Owner, editElement.OwnerContext );

				this.MaskedEditElementBeingEdited.EditInfo.Value = value;
			}
		}
		#endregion // Value

		#region CurrentEditText
		/// <summary>
		/// Returns the current text. Throws an exception if the editor is not in edit mode. Always 
		/// use CurrentEditText property to access the current edit text viewed by the end-user instead 
		/// using Value property and DataValueToText method. For example, when the input is invalid 
		/// Value property will not reflect the edit text.
		/// </summary>
		/// <remarks>
		/// The CurrentEditText property returns the state of the editor while in-place editing. If you need to maintain 
		/// state while the object is being edited then use the Value property and then translate the object's current 
		/// value to a display value using the associated editor object's DataValueToText method.
		/// </remarks>
		[ Browsable(false) ]
		public override string CurrentEditText 
		{
			get 
			{
                this.EnsureInEditMode();
				return this.GetText( MaskMode.IncludeBoth );
			}
		}
		#endregion	//CurrentEditText

		#region IsValid
		/// <summary>
		/// Returns true if the <see cref="Value"/> has valid value.
		/// </summary>
		public override bool IsValid 
		{
			get 
			{
				string dummyString;
				return this.IsValidValue( out dummyString );
			}
		}
		#endregion	//IsValid

		#region Focus

		/// <summary>
		/// To set the focus to the EditorWithMask, use the Control's Focus method.
		/// </summary>
		/// <returns>Always returns false.</returns>
		public override bool Focus()
		{
			return false;
		}
		#endregion	//Focus

		#region CanEditType

		/// <summary>
		/// Returns true if the editor supports editing of objects of the specified type.
		/// </summary>
		/// <param name="type">Type of the cell.</param>
		/// <returns>True if the specified type can be edited with this editor.</returns>
		/// <remarks><para>This method is typically used by controls to check if the editor can be used with the type of the cell.</para></remarks>
		public override bool CanEditType( Type type )
		{
			// Return true even if we don't support the type
			// if there a DataFilter in place (similar treatment
			// as EmbeddableTextEditor).
			//
			if ( null != this.DataFilter )
				return true;
			else
				return SupportsDataType( type );
		}

		#endregion // CanEditType

		#region CanRenderType

		/// <summary>
		/// Returns true if the editor supports rendering of objects of the specified type.
		/// </summary>
		/// <param name="type">Type of the cell.</param>
		/// <returns>True if the specified type can be rendered with this editor.</returns>
		/// <remarks><para>This method is typically used by controls to check if the editor can be used with the type of the cell.</para></remarks>
		public override bool CanRenderType( Type type )
		{
			return this.CanEditType( type );
		}
		#endregion	//CanRenderType
	
		#region GetSize
		
		/// <summary>
		/// Gets the size of the editor.
		/// </summary>
		/// <param name="sizeInfo">Size inofrmation. Members of this structure provide information on the owner of the editor and context of the owner.</param>
		/// <returns>The size of the editor.</returns>
		protected override System.Drawing.Size GetSize( ref EditorSizeInfo sizeInfo ) 
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			// Determine mask information
			string mask;
			bool maskValid = this.ResolveInputMask( owner, ownerContext, out mask );
			if ( null == mask || mask.Length <= 0 )
			{
				mask = "#######";
				maskValid = false;
			}

			// Determine the worst case width
			string longestString = mask;
			string longestString2 = null;
			if ( sizeInfo.Full && maskValid )
			{
				// Set the test value to something "big"
				object testValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor
					, owner, ownerContext );

				if ( null != testValue )
				{
					longestString = this.DataValueToText( testValue, owner, ownerContext );
					if ( null == longestString || longestString.Length <= 0 )
						longestString = testValue.ToString( );
				}
			}
			else
			{
				// Convert the mask to a text
				StringBuilder longestStringBuilder = new StringBuilder( mask );
				longestStringBuilder.Replace( '#', '0' );
				longestStringBuilder.Replace( '9', '0' );
				longestStringBuilder.Replace( 'n', '0' );					
				longestString = longestStringBuilder.ToString( );
			}

			if ( null == longestString || longestString.Length <= 0 )
				longestString = "#######";

			string format;
			IFormatProvider formatProvider;
			owner.GetFormatInfo( ownerContext, out format, out formatProvider );

			// Use the formatted text if it is longer. The base conversion is used
			// to avoid the masking functionality.
			if ( format != null && format.Length > 0 )
			{
				object maxValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );

				longestString2 = this.InternalBaseDataValueToText( maxValue, owner, ownerContext );

                if ( null != longestString2 && longestString2.Length > longestString.Length )
                    longestString = longestString2;
			}

			Font baseFont = EditorWithMask.GetBaseFont( owner, ownerContext );
			Font promptCharFont = null;
			Font maskLiteralsFont = null;

			Graphics g = owner.GetCachedGraphics( ownerContext );

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags;
			int height = 0;
			int width = 0;

			// First check the "Editor" appearance
			flags = AppearancePropFlags.FontData;
			appData.ResetFontData( );
			ResolveAppearance( ref appData, ref flags, owner, ownerContext );

			maskLiteralsFont = baseFont;

			if ( appData.HasFontData )
				promptCharFont = appData.CreateFont( baseFont );

			if ( null != promptCharFont )
				maskLiteralsFont = promptCharFont;
				
			height = maskLiteralsFont.Height;

			EmbeddableUIElementBase editElement = this.ElementBeingEdited;
			bool isEditElement = editElement != null && editElement.Owner == owner && editElement.OwnerContext == ownerContext;

			if ( isEditElement )
			{
				char promptChar;
				if ( owner.GetPromptChar( ownerContext, out promptChar ) )
				{
					if ( ' ' == promptChar )
					{
						StringFormat stringFormat = new StringFormat( StringFormatFlags.MeasureTrailingSpaces );
						width = Math.Max( width, System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, longestString, maskLiteralsFont, PointF.Empty, stringFormat ) ).Width );
					}
					else
						width = Math.Max( width, System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, longestString, maskLiteralsFont ) ).Width );
				}
				else
					width = Math.Max( width, System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, longestString, maskLiteralsFont ) ).Width );
			}
			else
				width = Math.Max( width, System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, longestString, maskLiteralsFont ) ).Width );
			
			if ( sizeInfo.MaxTextWidth > 0 )
				width = Math.Min( sizeInfo.MaxTextWidth, width );

			if ( null != promptCharFont )
			{
				promptCharFont.Dispose( );
				promptCharFont = null;
			}

			// Then check the "MaskLiterals" appearance
			flags = AppearancePropFlags.FontData;
			appData.ResetFontData( );
			this.ResolveMaskLiteralsAppearance( ref  appData, ref  flags, owner, ownerContext );

			if ( appData.HasFontData )
			{
				maskLiteralsFont = appData.CreateFont( baseFont );

				if ( null != maskLiteralsFont )
				{
					height = Math.Max( height, maskLiteralsFont.Height );
					// Keep the old width if it's wider
					width = Math.Max(width, System.Drawing.Size.Ceiling(DrawUtility.MeasureString(g,longestString,maskLiteralsFont)).Width );
					maskLiteralsFont.Dispose( );
					maskLiteralsFont = null;
				}
			}

			// Then check the "PromptChar" appearance
			flags = AppearancePropFlags.FontData;
			appData.ResetFontData( );
			this.ResolvePromptCharAppearance( ref appData, ref flags, owner, ownerContext );

			if ( appData.HasFontData )
			{
				promptCharFont = appData.CreateFont( baseFont );

				if ( null != promptCharFont )
				{
					height = Math.Max( height, promptCharFont.Height );
					// Keep the old width if it's wider
					width = Math.Max(width, System.Drawing.Size.Ceiling(DrawUtility.MeasureString(g,longestString,promptCharFont)).Width );
						
					promptCharFont.Dispose( );
					promptCharFont = null;
				}
			}
						
			height += 1;

			// Add padding
			Size padding;
			if ( !owner.GetPadding( ownerContext, out padding ) )
				padding = new Size(EditorWithMask.DEFAULT_PADDING,EditorWithMask.DEFAULT_PADDING);

			height += padding.Height * 2;
			width += padding.Width * 2;

			// Add the button size
			if (!sizeInfo.ValueOnly)
			{
				IInkProvider inkProvider = this.GetInkProvider( owner, ownerContext );

				if ( this.ResolveShowInkButton( inkProvider,  owner,  ownerContext ) )
				{	
					Size inkButtonSize = inkProvider.GetInkEditorPopupButtonSize( new Size( Math.Max( width, height + 2 ), height + 2 ) );
                    width += inkButtonSize.Width + 2;
				}

				// Add the button size
				width += this.CalculateButtonExtent(owner,ownerContext);
			}

			// Add the borders
			if ( sizeInfo.IncludeBorders ) 
			{
				int borderThickness;

				UIElementBorderStyle borderStyleActual = UIElementBorderStyle.Inset;

				borderThickness = EditorWithMask.GetBorderThickness( borderStyleActual );
				height += 2 * borderThickness;
				width += 2 * borderThickness;
			}

			// Add in the spin button if it is to be displayed
			if (!sizeInfo.ValueOnly && this.SpinButtonDisplayStyle != SpinButtonDisplayStyle.None ) 
			{
				width += SystemInformation.VerticalScrollBarWidth;
			}

			owner.ReleaseCachedGraphics( g );

			appData = new AppearanceData();
			flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign;
			if ( ! isEditElement )
				this.ResolveOwnerNullTextAppearance( ref appData, ref flags, owner, ownerContext );

			ResolveAppearance( ref appData, ref flags, owner, ownerContext );

			// If the image is centered, then it's not included in the size.
			//
			if ( null != appData.Image && HAlign.Center != appData.ImageHAlign )
			{
				Image image = appData.GetImage( owner.GetImageList( ownerContext ) );
				if ( null != image )
					width += Math.Max( image.Width + 4, height );
			}

			return new System.Drawing.Size( width, height );
		}

		#endregion // GetSize

		#region GetEmbeddableElement

		/// <summary>
		/// Returns the type of the embedable element that this editor uses for rendering and/or editing.
		/// </summary>
		/// <returns>Type of the embeddable UI element that is used with this editor.</returns>
		public override Type GetEmbeddableElementType() 
		{
			return typeof(EditorWithMaskEmbeddableUIElement);
		}

		/// <summary>
		/// Returns the embeddable element that the editor uses to display and/or edit itself.
		/// </summary>
		/// <param name="parentElement">Parent element to which the embeddable element will be parented to.</param>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="includeEditElements">If true, the UIElement will contain either an embeddable text box or combo box.</param>
		/// <param name="reserveSpaceForEditElements">If true, the element will still include an appropriate sub element for an edit control but will not include the actual edit control in that edit sub element.</param>
		/// <param name="drawOuterBorders">If true draw the element with its own borders or draw the element as if it is part of another (Row) element.</param>
		/// <param name="isToolTip">Tool tip flag</param>
		/// <param name="previousElement">The element which was used when the subclass was last asked to get an embeddable element. If the return value is new element, then the previous element will be disposed of by the caller.  If the subclass returns this element then it is up to the subclass to handle any disposal of any child elements as necessary.  This will often be null or of a different element type as multiple appearances and controls can use the same editor against different types of objects, which require a different appearance and sometimes a different element structure.</param>
		/// <returns>The embeddable UI element used to display and/or edit the cell.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement) 
		{
			EditorWithMaskEmbeddableUIElement element = null;
			if ( null != previousElement && null != previousElement.GetType( ) &&
				previousElement.GetType( ) == typeof( EditorWithMaskEmbeddableUIElement ) )
			{
				element = previousElement as EditorWithMaskEmbeddableUIElement;
			}

			// If the previous element is the value element, then reinitialize it and return it.
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return previousElement;
			}
			else if ( null != element && parentElement == element.Parent )
			{
				element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				return element;
			}

			// Create new element for the embedabble editor element and return back.
			element = new EditorWithMaskEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			// Return the element to the caller.
			return element;
		}
		#endregion //GetEmbeddableElement

		#region IsInputKey
		
		/// <summary>
		/// Determines if the key is used to input data into the editor.
		/// </summary>
		/// <param name="keyDataArg">A combination of shift, control or alt key codes</param>
		/// <returns>True indicates that the editor will process the key otherwise it will ignore it.</returns>
		/// <remarks>
		/// <p class="note">Note: this is different from the IsInputChar method, since this method expects a combination of key codes.</p>
		/// </remarks>
		public override bool IsInputKey(Keys keyDataArg)
		{
			if ( !this.IsInEditMode )
				return false;

			EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;

			if ( null == editInfo || ! editInfo.IsInitialized )
				return false;

			if ( (keyDataArg & Keys.Alt) == Keys.Alt)
				return false;

			Keys key = Keys.KeyCode & keyDataArg;

			MaskedEditState currentState = this.CurrentState;

			if ( Keys.Tab == key )
			{
				if ( editInfo.SelectionStart == 0 && 
					editInfo.GetTotalNumberOfDisplayChars() == editInfo.SelectionLength )
					return false;
                // We don't want to send any tab keys until we are in the right position, 
                // so we have to be on the last or see foreward navigation
                if ((keyDataArg & Keys.Shift) == Keys.Shift)
                {
                    if (0 != ((int)MaskedEditState.SelectionAtFirstEditSection & 
                        (int)currentState ) ||
                        0 != ((int)MaskedEditState.SelectionAtFirstDisplayChar & 
                        (int)currentState ) ||
                        0 != ((int)MaskedEditState.SelectionAtFirstEditChar & 
                        (int)currentState ) )
                        return false;
                }
                else
                {
                    if (0 != ((int)MaskedEditState.SelectionAtLastEditSection & 
                        (int)currentState ) ||
                        0 != ((int)MaskedEditState.SelectionAtLastDisplayChar & 
                        (int)currentState ) ||
                        0 != ((int)MaskedEditState.SelectionAtLastEditChar & 
                        (int)currentState ) )
                        return false;
                }
			}
            else if ( Keys.Left == key )
            {
                return true;
            }
            else if ( Keys.Right == key )
            {
                return true;
            }
            else if ( Keys.Up == key || Keys.Down == key ||
                Keys.Home == key || Keys.End == key ||
                Keys.Back == key || Keys.Delete == key ||
                Keys.Insert == key )
                return true;

			// send apps and shift f-10 to the edit control.
			if ( key == Keys.Apps || ((keyDataArg & Keys.Shift) == Keys.Shift && key == Keys.F10))
				return true;

			// check key mappings
			if ( null != KeyActionMappings && KeyActionMappings.IsKeyMapped(keyDataArg,(int)currentState) )
				return true;

			return false;
		}
		#endregion	//IsInputKey

		#region SupportsSelectableText

		/// <summary>
		/// Indicates if the editor supports selectable text.		
		/// </summary>
		public override bool SupportsSelectableText
		{
			get{ return true; }
		}
		#endregion	//SupportsSelectableText

		#region ResolveShowInkButton
		/// <summary>
		/// Determines if the ink button should be displayed.
		/// </summary>
		/// <param name="inkProvider">Ink provider to be used for rendering ink.</param>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <returns>Boolean that determines whether the ink button should be displayed or not.</returns>
		public override bool ResolveShowInkButton( IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton( this.showInkButton, inkProvider, owner, ownerContext );
		}

		#endregion // ResolveShowInkButton

		#region IsValidValue
		
		/// <summary>
		/// Determines if the value is valid.
		/// </summary>
		/// <param name="errorMessage">Error message</param>
		/// <returns>Returns true if the value is valid.</returns>
		public override bool IsValidValue(out string errorMessage)
		{
			if ( !this.IsInEditMode )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_14") ); //Editor is not in edit mode

			bool success;
			object val = null;
			errorMessage = null;

            EmbeddableUIElementBase elem = this.ElementBeingEdited;

			try
			{
				val = GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, out success, elem.Owner, elem.OwnerContext
					, out errorMessage );
			}
			catch( InvalidMaskedEditorValueException )
			{
				return false;
			}

			if (!success)
				return false; //Exception Calling Get

			// Make sure the value is within a specified range
			if ( !ValueSatisfiesConstraints( val, out errorMessage ) )
				return false;

			// All tests succeeded
			return true;
		}		
		#endregion //IsValueValid

		#region GetEditSelectionLength

		/// <summary>
		/// Returns the length of the text content that is selected
		/// </summary>
		protected override int SelectionLengthInternal 
		{
			get
			{
				return this.MaskedEditElementBeingEdited.EditInfo.SelectionLength;
			}
			set
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectionLength = value;
			}
		}
		#endregion // GetEditSelectionLength

		#region GetEditSelectionStart

		/// <summary>
		/// Returns the starting poistion of the selection in the text content.
		/// </summary>
		protected override int SelectionStartInternal 
		{
			get
			{
				return this.MaskedEditElementBeingEdited.EditInfo.SelectionStart;
			}
			set
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectionStart = value;
			}
		}
		#endregion // GetEditSelectionStart

		#region SelectedTextInternal

		/// <summary>
		/// Gets or sets the selected text string.
		/// </summary>
		protected override string SelectedTextInternal 
		{
			get
			{
				return this.MaskedEditElementBeingEdited.EditInfo.SelectedText;
			}
			set
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectedText = value;
			}
		}

		#endregion // SelectedTextInternal

		#region TextLength

		/// <summary>
		/// Returns the length of the text content.
		/// </summary>
		protected override int TextLengthInternal 
		{
			get
			{
				return this.MaskedEditElementBeingEdited.EditInfo.GetTotalNumberOfDisplayChars( );
			}
		}
		#endregion // TextLength

		#region OnOwnerKeyDown

		/// <summary>
		/// The owner has picked up a key down experience.
		/// </summary>
		/// <param name="e">Keys Event Arguements</param>
		protected override void OnOwnerKeyDown( KeyEventArgs e )
		{
			EditorWithMaskEmbeddableUIElement maskEditElement = this.MaskedEditElementBeingEdited;

			if ( null == maskEditElement )
				return;

			KeyActionMappingsBase keyActionMappings = this.KeyActionMappings;
			EditInfo editInfo = maskEditElement.EditInfo;

			if ( null != keyActionMappings )
			{
				SpecialKeys modifierKeys = (SpecialKeys)0;

				if ( e.Shift )
					modifierKeys |= SpecialKeys.Shift;

				if ( e.Control )
					modifierKeys |= SpecialKeys.Ctrl;

				if ( e.Alt )
					modifierKeys |= SpecialKeys.Alt;

				KeyActionMappingBase[] maps = keyActionMappings.GetActionMappings(e.KeyCode, 
					(int)this.CurrentState,modifierKeys);

				if (null != maps && maps.Length > 0)
				{
					for (int i=0; i < maps.Length;i++)
						editInfo.PerformAction( 
							(MaskedEditAction)maps[i].ActionCode,
							e.Shift,e.Control);
					
					e.Handled = true;
				}
			}

			if ( e.Handled && Keys.Decimal == e.KeyCode && editInfo != null )
			{
				editInfo.skipNextDecimalKeyPress = true;
			}
		}
		#endregion	//OnOwnerKeyDown

		#region OnOwnerKeyPress
		/// <summary>
		/// The owner has picked up a key pressed experience.
		/// </summary>
		/// <param name="e">Keys Event Arguements</param>
		protected override void OnOwnerKeyPress( KeyPressEventArgs e )
		{			
			EditorWithMaskEmbeddableUIElement maskEditElement = this.MaskedEditElementBeingEdited;

			if ( null != maskEditElement )
			{
				bool handled = maskEditElement.EditInfo.ProcessKeyPress( e );
				e.Handled = handled;
			}
		}
		#endregion	//OnOwnerKeyPress

		#region OnOwnerKeyUp
		/// <summary>
		/// The owner has picked up a key up experience.
		/// </summary>
		/// <param name="e">Keys Event Arguements</param>
		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{			
			EditorWithMaskEmbeddableUIElement maskEditElement = this.MaskedEditElementBeingEdited;

			if ( e.KeyData == Keys.Apps || (e.Shift && e.KeyValue == 121 )) // shift f-10
			{
				if ( null != maskEditElement )
				{
                    Rectangle rect = maskEditElement.Rect;
				
					//center it in the element
					int centerX = rect.Width/2;
					int centerY = rect.Height/2;
					
					this.ShowContextMenu( new Point( centerX,centerY ) );
				}
			}
			
		}
		#endregion	//OnOwnerKeyUp	    

		#region OnDispose

		/// <summary>
		/// Called to dispose object
		/// </summary>
		protected override void OnDispose( )
		{
			if ( this.IsInEditMode )
				this.ExitEditMode( true, false );

			if ( null != this.caretManager )
			{
				this.caretManager.Dispose( );
				this.caretManager = null;
			}

			if ( this.caretTimer != null )
			{
				this.caretTimer.Tick -= new EventHandler( this.CaretTimerTick );
				this.caretTimer.Stop( );
				this.caretTimer.Dispose( );
				this.caretTimer = null;
			}			

			if ( null != this.editInfo )
				this.editInfo.Dispose( );

			this.editInfo = null;

            if (this.parsedMaskHash != null)
            {
                foreach (SectionsCollection sections in this.parsedMaskHash.Values)
                    sections.Dispose();

                this.parsedMaskHash = null;
            }

			base.OnDispose( );
		}
		#endregion	//OnDispose

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after an editor enters edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			if ( this.IsInEditMode )
			{
				EditorWithMaskEmbeddableUIElement editElement = this.MaskedEditElementBeingEdited;

				if ( null != editElement )
				{
					// make sure the input mask and sections are up to date
					if ( null != editElement.MaskInfo )
						editElement.MaskInfo.DirtyCachedValue();

					editElement.DirtyChildElements( true );

					editElement.SyncOwnerInfo( true );							
                        
					if ( null != this.lastHookedControl )
					{
						this.lastHookedControl.Leave -= new EventHandler( this.OnControlLeave );
						this.lastHookedControl.LostFocus -= new EventHandler( this.OnControlLostFocus );
						this.lastHookedControl.GotFocus -= new EventHandler( this.OnControlGotFocus );
						this.lastHookedControl = null;
					}

					Control control = editElement.Owner.GetControl( editElement.OwnerContext );
					control.Leave += new EventHandler( this.OnControlLeave );
					control.LostFocus += new EventHandler( this.OnControlLostFocus );
					control.GotFocus += new EventHandler( this.OnControlGotFocus );
					this.lastHookedControl = control;

					this.showHideCaretFlag = true;

					if ( control.Focused && NativeWindowMethods.CaretBlinkTime > 0 )
					{
						this.CaretTimer.Start( );
					}

					MaskInfo maskInfo = editElement.MaskInfo;
					if ( null != maskInfo 
						&& maskInfo.transitingIntoEditModeInMouseDown 
						&& Point.Empty != maskInfo.transitingIntoEditModeInMouseDownMousePoint ) 
					{
						EditInfo editInfo = editElement.EditInfo;

						if ( null != maskInfo && null != editInfo ) 
						{
							editElement.DirtyChildElements( false );
							editElement.VerifyChildElements( true );

							editInfo.MaskedEditUIElementClicked( maskInfo.transitingIntoEditModeInMouseDownMousePoint );
						}
					}
				}

				EditorWithMask.AccessibleTextManager.OnEnterEditMode(this);
			}			

			base.OnAfterEnterEditMode( );
		}
		#endregion	//OnAfterEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Invoked before an editor exits edit mode
		/// </summary>
		/// <param name="cancel">Set this to true to cancel</param>
		/// <param name="forceExit">If true then signals that user is requesting exiting eidt mode. When false such as during a cell deactivate, input field losing focus, etc..., force exit is set to false.</param>
		/// <param name="applyChanges">True to commit; false to revert</param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			if ( ! cancel && applyChanges && this.IsInEditMode )
			{
				EditInfo editInfo = this.EditInfo;

				if ( null != editInfo )
				{
					editInfo.ValidateAllSections( );
				}
			}
			base.OnBeforeExitEditMode (ref cancel, forceExit, applyChanges);
		}
		#endregion	//OnBeforeExitEditMode		

		#region OnAfterExitEditMode

		/// <summary>
		/// Occurs after the editor has exited edit mode
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
            if (this.lastHookedControl != null)
			{
				this.lastHookedControl.Leave -= new EventHandler( this.OnControlLeave );
				this.lastHookedControl.LostFocus -= new EventHandler( this.OnControlLostFocus );
				this.lastHookedControl.GotFocus -= new EventHandler( this.OnControlGotFocus );
				this.lastHookedControl = null;

				EditorWithMaskEmbeddableUIElement editElement = this.lastEditInfo_MaskElement;
				if ( null != editElement )
				{
					// make sure the input mask and sections are synced up with
					// the text next time it is displayed
					if ( null != editElement.MaskInfo )
						editElement.MaskInfo.DirtyCachedValue( );

					editElement.DirtyChildElements( );
				}
			}

			if ( this.caretTimer != null )
			{
				this.caretTimer.Stop( );
			}

			EditorWithMask.AccessibleTextManager.OnExitEditMode( this );

			base.OnAfterExitEditMode( );

			this.ClearEditInfo( );
		}
		#endregion	//OnAfterExitEditMode		

		#region IsValueValid

		internal bool IsValueValid( object val, out string message )
		{
			message = null;
            this.EnsureInEditMode();
			EmbeddableUIElementBase elem = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = elem.Owner;
			object ownerContext = elem.OwnerContext;
			return this.IsValueValid( val, out message, owner, ownerContext );
		}

		#endregion // IsValueValid

		#region IsValueValid

		internal bool IsValueValid( object val, out string message, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			message = null;

			object minValue = owner.GetMinValue( ownerContext );
			object maxValue = owner.GetMaxValue( ownerContext );

			// Convert the minValue and maxValue to the data type of the val.
			//
			if ( null != minValue && null != val
				&& minValue.GetType( ) != val.GetType( ) && minValue is IComparable )
			{
				// If both are numeric types then convert to decimal as decimal can
				// represent all numeric types.
				//
				if ( Utilities.IsNumericType( minValue.GetType( ) ) )
				{
					// Deal with min values that are out of the decimal range.
					//
					if ( minValue is double && (double)minValue < (double)decimal.MinValue 
						|| minValue is float && (float)minValue < (float)decimal.MinValue )
						minValue = new Decimal( -1,-1,-1,true,0 ); // decimal.MinValue;

					val = this.ValueToDataValue( val, typeof( decimal ), owner, ownerContext );
					minValue = this.ValueToDataValue( minValue, typeof( decimal ), owner, ownerContext );
				}
				else
				{
					val = this.ValueToDataValue( val, minValue.GetType( ), owner, ownerContext );
				}
			} 

			if ( null != minValue && null != val && 
				minValue.GetType( ).Equals( val.GetType( ) ) && 
				minValue is IComparable )
			{
				try
				{
					if ( ((IComparable)minValue).CompareTo( val ) > 0 )
					{
						message = SR.GetString("MaskValidationErrorInputSmallerThanMin");
						//The value must be larger than the minimum value.
						return false;
					}
				}
				catch (Exception)
				{
				}
			}

			if ( null != maxValue && null != val 
				&& maxValue.GetType( ) != val.GetType( ) && maxValue is IComparable )
			{
				// If both are numeric types then convert to decimal as decimal can
				// represent all numeric types.
				//
				if ( Utilities.IsNumericType( maxValue.GetType( ) ) )
				{
					// Deal with max values that are out of the decimal range.
					//
					if ( maxValue is double && (double)maxValue > (double)decimal.MaxValue 
						|| maxValue is float && (float)maxValue > (float)decimal.MaxValue )
						maxValue = new Decimal( -1,-1,-1,false,0 ); // decimal.MaxValue;

					val = this.ValueToDataValue( val, typeof( decimal ), owner, ownerContext );
					maxValue = this.ValueToDataValue( maxValue, typeof( decimal ), owner, ownerContext );
				}
				else
				{
					val = this.ValueToDataValue( val, maxValue.GetType( ), owner, ownerContext );
				}
			} 

			if ( null != maxValue && null != val && 
				maxValue.GetType( ).Equals( val.GetType( ) ) && 
				maxValue is IComparable )
			{
				try
				{
					if ( ((IComparable)maxValue).CompareTo( val ) < 0 )
					{
						message = SR.GetString("MaskValidationErrorInputExceedsMax");
						//The value must be less than the maximum value.
						return false;
					}
				}
				catch (Exception)
				{
				}
			}

			// All tests succeeded
			return true;
		}		

		#endregion //IsValueValid

		#region Reset
		internal void Reset( )
		{
            this.ResetSelectedTextBackColor();
            this.ResetSelectedTextForeColor();
	    }       
		#endregion // Reset

        #region GetBorderThickness

        internal static int GetBorderThickness( UIElementBorderStyle borderStyle )
        {
            int borderThickness = 0;

            switch (borderStyle)
            {
				// Thickness of the default border style is same as regular 3d border.
				//
				case UIElementBorderStyle.Default:
                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:

                    borderThickness = 1;
                    break;
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Raised:
                    borderThickness = 2;
                    break;
                default:
                    break;
            }

            return borderThickness;
        }
        #endregion // GetBorderThickness

		/// <summary>
		/// Returns the element that is being edited
		/// </summary>
		internal EditorWithMaskEmbeddableUIElement MaskedEditElementBeingEdited
		{
			get
			{
				EmbeddableUIElementBase maskEditElement = this.ElementBeingEdited;

				if ( null == maskEditElement )
					return null;

				if ( maskEditElement is EditorWithMaskEmbeddableUIElement )
					return (EditorWithMaskEmbeddableUIElement)maskEditElement;

				return maskEditElement.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;
			}
		}

		/// <summary>
		/// Returns the EditInfo object that contains the edit info for the current edit.
		/// </summary>
		internal EditInfo EditInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditElementBeingEdited;

				if ( ( ! this.IsInEditMode ) && 
					! this.IsExitingEditMode )
					return null;

				if ( null == maskedEditElement )
					return null;

				MaskInfo maskInfo = maskedEditElement.MaskInfo;
				if ( null == this.editInfo ||
					lastEditInfo_MaskInfo != maskInfo ||
					lastEditInfo_MaskElement != maskedEditElement )
				{
					// Release the old edit info
					if ( null != this.editInfo )
						this.editInfo.Dispose( );

					this.editInfo = new EditInfo( maskInfo, maskedEditElement );
					lastEditInfo_MaskInfo = maskInfo;
					lastEditInfo_MaskElement = maskedEditElement;
				}
								
				return this.editInfo;
			}
		}

		/// <summary>
		/// Returns true if the EditInfo object exists
		/// </summary>
		internal bool HasEditInfo
		{
			get
			{
				return null != this.editInfo;
			}
		}
		
		/// <summary>
		/// Cleanup the editInfo object
		/// </summary>
		internal void ClearEditInfo( )
		{
			if ( null != this.editInfo )
				this.editInfo.Dispose( );

			this.editInfo = null;
			lastEditInfo_MaskInfo = null;
			lastEditInfo_MaskElement = null;
		}

		#region ResolveInputMask
		/// <summary>
		/// Determines the mask to use based on current settings
		/// </summary>
		/// <param name="owner">The owner object</param>
		/// <param name="ownerContext">the context</param>
		/// <param name="inputMask">Input mask</param>
		/// <returns>An indication of validity</returns>
		internal bool ResolveInputMask( EmbeddableEditorOwnerBase owner, object ownerContext, out string inputMask ) 
		{
			inputMask = null;

			MaskMode dataMode, displayMode, clipMode;
			owner.GetMaskInfo( ownerContext, out inputMask, out dataMode, out displayMode, out clipMode );

			if ( null != inputMask && inputMask.Length > 0 )
				return true;

			// Check the format string
			string format = null;
			IFormatProvider formatProvider = null;
			owner.GetFormatInfo( ownerContext, out format, out formatProvider );

			// Otherwise, check for default input mask (i.e. NumericEditor's currency mask)
			string defaultInputMask = this.GetDefaultInputMask( formatProvider );

			if ( null != defaultInputMask && defaultInputMask.Length > 0 )
			{
				inputMask = defaultInputMask;
				return true;
			}

			// Otherwise, check the datatype. First check the expected type which
			// gets set in places where the editor is used to explicitly edit a
			// value of a certain data type.
			//
			Type dataType = this.ExpectedType;
			if ( null == dataType )
				dataType = owner.GetDataType( ownerContext );

			if ( null == dataType )
				return false;
			else
			{
				// Determine mask to use from the data type
				inputMask = this.GetMaskForType( dataType, formatProvider );
				return inputMask != null && inputMask.Length > 0 ? true : false;
			}
		}
		#endregion // ResolveInputMask

        #region GetMaskForType

        /// <summary>
		/// Returns the default input mask based on the supplied dataType
		/// </summary>
		/// <param name="dataType">The type of data the mask will be used against</param>
		/// <param name="formatProvider">The format provider</param>
		/// <returns>A new input mask</returns>
		public string GetMaskForType( Type dataType, IFormatProvider formatProvider ) 
		{
			Type baseType = dataType;

			// Handle nullables
			baseType	= Utilities.GetUnderlyingType(baseType);

			string mask	= null;

			if ( typeof( DateTime ) == baseType )
				mask = this.CalcDefaultDateMask( formatProvider );
			else if (	typeof( byte ) == baseType ||
				typeof( sbyte ) == baseType )
				mask = "nnn";
			else if (	typeof( short ) == baseType ||
				typeof( ushort ) == baseType ||
				typeof( Int16 ) == baseType )
				mask = "nnnnn";
			else if (	typeof( int ) == baseType ||
				typeof( uint ) == baseType ||
				typeof( Int32 ) == baseType )
				mask = "nnnnnnnnnn";
			else if (	typeof( long ) == baseType ||
				typeof( ulong ) == baseType ||
				typeof( Int64 ) == baseType )
				mask = "nnnnnnnnnnnnnnnnnnn";
			else if ( typeof( decimal ) == baseType) 
				mask = this.CalcDefaultCurrencyMask( formatProvider );
			else if (	typeof( double ) == baseType ||
				typeof( float ) == baseType ) 
				mask = this.CalcDefaultDoubleMask( formatProvider );
			else if ( typeof( string ) == baseType ) 
				// Use special characters as place holders. Going with len of 64 
				// (really should be a non-emebedable editor to edit strings)
				//
				mask = new string( '&', 64 );

			return mask;
		}
        #endregion //GetMaskForType

		#region GetBaseFont

		internal static Font GetBaseFont( EmbeddableEditorOwnerBase owner, object ownerContext ) 
		{
			Control ctl = owner.GetControl( ownerContext );
			return ctl.Font;
		}

		#endregion // GetBaseFont

		#region GetPadding

		internal static Size GetPadding( EmbeddableEditorOwnerBase owner, object ownerContext ) 
		{
			Size padding;
			if ( !owner.GetPadding( ownerContext, out padding ) )
				padding = new Size( EditorWithMask.DEFAULT_PADDING, EditorWithMask.DEFAULT_PADDING );
			return padding;
		}

		#endregion // GetPadding

        #region GetNonstandardForeignDateMaskAndPostfixSymbols

        // Returns a mask for the nonstandard date layouts of the long date pattern
        // along with the chars that follow the day, month and year sections.
        // 
        internal static string GetNonstandardForeignDateMaskAndPostfixSymbols( 
            IFormatProvider formatProv, ref Dictionary<Type, char> foreignDateSymbols )
		{
            foreignDateSymbols = null;
			string mask = null;

			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProv );
			if ( null == dtfi )
				return mask;

			string format = dtfi.LongDatePattern;
			if ( null == format )
				return mask;

			// Find the indexes where m's or d's or y's begin and end
			//
			int mStart = format.IndexOfAny( new char[] { 'm', 'M' } );
			int dStart = format.IndexOfAny( new char[] { 'd', 'D' } );
			int yStart = format.IndexOfAny( new char[] { 'y', 'Y' } );
			int mEnd = format.LastIndexOfAny( new char[] { 'm', 'M' } );
			int dEnd = format.LastIndexOfAny( new char[] { 'd', 'D' } );
			int yEnd = format.LastIndexOfAny( new char[] { 'y', 'Y' } );

			// Check if this is a layout that can't
			// be simulated with a mask.
			//
			int mRepeat = mEnd - mStart;
			int dRepeat = dEnd - dStart;
			if ( mRepeat <= 1 && dRepeat <= 1 )
			{
				// Get the day month year seperators
				//
				char mySeperator = '\0';
				if ( mEnd + 2 < format.Length )
					mySeperator = format[mEnd+2];

				char yeSeperator = '\0';
				if ( dEnd + 2 < format.Length )
					yeSeperator = format[dEnd+2];

				char exSeperator = '\0';
				if ( yEnd + 2 < format.Length )
					exSeperator = format[yEnd+2];

				if (	mySeperator != '\0' &&
					yeSeperator != '\0' &&
					exSeperator != '\0' &&
					mStart != -1 && dStart != -1 && yStart != -1 )
				{
                    foreignDateSymbols = new Dictionary<Type, char>( 3 );
                    foreignDateSymbols.Add( typeof( DaySection ), yeSeperator );
                    foreignDateSymbols.Add( typeof( MonthSection ), mySeperator );
                    foreignDateSymbols.Add( typeof( YearSection ), exSeperator );

					// Determine the number of 'y's
					//
					int yRepeat = (yEnd - yStart) + 1;
					string yString = yRepeat <= 2 ? "yy" : "yyyy";

					// Construct the mask
					//
					string mString = "mm";
					string dString = "dd";

                    if ( mStart <= dStart && mStart <= yStart )
					{
						if ( dStart < yStart )
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , mString , mySeperator , dString , yeSeperator , yString , exSeperator );
						else
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , mString , mySeperator , yString , exSeperator , dString , yeSeperator );
					}
					else if ( dStart <= mStart && dStart <= yStart )
					{
						if ( mStart < yStart )
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , dString , yeSeperator , mString , mySeperator , yString , exSeperator );
						else
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , dString , yeSeperator , yString , exSeperator , mString , mySeperator );
					}
					else if ( yStart <= mStart && yStart <= dStart )
					{
						if ( mStart < dStart )
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , yString , exSeperator , mString , mySeperator , dString , yeSeperator );
						else
							mask = String.Format( "{0}{1}{2}{3}{4}{5}" , yString , exSeperator , dString , yeSeperator , mString , mySeperator );
					}
				}
			}

			return mask;
		}
		#endregion //GetNonstandardForeignDateMaskAndPostfixSymbols

        #region IsSectionNumeric

        internal static bool IsSectionNumeric( SectionBase section )
        {
            if ( section is NumberSection )
                return true;

            bool sectionHasSignChar = false;

            bool sectionHasNumericChar = false;

            int count = section.DisplayChars.Count;
            for ( int i = 0; i < count; i++ )
            {
                DisplayCharBase dispChar = section.DisplayChars[i];

                char currentchar = dispChar.Char;
                if ( currentchar == dispChar.Section.PlusSignChar || currentchar == dispChar.Section.MinusSignChar )
                {
                    if ( sectionHasSignChar || sectionHasNumericChar )
                        return false;

                    sectionHasSignChar = true;
                }
                else
                {
                    // If a section has digit char's then it's a numeric section.
                    // Non-editable chars that aren't digits signify the section 
                    // contains literals and so it can not be a numeric section.
                    //
                    if ( ! ( dispChar is DigitChar ) )
                    {
                        if ( dispChar.IsEditable || ! Char.IsDigit( currentchar ) )
                            return false;
                    }

                    if ( !DisplayCharBase.IsCharEmpty( currentchar ) )
                        sectionHasNumericChar = true;
                }
            }
            return true;
        }
        #endregion // IsSectionNumeric

		#region ConvertToFourYear

		internal static int ConvertToFourYear( int twoYear ) 
		{
			// If it's less than 100, then do the conversion using the current culture's
			// calendar. Otherwise return the number because ToFourDigitYear fails on 
			// numbers >= 100.
			//
			if ( twoYear < 100 )
				return CultureInfo.CurrentCulture.Calendar.ToFourDigitYear( twoYear );
			return twoYear;
		}

		#endregion //ConvertToFourYear

        #region Utility Methods


        #region GetDateTimeValue

        private static DateTime GetDateTimeValue( SectionsCollection sections )
        {
			// We need to consider the possible initial value we had - otherwise
			// we lose some of the time info when doing some types of operations.
			//
			DateTime foo = DateTime.Now;
			int day		= 1;
			int month	= 1;
			int year	= foo.Year;
			int hour	= 0;
			int minute	= 0;
			int second	= 0;

			// determine if the initial value can be used
			bool setInitialValues = true;

			// first try to check the owner's value
			MaskInfo maskInfo = sections.MaskInfo;
			if (maskInfo != null && maskInfo.Owner != null && maskInfo.MaskEditor != null)
			{
				object ownerVal = maskInfo.Owner.GetValue( maskInfo.OwnerContext );

				if (ownerVal != null)
					ownerVal = maskInfo.MaskEditor.ValueToDataValue( ownerVal, typeof( System.DateTime ),
						maskInfo.Owner, maskInfo.OwnerContext );

				// Check for the type after having done the conversion
				//
				if ( ownerVal is System.DateTime )
				{
					DateTime theDate = (DateTime)ownerVal;
					day		= theDate.Day;
					month	= theDate.Month;
					year	= theDate.Year;
					hour	= theDate.Hour;
					minute	= theDate.Minute;
					second	= theDate.Second;

					setInitialValues = false;
				}
			}

			MonthSection	ms = (MonthSection)	GetSection( sections , typeof( MonthSection ) );
			DaySection		ds = (DaySection)	GetSection( sections , typeof( DaySection ) );
			YearSection		ys = (YearSection)	GetSection( sections , typeof( YearSection ) );
			HourSection		hs = (HourSection)	GetSection( sections , typeof( HourSection ) );
			MinuteSection	bs = (MinuteSection)GetSection( sections , typeof( MinuteSection ) );
			SecondSection	cs = (SecondSection)GetSection( sections , typeof( SecondSection ) );

			if (setInitialValues)
			{
		       day	= ( hs == null ) ? 1 : foo.Day;
		       month = ( hs == null ) ? 1 : foo.Month;
			}
	    
		    AMPMSection apms = (AMPMSection) GetSection( sections , typeof( AMPMSection ) );
    
		    // apparently there are no section info!?
		    if ( ms == null && ds == null && ys == null && 
				 hs == null && bs == null && cs == null)
				throw new Exception( SR.GetString("LE_Exception_51") ); //"Error: Cannot parse date.  No sections in mask."

			int hourIfInMask = ( hs == null ) ? hour : hs.ToInt();

			if ( hs != null && apms != null )
			{
			
				if (hourIfInMask < 12 ) 
				{
					if( apms.PMValue!=null && String.Compare(apms.PMValue, apms.GetText(MaskMode.IncludeLiterals), true, CultureInfo.CurrentCulture )==0)
						hourIfInMask += 12;
				}
				else if ( 12 == hourIfInMask )
				{
					if (apms.AMValue!=null && String.Compare(apms.AMValue, apms.GetText(MaskMode.IncludeLiterals), true, CultureInfo.CurrentCulture )==0)
						hourIfInMask -= 12;
				}
			}
			int yeaIfInMask = ( ys == null ) ? year : ys.GetYear();

			// first handle months with less than 31 days
			if ( ds == null && ms != null )
			{
				int currMonth = ms.ToInt();
				int count = DateTime.DaysInMonth( yeaIfInMask, currMonth );
				if (day > count)
					day = count;
			}

			int year_ = yeaIfInMask;
			int month_ = ( ms == null ) ? month : ms.ToInt( );
			int day_ = ( ds == null ) ? day : ds.ToInt( );
			int hour_ = hourIfInMask;
			int minute_ = ( bs == null ) ? minute : bs.ToInt( );
			int second_ = ( cs == null ) ? second : cs.ToInt( );

			return new DateTime( year_, month_, day_, hour_, minute_, second_, 0 );
        }

        #endregion


		#region GetText

		internal static string GetText( SectionsCollection sections, MaskMode maskMode, char promptChar, char padChar )
		{
			StringBuilder sb = new StringBuilder(1 + GetTotalNumberOfDisplayChars( sections ));

			int i;
			int count = sections.Count;
			for (i=0;i<count;++i)
			{
				DisplayCharsCollection dispCol = sections[i].DisplayChars;

				int j;
				int colCount = dispCol.Count;
				for (j=0;j<colCount;++j)
				{
					DisplayCharBase	dispChar = dispCol[j];
					char			c = dispChar.GetChar( maskMode, promptChar, padChar );

					// don't append the placeholder if the char is empty
					//
					DigitChar digitChar = dispChar as DigitChar;
					if ( digitChar != null && digitChar.IsEmpty )
					{
						char drawChar = digitChar.GetDrawChar( );

						if ( '+' == drawChar )
						{
							sb.Append( drawChar );
							continue;
						}
					}

					if ( c != '\0' ) 
						sb.Append(c);

					if ( null != digitChar && digitChar.ShouldIncludeComma( maskMode ) )
					{
						char commaChar = dispChar.Section.CommaChar;
						if ( '\0' != commaChar )
							sb.Append( commaChar );
					}
				}
			}

			return sb.ToString();
		}

		#endregion // GetText

		#region GetText

		internal static string GetText( SectionsCollection sections, MaskMode maskMode,
			MaskInfo maskInfo )
		{
			return EditorWithMask.GetText( sections, maskMode,
				null == maskInfo ? DEFAULT_PROMPT_CHAR : maskInfo.PromptChar,
				null == maskInfo ? DEFAULT_PAD_CHAR : maskInfo.PadChar );
		}

		#endregion // GetText

        #region SetText

        /// <summary>
        /// Clears all editable characters, and then sets the given text.
        /// </summary>
        /// <param name="sections">Sections collection.</param>
        /// <param name="text">Text to assign.</param>
		/// <param name="promptChar">Prompt character.</param>
		/// <param name="padChar">Pad character.</param>
		public static int SetText( SectionsCollection sections, string text, 
			char promptChar, char padChar )
        {
            if ( null == text )
                text = "";

            EraseAllChars( sections );

            int textindex = 0;
            DisplayCharBase dispchar = GetDisplayCharAtPosition( sections, 0 );

            while ( null != dispchar && textindex < text.Length )
            {
				//Get char
                char setchar = text[textindex];

                if ( dispchar.MatchChar( setchar ) )
                {	// THE CHARACTER IS EITHER AN EDIT CHARACTER OR THE PROPER CHARACTER

                    if ( dispchar.IsEditable )
                        dispchar.Char = setchar;
                    ++textindex;
                    dispchar = dispchar.NextDisplayChar;
                }
                else if ( promptChar == setchar || padChar == setchar )
                {	// THE CHARACTER IS A PROMPT OR A PAD CHARACTER

					// Treat prompt or pad characters encountered in an editable
                    // field as actual input depending on the datamode
                    if ( dispchar.IsEditable && 
						 dispchar.MaskInfo.DataMode == MaskMode.IncludePromptChars )
					{
                        ++textindex;
					}
					else
                    {
						bool foundlater = false;
						DisplayCharBase laterdispchar = dispchar.NextDisplayChar;
						for (; null != laterdispchar; laterdispchar = laterdispchar.NextDisplayChar) 
						{
							if ( laterdispchar.MatchChar( setchar ) )
							{
								foundlater = true;
								break;
							}
							else if ( laterdispchar.IsEditable )
							{
								// Only skip over the prompt or pad char if it appears in a literal
								// section or the datamode is set to include them
								if ( dispchar.MaskInfo.DataMode != MaskMode.IncludePromptChars )
									break;

								foundlater = true;
								break;
							}
						}

						// If there is not a prompt or pad char matching pattern later,
						// then this prompt or pad char should not be skipped
						if ( !foundlater )
							++textindex;
					}
					dispchar = dispchar.NextDisplayChar;
                }
                else if ( dispchar is DigitChar && dispchar.Section is NumberSection && dispchar.Section.CommaChar == setchar )
                {
					// skip over non-matching comma
					++textindex;
				}
                else 
                {
                    SectionBase nextsection = dispchar.Section.NextSection;

					// we exited our mask
					if ( nextsection == null )
						break;

					// move the dispchar to the first char of the next section
					dispchar = nextsection.FirstDisplayChar;
                }
            }

			for ( int i = 0, count = sections.Count; i < count; ++i )
			{
				EditSectionBase section = sections[i] as EditSectionBase;

				if ( null != section )
					section.ValidateSection();
			}

			return textindex;
        }
		#endregion // SetText

		#region SetText

		internal static int SetText( SectionsCollection sections, string text, MaskInfo maskInfo )
		{
			return SetText( sections, text, maskInfo.PromptChar, maskInfo.PadChar );
		}

		#endregion // SetText

        #region EraseAllChars

        internal static void EraseAllChars( SectionsCollection sections )
        {
			if ( null != sections )
			{
				int count = sections.Count;
				for ( int i = 0; i < count; i++ )
				{
					DisplayCharsCollection dispChars = sections[i].DisplayChars;
					int charsCount = dispChars.Count;

					for ( int j = 0; j < charsCount; j++ )
					{
						DisplayCharBase dispChar = dispChars[j];
						if ( null != dispChar && dispChar.IsEditable )
							dispChar.Char = '\0';
					}
				}
			}
        }
        #endregion // EraseAllChars

        #region GetDisplayCharAtPosition

        internal static DisplayCharBase GetDisplayCharAtPosition( SectionsCollection sections, int position )
        {
            if ( null == sections || position < 0 || sections.Count <= 0 )
                return null;

            int count = sections.Count;
            int index = 0;

            for ( int i = 0; i < count; ++i )
            {
                SectionBase section = sections[i];

                int displayCount = section.DisplayChars.Count;

                if ( position < index + displayCount )
                    return section.DisplayChars[position - index];
                
                index += displayCount;
            }

            return null;
        }

        #endregion // GetDisplayCharAtPosition

        #region GetTotalNumberOfDisplayChars

        internal static int GetTotalNumberOfDisplayChars( SectionsCollection sections )
        {
            if ( null == sections || sections.Count <= 0 )
                return 0;

            int count = sections.Count;

            int totalNumber = 0;

            for ( int i = 0; i < count; ++i )
            {
                SectionBase section = sections[i];

                totalNumber += section.DisplayChars.Count;
            }

            return totalNumber;
        }

        #endregion // GetTotalNumberOfDisplayChars

        #region GetWholeNumberValue

        private static object GetWholeNumberValue( SectionsCollection sections, Type wholeNumberType, MaskInfo maskInfo )
        {
            string val = GetText( sections, MaskMode.Raw, maskInfo );

            if ( val == null || val.Length == 0 )
                throw new Exception( SR.GetString("LE_Exception_52") ); // "Error: Cannot parse into whole number.  Empty string or no sections."

            return Convert.ChangeType( val, wholeNumberType, maskInfo.FormatProvider );
        }

        #endregion // GetWholeNumberValue

        #region GetDoubleValue

        private static double GetDoubleValue( SectionsCollection sections, MaskInfo maskInfo )
        {
            string A = string.Empty;
            string B = string.Empty;
            bool readingB = false;

            int count = sections.Count;
            for ( int i = 0; i < count; ++i ) 
            {
                SectionBase section = sections[i];

                if ( IsSectionNumeric( section ) ) 
                {
                    if ( !readingB ) 
                    {	// still before decimal point
                        A += section.GetText( MaskMode.Raw );
                    }
                    else 
                    {
                        B = section.GetText( MaskMode.Raw );
                    }
                }
                else 
                {	// literal section
                    if ( section is LiteralSection )
                    {
                        // skip literal sections that aren't "decimal point" sections
                        if (section.DecimalSeperatorChar != section.DisplayChars[0].Char)
                            continue;

						if ( !readingB )
						{
							readingB = true;
							continue;
						}
                    }

                    B = A = null;
                    break;
                }
            }

            if ( B != null && A != null ) 
            {
                try 
                {
                    if ( B.Length > 0 )
                        return Double.Parse( A + maskInfo.DecimalSeperatorChar + B,
							maskInfo == null ? null : maskInfo.FormatProvider  );
                    else 
                        return Double.Parse( A );
                }
                catch ( Exception ) 
                {
                }
            }

            // if default code failed, parse text using default locale info

            string t = GetText( sections, maskInfo.DataMode, maskInfo );
            return Double.Parse( t, maskInfo.FormatProvider );
        }

        #endregion // GetDoubleValue

        #region GetFloatValue

        private static float GetFloatValue( SectionsCollection sections, MaskInfo maskInfo ) 
        {
            double val = GetDoubleValue( sections, maskInfo );
            return (float)val;
        }
        #endregion // GetFloatValue

        #region GetCurrencyValue

        private static decimal GetCurrencyValue( SectionsCollection sections, MaskInfo maskInfo )
        {
            string A = string.Empty;
            string B = string.Empty;

            bool readingB = false;

            int count = sections.Count;
            for ( int i = 0; i < count; ++i )
            {
                SectionBase section = sections[i];

                if ( IsSectionNumeric( section ) ) 
                {		// still before decimal point
                    if ( !readingB )
                        A += section.GetText( MaskMode.Raw );
                    else 
                        B = section.GetText( MaskMode.Raw );
                }
                else 
                {        // literal section
                    if ( section is LiteralSection )
                    {
                        // skip literal sections that aren't "decimal point" sections
                        if (section.DecimalSeperatorChar != section.DisplayChars[0].Char)
                            continue;

						if ( !readingB )
						{
							readingB = true;
							continue;
						}
                    }
					
                    B = A = null;
                    break;
                }
            }

            if ( B != null && A != null ) 
            {
                try 
                {
                    if ( B.Length > 0 )
                    {
                        string strDecSep = maskInfo == null 
                            ? System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToString()
                            : maskInfo.DecimalSeperatorChar.ToString();

                        return Decimal.Parse( A + strDecSep + B , 
                                                    NumberStyles.Currency , 
                                                    maskInfo == null ? null : maskInfo.FormatProvider );
                    }
                    else
                        return Decimal.Parse( A );
                }
                catch ( Exception )
                {
                }
            }

            // if default code failed, parse text using default locale info
            string t = GetText( sections, maskInfo.DataMode, maskInfo );
            return Decimal.Parse( t, maskInfo.FormatProvider );
        }

        #endregion // GetCurrencyValue

        #region GetDataValue

        internal static object GetDataValue( MaskInfo maskInfo )
        {
			Type dataType = maskInfo.DataType;

			// Handle nullables
			dataType	= Utilities.GetUnderlyingType(dataType);

			// Work on a copy of the sections so the validation below doesn't
			// alter the displayed ones.
			//
			SectionsCollection sourceSections = maskInfo.Sections;
			SectionsCollection sections = sourceSections.Clone( );

			ValidateAllSections( sections, true );

			try 
			{
				if ( typeof( DateTime ) == dataType )
					return GetDateTimeValue( sections );
				else if ( typeof( double ) == dataType ) 
					return GetDoubleValue( sections, maskInfo );
				else if ( typeof( float ) == dataType ) 
					return GetFloatValue( sections, maskInfo );
				else if (	typeof( byte ) == dataType ||
					typeof( sbyte ) == dataType ||
					typeof( short ) == dataType ||
					typeof( ushort ) == dataType ||
					typeof( Int16 ) == dataType ||
					typeof( int ) == dataType ||
					typeof( uint ) == dataType ||
					typeof( Int32 ) == dataType ||
					typeof( long ) == dataType ||
					typeof( ulong ) == dataType ||
					typeof( Int64 ) == dataType ) 
					return GetWholeNumberValue( sections, dataType, maskInfo );
				else if ( typeof( decimal ) == dataType ) 
					return GetCurrencyValue( sections, maskInfo );
				else if ( typeof( string ) == dataType ) 
					return GetText( sections, maskInfo.DataMode, maskInfo );

				throw new ArgumentException( SR.GetString("LER_ArgumentException_146",dataType.Name ), "dataType" );
			}
			catch ( Exception e ) 
			{
				throw new Exception( SR.GetString("LE_Exception_53"), e );  // "Error: Unsupported data type.  Error reading value from masked edit."
			}
        }

        #endregion // GetDataValue

        #region GetSection

        internal static SectionBase GetSection(	SectionsCollection sections, Type sectionType )
		{
			int index = 0;
			return GetSection( sections, sectionType, ref index );
		}

        internal static SectionBase GetSection(	SectionsCollection sections, Type sectionType, 
			ref int index )
        {
			if ( null == sections )
				return null;

			int count	= sections.Count;

			for ( int i = index;  i < count; ++i )
			{
				SectionBase section = sections[i];
				Type thisSecType = section.GetType( );
				if ( thisSecType == sectionType || sectionType.IsAssignableFrom( thisSecType ) )
				{
					// Continue from the next section on the next call.
					//
					index = i + 1;
					return section;
				}
			}                      
			return null;
        }
        #endregion // GetSection

        #region SetDateTimeValue

        private static void SetDateTimeValue( SectionsCollection sections, DateTime date, MaskInfo maskInfo )
        {
            HourSection hourSection = null;
            MinuteSection minuteSection = null;
            SecondSection secondSection = null;
            MonthSection monSection = null;
            DaySection daySection = null;
            YearSection yearSection = null;
            AMPMSection apmSection = null;

            // find hour, minute, and second sections
            monSection = (MonthSection)	GetSection( sections , typeof( MonthSection ) );
            daySection = (DaySection)	GetSection( sections , typeof( DaySection ) );
            yearSection = (YearSection)	GetSection( sections , typeof( YearSection ) );
            hourSection = (HourSection)	GetSection( sections , typeof( HourSection ) );
            minuteSection = (MinuteSection)GetSection( sections , typeof( MinuteSection ) );
            secondSection = (SecondSection)GetSection( sections , typeof( SecondSection ) );
            apmSection = (AMPMSection)GetSection( sections , typeof( AMPMSection ) );
       
            if ( yearSection != null || monSection != null || daySection != null || hourSection != null || minuteSection != null || secondSection != null ) 
            {
                if ( yearSection != null )
                    yearSection.SetText( date.Year.ToString().PadLeft( yearSection.NumberOfDigits , '0' ) );
                if ( monSection != null )
                    monSection.SetText( date.Month.ToString().PadLeft(monSection.NumberOfDigits , '0' ) );
                if ( daySection != null )
                    daySection.SetText( date.Day.ToString().PadLeft( daySection.NumberOfDigits , '0' ) );
                if ( apmSection != null )
                    apmSection.SetText( date.Hour < 12 ? apmSection.AMValue : apmSection.PMValue );
                if ( hourSection != null ) 
				{
					if (apmSection != null)
					{
						int hour = date.Hour;
						// account for midnight hour
						if(hour == 0)
							hour=12;

						// account for post midnight hours
						if(hour > 12)
							hour-=12;

						hourSection.SetText(hour.ToString());

					}
					else
					{
						hourSection.SetText(date.Hour.ToString());
					}
				}
                if ( minuteSection != null )
                    minuteSection.SetText( date.Minute.ToString() );
                if ( secondSection != null )
                    secondSection.SetText( date.Second.ToString() );
            }
            else 
                SetText( sections, date.ToString( maskInfo.Format, maskInfo.FormatProvider ), maskInfo );
        }

        #endregion // SetDateTimeValue

        #region SetCurrencyValue

        private static void SetCurrencyValue( SectionsCollection sections, decimal val, MaskInfo maskInfo ) 
        {
            NumberSection numberSection = (NumberSection)	GetSection( sections , typeof( NumberSection ) );
            FractionPart  fractionSection = (FractionPart)	GetSection( sections , typeof( FractionPart ) );

            if ( numberSection != null || fractionSection != null ) 
            {
                EraseAllChars( sections );

                val = Decimal.Round( val , 
				    null == fractionSection ? 
					0 : fractionSection.DisplayChars.Count , MidpointRounding.AwayFromZero );

                Decimal count = val;
                Decimal remaining = new Decimal(0,0,0,false,1);

                if ( val >= new Decimal(0,0,0,false,1) ) 
                {    // is positive value

                    count = Decimal.Floor( val );
                    remaining = val - count;

                    if ( numberSection != null )
                        numberSection.SetText( count.ToString() );
                    if ( fractionSection != null )
                        fractionSection.SetFractionValue( (double) remaining );

                }
                else 
                {									// is negative value

                    count = Decimal.Floor( val );
                    if ( count != val )
                    {
                        count = count + 1;
                        remaining = -val + count;
                    }

                    if ( numberSection != null )
                        numberSection.SetText( ( new Decimal(0,0,0,false,1) == count ) ? "-0" : count.ToString() );

                    if ( fractionSection != null ) 
                        fractionSection.SetFractionValue( (double) remaining );
                }
            }
            else 
            {    // no numeric section, must be alpha format

                string valstring = val.ToString( maskInfo.Format, maskInfo.FormatProvider );

                if ( valstring.Length > 2 && valstring.StartsWith("0.") ) 
                    valstring = valstring.Remove(0,1);

                SetText( sections, valstring, maskInfo );

                FractionPart fracpart = (FractionPart)GetSection( sections , typeof( FractionPart ) );
                if ( null != fracpart )
                    fracpart.PadWithZero();
            }
        }
        #endregion // SetCurrencyValue

        #region SetDoubleValue

        private static void SetDoubleValue( SectionsCollection sections, double val, MaskInfo maskInfo ) 
        {
            NumberSection numberSection = (NumberSection)	GetSection( sections , typeof( NumberSection ) );
            FractionPart  fractionSection = (FractionPart)	GetSection( sections , typeof( FractionPart ) );

            if ( numberSection != null || fractionSection != null ) 
            {
                EraseAllChars( sections );

                // We cannot pass a count greater than 15 to the round method.
                int fracDigitCount = (null == fractionSection) ? 0 : Math.Min( fractionSection.DisplayChars.Count, 15);
                val = Math.Round( val , fracDigitCount );

                double count = val;
                double remaining = 0;

                if ( val >= 0 ) 
                {    // is positive value

                    count = Math.Floor( val );
                    remaining = val - count;

                    if ( numberSection != null )
                        numberSection.SetText( count.ToString("G17") );
                    if ( fractionSection != null )
                        fractionSection.SetFractionValue( (double) remaining );

                }
                else 
                {									// is negative value

                    count = Math.Floor( val ); 
                    if ( count != val )
                    {
                        count += 1;
                        remaining = -val + count;
                    }

                    if ( numberSection != null )
                        numberSection.SetText( ( 0 == count ) ? "-0" : count.ToString() );

                    if ( fractionSection != null ) 
                        fractionSection.SetFractionValue( (double) remaining );
                }
            }
            else 
            {    // no numeric section, must be alpha format

                string valstring = val.ToString( maskInfo.Format, maskInfo.FormatProvider );

                if ( valstring.Length > 2 && valstring.StartsWith("0.") ) 
                    valstring = valstring.Remove(0,1);

                SetText( sections, valstring, maskInfo );

                FractionPart fracpart = (FractionPart)GetSection( sections , typeof( FractionPart ) );
                if ( null != fracpart )
                    fracpart.PadWithZero();
            }
        }
        #endregion // SetDoubleValue

        #region SetFloatValue

        private static void SetFloatValue( SectionsCollection sections, float val, MaskInfo maskInfo ) 
        {
            SetDoubleValue( sections, val, maskInfo );
        }

        #endregion // SetFloatValue

        #region SetDataValue
        internal static void SetDataValue( SectionsCollection sections, Type dataType , object val, MaskInfo maskInfo ) 
        {
            if ( val == null || val is DBNull ) 
            {
                SetText( sections , "", maskInfo );
                return;
            }

			// Throw exception if the data type is not supported.
			//
            if ( ! SupportsDataType( dataType ) )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_146",dataType.Name ), "dataType" );

            Type valueType;

			dataType = Utilities.GetUnderlyingType( dataType );

            // Special case for converting numeric stuff to a string
            if ( dataType == typeof(string) ) 
            {
                valueType = val.GetType( );
                
                // Special case for converting floating point numbers to strings
                if ( valueType == typeof(Double) ) 
                {
                    double valAsDouble = (double)val;
                    val = valAsDouble.ToString( "F17", maskInfo.FormatProvider );
                }
                else if ( valueType == typeof(Single) ) 
                {
                    float valAsFloat = (float)val;
                    val = valAsFloat.ToString( "F17", maskInfo.FormatProvider );
                }
                else if (valueType == typeof(DateTime))
                {
                    SetDateTimeValue(sections, (DateTime)val, maskInfo);
                    ValidateAllSections(sections);
                    return;
                }
            }

            if ( val.GetType( ) != dataType ) 
            {
                // Do a conversion so that we can call the formatting method below
                val = Convert.ChangeType( val, dataType, maskInfo.FormatProvider );
            }

            if ( typeof(DateTime) == dataType ) 
	            SetDateTimeValue( sections, (DateTime)val, maskInfo );
            else if ( typeof(decimal) == dataType ) 
	            SetCurrencyValue( sections, (decimal)val, maskInfo );
            else if ( typeof(double) == dataType ) 
	            SetDoubleValue( sections, (double)val, maskInfo );
            else if ( typeof(float) == dataType ) 
	            SetFloatValue( sections, (float)val, maskInfo );
            else if ( typeof(string) == dataType ) 
	            SetText( sections , (string)val, maskInfo );
            else if (    typeof(byte) == dataType ||
		        typeof(sbyte) == dataType ||
		        typeof(short) == dataType ||
		        typeof(ushort) == dataType ||
		        typeof(Int16) == dataType ||
		        typeof(int) == dataType || 
		        typeof(uint) == dataType ||
		        typeof(Int32) == dataType ||
		        typeof(long) == dataType ||
		        typeof(ulong) == dataType ||
		        typeof(Int64) == dataType ) 
	            SetText( sections ,    val.ToString(), maskInfo );
            else
			{
				// Throw exception if the data type is not supported.
				//
				throw new ArgumentException( SR.GetString("LER_ArgumentException_146",dataType.Name ), "dataType" );
				//The data type passed is not supported by this editor or is null.
            }
	    
            // validate the sections
            ValidateAllSections( sections );
        }
        #endregion // SetDataValue

        #region ValidateAllSections

        /// <summary>
        /// Validates all the editable sections of the mask.
        /// </summary>
        /// <param name="sections">SectionsCollection to validate.</param>
		internal static bool ValidateAllSections( SectionsCollection sections )
        {
            return ValidateAllSections(sections, false);
        }

	    #endregion // ValidateAllSections
    

        #region IsInputValid

        internal static bool IsInputValid( SectionsCollection sections, out string MaskValidationErrorMessage )
        {
            // Validate a copy so the values of the original sections are kept.
            //
            sections = sections.Clone( );
            ValidateAllSections( sections, true );

			MaskValidationErrorMessage = SR.GetString("MaskValidationErrorInputDoesNotMatchMask");
			//"Input does not match mask.";

			int count = sections.Count;
			for (int i=0; i < count; ++i) 
			{
				EditSectionBase section = sections[i] as EditSectionBase;
				if (null == section)
					continue;

				// Don't consider numeric empty sections as invalid.
				//
				if ( null != section && typeof(NumberSection) == section.GetType( ) )
				{
					NumberSection numberSection = (NumberSection)section;
					string str = numberSection.GetText( MaskMode.Raw );
					if ( null == str || 0 == str.Length )
						continue;
				}

				if (section != null && !section.ValidateSection(false)) 
					return false;
			}
			// make sure the day of the month is the right number
			MaskValidationErrorMessage = SR.GetString("MaskValidationErrorInvalidDate");
			//"A valid date must be entered.";

			MonthSection monSection = GetSection(sections,typeof(MonthSection)) as MonthSection;
			DaySection   daySection = GetSection(sections,typeof(DaySection))   as DaySection;
			YearSection yearSection = GetSection(sections,typeof(YearSection))    as YearSection ;
            
			if (monSection != null && daySection != null)
			{
				int month = monSection.ToInt();
				int day = daySection.ToInt();
				if (2 == month && day > 29) 
				{
					return false;
				}
                
				const int days = 30;

				int numberOfDays = days + ((month + ( month < 8 ? 0 : 1)) % 2);

				if (day > numberOfDays)
                {
					string messageError = SR.GetString("MaskValidationErrorInvalidDayOfMonth");
					MaskValidationErrorMessage = messageError;
					return false;
				}
			
				if (yearSection != null)
				{
					int year = yearSection.GetYear();

					if (day > DateTime.DaysInMonth(year,month))
					{
						string messageError = SR.GetString("MaskValidationErrorInvalidDayOfMonth");
						MaskValidationErrorMessage = messageError;
						return false;
					}                
				}
			}

			MaskValidationErrorMessage = string.Empty;
			return true;
		}

		#endregion

        #region ValidateAllSections

        internal static bool ValidateAllSections( SectionsCollection sections, bool loosingFocus )
        {
			bool valid = true;
			for (int i = 0, count = sections.Count; i < count; ++i)
			{
				EditSectionBase section = sections[i] as EditSectionBase;
				if (null != section)
					valid = valid && section.ValidateSection( );

				// We need to pad the fraction parts when we lose focus if the user did not move
				// the focus after entering the value.
				//
				if ( section is FractionPart )
				{
					EditSectionBase prevSection = section.PrevEditSection as EditSectionBase;
					bool nonEmptyValuesInNonLiteralSections = false;

					if ( null != prevSection && prevSection is NumberSection )
					{
						string t = ((NumberSection)prevSection).GetText(MaskMode.Raw);
						if ( null != t && t.Length > 0 )
							nonEmptyValuesInNonLiteralSections = true;
					}
					if ( ! nonEmptyValuesInNonLiteralSections )
					{
						string t = ((FractionPart)section).GetText(MaskMode.Raw);
						if ( null != t && t.Length > 0 )
							nonEmptyValuesInNonLiteralSections = true;
					}

					if ( nonEmptyValuesInNonLiteralSections )
						((FractionPart)section).PadWithZero( );
				}
			}

			#region Fill auto filled date/time sections
			if ( loosingFocus )
			{
				AutoFillDate autoFillDate = sections.MaskedEdit.AutoFillDate;
				DateTime dt = DateTime.Now;

				MonthSection monthSection = (MonthSection)GetSection( sections, typeof( MonthSection ) );
				DaySection daySection = (DaySection)GetSection( sections, typeof( DaySection ) );
				YearSection yearSection = (YearSection)GetSection( sections, typeof( YearSection ) );

				if ( null != monthSection && monthSection.IsEmpty
					&& null != daySection && ! daySection.IsEmpty 
					&& AutoFillDate.MonthAndYear == autoFillDate )
				{
					monthSection.SetText( dt.Month.ToString() );
				}

				if ( null != yearSection && yearSection.IsEmpty
					&& null != monthSection && ! monthSection.IsEmpty )
				{
					if ( null == daySection || ! daySection.IsEmpty )
					{
						if ( AutoFillDate.Year == autoFillDate ||
							AutoFillDate.MonthAndYear == autoFillDate )
							yearSection.SetText( dt.Year.ToString() );
					}
				}

				AutoFillTime autoFillTime = sections.MaskedEdit.AutoFillTime;

				// Time sections are only filled in if auto filling of the time is enabled.
				//
				if ( AutoFillTime.None != autoFillTime )
				{
					TimeSpan ts = AutoFillTime.CurrentTime == autoFillTime ? dt.TimeOfDay : TimeSpan.Zero;

					HourSection hourSection = GetSection( sections, typeof( HourSection ) ) as HourSection;
					MinuteSection minuteSection = GetSection( sections, typeof( MinuteSection ) ) as MinuteSection;
					SecondSection secondSection = GetSection( sections, typeof( SecondSection ) ) as SecondSection;
					AMPMSection ampmSection = GetSection( sections, typeof( AMPMSection ) ) as AMPMSection;
					bool hasAMPM = null != ampmSection;

					if ( null != hourSection && hourSection.IsEmpty )
					{
						int hour = ts.Hours;
						if ( hasAMPM )
							hour = hour == 0 ? 12 : hour <= 12 ? hour : hour - 12;

						hourSection.SetText( hour.ToString( ) );
					}
					if ( null != minuteSection && minuteSection.IsEmpty )
						minuteSection.SetText( ts.Minutes.ToString( ) );
					if ( null != secondSection && secondSection.IsEmpty )
						secondSection.SetText( ts.Seconds.ToString( ) );

					if ( null != ampmSection && ampmSection.IsEmpty )
					{
						bool am = ts.Hours < 12;
						ampmSection.SetText( am ? ampmSection.AMValue : ampmSection.PMValue );
					}
				}
			}
			#endregion // Fill auto filled date/time sections

			// Now fill in an empty AM/PM section based on the hour
			//
			if ( valid && loosingFocus && 
				null != sections.MaskInfo &&
				null != sections.MaskedEdit &&
				sections.MaskedEdit.DisplayFormattedTextWhenNotFocused && sections.MaskInfo.HasFormat )
			{
				try
				{
					AMPMSection apmSection = (AMPMSection)GetSection( sections, typeof( AMPMSection ) );
					HourSection hourSection = (HourSection)GetSection( sections, typeof( HourSection ) );
					if ( null != apmSection && null != hourSection && apmSection.IsEmpty && ! hourSection.IsEmpty  )
					{
						int hourValue = hourSection.ToInt();

						// We need to set the text directly on the sections here because otherwise we could get propagating
						// sets to sections we have not gotten to yet and we wouldn't reset our already parsed sections with the change.
						if (hourValue >= 12)
							apmSection.SetText(apmSection.PMValue);
						else
							apmSection.SetText(apmSection.AMValue);
					}
				}
				catch {}
			}

			return valid;
		} 
        #endregion // ValidateAllSections

        #region DeduceEditAsType

        private static Type DeduceEditAsType( SectionsCollection sections )
        {
            Type editAsType = null;

            try
            {	// First try datetime
                MonthSection	monthSection	= (MonthSection)	GetSection( sections , typeof( MonthSection ) );
                DaySection		daySection		= (DaySection)	GetSection( sections , typeof( DaySection ) );
                YearSection		yearSection	= (YearSection)	GetSection( sections , typeof( YearSection ) );
                HourSection		hourSection	= (HourSection)	GetSection( sections , typeof( HourSection ) );
                MinuteSection	minuteSection	= (MinuteSection)GetSection( sections , typeof( MinuteSection ) );

                if	(( monthSection != null && daySection != null ) || 
                    ( monthSection != null && null != yearSection ) || 
                    ( hourSection != null && null != minuteSection ) )
                    editAsType = typeof( DateTime );

                // Then try numeric
                if ( null == editAsType ) 
                {
                    bool beforePoint = false;
                    bool afterPoint = false;
                    bool pointSeen = false;
                    for (int i = 0, count = sections.Count; i < count; ++i) 
                    {
                        SectionBase section = sections[i];

                        if (section is NumberSection ) 
                        {
                            if (!pointSeen ) 
                            {
                                if (beforePoint) 
                                {
                                    beforePoint = afterPoint = false;
                                    break;
                                }
                                beforePoint = true;
                            }
                            else 
                            {
                                if (afterPoint) 
                                {
                                    beforePoint = afterPoint = false;
                                    break;
                                }
                                afterPoint = true;
                            }
                        }
                        else if (    section is LiteralSection && 
                            1 == section.DisplayChars.Count ) 
                        {
                            char c = section.DisplayChars[0].Char;
                            if (section.DecimalSeperatorChar == c ) 
                            {
                                if (pointSeen) 
                                {
                                    beforePoint = afterPoint = false;
                                    break;
                                }
                                pointSeen = true;
                            }
                            else 
                            {
                                if (section.CommaChar != c && beforePoint) 
                                {
                                    beforePoint = afterPoint = false;
                                    break;
                                }
                            }
                        }
                        else 
                        {
                            if (beforePoint || pointSeen) 
                            {
                                beforePoint = afterPoint = false;
                                break;
                            }
                            else if ( !(section is LiteralSection) ) 
                            {
                                beforePoint = afterPoint = false;
                                break;
                            }
                        }
                    }

                    if (beforePoint && afterPoint)
                        editAsType = typeof( Decimal );
                    else if ( beforePoint )
                        editAsType = typeof( Int32 );
                }
			
                if ( null == editAsType && sections.Count > 0 )
                    editAsType = typeof( String );
            }
            catch ( Exception ) 
            {
            }
            return editAsType;

        }
        #endregion // DeduceEditAsType

        #endregion // Utility Methods

        #region InMouseDownGivingFocusToControl

        /// <summary>
        /// Indicates that the control is being given focus as a result of a mouse down.
        /// This value is needed in the OnControlLostFocus and OnControlGotFocus 
        /// event handlers.
        /// </summary>
        internal bool InternalInMouseDownGivingFocusToControl
        {
            get
            {
                return this.inMouseDownGivingFocusToControl;
            }
            set
            {
                this.inMouseDownGivingFocusToControl = value;
            }
        }
        #endregion // InMouseDownGivingFocusToControl

        #region OnControlGotFocus

        private void OnControlGotFocus( object sender, EventArgs e )
		{
			EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditElementBeingEdited;

			if ( null != maskedEditElement )
			{
				// When the control isfirst given focus, layout and verify the child elements
				maskedEditElement.DirtyChildElements( );

				// If focused as a result of mouse down happenning on the control, 
				// then we don't want to scroll the caret position into view.
				//
				if ( !this.inMouseDownGivingFocusToControl && this.IsInEditMode )
				{
					EditInfo editInfo = this.EditInfo;
					if ( null != editInfo )
					{
						editInfo.ScrollDisplayCharIntoView(editInfo.CaretPosition );
					}
				}

				// When the control is first given focus, make sure the caret is shown and mask
				// blinking is started
				this.showHideCaretFlag = true;

				if ( NativeWindowMethods.CaretBlinkTime > 0 )
				{
					this.CaretTimer.Start( );
				}
			}
		}
		#endregion	//OnControlGotFocus

		#region OnControlLeave

		private void OnControlLeave(object sender, EventArgs e)
		{
			EditInfo editInfo = this.EditInfo;

			if ( null != editInfo )
				editInfo.ValidateAllSections( );
		}
		#endregion	//OnControlLeave
		
		#region OnControlLostFocus

		private void OnControlLostFocus( object sender, EventArgs e )
		{
			EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditElementBeingEdited;

			if ( null != maskedEditElement )
			{
				// When the control loses focus, layout and verify the child elements
				maskedEditElement.DirtyChildElements( );

				EditInfo editInfo = maskedEditElement.EditInfo;

				if ( null != editInfo )
				{
					editInfo.ValidateAllSections( true );
					editInfo.EnsureMaskEditAreaFilled( );
				}
			}

			// When the control is loses focus, make sure the caret is not shown and stop
			// the blinking
			this.showHideCaretFlag = false;

			this.CaretTimer.Stop( );
		}
		#endregion	//OnControlLostFocus

		#region CaretTimer

		/// <summary>
		/// Lazily instantiate the timer
		/// </summary>
		private System.Windows.Forms.Timer CaretTimer 
		{
			get 
			{
				if ( this.caretTimer == null ) 
				{	
					this.caretTimer = Utilities.CreateTimer( );

					int interval = NativeWindowMethods.CaretBlinkTime;
					if ( interval <= 0 )
						interval = EditorWithMask.DEFAULT_CARET_INTERVAL;

					this.caretTimer.Interval = interval;
					this.caretTimer.Enabled = false;
					this.caretTimer.Tick += new System.EventHandler( this.CaretTimerTick );
				}

				return this.caretTimer;
			}
		}
		#endregion	//CaretTimer

		#region InternalSetShowHideCaretFlag

		/// <summary>
		/// Allows the EditorWithMaskUIElement object to set the flag to true or false
		/// </summary>
		/// <param name="val"></param>
		internal void InternalSetShowHideCaretFlag( bool val )
		{
			this.showHideCaretFlag = val;
		}
		#endregion	//InternalSetShowHideCaretFlag

		#region ShowHideCaretFlag

		internal bool ShowHideCaretFlag 
		{
			get
			{
				return this.showHideCaretFlag;
			}
		}
		#endregion	//ShowHideCaretFlag

		#region CaretTimerTick

		private void CaretTimerTick(object sender, System.EventArgs e) 
		{
			if ( !this.IsInEditMode )
			{
				this.CaretTimer.Stop( );
				this.showHideCaretFlag = false;
				return;
			}
			else
			{
				EditorWithMaskEmbeddableUIElement editElement = this.MaskedEditElementBeingEdited;

				if ( null != editElement )
				{
					if (this.showHideCaretFlag)					
						editElement.EditInfo.ShowCaret( );
					else						
						editElement.EditInfo.HideCaret( );
				}
			}

			this.showHideCaretFlag = !this.showHideCaretFlag;
		}
		#endregion	//CaretTimerTick				

        #region OnInvalidOperation

        internal void OnInvalidOperation(InvalidOperationEventArgs e)
        {
			if (this.InvalidOperation == null)
			    return;

			this.InvalidOperation(this, e);
        }
        #endregion // OnInvalidOperation

        #region OnInvalidChar

        internal void OnInvalidChar(InvalidCharEventArgs e)
        {
			if (this.InvalidChar == null)
			    return;

			this.InvalidChar(this, e);
        }
        #endregion // OnInvalidChar

        #region Resolve Appearance methods

		#region ResolveMaskLiteralsAppearance

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement)
		{
			ResolveMaskLiteralsAppearance( ref appData, ref propFlags, 
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.Owner : null,
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.OwnerContext : null );
		}

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool hasRoleorElementSpecificAppearance;
			this.ResolveMaskLiteralsAppearance( ref appData, ref propFlags, owner, ownerContext, out hasRoleorElementSpecificAppearance );
		}

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext, out bool hasRoleorElementSpecificAppearance )
		{
			hasRoleorElementSpecificAppearance = false;

			if ( owner != null )
			{
				ResolutionOrderInfo order;
				UIRole role = StyleUtilities.GetCachedRoleHelper( ref this.cachedLiteralRole, owner, ownerContext, "MaskLiteralChar", out order );
				if ( order.UseStyleBefore && role != null )
				{
					role.ResolveAppearance( ref appData, ref propFlags, RoleState.Normal );
					hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
				}
		
				if ( order.UseControlInfo )
				{
					AppearancePropFlags tmp = propFlags;
					owner.ResolveAppearance( ownerContext, ref appData, ref propFlags, EmbeddableEditorArea.MaskLiterals );
					if ( tmp != propFlags )
						hasRoleorElementSpecificAppearance = true;
				}
		
				if ( order.UseStyleAfter && role != null )
				{
					role.ResolveAppearance( ref appData, ref propFlags, RoleState.Normal );
					if ( ! hasRoleorElementSpecificAppearance )
						hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
				}
			}
		}
		#endregion // ResolveMaskLiteralsAppearance

		#region ResolvePromptCharAppearance

		internal void ResolvePromptCharAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement)
		{
			this.ResolvePromptCharAppearance( ref appData, ref propFlags, 
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.Owner : null,
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.OwnerContext : null );
		}

		internal void ResolvePromptCharAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool hasRoleorElementSpecificAppearance;
			this.ResolvePromptCharAppearance( ref appData, ref propFlags, owner, ownerContext, out hasRoleorElementSpecificAppearance );
		}

		internal void ResolvePromptCharAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext, out bool hasRoleorElementSpecificAppearance )
		{
			hasRoleorElementSpecificAppearance = false;

			if ( owner != null )
			{
				ResolutionOrderInfo order;
				UIRole role = StyleUtilities.GetCachedRoleHelper( ref this.cachedPromptRole, owner, ownerContext, "MaskPromptChar", out order );
				if ( order.UseStyleBefore && role != null )
				{
					role.ResolveAppearance( ref appData, ref propFlags, RoleState.Normal );
					hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
				}
		
				if ( order.UseControlInfo && order.UseControlInfo  )
				{
					AppearancePropFlags tmp = propFlags;
					owner.ResolveAppearance( ownerContext, ref appData, ref propFlags, EmbeddableEditorArea.Prompt );
					if ( tmp != propFlags )
						hasRoleorElementSpecificAppearance = true;
				}
		
				if ( order.UseStyleAfter && role != null )
				{
					role.ResolveAppearance( ref appData, ref propFlags, RoleState.Normal );
					hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
				}
			}
		}
		#endregion // ResolvePromptCharAppearance

		#region ResolveAppearance

		internal static void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement )
		{
			ResolveAppearance( ref appData, ref requestedProps, 
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.Owner : null,
				null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.OwnerContext : null );
		}

		internal static void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null != owner )
			{
				owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps );
			}

			// if at this point nothing is requested we are done
			if ( 0 == requestedProps ) 
				return; 

			// look for anything that wasn't set and hasn't been set on the object
			// and call initialize resolutionals if found because if not found then
			// we will walk all the way through the array for each unresolved property
			//
			if ( (requestedProps & AppearancePropFlags.AlphaLevel) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.AlphaLevel ) &&
				0 == appData.AlphaLevel ) 
			{
				appData.AlphaLevel = 255;
				requestedProps ^= AppearancePropFlags.AlphaLevel;
			} 

			if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) ) 
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			} 

			if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) ) 
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			} 

			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ) 
			{
				appData.TextHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.TextHAlign;
			} 

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) 
			{
				appData.TextVAlign = VAlign.Top;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			} 

			if ( (requestedProps & AppearancePropFlags.ImageBackgroundStyle) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) ) 
			{
				appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
				requestedProps ^= AppearancePropFlags.ImageBackgroundStyle;
			} 
		}
		#endregion // ResolveAppearance

		#endregion // Resolve Appearance methods

		#region EnsureInEditMode
		internal void EnsureInEditMode( )
		{
			if ( ! this.IsInEditMode )
			{
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_54") );
				// "Editor must be in edit mode to perform this operation"
			}
		}
		#endregion // EnsureInEditMode

		#region Utilities

		static CultureInfo DefaultCultureInfo
		{
			get
			{
				return CultureInfo.CurrentCulture;
			}
		}

		internal static NumberFormatInfo GetNumberFormatInfo( IFormatProvider formatProvider )
		{
			NumberFormatInfo nfi = formatProvider as NumberFormatInfo;

			if ( nfi == null && formatProvider != null )
				nfi = (NumberFormatInfo)formatProvider.GetFormat( typeof( NumberFormatInfo ) );

			if ( nfi == null && EditorWithMask.DefaultCultureInfo != null )
				nfi = EditorWithMask.DefaultCultureInfo.NumberFormat;

			return nfi;
		}

		internal static DateTimeFormatInfo GetDateTimeFormatInfo( IFormatProvider formatProvider )
		{
			DateTimeFormatInfo dtfi = formatProvider as DateTimeFormatInfo;

			if ( dtfi == null && formatProvider != null )
				dtfi = (DateTimeFormatInfo)formatProvider.GetFormat( typeof( DateTimeFormatInfo ) );

			if ( dtfi == null && EditorWithMask.DefaultCultureInfo != null )
				dtfi = EditorWithMask.DefaultCultureInfo.DateTimeFormat;

			return dtfi;
		}

		internal static char GetCultureChar( char c, IFormatProvider formatProvider )
		{
			return GetCultureChar( c, formatProvider, false );
		}

        internal static char GetCultureChar( char c, MaskInfo maskInfo )
        {
            bool useCurrencySymbols = null != maskInfo 
                && typeof( Decimal ) == maskInfo.DataType;

            return GetCultureChar( c, null != maskInfo ? maskInfo.FormatProvider : null, useCurrencySymbols );
        }

		internal static char GetCultureChar( char c, IFormatProvider formatProvider, bool useCurrencySymbols )
		{
			NumberFormatInfo nfi = EditorWithMask.GetNumberFormatInfo( formatProvider );
			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProvider );

			char retVal;

			switch (c) 
			{
                case '+':
				{
					string temp = nfi.PositiveSign;
                    retVal = temp.Length > 0 ? temp[ 0 ] : '+';
					break;
				}
                case ',':
                    retVal = GetChar( ( useCurrencySymbols ) 
                        ? nfi.CurrencyGroupSeparator
                        : nfi.NumberGroupSeparator, 0);
                    break;
                case '-':
                {
                    string temp = nfi.NegativeSign;
                    retVal = temp.Length > 0 ? temp[ 0 ] : '-';
                    break;
                }
				case '.':
					retVal = GetChar( ( useCurrencySymbols )
						? nfi.CurrencyDecimalSeparator 
						: nfi.NumberDecimalSeparator, 0);
					break;
				case '$':
				{
					string temp = nfi.CurrencySymbol;
					retVal = (temp.Length > 0) ? temp[0] : c;
					break;
				}
				case '/':
					retVal = GetChar( dtfi.DateSeparator, 0);
					break;
				case ':':
					retVal = GetChar( dtfi.TimeSeparator, 0);
					break;
				default:
					retVal = c;
					break;
			}

			// If nothing was replaced
			if (retVal == '\0')
				retVal = c;

			return retVal;
		}

		static char GetChar( string value, int position )
		{
			if ( null == value || value.Length <= position )
				return '\0';

			return value[ position ];
		}

		internal static string GetCultureAMPMDesignator( bool am, IFormatProvider formatProvider )
		{
			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProvider );

			return ( ! am ) ? dtfi.PMDesignator : dtfi.AMDesignator;
		}

        internal void IllegalOperation( string message )
        {
            InvalidOperationEventArgs ioe = new InvalidOperationEventArgs(message);
            this.OnInvalidOperation(ioe);

            if (ioe.Beep)
                this.Beep();
        }

		#endregion	//Utilities

		#region ContextMenu

		internal ContextMenu DefaultContextMenu
		{
			get
			{
				if ( editContextMenu == null )
				{
					editContextMenu = new EditContextMenu( this );
				}
				return editContextMenu;
			}
		}

		internal void ShowContextMenu(Point point)
		{
			EditorWithMaskEmbeddableUIElement elem = this.MaskedEditElementBeingEdited;
			if (null == elem)
				return;

			ContextMenu contextMenu = elem.Owner.GetContextMenu( elem.OwnerContext );
			Control control = elem.Owner.GetControl( elem.OwnerContext );

			if ( contextMenu != null && control != null )
			{				
				// Use the editor's or embeddable element's context menu.				
				contextMenu.Show( control, point ); 
			}
			else if ( control != null && control.ContextMenu != null	 )
			{
				// Use the control's ContextMenu.
				return;
			}
			else
			{
				// If there is a non-null context menu strip, return.
				//
				ContextMenuStrip contextMenuStrip = elem.Owner.GetContextMenuStrip( elem.OwnerContext );					
				if ( null != contextMenuStrip && ! ( contextMenuStrip is IGEmptyContextMenuStrip ) )
					return;

				// Finally just use the internal context menu
				//
				this.DefaultContextMenu.Show( control, point );
			}
		}
		
		internal void ContextMenu_CutEventHandler()
		{
			if ( this.IsInEditMode )
			{
				EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;

				if ( ! editInfo.ReadOnly )
					editInfo.Cut( );
			}
		}

		internal void ContextMenu_CopyEventHandler()
		{
			if ( this.IsInEditMode )
				this.MaskedEditElementBeingEdited.EditInfo.Copy( );
		}

		internal void ContextMenu_PasteEventHandler()
		{
			if ( this.IsInEditMode )
			{
				EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;

				if ( ! editInfo.ReadOnly )
					editInfo.Paste( );
			}
		}

		internal void ContextMenu_SelectAllEventHandler()
		{
			if ( this.IsInEditMode )
				this.MaskedEditElementBeingEdited.EditInfo.SelectAll( );
		}

		internal CaretManager CaretManagerInstance
		{
			get 
			{
				return caretManager;
			}
		}

		#endregion	//ContextMenu

		#region SpinIncrement

		internal bool IsSpinIncrementSet 
		{
			get 
			{
				if ( null == spinIncrement )
					return false;

				DateTimeIncrement dt = spinIncrement as DateTimeIncrement;
				if ( null != dt && dt.IsZero )
					return false;

				return true;
			}
		}

		#endregion

		#region Properties

		#region Public Properties

		#region SpinButtonDisplayStyle

		/// <summary>
		/// Specifies where the spin button is displayed (none, on the left,
		/// or on the right).
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get
			{
				return this.spinButtonDisplayStyle;
			}
			set
			{
				if ( this.spinButtonDisplayStyle != value )
				{
					if ( ! Enum.IsDefined( typeof( SpinButtonDisplayStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_55"),  //ScrollBar displayStyle is invalid
							(int)value, typeof( SpinButtonDisplayStyle ) );

					this.spinButtonDisplayStyle = value;			

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SpinButtonDisplayStyle );

					if ( this.IsInEditMode )	
					{
						EditorWithMaskEmbeddableUIElement editElement = this.MaskedEditElementBeingEdited;
						if ( null != editElement )
							editElement.DirtyChildElements( );
					}
				}
			}
		}
		#endregion // SpinButtonDisplayStyle

		#region SpinWrap

		/// <summary>
		/// Determines whether spinning wraps around at the boundaries of a section.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool SpinWrap
		{
			get
			{
				return this.spinWrap;
			}
			set
			{
				if ( this.spinWrap != value )
				{
					this.spinWrap = value;
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SpinWrap );
				}
			}
		}
		#endregion // SpinWrap

		#endregion // Public Properties

		#region Methods

		#region Public Methods

		#region ResetSpinButtonDisplayStyle

		/// <summary>
		/// Resets SpinButtonDisplayStyle to its default value.
		/// </summary>
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
		}

		#endregion // ResetSpinButtonDisplayStyle

		#region Beep
		/// <summary>
		/// Used to pass beep message to the container
		/// </summary>
		public void Beep()
		{
			Microsoft.VisualBasic.Interaction.Beep ( );
		}
		#endregion // Beep

		#endregion // Public Methods

		#endregion // Methods

		#endregion // Properties

        #region DisplayChars

        /// <summary>
        /// Collection of all sections.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public SectionsCollection Sections
        {
			get
			{
				this.EnsureInEditMode( );
				return this.EditInfo.Sections;
			}
        }

        /// <summary>
        /// Collection of all display chars.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public DisplayCharsCollection DisplayChars
        {
            get
            {
				this.EnsureInEditMode( );

				EditInfo editInfo = this.EditInfo;
				if ( null == editInfo )
					return null;

                SectionsCollection sections = editInfo.Sections;

                // Check if our DisplayChars_Sections member is the same as the collection that is
                // referenced by EditInfo, and if it isn't then we need to re-sync with the EditInfo.
                //
                if ( this.displayChars_Sections != sections )
                {
                    if ( null == this.displayChars )
                        this.displayChars = new DisplayCharsCollection( );

                    // Just clear and re-add the display chars.
                    this.displayChars.Clear( );

                    if ( null != sections )
                    {
                        int sectionsCount = sections.Count;
                        for ( int i = 0; i < sectionsCount; i++ )
                        {
                            SectionBase section = sections[i];
                            int dispCount = section.DisplayChars.Count;
                            for ( int j = 0; j < dispCount; j++ )
                            {
                                this.displayChars.Add( section.DisplayChars[j] );
                            }
                        }
                    }

                    // Re-sync the sections reference.
                    this.displayChars_Sections = sections;
                }

                return this.displayChars;
            }
        }
        #endregion // DisplayChars

        #region SupportsDataType

        /// <summary>
        /// Returns true if masked edit editor supports editing of this type of data and 
        /// false if not.
        /// </summary>
        /// <param name="dataType">Type of data to check for.</param>
        /// <returns>Specified if the type is supported by the editor.</returns>
        public static bool SupportsDataType( Type dataType )
        {	
            if ( null == dataType )
                return false;

			// Handle nullables
			dataType = Utilities.GetUnderlyingType(dataType);

            if ( typeof( DateTime ) != dataType &&
                typeof( Int16 ) != dataType &&
                typeof( Int32 ) != dataType &&
                typeof( Int64 ) != dataType &&
				typeof( UInt16 ) != dataType &&
				typeof( UInt32 ) != dataType &&
				typeof( UInt64 ) != dataType &&
                typeof( short ) != dataType &&
                typeof( int ) != dataType &&
                typeof( long ) != dataType &&
                typeof( byte ) != dataType &&
                typeof( sbyte ) != dataType &&
                typeof( decimal ) != dataType &&
                typeof( string ) != dataType &&
                typeof( double ) != dataType &&
                typeof( float ) != dataType
                )
                return false;

            return true;
        }
        #endregion // SupportsDataType

        #region CalcDefaultTimeMask

        /// <summary>
        /// Returns the default time mask look from the DateTimeFormatInfo's ShortTimePattern property.
        /// </summary>
        /// <param name="formatProvider">Format provider - usually a DateTimeFormatInfo object.</param>
        /// <returns>A string representing the input mask.</returns>
        public string CalcDefaultTimeMask( IFormatProvider formatProvider )
        {
			return EditorWithMask.CalcDefaultTimeMaskHelper( formatProvider,
				ref this.lastDefaultTimeMask,
				ref this.lastShortTimePattern,
				ref this.lastTimeSeparator );
        }

		internal static string CalcDefaultTimeMaskHelper( IFormatProvider formatProvider,
			ref string lastDefaultTimeMask,
			ref string lastShortTimePattern,
			ref char lastTimeSeparator )
		{
			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProvider );

			// Figure out whether seconds and AM/PM are included in the short time pattern.
			//
			bool isInclSeconds = false;
			bool isInclAMPM = false;
			string formatString = dtfi.ShortTimePattern;

			// Cache the return value and only calculate it if one of the input values changes
			// since the last time calculation was done.
			//
			char myTimeSeparator = EditorWithMask.GetCultureChar( ':', formatProvider );
			if ( lastTimeSeparator == myTimeSeparator && formatString == lastShortTimePattern )
				return lastDefaultTimeMask;

			if ( null != formatString && formatString.Length > 0 )
			{
				isInclSeconds = formatString.IndexOfAny( new char[] { 's', 'S' } ) >= 0;
				isInclAMPM = formatString.IndexOfAny( new char[] { 't', 'T' } ) >= 0;
			}

			string retVal;
			if ( !isInclSeconds )
				retVal = "hh:mm";
			else
				retVal = "hh:mm:ss";

			// Include AM/PM in the mask if the time format (short time pattern) includes
			// AM/PM (T abbreviation) in it.
			//
			if ( isInclAMPM )
				retVal += " tt";

			retVal = retVal.Replace( ':' , myTimeSeparator );

			lastDefaultTimeMask = retVal;
			lastShortTimePattern = formatString;
			lastTimeSeparator = myTimeSeparator;

			return retVal;
		}

		// Uses the long time pattern instead of the short time pattern so it shows seconds.
		//
		internal static string CalcDefaultLongTimeMaskHelper( IFormatProvider formatProvider )
		{
			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProvider );

			bool isInclSeconds = false;
			bool isInclAMPM = false;
			string formatString = dtfi.LongTimePattern;

			char myTimeSeparator = EditorWithMask.GetCultureChar( ':', formatProvider );

			if ( null != formatString && formatString.Length > 0 )
			{
				isInclSeconds = formatString.IndexOfAny( new char[] { 's', 'S' } ) >= 0;
				isInclAMPM = formatString.IndexOfAny( new char[] { 't', 'T' } ) >= 0;
			}

			string retVal;
			if ( !isInclSeconds )
				retVal = "hh:mm";
			else
				retVal = "hh:mm:ss";

			if ( isInclAMPM )
				retVal += " tt";

			retVal = retVal.Replace( ':' , myTimeSeparator );

			return retVal;
		}
        #endregion // CalcDefaultTimeMask

        #region CalcDefaultDateMask

        /// <summary>
        /// Returns the default time mask look from the DateTimeFormatInfo's ShortDatePattern property.
        /// </summary>
        /// <param name="formatProvider"></param>
		/// <param name="useShortDatePattern">If true then uses ShortDatePattern instead of looking for nonstandard formats in the LongDatePattern.</param>
        /// <returns>A string representing the input mask.</returns>
        public string CalcDefaultDateMask( IFormatProvider formatProvider, bool useShortDatePattern )
        {
			return EditorWithMask.CalcDefaultDateMaskHelper( formatProvider, useShortDatePattern, ref this.lastDefaultDateMask, ref lastShortDatePattern, ref lastDateSeparator );
        }

        /// <summary>
        /// Returns the default date mask based on the date format for the current culture.
        /// </summary>
        /// <param name="formatProvider"></param>
        /// <returns>A string representing the date input mask.</returns>
        public string CalcDefaultDateMask( IFormatProvider formatProvider )
        {
            return EditorWithMask.CalcDefaultDateMaskHelper( formatProvider, ref this.lastDefaultDateMask, ref lastShortDatePattern, ref lastDateSeparator );
        }

        internal static string CalcDefaultDateMaskHelper( IFormatProvider formatProvider, ref string lastDefaultDateMask, ref string lastShortDatePattern, ref char lastDateSeparator )
        {
            return CalcDefaultDateMaskHelper( formatProvider, false, ref lastDefaultDateMask, ref lastShortDatePattern, ref lastDateSeparator );
        }

		// The useShortDatePattern parameter decides whether to use the short date 
		// pattern only or to look for nonstandard formats in the long date pattern.
		//
        internal static string CalcDefaultDateMaskHelper( IFormatProvider formatProvider, bool useShortDatePattern, ref string lastDefaultDateMask, ref string lastShortDatePattern, ref char lastDateSeparator )
        {
			DateTimeFormatInfo dtfi = EditorWithMask.GetDateTimeFormatInfo( formatProvider );

			string componentOrder = dtfi.ShortDatePattern;
			string mask = null;

			char mySeparator = EditorWithMask.GetCultureChar( '/', formatProvider );

			// If the last call had the same pattern and separator as the current call,
			// then return the last result.
			//
			if ( mySeparator == lastDateSeparator && componentOrder == lastShortDatePattern )
			{
				return lastDefaultDateMask;
			}

            if ( componentOrder != null && componentOrder.Length > 0 )
            {
                // find the location of the various date components
                int monthSectionStart	= componentOrder.IndexOfAny( new char[] { 'm', 'M' } );
                int dateSectionStart	= componentOrder.IndexOfAny( new char[] { 'd', 'D' } );
                int yearSectionStart	= componentOrder.IndexOfAny( new char[] { 'y', 'Y' } );

                // One character masks must be extended to continuous masks
                int yearSectionEnd		= componentOrder.LastIndexOfAny( new char[] { 'y', 'Y' } ) - yearSectionStart ;

                string yearMask = yearSectionEnd <= 2 ? "yy" : "yyyy";

                Dictionary<Type, char> signChars = null;

                if (!useShortDatePattern)
                    mask = GetNonstandardForeignDateMaskAndPostfixSymbols( dtfi, ref signChars );

                if ( null == mask || 0 == mask.Length )
                {
                    if ( monthSectionStart <= dateSectionStart && monthSectionStart <= yearSectionStart )
                    {
                        mask = dateSectionStart < yearSectionStart 
                            ? "mm/dd/" + yearMask 
                            : "mm/" + yearMask + "/dd";
                    }
                    else if ( dateSectionStart <= monthSectionStart && dateSectionStart <= yearSectionStart )
                    {
                        mask = monthSectionStart < yearSectionStart
                            ? "dd/mm/" + yearMask 
                            : "dd/" + yearMask + "/mm";
                    }
                    else if ( yearSectionStart <= monthSectionStart && yearSectionStart <= dateSectionStart )
                    {
                        mask = monthSectionStart < dateSectionStart
                            ? yearMask + "/mm/dd"
                            : yearMask + "/dd/mm";
                    }
                }
            }

            if ( mask == null )
                mask = "mm/dd/yyyy";

            mask = mask.Replace( '/' , mySeparator );

	        lastDefaultDateMask = mask;
            lastShortDatePattern = componentOrder;
	        lastDateSeparator = mySeparator;
	   
            return mask;
        }
        #endregion // CalcDefaultDateMask

        #region CalcDefaultCurrencyMask

        /// <summary>
        /// Returns the default currency mask based on current locale settings.
        /// </summary>
        /// <param name="formatProvider">Format Provider that provides culture specific mask information.</param>
        /// Example: an input mask may be $###.##.  It will then default to a currency input mask.
        /// <returns>An input mask</returns>
        public string CalcDefaultCurrencyMask( IFormatProvider formatProvider )
        {
            return CalcDefaultCurrencyMask( formatProvider, -1, -1, '\0' );
        }

		/// <summary>
		/// Returns the default currency mask looked up from the culture pointed to by the format provider.
		/// </summary>
		/// <param name="formatProvider">Format Provider that provides culture specific mask information.</param>
		/// <param name="integerDigits">Number of digits before the decimal separator. -1 indicates 9.</param>
		/// <param name="fractionDigits">Number of digits after the decimal separator. -1 indicates whatever is specified in the format provider.</param>
		/// <param name="allowNegatives">Method for allowing negatives. '\0' (null character indicates they are not allowed), '-' to allow negatives.</param>
		/// Example: an input mask may be $###.##.  It will then default to a currency input mask.
		/// <returns>An input mask</returns>
		public static string CalcDefaultCurrencyMask( IFormatProvider formatProvider, int integerDigits, int fractionDigits,
			char allowNegatives )
		{
			return CalcDefaultCurrencyMask( formatProvider, integerDigits, fractionDigits, allowNegatives, true );
		}

		internal static string CalcDefaultCurrencyMask( IFormatProvider formatProvider, int integerDigits, int fractionDigits,
			char allowNegatives, bool includeCurrencySymbol )
		{
			NumberFormatInfo nfi = EditorWithMask.GetNumberFormatInfo( formatProvider );

			// build the currency mask looking at sections
			StringBuilder sb = new StringBuilder( 15 );

			// The currency symbol goes at the start for even patterns and the patterns
			// above 1 separate it from the number with a space.
			//
			bool hasSpace = 1 < nfi.CurrencyPositivePattern;
			bool startCurrSymbol = 0 == nfi.CurrencyPositivePattern % 2;
			if ( startCurrSymbol && includeCurrencySymbol )
			{
				// Escape the currency symbol. For example number sign needs to be escaped because
				// those are data input characters.
				//
				string temp; InputMaskParser.EscapeLiteralsInString( nfi.CurrencySymbol, out temp );
				sb.Append( temp );
				if ( hasSpace )
					sb.Append( ' ' );
			}

			int commaPos = 0;
			int commaidx = 0;
			int[] commaPositions = nfi.CurrencyGroupSizes;
			StringBuilder commastring = new StringBuilder(15);

			if ( integerDigits < 0 )
				integerDigits = 9;

			for ( int i = 0; i < integerDigits; i++ )
			{
				int curPos = 0;

				if ( commaidx < commaPositions.Length )
					curPos = commaPositions[commaidx];
				else
					curPos = commaPositions[commaPositions.Length - 1]; // repeat the last position

				if ( i == commaPos + curPos ) 
				{
					commaPos = i;
					commastring.Append( ',' );
					commaidx++;
				}
				
				commastring.Append( 'n' );
			}

			if ( '-' == allowNegatives || '+' == allowNegatives )
				sb.Append( allowNegatives );

			// Append in backwords
			for ( int i = commastring.Length-1; i >= 0; i-- )
				sb.Append( commastring[i] );

			// Add decimal section	
			if ( fractionDigits < 0 )
				fractionDigits = nfi.CurrencyDecimalDigits;

			if ( fractionDigits > 0 )
			{
				sb.Append( '.' );
				sb.Append( new string( 'n', fractionDigits ) );
			}
			
			// The rest of the currency symbol goes at the end
			//
			if ( ! startCurrSymbol && includeCurrencySymbol )
			{
				if ( hasSpace )
					sb.Append( ' ' );
				// Escape the currency symbol. For example number sign needs to be escaped because
				// those are data input characters.
				//
				string temp; InputMaskParser.EscapeLiteralsInString( nfi.CurrencySymbol, out temp );
				sb.Append( temp );
			}

			// this should be the mask
			return sb.ToString();
		}

		#endregion // CalcDefaultCurrencyMask

        #region CalcDefaultDoubleMask

        /// <summary>
        /// Returns the default masked edit input mask looked up from the culture pointed to by the format provider.
        /// </summary>
        /// <param name="formatProvider">Format Provider that provides culture specific mask information.</param>
        /// <returns>An input mask</returns>
        public string CalcDefaultDoubleMask( IFormatProvider formatProvider )
        {
            return CalcDefaultDoubleMask( formatProvider, -1, -1, '\0' );
        }

        /// <summary>
        /// Returns the default masked edit input mask looked up from the culture pointed to by the format provider.
        /// </summary>
        /// <param name="formatProvider">Format Provider that provides culture specific mask information.</param>
        /// <param name="integerDigits">Number of digits before the decimal separator. -1 indicates 9.</param>
        /// <param name="fractionDigits">Number of digits after the decimal separator. -1 indicates whatever is specified in the format provider.</param>
        /// <param name="allowNegatives">Method for allowing negatives. '\0' (null character indicates they are not allowed), '-' to allow negatives.</param>
        /// <returns>An input mask</returns>
        public static string CalcDefaultDoubleMask( IFormatProvider formatProvider, int integerDigits, int fractionDigits, char allowNegatives )
        {
            NumberFormatInfo nfi = EditorWithMask.GetNumberFormatInfo( formatProvider );
		
            StringBuilder sb = new StringBuilder( 15 );

            int commaPos = 0;
            int commaidx = 0;
            int[] commaPositions = nfi.NumberGroupSizes;
		
            StringBuilder commastring = new StringBuilder( 15 );

            if ( integerDigits < 0 )
                integerDigits = 9;

            for ( int i = 0; i < integerDigits ; ++i ) 
            {
                int curPos = 0;
                if ( commaidx < commaPositions.Length )
                    curPos = commaPositions[ commaidx ];
                else 
                    curPos = commaPositions[ commaPositions.Length - 1 ]; // repeat the last position

                if ( i == commaPos + curPos ) 
                {
                    commaPos = i;
                    commastring.Append(',');
                    commaidx++;
                }
			
                commastring.Append('n');
            }

            if ( '-' == allowNegatives || '+' == allowNegatives )
                sb.Append( allowNegatives );

            // Append in backwords
            for (int i = commastring.Length-1; i >= 0; i--)
                sb.Append( commastring[i] );	

            // Add decimal section
            if ( fractionDigits < 0 )
                fractionDigits = nfi.NumberDecimalDigits;

            if ( fractionDigits > 0 ) 
            {
                sb.Append( '.' );
                sb.Append( new string( 'n', fractionDigits ) );
            }

            // this should be the mask
            return sb.ToString();
        }
        #endregion // CalcDefaultDoubleMask

        #region IsMaskValidForDataType 

        /// <summary>
		/// A method that checks if the input mask is valid for specified data type.
		/// </summary>
		/// <param name="dataType"></param>
		/// <param name="mask"></param>
		/// <param name="formatProvider"></param>
		/// <returns></returns>
        public static bool IsMaskValidForDataType( Type dataType, string mask, IFormatProvider formatProvider )
        {
            Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings settings = new Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings( );
            settings.DataType = dataType;
            settings.MaskInput = mask;
            settings.FormatProvider = formatProvider;

            Infragistics.Win.UltraWinEditors.DefaultEditorOwner owner = new Infragistics.Win.UltraWinEditors.DefaultEditorOwner( settings );
            
            EditorWithMask editor = new EditorWithMask( );
            return editor.IsMaskValidForDataType( dataType, mask, owner, null );
        }

        /// <summary>
        /// Checks if the input mask is valid for specified data type.
        /// </summary>
        /// <returns>Returns true if mask is valid.</returns>
        public bool IsMaskValidForDataType( Type dataType, string mask, 
            EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            if ( null == mask )
                return false;

            MaskInfo maskInfo = new MaskInfo( this, owner, ownerContext );
            
            SectionsCollection sections;
            InputMaskParser.Parse( mask, out sections, maskInfo.FormatProvider );

            sections.Initialize( maskInfo );

            Type type = dataType;

            if ( typeof( DateTime ) == type )
            {
                int month = 0, day = 0, year = 0, hour = 0, minute = 0, second = 0, ampm = 0;

                for ( int i = 0, count = sections.Count ; i < count ; ++i )
                {
                    SectionBase section = sections[i];
                    if ( section is DaySection )
                        ++day;
                    else if ( section is YearSection )
                        ++year;
                    else if ( section is MonthSection )
                        ++month;
                    else if ( section is MinuteSection )
                        ++minute;
                    else if ( section is HourSection )
                        ++hour;
                    else if ( section is SecondSection )
                        ++second;
                    else if ( section is AMPMSection )
                        ++ampm;
                    else if ( ! ( section is LiteralSection ) )
                        return false;
                }

                return month <= 1 && day <= 1 && year <= 1 && hour <= 1 && minute <= 1 && second <= 1 && ampm <= 1 &&
                    ( 1 == month || 1 == day || 1 == year || 1 == hour );
            }
            else if (	typeof( byte ) == type ||
                typeof( sbyte ) == type ||
                typeof( short ) == type ||
		        typeof( ushort ) == type ||
		        typeof( Int16 ) == type ||
                typeof( int ) == type ||
		        typeof( uint ) == type ||
		        typeof( Int32 ) == type ||
                typeof( long ) == type ||
		        typeof( ulong ) == type ||
		        typeof( Int64 ) == type )
            {
                int count = 0;

                // Check for only one numeric section in a mask
                //
                for ( int i = 0, count2 = sections.Count ; i < count2 ; ++i )
                {
                    if ( IsSectionNumeric( sections[i] ) )
                        count++;

                    if ( count >= 2 )
                        break;
                }

                return count == 1;
            }
        	
            else if (	typeof( double ) == type ||
				typeof( float ) == type ||
				typeof( decimal ) == type )
            {
                // Check for at most one numeric section before and after the decimal point
                //
                SectionBase section1 = null, section2 = null;
                bool sawDecimalPoint = false;
                for ( int i = 0, count2 = sections.Count ; i < count2 ; ++i )
                {
                    SectionBase section = sections[i];
                    if ( IsSectionNumeric( section ) ) 
                    {
                        if ( ! sawDecimalPoint)
                            section1 = section;
                        else if ( null == section2 )
                            section2 = section;
                        else // More than 2 seen
                            return false;
                    }
                    else if ( section is LiteralSection )
                    {
                        if ( 1 == section.DisplayChars.Count )
                        {
                            char chr = section.DisplayChars[0].Char; 
                            if ( section.CommaChar == chr ) // The section is a "comma" section
                            {
                                if ( ! sawDecimalPoint )
                                    section1 = null;
                                else // Previous section can't be before decimal point
                                    return false;
                            }
                            else if ( section.DecimalSeperatorChar == chr )
                            {
                                sawDecimalPoint = true;
                            }
                        }
                    }
                    else if ( sawDecimalPoint || null != section1 || null != section2 )
                    {
                        return false; // Unsupported control
                    }
                }
                
                if ( null == section1 )
                    return null != section2;

                return true;
            }
            else if ( typeof( string ) == type )
            {
                return true;
            }
            return false;
        }
        #endregion // IsMaskValidForDataType 

        #region GetText

        /// <summary>
        /// Returns the text of the masked edit.
        /// </summary>
        /// <param name="maskMode">The masking mode that will be used to
        /// retrieve the underlying text.</param>
        /// <returns>The text retrieved from the masked edit using
        /// the specified masking mode.</returns>
        public string GetText( MaskMode maskMode )
        {
            this.EnsureInEditMode( );

            return this.MaskedEditElementBeingEdited.EditInfo.GetText( maskMode );
        }

        #endregion // GetText

        #region SetText

        /// <summary>
        /// Sets the text in the masked edit subject to the input masking rules
        /// of the mask associated with this object.
        /// </summary>
        /// <param name="text">The text to be set.</param>
        public void SetText( string text )
        {
            this.EnsureInEditMode( );

            // If we don't do this we may not create the sections and text will not be reflected
            // in the control.
            //
            this.MaskedEditElementBeingEdited.SyncOwnerInfo( );

            this.MaskedEditElementBeingEdited.EditInfo.SetText( text );
        }

        #endregion // SetText

        #region SelectedTextBackColor

        /// <summary>
        /// Gets or sets the background color of the selected text the editor at runtime.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>SelectedTextBackColor</b> property to return or set the background color of the selected text (the highlighted area ) the editor.</p>
        /// </remarks>
        [ LocalizedDescription("LD_EditorWithMask_P_SelectedTextBackColor") ]
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.Drawing.Color SelectedTextBackColor
		{
			get
			{
				return Color.Empty == this.selectedTextBackColor ? SystemColors.Highlight : this.selectedTextBackColor;
			}
			set 
			{
				if ( value != this.selectedTextBackColor )
				{
					this.selectedTextBackColor = value;

					this.StylePropertyCache.ClearCachedPropertyValues();

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectedTextBackColor );
				}
			}
		}

		#endregion // SelectedTextBackColor

		#region ResetSelectedTextBackColor

		/// <summary>
		/// Resets SelectedTextBackColor to its default value.
		/// </summary>                 
		public void ResetSelectedTextBackColor()
		{
			this.SelectedTextBackColor = SystemColors.Highlight; 
		}
		#endregion // ResetSelectedTextBackColor
	
		#region SelectedTextForeColor

        /// <summary>
		/// Gets or sets the color of the selected text in the editor at runtime.
		/// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>SelectedTextForeColor</b> property to return or set the color of the highlighted text (the selected area) in the editor.</p>
        /// </remarks>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_EditorWithMask_P_SelectedTextForeColor") ]
		public System.Drawing.Color SelectedTextForeColor
		{
			get
			{
				return Color.Empty == selectedTextForeColor ? SystemColors.HighlightText : this.selectedTextForeColor;
			}
			set 
			{
				if ( value != this.selectedTextForeColor )
				{
					this.selectedTextForeColor = value;

					this.StylePropertyCache.ClearCachedPropertyValues();

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectedTextForeColor );
				}
			}
		}

		#endregion // SelectedTextForeColor

        #region ResetSelectedTextForeColor

        /// <summary>
		/// Resets SelectedTextForeColor to its default value.
		/// </summary>        
		public void ResetSelectedTextForeColor()
		{
			this.SelectedTextForeColor = SystemColors.HighlightText;
		}
        #endregion // ResetSelectedTextForeColor

		#region StylePropertyCache

		internal EditorStylePropertyCache StylePropertyCache
		{
			get
			{
				if (this.stylePropertyCache == null)
				{
					this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] {
						AppStylingSelectedTextForeColor, AppStylingSelectedTextBackColor });
				}

				return this.stylePropertyCache;
			}
		}
		#endregion //StylePropertyCache

		#region InsertMode
		/// <summary>
		/// Determines whether the edit control is in insert or overwrite mode
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool InsertMode
		{
			get
			{
				this.EnsureInEditMode( );
				return this.MaskedEditElementBeingEdited.EditInfo.InsertMode;
			}
			set
			{
				this.EnsureInEditMode( );
				this.MaskedEditElementBeingEdited.EditInfo.InsertMode = value;
			}
		}
		#endregion InsertMode        

		#region SelectAll

		/// <summary>
		/// Overridden. Selects all the text in the edit area.
		/// </summary>
		public override void SelectAll()
		{
			this.EnsureInEditMode( );
			this.MaskedEditElementBeingEdited.EditInfo.SelectAll( );
		}
        
        #endregion // SelectAll

		#region Delete

		/// <summary>
		/// Deletes either the selected portion of the text or the character to the right
		/// of the caret.
		/// </summary>
		/// <returns>True if atleast one character was actually deleted, otherwise false.</returns>
		public bool Delete()
		{
            this.EnsureInEditMode( );
			return this.MaskedEditElementBeingEdited.EditInfo.Delete( );
		}
		#endregion // Delete

		#region Copy

		/// <summary>
		/// Copies the selected text + prompt and pad char from any editable field into
		/// the clipboard.
		/// </summary>
		public void Copy()
		{
			this.EnsureInEditMode( );
			this.MaskedEditElementBeingEdited.EditInfo.Copy( );			
		}
		#endregion // Copy

		#region Cut

		/// <summary>
		/// Cuts the selected text and erases editable characters into the clipboard.
		/// </summary>
		public void Cut()
		{
			this.EnsureInEditMode( );
			this.MaskedEditElementBeingEdited.EditInfo.Cut( );			
		}
		#endregion // Cut

		#region Paste

		/// <summary>
		/// Performs a paste into the input region if there is data available in the clipboard.
		/// </summary>
		public void Paste()
		{
			this.EnsureInEditMode( );
			this.MaskedEditElementBeingEdited.EditInfo.Paste( );			
		}
		#endregion // Paste

		#region ToggleInsertMode

		/// <summary>
		/// Toggles the editor to and from insert or overwrite modes.
		/// </summary>
		public void ToggleInsertMode()
		{
			this.EnsureInEditMode( );
			this.MaskedEditElementBeingEdited.EditInfo.ToggleInsertMode( );			
		}
		#endregion // ToggleInsertMode

		#region CurrentState
		/// <summary>
		/// Gets the current state.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MaskedEditState CurrentState
		{
			get
			{
				MaskedEditState s = (MaskedEditState)0;
				EditorWithMaskEmbeddableUIElement MaskedEditElement = this.MaskedEditElementBeingEdited;

				if ( this.IsInEditMode && null != MaskedEditElement )
					s = MaskedEditElement.EditInfo.CurrentState;
				else
					s = MaskedEditState.NotInEditMode; // not in edit mode

				if ( MaskedEditTabNavigation.NextSection == this.TabNavigationResolved )
					s |= MaskedEditState.TabBySections;

				return s;
			}
		}
		#endregion // CurrentState

		#region KeyActionMappings
           
		/// <summary>
		/// Used to specify which keys are used in an edit control
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]       
		public KeyActionMappings KeyActionMappings
		{
			get
			{				
				if ( this.keyActionMappings == null )
				{
					this.keyActionMappings = new KeyActionMappings( );
				}
				return this.keyActionMappings;
			}
		}

		#endregion // KeyMap

		#region PerformAction

		/// <summary>
		/// Performs an action in the edit control
		/// </summary>
		/// <param name="actionCode">A MaskedEditAction</param>
		/// <param name="shift">Indicates the state of the shift key</param>
		/// <param name="control">Indicates the state of the control key</param>
		/// <returns>True if the action was performed otherwise false</returns>
		public bool PerformAction( MaskedEditAction actionCode, bool shift, bool control )
		{
			this.EnsureInEditMode( );

			if ( this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.CurrentState ) )
				return this.EditInfo.PerformAction( actionCode, shift, control );

			return false;
		}
		#endregion // PerformAction

		#region DisplayNullTextWhenNotFocused

		/// <summary>
		/// State of the Control's null text property
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>DisplayNullTextWhenNotFocused</b> property to return or set whether the text stored in the <b>NullText</b> property is displayed.</p>
		/// </remarks>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)   ]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool DisplayNullTextWhenNotFocused 
		{
			get	
			{ 
				return this.displayNullTextWhenNotFocused;
			}
			set	
			{ 
				this.displayNullTextWhenNotFocused = value;
			}
		}		
	
		#endregion // DisplayNullTextWhenNotFocused

		#region DisplayFormattedTextWhenNotFocused

		/// <summary>
		/// When set to true, displays undefined sections with default values
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)   ]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool DisplayFormattedTextWhenNotFocused 
		{
			get	
			{ 
				return this.displayFormattedTextWhenNotFocused;
			}
			set	
			{ 
				this.displayFormattedTextWhenNotFocused = value;
			}
		}		
	
		#endregion // DisplayFormattedTextWhenNotFocused

        #region ShowInkButton

        /// <summary>
		/// Indicates whether the editor ink button is visible.
		/// </summary>
		[ LocalizedDescription("LD_EditorWithMask_P_ShowInkButton") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(Infragistics.Win.ShowInkButton.Default) ]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				if ( ! Enum.IsDefined( typeof( ShowInkButton ), value ) )
					throw new InvalidEnumArgumentException( "value", ( int )value, typeof( ShowInkButton ) );

				if ( this.showInkButton != value )
				{
					this.showInkButton = value;
				}
			}
		}
        #endregion // ShowInkButton

		#region TabNavigation

		/// <summary>
		/// Determines how the TAB key is handled
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When you press TAB in edit mode, the default behavior is that the caret moves to the next editable section. For example in a Date display of mm/dd/yyyy format, pressing TAB repeatedly will move the caret from 'mm' to 'dd' to 'yyyy'. This setting can be changed by changing the value of the <b>TabNavigation</b> property. The enumerations that can be assigned to this property are:
		/// <ul>
		/// <li>NextSection: (default behavior) when you press TAB, the caret moves to the next editable section.</li>
		/// <li>NextControl: when you press TAB in edit mode, the next control on the form has the focus (first charcter in the editable section is selected).</li>
		/// </ul>
		/// </p>
		/// </remarks>
		public MaskedEditTabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}
			set
			{
				if ( this.tabNavigation != value )
				{
					this.tabNavigation = value;

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.TabNavigation );
				}
			}
		}

		// If the editor is in the second part of a fraction section (continuous fraction part section)
		// then we cannot move to the next section.
		//
		MaskedEditTabNavigation TabNavigationResolved
		{
			get
			{
				MaskedEditTabNavigation tabNav = this.TabNavigation;
				EditInfo editInfo = this.EditInfo;

				if ( MaskedEditTabNavigation.NextSection == tabNav && 
					null != editInfo && editInfo.LastEditSection is FractionPartContinuous )
				{
					tabNav = MaskedEditTabNavigation.NextControl;
				}

				return tabNav;
			}
		}

		#endregion // TabNavigation

		#region AllowShiftingAcrossSections

		/// <summary>
		/// Determines if shifting is allowed to occur across sections of the mask.
		/// </summary>
		public bool AllowShiftingAcrossSections 
		{
			get
			{
				return this.allowShiftingAcrossSections;
			}
			set
			{
				if ( this.allowShiftingAcrossSections != value )
				{
					this.allowShiftingAcrossSections = value;

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.AllowShiftingAcrossSections );
				}
			}
		}
		#endregion // AllowShiftingAcrossSections

		#region IsValidPromptChar

		/// <summary>
		/// Returns true if the specified character is a valid PromptChar.
		/// </summary>
		public static bool IsValidPromptChar( char promptChar )
		{
			return ( "\b\t\u0013".IndexOf( promptChar ) < 0 );
		}

		#endregion // IsValidPromptChar

		#region HasOwnDefaultContextMenu

		/// <summary>
		/// Overridden. Returns true.
		/// </summary>
		protected override bool HasOwnDefaultContextMenu 
		{
			get
			{
				return true;
			}
		}
		#endregion	//HasOwnDefaultContextMenu

		#region SpinIncrement

		/// <summary>
		/// Gets/Sets the value by which the value is incremented on spinning.
		/// </summary>
		public object SpinIncrement
		{
			get 
			{ 
				return this.spinIncrement;
			}
			set
			{
				if ( value != this.spinIncrement )
				{
					this.spinIncrement = value;
					
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SpinIncrement );
				}
			}
		}

		internal object spinIncrement = null;
		#endregion // SpinIncrement
		
		#region ParsedMaskCache

		internal Dictionary<MaskCache, SectionsCollection> ParsedMaskCache 
		{
			get
			{
				if ( null == this.parsedMaskHash )
                    this.parsedMaskHash = new Dictionary<MaskCache, SectionsCollection>( 10 );                

				return this.parsedMaskHash;
			}
		}
		#endregion // ParsedMaskCache

		#region GetDefaultInputMask

		/// <summary>
		/// Returns the input mask to use when no mask is specified by the owner. 
		/// Derived editors can override this to supply a mask of their own.
		/// </summary>
		/// <param name="formatProvider">The format provider.</param>
		/// <returns>The default input mask or null if there is none.</returns>
		protected internal virtual string GetDefaultInputMask( IFormatProvider formatProvider )
		{
			return null;
		}

		#endregion // GetDefaultInputMask

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="info">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			base.OnSubObjectPropChanged( info );
		}

		#endregion // OnSubObjectPropChanged

		#region Private Variables

		private AutoFillDate autoFillDate;
		private AutoFillTime autoFillTime;

		CaretManager	  caretManager = null;

		private MaskSelectAllBehavior selectAllBehavior;

        // Support caching of the style properties.
        //
		private AppStyling.EditorStylePropertyCache stylePropertyCache = null;
		
		private AppStyling.UIRole cachedLiteralRole;
		private AppStyling.UIRole cachedPromptRole;

		#endregion // Private Variables

		#region Additional Helper Method (Accessor Methods)

		/// <summary>
		/// Ensures that the first nonempty character in the edit area is scrolled into view.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method ensures that the first non-empty character in the editable portion of the MaskedEdit editor is scrolled into view.</p>
		/// <p class="body">When the editor loses focus or exits edit mode while in edit mode, the first non-empty character in the editable portion of the <b>MaskedEdit</b> editor is also scrolled into view. This might not be the case for an editor that does not exit or lose focus in Edit mode .</p>
		/// <seealso cref="InputCharBase.FilledLength"/>
		/// </remarks>
		/// <seealso cref="ScrollFirstFilledCharacterIntoView"/>
		/// <seealso cref="EnsureCaretPositionForNumericSections"/>
		public void ScrollFirstFilledCharacterIntoView( )
		{
			UltraWinMaskedEdit.InputCharBase inputChar = EditInfo.FirstFilledDisplayChar;

			if( inputChar != null )
			{
				EditInfo.ScrollAllTheWayRightHelper( );
				EditInfo.ScrollDisplayCharIntoView( inputChar.Index );
			}
		}

		/// <summary>
		/// Ensures that the cursor remains at its present position within numeric sections.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method ensures that the cursor remains at its present position within the numeric portion of the MaskedEdit editor.</p>
		/// <seealso cref="InputCharBase.FilledLength"/>
		/// </remarks>
		/// <seealso cref="ScrollFirstFilledCharacterIntoView"/>
		public void EnsureCaretPositionForNumericSections()
		{
			EditInfo.EnsureNumberSectionState( );
		}

		#endregion // Additional Helper Method (Accessor Methods)

		#region Constants

		internal static int DEFAULT_PADDING = 1;
		internal static int DEFAULT_CARET_WIDTH_IN_INSERT_MODE = 1;
		internal static int DEFAULT_CARET_INTERVAL = 500;
		internal static char DEFAULT_PROMPT_CHAR = '_';
		internal static char DEFAULT_PAD_CHAR = ' ';
		internal static MaskMode DEFAULT_DISPLAY_MODE = MaskMode.IncludeBoth;
		internal static MaskMode DEFAULT_DATA_MODE = MaskMode.IncludeLiterals;
		internal static MaskMode DEFAULT_CLIP_MODE = MaskMode.IncludeLiterals;

		internal static string LOCALIZED_ESCAPE_SEQUENCE = "{LOC}";

		#endregion // Constants

		#region MaskCache Class

        internal class MaskCache
		{
			private string mask;
			private IFormatProvider formatProvider;

			internal MaskCache( string mask, IFormatProvider formatProvider )
			{
				if ( null == mask )
					throw new ArgumentNullException( "mask" );

				this.mask = mask;
				this.formatProvider = formatProvider;
			}

			public override bool Equals( object obj )
			{
				MaskCache ac = obj as MaskCache;
                if ( null != ac )
                {
                    if ( !ac.mask.Equals( this.mask ) )
                        return false;

                    if ( this.formatProvider == ac.formatProvider )
                        return true;

                    if ( null != this.formatProvider && null != ac.formatProvider )
                        return this.formatProvider.Equals( ac.formatProvider );
                }

				return false;
			}

			public override int GetHashCode( )
			{
				return mask.GetHashCode( );
			}

		}

		#endregion // MaskCache Class

		#region ICloneable Members

		object ICloneable.Clone( )
		{
			EditorWithMask clone = new EditorWithMask( );
			clone.InitializeFrom( this );
			return clone;
		}

		/// <summary>
		/// Initializes this editor's settings from the specified editor.
		/// </summary>
		/// <param name="source">The editor to copy the settings from.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			EditorWithMask srcEditor = source as EditorWithMask;
			if ( null != srcEditor )
			{
				this.spinButtonDisplayStyle = srcEditor.spinButtonDisplayStyle;
				this.selectedTextBackColor = srcEditor.selectedTextBackColor;
				this.selectedTextForeColor = srcEditor.selectedTextForeColor;
				this.ShowInkButton = srcEditor.ShowInkButton;
				this.expectedType = srcEditor.expectedType;
				this.tabNavigation = srcEditor.tabNavigation;
				this.spinWrap = srcEditor.spinWrap;
				this.allowShiftingAcrossSections = srcEditor.allowShiftingAcrossSections;
				this.selectAllBehavior = srcEditor.selectAllBehavior;
				this.autoFillDate = srcEditor.autoFillDate;
				this.autoFillTime = srcEditor.autoFillTime;
				this.spinIncrement = srcEditor.spinIncrement;
			}
		}

		#endregion // ICloneable Members

		#region EditorWithMaskUIElement Specific Methods

		internal string InternalBaseDataValueToText( object valueToConvert, 
			EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return base.DataValueToText( valueToConvert, owner, ownerContext );
		}

		/// <summary>
		/// Converts the specified value to a display string.
		/// </summary>
		/// <param name="owner">Owner of the embeddable UI element.</param>
        /// <param name="ownerContext">Owner's context.</param>
		/// <param name="valueToConvert">Value to convert to text.</param>
		/// <returns>Value converted to text.</returns>
		public override string DataValueToText( object valueToConvert, 
			EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			MaskInfo maskInfo = new MaskInfo( this, owner, ownerContext );
			string ret;
			
			try
			{
				maskInfo.InternalRefreshValue( valueToConvert );

				ret = maskInfo.GetDisplayText( );
			}
			catch
			{
				ret = null;
			}

			return ret;
		}

		#endregion // EditorWithMaskUIElement Specific Methods

		#region Clone Method (ICloneable)

		/// <summary>
		/// See <see cref="ICloneable" />
		/// </summary>
		/// <returns></returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithMask clonedEditor = new EditorWithMask( defaultOwner );
			clonedEditor.InitializeFrom( this );
			return clonedEditor;
		}

		#endregion // Clone Method (ICloneable)

		#region Accessibility

		/// <summary>
		/// Creates an object to be used for accessibility
		/// </summary>
		/// <param name="parent">The parent object used for accessibility</param>
		/// <param name="owner">The owner</param>
		/// <param name="ownerContext">The context in the owner</param>
		/// <returns>An <see cref="AccessibleObject"/></returns>
		public override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorWithMaskAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}

		/// <summary>
		/// Gets or sets the type of value the embeddable editor is expecting while processing the text in the edit area. 
		/// This allows the end user to override the data type at the run-time. For example, date, int, decimal, etc.
		/// </summary>
		/// <remarks>
		/// This property can be used to override the data type at run-time. Normally the editor will automatically detect the type of value it should use from the associated data-bound control's data type. This property allows applications to override that behavior. Setting this property to <b>null</b> (<b>Nothing</b> in Visual Basic) will cause the editor to infer the type automatically from the data-bound control's data type. In the case of a numeric masked edit editors hosted in unbound grid or ComboBox controls, the default data type will be double for a mask that includes a decimal point, and int otherwise.
		/// </remarks>
		/// <value>Type of value</value>
		public override Type ExpectedType
		{
			get
			{
				return this.expectedType;
			}
			set
			{
				this.expectedType = value;
			}
		}

		#endregion // Accessibility

		#region GetDisplayValue
		
		/// <summary>
		/// Returns the display value.
		/// </summary>
		/// <returns>Display value.</returns>
		protected override string GetDisplayValue( )
		{
			return this.MaskedEditElementBeingEdited.EditInfo.GetText(MaskMode.IncludeLiterals);
		}
		#endregion //GetDisplayValue				

		#region GetEditorValue

		/// <summary>
		/// Returns the Value of the masked edit.
		/// </summary>
		/// <returns>The Value.</returns>
		protected override object GetEditorValue( )
		{
			// We use this to store the value between the 
			// ValueToEditor/EditorToValue conversions.
			// 
			try
			{
				return this.MaskedEditElementBeingEdited.EditInfo.Value;
			}
			catch ( Exception e )
			{
				throw new InvalidMaskedEditorValueException( "Internal error: can't get masked editor value.", e );
			}
		}

		/// <summary>
		/// Indicates whether the underlying data value is a valid value.
		/// </summary>
		/// <param name="direction">Direction of conversion based on which the value is to be converted. Indicates whether the given value is
		/// the destination value (target value of the conversion) or not. For example, if we want to determine if a given value is
		/// valid to be stored in the cell in which case the value being passed in is the editor value and the we would be converting
		/// to value to the owner's data type in which case the direction will be ConversionDirection::EditorToValue.
		/// </param>
		/// <param name="destinationVal">Value that is a candidate to be a destination value of the conversion.</param>
		/// <param name="owner">Owner of the element where this conversion will be used. Owner usually implements a DataBoundControl in
		/// which case this conversion will be used to select and update the data bound cell.</param>
		/// <param name="ownerContext">Context of the owner. For example, owner is a grid control and the context is a particular cell.</param>
		/// <param name="message">An optional error message indicating why the value is invalid.</param>
		/// <returns>True if the value is valid, false otherwise.</returns>
		protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, 
			EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = string.Empty;
			if ( ConversionDirection.EditorToOwner == direction )
				return this.IsValueValid( destinationVal, out message, owner, ownerContext );
			else if ( ConversionDirection.OwnerToEditor == direction )
			{
				// Check if the destinationVal is of the expected type. Subclasses of 
				// the expected type are allowed as well.
				//
				if ( null != this.expectedType && null != destinationVal &&
					DBNull.Value != destinationVal && destinationVal.GetType() != this.expectedType &&
					! destinationVal.GetType().IsSubclassOf( this.expectedType ) )
					return false;

				return true;
			}

			return base.IsDestinationValueValid( direction, destinationVal, owner, 
				ownerContext, out message );
		}

		#endregion // GetEditorValue

		#region SelectAllBehavior

		/// <summary>
		/// Determines how the start position of the selection is determined when SelectAll is called or when the first section is tabbed to.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>SelectAllBehavior</b> property allows you to set the position of the caret and determines which portion of the masked edit is highlighted when the <b>TabNavigation</b> property is set to <b>NextSection</b> and the first edit section of the mask becomes IsActive (meaning that that first edit section is the section for which the editor provides a display.</p>
		/// <p class="body">The <b>SelectAllBehavior</b> property determines how the start position of the selection is determined when the <b>SelectAll()</b> method is called and when the first edit section is tabbed to. It can be set to the following values:</p>
		/// <ul>
		/// <li><b>CaretAtEnd</b>: indicates that the current character positions of the start of the selection are determined by the <b>IsActive</b> property (whether a section is IsActive), the data populated in that section, and the operator. For example, if the first section in mm/dd/yyyy format is IsActive, and there is not any data in that section ( <b>SelectAll()</b> method will place the start and end of the selection on the '/' mask character. If there is data, then the start and end of the selection is similar to the behavior seen with <i>CaretAtEnd</i> option.</li>
		/// <li><b>CaretAtBeginning</b>: (default) indicates that editors masked edit selection for the first section of the edit mask, determines how the start position of the selection is determined when the <b>SelectAll()</b> method is called or when the first section gains focus (is tabbed to), is set to the beginning of the section. For example, if the first section defined in the mask is in mm/dd/yyyy format, and there is not any data in the IsActive ( first) section, the start and end of the selection is on the initial 'm' character. If the first section does not contain data, then the start and end of the selection is similar to the behavior seen with <i>CaretAtEnd</i> option.</li>
		/// <li><b>CaretAlwaysAtBeginning</b>: indicates the caret's position is set to the first section's position regardless of whether data is present in the section or not.</li>
		/// <li><b>FirstEmptySection</b>: behaves similar to <b>CaretAtBeginning</b> except all sections are checked for emptiness. The caret is positioned in the first empty section. Similarly when <b>SelectAll</b> method is called the selection is highlighting the first empty section.</li>
		/// </ul>
		/// <p class="body">Once the <b>IsActive</b> section is determined and the selection is highlighted, the selection remains highlighted until the value in the <b>IsActive</b> section is accepted (i.e. the user has left edit mode) when <b>TabNavigation</b> is set to <b>NextSection</b>.</p>
		/// </remarks>
		/// <seealso cref="AutoFillDate"/>
		/// <seealso cref="AutoFillTime"/>
		public MaskSelectAllBehavior SelectAllBehavior
		{
			get
			{ 
				return this.selectAllBehavior; 
			}
			set
			{
				if ( value != this.selectAllBehavior )
				{
					if ( ! Enum.IsDefined( typeof( MaskSelectAllBehavior ), value ) )
						throw new InvalidEnumArgumentException( "SelectAllBehavior", (int)value, typeof( MaskSelectAllBehavior ) );

					this.selectAllBehavior = value;
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectAllBehavior );
				}
			}
		}

		#endregion // SelectAllBehavior

		#region AutoFillDate

		/// <summary>
		/// Determines if when moving from the date section (e.g. pressing tab on the day), sections will be auto-populated.
		/// </summary>
		public AutoFillDate AutoFillDate
		{
			get
			{
				return this.autoFillDate;
			}
			set
			{
				if ( this.autoFillDate != value )
				{
					Utilities.VerifyEnumIsValid( value , "AutoFillDate" );
					this.autoFillDate = value;
				}
			}
		}

		#endregion // AutoFillDate

		#region AutoFillTime

		/// <summary>
		/// Determines if when moving from the time section (e.g. pressing tab on the second), sections will be auto-populated.
		/// </summary>
		public AutoFillTime AutoFillTime
		{
			get
			{
				return this.autoFillTime;
			}
			set
			{
				if ( this.autoFillTime != value )
				{
					Utilities.VerifyEnumIsValid( value , "AutoFillTime" );

					this.autoFillTime = value;
				}
			}
		}

		#endregion // AutoFillTime

		#region EditorWithMaskAccessibleObject Class

		/// <summary>
		/// Accessible object representing the masked editor.
		/// </summary>
		protected class EditorWithMaskAccessibleObject : EmbeddableEditorButtonBase.EditorWithButtonsAccessibleObject
		{
			private EditorWithMaskSpinButtonAccessibleObject spinButton;
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject inkButton;
			private MaskEditAreaAccessibleObject editArea;

			/// <summary>
			/// Initializes a new <b>EditorWithMaskAccessibleObject</b>.
			/// </summary>
			/// <param name="parent">Parent accessible object</param>
			/// <param name="editor">Associated editor</param>
			/// <param name="owner">Owner of the editor</param>
			/// <param name="ownerContext">Owner context</param>
			public EditorWithMaskAccessibleObject( AccessibleObject parent, EditorWithMask editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// Returns the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Text; }
			}

			/// <summary>
			/// Returns the accessible child at the specified index.
			/// </summary>
			/// <param name="index">Zero based index of the child</param>
			/// <returns>The accessible child or null</returns>
			public override AccessibleObject GetChild( int index )
			{
				// The left editor buttons come first.
				if ( index < this.ButtonLeftCount )
					return this.GetEditorButtonLeft( index );

				index -= this.ButtonLeftCount;

				bool spinButtonOnLeft = ((EditorWithMask)this.Editor).SpinButtonDisplayStyle == SpinButtonDisplayStyle.OnLeft;

				if ( spinButtonOnLeft )
				{
					if ( index == 0 )
						return this.SpinButton;

					index--;
				}

				// Then the children of the base.
				if ( index < base.GetChildCount( ) )
					return base.GetChild( index );

				index -= base.GetChildCount( );

				// Then the edit area.
				if ( index == 0 )
					return this.EditArea;

				index--;

				if ( ! spinButtonOnLeft )
				{
					if ( index == 0 )
						return this.SpinButton;

					index--;
				}

				// Then the ink button.
				if ( index == 0 )
					return this.InkButton;

				index--;

				// Finally the right editor buttons.
				if ( index < this.ButtonRightCount )
					return this.GetEditorButtonRight( index );

				return null;
			}

			/// <summary>
			/// Returns the number of accessible children.
			/// </summary>
			public override int GetChildCount( )
			{
				// edit area, spin button and ink button plus the editor buttons
				return base.GetChildCount( ) + 3 + this.ButtonLeftCount + this.ButtonRightCount;
			}

			/// <summary>
			/// Returns the ui element associated with the specified child.
			/// </summary>
			/// <param name="child">Accessible child</param>
			/// <returns>The associated element or null</returns>
			protected internal override UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
				if ( null != this.spinButton && this.spinButton == child )
				{
					UIElement element = this.UIElement;
					return null != element ? element.GetDescendant( typeof( EditorWithMaskSpinButtonUIElement ) ) : null;
				}

				if ( null != this.editArea && this.editArea == child )
				{
					UIElement element = this.UIElement;
					return null != element ? element.GetDescendant( typeof( MaskedEditUIElement ) ) : null;
				}

				return base.GetChildUIElement( child );
			}

			/// <summary>
			/// Returns the selected child.
			/// </summary>
			public override AccessibleObject GetSelected( )
			{
				return this.EditArea.GetSelected( );
			}

			private AccessibleObject SpinButton
			{
				get
				{
					if ( null == this.spinButton )
						this.spinButton = new EditorWithMaskSpinButtonAccessibleObject( this );

					return this.spinButton.AccessibleObject;
				}
			}

			private AccessibleObject InkButton
			{
				get
				{
					if ( null == this.inkButton )
						this.inkButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject( this );

					return this.inkButton.AccessibleObject;
				}
			}

			private AccessibleObject EditArea
			{
				get
				{
					if ( null == this.editArea )
						this.editArea = new MaskEditAreaAccessibleObject( this );

					return this.editArea.AccessibleObject;
				}
			}

			#region EditorWithMaskSpinButtonAccessibleObject Class

			/// <summary>
			/// Accessible object representing the spin button of the masked editor.
			/// </summary>
			protected class EditorWithMaskSpinButtonAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.SpinButtonAccessibleObject
			{
				/// <summary>
				/// Initializes a new <b>EditorWithMaskSpinButtonAccessibleObject</b>.
				/// </summary>
				/// <param name="parent">Parent accessible object</param>
				public EditorWithMaskSpinButtonAccessibleObject( EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent ) : base( parent )
				{
				}

				/// <summary>
				/// Spins the value up or down.
				/// </summary>
				/// <param name="increment">True to spin up</param>
				protected internal override void DoDefaultAction( bool increment )
				{
					EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;

					if ( ! parent.EnterEditMode( ) )
						return;

					EditorWithMask editor = parent.Editor as EditorWithMask;
					if ( null != editor )
						editor.EditInfo.Spin( increment, false, true );
				}

				/// <summary>
				/// Indicates whether the value can be spun in the specified direction.
				/// </summary>
				/// <param name="increment">True to check spinning up</param>
				protected internal override bool CanSpin( bool increment )
				{
					EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;

					if ( ! parent.IsInEditMode )
						return true;

					EditorWithMask editor = parent.Editor as EditorWithMask;
					if ( null != editor )
						return editor.EditInfo.CanSpin( increment );

					return false;
				}

				/// <summary>
				/// Returns the scroll button element for the specified direction.
				/// </summary>
				/// <param name="increment">True for the up button</param>
				protected internal override UIElement GetSpinElement( bool increment )
				{
					EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;
					EmbeddableUIElementBase element = parent.UIElement;

					if ( null != element )
					{
						EditorWithMaskSpinButtonUIElement spinElement = element.GetDescendant( typeof( EditorWithMaskSpinButtonUIElement ) ) as EditorWithMaskSpinButtonUIElement;

						if ( null != spinElement )
						{
							foreach ( UIElement child in spinElement.ChildElements )
							{
								EditorWithMaskSpinScrollButtonUIElement scrollButton = child as EditorWithMaskSpinScrollButtonUIElement;
								if ( null == scrollButton )
									continue;

								if ( increment && scrollButton.Direction == ScrollButton.Up )
									return scrollButton;

								if ( ! increment && scrollButton.Direction == ScrollButton.Down )
									return scrollButton;
							}
						}
					}

					return null;
				}
			}

			#endregion // EditorWithMaskSpinButtonAccessibleObject Class

			#region MaskEditAreaAccessibleObject Class

			/// <summary>
			/// Accessible object representing the edit area of the masked editor.
			/// </summary>
			protected class MaskEditAreaAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
			{
				private List<AccessibleObject> displayChars;
				private SelectedTextAccessibleObject selectedText;

				/// <summary>
				/// Initializes a new <b>MaskEditAreaAccessibleObject</b>.
				/// </summary>
				/// <param name="parent">Parent accessible object</param>
				public MaskEditAreaAccessibleObject( EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent ) : base( parent )
				{
				}

				private EditorWithMask MaskEdit
				{
					get { return this.InternalParent.Editor as EditorWithMask; }
				}

				private SelectedTextAccessibleObject SelectedText
				{
					get
					{
						if ( null == this.selectedText )
							this.selectedText = new SelectedTextAccessibleObject( this );

						return this.selectedText;
					}
				}

				/// <summary>
				/// Returns the accessible child at the specified index.
				/// </summary>
				/// <param name="index">Zero based index of the child</param>
				public override AccessibleObject GetChild( int index )
				{
					if ( this.InternalParent.IsInEditMode )
					{
						EditorWithMask editor = this.MaskEdit;
						EditInfo editInfo = editor.EditInfo;

						// The selected text comes first when more than one char is selected.
						if ( editInfo.SelectionLength > 1 )
						{
							if ( index == 0 )
								return this.SelectedText.AccessibleObject;

							index--;
						}

						if ( null != editor )
						{
							int count = editInfo.GetTotalNumberOfDisplayChars( );
							if ( index > count )
								return null;

							if ( null == this.displayChars )
								this.displayChars = new List<AccessibleObject>( count );

							for ( int i = this.displayChars.Count; i <= index; i++ )
								this.displayChars.Add( null );

							if ( null == this.displayChars[index] )
								this.displayChars[index] = new DisplayCharacterAccessibleObject( this, index ).AccessibleObject;

							return this.displayChars[index];
						}
					}

					return null;
				}

				/// <summary>
				/// Returns the number of accessible children.
				/// </summary>
				public override int GetChildCount( )
				{
					if ( ! this.InternalParent.IsInEditMode )
						return 0;

					EditorWithMask editor = this.InternalParent.Editor as EditorWithMask;
					if ( null == editor )
						return 0;

					EditInfo editInfo = editor.EditInfo;
					int count = editInfo.GetTotalNumberOfDisplayChars( );

					if ( editInfo.SelectionLength > 1 )
						count++;

					return count;
				}

				/// <summary>
				/// Returns the role of the accessible object.
				/// </summary>
				public override AccessibleRole Role
				{
					get { return AccessibleRole.Text; }
				}

				/// <summary>
				/// Gets or sets the value of the parent.
				/// </summary>
				public override string Value
				{
					get { return this.Parent.Value; }
					set { this.Parent.Value = value; }
				}

				/// <summary>
				/// Returns the state of the accessible object.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						AccessibleStates state = AccessibleStates.None;
						UIElement element = this.UIElement;

						if ( null == element || element.ClipRect.Size.IsEmpty )
							state |= AccessibleStates.Invisible;

						return state;
					}
				}

				/// <summary>
				/// Gets or sets the name of the accessible object.
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						if ( null == name )
							name = SR.GetString( "AccessibleNameMaskedEditTextArea" );

						return name;
					}
					set { base.Name = value; }
				}

				/// <summary>
				/// Returns the selected child.
				/// </summary>
				public override AccessibleObject GetSelected( )
				{
					if ( ! ((EditorWithMaskAccessibleObject)this.InternalParent).CanContainFocusedItem( ) )
						return null;

					EditInfo editInfo = this.MaskEdit.EditInfo;

					if ( editInfo.SelectionLength > 1 )
						return this.SelectedText.AccessibleObject;

					int count = this.GetChildCount( );
					int selectionStart = editInfo.SelectionStart;

					return selectionStart >= count ? this.GetChild( count ) : this.GetChild( selectionStart );
				}

				#region DisplayCharacterAccessibleObject Class

				/// <summary>
				/// Accessible object representing a single display character.
				/// </summary>
				protected class DisplayCharacterAccessibleObject : AccessibleObjectWrapper
				{
					private int index;
					private MaskEditAreaAccessibleObject parent;

					/// <summary>
					/// Initializes a new <b>DisplayCharacterAccessibleObject</b>.
					/// </summary>
					/// <param name="parent">Parent edit area</param>
					/// <param name="index">Position of the display character</param>
					public DisplayCharacterAccessibleObject( MaskEditAreaAccessibleObject parent, int index )
					{
						this.parent = parent;
						this.index = index;
					}

					private DisplayCharBase Character
					{
						get { return this.parent.MaskEdit.EditInfo.GetDisplayCharAtPosition( this.index ); }
					}

					private UIElement GetUIElement( )
					{
						UIElement element = this.parent.UIElement;
						if ( null == element )
							return null;

						return element.GetDescendant( typeof( DisplayCharUIElement ), this.Character );
					}

					/// <summary>
					/// Returns the control used to marshal calls.
					/// </summary>
					protected override Control GetMarshallingControl( )
					{
						return this.parent.GetMarshallingControl( );
					}

					/// <summary>
					/// Returns the role of the accessible object.
					/// </summary>
					public override AccessibleRole Role
					{
						get { return AccessibleRole.Text; }
					}

					/// <summary>
					/// Gets or sets the value of the character.
					/// </summary>
					public override string Value
					{
						get
						{
							DisplayCharBase character = this.Character;
							if ( null != character )
								return new string( character.Char, 1 );

							return base.Value;
						}
						set { base.Value = value; }
					}

					/// <summary>
					/// Returns the state of the accessible object.
					/// </summary>
					public override AccessibleStates State
					{
						get
						{
							AccessibleStates state = AccessibleStates.Selectable;
							UIElement element = this.GetUIElement( );

							if ( null == element || element.ClipRect.Size.IsEmpty )
								state |= AccessibleStates.Invisible;

							DisplayCharBase character = this.Character;
							if ( null != character && character.IsSelected )
								state |= AccessibleStates.Selected;

							return state;
						}
					}

					/// <summary>
					/// Returns the bounds in screen coordinates.
					/// </summary>
					public override Rectangle Bounds
					{
						get
						{
							UIElement element = this.GetUIElement( );
							if ( null != element )
							{
								Control control = element.Control;
								if ( null != control && ! control.IsDisposed && ! control.Disposing )
									return control.RectangleToScreen( element.Rect );
							}

							return Rectangle.Empty;
						}
					}

					/// <summary>
					/// Returns the parent accessible object.
					/// </summary>
					public override AccessibleObject Parent
					{
						get { return this.parent.AccessibleObject; }
					}

					/// <summary>
					/// Navigates to another accessible object.
					/// </summary>
					/// <param name="navdir">Direction of navigation</param>
					public override AccessibleObject Navigate( AccessibleNavigation navdir )
					{
						switch ( navdir )
						{
							case AccessibleNavigation.Up:
							case AccessibleNavigation.Down:
								return null;

							case AccessibleNavigation.Left:
							case AccessibleNavigation.Previous:
								if ( this.index == 0 )
								{
									if ( this.parent.GetChild( 0 ) == this.AccessibleObject )
										return null;

									return this.parent.GetChild( 0 );
								}

								return this.parent.GetChild( this.index - 1 );

							case AccessibleNavigation.Right:
							case AccessibleNavigation.Next:
							{
								int count = this.parent.MaskEdit.EditInfo.GetTotalNumberOfDisplayChars( );
								if ( this.index == count - 1 )
									return null;

								// Account for the selected text child if there is one.
								if ( count == this.parent.GetChildCount( ) )
									return this.parent.GetChild( this.index + 1 );

								return this.parent.GetChild( this.index + 2 );
							}

							default:
								return base.Navigate( navdir );
						}
					}

					/// <summary>
					/// Modifies the selection or moves the focus.
					/// </summary>
					/// <param name="flags">Selection flags</param>
					public override void Select( AccessibleSelection flags )
					{
						EditorWithMask editor = this.parent.MaskEdit;

						switch ( flags )
						{
							case AccessibleSelection.TakeFocus:
							case AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection:
							case AccessibleSelection.TakeFocus | AccessibleSelection.AddSelection:
								editor.EditInfo.Select( this.index + 1, 0 );
								break;

							case AccessibleSelection.TakeSelection:
							case AccessibleSelection.AddSelection:
								editor.EditInfo.Select( this.index, 1 );
								break;

							case AccessibleSelection.ExtendSelection:
							case AccessibleSelection.ExtendSelection | AccessibleSelection.TakeFocus:
							{
								int pivot = editor.EditInfo.PivotPosition;

								if ( pivot > this.index )
								{
									editor.EditInfo.Select( this.index, pivot - this.index + 1 );
									editor.EditInfo.CaretPosition = this.index;
								}
								else
								{
									editor.EditInfo.SelectionLength = this.index - editor.EditInfo.SelectionStart + 1;
									editor.EditInfo.CaretPosition = this.index + 1;
								}

								editor.EditInfo.PivotPosition = pivot;
								break;
							}

							case AccessibleSelection.RemoveSelection:
							case AccessibleSelection.RemoveSelection | AccessibleSelection.TakeFocus:
							{
								bool takeFocus = ( flags & AccessibleSelection.TakeFocus ) != 0;
								bool isSelected = this.Character.IsSelected;

								if ( ! isSelected )
								{
									if ( takeFocus )
										editor.EditInfo.Select( this.index + 1, 0 );

									break;
								}

								if ( editor.EditInfo.SelectionLength == 1 )
								{
									editor.EditInfo.Select( this.index + 1, 0 );
									break;
								}

								int pivot = editor.EditInfo.PivotPosition;

								if ( pivot < this.index )
								{
									editor.EditInfo.SelectionLength = this.index - pivot - 1;
									editor.EditInfo.CaretPosition = this.index;
									break;
								}

								int start = this.index + 1;
								editor.EditInfo.Select( start, pivot - start );
								editor.EditInfo.PivotPosition = pivot;
								editor.EditInfo.CaretPosition = start;
								break;
							}
						}
					}

					/// <summary>
					/// Gets or sets the name of the accessible object.
					/// </summary>
					public override string Name
					{
						get
						{
							string name = base.Name;
							if ( null == name )
								name = SR.GetString( "AccessibleNameMaskedEditCharacter" );

							return name;
						}
						set { base.Name = value; }
					}
				}

				#endregion // DisplayCharacterAccessibleObject Class

				#region SelectedTextAccessibleObject Class

				/// <summary>
				/// Accessible object representing the selected text.
				/// </summary>
				protected class SelectedTextAccessibleObject : AccessibleObjectWrapper
				{
					private MaskEditAreaAccessibleObject parent;

					/// <summary>
					/// Initializes a new <b>SelectedTextAccessibleObject</b>.
					/// </summary>
					/// <param name="parent">Parent edit area</param>
					public SelectedTextAccessibleObject( MaskEditAreaAccessibleObject parent )
					{
						this.parent = parent;
					}

					/// <summary>
					/// Returns the control used to marshal calls.
					/// </summary>
					protected override Control GetMarshallingControl( )
					{
						return this.parent.GetMarshallingControl( );
					}

					/// <summary>
					/// Returns the role of the accessible object.
					/// </summary>
					public override AccessibleRole Role
					{
						get { return AccessibleRole.Text; }
					}

					/// <summary>
					/// Returns the parent accessible object.
					/// </summary>
					public override AccessibleObject Parent
					{
						get { return this.parent.AccessibleObject; }
					}

					/// <summary>
					/// Gets or sets the name of the accessible object.
					/// </summary>
					public override string Name
					{
						get
						{
							string name = base.Name;
							if ( null == name )
								name = SR.GetString( "AccessibleNameMaskedEditSelectedText" );

							return name;
						}
						set { base.Name = value; }
					}

					/// <summary>
					/// Returns the state of the accessible object.
					/// </summary>
					public override AccessibleStates State
					{
						get { return AccessibleStates.Selected | AccessibleStates.Selectable; }
					}

					/// <summary>
					/// Modifies the selection.
					/// </summary>
					/// <param name="flags">Selection flags</param>
					public override void Select( AccessibleSelection flags )
					{
						if ( ( flags & AccessibleSelection.RemoveSelection ) != 0 )
						{
							EditorWithMask editor = this.parent.MaskEdit;
							editor.EditInfo.SelectionLength = 0;
						}
					}

					/// <summary>
					/// Returns the bounds of the selected characters in screen coordinates.
					/// </summary>
					public override Rectangle Bounds
					{
						get
						{
							EditInfo editInfo = this.parent.MaskEdit.EditInfo;
							int selectionStart = editInfo.SelectionStart;

							Rectangle firstRect = this.parent.GetChild( selectionStart + 1 ).Bounds;
							if ( firstRect.IsEmpty )
								return Rectangle.Empty;

							Rectangle lastRect = this.parent.GetChild( selectionStart + editInfo.SelectionLength ).Bounds;
							return Rectangle.Union( firstRect, lastRect );
						}
					}

					/// <summary>
					/// Navigates to another accessible object.
					/// </summary>
					/// <param name="navdir">Direction of navigation</param>
					public override AccessibleObject Navigate( AccessibleNavigation navdir )
					{
						switch ( navdir )
						{
							case AccessibleNavigation.Up:
							case AccessibleNavigation.Down:
							case AccessibleNavigation.Left:
							case AccessibleNavigation.Previous:
								return null;

							case AccessibleNavigation.Right:
							case AccessibleNavigation.Next:
								return this.parent.GetChild( 1 );

							default:
								return base.Navigate( navdir );
						}
					}
				}

				#endregion // SelectedTextAccessibleObject Class
			}

			#endregion // MaskEditAreaAccessibleObject Class
		}

		#endregion // EditorWithMaskAccessibleObject Class

		#region InvalidMaskedEditorValueException Class

		private class InvalidMaskedEditorValueException : Exception
		{
			public InvalidMaskedEditorValueException( string message, Exception innerException )
				: base( message + " Inner exception is: " + innerException.Message, innerException )
			{
			}
		}

		#endregion // InvalidMaskedEditorValueException Class

		#region AccessibleTextManager Class

		// Subclasses the controls hosting a masked editor in edit mode so that the
		// edit messages used by accessibility clients return the masked edit's text.
		//
		internal class AccessibleTextManager
		{
			private ListDictionary editorList;
			private ListDictionary controlList;
			private ListDictionary subclassList;
			private ListDictionary pendingHandleCreationList;

			private static AccessibleTextManager instance;

			private AccessibleTextManager( )
			{
			}

			internal static void OnEnterEditMode( EditorWithMask editor )
			{
				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						perm.Assert( );

					Instance.EnterEditMode( editor );
				}
				catch ( SecurityException )
				{
				}
			}

			internal static void OnExitEditMode( EditorWithMask editor )
			{
				Instance.ExitEditMode( editor );
			}

			private static EditorWithMask GetMaskEditor( Control control )
			{
				return Instance.GetEditor( control );
			}

			private static AccessibleTextManager Instance
			{
				get
				{
					if ( null == instance )
						instance = new AccessibleTextManager( );

					return instance;
				}
			}

			internal static void VerifyNativeWindowWasCreated( Control control )
			{
				if ( ! control.IsHandleCreated )
					return;

				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						perm.Assert( );

					Instance.CreateSubclasser( control );
					control.Disposed += new EventHandler( Instance.OnControlDisposed );
				}
				catch ( SecurityException )
				{
				}
			}

			private void EnterEditMode( EditorWithMask editor )
			{
				if ( ! editor.IsInEditMode )
					return;

				Control control = editor.ElementBeingEdited.Owner.GetControl( editor.ElementBeingEdited.OwnerContext );
				if ( null == control )
					return;

				this.EditorList[control] = editor;
				this.ControlList[editor] = control;

				if ( null == this.SubclassList[control] )
				{
					if ( ! control.IsHandleCreated )
					{
						// Already waiting for the handle of this control.
						if ( null != this.PendingHandleCreationList[control] )
							return;

						this.AddWaitForHandleCreated( control );
					}
					else
					{
						this.CreateSubclasser( control );
					}

					control.Disposed += new EventHandler( this.OnControlDisposed );
				}
			}

			private void CreateSubclasser( Control control )
			{
				if ( null != this.SubclassList[control] )
					return;

				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						perm.Assert( );

					this.CreateSubclasserUnsafe( control );
				}
				catch ( SecurityException )
				{
				}
			}

			private void CreateSubclasserUnsafe( Control control )
			{
				AccessibleTextSubclasser subclasser = new AccessibleTextSubclasser( );
				this.SubclassList[control] = subclasser;
				subclasser.AssignHandle( control.Handle );
			}

			private void AddWaitForHandleCreated( Control control )
			{
				control.HandleCreated += new EventHandler( this.OnControlHandleCreated );
				this.PendingHandleCreationList[control] = control;
			}

			private void RemoveWaitForHandleCreated( Control control )
			{
				control.HandleCreated -= new EventHandler( this.OnControlHandleCreated );

				if ( this.PendingHandleCreationList.Contains( control ) )
					this.PendingHandleCreationList.Remove( control );
			}

			private void OnControlHandleCreated( object sender, EventArgs e )
			{
				this.RemoveWaitForHandleCreated( sender as Control );
				this.CreateSubclasser( sender as Control );
			}

			private void ExitEditMode( EditorWithMask editor )
			{
				Control control = this.ControlList[editor] as Control;
				if ( null == control )
					return;

				if ( null != control && this.EditorList.Contains( control ) )
					this.EditorList.Remove( control );

				if ( null != editor && this.ControlList.Contains( editor ) )
					this.ControlList.Remove( editor );

				if ( null != this.PendingHandleCreationList[control] )
					this.RemoveWaitForHandleCreated( control );
			}

			private EditorWithMask GetEditor( Control control )
			{
				return this.EditorList[control] as EditorWithMask;
			}

			private void OnControlDisposed( object sender, EventArgs e )
			{
				this.RemoveWaitForHandleCreated( sender as Control );
				this.SubclassList.Remove( sender );

				if ( sender is Control )
					((Control)sender).Disposed -= new EventHandler( this.OnControlDisposed );
			}

			private ListDictionary EditorList
			{
				get
				{
					if ( null == this.editorList )
						this.editorList = new ListDictionary( );

					return this.editorList;
				}
			}

			private ListDictionary ControlList
			{
				get
				{
					if ( null == this.controlList )
						this.controlList = new ListDictionary( );

					return this.controlList;
				}
			}

			private ListDictionary SubclassList
			{
				get
				{
					if ( null == this.subclassList )
						this.subclassList = new ListDictionary( );

					return this.subclassList;
				}
			}

			private ListDictionary PendingHandleCreationList
			{
				get
				{
					if ( null == this.pendingHandleCreationList )
						this.pendingHandleCreationList = new ListDictionary( );

					return this.pendingHandleCreationList;
				}
			}

			#region AccessibleTextSubclasser Class

			[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode ) ]
			private class AccessibleTextSubclasser : NativeWindow
			{
				private const int EM_GETSEL = 176;
				private const int EM_LINEFROMCHAR = 201;
				private const int EM_LINEINDEX = 187;
				private const int EM_LINELENGTH = 193;
				private const int EM_GETLINE = 196;

				public AccessibleTextSubclasser( )
				{
				}

				protected override void WndProc( ref Message msg )
				{
					switch ( msg.Msg )
					{
						case EM_LINEINDEX:
						case EM_LINEFROMCHAR:
							msg.Result = IntPtr.Zero;
							return;

						case EM_GETSEL:
						case EM_LINELENGTH:
						case EM_GETLINE:
							ProcessEditMessage( ref msg );
							return;
					}

					base.WndProc( ref msg );
				}

				private static void ProcessEditMessage( ref Message msg )
				{
					Control control = Control.FromHandle( msg.HWnd );
					if ( null == control )
						return;

					EditorWithMask editor = AccessibleTextManager.GetMaskEditor( control );
					if ( null == editor )
						return;

					switch ( msg.Msg )
					{
						case EM_GETSEL:
						{
							int start = editor.SelectionStart;
							int end = start + editor.SelectionLength;

							if ( IntPtr.Zero != msg.WParam )
								Marshal.WriteInt32( msg.WParam, start );

							if ( IntPtr.Zero != msg.LParam )
								Marshal.WriteInt32( msg.LParam, end );

							msg.Result = new IntPtr( start + ( end << 16 ) );
							break;
						}

						case EM_LINEINDEX:
							msg.Result = IntPtr.Zero;
							break;

						case EM_LINELENGTH:
							msg.Result = new IntPtr( editor.TextLength );
							break;

						case EM_GETLINE:
						{
							string text = editor.CurrentEditText;
							if ( null == text || 0 == text.Length )
							{
								msg.LParam = IntPtr.Zero;
								msg.Result = IntPtr.Zero;
								break;
							}

							// The first word of the buffer holds its size in characters.
							int bufferSize = Marshal.ReadInt16( msg.LParam );
							char[] chars = text.ToCharArray( 0, Math.Min( bufferSize, text.Length ) );
							Marshal.Copy( chars, 0, msg.LParam, chars.Length );
							msg.Result = new IntPtr( chars.Length );
							break;
						}

						case EM_LINEFROMCHAR:
							msg.Result = IntPtr.Zero;
							break;
					}
				}
			}

			#endregion // AccessibleTextSubclasser Class
		}

		#endregion // AccessibleTextManager Class

		#region CachedStyleProperties Enum

		internal enum CachedStyleProperties
		{
			SelectedTextForeColor = 0,
			SelectedTextBackColor = 1,
		}

		#endregion // CachedStyleProperties Enum

		#region Delegates

		/// <summary>
		/// Delegate for handling the InvalidChar event.
		/// </summary>
		public delegate void InvalidCharEventHandler( object sender, InvalidCharEventArgs e );

		/// <summary>
		/// Delegate for handling the InvalidOperation event.
		/// </summary>
		public delegate void InvalidOperationEventHandler( object sender, InvalidOperationEventArgs e );

		#endregion // Delegates
 
	}
}
