/*
 * Keeps a Win32 caret in step with one Windows Forms control. Activate hooks the control's
 * dispose, focus and handle events, and the caret is created through native calls only while the
 * control has a handle and focus. Setting CaretRect moves or resizes the caret; losing focus or
 * the handle drops it; Deactivate unhooks the control and destroys the caret. The fields control,
 * isCaretCreated and caretPos are the state shared by all these paths. EditorCaretManager calls
 * Activate when its editor enters edit mode and Deactivate when it exits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win
{
    internal class CaretManager : DisposableObject
    {
        private Control control = null;
        private bool isCaretCreated = false;
        private bool showCursor = false;
        /// <summary>
        /// InvalidRect has negative width and height, so CreateCaret never makes a native caret
        /// from it; a real rectangle must be assigned first.
        /// </summary>
        private Rectangle caretPos = InvalidRect;

        internal CaretManager()
        {
        }

        internal Rectangle CaretRect
        {
            get { return caretPos; }
            set
            {
                // Before Activate, or after hooking was refused, the assigned rectangle is dropped
                // rather than stored.
                if (control == null)
                {
                    return;
                }

                CreateCaret(value);
            }
        }

        internal Control CurrentControl
        {
            get { return control; }
        }

        internal void Activate(Control control)
        {
            VerifyNotDisposed();
            // Unhooks any previous control and resets caretPos, so one manager never tracks two
            // controls at once.
            Deactivate();
            HookControl(control);
            // caretPos was just reset to InvalidRect, so no native caret appears until CaretRect
            // is assigned.
            CreateCaret(caretPos);
        }

        internal void Deactivate()
        {
            UnhookControl();
            DestroyCaret();
            caretPos = InvalidRect;
        }

        protected override void OnDispose()
        {
            Deactivate();
        }

        internal bool ShowCursor
        {
            get { return showCursor; }
            set
            {
                if (showCursor == value)
                {
                    return;
                }
                showCursor = value;
                if (isCaretCreated)
                {
                    // Rebuilding the caret lets CreateCaret reapply the hide or show calls for the
                    // new value.
                    DestroyCaret();
                    CreateCaret(caretPos);
                }
            }
        }

        private void CreateCaret(Rectangle rect)
        {
            if (control == null)
            {
                return;
            }
            if (isCaretCreated && rect == caretPos)
            {
                return;
            }

            Rectangle oldRect = caretPos;
            // The position is stored before the handle and focus check, so the GotFocus and
            // HandleCreated handlers can later create the caret at it.
            caretPos = rect;

            if (!(control.IsHandleCreated && control.Focused))
            {
                return;
            }

            try
            {
                try
                {
                    // A native caret is created only when the size changes or none exists. For
                    // example, moving from (10,5,1,14) to (30,5,1,14) keeps the size, so the caret
                    // is only hidden, repositioned and shown again.
                    if (oldRect.Size != rect.Size || !isCaretCreated)
                    {
                        if (isCaretCreated)
                        {
                            DestroyCaret();
                        }
                        if (rect.Width <= 0 || rect.Height <= 0)
                        {
                            return;
                        }
                        NativeWindowMethods.CreateCaretApi(control.Handle, rect.Width, rect.Height);
                        if (!ShowCursor)
                        {
                            NativeWindowMethods.HideCaretApi(control.Handle);
                        }
                    }
                    else if (ShowCursor)
                    {
                        // Win32 caret hiding is cumulative, so this hide is balanced by the show
                        // at the end.
                        NativeWindowMethods.HideCaretApi(control.Handle);
                    }

                    NativeWindowMethods.SetCaretPosApi(rect.X, rect.Y);
                    if (ShowCursor)
                    {
                        NativeWindowMethods.ShowCaretApi(control.Handle);
                    }
                }
                catch (System.Security.SecurityException)
                {
                }
            }
            finally
            {
                // Runs on every path past the focus check, including the early return for a
                // non-positive width or height.
                isCaretCreated = true;
            }
        }

        private void DestroyCaret()
        {
            if (isCaretCreated)
            {
                try
                {
                    try
                    {
                        NativeWindowMethods.HideCaretApi(control.Handle);
                        NativeWindowMethods.DestroyCaretApi();
                    }
                    catch (System.Security.SecurityException)
                    {
                    }
                }
                finally
                {
                    isCaretCreated = false;
                }
            }
        }

        private void HookControl(Control control)
        {
            this.control = control;
            if (this.control == null)
            {
                return;
            }
            // A control that is disposing or already disposed is not hooked; control stays null,
            // so later CaretRect assignments are ignored.
            if (this.control.IsDisposed || this.control.Disposing)
            {
                this.control = null;
                return;
            }

            control.Disposed += new EventHandler(OnControlDisposed);
            control.GotFocus += new EventHandler(OnControlGotFocus);
            control.LostFocus += new EventHandler(OnControlLostFocus);
            control.HandleCreated += new EventHandler(OnControlHandleCreated);
            control.HandleDestroyed += new EventHandler(OnControlHandleDestroyed);
        }

        private void UnhookControl()
        {
            if (control == null)
            {
                return;
            }

            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            control.Disposed -= new EventHandler(OnControlDisposed);
            control.GotFocus -= new EventHandler(OnControlGotFocus);
            control.LostFocus -= new EventHandler(OnControlLostFocus);
            control.HandleCreated -= new EventHandler(OnControlHandleCreated);
            control.HandleDestroyed -= new EventHandler(OnControlHandleDestroyed);
        }

        private void OnControlDisposed(object sender, EventArgs e)
        {
            Deactivate();
        }

        private void OnControlGotFocus(object sender, EventArgs e)
        {
            CreateCaret(caretPos);
        }

        private void OnControlLostFocus(object sender, EventArgs e)
        {
            DestroyCaret();
        }

        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            CreateCaret(caretPos);
        }

        private void OnControlHandleDestroyed(object sender, EventArgs e)
        {
            // With its window gone, the native caret no longer exists, so only the flag is
            // cleared; HandleCreated then rebuilds the caret at caretPos.
            isCaretCreated = false;
        }

        private static readonly Rectangle InvalidRect = new Rectangle(-1, -1, -1, -1);
    }

    /// <summary>
    /// Ties the caret's lifetime to the editor's edit mode instead of to explicit Activate calls.
    /// </summary>
    internal class EditorCaretManager : CaretManager
    {
        private EmbeddableEditorBase editor;

        internal EditorCaretManager(EmbeddableEditorBase editor)
        {
            this.editor = editor;
            editor.AfterEnterEditMode += new EventHandler(this.OnAfterEditorEnterEditMode);
            editor.AfterExitEditMode += new EventHandler(this.OnAfterEditorExitEditMode);
        }

        protected override void OnDispose()
        {
            // Unsubscribing before base disposal stops edit-mode events from reaching a disposed
            // manager.
            editor.AfterEnterEditMode -= new EventHandler(this.OnAfterEditorEnterEditMode);
            editor.AfterExitEditMode -= new EventHandler(this.OnAfterEditorExitEditMode);
            base.OnDispose();
        }

        private void OnAfterEditorEnterEditMode(object sender, EventArgs e)
        {
            // The caret follows whichever control hosts the element being edited.
            Control c = editor.ElementBeingEdited.Control;
            Activate(c);
        }

        private void OnAfterEditorExitEditMode(object sender, EventArgs e)
        {
            Deactivate();
        }
    }
}
