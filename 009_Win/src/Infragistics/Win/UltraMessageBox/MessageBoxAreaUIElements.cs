namespace Infragistics.Win.UltraMessageBox
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Drawing;
    using Infragistics.Win.AppStyling;

	#region MessageBoxAreaUIElementBase Class

    /// <summary>
    /// Base class for the elements that are added 
    /// to the UltraMessageBoxInfo.UIElement
    /// </summary>
    public abstract class MessageBoxAreaUIElementBase : UIElement
    {
        #region Private Variables
        private AccessibleObject accessibleObject;
        private UIRoleCache roleCache;
        #endregion //Private Variables

        #region Base Overrides
        internal abstract string Role { get; }
        #endregion //Base Overrides

        #region CreateAccessibilityInstance
        /// <summary>
        /// Creates the accessible object for the message box area
        /// </summary>
        protected abstract AccessibleObject CreateAccessibilityInstance();
        #endregion //CreateAccessibilityInstance

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
		public MessageBoxAreaUIElementBase(UIElement parent)
			: base(parent)
		{
		}
		#endregion //Constructor

		#region Base class overrides

		#region UIRole

        /// <summary>
        /// Overriden. Returns the UIRole associated with this element.
        /// </summary>
        /// <value>
        /// <para class="body">
        /// The UIRole identified by the Role of this element.
        /// </para>
        /// </value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, this.Role);

				return this.roleCache.Role;
			}
		}

		#endregion //UIRole

        /// <summary>
        /// Gets the MessageBoxInfo from the Control
        /// </summary>
        protected UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                MessageBoxControl control = this.Control as MessageBoxControl;

                if (control != null)
                    return control.MessageBoxInfo;

                return null;
            }
        }

        #region AccessibilityInstance

        /// <summary>
        /// Gets the AccessibilityInstance
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #region IsAccessibleElement

        /// <summary>
        /// Returns true
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion //IsAccessibleElement

        #endregion // Base class overrides

    }
    #endregion //MessageBoxAreaUIElementBase Class
    
    #region ButtonAreaUIElement


    #region ButtonAreaUIElement Class

    /// <summary>
    /// UI Element responsible for drawing any buttons.
    /// </summary>
    public class ButtonAreaUIElement : MessageBoxAreaUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public ButtonAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessible object for the button area.
        /// </summary>
        /// <returns>A new accessible object for the button area.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UIElementAccessibleObject(this, AccessibleRole.Window).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        #region DrawBorders

        /// <summary>
        /// Overridden.Draws the borders for the button area in the UltraMessageBox.
        /// </summary>
        /// <param name="drawParams">A struct containing parameters that may be needed should you choose to override the drawing of the element's borders.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBorders(UIElementBorderStyle.Raised, Border3DSide.Top);
        }
        #endregion //DrawBorders

        #region InitAppearance

        /// <summary>
        /// Overridden. Resolves the appearance for a MessageBoxButtonArea object.
        /// </summary>
        /// <param name="appearance">The appearance structure to initialize.</param>
        /// <param name="requestedProps">The appearance properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveButtonAreaAppearance(ref appearance, ref requestedProps, true);
        }
        #endregion //InitAppearance

        #region Navigate

        /// <summary>
        /// Navigates to another accessible object.
        /// </summary>
        /// <param name="navdir">One of the AccessibleNavigation values.</param>
        /// <param name="includedTypes">An array of types of elements to search for. The method will search for elements of instances of any of these types.</param>
        /// <returns>An AccessibleObject representing one of the accessible objects. Returns null if no accessible object is in the specified direction.</returns>		
        public override AccessibleObject Navigate(AccessibleNavigation navdir, System.Type[] includedTypes)
        {
            // If no children, then do not take a chance with the default
            // behavior which will leave the focus on the button area.
            //
            UIElementsCollection children = this.ChildElements;

            if (children.Count > 0)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.LastChild:
                        return children[children.Count - 1].AccessibilityInstanceResolved;
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.FirstChild:
                        return children[0].AccessibilityInstanceResolved;
                }
            }

            return base.Navigate(navdir, includedTypes);
        }
        #endregion //Navigate

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // Use a local variable instead of the property for better performance.
            //
            UltraMessageBoxInfo mbInfo = this.MessageBoxInfo;
			System.Collections.Generic.IList<MessageBoxButton> buttons = mbInfo.Metrics.Buttons;

            HAlign horAlignment = mbInfo.ButtonAlignmentResolved;
            int activeButtonIndex = (this.Control as MessageBoxControl).ActiveButtonIndex;


            this.ChildElements.Clear();


            System.Drawing.Size rSize = Size.Empty;
            int x = 0, y = 0;
            if (horAlignment == HAlign.Right)
            {
                x = this.rectValue.Right;


                for (int i = buttons.Count - 1; i >= 0; i--)
                {
                    MessageBoxButtonUIElement textElem = new MessageBoxButtonUIElement(this, buttons[i]);
                    rSize = buttons[i].ButtonSize;
                    x -= (rSize.Width + 10);
                    y = this.rectValue.Y + 11;



                    textElem.Rect = new Rectangle(x, y, rSize.Width, rSize.Height);


                    // Check to see if this button will get the focus when default focus
                    // is assigned for it.
                    if (i == activeButtonIndex)
                        textElem.IsDefaultButton = true;

                    // Insert the button in the proper location so that the elements
                    // are in the correct order.
                    //
                    this.ChildElements.Insert(0, textElem);
                }
            }
            else
            {
                int minWidth;

                if (horAlignment == HAlign.Center)
                {
                    minWidth = mbInfo.Metrics.GetMinWidthBasedOnButtons();
                    x = (this.rectValue.Right - minWidth) / 2 + 10;
                }
                else
                {
                    x = this.rectValue.X + 10;
                }

                for (int i = 0; i < buttons.Count; i++)
                {
                    MessageBoxButtonUIElement textElem = new MessageBoxButtonUIElement(this, buttons[i]);
                    rSize = buttons[i].ButtonSize;
                    y = this.rectValue.Y + 11;



                    textElem.Rect = new Rectangle(x, y, rSize.Width, rSize.Height);


                    // Check to see if this button will get the focus when default focus
                    // is assigned for it.
                    if (i == activeButtonIndex)
                        textElem.IsDefaultButton = true;

                    this.ChildElements.Add(textElem);


                    x += (rSize.Width + 8);
                }

            }
        }
		#endregion //PositionChildElements

		#region Role

        internal override string Role { get { return "MessageBoxButtonArea"; } }
		
		#endregion //Role

		#endregion // Base Class Overrides
    }

    #endregion //ButtonAreaUIElement Class

    #endregion //ButtonAreaUIElement
    
    #region HeaderAreaUIElemenentsBase

    #region MessageBoxAreaWithTextUIElementBase Class

    /// <summary>
    /// Provides a base implementation for text areas in the MessageBox
    /// </summary>
    public abstract class MessageBoxAreaWithTextUIElementBase : MessageBoxAreaUIElementBase
    {
        #region Private Variables
        private bool useFormatting;
        #endregion //Private Variables

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public MessageBoxAreaWithTextUIElementBase(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Interface Implementations

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the UIElementAccessibility for this object
        /// </summary>
        /// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            string textValue = this.RawText;

            string textToUse = !string.IsNullOrEmpty(textValue)
                ? textValue
                : null;

            AccessibleRole role = AccessibleRole.StaticText;

            return new UIElementAccessibleObject(this, role, textToUse).AccessibleObject;
        }

        #endregion //CreateAccessibilityInstance

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements of the element
        /// </summary>
        protected override void PositionChildElements()
        {
            this.AddImageAndTextElement();
        }
        #endregion //PositionChildElements

        #endregion // Interface Implementations

        #region Properties

        #region TextElemement

        /// <summary>
        /// Gets the embeddable element that is used to render the message (or null if not found)
        /// </summary>
        private UIElement TextElement
        {
            get
            {
                if (this.UseFormatting == false)
                    return this.GetDescendant(typeof(ImageAndTextUIElementEx));
                else
                    return this.GetDescendant(typeof(ImageAndFormattedTextUIElementEx));
            }
        }
        #endregion //TextElemement

        #region RawText

        /// <summary>
        /// Gets the text displayed in this element
        /// </summary>
        private string RawText
        {
            get
            {
                ImageAndTextUIElementEx textElem;
                ImageAndFormattedTextUIElementEx formattedTextElem;

                textElem = this.TextElement as ImageAndTextUIElementEx;

                if (null != textElem)
                    return textElem.Text;

                formattedTextElem = this.TextElement as ImageAndFormattedTextUIElementEx;

                if (null != formattedTextElem && formattedTextElem.Value != null)
                    return formattedTextElem.Value.RootNode.GetText(true);

                return string.Empty;
            }
        }
        #endregion //RawText
        
        #region AreaType
        internal virtual MessageBoxElement AreaType
        {
            get
            {
                //Should override it to return what type of area this is
                return MessageBoxElement.Base;
            }
        }
        #endregion //AreaType

        #region UseFormatting
        internal bool UseFormatting
        {
            get { return this.useFormatting; }
        }
        #endregion //UseFormatting

        #endregion //Properties

        #region ImageAndTextElement

        #region AddImageAndTextElement

        /// <summary>
        /// Adds a text element to this element that displays the specified text and image (if any) in the specified area
        /// </summary>
        private void AddImageAndTextElement()
        {
            UltraMessageBoxInfo messageBoxInfo = this.MessageBoxInfo;
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
            string text = string.Empty;
            string formattedText = string.Empty;
            Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedText = null;
            MessageBoxAreaInfo areaInfo = null;
            ScaleImage scaleBehavior = ScaleImage.Never;
            bool wrapText = false;
            Size offsetSize = Size.Empty;

            switch (this.AreaType)
            {
                case MessageBoxElement.HeaderArea:
                    text = messageBoxInfo.Header;
                    formattedText = messageBoxInfo.HeaderFormatted;
                    parsedText = messageBoxInfo.HeaderParsed;
                    areaInfo = messageBoxInfo.Metrics.HeaderAreaInfo;
                    scaleBehavior = ScaleImage.Never;
                    wrapText = false;
                    messageBoxInfo.ResolveHeaderAppearance(ref appearance, ref requestedProps, true);
                    offsetSize = new Size(15, 15);
                    break;
                case MessageBoxElement.ContentArea:
                    text = messageBoxInfo.Text;
                    formattedText = messageBoxInfo.TextFormatted;
                    parsedText = messageBoxInfo.TextParsed;
                    areaInfo = messageBoxInfo.Metrics.ContentAreaInfo;
                    scaleBehavior = ScaleImage.Never;
                    wrapText = true;
                    messageBoxInfo.ResolveContentAreaAppearance(ref appearance, ref requestedProps, true);
                    offsetSize = new Size(15, 25);
                    break;
                case MessageBoxElement.ButtonArea:
                    text = messageBoxInfo.Header;
                    formattedText = messageBoxInfo.HeaderFormatted;
                    parsedText = messageBoxInfo.HeaderParsed;
                    areaInfo = messageBoxInfo.Metrics.HeaderAreaInfo;
                    scaleBehavior = ScaleImage.Never;
                    wrapText = false;
                    messageBoxInfo.ResolveButtonAreaAppearance(ref appearance, ref requestedProps, true);
                    offsetSize = new Size(15, 15);
                    break;
                case MessageBoxElement.FooterArea:
                    text = messageBoxInfo.Footer;
                    formattedText = messageBoxInfo.FooterFormatted;
                    parsedText = messageBoxInfo.FooterParsed;
                    areaInfo = messageBoxInfo.Metrics.FooterAreaInfo;
                    scaleBehavior = ScaleImage.OnlyWhenNeeded;
                    wrapText = true;
                    messageBoxInfo.ResolveFooterAppearance(ref appearance, ref requestedProps, true);
                    offsetSize = new Size(15, 15);
                    break;
                case MessageBoxElement.Base:
                default:
                    //Do nothing. we don't want to add any elements for message box area
                    return;
            }

            this.AddImageAndTextElement(text, parsedText, appearance, areaInfo, scaleBehavior, wrapText, offsetSize);
        }
        #endregion //AddImageAndTextElement

        #region AddImageAndTextElement
        /// <summary>
        /// Adds a text element to this element that displays the specified text and image (if any) in the specified area
        /// </summary>
        /// <param name="textValue">The text to display in the area</param>
        /// <param name="parsedValue">The parsed formatted text to display, or null to display plain text</param>
        /// <param name="appData">The appearance data for the text and image</param>
        /// <param name="areaInfo">The area info to examine for mandatory space requirements</param>
        /// <param name="imageScaling">The scaling behavior for the image</param>
        /// <param name="wrapText">Whether to wrap the text inside the area</param>
        /// <param name="elementOffset">The offset of the text element from the edges of the area</param>
        internal void AddImageAndTextElement(string textValue, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedValue,
            AppearanceData appData, MessageBoxAreaInfo areaInfo, ScaleImage imageScaling,
            bool wrapText, Size elementOffset)
        {
            UIElementsCollection children = this.ChildElements;

            // Also clear the children cache when we add/remove/reposition elements.
            //
            this.childElementsCollection = null;

            bool useFormatting = parsedValue != null;

            this.useFormatting = useFormatting;

            Rectangle rect = new Rectangle(new Point(this.rectValue.X + elementOffset.Width,
                this.rectValue.Y + elementOffset.Height),
                new Size(this.rectValue.Width - 2 * elementOffset.Width, areaInfo.minSizeOfArea.Height - 2 * elementOffset.Height));

            //for diplaying formatted text
            HAlign textHAlignment;
            VAlign textVAlignment;
            if (appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
                textHAlignment = appData.TextHAlign;
            else
                textHAlignment = HAlign.Left; //Left is default alignment

            if (appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
                textVAlignment = appData.TextVAlign;
            else
                textVAlignment = VAlign.Middle; //Middle is default alignment


            //for displayng images
            HAlign imageHAlignment;
            VAlign imageVAlignment;

            if (appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
                imageHAlignment = appData.ImageHAlign;
            else
                imageHAlignment = HAlign.Center; //Center is default alignment

            if (appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
                imageVAlignment = appData.ImageVAlign;
            else
                imageVAlignment = VAlign.Top; //Top is default alignment


            if (useFormatting)
            {
                ImageAndFormattedTextUIElementEx retrievedElement = UIElement.ExtractExistingElement(children, typeof(ImageAndFormattedTextUIElementEx), true) as ImageAndFormattedTextUIElementEx;

                if (null == retrievedElement)
                    retrievedElement = new ImageAndFormattedTextUIElementEx(this);

                retrievedElement.Value = parsedValue.Clone();

                retrievedElement.TextHAlign = textHAlignment;
                retrievedElement.TextVAlign = textVAlignment;

                if (appData.Image != null)
                {
                    Image img = appData.GetImage(null);

                    if (null != img)
                    {
                        retrievedElement.ImageHAlign = imageHAlignment;
                        retrievedElement.ImageVAlign = imageVAlignment;
                        retrievedElement.Image = img;
                        retrievedElement.ScaleImage = imageScaling;
                        retrievedElement.ScaledImageSize = new Size(areaInfo.textSize.Height, areaInfo.textSize.Height);
                        retrievedElement.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
                    }
                }
                else
                    retrievedElement.Image = null;

                retrievedElement.WrapText = wrapText;


                // set the rectangle on the textElem
                retrievedElement.Rect = rect;

                // Add the formatted text element to our list of child elements.
                //
                this.ChildElements.Add(retrievedElement);
            }
            else
            {
                // Reuse the existing text element if there is one.
                //
                ImageAndTextUIElementEx retrievedElement = UIElement.ExtractExistingElement(children, typeof(ImageAndTextUIElementEx), true) as ImageAndTextUIElementEx;

                if (null == retrievedElement)
                    retrievedElement = new ImageAndTextUIElementEx(this);

                retrievedElement.Text = textValue;

                retrievedElement.TextHAlign = textHAlignment;
                retrievedElement.TextVAlign = textVAlignment;
                retrievedElement.WrapText = wrapText;
                retrievedElement.MultiLine = true;

                // set the rectangle on the textElem
                retrievedElement.Rect = rect;

                if (appData.Image != null)
                {
                    Image img = appData.GetImage(null);

                    if (null != img)
                    {
                        retrievedElement.ImageHAlign = imageHAlignment;
                        retrievedElement.ImageVAlign = imageVAlignment;
                        retrievedElement.Image = img;
                        retrievedElement.ScaleImage = imageScaling;
                        retrievedElement.ScaledImageSize = areaInfo.imageSize;
                        retrievedElement.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
                    }
                }

                // Add the text element to our list of child elements.
                //
                this.ChildElements.Add(retrievedElement);
            }
        }
        #endregion //AddImageAndTextElement
        #endregion ImageAndTextElement
    }
    #endregion //MessageBoxAreaWithTextUIElementBase Class

    #endregion HeaderAreaUIElemenentsBase

    #region MessageBoxButtonUIElement

    #region MessageBoxButtonUIElement Class

    /// <summary>
    /// UI Element representing a button in the message box
    /// </summary>
    public class MessageBoxButtonUIElement : ButtonUIElement
    {
        #region Memeber Variables

        private AccessibleObject accessibleObject;
        private MessageBoxButton button;
        private UIRoleCache roleCache;
        #endregion //Memeber Variables

        #region Constructor
        internal MessageBoxButtonUIElement(UIElement parent, MessageBoxButton button)
            : base(parent)
        {
            this.button = button;

            this.Text = this.button.Text;
            this.textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

            // Let the button know of its accessible instance.
            this.button.AccessibleObjectInstance = this.AccessibilityInstance;
        }
        #endregion //Constructor

        #region Methods

        #region DrawFocus
        /// <summary>
        /// Draws the focus indicator for this element.
        /// </summary>
        /// <param name="drawParams">A UIElementDrawParams struct that contains information about other state information for the UI element when this method is called during the drawing process.</param>
        /// <seealso cref="DrawsFocusRect"/>
        /// <seealso cref="DrawFocus"/>
        /// <seealso cref="DrawBackColor"/>
        /// <seealso cref="DrawBorders"/>
        /// <seealso cref="DrawForeground"/>
        /// <seealso cref="DrawImageBackground"/>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            Rectangle rectInsideBorders = this.RectInsideButtonBorders;

            rectInsideBorders.Inflate(-1, -1);
            drawParams.DrawFocusRectangle(rectInsideBorders);
        }
        #endregion //DrawFocus

        #region InitAppearance

        /// <summary>
        /// First step in drawing - Must initialize in this function the AppData values that define how the control looks
        /// </summary>
        /// <param name="appearance">AppearanceData values to be set</param>
        /// <param name="requestedProps">The list of data members required for the operation</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveButtonAppearance(ref appearance, ref requestedProps, true, this.ButtonState);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region Navigate

        /// <summary>
        /// Overridden. Navigates to another accessible object.
        /// </summary>
        /// <param name="navdir">One of the AccessibleNavigation values.</param>
        /// <param name="includedTypes">An array of types of elements to search for. The method will search for elements of instances of any of these types.</param>
        /// <returns>An AccessibleObject representing one of the accessible objects. Returns null if no accessible object is in the specified direction.</returns>		
        public override AccessibleObject Navigate(AccessibleNavigation navdir, System.Type[] includedTypes)
        {
            switch (navdir)
            {
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                case AccessibleNavigation.Previous:
                    return base.Navigate(navdir, includedTypes);
            }

            return this.Parent.Navigate(navdir, includedTypes);
        }
        #endregion //Navigate

        #endregion //Methods

        #region Base Class Overrides

        #region DrawsFocusRect
        /// <summary>
        /// Returns a value indicating whether focus should be drawn for the element. Returns true for the default button.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                return this.IsDefaultButton;
            }
        }
        #endregion //DrawsFocusRect

        #region IsButtonStyleMouseActive

        /// <summary>
        /// Overridden. determines if the element supports mouse interaction as a result of it's button style.
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            get
            {
                return true; //There isn't any button style that doesn't support mouse interaction
            }
        }
        #endregion //IsButtonStyleMouseActive

        #region OnClick

        /// <summary>
        /// Notifies the element when it has been clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            if (this.leftButtonDown)
            {
                MessageBoxControl control = this.Control as MessageBoxControl;
                control.PerformButtonClick(this.MessageBoxButtonType);
            }
            base.OnClick();
        }
        #endregion //OnClick

        #region UIRole

        /// <summary>
        /// Overriden. Returns the UIRole for the message box button.
        /// </summary>
        /// <value>The <see cref="UIRole"/> for this element.</value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "MessageBoxButton");

                return this.roleCache.Role;
            }
        }
        #endregion //UIRole

        #endregion //Base Class Overrides

        #region Properties

        #region MessageBoxButtonType
        /// <summary>
        /// Gets the MessageBoxButtonType for the button represented by this element.
        /// </summary>
        public MessageBoxButtonType MessageBoxButtonType
        {
            get
            {
                if (this.button == null)
                    return MessageBoxButtonType.Undefined;
                else
                    return this.button.Type;
            }
        }
        #endregion //MessageBoxButtonType

        #region MessageBoxInfo

        /// <summary>
        /// Gets the MessageBoxInfo from the Control
        /// </summary>
        protected UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                MessageBoxControl control = this.Control as MessageBoxControl;

                if (control != null)
                    return control.MessageBoxInfo;

                return null;
            }
        }
        #endregion //MessageBoxInfo

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates a new accessible object for the button element.
        /// </summary>
        /// <returns>A new Accessible Object for the Button.</returns>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            return new ButtonUIElementBase.ButtonElementAccessibleObject(this, this.button.Text).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        #region AccessibilityInstance

        /// <summary>
        /// Gets the AccessibilityInstance
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #region IsAccessibleElement

        /// <summary>
        /// Returns true
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion //IsAccessibleElement

        #endregion //Properties
    }

    #endregion //MessageBoxButtonUIElement Class

    #endregion //MessageBoxButtonUIElement
    
    #region ContentAreaUIElement

    #region ContentAreaUIElement Class

    /// <summary>
    /// UI Element responsible for drawing the textual content
    /// </summary>
    public class ContentAreaUIElement : MessageBoxAreaWithTextUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public ContentAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Base Overrides

        #region AreaType
        internal override MessageBoxElement AreaType
        {
            get
            {
                return MessageBoxElement.ContentArea;
            }
        }
        #endregion //AreaType

        #region InitAppearance

        /// <summary>
        /// Overridden. Resolves the appearance for the content area.
        /// </summary>
        /// <param name="appearance">The appearance structure to initialize.</param>
        /// <param name="requestedProps">The appearance properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveContentAreaAppearance(ref appearance, ref requestedProps, true);
        }
        #endregion //InitAppearance

        #region Role

        internal override string Role { get { return "MessageBoxContentArea"; } }

        #endregion //Role

        #endregion //Base Overrides
    }
    #endregion //ContentAreaUIElement Class

    #endregion //ContentAreaUIElement
    
    #region FooterAreaUIElement

    #region FooterAreaUIElement Class

    /// <summary>
    /// UI Element responsible for drawing the footer
    /// </summary>
    public class FooterAreaUIElement : MessageBoxAreaWithTextUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public FooterAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Base Overrides

        #region AreaType
        internal override MessageBoxElement AreaType
        {
            get
            {
                return MessageBoxElement.FooterArea;
            }
        }
        #endregion //AreaType


        #region DrawBorders

        /// <summary>
        /// Overridden.Draws the borders for the footer area in the UltraMessageBox.
        /// </summary>
        /// <param name="drawParams">A struct containing parameters that may be needed should you choose to override the drawing of the element's borders.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBorders(UIElementBorderStyle.Raised, Border3DSide.Top);
        }
        #endregion //DrawBorders

        #region InitAppearance

        /// <summary>
        /// Overridden. Resolves the appearance for the footer area.
        /// </summary>
        /// <param name="appearance">The appearance structure to initialize.</param>
        /// <param name="requestedProps">The appearance properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveFooterAppearance(ref appearance, ref requestedProps, true);
        }
        #endregion //InitAppearance

        #region Role

        internal override string Role { get { return "MessageBoxFooter"; } }
        
        #endregion //Role

        #endregion //Base Overrides
    }
    #endregion //FooterAreaUIElement Class

    #endregion //FooterAreaUIElement
    
    #region HeaderAreaUIElement

    #region HeaderAreaUIElement Class

    /// <summary>
    /// UI Element responsible for drawing the header
    /// </summary>
    public class HeaderAreaUIElement : MessageBoxAreaWithTextUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public HeaderAreaUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region AreaType
        internal override MessageBoxElement AreaType
        {
            get
            {
                return MessageBoxElement.HeaderArea;
            }
        }
        #endregion //AreaType

        #region InitAppearance

        /// <summary>
        /// Overridden. Resolves the appearance for the header area.
        /// </summary>
        /// <param name="appearance">The appearance structure to initialize.</param>
        /// <param name="requestedProps">The appearance properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MessageBoxInfo.ResolveHeaderAppearance(ref appearance, ref requestedProps, true);
        }
        #endregion //InitAppearance

        #region Role

        internal override string Role { get { return "MessageBoxHeader"; } }
        
        #endregion //Role
    }
    #endregion //HeaderAreaUIElement Class

    #endregion //HeaderAreaUIElement
}
