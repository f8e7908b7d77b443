namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Security.Permissions;
    using Infragistics.Win;

    /// <summary>
    /// Internal popup window
    /// </summary>
    [ToolboxItem(false)]
    public class PopupMenuControl : PopupControlBase
    {
        #region Private Members


        private PopupMenuControlUIElement mainElement;


        #endregion //Private Members

        #region Constructor
        internal PopupMenuControl( MenuAgentBase menuAgent )
            : base( menuAgent )
        {		
        }

        internal static PopupMenuControl Create( MenuAgentBase menuAgent )
        {
            return Create( menuAgent, null );
        }

        internal static PopupMenuControl Create( MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea )
        {
            try
            {
                UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

                ToolbarsManagerUtilities.VerifyPermission( permission );

                return PopupMenuControl.CreatePopupMenuControlFull( menuAgent );
            }
            catch ( Exception )
            {
                return new PopupMenuControl( menuAgent );
            }
        }

        private static PopupMenuControl CreatePopupMenuControlFull( MenuAgentBase menuAgent )
        {
            try
            {
                return new PopupMenuControlTrusted( menuAgent );
            }
            catch ( Exception )
            {
                return new PopupMenuControl( menuAgent );
            }
        }

        #endregion Constructor

        #region Base Class Overrides

        [UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
        protected override bool ProcessMnemonic( char charCode )
        {
            if ( this.ToolbarsManager != null &&
                !this.ToolbarsManager.Customizing )
                return this.ToolbarsManager.ProcessMnemonic( charCode );

            return base.ProcessMnemonic( charCode );
        }

        protected internal override bool SupportsAnimation
        {
            get { return true; }
        }

        #endregion //Base Class Overrides

        #region Base Class Overrides (Internal)

        /// <summary>
        /// Returns the main UIElement for the control
        /// </summary>
        protected internal override ControlUIElementBase GetControlUIElement()
        {
            if ( this.mainElement == null )
                this.mainElement = new PopupMenuControlUIElement( this );

            return this.mainElement;
        }

        #endregion Base Class Overrides (Internal)
    }

    /// <summary>
    /// Popup window that displays a gallery's dropdown
    /// </summary>
    [ToolboxItem(false)]
    public class PopupGalleryControl : PopupMenuControl
    {
        #region Private Members


        private PopupGalleryControlUIElement mainElement;


        #endregion //Private Members

        #region Constructor
        internal PopupGalleryControl( MenuAgentBase galleryAgent )
            : base( galleryAgent )
        {		
        }

        internal static new PopupGalleryControl Create( MenuAgentBase menuAgent )
        {
            return Create( menuAgent, null );
        }

        internal static new PopupGalleryControl Create( MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea )
        {
            try
            {
                UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

                ToolbarsManagerUtilities.VerifyPermission( permission );

                return PopupGalleryControl.CreatePopupGalleryControlFull( menuAgent );
            }
            catch ( Exception )
            {
                return new PopupGalleryControl( menuAgent );
            }
        }

        private static PopupGalleryControl CreatePopupGalleryControlFull( MenuAgentBase menuAgent )
        {
            try
            {
                return new PopupGalleryControlTrusted( menuAgent );
            }
            catch ( Exception )
            {
                return new PopupGalleryControl( menuAgent );
            }
        }

        #endregion Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returns the main UIElement for the control
        /// </summary>
        protected internal override ControlUIElementBase GetControlUIElement()
        {
            if ( this.mainElement == null )
                this.mainElement = new PopupGalleryControlUIElement( this );

            return this.mainElement;
        }

        #endregion Base Class Overrides
    }

    /// <summary>
    /// Gallery popup window that processes its dialog keys itself
    /// </summary>
    [ToolboxItem(false)]
    public class PopupGalleryControlTrusted : PopupGalleryControl
    {
		#region Constructor
        internal PopupGalleryControlTrusted( MenuAgentBase menuAgent )
            : base( menuAgent )
        {	
        }
        #endregion

        #region Base Class Overrides

        [UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
        protected override bool ProcessDialogKey( Keys keyData )
        {
            // As we are a top level control, we can get the main menu's notification that the user has
            // pressed the active key combination. Because of this, the default behavior tries to reset
            // the menu, but the menu is already in the middle of trying to reset itself and the results end up
            // being unexpected. To fix this, we will process keys on this dropdown control ourselves so that
            // the main menu's ProcessDialogKey does not get called. 
            Keys fixedKeyData = keyData & ~( Keys.Alt | Keys.Control | Keys.Shift );

            switch ( fixedKeyData )
            {
                case Keys.Escape:
                    if ( this.MenuAgent.IsOpen )
                        return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );

                    break;

                case Keys.Enter:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( fixedKeyData, false );
            }

            return base.ProcessDialogKey( keyData );
        }

        #endregion Base Class Overrides
    }
}
