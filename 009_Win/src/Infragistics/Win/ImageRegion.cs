using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates an image region.
	/// </summary>
	public class ImageRegion : DisposableObject
	{
		#region Member Variables

		private Region	region;
		private Image	shapeImage;
		private Size	shapeSize;

		private Color	transparentColor		= Color.Empty;
		private List<Region> borderRegions;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initialize a new <see cref="ImageRegion"/>.
		/// </summary>
		/// <param name="image">The <see cref="Image"/> that defines the area.</param>
		/// <param name="transparentColor">The <see cref="Color"/> that represents the transparent color in the <paramref name="image"/>.</param>
		/// <param name="shapeSize">The optional size of the region used to resize the <paramref name="image"/>.</param>
		public ImageRegion( Image image, Color transparentColor, Size shapeSize )
		{
			this.shapeImage = image;
			this.transparentColor = transparentColor;
			this.shapeSize = shapeSize;
		}

		/// <summary>
		/// Initialize a new <see cref="ImageRegion"/>.
		/// </summary>
		/// <param name="image">The <see cref="Image"/> that defines the area.</param>
		/// <param name="shapeSize">The optional size of the region used to resize the <paramref name="image"/>.</param>
		public ImageRegion( Image image, Size shapeSize ) : this( image, Color.Empty, shapeSize )
		{
		}

		/// <summary>
		/// Initialize a new <see cref="ImageRegion"/>.
		/// </summary>
		/// <param name="image">The <see cref="Image"/> that defines the area.</param>
		/// <param name="transparentColor">The <see cref="Color"/> that represents the transparent color in the <paramref name="image"/>.</param>
		public ImageRegion( Image image, Color transparentColor ) : this(image, transparentColor, Size.Empty)
		{
		}

		/// <summary>
		/// Initialize a new <see cref="ImageRegion"/>.
		/// </summary>
		/// <param name="image">The <see cref="Image"/> that defines the area.</param>
		public ImageRegion( Image image ) : this( image, Color.Empty, Size.Empty )
		{
		}

		/// <summary>
		/// Initialize a new <see cref="ImageRegion"/>.
		/// </summary>
		public ImageRegion( )
		{
		}
		#endregion Constructors

		#region Properties

		#region Public Wrapper for Internal

		#region Region

		/// <summary>
		/// Returns the <see cref="Region"/> that reflects the shape defined by the <see cref="ShapeImage"/>.
		/// </summary>
		public System.Drawing.Region Region
		{
			get 
			{
				this.VerifyNotDisposed();
				this.VerifyShapeRegion();

				return this.region; 
			}
		}

		#endregion // Region

		#endregion // Public Wrapper for Internal

		#region TransparentColor

		/// <summary>
		/// Returns or sets a <see cref="Color"/> that is used to determine the transparent portion of the <see cref="ShapeImage"/>.
		/// </summary>
		public System.Drawing.Color TransparentColor
		{
			get	{ return this.transparentColor; }

			set
			{
				if (this.transparentColor == value)
					return;

				this.transparentColor = value;
				this.DisposeRegion();
			}
		}

		#endregion // TransparentColor

		#region ShapeSize

		/// <summary>
		/// Returns or sets the optional size to which the <see cref="ShapeImage"/> should be resized. If empty, resizing will not occur.
		/// </summary>
		public System.Drawing.Size ShapeSize
		{
			get { return this.shapeSize; }

			set 
			{
				if (this.shapeSize == value)
					return;

				if (value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException("value", value, "Width and Height must be at least 0.");

				this.shapeSize = value;
				this.DisposeRegion();
			}
		}

		#endregion // ShapeSize

		#region ShapeImage

		/// <summary>
		/// Returns or sets the <see cref="Image"/> that defines the area based on its pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Any pixel that contains the value <see cref="TransparentColor"/> is considered excluded from area and all other pixels are considered included in the area.</p>
		/// </remarks>
		public System.Drawing.Image ShapeImage
		{
			get { return this.shapeImage; }

			set 
			{
				if (this.shapeImage == value)
					return;

				this.DisposeRegion();
				this.shapeImage = value;
			}
		}

		#endregion // ShapeImage

		#endregion Properties

        #region Methods
        #region Internal Methods

		#region DisposeRegion

		private void DisposeRegion()
		{
			if (null != this.region)
			{
				this.region.Dispose();
				this.region = null;

				this.OnRegionDestroyed(EventArgs.Empty);
			}

			if (this.borderRegions != null)
			{
				for(int i=0; i < this.borderRegions.Count; ++i)
				{
					if (this.borderRegions[i] != null)
					{
						this.borderRegions[i].Dispose();
						this.borderRegions[i] = null;
					}
				}
			}
		}

		#endregion // DisposeRegion

		#region VerifyShapeRegion

		private void VerifyShapeRegion()
		{
			if (null != this.shapeImage && null == this.region)
				this.CreateShapeRegion();
		}

		#endregion VerifyShapeRegion

		#region CreateShapeRegion

		private void CreateShapeRegion()
		{
			this.DisposeRegion();
		
			if ( this.shapeImage == null || this.Disposed )
				return;

			// calculate image size
			Size	sizeIn	= this.shapeSize;
		
			if ( ! sizeIn.IsEmpty  && (sizeIn.Width == 0 || sizeIn.Height == 0))
				return;
		
			if ( sizeIn.IsEmpty )
				sizeIn = this.shapeImage.Size;

			Bitmap	bmpImg		= this.shapeImage as Bitmap;
		
			Color	clrTransparent	= this.transparentColor;
		
			if ( clrTransparent.IsEmpty  &&  null != bmpImg )
				clrTransparent = bmpImg.GetPixel( 0, bmpImg.Height - 1 );

			if (sizeIn != this.shapeImage.Size)
			{
		
				bmpImg = ResizeImage(this.shapeImage, sizeIn);
		
			}
			else
			{
							
				if (null == bmpImg )
					bmpImg = new System.Drawing.Bitmap(this.shapeImage);
			}
		
			if (clrTransparent.IsEmpty)
				clrTransparent = bmpImg.GetPixel(0,bmpImg.Height - 1);

		
			// Create the region.
			this.region = ImageManager.CreateBitmapRegion( bmpImg, clrTransparent );

			if (!Object.ReferenceEquals(this.shapeImage, bmpImg))
				bmpImg.Dispose();
			bmpImg = null;
        
			this.OnRegionCreated(EventArgs.Empty);
		}

		#endregion // CreateShapeRegion

		#region ResizeImage

		private static Bitmap ResizeImage(System.Drawing.Image original, System.Drawing.Size newSize)
		{		   
		    
			Bitmap original_bitmap  = new Bitmap(newSize.Width, newSize.Height) ;
			Graphics InputImage   = Graphics.FromImage(original_bitmap);
			
			try
			{
				InputImage.InterpolationMode = InterpolationMode.NearestNeighbor;
		        
				InputImage.DrawImage(original, 
					new Rectangle(System.Drawing.Point.Empty, newSize), 
					0, 0, 
					original.Width - 1, 
					original.Height - 1,
					GraphicsUnit.Pixel );
			}
			finally
			{
				if (InputImage != null) InputImage.Dispose();
			}
		
			return original_bitmap;
		
		}

		#endregion // ResizeImage

		#region GetBorderRegion

		internal Region GetBorderRegion(byte insetLevel, bool leftTop)
		{
			this.VerifyNotDisposed();

			if (null == this.Region)
				return null;

			int index = insetLevel * 2;

			if (!leftTop)
				++index;

			if (null == this.borderRegions)
				this.borderRegions = new List<Region>(4);

			while(index >= this.borderRegions.Count)
				this.borderRegions.Add(null);

			if (null == this.borderRegions[index])
				this.borderRegions[index] = this.CreateRegion(-insetLevel, leftTop);

			return this.borderRegions[index];
		}
		
		#endregion //GetBorderRegion
		#endregion // Internal Methods

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeRegion();
		}

		#endregion // OnDispose

		#region OnRegionCreated

		/// <summary>
		/// Raises the <see cref="RegionCreated"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnRegionCreated(EventArgs e)
		{
			if (this.RegionCreated != null) this.RegionCreated(this, e);
		}

		#endregion // OnRegionCreated

		#region OnRegionDestroyed
		
		/// <summary>
		/// Raises the <see cref="RegionDestroyed"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnRegionDestroyed(EventArgs e)
		{
			if (this.RegionDestroyed != null) this.RegionDestroyed(this, e);
		}

		#endregion // OnRegionDestroyed

		#region CreateRegion
		private Region CreateRegion( int initialAdjustment, bool upperLeft )
		{
			Region r = this.Region.Clone();

			if ( 0 != initialAdjustment )
				DrawUtility.AdjustRegion( r, initialAdjustment );

			Region r2 = r.Clone();

			try
			{
				DrawUtility.AdjustRegion( r, -1, upperLeft, upperLeft, !upperLeft, !upperLeft );
	
				r.Complement( r2 );
			}
			finally
			{
				if ( null != r2 ) 
					r2.Dispose();
			}
		

			return r;
		}
		#endregion // CreateRegion
		#endregion Methods

		#region Events

		#region RegionCreated
		/// <summary>
		/// Occurs after a new <see cref="Region"/> has been created.
		/// </summary>
		public System.EventHandler RegionCreated;
		#endregion // RegionCreated

		#region RegionDestroyed
		/// <summary>
		/// Occurs after a <see cref="Region"/> has been destroyed.
		/// </summary>
		public System.EventHandler RegionDestroyed;
		#endregion // RegionDestroyed
		#endregion Events
	}
}
