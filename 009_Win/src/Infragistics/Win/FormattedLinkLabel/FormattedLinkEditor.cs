using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Editor that displays formatted text containing links.
    /// </summary>
    /// <SEE>Infragistics.Win.UltraWinEditors.FormattedLinkLabel.UltraFormattedLinkLabelButton</SEE>
    /// <SEE>Infragistics.Win.UltraWinEditors.UltraFormattedLinkLabel</SEE>
    public class FormattedLinkEditor : EmbeddableEditorButtonBase, ICloneable
    {
        private const string SUPPORT_EDITING_OBSOLETE_STRING = @"Please specify the 'supportsEditing' parameter explicitly. Versions prior to NAS 6.3 did not support editing. NAS 6.3 and new versions support editing. In the interest of not breaking existing applications unexpectedly when transitioning to NAS 6.3 from older versions, the old constructor overloads are obsoleted. Please use the new ones taking 'supportsEditing' parameter. Specify the value based on the desired behavior.";

        #region Member Variables

        private IVisitedLinksManager visitedLinksManager;
        private TreatValueAs treatValueAs;
        private DefaultableBoolean showTitleToolTips;
        private UnderlineLink underlineLinks;
        private FormattedTextEditInfo editInfo;
        private KeyActionMappings keyActionMappings;
        private ImageCache imageCache;
        private TextSmoothingMode textSmoothingMode;
        private Control lastHookedControl;
        private bool supportsEditing;
        private string baseURL;
        internal FormattedLinkEmbeddableUIElement processingMouseDownOnFormattedTextElem;
        internal Point processingMouseDownOnFormattedTextElem_MousePoint;
        private ShowInkButton showInkButton;
        private CaretManager caretManager;
        private IMEInfo currentIMEInfo;
        private IIMENativeWindow imeNativeWindow;
        private TextSectionBreakMode textSectionBreakMode;
        private ScrollBarDisplayStyle scrollbarDisplayStyle = ScrollBarDisplayStyle.Never;
        private FormattedTextMenuItems contextMenuItems = FormattedTextMenuItems.Default;
        private bool hideSelection = true;

        private static VisitedLinksCollection visitedLinks = null;
        private static string baseURLStatic = null;
        private static bool enableInPlaceIMEEditing = true;

        #endregion //Member Variables

        /// <summary>
        /// Description Constructor
        /// </summary>
        [Obsolete(SUPPORT_EDITING_OBSOLETE_STRING, true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormattedLinkEditor() : this((EmbeddableEditorOwnerBase)null) { }

        /// <summary>
        /// Description Constructor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete(SUPPORT_EDITING_OBSOLETE_STRING, true)]
        public FormattedLinkEditor(EmbeddableEditorOwnerBase defaultOwner) : this(false, defaultOwner) { }

        /// <summary>
        /// Description Constructor
        /// </summary>
        public FormattedLinkEditor(bool supportsEditing) : this(supportsEditing, (EmbeddableEditorOwnerBase)null)
        {  
        }

        /// <summary>
        /// Description Constructor
        /// </summary>
        public FormattedLinkEditor(bool supportsEditing, EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
        {
            this.supportsEditing = supportsEditing;

            if (supportsEditing)
            {
                this.caretManager = new EditorCaretManager(this);
            }
            this.EditorSharedObjectName = "FormattedLinkEditor";
        }

        #region LinkClicked

        /// <summary>
        /// Occurs when the value of the LinkSpec of a Link element is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraFormattedLinkLabel_E_LinkClicked")]
		public event LinkClickedEventHandler LinkClicked;

        #endregion //LinkClicked

        #region ParseError

        /// <summary>
        /// Occurs when an exception is caught trying to parse the value.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When the editor is in display mode and needs to show the formatted
        /// contents of the value, it will first parse the raw value string.
        /// If an exception occurs, the text of the editor will show the raw
        /// unformatted value and this event will be raised which provides
        /// the opportunity to react to the exception, modify the parsed
        /// value and even trigger a re-parse. For example, the formatting
        /// could be stripped before one more attempt is made to parse the
        /// text. In addition, the exception and raw value will be exposed
        /// so the exception can be viewed or possibly remedies depending
        /// on the exception.
        /// </p>
        /// <p class="body">
        /// Note, this event will only be raised when parsing is attempted
        /// on the value. For example, if the <see cref="FormattedLinkEditor.Value"/>
        /// property is accessed when the editor is in edit mode, then it
        /// will attempt to get the value on the editor (which will need to
        /// be parsed), so as long as the parsing fails, this event will be
        /// raised. If the editor is not in edit mode and the Value of the 
        /// editor is not accessed, then this event may not be raised even
        /// if there is a parsing error since the value is not needed. 
        /// Similarly, GetEmbeddableElement and GetSize can also raise this
        /// event.
        /// </p>
        /// </remarks>
        /// <SEE>ParseErrorEventArgs</SEE>
        /// <SEE>ParsedFormattedTextValue.Parse</SEE>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ParseError")]
		public event ParseErrorEventHandler ParseError;

        #endregion //ParseError	

        #region EditStateChanged

        /// <summary>
        /// Occurs when the state of the editor has changed due to a keyboard or mouse action.
        /// </summary>
        /// <SEE>EditStateChangedEventArgs</SEE>
		[LocalizedDescription("LD_FormattedLinkEditor_E_EditStateChanged")]
		public event EditStateChangedEventHandler EditStateChanged;

		#endregion //EditStateChanged

        #region CanEditType
        /// <summary>
        /// Returns true if this editor can render any specified type.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> being checked</param>
        /// <remarks>
        /// <p class="body">
        /// Returns true if this editor can render and edit the type of
        /// object specified, otherwise this method returns false.
        /// </p>
        /// <p class="body">
        /// This method is used to determine if this editor can be used to edit
        /// an object of the specified type in an embedded context such as 
        /// a grid. Editors that return false should not be used for editing this
        /// type of object.
        /// </p>
        /// </remarks>
        public override bool CanEditType(Type type)
        {
			if (!this.supportsEditing)
				return false;

            return this.CanRenderType(type);
        }
        #endregion //CanEditType

        #region CanRenderType
        /// <summary>
        /// Returns true if this editor can render any specified type.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> being checked</param>
        /// <remarks>
        /// <p class="body">
        /// Returns true if this editor can render the type of
        /// object specified, otherwise this method returns false.
        /// </p>
        /// <p class="body">
        /// This method is used by the <see cref="EditorManager"/> to determine
        /// if this editor can be used to render objects of the type specified.
        /// Editors that return false will not be used by the EditorManager to
        /// render objects.
        /// </p>
        /// </remarks>
        public override bool CanRenderType(Type type)
        {
            return true;
        }
        #endregion //CanRenderType

        #region CanFocus

        /// <summary>
        /// Indicates if the editor can receive focus when it is rendered embedded within an external object such as a grid cell.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If the editor is being used in an embedded context e.g. within a grid
        /// cell or a combo drop down, this property indicates if the editor embedment
        /// can receive focus. The implementation of embedment by an external object such
        /// as a combo is required to query this method to determine if it can display any
        /// focus information when the editor is active. For example, a focus rectangle
        /// might be displayed if the editor element is displayed in an embedded situation
        /// and its CanFocus property returns true.
        /// </p>
        /// </remarks>
        /// <seealso cref="EmbeddableEditorBase.CanFocus"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.NotifyEmbeddableEditorOnKeyAction"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.NotifyEmbeddableEditorLostChanges"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.NotifyEmbeddableEditorGotFocus"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetCurrentEditText"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.ExitEditor"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetTextAlignInEditControl"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetHasExplicitTextAlignInEditControl"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetEditSelectAllInEditControl"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetControl"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetDisplayStyle"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwnerInsideDropdown.GetEditable"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetFont"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetFontData"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.GetBorderStyle"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwnerInsideDropdown.GetDropdownControlSize"/>
        /// <seealso cref="EmbeddableEditorBase.IEmbeddableEditorOwner.NotifySyncTipInfo"/>
        public override bool CanFocus { get { return false; } }

        #endregion //CanFocus

        #region Clone

        /// <summary>
        /// Creates a copy of this EmbeddableEditorBase.
        /// </summary>
        /// <remarks>
        /// <p class="body">Creates a copy of this EmbeddableEditorBase by calling the MemberwiseClone method and specifying the DefaultOwner.</p>
        /// </remarks>
        /// <SEE>EmbeddableEditorBase.DefaultOwner</SEE>
        /// <SEE>EmbeddableEditorBase.MemberwiseClone()</SEE>
        /// <SEE>ICloneable</SEE>		
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
			FormattedLinkEditor newEditor = new FormattedLinkEditor(this.supportsEditing, defaultOwner);
			newEditor.InitializeFrom(this);
			
            return newEditor;
        }

        #endregion //Clone

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates an accessibility object that represents the editor. This object is used by the Microsoft Active Accessibility system.
        /// </summary>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new FormattedLinkEditorAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
        }

        #endregion CreateAccessibilityInstance

        #region CurrentEditText

        /// <summary>
        /// Returns the text of the editor as as it should appear in the edit control.
        /// </summary>
        public override string CurrentEditText
        {
            get
            {
                this.EnsureInEditMode();

                return this.GetText(true);
            }
        } 

        #endregion //CurrentEditText

        #region Value

        /// <summary>
        /// Overridden. See <see cref="EmbeddableEditorBase.Value"/>
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                this.EnsureInEditMode();

                FormattedLinkEmbeddableUIElement editorElem = this.ElementBeingEdited;
                value = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor,
                                                editorElem.Owner, editorElem.OwnerContext);

				System.Exception error;
				ParsedFormattedTextValue parsedValue = this.ParseValue(value, this.EditInfo.Owner, this.EditInfo.OwnerContext, true, out error);

				this.EditInfo.SetValue(parsedValue, (object)parsedValue == value);
            }
        } 

        #endregion //Value

        #region Focus

        /// <summary>
        /// Causes the editor to give input focus to the control its being embedded in
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The Focus method will cause an embedded editor to give input focus to the
        /// control(e.g. grid) its being embedded in. The Focused method will always
        /// return false within the context of this method.
        /// </p>
        /// </remarks>
        /// <returns>
        /// False since the method always returns in the context of a void method call. 
        /// </returns>
        /// <SEE>Focused</SEE>
        public override bool Focus()
        {
            return false;
        }
        #endregion //Focus

        #region Focused

        /// <summary>
        /// True if the editor has input focus in an embedded context.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Since CanFocus is always false for this editor type, Focused will
        /// always be false when its being used within an embedded context, e.g.
        /// within a grid's cell.
        /// </p>
        /// </remarks>
        /// <SEE>Focus</SEE>
        public override bool Focused
        {
            get { return false; }
        }
        #endregion //Focused
		
        #region GetEmbeddableElement

        /// <summary>
        /// Returns one or more elements representing the UI portion of this editor when its embedded within another control.
        /// </summary>
        /// <param name="parentElement">The UIElement which will be the parent</param>
        /// <param name="owner">The IEmbeddableEditorOwner which hosts the editor.</param>
        /// <param name="ownerContext">An arbitrary object provided by the owner that can be used to store data specific to that owner. For example, grid rows or cells are passed in using this mechanism.</param>
        /// <param name="includeEditElements">True if the element requiring a set of additional elements should be returned.</param>
        /// <param name="reserveSpaceForEditElements">True if the element should reserve space for edit elements even though they are not included.</param>
        /// <param name="drawOuterBorders">True if the element should display an outer border (i.e.edge) if appropriate</param>
        /// <param name="isToolTip">Indicates whether the element will be displayed in a tooltip. Based on this value, the method may include/exclude certain elements to give the element the appearance of the element in said context.</param>
        /// <param name="previousElement">The previous embeddable element returned which is used to avoid unnecessary element reallocation.</param>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner,
            object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements,
            bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
			FormattedLinkEmbeddableUIElement hierElem = null;
			if (previousElement != null &&
				previousElement.GetType() == typeof(FormattedLinkEmbeddableUIElement))
			{
				hierElem = previousElement as FormattedLinkEmbeddableUIElement;
			}


			if (previousElement != null &&
				this.ElementBeingEdited == previousElement)
			{
				previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

				return previousElement;
			}

			// if we're not editing, we don't need a new element
			//
			if (hierElem != null &&
				parentElement == hierElem.Parent)
			{
				hierElem.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

				return hierElem;
			}
			
			// allocate a new element
			hierElem = new FormattedLinkEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			return hierElem;
        }
        #endregion //GetEmbeddableElement

        #region GetEmbeddableElementType

        /// <summary>
        /// Returns the type of the embeddable ui element that will be used to represent this editor.
        /// </summary>
        public override Type GetEmbeddableElementType()
        {
            return typeof(FormattedLinkEmbeddableUIElement);
        }

        #endregion //GetEmbeddableElementType

        #region GetSize

        /// <summary>
        /// Returns the Size of the editor based on the passed in settings.
        /// </summary>
        /// <param name="sizeInfo">A struct containing information used to retrieve the size of the editor based on the current state</param>
        /// <returns>Will always return a size based on passed in uninitialized values (e.g. owner=null, ownerContext=null)</returns>
        protected override System.Drawing.Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase  owner = sizeInfo.Owner;
            object                  ownerContext= sizeInfo.OwnerContext;
            int maxTextWidth = sizeInfo.MaxTextWidth;
            
            Size size = new Size(0,0);

            LinkEditorInfo info = new LinkEditorInfo(this, owner, ownerContext);

            ParsedFormattedTextValue value;

            if (this.IsInEditMode && this.editInfo != null && owner == this.editInfo.Owner && ownerContext == this.editInfo.OwnerContext)
                value = this.editInfo.Value;
            else
                value = this.ParseValue(owner.GetValue(ownerContext), owner, ownerContext);

            if (value != null)
            {
                Graphics graphics = owner.GetCachedGraphics(ownerContext);
                
                // If the passed in maxTextWidth is positive then do the text wrapping like CellDisplayLayout
                // (i.e. cells wrap text if the exceed the max cell width).
                Size borderAndPaddingSize = new Size( );
                this.AdjustForBorderAndPadding( owner, ownerContext, ref borderAndPaddingSize );
                maxTextWidth -= borderAndPaddingSize.Width;

                if (graphics != null)
                {
                    try
                    {
                        Size textSize = value.RootNode.CalcSize(info, graphics, maxTextWidth);

                        size.Width += textSize.Width;
                        size.Height += textSize.Height;
                    }
                    finally
                    {
                        owner.ReleaseCachedGraphics(graphics);
                    }
                } //end if (graphics != null)

                size.Width += borderAndPaddingSize.Width;
                
                size.Height += borderAndPaddingSize.Height;

                switch (this.ScrollBarDisplayStyle)
                {
                    case ScrollBarDisplayStyle.Automatic:
                        // Automatic reserves no space since it is not known whether
                        // a scroll bar will be displayed.
                        break;
                    case ScrollBarDisplayStyle.Always:
                        size.Width += SystemInformation.HorizontalScrollBarThumbWidth;
                        
                        size.Height += SystemInformation.VerticalScrollBarThumbHeight;
                        break;
                } //end switch
            }

            return size;
        }

        internal void AdjustForBorderAndPadding(EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size)
        {
            this.AdjustSizeForOwnerBorders(owner, ownerContext, ref size);
            this.AdjustSizeForOwnerPadding(owner, ownerContext, ref size, new Size(0,0));
        }
        #endregion //GetSize

		#region IsInputKey
		/// <summary>
		/// Returns true if the specified system key is used by the editor and should not be processed by controls containing this editor.
		/// </summary>
		/// <param name="keyData">The keystroke to check.</param> 
		public override bool IsInputKey(Keys keyDataArg)
		{
			if (!this.IsInEditMode)
				return false;

			FormattedTextEditInfo info = this.EditInfo;

			if (info == null)
				return false;

			if ((int)Keys.Alt == ((int)Keys.Alt & (int)keyDataArg))
				return false;

			Keys key = (Keys.KeyCode & keyDataArg);
			FormattedLinkEditorState state = this.CurrentState;

			if (Keys.Left == key)
				return true;

			if (Keys.Right == key)
				return true;

			if (Keys.Up == key || Keys.Down == key ||
				Keys.Home == key || Keys.End == key ||
				Keys.Back == key || Keys.Delete == key ||
				Keys.Insert == key)
			{
				return true;
			}

			if (null != this.KeyActionMappings &&
				this.KeyActionMappings.IsKeyMapped(keyDataArg, (int)state))
			{
				return true;
			}

			return false;
		}
		#endregion //IsInputKey

        #region InitializeFrom

        /// <summary>
        /// Used to copy the properties of an editor (setting property values).
        /// </summary>
        /// <param name="source">The editor to be copied.</param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            FormattedLinkEditor editor = source as FormattedLinkEditor;

            if (editor != null)
            {
                this.showTitleToolTips = editor.showTitleToolTips;
                this.treatValueAs = editor.treatValueAs;
                this.underlineLinks = editor.underlineLinks;
                this.visitedLinksManager = editor.visitedLinksManager;
                this.textSmoothingMode = editor.textSmoothingMode;
                this.supportsEditing = editor.supportsEditing;
                this.scrollbarDisplayStyle = editor.scrollbarDisplayStyle;
				this.contextMenuItems = editor.contextMenuItems;
                this.baseURL = editor.baseURL;
				
				this.hideSelection = editor.hideSelection;

				this.showInkButton = editor.showInkButton;

				this.textSectionBreakMode = editor.textSectionBreakMode;
            }
        }
        #endregion //InitializeFrom

        #region IsValid
        /// <summary>
        /// Returns true if the current value is valid for the editor.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If the current value of the editor is invalid this property will
        /// return false.
        /// </p>
        /// </remarks>
        public override bool IsValid 
        {
            get 
            { 
                string error;
                return this.IsValidValue(out error);
            }
        }
        #endregion //IsValid

		#region ComparesByValue
		/// <summary>
		/// Returns true if the editors value type compares by value instead of by reference
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns true if two instances of a value will evaluate true if
		/// they contain the same values, even if they are two separate instances.
		/// Whether or not an editor compares by value affects its behavior in a number
		/// of scenarios:
		/// <ul>
		///   <li>when synchronizing based on changes made to linked data sources - see UltraGridBand.Columns.SyncWithCurrencyManager for more information</li>
		///   <li>when gridview maintains the value of an editor across synchronizations of the underlying data source</li>
		///   <li>when an editor must be rendered because mouse-down has occurred</li>
		/// </ul>
		/// </p>
		/// <p class="body">
		/// Please see EmbeddableEditorBase.EditorComparesByValue for a list of editors that
		/// compare by value.
		/// </p>
		/// </remarks>
		/// <seealso cref="EmbeddableEditorBase.EditorComparesByValue"/>
		public override bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return false;
		}

		#endregion //ComparesByValue

		#region DataValueToText

        /// <summary>
        /// Gets the string representing the specified DataValue
        /// </summary>
		/// <param name="valueToConvert">The object to be converted into its display value.</param>
		/// <param name="owner">The EmbeddableEditorOwnerBase object which provides the external context.</param>
		/// <param name="applyFormatString">True if the format string is to be applied.</param>
		/// <param name="ownerContext">Context object. This provides owner specific additional information.</param>
		/// <returns>The display representation of the value.</returns>
		/// <remarks>The dataValue is first converted to the string representation – if there is a conversion. The string is then done the editor and owner specific formatting.
		/// <p class="mod_date">Modified: 03/24/2005 12:00:00</p></remarks>
		public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
		{
			object value = valueToConvert;
			bool success;
			string error;

			value = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, 
				out success, owner, ownerContext, out error, true, false); 

			if (!success)
				return null;

			System.Exception parserError;
			ParsedFormattedTextValue parsedValue = this.ParseValue(value, owner, ownerContext, false, out parserError);

			if (parsedValue == null)
				return null;

			return parsedValue.GetText(true);
		}
		#endregion //DataValueToText

        #region GetEditorValue

        /// <summary>
        /// Allocates and returns an updated FormattedTextValue bound to the owner/context of the active formattedTextEditInfo
        /// </summary>
        /// <returns>Returns an updated EditInfo.ValueAllocated</returns>
        /// <remarks>
        /// <p class="body">
        /// Upon retrieving EditInfo.Value, the Parse Tree may be null when there is no valid data set by the application.
        /// this method to always return a Parse Tree.
        /// </p>
        /// </remarks>
        /// <SEE>FormattedTextEditInfo.ValueAllocated</SEE>
        /// <SEE>ParsedFormattedTextValue.Parse</SEE>
        protected override object GetEditorValue()
        {
            this.EnsureInEditMode();

            if (this.editInfo != null)
            {
                this.editInfo.MinimizeParseTree( );
                return this.editInfo.Value.ToString( );
            } 
            else
				return null;
        }
        #endregion //GetEditorValue

        #region GetDisplayValue
        
        /// <summary>
        /// Returns the correct object for the element's DisplayText property, which uses the editor's data or the editor's value.
        /// </summary>
        /// <returns>Returns the data in the editor for display.</returns>
        /// <remarks>
        /// <p class="body">
        /// the display value is used when the edit control is not active.
        /// </p>
        /// </remarks>
        protected override string GetDisplayValue()
        {
            return this.GetText(true);
        }
        #endregion //GetDisplayValue	
    
        #region OnAfterEnterEditMode

        /// <summary>
        /// Overridden. Raises the AfterEnterEditMode event.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// OnAfterEnterEditMode is called when the editor has just entered edit mode. 
        /// </p>
        /// </remarks>
        /// <SEE>OnBeforeEnterEditMode</SEE>
        /// <SEE>OnBeforeExitEditMode</SEE>
        protected override void OnAfterEnterEditMode()
        {
			this.editInfo		= null;
			if (this.IsInEditMode && this.ElementBeingEdited != null)
			{
				FormattedLinkEmbeddableUIElement embeddableElement = this.ElementBeingEdited;

				embeddableElement.SyncOwnerInfo(true);

				this.editInfo = new FormattedTextEditInfo(embeddableElement);
				
				if ( this.IsInEditMode )
				{
					this.HookIntoControl();

					// on a click to the formatted text element, we cache the mouse point and 
					// use that during the editor's after enter edit mode
					if (this.processingMouseDownOnFormattedTextElem == embeddableElement)
						this.editInfo.SetNearestCaretPos(this.processingMouseDownOnFormattedTextElem_MousePoint, true, true);
					
					// just in case the editor had focus prior to entering edit mode
					if ( this.editInfo.IsFocused )
						this.editInfo.StartCaret();
				}

				FormattedLinkEditor.AccessibleTextManager.OnEnterEditMode( this );

				IMENativeWindowManager.OnEnterEditMode( this );
			}

			base.OnAfterEnterEditMode();
        }
        #endregion //OnAfterEnterEditMode	
    	
        #region OnAfterExitEditMode

        /// <summary>
        /// Overridden. Raises the AfterExitEditMode event.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// OnAfterExitEditMode is called when the editor has just exited edit mode.
        /// </p>
        /// </remarks>
        /// <SEE>OnAfterEnterEditMode</SEE>
        /// <SEE>OnBeforeEnterEditMode</SEE>
        /// <SEE>OnBeforeExitEditMode</SEE>
        protected override void OnAfterExitEditMode()
        {
			this.UnHookFromControl();

			if ( this.editInfo != null ) 
			{
				try
				{
					if (this.CurrentIMEInfo.IsInComposition && this.IMENativeWindow != null)
						this.IMENativeWindow.CompleteComposition();

					this.editInfo.Dispose();
				}
				finally
				{
					this.editInfo = null;
				}
		    }

			FormattedLinkEditor.AccessibleTextManager.OnExitEditMode( this );

			IMENativeWindowManager.OnExitEditMode( this );

			base.OnAfterExitEditMode();
        }
        #endregion OnAfterExitEditMode

        #region SelectionLengthInternal

        /// <summary>
        /// Returns or sets the number of characters selected in the editor's text.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// SelectionLengthInternal provides the means to determine the number of character that are selected in the editor's text, or to select a number characters in the editor's text.
        /// </p>
        /// </remarks>
        protected override int SelectionLengthInternal
        {
            get
			{
				return this.EditInfo.SelectionLength;
			}
            set
			{
				this.EditInfo.SelectionLength = value;
			}
        }

        #endregion //SelectionLengthInternal

        #region SelectionStartInternal

        /// <summary>
        /// Returns or sets the start index of the current selection in the editor's text.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// SelectionStartInternal provides the means to determine the index of the first character in the current selection, or select a section of text starting with a specific character.
        /// </p>
        /// </remarks>
        protected override int SelectionStartInternal
        {
            get
			{
				return this.EditInfo.SelectionStart;
			}
            set
			{
				this.EditInfo.SelectionStart = value;
			}
        }

        #endregion //SelectionStartInternal

		#region SelectedTextInternal
		/// <summary>
		/// Returns or sets the currently selected text in the editor's text box
		/// </summary>
        protected override string SelectedTextInternal
		{
			get
			{
				return this.EditInfo.GetSelectedValueAsString(true);
			}
			set
			{
				this.EditInfo.ReplaceSelectionWith(value);
			}
		}
		#endregion //SelectedTextInternal

		#region TextLengthInternal

		/// <summary>
		/// Returns or sets the number of characters in the editor's text.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// TextLengthInternal returns the total number of character in the editor's text. 
		/// </p>
		/// </remarks>
		protected override int TextLengthInternal
		{
			get
			{
				return this.EditInfo.MaxCaretPosition;
			}
		}
		#endregion //TextLengthInternal
			
		#region SupportsSelectableText

		/// <summary>
		/// Returns true if the owner is allowed to change the SelectionStart and SelectionLength properties
		/// </summary>
		/// <remarks>
		/// <p class="body">When this property returns true and the owner can determine that the editor returned true for the SupportsSelectableText property, the owner can be expected to be able to change the SelectionStart and SelectionLength properties of the editor.</p>
		/// <p class="body">Please see EmbeddableEditorBase.IsInEditMode for more information about embedded editors.</p>
		/// </remarks>
		/// <SEE>EmbeddableEditorBase.IsInEditMode</SEE>		
		public override bool SupportsSelectableText
		{
			get
			{
				return true;
			}
		}
		#endregion //SupportsSelectableText
		
		#region SupportsSpellChecking

		/// <summary>
		/// Returns true if the owner is allowed to spell check the text in the edit control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines if the owner is allowed to spell check the edit text through the editor.<br />
		/// If this property is true, the owner is expected to be able to spell check the edit text through the editor, if the editor supports spell checking.
		/// Spell checking through an editor is not a trivial task because the editor can contain controls, for instance, such as a drop down, which can contain buttons and the text that needs to be checked. Therefore, the editor adds a special object which can be used by the owner for spell checking through the editor. <br />
		/// Please see EmbeddableEditorBase.GetSpellCheckTarget for more information.</p>
		/// <p class="body">Please see EmbeddableEditorBase.IsInEditMode for more information about embedded editors.</p>
		/// </remarks>
		/// <SEE>EmbeddableEditorBase.GetSpellCheckTarget</SEE>
		/// <SEE>EmbeddableEditorBase.IsInEditMode</SEE>
		public override bool SupportsSpellChecking
		{
			get
			{
				return true;
			}
		}
		#endregion //SupportsSpellChecking

		#region GetSpellCheckTarget

		/// <summary>
		/// Returns the Infragistics.Shared.UITextHierarchyContainer object that can be used for spell checking.
		/// </summary>
		/// <returns>An Infragistics.Shared.UITextHierarchyContainer object.</returns>
		/// <remarks>
		/// <p class="body">An Infragistics spell checking component ISpellCheckProvider implementation can spell check an editors Infragistics.Shared.UITextHierarchyContainer object provided through this method. The owner is also expected to apply the changes back to the editor.</p>
		/// <p class="body">Please see EmbeddableEditorBase.IsInEditMode for more information about embedded editors.</p>
		/// </remarks>
		/// <SEE>EmbeddableEditorBase.IsInEditMode</SEE>
		/// <SEE>EmbeddableEditorBase.SupportsSpellChecking</SEE>
		/// <SEE>Infragistics.Win.UltraSpellCheck.ISpellCheckProvider</SEE>
		public override object GetSpellCheckTarget()
		{
			FormattedTextEditInfo info = this.EditInfo;

			if (info == null)
				return null;

			return info.SpellCheckerTarget;
		}

		#endregion //GetSpellCheckTarget

        #region OnDispose
        /// <summary>
        /// Overridden. Called when the editor is being disposed.
        /// </summary>
        /// <remarks>
        /// <p class="body">Release any artifacts that may be holding on to references by having them released here.</p>
        /// <p class="body">Note, this method is called only when the editor's Dispose method is explicitly called.</p>
        /// </remarks>
        protected override void OnDispose()
        {
            if (this.caretManager != null)
            {
                this.caretManager.Dispose();
                this.caretManager = null;
            }

            base.OnDispose();
        }
        #endregion //OnDispose

        #region ICloneable.Clone
        object ICloneable.Clone()
        {
            return this.Clone(this.DefaultOwner);
        }
        #endregion //ICloneable.Clone

        #region EnsureInEditMode

        internal void EnsureInEditMode()
        {
            if (!this.IsInEditMode)
                throw new System.InvalidOperationException("Editor must be in edit mode.");
        }
        #endregion //EnsureInEditMode

        #region ThrowEditingNotSupported
        internal static void ThrowEditingNotSupported()
        {
            throw new System.NotSupportedException("EmbeddableImageRenderer does not support editing.");
        }
        #endregion //ThrowEditingNotSupported

        #region ElementBeingEdited

        internal new FormattedLinkEmbeddableUIElement ElementBeingEdited
        {
            get { return (FormattedLinkEmbeddableUIElement)base.ElementBeingEdited; }
        } 
        #endregion //ElementBeingEdited

        #region EditInfo

        /// <summary>
        /// Returns the edit information of the editor while it is in edit mode.
        /// </summary>
        public FormattedTextEditInfo EditInfo
        {
            get { return this.editInfo; }
        }
		#endregion //EditInfo

		#region GetImageCache

		internal ImageCache GetImageCache(LinkEditorInfo info)
		{
			if ( null == this.imageCache )
				this.imageCache = new ImageCache( );

			return this.imageCache;
		} 
		#endregion //GetImageCache

		#region CaretManagerInstance

		internal CaretManager CaretManagerInstance
		{
			get
			{
				return this.caretManager;
			}
		}
		#endregion //CaretManagerInstance

		#region CurrentIMEInfo

		internal IMEInfo CurrentIMEInfo
		{
			get
			{
				if ( null == this.currentIMEInfo )
					this.currentIMEInfo = new IMEInfo( );

				return this.currentIMEInfo;
			}
		}
		#endregion //CurrentIMEInfo

		#region IMENativeWindow

		internal IIMENativeWindow IMENativeWindow
		{
			get
			{
				return this.imeNativeWindow;
			}
			set
			{
				if ( this.imeNativeWindow == value )
					return;

				if ( null != this.imeNativeWindow )
					this.imeNativeWindow.SetEditor( null );

				this.imeNativeWindow = value;

				if ( null != this.imeNativeWindow )
					this.imeNativeWindow.SetEditor( this );
			}
		}
		#endregion //IMENativeWindow

		/// <summary>
		/// Returns a value indicating if the editor has a ContextMenu associated with it or controls one.
		/// </summary>
		protected override bool HasOwnDefaultContextMenu
		{
			get
			{
				// Always return true since we handle the menu mechanism ourselves.
				//
				return true;
			}
		}

		#region SupportsEditing

		internal bool SupportsEditing
		{
			get { return this.supportsEditing; }
		}
		#endregion //SupportsEditing

		#region VisitedLinks

		/// <summary>
		/// Gets a <see cref="VisitedLinksCollection"/> that stores the HREF values of links clicked at runtime.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When a link is clicked at runtime in an editor, the <see cref="FormattedLink.LinkSpec"/> is added to the this collection.
		/// When the editor draws a link, if that link has been pre-stored in the collection, it will be displayed as a visited link.
		/// </p>
		/// <p class="note">
		/// <b>Note: </b> The <see cref="VisitedLinks"/> static property will not be serialized nor cloned.
		/// </p>
		/// </remarks>
		/// <seealso cref="VisitedLinksManager"/>
		public static VisitedLinksCollection VisitedLinks
		{
			get
			{
				if (visitedLinks == null)
					visitedLinks = new VisitedLinksCollection();
				return visitedLinks;
			}
		}
		#endregion //VisitedLinks

		#region VisitedLinksManager

		/// <summary>
		/// Gets and sets an object which implements the <see cref="IVisitedLinksManager"/> interface that can be used to visit links.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property allows an editor to delegate visited links functionality to a third party custom implementation.
		/// When left null (the default), <see cref="VisitedLinks"/> property will be used.
		/// </p>
		/// <p class="note">
		/// <b>Note</b> When left null, to save on memory and space, <see cref="VisitedLinks"/> is not initialized.
		/// </p>
		/// </remarks>
		/// <seealso cref="VisitedLinks"/>
		public IVisitedLinksManager VisitedLinksManager
		{
			get
			{
				if (this.visitedLinksManager == null)
					return VisitedLinks;
				return this.visitedLinksManager;
			}
			set
			{
				this.visitedLinksManager = value;
			}
		}
		#endregion //VisitedLinksManager

		#region TreatValueAs

		/// <summary>
		/// Gets and sets how the editor will treat the Value and DataValue at runtime.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// For example, when TreatValueAs is set to FormattedText, the editor will parse 
		/// the text of the Value or DataValue and apply any applicable formatting or
		/// insert the proper element or Link instance. If the value is not formatted text,
		/// and raw text is desired, it should be set to RawText.
		/// </p>
		/// </remarks>
		public TreatValueAs TreatValueAs
		{
			get
			{
				return this.treatValueAs;
			}
			set
			{
				if (value != this.treatValueAs)
				{
					if (!Enum.IsDefined(typeof(TreatValueAs), value))
						throw new InvalidEnumArgumentException("TreatValueAs", (int)value, typeof(TreatValueAs));

					this.treatValueAs = value;

					// trigger repaint
					this.NotifyPropChange(PropertyIds.TreatValueAs);
				}
			}
		} 
		#endregion //TreatValueAs

		#region UnderlineLinks

		/// <summary>
		/// Gets and sets if and how link elements should be displayed in the edit control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property effects how the Link element is displayed. Links that have been visited
		/// (see <see cref="VisitedLinks"/>) are always displayed underlined.
		/// </p>
		/// </remarks>
		/// <seealso cref="VisitedLinks"/>
		/// <seealso cref="VisitedLinksManager"/>
		/// <seealso cref="UnderlineLink"/>
		public UnderlineLink UnderlineLinks
		{
			get
			{
				return this.underlineLinks;
			}
			set
			{
				if (this.underlineLinks != value)
				{
					if (!Enum.IsDefined(typeof(UnderlineLink), value))
						throw new InvalidEnumArgumentException("UnderlineLinks", (int)value, typeof(UnderlineLink));

					this.underlineLinks = value;

					// trigger repaint
					this.NotifyPropChange(PropertyIds.UnderlineLinks);
				}
			}
		} 
		#endregion //UnderlineLinks

		#region ShowTitleToolTips

		/// <summary>
		/// Gets and sets if titles of 'Link' elements should appear as tool tips.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property controls the default behavior of showing titles as tool tips. When set to True or False, 
		/// this property overrides Link ShowTitleToolTips property; however, when set to 'Default', the Link's
		/// ShowTitleToolTips takes precedence.
		/// </p>
		/// </remarks>
		public DefaultableBoolean ShowTitleToolTips
		{
			get
			{
				return this.showTitleToolTips;
			}
			set
			{
				if (value != this.showTitleToolTips)
				{
					this.showTitleToolTips = value;

					// trigger repaint
					this.NotifyPropChange(PropertyIds.ShowTitleToolTips);
				}
			}
		}
		#endregion //ShowTitleToolTips

		#region KeyActionMappings
		/// <summary>
		/// Returns information about the key mappings collection.
		/// </summary>
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings();
					
				return this.keyActionMappings;
			}
		}

		#endregion //KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Returns the currentstate of the editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The CurrentState property will return a combination of one or more elements from 
		/// the <see cref="FormattedLinkEditorState"/> enumeration to indicate the state of the editor
		/// and the contents of its value. Note that this property may return 
		/// any value applicable if the application has code handling the events exposed by the
		/// editor. The editor will not return those states if the application modifies the 
		/// behavior of the editor.
		/// </p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public FormattedLinkEditorState CurrentState
		{
			get
			{
				if (this.EditInfo == null || this.IsInEditMode == false)
					return FormattedLinkEditorState.None;

				return this.EditInfo.CurrentState;
			}
		}
		#endregion //CurrentState

		#region TextSmoothingMode

		/// <summary>
		/// Gets or sets a value that determines the smoothing (antialiased) mode for text drawn in the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the TextSmoothingMode property of to get or set the smoothing (antialiased) mode for text in the element. TextSmoothingMode is a property of the Graphics class from the System.Drawing namespace.</p>
		/// <p class="body">The ClearType font smoothing feature of Microsoft Windows XP helps make text easier to read on LCD displays. If you are using ClearType font smoothing to make text easier to read, do not set TextSmoothingMode to SingleBitPerPixelGridFit or SingleBitPerPixel modes.</p>
		/// <p class="body">Drawing strings using these modes will disable ClearType, causing the text to become harder to read.</p>
		/// </remarks>
		public TextSmoothingMode TextSmoothingMode
		{
			get
			{
				return this.textSmoothingMode;
			}
			set
			{
				if (this.textSmoothingMode != value)
				{
					this.textSmoothingMode = value;

					// trigger repaint
					this.NotifyPropChange(PropertyIds.TextSmoothingMode);
				}
			}
		} 
		#endregion //TextSmoothingMode

		#region ScrollBarDisplayStyle

		/// <summary>
		/// Determines how the scroll bar associated with the control is displayed.
		/// </summary>
		/// <seealso cref="ScrollBarDisplayStyle"/>
		public ScrollBarDisplayStyle ScrollBarDisplayStyle
		{
			get
			{
				return this.scrollbarDisplayStyle;
			}

			set
			{
				if ( this.scrollbarDisplayStyle != value )
				{
					this.scrollbarDisplayStyle = value;

					// trigger repaint
					this.NotifyPropChange( PropertyIds.ScrollBarDisplayStyle );
				}
			}
		}
		#endregion //ScrollBarDisplayStyle

		#region ContextMenuItems

		/// <summary>
		/// Indicates what type(s) of menus are displayed along with any custom menu items.
		/// </summary>
		/// <seealso cref="ContextMenu"/>
		public FormattedTextMenuItems ContextMenuItems
		{
			get
			{
				return this.contextMenuItems;
			}
			set
			{
				if ( this.contextMenuItems != value )
				{
					this.contextMenuItems = value;

					if ( null != this.editInfo )
						this.editInfo.ClearContextMenu();

					base.NotifyPropChange( PropertyIds.ContextMenuItems );
				}
			}
		}
		#endregion //ContextMenuItems

		#region HideSelection

		/// <summary>
		/// Gets or sets a value that determines whether selected text should be displayed when the editor does not have focus.
		/// </summary>
		public bool HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				if ( this.hideSelection != value )
				{
					this.hideSelection = value;
					this.NotifyPropChange(PropertyIds.HideSelection);
				}
			}
		}
		#endregion //HideSelection

		#region BaseURL

		/// <summary>
		/// Gets or sets an absolute or a relative URL that is used to resolve a relative URL specified in the HREF property of a Link value.
		/// </summary>
		public string BaseURL
		{
			get
			{
				return this.baseURL;
			}
			set
			{
				if ( this.baseURL != value )
				{
					this.baseURL = value;
					this.NotifyPropChange(PropertyIds.BaseURL);
				}
			}
		}
		#endregion //BaseURL

		#region BaseURLDefault
		/// <summary>
		/// Gets or sets an absolute or a relative URL that is used to resolve a relative URL specified in the HREF property of a Link value 
		/// for all instances of the <see cref="UltraFormattedTextEditor"/> control (shared).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If a BaseURL has been set for a particular instance of the <see cref="UltraFormattedTextEditor"/>, then that value is used instead of this.
		/// </p>
		/// </remarks>
		public static string BaseURLDefault
		{
			get
			{
				return baseURLStatic;
			}
			set
			{
				if ( baseURLStatic != value )
				{
					baseURLStatic = value;
				}
			}
		}
		#endregion //BaseURLDefault

		#region ShowInkButton

		/// <summary>
		/// Indicates if the ink button should be displayed
		/// </summary>
		/// <remarks>The ShowInkButton allows you to specify whether the inkbutton should or should not be displayed. Set the value to Automatic, to show the inkbutton when tablet hardware is available. Set the value to Never, to prevent showing the inkbutton even when a tablet is available. Set the value to Always, to show the inkbutton. When ShowInkButton is set to Always, and no tablet hardware is available, the button is disabled. In order to support writing in edit controls a TabletPC implementation must be provided through the UltraWinEditors.IInkProvider interface. When this interface is not implemented, the ShowInkButton is disabled even when set to Always.
		/// <p class="mod_date">Modified: 04/15/2005</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.IInkProvider">IInkProvider Interface</seealso>
		/// <seealso cref="Infragistics.Win.EditorWithText.ShowInkButton">ShowInkButton Property</seealso>
		[DefaultValue(ShowInkButton.Default)]
		[LocalizedDescription("LD_EditorWithText_P_ShowInkButton")]
		[LocalizedCategory("LC_Appearance")]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{	
				if ( !Enum.IsDefined( typeof( ShowInkButton ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ShowInkButton ) );

				if ( this.showInkButton != value )
				{
					this.showInkButton = value;	
				}
			}
		}
		#endregion //ShowInkButton

		#region EnableInPlaceIMEEditing

        /// <summary>
        /// Gets or sets a value indicating whether the editor uses IME to apply edit. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The default value is True.</p>
        /// </remarks>
		public static bool EnableInPlaceIMEEditing
		{
			get
			{
				return enableInPlaceIMEEditing;
			}
			set
			{
				enableInPlaceIMEEditing = value;
			}
		}
		#endregion //EnableInPlaceIMEEditing

		#region TextSectionBreakMode

		/// <summary>
		/// Indicates if the text elements should combine the gap between text elements to improve performance or allow backgrounds to span larger areas of text.
		/// </summary>
		public TextSectionBreakMode TextSectionBreakMode
		{
			get
			{
				return this.textSectionBreakMode;
			}
			set
			{
				if ( this.textSectionBreakMode != value )
				{
					if (!Enum.IsDefined(typeof(TextSectionBreakMode), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(TextSectionBreakMode));

					this.textSectionBreakMode = value;
					this.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.All);
					base.NotifyPropChange( PropertyIds.TextSectionBreakMode );

				}
			}
		}
		#endregion //TextSectionBreakMode

		#region GetText()

		/// <summary>
		/// Gets the text within the FormattedTextEditor.
		/// </summary>
		/// <param name="withoutFormatting">True to remove any formatting (i.e. styling) such as colors, etc.</param>
		/// <returns></returns>
		public string GetText(bool withoutFormatting)
		{
			this.EnsureInEditMode();

			FormattedTextEditInfo editInfo = this.EditInfo;
			if (editInfo != null)
				editInfo.MinimizeParseTree( );
			ParsedFormattedTextValue parsedValue = editInfo == null ? null : editInfo.Value;

			if (parsedValue != null)
				return parsedValue.GetText(withoutFormatting);

			return String.Empty;
		} 

		#endregion //GetText

        #region ParseValue

		/// <summary>
		/// ParseValue of the payload as specified in TreatValueAs
		/// </summary>
		/// <param name="val">The payload object to parse</param>
		/// <param name="raiseParseErrorEvent">True to fire OnParseError Event to trap for errors</param>
		/// <param name="error">An exception that occurred while parsing.</param>
		/// <returns>ParsedFormattedTextValue representing the payload</returns>
		/// <remarks>
		/// <p class="body">
		/// ParseValue calls ParsedFormattedTextValue.Parse using the current TreatValueAs setting for this instance of an editor.
		/// A ParseError will be raised and possibly handled by the appropriate implementation.
		/// </p>
		/// </remarks>
		/// <SEE>TreatValueAs</SEE>
		/// <SEE>ParseErrorEventArgs</SEE>
		/// <SEE>ParsedFormattedTextValue.Parse</SEE>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ParsedFormattedTextValue ParseValue(object val, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Exception error;
			return this.ParseValue(val, owner, ownerContext, true, out error);
		}

		/// <summary>
		/// ParseValue of the payload as specified in TreatValueAs
		/// </summary>
		/// <param name="val">The payload object to parse</param>
		/// <param name="raiseParseErrorEvent">True to fire OnParseError Event to trap for errors</param>
		/// <param name="error">An exception that occurred while parsing.</param>
		/// <returns>ParsedFormattedTextValue representing the payload</returns>
		/// <remarks>
		/// <p class="body">
		/// ParseValue calls ParsedFormattedTextValue.Parse using the current TreatValueAs setting for this instance of an editor.
		/// A ParseError will be raised and possibly handled by the appropriate implementation.
		/// </p>
		/// </remarks>
		/// <SEE>TreatValueAs</SEE>
		/// <SEE>ParseErrorEventArgs</SEE>
		/// <SEE>ParsedFormattedTextValue.Parse</SEE>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ParsedFormattedTextValue ParseValue(object val, EmbeddableEditorOwnerBase owner, object ownerContext, bool raiseParseErrorEvent, out Exception error)
		{
			error = null;

			TreatValueAs treatValueAs = this.TreatValueAs;

			ParsedFormattedTextValue parsedValue = null;
			while (true)
			{
				parsedValue = ParsedFormattedTextValue.Parse(val, ParsedFormattedTextValue.ToValueType(treatValueAs), out error);

				if (error == null)
					break;
		
				// there is an error - lets raise and possibly try reparsing when done
				//
				ParseErrorEventArgs e = new ParseErrorEventArgs(val, treatValueAs, error,
					owner == null ? null : owner.GetExternalContext(ownerContext));

				this.OnParseError(e);

				if (e.Value == val && e.TreatValueAs == treatValueAs)
					break;

				// we'll re-parse beginning with the payload
				//
				val = e.Value;
				treatValueAs = e.TreatValueAs;
			}

			if (parsedValue == null)
			{
				string valueText = val == null ? String.Empty : val.ToString();

				parsedValue = ParsedFormattedTextValue.Parse(valueText, ParsedFormattedTextValue.ValueType.Raw, out error);
			}

			return parsedValue;
		}
		#endregion //ParseValue	

		#region OnParseError

		/// <summary>
		/// Override specified if the implementation wishes to handle the raising of the ParseError event on its own.
		/// </summary>
		/// <param name="e">An argument object containing the event specific information.</param>
		/// <SEE>ParseError</SEE>
		/// <SEE>ParseErrorEventArgs</SEE>
		/// <SEE>ParseValue</SEE>
		protected internal virtual void OnParseError(ParseErrorEventArgs e)
		{
			if( null != this.ParseError )
				this.ParseError(this, e);
		}
        #endregion //OnParseError		

		#region OnLinkClicked

		/// <summary>
		/// Override specified if the implementation wishes to handle the raising of the LinkClick event on its own.
		/// </summary>
		/// <param name="e">An argument object containing the event specific information.</param>
		/// <SEE>LinkClicked</SEE>
		/// <SEE>LinkClickedEventArgs</SEE>
		protected internal virtual void OnLinkClicked(LinkClickedEventArgs e)
		{
			if (null != this.LinkClicked)
				this.LinkClicked(this, e);
		}
        #endregion //OnLinkClicked	
	
		#region OnEditStateChanged

		/// <summary>
		/// Called when the value of a mouse click or keyboard action has changed the state of the editor.
		/// </summary>
		/// <param name="e">An argument object containing the event specific information.</param>
		/// <SEE>CurrentState</SEE>
		/// <SEE>EditStateChanged</SEE>
		/// <SEE>EditStateChangedEventArgs</SEE>
		protected internal virtual void OnEditStateChanged(EditStateChangedEventArgs e)
		{
			if ( null != this.EditStateChanged )
				this.EditStateChanged(this, e);
		}
		#endregion //OnEditStateChanged	

		#region GetTextBaseLine

		/// <summary>
		/// Returns the baseline of the first displayable element.
		/// </summary>
		/// <returns>An integer value relative to the top of element that should be considered the baseline, or -1.</returns>
		/// <SEE>FormattedTextEditInfo.ApplyErrorText</SEE>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int GetTextBaseLine(FormattedLinkEmbeddableUIElement editorElem)
		{
			TextSectionUIElement firstLeaf = editorElem == null ? null : (TextSectionUIElement)editorElem.GetDescendant(typeof(TextSectionUIElement));

			if (null != firstLeaf && firstLeaf.textBaseLine > 0)
			{
				return firstLeaf.RectInsideBorders.Top + firstLeaf.textBaseLine;
			}
			else
			{
				return -1;
			}
		}
		#endregion //GetTextBaseLine

		#region PerformAction

		/// <summary>
		/// Requests that a specified action be performed.
		/// </summary>
		/// <param name="actionCode">Any valid integer value or a member of <see cref="FormattedLinkEditorAction"/></param>
		/// <param name="shift">True to indicate the shift key is to be held down</param>
		/// <param name="control">True to indicate the control key is to be held down</param>
		/// <returns>True if the action was performed</returns>
		/// <SEE>FormattedEditInfo.PerformAction</SEE>
		/// <SEE>FormattedTextEditorAction</SEE>
		public bool PerformAction(FormattedLinkEditorAction actionCode, bool shift, bool control)
		{
			this.EnsureInEditMode();

			if (null == this.ElementBeingEdited || null == this.EditInfo)
				return false;

			if (this.KeyActionMappings.IsActionAllowed(actionCode, (int)this.EditInfo.CurrentState))
				return this.EditInfo.PerformAction(actionCode, shift, control);

			return false;
		}
		#endregion //PerformAction

		#region OnOwnerKeyDown

		/// <summary>
		/// Called when the owner receives KeyDown message for enabling editor to respond.
		/// </summary>
		/// <param name="e">The KeyDown event object. This object is initialized in the KeyDown event handler of the UltraGridControl and contains info about the pressed key.</param>
		/// <remarks>
		/// <p class="body">If the editor should respond to the keydown, it should set e.Handled to true.</p>
		/// </remarks>
		protected override void OnOwnerKeyDown(KeyEventArgs e)
		{
			FormattedLinkEmbeddableUIElement element = this.ElementBeingEdited;	
			if (null == element || null == this.EditInfo)
				return;

			KeyActionMappingsBase mappings = this.KeyActionMappings;

			if (null != mappings)
			{
				SpecialKeys specialKeys = SpecialKeys.None;

				if (e.Shift)
					specialKeys |= SpecialKeys.Shift;

				if (e.Control)
					specialKeys |= SpecialKeys.Ctrl;

				if (e.Alt)
					specialKeys |= SpecialKeys.Alt;

				KeyActionMappingBase[] newMappings = mappings.GetActionMappings(e.KeyCode, (int)this.EditInfo.CurrentState, specialKeys);

				if (newMappings != null && newMappings.Length > 0)
				{
					for (int i = 0; i < newMappings.Length; i++)
					{
						if (this.EditInfo != null)
							this.EditInfo.PerformAction((FormattedLinkEditorAction)newMappings[i].ActionCode, e.Shift, e.Control);
					}

					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Called when the owner receives KeyPress for enabling editor to respond.
		/// </summary>
		/// <param name="e">The KeyPress event object. This object is initialized in the KeyPress event handler of the UltraGridControl and contains info about the pressed key.</param>
		/// <remarks>
		/// <p class="body">If the editor should respond to the keydown, it should set e.Handled to true.</p>
		/// </remarks>
		protected override void OnOwnerKeyPress(KeyPressEventArgs e)
		{
			FormattedLinkEmbeddableUIElement element = this.ElementBeingEdited;	
			if (null == element || null == this.EditInfo)
				return;

			bool handled = this.EditInfo.ProcessKeyPress(e);

			e.Handled = handled;
		}
		#endregion //OnOwnerKeyDown

		#region OnOwnerKeyUp

		/// <summary>
		/// Called when the owner receives KeyUp message for enabling editor to respond.
		/// </summary>
		/// <param name="e">The KeyUp event object. This object is initialized in the KeyUp event handler of the UltraGridControl and contains info about the pressed key.</param>
		/// <remarks>
		/// <p class="body">If the editor should respond to the KeyUp event, it should set e.Handled to true.</p>
		/// </remarks>
		protected override void OnOwnerKeyUp(KeyEventArgs e)
		{
		}
		#endregion //OnOwnerKeyUp

		#region HookIntoControl

		private void HookIntoControl()
		{
			this.UnHookFromControl();

			this.lastHookedControl = this.editInfo == null ? null : this.editInfo.Owner.GetControl(this.editInfo.OwnerContext);

			if (this.lastHookedControl != null)
			{
				this.lastHookedControl.GotFocus += new EventHandler(this.OnControlGotFocus);
				this.lastHookedControl.LostFocus += new EventHandler(this.OnControlLostFocus);
				this.lastHookedControl.MouseWheel += new MouseEventHandler(this.OnControlMouseWheel);
			}
		} 
		#endregion //HookIntoControl

		#region UnHookFromControl

		private void UnHookFromControl()
		{
			if (this.lastHookedControl != null)
			{
				this.lastHookedControl.GotFocus -= new EventHandler(this.OnControlGotFocus);
				this.lastHookedControl.LostFocus -= new EventHandler(this.OnControlLostFocus);
				this.lastHookedControl.MouseWheel -= new MouseEventHandler(this.OnControlMouseWheel);

				this.lastHookedControl = null;
			}
		} 
		#endregion //UnHookFromControl

		#region OnControlFocus

		private void OnControlGotFocus(object sender, EventArgs e)
		{
			OnControlFoucsStateChanged(true);
		}

		private void OnControlLostFocus(object sender, EventArgs e)
		{
			OnControlFoucsStateChanged(false);
		}

		private void OnControlFoucsStateChanged(bool focusReceived)
		{
			FormattedTextEditInfo info = this.EditInfo;

			if (null != info)
			{
				EmbeddableEditorOwnerBase owner = info.Owner;
				object ownerContext = info.OwnerContext;

				bool forceRepaint = false;

				if (info.HasSelection && this.HideSelection)
				{
					forceRepaint = true;
				}
				else
				{
					EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);
					if (EmbeddableElementDisplayStyle.Standard != displayStyle)
						forceRepaint = true;
				}

				if (forceRepaint)
					info.DirtyElem();

				if (focusReceived)
					info.StartCaret();
				else
					info.StopCaret();
			}
		}
		#endregion //OnControlFocus

		#region OnControlMouseWheel

		private void OnControlMouseWheel(object sender, MouseEventArgs e)
		{
			HandledMouseEventArgs mouseArgs = e as HandledMouseEventArgs;

			if (null != mouseArgs)
			{
				if (mouseArgs.Handled)
					return;

				mouseArgs.Handled = true;
			}

			FormattedTextEditInfo info = this.EditInfo;

			if (null != info)
			{
				info.OnMouseWheel(e);
			}
		}
		#endregion //OnControlMouseWheel	
	
		#region EncodeImage

		/// <summary>
		/// Encodes an image to the text value required for embedding it in the formatted text.
		/// </summary>
		/// <param name="img">The image to be encoded.</param>
		/// <returns>The string encodingof the image object.</returns>
		/// <remarks>
		/// <p class="body">EncodeImage is used to convert an image to an encoded string that can be added to your formatted text. When displayed, the image is drawn to an internally allocated bitmap before being rendered with the containing editor.</p>
		/// </remarks>
		/// <SEE>DecodeImage</SEE>
		public static string EncodeImage(System.Drawing.Image img)
		{
			return Infragistics.Win.FormattedLinkLabel.Parser.EncodeImage(img);
		}
		#endregion //EncodeImage

		#region DecodeImage

		/// <summary>
		/// Returns the decoded string of the object as an image.
		/// </summary>
		/// <param name="imageData">The encoded image data.</param>
		/// <returns>The encoded object as an image.</returns>
		/// <SEE>EncodeImage</SEE>
		public static System.Drawing.Image DecodeImage(string imageData)
		{
			return Infragistics.Win.FormattedLinkLabel.Parser.DecodeImage(imageData);
		}
		#endregion //DecodeImage

		#region ResolveShowInkButton

		/// <summary>
		/// Overridden. Determines whether the ink button should be displayed
		/// </summary>
		/// <param name="inkProvider">The IInkProvider implementation which determines if inking is allowed.</param>
		/// <param name="owner">The EmbeddableEditorOwnerBase associated with the editor.</param>
		/// <param name="ownerContext">Context object. This provides owner specific additional information.</param>
		/// <returns>Whether or not the InkButton should be displayed given the ShowInkButton, IInkProvider and editor state.</returns>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.IInkProvider">IInkProvider Interface</seealso>
		/// <seealso cref="ShowInkButton"/>
		public override bool ResolveShowInkButton(Infragistics.Win.IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (this.supportsEditing)
				return Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton(this.showInkButton, inkProvider, owner, ownerContext);
			else
				return false;
		}
		#endregion //ResolveShowInkButton	

		#region ResetMeasurementCache

		internal void ResetMeasurementCache(NodeBase.TextMeasureCacheCategory textMeasureCacheCategory)
		{
			if (null == this.editInfo || null == this.editInfo.RootNode)
				return;

			this.editInfo.RootNode.ResetMeasurementCache(textMeasureCacheCategory);
		} 

		#endregion //ResetMeasurementCache

        #region AccessibleTextManager class

        internal class AccessibleTextManager
        {
            #region Private Variables

            private System.Collections.Specialized.ListDictionary editorList;
            private System.Collections.Specialized.ListDictionary controlList;
            private System.Collections.Specialized.ListDictionary subclassList;
            private System.Collections.Specialized.ListDictionary pendingHandleCreationList;
            private static AccessibleTextManager instance;

            #endregion //Private Variables

            #region Constructor

            private AccessibleTextManager()
            {
            }

            #endregion //Constructor

            #region Internal Methods

            #region OnEnterEditMode

            internal static void OnEnterEditMode(FormattedLinkEditor editor)
            {
                // since this can cause an unmanaged code fully trust
                // requirement, just eat it
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        perm.Assert();

                    AccessibleTextManager.Instance.EnterEditMode(editor);
                }
                catch (SecurityException)
                {
                }
            }
            #endregion //OnEnterEditMode

            #region OnExitEditMode

            internal static void OnExitEditMode(FormattedLinkEditor editor)
            {
                AccessibleTextManager.Instance.ExitEditMode(editor);
            }
            #endregion //OnExitEditMode

            #region GetFormattedLinkEditor

            private static FormattedLinkEditor GetFormattedLinkEditor(Control control)
            {
                return AccessibleTextManager.Instance.GetEditor(control);
            }
            #endregion //GetFormattedLinkEditor

            #region Instance

            private static AccessibleTextManager Instance
            {
                get
                {
                    if (AccessibleTextManager.instance == null)
                        AccessibleTextManager.instance = new AccessibleTextManager();

                    return AccessibleTextManager.instance;
                }
            }
            #endregion //Instance	
		
            #region VerifyNativeWindowWasCreated

            internal static void VerifyNativeWindowWasCreated(Control control)
            {
                if ( control.IsHandleCreated == false )
                    return;

                // since this can cause an unmanaged code fully trust
                // requirement, just eat it
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        perm.Assert();

                    AccessibleTextManager.Instance.CreateSubclasser(control);
                    control.Disposed += new EventHandler(AccessibleTextManager.Instance.OnControlDisposed);
                }
                catch (SecurityException)
                {
                }
            }
            #endregion //VerifyNativeWindowWasCreated	
    
            #endregion //Internal Methods	

            #region Private Methods

            #region EnterEditMode
            
            private void EnterEditMode(FormattedLinkEditor editor)
            {
                if ( !editor.IsInEditMode)
                    return;

                Control control = editor.ElementBeingEdited.Owner.GetControl(editor.ElementBeingEdited.OwnerContext);

                if (null == control)
                    return;

                this.EditorList[control] = editor;
                this.ControlList[editor] = control;

                if (SubclassList[control] == null)
                {
                    if (!control.IsHandleCreated)
                    {
                        if (PendingHandleCreationList[control] != null)
                            return;

                        this.AddWaitForHandleCreated(control);
                    }
                    else
                    {
                        CreateSubclasser(control);
                    }

                    control.Disposed += new EventHandler(this.OnControlDisposed);
                }
            }
            #endregion //EnterEditMode

            #region CreateSubclasser

            private void CreateSubclasser(Control control)
            {
                if (SubclassList[control] != null)
                    return;

                // since this can cause an unmanaged code fully trust
                // requirement, just eat it
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        perm.Assert();

                    this.CreateSubclasserUnsafe(control);
                }
                catch (SecurityException)
                {
                }
            }
            #endregion //CreateSubclasser

            #region CreateSubclasserUnsafe

            private void CreateSubclasserUnsafe(Control control)
            {
                AccessibleTextSubclasser subclasser = new AccessibleTextSubclasser( );
                this.SubclassList[control] = subclasser;
                subclasser.AssignHandle(control.Handle);
            }
            #endregion //CreateSubclasserUnsafe

            #region AddWaitForHandleCreated

            private void AddWaitForHandleCreated(Control control)
            {
                control.HandleCreated += new EventHandler(OnControlHandleCreated);
                this.PendingHandleCreationList[control] = control;
            }
            #endregion //AddWaitForHandleCreated

            #region RemoveWaitForHandleCreated

            private void RemoveWaitForHandleCreated(Control control)
            {
                control.HandleCreated -= new EventHandler(OnControlHandleCreated);

                if (this.PendingHandleCreationList.Contains(control))
                    this.PendingHandleCreationList.Remove(control);
            }
            #endregion //RemoveWaitForHandleCreated		
                		
            #region OnControlHandleCreated

            private void OnControlHandleCreated(object sender, EventArgs e)
            {
                this.RemoveWaitForHandleCreated(sender as Control);
                this.CreateSubclasser(sender as Control);
            }
            #endregion //OnControlHandleCreated	
    
            #region ExitEditMode

            private void ExitEditMode(FormattedLinkEditor editor)
            {
                Control control = this.ControlList[editor] as Control;
    
                if (control == null)
                    return;

                if (control != null && this.EditorList.Contains(control))
                    this.EditorList.Remove(control);
                
                if (editor != null && this.ControlList.Contains(editor))
                    this.ControlList.Remove(editor);

                if ( this.PendingHandleCreationList[ control ] != null )
                    this.RemoveWaitForHandleCreated( control );
            }
            #endregion //ExitEditMode

            #region GetEditor

            private FormattedLinkEditor GetEditor(Control control)
            {
                return this.EditorList[control] as FormattedLinkEditor;
            }
            #endregion //GetEditor

            #region OnControlDisposed

            private void OnControlDisposed(object sender, EventArgs e)
            {
                RemoveWaitForHandleCreated( sender as Control );
                this.SubclassList.Remove(sender);

                if (sender is Control)
                    ((Control)sender).Disposed -= new EventHandler(OnControlDisposed);
            }
            #endregion //OnControlDisposed	

            #endregion //Private Methods	
    
            #region Properties
		
            #region EditorList

            private System.Collections.Specialized.ListDictionary EditorList
            {
                get
                {
                    if (this.editorList == null)
                        this.editorList = new System.Collections.Specialized.ListDictionary();

                    return this.editorList;
                }
            }
            #endregion //EditorList

            #region ControlList

            private System.Collections.Specialized.ListDictionary ControlList
            {
                get
                {
                    if (this.controlList == null)
                        this.controlList = new System.Collections.Specialized.ListDictionary();

                    return this.controlList;
                }
            }
            #endregion //ControlList

            #region SubclassList

            private System.Collections.Specialized.ListDictionary SubclassList
            {
                get
                {
                    if (this.subclassList == null)
                        this.subclassList = new System.Collections.Specialized.ListDictionary();

                    return this.subclassList; 
                }
            }
            #endregion //SubclassList

            #region PendingHandleCreationList

            private System.Collections.Specialized.ListDictionary PendingHandleCreationList
            {
                get
                {
                    if (this.pendingHandleCreationList == null)
                        this.pendingHandleCreationList = new System.Collections.Specialized.ListDictionary();

                    return this.pendingHandleCreationList;
                }
            }
            #endregion //PendingHandleCreationList	
    
            #endregion //Properties	
                #region AccessibleTextSubclasser class

                private class AccessibleTextSubclasser : System.Windows.Forms.NativeWindow
                {
                    private const int EM_GETSEL        = 176;
                    private const int EM_LINEFROMCHAR  = 201;
                    private const int EM_LINEINDEX     = 187;
                    private const int EM_LINELENGTH    = 193;
                    private const int EM_GETLINE       = 196;

                    #region WndProc

                    protected override void WndProc( ref System.Windows.Forms.Message msg )
                    {
                        switch ( msg.Msg )
                        {
                            case EM_GETSEL:
                            case EM_LINEINDEX:
                            case EM_LINELENGTH:
                            case EM_GETLINE:
                            case EM_LINEFROMCHAR:
                                ProcessEditMessage(ref msg);
                                break;
                            default:

                                // proceed with the base message handling
                                base.WndProc(ref msg);
                                break;
                        }
                    }

                    private static int GetCaratPosFromWParam( FormattedLinkEditor editor, System.IntPtr wParam )
                    {
                        int charPos = wParam.ToInt32( );
                        if ( -1 == charPos )
                            charPos = editor.SelectionStart;
                        return charPos;
                    }

                    private static int GetLineNumberFromWParam( FormattedLinkEditor editor, System.IntPtr wParam )
                    {
                        int lineNumber = wParam.ToInt32( );
                        if ( -1 == lineNumber )
                            lineNumber = editor.EditInfo.GetLineNumber( editor.SelectionStart );
                        return lineNumber;
                    }

                    private static void ProcessEditMessage(ref System.Windows.Forms.Message msg)
                    {
                        Control control = Control.FromHandle(msg.HWnd);

                        if (null == control)
                            return;

                        FormattedLinkEditor editor = FormattedLinkEditor.AccessibleTextManager.GetFormattedLinkEditor(control);

                        if (null == editor)
                            return;

                        int selStart, selEnd, charPos, lineNumber, caratStartOnLine, caratEndOnLine;
                        FormattedTextEditInfo.Range lineRange;

                        switch ( msg.Msg )
                        {
                            case EM_GETSEL:
                            {
                                selStart = editor.SelectionStart;
                                selEnd = selStart + editor.SelectionLength;

                                if ( msg.WParam != System.IntPtr.Zero )
                                    Marshal.WriteInt32( msg.WParam, selStart );
                                if ( msg.LParam != System.IntPtr.Zero )
                                    Marshal.WriteInt32( msg.LParam, selEnd );

                                if ( selStart > 0xffff || selEnd > 0xffff )
                                    msg.Result = new System.IntPtr( -1 );
                                else
                                    msg.Result = new System.IntPtr( selStart + (selEnd << 16) );
                                break;
                            }
                            case EM_LINEINDEX:
                            {
                                lineNumber = GetLineNumberFromWParam( editor, msg.WParam );
                                FormattedTextEditInfo.Range r = editor.EditInfo.GetCaratRangeOnLine( lineNumber );
                                msg.Result = new IntPtr( r.Start );
                                break;
                            }
                            case EM_LINELENGTH:
                            {
                                if ( msg.WParam.ToInt32( ) == -1 )
                                {
                                    selStart = editor.SelectionStart;
                                    selEnd = selStart + editor.SelectionLength;
                                    FormattedTextEditInfo.Range startRange = editor.EditInfo.GetCaratRangeOnLine( selStart );
                                    FormattedTextEditInfo.Range endRange = editor.EditInfo.GetCaratRangeOnLine( selEnd );
                                    caratStartOnLine = selStart - startRange.Start;
                                    caratEndOnLine = endRange.End - selEnd;
                                    msg.Result = new IntPtr( caratStartOnLine + caratEndOnLine );
                                }
                                else
                                {
                                    charPos = GetCaratPosFromWParam( editor, msg.WParam );
                                    lineRange = editor.EditInfo.GetLineRange( charPos );
                                    msg.Result = new IntPtr( lineRange.Length );
                                }
                                break;
                            }
                            case EM_GETLINE:
                            {
                                lineNumber = GetLineNumberFromWParam( editor, msg.WParam );

                                String str = editor.EditInfo.GetTextOnLine( lineNumber );
                                if ( null != str && str.Length != 0 )
                                {
                                    short maxBufLen = Marshal.ReadInt16( msg.LParam );
                                    char[] chars = str.ToCharArray( 0, Math.Min( maxBufLen, str.Length ) );
                                    Marshal.Copy( chars, 0, msg.LParam, chars.Length );
                                    msg.Result = new System.IntPtr( chars.Length );
                                }
                                else
                                {
                                    msg.LParam = System.IntPtr.Zero;
                                    msg.Result = System.IntPtr.Zero;
                                }
                                break;
                            }
                            case EM_LINEFROMCHAR:
                            {
                                charPos = GetCaratPosFromWParam( editor, msg.WParam );
                                lineNumber = editor.EditInfo.GetLineNumber( charPos );
                                msg.Result = new IntPtr( lineNumber );
                                break;
                            }
                        }
                    }

                    #endregion // WndProc

                }   
                #endregion // AccessibleTextSubclasser class
        }
        #endregion //AccessibleTextManager class		

        #region FormattedLinkEditorAccessibleObject

        /// <summary>
        /// The AccessibleObject wrapper for the FormattedLinkEditor.
        /// </summary>
        protected class FormattedLinkEditorAccessibleObject : EditorWithButtonsAccessibleObject
        {
            private EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject		inkButton;
            private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject	editArea;


            /// <summary>
            /// Initializes a new instance of the accessible object.
            /// </summary>
            /// <param name="parent">The parent associated with the accessibility instance.</param>
            /// <param name="editor">The associated editor.</param>
            /// <param name="owner">The owner of the editor.</param>
            /// <param name="ownerContext">The context of the owner.</param>
            public FormattedLinkEditorAccessibleObject(
                AccessibleObject parent,
                FormattedLinkEditor editor,
                EmbeddableEditorOwnerBase owner,
                object ownerContext
                ) : base(parent, editor, owner, ownerContext)
            {

            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return AccessibleRole.Text; }
            }

            /// <summary>
            /// Returns a child object by index.
            /// </summary>
            /// <param name="index">The zero-based index of the child accessible object you want returned.</param>
            /// <returns>An AccessibleObject representing the child at the given index.</returns>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                if (index < this.ButtonLeftCount)
                    return this.GetEditorButtonLeft(index);

                index -= this.ButtonLeftCount;

                if (index < base.GetChildCount())
                    return base.GetChild(index);

                index -= base.GetChildCount();
                if (index == 0)
                    return this.EditArea;

                index -= 1;
                if (index == 0)
                    return this.InkButton;

                index -= 1;
                if (index < this.ButtonRightCount)
                    return this.GetEditorButtonRight(index);

                return null;
            }

            /// <summary>
            /// Gets the number of children belonging to an accessible object.
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                return base.GetChildCount() + 2 + this.ButtonLeftCount + this.ButtonRightCount;
            }

            /// <summary>
            /// Returns the <see cref="UIElement"/> with which this accessible object is associated.
            /// </summary>
            /// <param name="child">The accessible child object</param>
            /// <returns>A UIElement or null</returns>
            protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                if (this.editArea != null && this.editArea == child)
                {
                    UIElement editorElement = this.UIElement;

                    if (editorElement != null)
                        return editorElement.GetDescendant(typeof(FormattedTextUIElement));

                    return null;
                }

                return base.GetChildUIElement(child);
            }

            /// <summary>
            /// Returns the AccessibleObject associated with the currently selected item in an AccessibleObject.
            /// </summary>
            /// <returns>An AccessibleObject or null</returns>
            public override System.Windows.Forms.AccessibleObject GetSelected()
            {
                return this.EditArea.GetSelected();
            }

            /// <summary>
            /// Returns the accessible object associated with the ink button.
            /// </summary>
            private System.Windows.Forms.AccessibleObject InkButton
            {
                get
                {
                    if (this.inkButton == null)
                    {
                        this.inkButton = new EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject(this);
                    }
                    return this.inkButton.AccessibleObject;
                }
            }

            /// <summary>
            /// Returns the accessible object associated with the edit area.
            /// </summary>
            private System.Windows.Forms.AccessibleObject EditArea
            {
                get
                {
                    if (this.editArea == null)
                    {
                        this.editArea = new FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject(this);
                    }
                    return this.editArea.AccessibleObject;
                }
            }

            #region FormattedLinkEditAreaAccessibleObject

            protected class FormattedLinkEditAreaAccessibleObject : EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
            {
                private FormattedLinkEditor.FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject.SelectedTextAccessibleObject	selectedText;

                /// <summary>
                /// Initializes a new instance of the accessible object.
                /// </summary>
                /// <param name="parent">The parent accessibile object.</param>
                public FormattedLinkEditAreaAccessibleObject(EmbeddableEditorAccessibleObject parent)
                    : base(parent)
                {

                }

                #region Properties (Private)

                private FormattedLinkEditor FormattedLinkEditor
                {
                    get
                    {
                        return this.InternalParent.Editor as FormattedLinkEditor;
                    }
                }

                private SelectedTextAccessibleObject SelectedText
                {
                    get
                    {
                        if (this.selectedText == null)
                            this.selectedText = new SelectedTextAccessibleObject(this);

                        return this.selectedText;
                    }
                }

                #endregion //Properties (Private)

                #region Methods (Public)

                #region GetChild

                public override AccessibleObject GetChild(Int32 index)
                {
                    if (this.InternalParent.IsInEditMode)
                    {
                        FormattedLinkEditor editor = this.FormattedLinkEditor;

                        if (editor.EditInfo.SelectionLength > 1 &&
                            index == 0)
                        {
                            return this.SelectedText.AccessibleObject;
                        }
                    }

                    return null;
                }
                #endregion //GetChild

                #region GetChildCount

                public override Int32 GetChildCount()
                {
                    if (!this.InternalParent.IsInEditMode)
                        return 0;

                    FormattedLinkEditor editor =
                        this.InternalParent.Editor as FormattedLinkEditor;

                    if (editor == null)
                        return 0;

                    if (editor.EditInfo.SelectionLength > 1)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                #endregion //GetChildCount

                #endregion //Methods (Public)
    
                #region Properties (Public)

                #region Role

                public override AccessibleRole Role
                {
                    get
                    {
                        return AccessibleRole.Text;
                    }
                }
                #endregion //Role

                #region Value

                public override string Value
                {
                    get { return this.Parent.Value; }
                    set { this.Parent.Value = value; }
                }
                #endregion //Value

                #region State

                // Indicate Invisible if there is no text element or its clip rect
                // is empty (e.g. it is not within the visible scroll area).
                //
                public override AccessibleStates State
                {
                    get
                    {
                        AccessibleStates state = AccessibleStates.None;

                        UIElement uiElement = this.UIElement;
                        if ( null == uiElement || uiElement.ClipRect.Size.IsEmpty )
                            state |= AccessibleStates.Invisible;

                        return state;
                    }
                }

                #endregion //State
    
                #region Name

                public override string Name
                {
                    get
                    {
                        string name = base.Name;

                        if (name == null)
                            name = Infragistics.Shared.SR.GetString("AccessibleNameFormattedLinkEditorTextArea");

                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

                #endregion //Name

                #endregion //Properties (Public)

                #region Methods (Public)

                #region GetSelected

                public override AccessibleObject GetSelected()
                {
                    if (!((FormattedLinkEditor.FormattedLinkEditorAccessibleObject)this.InternalParent).CanContainFocusedItem())
                        return null;

                    FormattedTextEditInfo info = this.FormattedLinkEditor.EditInfo;

                    if (info.SelectionLength > 1)
                    {
                        return this.SelectedText.AccessibleObject;
                    }

                    return null;
                }

                #endregion //GetSelected

                #endregion //Methods (Public)

                #region SelectedTextAccessibleObject

                /// <summary>
                /// Used for Selected Text of a formatted text editor
                /// </summary>
                protected class SelectedTextAccessibleObject : AccessibleObjectWrapper
                {
                    private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject parent;

                    /// <summary>
                    /// Initializes a new instance of the <see cref="FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject.SelectedTextAccessibleObject">SelectedTextAccessibleObject</see>
                    /// </summary>
                    /// <param name="parent">The accessible parent of this object</param>
                    public SelectedTextAccessibleObject(FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject parent)
                    {
                        this.parent = parent;
                    }

                    /// <summary>
                    /// Gets the <see cref="Control"/> that is marshalling the method.
                    /// </summary>
                    /// <returns>A Control or null</returns>
                    protected override System.Windows.Forms.Control GetMarshallingControl()
                    {
                        return this.parent.GetMarshallingControl();
                    }

                    #region Properties

                    #region Role

                    public override AccessibleRole Role
                    {
                        get
                        {
                            return AccessibleRole.Text;
                        }
                    }

                    #endregion //Role

                    #region Parent

                    public override AccessibleObject Parent
                    {
                        get
                        {
                            return this.parent.AccessibleObject;
                        }
                    }
                    #endregion //Parent

                    #region Name

                    public override string Name
                    {
                        get
                        {
                            string name = base.Name;

                            if (name == null)
                                name = Infragistics.Shared.SR.GetString("AccessibleNameFormattedLinkEditorSelectedText");

                            return name;
                        }
                        set
                        {
                            base.Name = value;
                        }
                    }

                    #endregion //Name

                    #region State

                    public override AccessibleStates State
                    {
                        get
                        {
                            return AccessibleStates.Selected | AccessibleStates.Selectable;
                        }
                    }
                    #endregion //State

                    #endregion //Properties

                    #region Methods

                    #region Select

                    public override void Select(AccessibleSelection flags)
                    {
                        if ((flags & AccessibleSelection.RemoveSelection) != 0)
                        {
                            FormattedLinkEditor editor =
                                parent.FormattedLinkEditor;

                            editor.EditInfo.SelectionLength = 0;
                        }
                    }
                    #endregion //Select

                    #region Navigate

                    public override AccessibleObject Navigate(AccessibleNavigation navdir)
                    {
                        return null;
                    }
                    #endregion //Navigate

                    #region Bounds

                    public override System.Drawing.Rectangle Bounds
                    {
                        get
                        {
                            UIElement element = parent.UIElement;

                            if (element == null)
                                return Rectangle.Empty;

                            FormattedTextEditInfo info = parent.FormattedLinkEditor.EditInfo;
                            int selStart = info.SelectionStart;
                            Rectangle bounds = info.GetCaretRect(selStart);

                            for (int i = selStart + 1, lim = info.SelectionStart + info.SelectionLength; i < lim; ++i)
                                bounds = Rectangle.Union(bounds, info.GetCaretRect(i));

                            return element.Control.RectangleToScreen(bounds);
                        }
                    }
                    #endregion //Bounds

                    #endregion //Methods
                }
                #endregion //SelectedTextAccessibleObject
            }
            #endregion //FormattedTextAreaAccessibleObject
        }
        #endregion //FormattedLinkEditorAccessibleObject

    }
}
