/*
 * Provides a window that draws an embeddable editor's UI element for an editor owner, without the
 * owner painting it. After construction, Initialize must supply the editor, owner and owner
 * context; until then MainUIElement positions no children. Initialize, resize and size changes
 * mark child elements dirty and push the client rectangle into the main element. The main
 * element's Rect setter then re-verifies its children, which asks the editor for its element and
 * fits it inside the borders. The control's font is a clone of the owner control's font, reapplied
 * on every font change.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// This control is derived from <see cref="UltraControlBase"/> so that it can utilize
	/// the framework functionality that is typically provided. It is used by a couple
	/// of the embeddable editors in order to allow them to display an editor element
	/// without actually being displayed using the <see cref="Control.OnPaint"/> event.
	/// </summary>
	internal class EmbeddableEditorRendererControl : UltraControlBase
    {
		#region Private Vars

        private EmbeddableEditorBase				editor;
        private EmbeddableEditorOwnerBase			owner;
        private object								ownerContext;
        private ControlUIElementBase				controlElement;
        /// <summary>
        /// Clone of the owner's font that this control currently uses. It is owned here and
        /// disposed when it is replaced or when the control is disposed.
        /// </summary>
        private System.Drawing.Font					fontToDispose;

        #endregion Private Vars

        #region Constructor

        internal EmbeddableEditorRendererControl()
        { 
            // disable setting the focus by mouse click and catch mouse events
            this.SetStyle( ControlStyles.Selectable, false );
            this.SetStyle( ControlStyles.UserMouse, true );
            // With StandardClick off, the control raises no Click events of its own.
            this.SetStyle( ControlStyles.StandardClick, false );
			this.UpdateStyles();
            // Reading ControlUIElement here creates the MainUIElement lazily, so the main element
            // exists and is sized from the start.
            ControlUIElement.Rect = this.ClientRectangle;
        }

        internal void Initialize( EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            if (editor == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_168"), SR.GetString("LE_ArgumentNullException_168"));

            if (owner == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_169"));

            this.editor = editor;
            this.owner = owner;
            this.ownerContext = ownerContext;
            this.ApplyOwnerFont();
            // Marks children dirty so the next verification calls PositionChildElements and builds
            // the element for the new editor and owner.
            ControlUIElement.DirtyChildElements();
        }
        private void ApplyOwnerFont()
        {
            // Without an owner, or when the owner returns no control for the context, the font is
            // left as it is.
            Control ownerControl = this.Owner == null ? null : this.Owner.GetControl(this.OwnerContext);
            if (ownerControl != null)
            {
                Font ownerFont = ownerControl.Font == null ? null : (Font)ownerControl.Font.Clone();

                this.Font = ownerFont;

                // If the control kept the clone, it now owns it and the clone replaces and
                // disposes the previous one. Otherwise the unused clone is disposed at once.
                if (!object.ReferenceEquals(this.Font, ownerFont))
                {
                    ownerFont.Dispose();
                }
                else
                {
                    if( this.fontToDispose != null )
                        this.fontToDispose.Dispose();

                    this.fontToDispose = ownerFont;
                }
            }

        }
        /// <summary>
        /// Reapplies the owner's font before the base raises FontChanged, so the control keeps the
        /// owner's font whatever font was set on it.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            this.ApplyOwnerFont();

            base.OnFontChanged(e);
        }

        #endregion Constructor

        #region Properties

        #region Editor

        internal EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        #endregion Editor

        #region Owner

        internal EmbeddableEditorOwnerBase Owner
        {
            get { return this.owner; }
        }

        #endregion Owner

        #region OwnerContext

        internal object OwnerContext
        { 
            get { return this.ownerContext; }
        }

        #endregion OwnerContext

        #region ControlElement

        /// <summary>
        /// Lazily creates one MainUIElement per control and reuses it on later reads.
        /// </summary>
        protected override Infragistics.Win.ControlUIElementBase ControlUIElement
        {
            get 
            {
                if (null == this.controlElement)
                    this.controlElement = new EmbeddableEditorRendererControl.MainUIElement(this);
                return this.controlElement;
            }
        }
        #endregion ControlElement

        #endregion Properties

        #region Event Overrides

        /// <summary>
        /// called when control is being resized
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnResize( EventArgs e )
        {
            // Children are marked dirty first, so that setting Rect afterwards lays them out again
            // for the new size. The Rect setter verifies them only when the rectangle differs.
            this.ControlUIElement.DirtyChildElements();
            base.OnResize( e );
            ControlUIElement.Rect = this.ClientRectangle;
        }

        /// <summary>
        /// called when size of the control changes
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnSizeChanged( EventArgs e )
        {
            this.ControlUIElement.DirtyChildElements();
            base.OnSizeChanged( e );
            ControlUIElement.Rect = this.ClientRectangle;
        }

        /// <summary>
        /// The base is disposed first; the owned font clone is then disposed and cleared, so a
        /// repeat call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (this.fontToDispose != null)
            {
                this.fontToDispose.Dispose();
                this.fontToDispose = null;
            }
        }

        #endregion Event Overrides

        #region MainUIElement class

        /// <summary>
        /// Root element of the control. It holds the one embeddable element the editor produces and
        /// keeps it filling the area inside the borders.
        /// </summary>
        private class MainUIElement : ControlUIElementBase
        {
            private EmbeddableEditorRendererControl rendererControl;
            private EmbeddableUIElementBase embeddableElement;

            internal MainUIElement(EmbeddableEditorRendererControl control)
                : base(control, control, false)
            {
                if (control == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_170"), SR.GetString("LE_ArgumentNullException_170"));

                this.rendererControl = control;
            }

            // Overridden so that the child elements are verified when the rect changes.
            //
            public override System.Drawing.Rectangle Rect 
            {
                get
                {
                    return base.Rect;
                }
                set 
                {
                    if ( this.rectValue != value )
                    {
                        base.Rect = value;
                        this.VerifyChildElements( true );
                    }
                }
            }

            private EmbeddableEditorRendererControl RendererControl
            {
                get { return this.rendererControl; }
            }

            protected override void PositionChildElements()
            {
                if (this.RendererControl == null || this.RendererControl.Editor == null)
                    return;

                if (this.RendererControl.Owner == null)
                    return;

                EmbeddableEditorBase editor = this.RendererControl.Editor;
                EmbeddableEditorOwnerBase owner = this.RendererControl.Owner;
                object ownerContext = this.RendererControl.OwnerContext;
                // The previous element is passed in, and the returned one is kept for the next
                // call.
                this.embeddableElement = editor.GetEmbeddableElement(this, owner, ownerContext, false, false, false, true, this.embeddableElement);

                // Always clear the ChildElements (had problems with images not displaying without
                // this and the connector lines not updating properly)
                //
                this.ChildElements.Clear();

                // A null element leaves the main element with no children.
                if (this.embeddableElement != null)
                {
                    this.embeddableElement.Rect = this.RectInsideBorders;
                    this.ChildElements.Add(this.embeddableElement);
                }
            }

            /// <summary>
            /// Returns true for every mouse-down message, whatever it contains.
            /// </summary>
            protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
            {
                return true;
            }
        }
        #endregion MainUIElement class
    }
}
