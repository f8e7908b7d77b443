/*
 * Draws a desktop alert window and lays out its children. The border style, appearance and styling
 * role come from the owning alert's property cache, appearance manager and component role. While
 * the window's animation manager is animating, the normal children are replaced by one image
 * element shifted by the current animation offset. Otherwise the children are rebuilt in one of
 * two layouts, reusing earlier element instances. A left-button press records a drag point that
 * later mouse moves use to relocate the window, so the two mouse handlers share the
 * lastLeftButtonDown field.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The UIElement associated with an <see cref="UltraDesktopAlertWindow"/>.
    /// </summary>
    public class UltraDesktopAlertWindowUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Owning window, set once by the constructor; most members dereference it without a null
        /// check.
        /// </summary>
        UltraDesktopAlertWindow desktopAlertWindow = null;

        /// <summary>
        /// Press point in element coordinates, or null when no drag is in progress; OnMouseDown
        /// sets or clears it and OnMouseMove reads it as the cursor's offset from the window
        /// origin.
        /// </summary>
        Point? lastLeftButtonDown;

        /// <summary>
        /// WindowInfo must already be non-null here, because its DesktopAlert is handed to the base
        /// as the owning component.
        /// </summary>
        internal UltraDesktopAlertWindowUIElement( UltraDesktopAlertWindow desktopAlertWindow )
            : base( desktopAlertWindow, desktopAlertWindow.WindowInfo.DesktopAlert )
        {
            this.desktopAlertWindow = desktopAlertWindow;
        }

        /// <summary>
        /// Indicates how the border of the control should be rendered.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow.WindowInfo;
                UltraDesktopAlertResolvedPropertyCache cache = windowInfo != null ? windowInfo.DesktopAlertPropertyCache : null;
                // A missing window info or property cache falls back to the Office 2007 style, and
                // therefore to a solid border.
                bool isOffice2007Style = cache != null ? cache.IsOffice2007Style : true;

                return isOffice2007Style ? UIElementBorderStyle.Solid : UIElementBorderStyle.Rounded4;
            }
        }

        /// <summary>
        /// Overridden. Returns true since we need to clip our child elements when we do some of our animations.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Provides application level styling information for the element.  See <see cref="UIRole"/> for details on styling a UIElement.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraDesktopAlert component = this.desktopAlertWindow.DesktopAlert;
                Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole role =
                    component != null ? ( component.ComponentRole as Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole ) : null;

                // Null is returned when there is no component or its role is not an
                // UltraDesktopAlertRole, so no application style role applies.
                return role != null ? role.GetRole( UltraDesktopAlertRoleInfo.ToInteger( UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea ) ) : null;
            }
        }

        /// <summary>
        /// Initializes the specified appearance data and particular appearance properties for an element's border.
        /// </summary>
        /// <param name="appearance">The AppearanceData instance to initialize.</param>
        /// <param name="requestedProps">Specific AppearanceData properties being requested.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;
            // Without a DesktopAlert nothing is resolved and the appearance and requested flags
            // are left untouched.
            if ( desktopAlert != null )
                desktopAlert.AppearanceManager.ResolveWindowAppearance( DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ControlBorders, ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Responsible for positioning all the children elements.
        /// </summary>
        protected override void PositionChildElements( )
        {
            UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow != null ? this.desktopAlertWindow.WindowInfo : null;
            // Without window info no layout happens and the existing children stay as they were.
            if ( windowInfo != null )
            {
                // The previous children are kept here so the layout code can pull matching
                // instances out of them instead of creating new ones.
                UIElementsCollection oldElements = this.ChildElements;

                DesktopAlertWindowAnimationManager animManager = windowInfo.AnimationManager;

                // If we're animating a fade in or fade out, do the animation here.
                //
                if ( animManager.IsAnimating )
                {
                    WindowImageUIElement windowImageUIElement = null;

                    windowImageUIElement = UIElement.ExtractExistingElement( oldElements, typeof( WindowImageUIElement ), false ) as WindowImageUIElement;

                    // A new image element is created only when none can be reused; if the
                    // animation manager is already disposed, the method returns without adding any
                    // child.
                    if ( windowImageUIElement == null )
                    {
                        // Check if the animation manager has been disposed.
                        if ( animManager.IsDisposed ) 
                            return;

                        windowImageUIElement = new WindowImageUIElement( this, animManager.WindowImage, windowInfo.WindowSize );
                    }

                    Rectangle imageRect = Rectangle.Empty;

                    // Use entire window size for the image rect
                    //
                    imageRect = new Rectangle( Point.Empty, windowInfo.WindowSize );

                    // Apply the current animation offset.
                    imageRect.Offset( animManager.WindowOriginOffset );

                    windowImageUIElement.Rect = imageRect;

                    this.ChildElements.Add( windowImageUIElement );
                }
                else
                {
                    // Drops the current child collection so the chosen layout fills a fresh one,
                    // while oldElements still holds the previous instances for reuse.
                    this.childElementsCollection = null;

                    bool isOffice2007Style = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style;
                    if ( isOffice2007Style )
                        this.PositionChildElementsOffice2007( windowInfo, oldElements );
                    else
                        this.PositionChildElementsWindowsLiveMessenger( windowInfo, oldElements );
                }
            }
        }

        /// <summary>
        /// Places a grip strip of fixed height at the top of the area inside the borders and gives
        /// all the remaining height to the client area.
        /// </summary>
        private void PositionChildElementsOffice2007( UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements )
        {
            // "Office 2007 Style Windows"
            //
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Rectangle childRect = rectInsideBorders;
            Office2007Metrics office2007Metrics = windowInfo.Metrics as Office2007Metrics;

            // Grip Area
            //
            GripAreaUIElement gripUIElement = null;
            gripUIElement = UIElement.ExtractExistingElement( oldElements, typeof( GripAreaUIElement ), true ) as GripAreaUIElement;

            if ( gripUIElement == null )
                gripUIElement = new GripAreaUIElement( this );

            Rectangle gripRect = rectInsideBorders;
            // For example, with a 298x98 inner rect at (1, 1) and a grip height of 8, the grip
            // gets (1, 1, 298, 8) and the client area (1, 9, 298, 90).
            gripRect.Height = Office2007Metrics.GripAreaHeight;

            gripUIElement.Rect = gripRect;

            this.ChildElements.Add( gripUIElement );

            // Reduce the remaining rect by the remaining area
            childRect.Y += gripRect.Height;
            childRect.Height -= gripRect.Height;

            // Window Client Area
            //
            WindowClientAreaUIElement windowClientAreaUIElement = null;

            windowClientAreaUIElement = UIElement.ExtractExistingElement( oldElements, typeof( WindowClientAreaUIElement ), true ) as WindowClientAreaUIElement;

            if ( windowClientAreaUIElement == null )
                windowClientAreaUIElement = new WindowClientAreaUIElement( this );

            Rectangle windowClientAreaRect = childRect;

            windowClientAreaUIElement.Rect = windowClientAreaRect;

            this.ChildElements.Add( windowClientAreaUIElement );
        }

        /// <summary>
        /// Places the caption at the top-left of the area inside the borders, sized entirely from
        /// the metrics, and puts the client area below it at the full inner width.
        /// </summary>
        private void PositionChildElementsWindowsLiveMessenger( UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements )
        {
            // "Windows Live Messenger Style Windows"
            //
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Rectangle childRect = rectInsideBorders;
            WindowsLiveMessengerMetrics wlmMetrics = windowInfo.Metrics as WindowsLiveMessengerMetrics;

            // Caption Area
            //
            CaptionAreaUIElement captionAreaUIElement = null;
            captionAreaUIElement = UIElement.ExtractExistingElement( oldElements, typeof( CaptionAreaUIElement ), true ) as CaptionAreaUIElement;

            if ( captionAreaUIElement == null )
                captionAreaUIElement = new CaptionAreaUIElement( this );

            Rectangle captionAreaRect = rectInsideBorders;
            // The metrics come from an as-cast, so this layout relies on the window's Metrics
            // being WindowsLiveMessengerMetrics whenever the non-Office 2007 style is active.
            captionAreaRect.Size = wlmMetrics.CaptionAreaSize;

            captionAreaUIElement.Rect = captionAreaRect;

            this.ChildElements.Add( captionAreaUIElement );

            // Reduce the remaining rect by the remaining area
            childRect.Y += captionAreaRect.Height;
            childRect.Height -= captionAreaRect.Height;

            // Window Client Area
            //
            WindowClientAreaUIElement windowClientAreaUIElement = null;

            windowClientAreaUIElement = UIElement.ExtractExistingElement( oldElements, typeof( WindowClientAreaUIElement ), true ) as WindowClientAreaUIElement;

            if ( windowClientAreaUIElement == null )
                windowClientAreaUIElement = new WindowClientAreaUIElement( this );

            Rectangle windowClientAreaRect = childRect;

            windowClientAreaUIElement.Rect = windowClientAreaRect;

            this.ChildElements.Add( windowClientAreaUIElement );
        }

        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // Initialize our tracking
            this.lastLeftButtonDown = null;
            // A drag starts only for the left button and only when the alert resolves AllowMove to
            // true; any other press leaves the tracking cleared.
            if ( e.Button == MouseButtons.Left )
            {
                UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;
                if ( desktopAlert != null && desktopAlert.AllowMoveResolved )
                {
                    // Capturing the mouse keeps move messages coming to this element even when the
                    // cursor leaves the window during a fast drag.
                    captureMouseForElement = this;
                    this.lastLeftButtonDown = new Point( e.X, e.Y );
                }
            }

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            // The window moves only while a drag point exists, moving is still allowed and this
            // element still holds the mouse capture.
            if ( this.lastLeftButtonDown != null )
            {
                UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow != null ? this.desktopAlertWindow.WindowInfo : null;
                if ( windowInfo != null )
                {
                    UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;
                    if ( desktopAlert != null && desktopAlert.AllowMoveResolved )
                    {
                        if ( this.ElementWithMouseCapture == this )
                        {
                            Point newLocation = Control.MousePosition;
                            // Control.MousePosition is in screen coordinates, so subtracting the
                            // press point gives the new window origin; for example, a press at
                            // (20, 10) and a cursor at (500, 300) move the window to (480, 290).
                            newLocation.Offset( this.lastLeftButtonDown.Value.X * -1, this.lastLeftButtonDown.Value.Y * -1 );

                            windowInfo.Move( newLocation );
                        }
                    }
                }
            }

            base.OnMouseMove( e );
        }

        internal LinkUIElement GetLinkElement( DesktopAlertLinkType linkType )
        {
            // Searches all descendants for a LinkUIElement whose context matches linkType and
            // returns null when none is found.
            return this.GetDescendant( typeof( LinkUIElement ), linkType ) as LinkUIElement;
        }
    }
}
