/*
 * Attaches a NativeWindow to a control's window handle. When the handle does not exist yet, it
 * subscribes to HandleCreated and attaches once the handle is created; when the handle is later
 * destroyed while the control lives, it waits to reattach. The constructor calls Activate.
 * Deactivate stops the waiting but leaves an already assigned handle in place.
 */
using System;
using System.Windows.Forms;



namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// A <see cref="NativeWindow"/> that encapsulates a <see cref="Control"/>
    /// </summary>
    internal abstract class ControlNativeWindow : NativeWindow
    {
        #region Private Members

        private Control control;
        private bool active;
        /// <summary>
        /// True while an AssignHandle is still pending; cleared once the handle is assigned and set
        /// again by OnHandleChange when the control loses its handle.
        /// </summary>
        private bool assignHandleNeeded = true;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ControlNativeWindow"/>.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> the <see cref="NativeWindow"/> represents.</param>
        protected ControlNativeWindow(Control control)
        {
            this.control = control;
            this.Activate();                               
        }
        #endregion

        #region Properties

        #region Public

        public Control Control 
        {
            get { return control; }
        }
        #endregion

        #endregion

        #region Methods

        #region Private

        // also hook into disposed event to ensure the event subscriptions
        // are canceled on dispose
        private void HookControlEvents()
        {
            this.control.HandleCreated += new System.EventHandler(OnControlHandleCreated);
            this.control.Disposed += new System.EventHandler(OnControlDisposed);
        }

        private void UnhookControlEvents()
        {
            // Removing a delegate that is not subscribed does nothing, so unhooking can safely
            // follow any earlier hook or unhook.
            this.control.HandleCreated -= new System.EventHandler(OnControlHandleCreated);
            this.control.Disposed -= new System.EventHandler(OnControlDisposed);
        }

        private void OnControlDisposed(object sender, EventArgs e)
        {
            // Drops the control's event references to this object once the control is gone.
            this.UnhookControlEvents();
        }

        // event handler for control.HandleCreated
        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            // The subscription is one-shot: handlers are removed before the new handle is
            // assigned.
            this.UnhookControlEvents();
            this.assignHandleNeeded = false;
            AssignHandle(control.Handle); 
        }
        #endregion

        #region Public
        public virtual void Activate()
        {
            this.active = true;

            // The handle is either assigned immediately or deferred to HandleCreated.
            if (this.assignHandleNeeded)
            {
                if (control.IsHandleCreated)
                {
                    this.assignHandleNeeded = false;
                    AssignHandle(Control.Handle);
                }
                else
                    this.HookControlEvents();
            }                
        }

        public virtual void Deactivate()
        {
            this.active = false;
            this.UnhookControlEvents();
        }
        #endregion

        #endregion

        #region Overrides
        protected override void OnHandleChange()
        {
            // we need to subsequently rehook up this windowproc listener
            if (!(this.control == null || this.control.IsDisposed))
            {
                if (!this.control.IsHandleCreated)
                {
                    this.assignHandleNeeded = true;
                    
                    if (this.active)
                        this.HookControlEvents();
                }
            }
            base.OnHandleChange();
        }
        #endregion
    }
}
