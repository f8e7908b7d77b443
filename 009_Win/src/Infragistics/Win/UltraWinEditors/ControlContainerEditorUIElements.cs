using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UIElement-derived object used to represent an editing area for a ControlContainerEditor instance. 
	/// </summary>
	public class ControlContainerEditorEditAreaUIElement : UIElement
	{
        private ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement;

		/// <summary>
		/// Initializes a new <see cref="ControlContainerEditorEditAreaUIElement"/>
		/// </summary>
		/// <param name="controlContainerEmbeddableUIElement">Parent element</param>
		public ControlContainerEditorEditAreaUIElement(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement) : base(controlContainerEmbeddableUIElement)
		{
            this.Initialize(controlContainerEmbeddableUIElement);
		}

        /// <summary>
        /// Initializes the UI element.
        /// </summary>
        /// <param name="controlContainerEmbeddableUIElement">The element that's reserving space for this element.</param>
        public void Initialize(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
        {
            this.controlContainerEmbeddableUIElement = controlContainerEmbeddableUIElement;
        }

		/// <summary>
		/// Notification called to allow an element to draw its foreground sub-elements
		/// </summary>
		/// <param name="drawParams">The <see cref="Infragistics.Win.UIElement.UIElementDrawParams"/> that describes the parameters used for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams ) 
        {
            // If we are in edit mode, then we have nothing to draw here.
            //
            if (this.controlContainerEmbeddableUIElement.IsInEditMode)
                return;

            Image image;

            ControlContainerEmbeddableUIElement target = this.controlContainerEmbeddableUIElement;
            ControlContainerEditor controlContainerEditor = this.ControlContainerEditor;

            image = controlContainerEditor.GetRendererImage(RectInsideBorders.Size, target.Owner, target.OwnerContext, target); 

            if (image == null)
                return;

            // Draw the image
            drawParams.Graphics.DrawImage( image, this.RectInsideBorders );

			if ( image != null)
				image.Dispose();
		}

		/// <summary>
		/// Notification called to allow an element to draw its background
		/// </summary>
		/// <param name="drawParams">The <see cref="Infragistics.Win.UIElement.UIElementDrawParams"/> that describes the parameters used for drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
        {
            return;
        }

		/// <summary>
		/// Indicates whether the element has visual content to draw. If false then DrawElement will not be called for this element when parent elements are drawn
		/// </summary>
		public override bool IsElementDrawn
		{
			get	
			{ 
                if (this.ControlContainerEditor.RenderingControlHost.controlContainerEmbeddableUIElement == this.controlContainerEmbeddableUIElement)
                    return false;

				return base.IsElementDrawn;
			}
        }


		/// <summary>
		/// Notifies the element that a mouse down message has been received
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">If the element is within a scrollable area whether the area can be adjusted</param>
		/// <param name="captureMouseForElement">Set to the UIElement that may want to be informed about mouse up or drag events. This is only valid if false is returned.</param>
		/// <returns>True if further climb on this element should be discontinued and UltraGrid should simply exit its MouseDown handler</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( this.ControlContainerEditor.EditingControl != null && this.ControlContainerEditor.CanFocus )
			{
				this.ControlContainerEditor.EnteringEditFromMouseClick = true;
			}
			else
			{
				this.ControlContainerEditor.EnteringEditFromMouseClick = false;
			}

			return this.controlContainerEmbeddableUIElement.InternalOnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Called when the mouse is up
		/// </summary>
		/// <param name="e">Mouse event's arguments</param>
		/// <returns>True if the event was handled. Forces a focus grab on properly-derived UI Element that didn't do it manually</returns>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.ControlContainerEditor.EnteringEditFromMouseClick = false;

			return base.OnMouseUp(e);
		}

        private void SetRendererValue(object ownerValue)
        {
            ControlContainerEmbeddableUIElement element = this.controlContainerEmbeddableUIElement;

            element.ControlContainerEditor.RendererValue = ownerValue;
        }

        private ControlContainerEditor ControlContainerEditor
        {
            get
            {
                if (this.controlContainerEmbeddableUIElement == null) 
                    return null;

                return this.controlContainerEmbeddableUIElement.ControlContainerEditor;
            }
        }
	}

    internal class RenderingControlHost : ContainerControl
    {
        internal ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement;
        private bool isDrawingControl;

        public RenderingControlHost()
        {
            this.TabStop = false;
        }

        public void SetEmbeddableElement(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
        {
            this.controlContainerEmbeddableUIElement = controlContainerEmbeddableUIElement;
        }
        
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.isDrawingControl)
                return;

            if (controlContainerEmbeddableUIElement == null)
                return;

            EmbeddableEditorOwnerBase owner = controlContainerEmbeddableUIElement.Owner;
            object ownerContext = controlContainerEmbeddableUIElement.OwnerContext;

            Control controlToDraw = owner.GetControl(ownerContext);

            Rectangle visibleRect = controlContainerEmbeddableUIElement.Rect;

            bool prevDrawingControl = this.isDrawingControl;
            this.isDrawingControl = true;

            System.Drawing.Drawing2D.GraphicsState gs = e.Graphics.Save();

            try
            {
                e.Graphics.TranslateTransform(-visibleRect.X, -visibleRect.Y);

                PaintEventArgs clippedEventArgs = new PaintEventArgs(e.Graphics, visibleRect);

                this.InvokePaintBackground(controlToDraw, clippedEventArgs);

                this.InvokePaint(controlToDraw, clippedEventArgs);
            }
            finally
            {
                e.Graphics.Restore(gs);

                this.isDrawingControl = prevDrawingControl;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        // Keep the host out of view; only the requested size is applied.
        //
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(short.MinValue, short.MinValue, width, height, specified);
        }
    }
}
