/*
 * Shows one desktop alert on screen by hosting this control in a DesktopAlertWindowFormBase that
 * is created on first use of Form. Show displays that form with a starting bounds and opacity,
 * then watches its LocationChanged so the window info's AnimationManager keeps the form's current
 * location. PerformAnimation applies each step's bounds and opacity to the form and rebuilds the
 * element tree, and Close closes and disposes the form. Disposing the control also disposes its
 * window info.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	
    /// <summary>
    /// Control that is used to display the <see cref="UltraDesktopAlert"/> on the screen.
    /// </summary>
    [ToolboxItem( false )]
	public class UltraDesktopAlertWindow : UltraControlBase
	{
        #region Member Variables

        /// <summary>
        /// Never null after construction; DesktopAlert and the location handler read it, and
        /// Dispose disposes it.
        /// </summary>
        private UltraDesktopAlertWindowInfo windowInfo;
        /// <summary>
        /// Created by the Form property and cleared by Close, so a later read of Form builds a new
        /// form.
        /// </summary>
        private DesktopAlertWindowFormBase form;
        /// <summary>
        /// Root element of the control's UI, created on first read of ControlUIElement and reused
        /// after that.
        /// </summary>
        private UltraDesktopAlertWindowUIElement controlElement;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Rejects null at once, because DesktopAlert reads windowInfo without a null check.
        /// </summary>
        internal UltraDesktopAlertWindow( UltraDesktopAlertWindowInfo windowInfo )
        {
            // Validate the input parameter
            if (null == windowInfo)
                throw new ArgumentNullException("windowInfo");

            this.windowInfo = windowInfo;
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region Properties

            #region ControlUIElement

        /// <summary>
        /// Called by the base implementation <see cref="Control.OnPaint"/> to gets the element that will draw and provide hit testing for this control.
        /// </summary>
        /// <remarks>
        /// <p class="body">This is the root of the element tree of user interface elements used to emulate a specific control.</p>
        /// </remarks>
        protected override Infragistics.Win.ControlUIElementBase ControlUIElement
        {
            get 
            {
                if ( null == this.controlElement )
                    this.controlElement = new UltraDesktopAlertWindowUIElement( this );

                return this.controlElement;
            }
        }

        #endregion // ControlUIElement

        #endregion // Properties

        #endregion // Base Class Overrides

        #region Methods

            #region VoidMethods

                #region Close

        /// <summary>
        /// Dispose is skipped while the form already reports Disposing. Clearing the field makes
        /// MoveWindow and the opacity step of PerformAnimation do nothing until Form is read again.
        /// </summary>
        internal void Close()
        {
            if ( null != this.form )
            {
                this.form.Close();

                if ( false == this.form.Disposing )
                    this.form.Dispose();

                this.form = null;
            }
        }

                #endregion // Close

                #region DirtyControlElement

        internal void DirtyControlElement()
        {
            this.DirtyControlElement( true );
        }

        /// <summary>
        /// Marks the child elements dirty and verifies them right away, so they are rebuilt before
        /// any repaint; passing false lets the caller put off the Refresh.
        /// </summary>
        internal void DirtyControlElement( bool refresh )
        {
            UltraDesktopAlertWindowUIElement element = this.UIElement;
            
            if ( element != null )
            {
                element.DirtyChildElements( false );
                element.VerifyChildElements();

                if ( refresh )
                    this.Refresh();
            }
        }

                #endregion // DirtyControlElement

                #region MoveWindow

        /// <summary>
        /// Unlike PerformAnimation, this does not create the form when none exists.
        /// </summary>
        internal void MoveWindow( Point screenPos )
        {
            if ( this.form != null )
                this.form.Location = screenPos;
        }

                #endregion // MoveWindow

                #region PerformAnimation

        /// <summary>
        /// A negative width or height leaves the size alone, and a negative X or Y leaves the
        /// location alone. For example, newBounds of (-1, -1, 200, 100) over an old 200x80 window
        /// gives only BoundsSpecified.Size, so SetBounds changes just the size.
        /// </summary>
        internal void PerformAnimation( float newOpacity, Rectangle newBounds )
        {
            Size newSize = newBounds.Size;
            Point newLocation = newBounds.Location;

            Rectangle oldBounds = this.Bounds;
            // Converted to screen coordinates before it is compared with the requested form
            // bounds.
            oldBounds = this.RectangleToScreen( oldBounds );

            bool sizeIsDifferent = newSize.Width >= 0 &&
                                   newSize.Height >= 0 &&
                                   ( newSize.Width != oldBounds.Width || 
                                     newSize.Height != oldBounds.Height );

            bool locationIsDifferent = newLocation.X >= 0 && 
                                       newLocation.Y >= 0 && 
                                       ( newLocation.X != oldBounds.X || 
                                         newLocation.Y != oldBounds.Y );

            if ( sizeIsDifferent || locationIsDifferent )
            {
                BoundsSpecified bs = BoundsSpecified.None;
                bs |= sizeIsDifferent ? BoundsSpecified.Size : BoundsSpecified.None; 
                bs |= locationIsDifferent ? BoundsSpecified.Location : BoundsSpecified.None;

                // Goes through Form, which creates the form if Close has cleared it, whereas the
                // opacity step below needs an existing form. An opacity of zero or less is never
                // applied.
                this.Form.SetBounds( newLocation.X, newLocation.Y, newSize.Width, newSize.Height, bs );

                // set all the child elements dirty so they are recreated with the new size.
                UltraDesktopAlertWindowUIElement element = this.UIElement;
                element.DirtyChildElements( false );
                element.VerifyChildElements();
                this.Refresh();
            }

            // Opacity is only on the form.
            //
            if ( newOpacity > 0 && this.form != null )
                this.form.Opacity = newOpacity;
        }
			
                #endregion // PerformAnimation

                #region OnFormLocationChanged

        /// <summary>
        /// Skipped during an animation, when the animation itself moves the form; otherwise a move
        /// of the form is copied into the AnimationManager so the next animation starts from there.
        /// </summary>
        private void OnFormLocationChanged( object sender, System.EventArgs e )
        {
            Form form = sender as Form;

        // stay in sync with the location of the form.
            // 
            if (form != null && 
                false == form.IsDisposed && 
                false == form.Disposing && 
                this.windowInfo != null && 
                false == this.windowInfo.Disposed && 
                false == this.windowInfo.IsAnimating && 
                this.windowInfo.AnimationManager.Location != form.Location)
                this.windowInfo.AnimationManager.Location = form.Location;
        }

                #endregion // OnFormLocationChanged

                #region Show

        internal void Show(Rectangle initialBounds, float initialOpacity)
        {
            DesktopAlertWindowFormBase form = this.Form;

            form.ShowWindow( initialBounds, initialOpacity );

            // Attached only after ShowWindow, so the form's first placement does not reach
            // OnFormLocationChanged.
            form.LocationChanged += new System.EventHandler(OnFormLocationChanged);

            // Invalidate followed by Update paints the control at once, not on a later paint
            // message.
            this.Invalidate();
            this.Update();
        }

                #endregion // Show
        
            #endregion // VoidMethods

            #region IsReturnMethods

                #region Dispose

        /// <summary>
        /// Disposes the window.
        /// </summary>
        /// <param name="disposing">True when this method is called directly by the program (the object model), and false when this method is called by the runtime from inside the finalizer.</param>
        protected override void Dispose( bool disposing )
        {
            // The window info is disposed only on an explicit dispose, not from the finalizer.
            if ( disposing && this.windowInfo != null)
                this.windowInfo.Dispose();

            base.Dispose (disposing);
        }

                #endregion // Dispose
			
            #endregion // IsReturnMethods

        #endregion // Methods

        #region Properties

        internal DesktopAlertWindowFormBase Form
        {
            get 
            {
                if ( this.form == null )
                    this.form = new DesktopAlertWindowFormBase( this );

                return this.form; 
            }
        }

        #endregion // Properties

        #region Properties - Internal

        internal UltraDesktopAlert DesktopAlert
        {
            get { return this.windowInfo.DesktopAlert; }
        }

        internal UltraDesktopAlertWindowInfo WindowInfo
        {
            get
            {
                return this.windowInfo;
            }
        }

        internal UltraDesktopAlertWindowUIElement UIElement
        {
            // Returns null if ControlUIElement yields some other element type.
            get { return this.ControlUIElement as UltraDesktopAlertWindowUIElement; }
        }

        #endregion // Properties - Internal
    }
}
