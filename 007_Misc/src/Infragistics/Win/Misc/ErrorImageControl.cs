using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	internal class ErrorImageControl : PictureBox
	{
		private ImageRegion imageRegion;
		private Control control;
		private Control containerControl;
        private bool isMouseOver;
		private UltraValidator ultraValidator;
		
        private bool hasError = true;

		private ErrorImageControl()
		{
		}

        internal static ErrorImageControl CreateInstance(Control control, UltraValidator ultraValidator)
        {
			ErrorImageControl errorImageControl = new ErrorImageControl();

            errorImageControl.control = control;
            errorImageControl.ultraValidator = ultraValidator;

			errorImageControl.HookControlEvents(true);

            return errorImageControl;
        }

		private void HookControlEvents(bool hook)
		{
            if (null == this.control)
                return;

			if (hook)
			{
				this.control.VisibleChanged += new EventHandler(OnControlVisibleChanged);
				this.control.SizeChanged += new EventHandler(OnControlBoundsChanged);
				this.control.LocationChanged += new EventHandler(OnControlBoundsChanged);
			}
			else
			{
				this.control.VisibleChanged -= new EventHandler(OnControlVisibleChanged);
				this.control.SizeChanged -= new EventHandler(OnControlBoundsChanged);
				this.control.LocationChanged -= new EventHandler(OnControlBoundsChanged);				
			}
		}

		internal void SetImage(Image image, Size imageSize, Color transparentColor)
		{
			if (this.Image != image)
				this.Image = image;

			// setup image region to mask transparent color
			if (null == this.imageRegion)
			{
				this.imageRegion = new ImageRegion(
					image,
					transparentColor,
					imageSize);
			}
			else
			{
				if (this.imageRegion.ShapeImage != image)
					this.imageRegion.ShapeImage = image;

				if (this.imageRegion.ShapeSize != imageSize)
					this.imageRegion.ShapeSize = imageSize;

				if (this.imageRegion.TransparentColor != transparentColor)
					this.imageRegion.TransparentColor = transparentColor;
			}

			Region imageRegionRegion = this.imageRegion.Region;

			if (this.Region != imageRegionRegion)
				this.Region = imageRegionRegion;
		}

		// This returns whether the parent could be set.
		internal bool SetParentSafe(Control parent)
		{
			this.containerControl = null;

			try 
			{
				this.Parent = parent;
				this.containerControl = parent;
			} 
			catch 
			{
				return false;
			}

			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (null != this.imageRegion)
			{
				this.imageRegion.Dispose();
				this.imageRegion = null;
			}

			this.HookControlEvents(false);

			this.control = null;
			this.containerControl = null;

			base.Dispose(disposing);
		}

        protected override void OnMouseEnter(EventArgs e)
        {
            this.OnMouseEnterOrLeave(true);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.OnMouseEnterOrLeave(false);
            base.OnMouseLeave(e);
        }

        private void OnMouseEnterOrLeave(bool enter)
        {
            this.isMouseOver = enter;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (this.IsControlAlive)
                this.control.Select();

            base.OnDoubleClick(e);
        }

        internal void SetErrorImageVisibility(bool value)
        {
            if (this.IsDisposed || this.Disposing)
                return;

            // Do not display errors if the control is not visible anymore.
            //
            if (false == this.IsControlVisible)
                return;

            this.SetVisibility(value);
        }

        internal void ToggleErrorImageVisibility()
        {
            if (this.IsDisposed || this.Disposing)
                return;

            // Do not display errors if the control is not visible anymore.
            //
            if (false == this.IsControlVisible)
                return;

			if (this.containerControl != null)
			{
                // When the mouse is over the error image we want the user to know
                // that there is an error, so the image is shown instead of being toggled.
                //
				if (isMouseOver)
				{
					this.SetVisibility(true);
					return;
				}

				this.Visible = !this.Visible;
			}
		}

		internal void ShowErrorImage()
		{
			this.ShowErrorImageHelper(true);
		}

		internal void HideErrorImage()
		{
            this.ShowErrorImageHelper(false);
		}

        // The error image's Parent indicates whether the error image is showing or not.
        // Returns whether the operation was successful, since setting the parent
        // may fail, e.g. with a security exception.
        //
        internal bool ShowErrorImageHelper(bool show)
		{
            if (this.control == null)
            {
				return false;                
            }
            this.hasError = show;

			if (!show)
			{
				this.SetParentSafe(null);
                return true;
			}
			else
			{
				Control newParent = null;

				try {newParent = this.control.Parent;}
				catch {}

				if (newParent == null)
                {
					return false;
                }

				this.containerControl = newParent;

				if (!this.SetParentSafe(newParent))
                {
					return false;
                }

				this.SetVisibility(this.control.Visible);
			}

            return true;
		}

		private void SetVisibility(bool visible)
		{
			this.Visible = visible;

			// Bring the error icon control to the front so it can be grabbed.
			//
			if (visible)
				this.BringToFront();
		}

		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			Control control = sender as Control;

			if (this.control == null)
				return;

			// Call SetVisibility to make sure that BringToFront occurs.
			//
			bool isVisible = control.Visible;
            this.SetVisibility(isVisible);
		}

        // Helper for checking if the Control has been disposed.
        //
        private bool IsControlAlive { get { return null != this.control && false == this.control.Disposing && false == this.control.IsDisposed; } }

        // Helper for checking the visibility state of the Control.
        //
        private bool IsControlVisible { get { return this.IsControlAlive && this.control.Visible; } }

		private void OnControlBoundsChanged(object sender, EventArgs e)
		{
			Control control = sender as Control;

            if (this.control == null)
                return;

			this.Location = Infragistics.Win.Misc.UltraWinValidator.ValidatorUtilities.GetErrorImageBounds(this.ultraValidator, control.Bounds);
		}
	}
}
