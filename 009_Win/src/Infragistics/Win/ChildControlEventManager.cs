using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Abstract class for event managers that must be able to track controls in the hierarchy.
    /// </summary>
    internal abstract class ChildControlEventManager : DisposableObject
    {
        private Control rootControl;

        /// <summary>
        /// Called when a control is added to the hierarchy
        /// </summary>
        /// <param name="control"></param>
        protected abstract void HookControl(Control control);
        /// <summary>
        /// Called when a control is removed from the hierarchy
        /// </summary>
        /// <param name="control"></param>
        protected abstract void UnhookControl(Control control);

        /// <summary>
        /// Initializes a new <see cref="ChildControlEventManager"/>.
        /// </summary>
        /// <param name="rootControl"></param>
        internal ChildControlEventManager(Control rootControl)
        {
            if (rootControl == null)
                throw new ArgumentNullException();

            if (rootControl.Disposing || rootControl.IsDisposed)
                throw new InvalidOperationException();

            this.rootControl = rootControl;

            this.HookControlImpl(rootControl);
        }

        /// <summary>
        /// Returns the control whose hierarchy is being managed
        /// </summary>
        protected Control RootControl
        {
            get { return this.rootControl; }
        }

        /// <summary>
        /// Unhooks the events of the managed hierarchy when disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.rootControl != null)
            {
                this.UnhookControlImpl(this.rootControl);
            }
        }

        private void HookControlImpl(Control control)
        {
            if (control != this.rootControl)
                control.ParentChanged += new EventHandler(OnControlParentChanged);

            control.Disposed += new EventHandler(OnControlDisposed);
            control.ControlAdded += new ControlEventHandler(OnControlAdded);
            control.ControlRemoved += new ControlEventHandler(OnControlRemoved);
            
            this.HookControl(control);

            if (control.HasChildren)
            {
                for (int i = 0; i < control.Controls.Count; i++)
                {
                    HookControlImpl(control.Controls[i]);
                }
            }
        }

        private void UnhookControlImpl(Control control)
        {
            if (control != this.rootControl)
                control.ParentChanged -= new EventHandler(OnControlParentChanged);

            control.Disposed -= new EventHandler(OnControlDisposed);
            control.ControlAdded -= new ControlEventHandler(OnControlAdded);
            control.ControlRemoved -= new ControlEventHandler(OnControlRemoved);

            this.UnhookControl(control);

            if (control.HasChildren)
            {
                for (int i = 0; i < control.Controls.Count; i++)
                {
                    UnhookControlImpl(control.Controls[i]);
                }
            }
        }

        private void OnControlDisposed(object sender, EventArgs e)
        {
            this.UnhookControlImpl(sender as Control);
        }

        private void OnControlParentChanged(object sender, EventArgs e)
        {
            this.UnhookControlImpl(sender as Control);
        }

        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            this.HookControlImpl(e.Control);
        }

        private void OnControlRemoved(object sender, ControlEventArgs e)
        {
            this.UnhookControlImpl(e.Control);
        }
    }
}
