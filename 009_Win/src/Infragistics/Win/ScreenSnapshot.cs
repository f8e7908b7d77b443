using System;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates logic to capture a given area of the screen.
	/// </summary>
	internal class ScreenSnapshot : DisposableObject
	{
		#region Member Variables

		private bool				captureStarted = false;
		private Bitmap				image					= null;
		private Rectangle			lastRect				= Rectangle.Empty;
		private bool				inProcessCapture		= false;
		private Size				imageSize				= new Size( 16, 16);
        private Rectangle           lastImageRect           = Rectangle.Empty;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="ScreenSnapshot"/>.
		/// </summary>
		public ScreenSnapshot()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ScreenSnapshot"/> with the specified image size.
		/// </summary>
		/// <param name="imageSize">The size of the area to capture.</param>
		public ScreenSnapshot( Size imageSize ) : this()
		{
			this.imageSize = imageSize;
		}

		#endregion Constructors
    
		#region Methods

		#region BeginCapture
		/// <summary>
		/// Starts the image capture process.
		/// </summary>
		public void BeginCapture()
		{
			this.BeginCapture( this.imageSize );
		}

		/// <summary>
		/// Starts the image capture process.
		/// </summary>
		public void BeginCapture( Size imageSize )
		{
			if ( this.IsCapturing )
			{
				if ( imageSize == this.imageSize )
					return;

				this.EndCapture();

				this.imageSize = imageSize;
			}
			else
				this.imageSize = imageSize;

			this.captureStarted = true;
			this.ProcessCapture( false );
		}

		#endregion // BeginCapture

		#region EndCapture
		/// <summary>
		/// Ends the image capture process.
		/// </summary>
		public void EndCapture()
		{
			if ( !this.IsCapturing )
				return;

			this.captureStarted = false;
			this.ProcessCapture( true );
		}
		#endregion // EndCapture

		#region UpdateCapture
		/// <summary>
		/// Allows the capture image to reflect any changes in the desktop.
		/// </summary>
		public void UpdateCapture()
		{
			if ( this.IsCapturing )
				this.ProcessCapture( false );
		}
		#endregion // UpdateCapture

		#region ProcessCapture
		private void ProcessCapture( bool clear )
		{
			if ( this.inProcessCapture )
				return;

			this.inProcessCapture = true;

			try
			{
				Rectangle	rect	= ScreenSnapshot.GetRect( Control.MousePosition, this.imageSize );

				if ( this.lastRect != rect )
				{
					ControlPaint.DrawReversibleFrame( this.lastRect, Color.Transparent, FrameStyle.Thick );

					this.OnBeforeImageCapture( new BeforeImageCaptureEventArgs(rect) );

					// capture the screen
					this.image		= Utilities.CaptureScreen( rect );
                    this.lastImageRect = rect;
					this.OnImageChanged( EventArgs.Empty );

					if ( !clear && this.IsCapturing )
					{
						rect.Inflate(1, 1);
						rect.Width += 1;
						rect.Height += 1;

						this.OnBeforeDrawScreenFrame( EventArgs.Empty );

						ControlPaint.DrawReversibleFrame( rect, Color.Transparent, FrameStyle.Thick );

						this.OnAfterDrawScreenFrame( EventArgs.Empty );
						this.lastRect = rect;
					}
					else
					{
						this.lastRect = Rectangle.Empty;
					}
				}
			}
			finally
			{
				this.inProcessCapture = false;
			}
		}
		#endregion // ProcessCapture
		
		#region GetRect
		private static Rectangle GetRect( Point centerPt, Size size )
		{
			if ( size.Width <= 0 || size.Height <= 0 )
				return Rectangle.Empty;

			centerPt.Offset( -size.Width / 2, -size.Height / 2 );

			return new Rectangle( centerPt, size );
		}
		#endregion // GetRect

		#region OnDispose
		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.IsCapturing )
				this.EndCapture();
		}
		#endregion // OnDispose
		
		#endregion Methods

		#region Properties
		
		#region ImageSize
		public Size ImageSize
		{
			get { return this.imageSize; }

			set { this.imageSize = value; }
		}
		#endregion // ImageSize
		
        #region IsCapturing

        public bool IsCapturing
        {
            get { return this.captureStarted; }
        }

        #endregion // IsCapturing

		#region Image
		public Bitmap Image
		{
			get { return image; }
		}
		#endregion // Image
		
		#region LastImageRect
		/// <summary>
        /// Returns the location of the area captured.
		/// </summary>
		public Rectangle LastImageRect
		{
            get { return this.lastImageRect; }
		}
		#endregion // LastImageRect

		#endregion // Properties

		#region Events

		#region BeforeDrawScreenFrame
		/// <summary>
		/// Occurs before drawing an outline of the capture area.
		/// </summary>
		public event EventHandler BeforeDrawScreenFrame;

		/// <summary>
		/// Raises the <see cref="BeforeDrawScreenFrame"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnBeforeDrawScreenFrame(EventArgs e)
		{
			if (this.BeforeDrawScreenFrame != null) this.BeforeDrawScreenFrame(this, e);
		}
		#endregion // BeforeDrawScreenFrame

		#region AfterDrawScreenFrame
		/// <summary>
		/// Occurs after drawing an outline of the capture area.
		/// </summary>
		public event EventHandler AfterDrawScreenFrame;

		/// <summary>
		/// Raises the <see cref="AfterDrawScreenFrame"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnAfterDrawScreenFrame(EventArgs e)
		{
			if (this.AfterDrawScreenFrame != null) this.AfterDrawScreenFrame(this, e);
		}
		#endregion // AfterDrawScreenFrame

		#region ImageChanged
		/// <summary>
		/// Occurs when the captured image has been changed.
		/// </summary>
		public event EventHandler ImageChanged;

		/// <summary>
		/// Raises the <see cref="ImageChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnImageChanged(EventArgs e)
		{
			if (this.ImageChanged != null) this.ImageChanged(this, e);
		}
		#endregion // ImageChanged
		
		#region BeforeImageCapture

		public event BeforeImageCaptureEventHandler BeforeImageCapture;

		/// <summary>
		/// Raises the <see cref="BeforeImageCapture"/> event.
		/// </summary>
		/// <param name="e">Eventarguments</param>
		protected virtual void OnBeforeImageCapture(BeforeImageCaptureEventArgs e)
		{
			if (this.BeforeImageCapture != null) this.BeforeImageCapture(this, e);
		}

		#endregion // BeforeImageCapture

		#endregion Events
	}

	#region BeforeImageCaptureEventArgs
	/// <summary>
	/// Event arguments for a BeforeImageCapture
	/// </summary>
	internal class BeforeImageCaptureEventArgs
	{
		public BeforeImageCaptureEventArgs(Rectangle rect)
		{
			this.rect = rect;
		}
		
		#region Properties

		#region RectangleToCapture
		/// <summary>
		/// Gets the coordinates of the screen area that is about to be captured
		/// </summary>
		public Rectangle RectangleToCapture
		{
			get { return this.rect; }
		}
		#endregion

		#endregion Properties
    
		#region Member Variables

		private Rectangle rect;

		#endregion Member Variables
	}
	#endregion //BeforeImageCaptureEventArgs
}
