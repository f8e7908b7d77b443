namespace Infragistics.Win.UltraMessageBox
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Provides help information to an <see cref="UltraMessageBoxManager"/> instance.
    /// </summary>
    public class HelpInfo : DisposableObject
    {
        private enum HelpInfoType
        {
            Standard,
            Keyword,
            HelpNavigator,
            HelpNavigatorWithParameter
        }

        private string filePath = string.Empty;
        private HelpNavigator helpNavigator = HelpNavigator.TableOfContents;
        private HelpInfoType helpInfoType;
        private string keyword = string.Empty;
        private object param;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpInfo"/> class that provides help information displayed in standard format.
        /// </summary>
        /// <param name="helpfilepath">The help file to display.</param>

        public HelpInfo(string helpfilepath)
        {
            this.filePath = helpfilepath;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpInfo"/> class that provides help information displayed for the given keyword.
        /// </summary>
        /// <param name="helpfilepath">The help file to display.</param>
        /// <param name="keyword">The keyword to display for.</param>

        public HelpInfo(string helpfilepath, string keyword) : this(helpfilepath)
        {
            this.keyword = keyword;
            this.helpInfoType = HelpInfoType.Keyword;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpInfo"/> class that provides help information displayed with the given navigator.
        /// </summary>
        /// <param name="helpfilepath">The help file to display.</param>
        /// <param name="navigator">The <see cref="HelpNavigator"/> to use.</param>

        public HelpInfo(string helpfilepath, HelpNavigator navigator) : this(helpfilepath)
        {
            this.helpNavigator = navigator;
            this.helpInfoType = HelpInfoType.HelpNavigator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpInfo"/> class that provides help information displayed with the given navigator and parameter.
        /// </summary>
        /// <param name="helpfilepath">The help filel to display.</param>
        /// <param name="navigator">The <see cref="HelpNavigator"/> to use.</param>
        /// <param name="param">Additional information </param>

        public HelpInfo(string helpfilepath, HelpNavigator navigator, object param) : this(helpfilepath)
        {
            this.helpNavigator = navigator;
            this.param = param;
            this.helpInfoType = HelpInfoType.HelpNavigatorWithParameter;
        }

        /// <summary>
        /// Disposes of the managed resources associated with the current object.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.param != null)
            {
                this.param = null;
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return "{HelpFilePath=" + this.filePath + ", keyword =" + this.keyword + ", navigator=" + this.helpNavigator.ToString() + "}";
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        public string FilePath
        {
            get { return this.filePath; }
        }

        /// <summary>
        /// Gets the help navigator.
        /// </summary>
        public HelpNavigator HelpNavigator
        {
            get { return this.helpNavigator; }
        }

        /// <summary>
        /// Gets the keyword.
        /// </summary>
        public string Keyword
        {
            get { return this.keyword; }
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        public object Param
        {
            get { return this.param; }
        }

        /// <summary>
        /// Displays the help information.
        /// </summary>
        public void ShowHelp()
        {
            switch (this.helpInfoType)
            {
                case HelpInfoType.Standard:
                    {
                        Help.ShowHelp(null, this.filePath);
                        break;
                    }
                case HelpInfoType.Keyword:
                    {
                        Help.ShowHelp(null, this.filePath, this.keyword);
                        break;
                    }
                case HelpInfoType.HelpNavigator:
                    {
                        Help.ShowHelp(null, this.filePath, this.helpNavigator);
                        break;
                    }
                case HelpInfoType.HelpNavigatorWithParameter:
                    {
                        Help.ShowHelp(null, this.filePath, this.helpNavigator, this.param);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// A UltraControl based control that displays a message box.
    /// </summary>
    [ToolboxItem(false)]
    public class MessageBoxControl : UltraControlBase
    {

        #region Constants

        private const int DEFAULT_ACTIVEBUTTONINDEX = -2;
        internal const string DEFAULT_CAPTION = "";
        internal const MessageBoxButtons DEFAULT_MESSAGEBOXBUTTONS = MessageBoxButtons.OK;
        internal const MessageBoxDefaultButton DEFAULT_MESSAGEBOXDEFAULTBUTTON = MessageBoxDefaultButton.Button1;
        internal const MessageBoxIcon DEFAULT_MESSAGEBOXICON = MessageBoxIcon.None;
        internal const MessageBoxOptions DEFAULT_MESSAGEBOXOPTIONS = (MessageBoxOptions)0;
        #endregion // Constants

        #region Private Vars

        private MessageBoxUIElement controlUIElement;
        private int activeButtonIndex = -2;
        private UltraMessageBoxInfo messageBoxInfo;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private bool allowClose = true;
        #endregion // Private Vars

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxControl"/> class.
        /// </summary>
        public MessageBoxControl()
        {
        }
        #endregion // Constructor

        #region UltraControlBase Implementation

        /// <summary>
        /// Returns the <see cref="UIElement"/> associated with the control.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property returns the top-level <see cref="UIElement"/> that is used to draw the object.</para>
        /// </remarks>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.controlUIElement == null || this.controlUIElement.Disposed)
                {
                    this.controlUIElement = new MessageBoxUIElement(this, this);
                }
                return this.controlUIElement;
            }
        }

        /// <summary>
        /// Returns the <see cref="ComponentRole"/> used by the control.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            if (this.MessageBoxInfo != null && this.MessageBoxInfo.Manager != null)
                return this.MessageBoxInfo.Manager.ComponentRole;

            return new UltraControlRole(this, "UltraMessageBoxManager");
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="MessageBoxControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DrawFilter = null;
                this.CreationFilter = null;
                this.CursorFilter = null;

                this.messageBoxInfo = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Processes a dialog key, starting as appropriate with manager, then container, and then controls.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // select prev button.
                case Keys.Left:
                case Keys.Up:
                case Keys.Tab | Keys.Control:
                    {
                        this.FocusPreviousButton();
                        return false;
                    }

                // select next button.
                case Keys.Tab:
                case Keys.Right:
                case Keys.Down:
                    {
                        this.FocusNextButton();
                        return true;
                    }

                // cancel the dialog
                case Keys.Escape:
                    {
                        if (this.AllowClose)
                            this.PerformButtonClick(MessageBoxButtonType.CANCEL);
                        return true;
                    }
                // click the active button
                case Keys.Return:
                case Keys.Space:
                    {
                        if (this.ClickActiveButton())
                            return true;
                        break;
                    }

                default:
                    break;
            }

            return false;
        }

        /// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>True if the character was processed as a mnemonic by the control; otherwise, false.</returns>
		protected override bool ProcessMnemonic(char charCode)
        {
            if (this.HasButtons)
            {
                char mnemonic = char.ToUpper(charCode);

                IList<MessageBoxButton> buttons = this.MessageBoxInfo.Metrics.Buttons;

                for (int i = 0; i < buttons.Count; i++)
                {
                    MessageBoxButton messageBoxButton = buttons[i];

                    if (messageBoxButton.Mnemonic == mnemonic)
                    {
                        this.PerformButtonClick(messageBoxButton.Type);
                        return true;
                    }
                }
            }

            if (MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True)
                System.Media.SystemSounds.Beep.Play();

            return false;
        }
        #endregion //UltraControlBase Implementation

        #region Properties

        /// <summary>
        /// Returns or sets the message box info to display. Null is returned if no message box,
        /// or information about the message box was specified.
        /// </summary>
        public UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                if (this.messageBoxInfo == null)
                {
                    if (this.DesignMode)
                    {
                        // Display a MessageBox that looks like a standard dialog 
                        // so the developer can see how the UI looks at design time.
                        this.MessageBoxInfo = new UltraMessageBoxInfo(
                            MessageBoxStyle.Default,
                            null, // designers don't have to have an owner
                            string.Empty,
                            "<span style=\"font-weight:bold;\">Name: NetAdvantage for Win-Client</span> <br/>Publisher: Infragistics",
                            "Do you want to run this software?",
                            null,
                            string.Empty,
                            "While files from the Internet can be useful, this file type can potentially harm your computer. Only run software from publishers you trust. <a href=\"http://www.infragistics.example\">Infragistics Website</a>",
                            string.Empty,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1,
                            DefaultableBoolean.False,
                            null);
                    }
                    else
                    {
                        this.MessageBoxInfo = new UltraMessageBoxInfo();
                    }
                }

                return this.messageBoxInfo;
            }
            set
            {
                if (this.messageBoxInfo != value)
                {
                    if (this.messageBoxInfo != null)
                    {
                        this.messageBoxInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    }

                    this.messageBoxInfo = value;
                    if (this.messageBoxInfo != null)
                    {
                        this.messageBoxInfo.MessageBoxControl = this;
                        this.messageBoxInfo.Metrics.GenerateMetricsData();
                        this.messageBoxInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the size recommended for displaying this instance.
        /// </summary>
        public Size PreferredControlSize
        {
            get
            {
                return this.MessageBoxInfo.Metrics.MessageBoxControl_Size;
            }
        }

        private bool HasButtons
        {
            get
            {
                if (this.messageBoxInfo != null && this.messageBoxInfo.Metrics != null)
                    return this.messageBoxInfo.Metrics.HasButtons;

                return false;
            }
        }

        private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                {
                    this.subObjectPropChangeHandler = OnSubObjectPropChange;
                }
                return this.subObjectPropChangeHandler;
            }
        }
        #endregion // Properties

        #region Internal Properties

        internal int ActiveButtonIndex
        {
            set { this.activeButtonIndex = value; }
            get
            {
                if (this.activeButtonIndex == DEFAULT_ACTIVEBUTTONINDEX)
                {
                    this.activeButtonIndex = (int)(this.messageBoxInfo.DefaultButton) >> 8;

                    if (this.activeButtonIndex >= this.messageBoxInfo.Metrics.Buttons.Count)
                    {
                        this.activeButtonIndex = 0;
                    }
                }
                return this.activeButtonIndex;
            }
        }

        /// <summary>
        /// Controls whether the form containing the <see cref="MessageBoxControl"/> can be closed.
        /// </summary>
        internal bool AllowClose
        {
            get { return this.allowClose; }
            set
            {
                if (this.allowClose != value)
                {
                    this.allowClose = value;

                    // update the state of the close button
                    Form form = this.FindForm();
                    if (form != null)
                    {
                        Utilities.EnableFormCloseButton(form, this.allowClose);
                    }
                }
            }
        }

        #endregion // Internal Properties

        #region Private Methods

        private bool ClickActiveButton()
        {
            // fail if we don't have buttons
            if (!this.HasButtons)
                return false;

            // fail if the active button is out of range
            if (this.ActiveButtonIndex < 0 ||
                this.ActiveButtonIndex >= messageBoxInfo.Metrics.Buttons.Count)
                return false;

            // click the active button
            this.PerformButtonClick(this.messageBoxInfo.Metrics.Buttons[this.activeButtonIndex].Type);

            return true;
        }

        private void FocusNextButton()
        {
            if (!this.HasButtons)
                return;

            this.ActiveButtonIndex++;

            if (this.ActiveButtonIndex >= this.messageBoxInfo.Metrics.Buttons.Count)
            {
                this.ActiveButtonIndex = 0;
            }

            // although we have no visual change to make we need to update the 
            // UIElement's internal dirty state so it will update the checkstate
            // of the buttons
            this.ControlUIElement.DirtyChildElements(true);
        }

        private void FocusPreviousButton()
        {
            if (!this.HasButtons)
                return;

            this.ActiveButtonIndex--;

            if (this.ActiveButtonIndex < 0)
            {
                this.ActiveButtonIndex = this.messageBoxInfo.Metrics.Buttons.Count - 1;
            }

            // although we have no visual change to make we need to update the 
            // UIElement's internal dirty state so it will update the checkstate
            // of the buttons
            this.ControlUIElement.DirtyChildElements(true);
        }

        internal void PerformButtonClick(MessageBoxButtonType buttonType)
        {
            Form parent = Utilities.FindForm(this);

            // if the messagebox control isn't hosted in the normal message box dialog,
            // just select/deselect the button clicked
            if (parent == null || !(parent is MessageBoxDialog))
            {
                List<MessageBoxButton> buttonList = this.MessageBoxInfo.Metrics.Buttons;

                for (int i = 0; i < buttonList.Count; i++)
                {
                    if (buttonList[i].Type == buttonType)
                    {
                        this.activeButtonIndex = i;
                        // we have no visual change to make we need to update the 
                        // UIElement's internal dirty state so it will update the checkstate
                        // of the buttons
                        this.ControlUIElement.DirtyChildElements();
                        break;
                    }
                }

                return;
            }

            if (buttonType == MessageBoxButtonType.HELP)
            {
                UltraMessageBoxInfo mbi = this.MessageBoxInfo;

                if (mbi != null)
                {
                    // notify the manager that the Help button is clicked.
                    if (mbi.Manager != null)
                        mbi.Manager.OnHelpButtonClicked();

                    // and display the specified help information.
                    if (mbi.HelpInfo != null)
                        mbi.HelpInfo.ShowHelp();
                }
            }
            else
            {
                // close the form and return the user's selection
                parent.DialogResult = MessageBoxButton.DialogResultFromButtonType(buttonType);
                parent.Close();
            }
        }
        #endregion // Private Methods

        #region Event Handlers

        /// <summary>
        /// Called when a sub-object has been modified.
        /// </summary>
        protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.PropId is MessageBoxPropertyIds)
            {
                MessageBoxPropertyIds id = (MessageBoxPropertyIds)propChangeInfo.PropId;

                switch (id)
                {
                    case MessageBoxPropertyIds.Owner:
                        {
                            break;
                        }
                    case MessageBoxPropertyIds.Caption:
                    case MessageBoxPropertyIds.EnableSounds:
                        {
                            break;
                        }
                    default:
                        {
                            // things like Text, Type, Icon, Footer, etc. all will change the Metrics data
                            this.MessageBoxInfo.Metrics.GenerateMetricsData();
                            this.ControlUIElement.DirtyChildElements();
                            break;
                        }
                }
            }
        }
        #endregion // Event Handlers

        #region Accessibility

        /// <summary>
		/// Returns an instance of the AccessibleObject for the control.
		/// </summary>
		/// <returns>Instance of AccessibleObject for the control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new MessageBoxControlAccessibleObject(this);
        }

        /// <summary>
		/// Represents the accessible object for the MessageBoxControl control.
		/// </summary>
		protected class MessageBoxControlAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            private MessageBoxControl messageBoxControl;

            /// <summary>
            /// Initializes a new instance of the MessageBoxControlAccessibleObject class.
            /// </summary>
            /// <param name="messageBoxControl">The associated control.</param>
            public MessageBoxControlAccessibleObject(MessageBoxControl messageBoxControl)
                : base(messageBoxControl)
            {
                this.messageBoxControl = messageBoxControl;
            }

            /// <summary>
            /// Gets the default action for the control.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    int index = this.messageBoxControl.ActiveButtonIndex;
                    return this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[index].Text;
                }
            }

            /// <summary>
            /// Performs the default action associated with the control.
            /// </summary>
            public override void DoDefaultAction()
            {
                MessageBoxButtonType type = this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex].Type;
                this.messageBoxControl.PerformButtonClick(type);
            }

            /// <summary>
            /// Retrieves the accessible child object at the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the accessible child.</param>
            public override AccessibleObject GetChild(int index)
            {
                MessageBoxUIElement controlUIElement = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;

                System.Collections.Generic.List<Infragistics.Win.UIElement> list = controlUIElement != null ? controlUIElement.AccessibleElements : null;

                if (list != null && index >= 0 && index < list.Count)
                {
                    return list[index].AccessibilityInstance;
                }

                return null;
            }

            /// <summary>
            /// Retrieves the number of children belonging to an accessible object.
            /// </summary>
            public override int GetChildCount()
            {
                MessageBoxUIElement controlUIElement = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;

                System.Collections.Generic.List<Infragistics.Win.UIElement> list = controlUIElement != null ? controlUIElement.AccessibleElements : null;

                if (list != null)
                {
                    return list.Count;
                }

                return 0;
            }

            /// <summary>
            /// Retrieves the object that has the keyboard focus, if the object or one of its child objects has the focus.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                return this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex].AccessibleObjectInstance;
            }

            /// <summary>
            /// Retrieves the currently selected child.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }

            /// <summary>
            /// Retrieves the child object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            public override AccessibleObject HitTest(int x, int y)
            {
                Rectangle bounds = this.messageBoxControl.Bounds;
                Rectangle rectangle = this.messageBoxControl.RectangleToScreen(bounds);

                if (rectangle.Contains(x, y))
                {
                    return this.messageBoxControl.AccessibilityObject;
                }
                else
                {
                    UIElement mainElement = this.messageBoxControl.ControlUIElement;

                    if (mainElement != null)
                    {
                        return mainElement.HitTest(x, y);
                    }
                }

                return null;
            }

            /// <summary>
            /// Gets the name of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    if (this.messageBoxControl.AccessibleName != null)
                        return this.messageBoxControl.AccessibleName;

                    return this.messageBoxControl.MessageBoxInfo.Text;
                }
            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    if (this.messageBoxControl.AccessibleRole != AccessibleRole.Default)
                        return base.Role;

                    return AccessibleRole.Client;
                }
            }
        }
        #endregion
    }
}
