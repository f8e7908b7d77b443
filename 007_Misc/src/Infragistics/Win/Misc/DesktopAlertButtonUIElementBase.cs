using System;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A UI Element class that represents a Button of the <see cref="UltraDesktopAlert"/> control.
    /// </summary>
    public abstract class DesktopAlertButtonUIElementBase : ButtonUIElementBase, IToolTipItem
    {
        /// <summary>
        /// Constructs the new instance of <see cref="DesktopAlertButtonUIElementBase"/> class.
        /// </summary>
        /// <param name="parentElement"></param>
        public DesktopAlertButtonUIElementBase( UIElement parentElement )
            : base( parentElement )
        {
        }

        internal UltraDesktopAlertWindow DesktopAlertControl
        {
            get { return this.Control as UltraDesktopAlertWindow; }
        }

        /// <summary>
        /// Gets the <see cref="UltraDesktopAlert"/> instance.
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get 
            {
                UltraDesktopAlertWindow control = this.DesktopAlertControl;
                return control != null ? control.DesktopAlert : null; 
            }
        }

        /// <summary>
        /// Gets the <see cref="UltraDesktopAlertWindowInfo"/> instance.
        /// </summary>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            get 
            {
                UltraDesktopAlertWindow control = this.DesktopAlertControl;
                return control != null ? control.WindowInfo : null; 
            }
        }

        /// <summary>
        /// Gets the current state of the button (normal vs. pressed) as a combination of flags. Returns read-only.
        /// </summary>
        public virtual ButtonUIState State
        {
            get
            {
                UIElementButtonState buttonState = this.ButtonState;
                ButtonUIState state = ButtonUIState.Normal;

                if ( ( UIElementButtonState.MouseOverButton & buttonState ) == UIElementButtonState.MouseOverButton )
                    state |= ButtonUIState.HotTracked;
                if ( ( UIElementButtonState.MouseDownAndOver & buttonState ) == UIElementButtonState.MouseDownAndOver )
                    state |= ButtonUIState.Pressed;
                return state;
            }
        }

        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraDesktopAlert alert = this.DesktopAlert;
                return alert != null ? alert.ButtonStyleResolved : UIElementButtonStyle.Button3D;
            }
        }

        internal virtual DesktopAlertButtonType DesktopAlertButtonType
        {
            get { return DesktopAlertButtonType.AlertButton; }
        }

        internal virtual string ToolTipText
        {
            get { return String.Empty; }
        }

        internal virtual UltraDesktopAlertButton AlertButton
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the object that returns text for the item's tooltip.
        /// </summary>
        public override IToolTipItem ToolTipItem
        {
            get { return this;}
            set { throw new NotSupportedException(); }
        }

        public override UIRole UIRole
        {
            get 
            {
                UltraDesktopAlert desktopAlert = this.DesktopAlert;
                UltraDesktopAlertRole role = desktopAlert != null ? desktopAlert.ComponentRole as UltraDesktopAlertRole : null;

                UltraDesktopAlertApplicationStylingRole applicationStylingRole = UltraDesktopAlertRole.ToRoleId( this.DesktopAlertButtonType );

                return role == null ? null : role.GetRole( UltraDesktopAlertRoleInfo.ToInteger( applicationStylingRole ) );
            }
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            UltraDesktopAlertWindow desktopAlertControl = this.DesktopAlertControl;
            if ( desktopAlert != null && desktopAlertControl != null )
                desktopAlert.AppearanceManager.ResolveAlertButtonAppearance( this.AlertButton, ref appearance, ref requestedProps, this.State );
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event UIElementEventHandler Click;

        /// <summary>
        /// Called when the element has been clicked with the mouse.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            switch ( this.DesktopAlertButtonType )
            {
                case DesktopAlertButtonType.None:
                case DesktopAlertButtonType.PinButton:
                    break;
                default:
                    if ( this.DesktopAlert != null )
                        this.DesktopAlert.OnButtonClick( this.DesktopAlertButtonType, this.AlertButton, this.WindowInfo, this.Rect );
                    break;
            }

            if ( Click != null && this.DesktopAlertControl != null )
            {
                Click( this.DesktopAlertControl, new UIElementEventArgs( this ) );
            }
        }
        
        #region IToolTipItem Members

        /// <summary>
        /// Called by the tooltip manager before a tooltip will be displayed for this item.
        /// </summary>
        /// <param name="mousePosition">Current mouse position.</param>
        /// <param name="element">The element currently under the mouse.</param>
        /// <param name="previousToolTipElement">The element for which the last tooltip was displayed.</param>
        /// <param name="toolTipInfo">The default initialized ToolTipInfo used for display. Or customized in a previous call.</param>
        /// <returns></returns>
        ToolTipInfo IToolTipItem.GetToolTipInfo( System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
        {
            string tooltipText = this.ToolTipText;

            if ( tooltipText != null && tooltipText.Length > 0 )
            {
                toolTipInfo.ShowWhenOwningFormInactive = DefaultableBoolean.True;

                toolTipInfo.ToolTipText = tooltipText;

                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

                if ( windowInfo != null )
                {
                    UltraDesktopAlertResolvedPropertyCache propCache = windowInfo.DesktopAlertPropertyCache;

                    toolTipInfo.DisplayStyle = propCache.IsOffice2007Style ? ToolTipDisplayStyle.Office2007 : ToolTipDisplayStyle.Default;
                }
            }

            return toolTipInfo;
        }

        #endregion IToolTipItem Members
    }
}
