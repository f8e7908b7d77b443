namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;    
    using System.Security.Permissions;

    using Infragistics.Win;

    #region ApplicationMenuControl

    /// <summary>
    /// Popup container control for the application menu in the Ribbon UI.
    /// </summary>
    [ToolboxItem(false)]
    public class ApplicationMenuControl : PopupControlBase
    {
        #region Private Members

        private ApplicationMenu fileMenu;
        private ApplicationMenuControlUIElement mainElement;


        #endregion

        #region Constructor

        internal ApplicationMenuControl(ApplicationMenuAgent menuAgent) : base(menuAgent) 
        {
            this.fileMenu = menuAgent.ApplicationMenu;
        }

        #endregion

        #region Create 

        internal static ApplicationMenuControl Create(ApplicationMenuAgent menuAgent) 
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                ToolbarsManagerUtilities.VerifyPermission(permission);
                return CreatePopupGalleryControlFull(menuAgent);
            }
            catch (Exception)
            {
                return new ApplicationMenuControl(menuAgent);
            }
        }

        private static ApplicationMenuControl CreatePopupGalleryControlFull(ApplicationMenuAgent menuAgent)
        {
            try
            {
                return new ApplicationMenuControlTrusted(menuAgent);
            }
            catch (Exception)
            {
                return new ApplicationMenuControl(menuAgent);
            }
        }

        #endregion Create

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates and returns an <see cref="ApplicationMenuControl.ApplicationMenuControlAccessibleObject"/> instance used by the application menu.
        /// </summary>
        /// <returns>An <see cref="ApplicationMenuControl.ApplicationMenuControlAccessibleObject"/>.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return this.ToolbarsManager.CreateAccessibilityInstance(this);
        }
        #endregion //CreateAccessibilityInstance

        #region Dispose

        /// <summary>
        /// Release the unmanaged resource in this control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            ApplicationMenuFooterToolbar footerToolbar = this.ApplicationMenu.FooterToolbar;
            UltraToolbarsDockArea dockArea = this.ApplicationMenu.FooterDockArea;
            
            if (footerToolbar != null && dockArea != null)
            {
                // Remove any tools which were added to the application menu control.
                //
                foreach (ToolBase tool in footerToolbar.Tools)
                {
                    ControlContainerTool ctool = tool as ControlContainerTool;
                    if (ctool == null)
                        ctool = tool.UnderlyingTool as ControlContainerTool;

                    if (ctool != null && ctool.Control != null)
                        dockArea.Controls.Remove(ctool.Control);
                }
            }

            this.ApplicationMenu.ResetFooterDockArea();
            base.Dispose(disposing);
        }
        #endregion // Dispose

        #region GetControlUIElement

        /// <summary>
        /// Returns the root element which contains the UIElements of this control.
        /// </summary>
        /// <returns>ControlUIElementBase.</returns>
        protected internal override ControlUIElementBase GetControlUIElement()
        {
            if (this.mainElement == null)
                this.mainElement = new ApplicationMenuControlUIElement(this);

            return this.mainElement;
        }
        #endregion // GetControlUIElement

        #region OnResize

        /// <summary>
        /// Called when the size of the application menu control has been changed.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/></param>
        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );
            ((ApplicationMenuAgent)this.MenuAgent).PositionChildrenInControl(this.Size);
        }
        #endregion OnResize

        #region Internal Methods

        internal ApplicationMenu ApplicationMenu
        {
            get { return this.fileMenu; }
        }
        #endregion

        #region Private Classes

        #region ApplicationMenuControlAccessibleObject
        /// <summary>
        /// Class representing the accessibility object for ApplicationMenuControl.
        /// </summary>
        public class ApplicationMenuControlAccessibleObject : Control.ControlAccessibleObject
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of <see cref="ApplicationMenuControlAccessibleObject"/>.
            /// </summary>
            /// <param name="applicationMenuControl"></param>
            public ApplicationMenuControlAccessibleObject( ApplicationMenuControl applicationMenuControl ) : base( applicationMenuControl ) { }
            #endregion Constructor

            #region Methods

            #region GetChild
            /// <summary>
            /// Returns the child accessible object at the specified index.
            /// </summary>
            /// <param name="index">Index of accessible object to retrieve.</param>
            /// <returns>Returns the child accessible object at the specified index</returns>
            public override AccessibleObject GetChild( int index )
            {
                switch ( index )
                {
                    case 0:
                        return this.ApplicationMenuControl.ApplicationMenu.ToolAreaLeft.AccessibilityObject;
                    case 1:
                        return this.ApplicationMenuControl.ApplicationMenu.ToolAreaRight.AccessibilityObject;
                    case 2:
                        return this.ApplicationMenuControl.ApplicationMenu.FooterToolbar.AccessibilityObject;
                    default:
                        return null;
                }
            }
            #endregion GetChild

            #region GetChildCount
            ///<summary>
            /// Returns the count of the child elements. 
            ///</summary>
            public override int GetChildCount()
            {
                return 3;
            }
            #endregion GetChildCount

            #region Navigate
            ///<summary>
            /// Navigates to another accessible object.
            ///</summary>
            ///<param name="navdir">A AccessibleNavigation value.</param>
            ///<returns>An AccessibleObject item being scanned.</returns>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                switch ( navdir )
                {
                    case AccessibleNavigation.FirstChild:
                        {
                            return this.GetChild( 0 );
                        }
                    case AccessibleNavigation.LastChild:
                        {
                            int i = this.GetChildCount() - 1;
                            return this.GetChild( i );
                        }
                }
                return null;
            }
            #endregion Navigate

            #endregion Methods

            #region Properties

            #region Name
            /// <summary>
            ///  Gets or sets name of the AccessibleObject.
            /// </summary>
            /// <remarks>
            /// Returned string is read - only if the AccessibleObject is obtained by AccessibleObject.GetSystemDropDownList method.
            /// </remarks>
            public override string Name
            {
                get
                {
                    string text = base.Name;
                    if ( text != null && text.Length > 0 )
                        return text;

                    return  Shared.SR.GetString( "AccessibleName_ApplicationMenu" );
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion Name

            #region Parent
            ///<summary>
            ///Gets the parent container of the accessible object.
            ///</summary>
            ///<remarks>
            ///Returns a AccessibleObject with the role System.Windows.Forms.AccessibleRole.MenuPopup that
            ///corresponds to the MDI child window that is associated with this AccessibleObject.
            ///</remarks>
            public override AccessibleObject Parent
            {
                get
                {
                    return this.ApplicationMenuControl.ToolbarsManager.Ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
                }
            }
            #endregion Parent

            #region Role
            ///<summary>
            ///Gets a AccessibleRole from Help in Windows specifying the role of the accessible object.
            ///</summary>
            ///<seealso href="AccessibilityHelpTopics.htm">You can get more information about implementing accessibility in your controls here</seealso>
            ///<value>One of the AccessibleRole values.</value>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.MenuPopup;
                }
            }
            #endregion Role

            #region FormOwner
            /// <summary>
            /// Returns the form containing the ApplicationMenuControl.
            /// </summary>
            public ApplicationMenuControl ApplicationMenuControl
            {
                get
                {
                    return this.Owner as ApplicationMenuControl;
                }
            }
            #endregion FormOwner

            #endregion Properties
        }
        #endregion ApplicationMenuControlAccessibleObject
        #endregion Private Classes
    }
    #endregion // ApplicationMenuControl

    #region ApplicationMenuControlTrusted

    /// <summary>
    /// Trusted implementation of the FileMenuControl.
    /// </summary>
    [ToolboxItem(false)]
    public class ApplicationMenuControlTrusted : ApplicationMenuControl
    {
        #region Constructor

        internal ApplicationMenuControlTrusted(ApplicationMenuAgent menuAgent) : base(menuAgent) { }

        #endregion

        #region ProcessDialogKey

        /// <summary>
        /// Processes dialog characters, such as Escape, Return, Tab, Arrow keys, and Mnemonic characters
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns>A value indicating whether the character was processed by the control.</returns>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys keyPressed = (keyData & ~(Keys.Shift | Keys.Control | Keys.Alt));

            switch (keyPressed)
            {
                case Keys.Escape:
                    {
                        if (this.MenuAgent.IsOpen)
                        {
                            return this.MenuAgent.ToolbarsManager.ProcessEscapeKey(false);
                        }
                        break;
                    }
                case Keys.Enter:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return this.MenuAgent.ToolbarsManager.ProcessNavigationKey(keyPressed, false);
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion //ProcessDialogKey
    }
    #endregion // ApplicationMenuControlTrusted
}
