using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// A control used to preview images at a larger scale.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class ImagePreview : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
	{
        #region Member Variables

        private static readonly System.Drawing.Size DefaultImageSize = new System.Drawing.Size(16, 16);

		private	const System.Windows.Forms.BorderStyle	BorderStyleDefault			= System.Windows.Forms.BorderStyle.None;
		private const bool								DrawGridDefault				= true;
		private const bool								AutoSizeDefault				= true;

		private System.Windows.Forms.BorderStyle		borderStyle					= System.Windows.Forms.BorderStyle.None;
        private System.Drawing.Image					image;
        private bool									initializing				= false;
		private bool									drawGrid					= true;
		private System.Drawing.Size						imageSize					= DefaultImageSize;
		private bool									autoSize					= true;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ImagePreview"/>
		/// </summary>
		public ImagePreview()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, false );
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
            this.SetStyle(ControlStyles.UserPaint, true);
			
			this.UpdateStyles();
		}
		#endregion Constructor

		#region Properties

		#region IsInitializing
		private bool IsInitializing
		{
			get
			{
				return this.initializing;
			}
		}
		#endregion IsInitializing

		#region AutoSize

		/// <summary>
		/// Returns or sets whether the control resizes to fit its contents.
		/// </summary>
		/// <value>If true, the control resizes depending on the size of the image and its ImageSize. If false, the size of the control is independent of the Image and ImageSize values.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Browsable(true)]
        public override bool AutoSize
		{
			get { return this.autoSize; }

			set
			{
				if (this.autoSize == value)
					return;

				this.autoSize = value;

				if (this.autoSize)
					this.PerformAutoSize();

				// force a repaint
				this.Invalidate();

				this.OnAutoSizeChanged(EventArgs.Empty);
			}
		}

		#endregion //AutoSize
		
		#region ImageRectangle
		/// <summary>
		/// Returns the rectangle containing the image within the control.
		/// </summary>
		/// <value>The rectangle containing the image within the control based on the current DisplayRectangle.</value>
		protected Rectangle ImageRectangle
		{
			get 
			{
				Rectangle rect = this.DisplayRectangle;

                switch (this.BorderStyle)
                {
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        rect.Inflate( -1, -1 );
                        break;
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        rect.Inflate( -2, -2 );
                        break;
                }
                
				return rect;
			}
		}
		#endregion
		
		#region BorderStyle

		[ DefaultValue( BorderStyleDefault ) ]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value == this.borderStyle )
				{
					return;
				}

					if ( this.IsInitializing )
					{
						this.borderStyle = value;
						return;
					}

				Rectangle imageRect = this.ImageRectangle;
				this.borderStyle = value;
				this.Size = this.CalculatePreferredSize( value, this.ImageSize, imageRect.Size );
			}
		}
		#endregion //BorderStyle

		#region DrawGrid

		[ DefaultValue( DrawGridDefault ) ]
		public bool DrawGrid
		{
			get
			{
				return this.drawGrid;
			}
			set
			{
				if ( value == this.drawGrid )
				{
					return;
				}

				this.drawGrid = value;
				this.Invalidate();
			}
		}
		#endregion //DrawGrid

		#region ImageSize
		
		[ RefreshProperties( RefreshProperties.Repaint ) ]	
		public Size ImageSize
		{
			get
			{
				if (this.image != null)
				{
					return this.image.Size;
				}
				else
				{
					return this.imageSize;
				}
			}
			set
			{
				if ( value == this.imageSize )
				{
					return;
				}

				this.imageSize = value;
				this.PerformAutoSize();
			}
		}
		#endregion  // ImageSize

		#region Image

		[ RefreshProperties( RefreshProperties.All ) ]
		public System.Drawing.Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				if ( this.image == value )
				{
					return;
				}

				this.image = value;

				if ( this.image != null )
				{
					this.imageSize = this.image.Size;
					this.PerformAutoSize();
				}

				this.Invalidate();
			}
		}
		#endregion //Image

		#endregion //Properties

		#region Methods

		#region CalculateRequiredSize

        /// <summary>
        /// Gets the required size based on the specified parameters.
        /// </summary>
        /// <param name="borderStyle">The border style of the control.</param>
        /// <param name="imageSize">The size of the image.</param>
        /// <param name="scaleX">The horizontal scale factor.</param>
        /// <param name="scaleY">The vertical scale factor.</param>
        public Size CalculateRequiredSize( System.Windows.Forms.BorderStyle borderStyle, Size imageSize, int scaleX, int scaleY )
        {
            if ( scaleX <= 1 )
                scaleX = 1;

            if ( scaleY <= 1 )
                scaleY = 1;

            Size size = new Size( imageSize.Width * scaleX, imageSize.Height * scaleY );

            switch (borderStyle)
            {
                case System.Windows.Forms.BorderStyle.FixedSingle:
                    size.Width += 2;
                    size.Height += 2;
                    break;
                case System.Windows.Forms.BorderStyle.Fixed3D:
                    size.Width += 4;
                    size.Height += 4;
                    break;
            }

            return size;
        }
            #endregion //CalculateRequiredSize

            #region CalculatePreferredSize
		/// <summary>
		/// Returns the preferred size based on the image size and the available image area.
		/// </summary>
		/// <param name="borderStyle">The border style of the control.</param>
		/// <param name="imageSize">The size of the image.</param>
		/// <param name="imageAreaSize">The size of the image area.</param>
		/// <returns>The size.</returns>
		public Size CalculatePreferredSize( System.Windows.Forms.BorderStyle borderStyle, Size imageSize, Size imageAreaSize )
		{
			if ( imageSize.Width <= 0 || imageSize.Height <= 0 )
				return Size.Empty;

			if ( imageAreaSize.Width <= 0 || imageAreaSize.Height <= 0 )
				return Size.Empty;

			int scaleX = imageAreaSize.Width / imageSize.Width;

			int scaleY = imageAreaSize.Height / imageSize.Height;

            return this.CalculateRequiredSize(borderStyle, imageSize, scaleX, scaleY);
		}
		#endregion // CalculatePreferredSize

		#region PerformAutoSize
		/// <summary>
		/// Automatically resizes the control based on the image and ImageSize.
		/// </summary>
		public void PerformAutoSize()
		{
			if (this.IsInitializing ||
			    !this.AutoSize)
				return;

			this.Size = this.CalculatePreferredSize( this.borderStyle, this.ImageSize, ( this.ImageRectangle ).Size );
		}

        #endregion // PerformAutoSize

        #region SetBoundsCore

        /// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		/// <param name="x">The new <B>Left</B> property value of the control.</param>
		/// <param name="y">The new <B>Top</B> property value of the control.</param>
		/// <param name="width">The new <B>Width</B> property value of the control.</param>
		/// <param name="height">The new <B>Height</B> property value of the control.</param>
		/// <param name="specified">A bitwise combination of the <see cref="System.Windows.Forms.BoundsSpecified"/> values.</param>
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{
			if (this.AutoSize)
			{
				Size size = this.CalculatePreferredSize( this.borderStyle, this.ImageSize, new Size( width, height ) );

				width = size.Width;
				height = size.Height;
			}

			base.SetBoundsCore (x, y, width, height, specified);
		}
		#endregion // SetBoundsCore
		
		#region OnPaint
		/// <summary>
		/// Called when the control is repainted.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"></see> that contains information about the repaint event.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			switch ( this.BorderStyle )
			{
				case System.Windows.Forms.BorderStyle.FixedSingle :
					ControlPaint.DrawBorder( e.Graphics, this.DisplayRectangle, this.ForeColor, ButtonBorderStyle.Solid );
					break;
				case System.Windows.Forms.BorderStyle.Fixed3D :
					ControlPaint.DrawBorder( e.Graphics, this.DisplayRectangle, this.BackColor, ButtonBorderStyle.Inset );
					break;
			}

			Image image = this.image;

			if ( image == null )
				return;

			int imageWidth	= image.Width;

			int imageHeight	= image.Height;

			
			
			// get the area we should draw into
			Rectangle rect = ImageRectangle;

			if ( this.AutoSize )
			{
				int pixelWidth = rect.Width / imageWidth;

				int pixelHeight	= rect.Height / imageHeight;

				Size pixelSize	= new Size( pixelWidth, pixelHeight );

				Rectangle pixel	= new Rectangle( rect.Location, pixelSize );

				// If no resizing needs to take place then we can just draw the image
				// without having to go through the code below for resizing the image.
				//
				if ( rect.Size == image.Size )
				{
					e.Graphics.DrawImage( 
						image, 
						rect,
						0,
						0,
						imageWidth,
						imageHeight,
						GraphicsUnit.Pixel );
					return;
				}


				// http://support.microsoft.com/default.aspx?scid=kb%3bEN-US%3bQ307491&spid=11493&sid=875
                bool useProgressiveResize = image is Bitmap && image.PixelFormat == PixelFormat.Format32bppArgb;

				// draw a a-la WinCE bitmap stretch if we dont' have an alpha channel since
				// alpha channel makes the drawing fehhh!
				if ( !useProgressiveResize )
				{
					e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
					e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					e.Graphics.DrawImage(this.image, rect.Left, rect.Top, rect.Width, rect.Height);
				}
				else
				{
                    Bitmap bmp = (Bitmap)image;
					SolidBrush br = new SolidBrush( Color.Transparent );
				
					for ( int y = 0; y < imageHeight; ++y )
					{
						pixel.Y	= y * pixelHeight + rect.Y;
						pixel.X	= rect.X;

						for ( int x = 0; x < imageWidth; ++x )
						{
							// what rectangle are we going to draw...

							if ( e.ClipRectangle.IntersectsWith( pixel ) )
							{
								Color color = bmp.GetPixel(x, y);

								if ( color != Color.Transparent )
								{
									br.Color = Utilities.GetNonSystemColor(color);
									e.Graphics.FillRectangle( br, pixel );
								}
							}

							pixel.X	+= pixelWidth;
						}
					}

					br.Dispose();
				}
				
				if ( this.drawGrid )
				{
					if ( pixelWidth > 2 &&
						pixelHeight > 2 &&
						Math.IEEERemainder( rect.Width, pixelWidth ) == 0 &&
						Math.IEEERemainder( rect.Height, pixelHeight ) == 0 )
					{
						e.Graphics.TranslateTransform( rect.Left, rect.Top );

						rect.Offset( -rect.Left, -rect.Top );

						ControlPaint.DrawGrid( e.Graphics, rect, pixelSize, Color.Transparent );
					}
				}
			}
			else
			{
				e.Graphics.DrawImage( 
					image, 
					rect,
					0,
					0,
					imageWidth,
					imageHeight,
					GraphicsUnit.Pixel );
			}
		}
		#endregion // OnPaint

		#region ISupportInitialize.BeginInit
		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}
		#endregion // ISupportInitialize.BeginInit
		
		#region ISupportInitialize.EndInit
		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			this.PerformAutoSize();
		}
		#endregion // ISupportInitialize.EndInit	
    
        #endregion Methods
    }
}
