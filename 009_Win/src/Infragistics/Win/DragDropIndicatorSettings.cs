using System;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win
{
    #region DragDropIndicatorSettings

    /// <summary>
    /// Holds the images and color used to display drag drop indicators.
    /// </summary>
	[Serializable]
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public class DragDropIndicatorSettings : Infragistics.Shared.SubObjectBase, ISerializable
	{
        /// <summary>
        /// Drag drop indicator default color
        /// </summary>
        public static readonly Color DEFAULT_COLOR = Color.Empty;

        #region Private Variables
		
		private Image imageBottom        = null;
		private Image imageLeft          = null;
		private Image imageRight         = null;
		private Image imageTop           = null;
		private bool shouldColorizeImage = false;
		private Image colorizedDownArrowImage = null;

		private Dictionary<DragDropIndicatorManager.DropIndicatorSide, Image> dropIndicatorImageCache = new Dictionary<DragDropIndicatorManager.DropIndicatorSide, Image>();
		private Color brushColor = DEFAULT_COLOR;
		
		#endregion //Private Variables   
	
		#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DragDropIndicatorSettings"/> class.
    /// </summary>
		public DragDropIndicatorSettings() : base()
		{			
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="DragDropIndicatorSettings"/> class.
		/// </summary>
		/// <param name="bottomImage">The bottom image.</param>
		/// <param name="leftImage">The left image.</param>
		/// <param name="rightImage">The right image.</param>
		/// <param name="topImage">The top image.</param>
		/// <param name="brushColor">Color of the brush.</param>
		public DragDropIndicatorSettings( Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor )
			: base()
		{
			this.imageBottom = bottomImage;
			this.imageLeft = leftImage;
			this.imageRight = rightImage;
			this.imageTop = topImage;
			this.brushColor = brushColor;
			this.ClearCachedImages();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DragDropIndicatorSettings"/> class.
		/// </summary>
		/// <param name="bottomImage">The bottom image.</param>
		/// <param name="leftImage">The left image.</param>
		/// <param name="rightImage">The right image.</param>
		/// <param name="topImage">The top image.</param>
		/// <param name="brushColor">Color of the brush.</param>
		/// <param name="shouldColorize">whether or not the image should be colorized.</param>
		public DragDropIndicatorSettings( Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor, bool shouldColorize )
			: base()
		{
			this.imageBottom = bottomImage;
			this.imageLeft = leftImage;
			this.imageRight = rightImage;
			this.imageTop = topImage;
			this.brushColor = brushColor;
			this.shouldColorizeImage = shouldColorize;
			this.ClearCachedImages();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DragDropIndicatorSettings"/> class.
		/// </summary>
		/// <param name="info">The Serialization Info</param>
		/// <param name="context">The Serialization Context</param>
		protected  DragDropIndicatorSettings( SerializationInfo info, StreamingContext context ):
			base()
		{
			this.Reset();

			foreach( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case "ImageBottom":
						this.imageBottom = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.imageBottom );
						break;
					case "ImageLeft":
						this.imageLeft = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.imageLeft );
						break;
					case "ImageRight":
						this.imageRight = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.imageRight );
						break;
					case "ImageTop":
						this.imageTop = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.imageTop );
						break;
					case "BrushColor":
						this.brushColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.brushColor );
						break;
				}
			}
		}
		#endregion // Constructors
		#region Public Methods

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties differ from their default values.
		/// </summary>
		/// <returns>Returns true if the object should be persisted.</returns>
		public bool ShouldSerialize()
		{
			return this.IsAnyDropIndicatorImageSet || !this.Color.Equals( DEFAULT_COLOR );
		}

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Method for resetting the properties back to their default values. This call is replicated by the Reset methods of all properties that have a default value.
		/// </summary>
		public void Reset()
		{
			this.ImageTop = this.ImageBottom = this.ImageLeft = this.ImageRight = null;
			this.Color = DEFAULT_COLOR;
		}

		#endregion // Reset
			
		#region Dispose
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public override void Dispose()
		{
			this.ClearCachedImages();
			base.Dispose();
		}

		#endregion // Dispose
				
		#endregion // Public Methods

		#region Properties
			
			#region Public Properties

				#region ImageLeft
	
		/// <summary>
		/// Get/Set the image displayed by the DropIndicatorManager when on the left boundary of a cell.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageLeft")]
		public Image ImageLeft
		{
			get {return this.imageLeft; }
			set 
			{
				if( this.imageLeft != value )
				{
					this.imageLeft = value;
					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageLeft );
				}
			}
		}
		
		#endregion // ImageLeft

				#region ImageRight
	
		/// <summary>
		/// Get/Set the image displayed by the DropIndicatorManager when on the right boundary of a cell.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageRight")]
		public Image ImageRight
		{
			get {return this.imageRight; }
			set 
			{
				if( this.imageRight != value )
				{
					this.imageRight = value;
					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageRight );
				}
			}
		}
		
		#endregion // ImageRight
		#region ImageTop
	
		/// <summary>
		/// Get/Set the image displayed by the DropIndicatorManager when on the top boundary of a cell.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageTop")]
		public Image ImageTop
		{
			get {return this.imageTop; }
			set 
			{
				if( this.imageTop != value )
				{
					this.imageTop   = value;
					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageTop );
				}
			}
		}
		
		#endregion // ImageTop
				#region ImageBottom
	
		/// <summary>
		/// Get/Set the image displayed by the DropIndicatorManager when on the bottom boundary of a cell.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_ImageBottom")]
		public Image ImageBottom
		{
			get {return this.imageBottom; }
			set 
			{
				if( this.imageBottom != value )
				{
					this.imageBottom = value;
					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageBottom );
				}
			}
		}
		
		#endregion // ImageBottom	
		#region Color

		/// <summary>
		/// Get/Set Color used for the DropIndicators.
		/// </summary>
		[LocalizedDescription("LD_DragDropIndicatorSettings_BrushColor")]
		public Color Color
		{
			get { return this.brushColor; }
			set 
			{ 
				this.brushColor = value; 
				this.ClearCachedImages();
				this.NotifyPropChange( DragDropIndicatorSettingsPropIds.Color );
			}
		}

		#endregion

			#endregion // Public Properties
				
			#region Internal Properties
		internal Image ImageLeftResolved
		{
			get
			{
				if( false == this.dropIndicatorImageCache.ContainsKey( DragDropIndicatorManager.DropIndicatorSide.Left ) ||
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Left ] == null )
				{
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Left ] = this.ResolveDropIndicatorImage( DragDropIndicatorManager.DropIndicatorSide.Left );
				}

				return this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Left ];
			}
		}

		internal Image ImageRightResolved
		{
			get
			{
				if( false == this.dropIndicatorImageCache.ContainsKey( DragDropIndicatorManager.DropIndicatorSide.Right ) ||
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Right ] == null )
				{
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Right ] = this.ResolveDropIndicatorImage( DragDropIndicatorManager.DropIndicatorSide.Right );
				}

				return this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Right ];
			}
		}

		internal Image ImageTopResolved
		{
			get
			{
				if( false == this.dropIndicatorImageCache.ContainsKey( DragDropIndicatorManager.DropIndicatorSide.Top ) ||
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Top ] == null )
				{
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Top ] = this.ResolveDropIndicatorImage( DragDropIndicatorManager.DropIndicatorSide.Top );
				}

				return this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Top ];
			}
		}

		internal Image ImageBottomResolved
		{
			get
			{
				if( false == this.dropIndicatorImageCache.ContainsKey( DragDropIndicatorManager.DropIndicatorSide.Bottom ) ||
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Bottom ] == null )
				{
					this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Bottom ] = this.ResolveDropIndicatorImage( DragDropIndicatorManager.DropIndicatorSide.Bottom );
				}

				return this.dropIndicatorImageCache[ DragDropIndicatorManager.DropIndicatorSide.Bottom ];
			}
		}
            
			#endregion // Internal Properties			
			#region Private Properties


		/// <summary>
		/// Returns true if any of the drop indicator images have been set.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ,Browsable( false ) ]
		public bool IsAnyDropIndicatorImageSet
		{
			get 
			{ 
				return this.ShouldSerializeImageBottom() || this.ShouldSerializeImageLeft() ||
					this.ShouldSerializeImageRight() || this.ShouldSerializeImageTop();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the drop indicators should be auto-colorize
		/// to match the Drop Indicator color. If this is true, the colorized image will only be made from the DropIndicatorTop image.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ,Browsable( false ) ]
		public bool ShouldColorizeImage
		{
			get { return shouldColorizeImage; }
			set
			{
				if( shouldColorizeImage != value )
				{
					shouldColorizeImage = value;
					ClearCachedImages();
				}
			}
		}

		private Image ColorizedDownArrowImage
		{
			get
			{
				if( colorizedDownArrowImage == null )
				{
					colorizedDownArrowImage = DragDropIndicatorSettings.ColorizeImage( this.imageTop, this.brushColor );
				}

				return colorizedDownArrowImage;
			}
		}

		#endregion // Private Properties
			
		#endregion // Properties

		#region Methods
			#region Private Methods
				private bool IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide side )
				{
					switch( side )
					{		
						case DragDropIndicatorManager.DropIndicatorSide.Bottom:
							return ( null != this.imageBottom );
						case DragDropIndicatorManager.DropIndicatorSide.Left:
							return ( null != this.imageLeft );
						case DragDropIndicatorManager.DropIndicatorSide.Right:
							return ( null != this.imageRight );
						case DragDropIndicatorManager.DropIndicatorSide.Top:
							return ( null != this.imageTop );
					}
					
					return false;
				}

				
				private Image ResolveDropIndicatorImage( DragDropIndicatorManager.DropIndicatorSide side )
				{
					switch( side )
					{		
						case DragDropIndicatorManager.DropIndicatorSide.Bottom:
							if( this.shouldColorizeImage )
								return DragDropIndicatorSettings.RotateImage( this.ColorizedDownArrowImage, RotateFlipType.Rotate180FlipX );
							else if( this.imageBottom != null )
								return DragDropIndicatorSettings.RotateImage( this.imageBottom, RotateFlipType.RotateNoneFlipNone );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Top ) )
								return DragDropIndicatorSettings.RotateImage( this.imageTop, RotateFlipType.Rotate180FlipX );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Right ) )
								return DragDropIndicatorSettings.RotateImage( this.imageRight, RotateFlipType.Rotate90FlipNone );
							else if( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Left ) )						
								return DragDropIndicatorSettings.RotateImage( this.imageLeft, RotateFlipType.Rotate270FlipX );
							else
								return null;
						case DragDropIndicatorManager.DropIndicatorSide.Left:
							if( this.shouldColorizeImage )
								return DragDropIndicatorSettings.RotateImage( this.ColorizedDownArrowImage, RotateFlipType.Rotate270FlipNone );
							else if( this.imageLeft != null )
								return DragDropIndicatorSettings.RotateImage( this.imageLeft, RotateFlipType.RotateNoneFlipNone );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Right ) )
								return DragDropIndicatorSettings.RotateImage( this.imageRight, RotateFlipType.RotateNoneFlipX );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Top ) )
								return DragDropIndicatorSettings.RotateImage( this.imageTop, RotateFlipType.Rotate270FlipNone );
							else if( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Bottom ) )						
								return DragDropIndicatorSettings.RotateImage( this.imageBottom, RotateFlipType.Rotate270FlipX );
							else
								return null;
						case DragDropIndicatorManager.DropIndicatorSide.Right:
							if( this.shouldColorizeImage )
								return DragDropIndicatorSettings.RotateImage( this.ColorizedDownArrowImage, RotateFlipType.Rotate270FlipX );
							else if( this.imageRight != null )
								return DragDropIndicatorSettings.RotateImage( this.imageRight, RotateFlipType.RotateNoneFlipNone );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Left ) )
								return DragDropIndicatorSettings.RotateImage( this.imageLeft, RotateFlipType.RotateNoneFlipX );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Bottom ) )
								return DragDropIndicatorSettings.RotateImage( this.imageBottom, RotateFlipType.Rotate270FlipNone );
							else if( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Top ) )						
								return DragDropIndicatorSettings.RotateImage( this.imageTop, RotateFlipType.Rotate270FlipX );
							else
								return null;					
						case DragDropIndicatorManager.DropIndicatorSide.Top:
							if( this.shouldColorizeImage )
								return DragDropIndicatorSettings.RotateImage( this.ColorizedDownArrowImage, RotateFlipType.RotateNoneFlipNone );
							else if( this.imageTop != null ) 
								return DragDropIndicatorSettings.RotateImage( this.imageTop, RotateFlipType.RotateNoneFlipNone );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Bottom ) )
								return DragDropIndicatorSettings.RotateImage( this.imageBottom, RotateFlipType.Rotate180FlipX );
							else if ( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Left ) )
								return DragDropIndicatorSettings.RotateImage( this.imageLeft, RotateFlipType.Rotate90FlipNone );
							else if( IsDropIndicatorImageSet( DragDropIndicatorManager.DropIndicatorSide.Right ) )						
								return DragDropIndicatorSettings.RotateImage( this.imageRight, RotateFlipType.Rotate270FlipX );
							else
								return null;
					}
					
					return null;
				}

				private static Image RotateImage( Image originalImage, RotateFlipType rotateType )
				{
					if( originalImage == null )
						return null;

					Image result = (Image)originalImage.Clone();

					result.RotateFlip( rotateType );

					return result;
				}

				private static Image ColorizeImage( Image originalImage, Color color )
				{
					if( originalImage == null )
						return null;

					Bitmap bitmap = new Bitmap( originalImage );
					using( Graphics g = System.Drawing.Graphics.FromImage( bitmap ) )
					{
						// Extract colors
						using( ImageAttributes attributes = new ImageAttributes() )
						{
							// Create a color map
							ColorMap[] colorMap = new ColorMap[ 1 ];
							colorMap[ 0 ] = new ColorMap();
							colorMap[ 0 ].OldColor = bitmap.GetPixel( bitmap.Width / 2, bitmap.Height / 2 );
							colorMap[ 0 ].NewColor = color;

							// Set color map
							attributes.SetRemapTable( colorMap );

							// Redraw original image into new image.
							// This will replace the old color with the new color
							Rectangle rect = new Rectangle( 0, 0, originalImage.Width, originalImage.Height );
							g.DrawImage( originalImage, rect, 0, 0, originalImage.Width, originalImage.Height, GraphicsUnit.Pixel, attributes );
						}
					}

					return bitmap;
				}

			#endregion // Private Methods

			#region Reset Methods
	
				#region ResetImageBottom
		/// <summary>
		/// Resets the ImageBottom to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageBottom()
		{
			this.ImageBottom = null;
		}

		/// <summary>
		/// Returns true if the ImageBottom should be persisted.
		/// </summary>
		/// <returns>Returns true if the ImageBottom should be persisted.</returns>
		public bool ShouldSerializeImageBottom()
		{
			return ( null != this.imageBottom );
		}

				#endregion // ResetImageBottom
	
				#region ResetImageLeft
		/// <summary>
		/// Resets the ImageLeft to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageLeft()
		{
			this.ImageLeft = null;
		}

		/// <summary>
		/// Returns true if the ImageLeft should be persisted.
		/// </summary>
		/// <returns>Returns true if the ImageLeft should be persisted.</returns>
		public bool ShouldSerializeImageLeft()
		{
			return ( null != this.imageLeft );
		}

				#endregion // ResetImageLeft
	
				#region ResetImageRight
		/// <summary>
		/// Resets the ImageRight to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageRight()
		{
			this.ImageRight = null;
		}

		/// <summary>
		/// Returns true if the ImageRight should be persisted.
		/// </summary>
		/// <returns>Returns true if the ImageRight should be persisted.</returns>
		public bool ShouldSerializeImageRight()
		{
			return ( null != this.imageRight );
		}

				#endregion	// ResetImageRight	
	
				#region ResetImageTop
		/// <summary>
		/// Resets the ImageTop to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageTop()
		{
			this.ImageTop = null;
		}

		/// <summary>
		/// Returns true if the ImageTop should be persisted.
		/// </summary>
		/// <returns>Returns true if the ImageTop should be persisted.</returns>
		public bool ShouldSerializeImageTop()
		{
			return ( null != this.imageTop );
		}

				#endregion // ResetImageTop
	
				#region ResetColor
		/// <summary>
		/// Resets the Color to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetColor()
		{
			this.Color = DEFAULT_COLOR;
		}

		/// <summary>
		/// Returns true if the Color should be persisted.
		/// </summary>
		/// <returns>Returns true if the Color should be persisted.</returns>
		public bool ShouldSerializeColor()
		{
			return !Color.Equals( DEFAULT_COLOR );
		}

				#endregion // ResetColor

			#endregion // Reset Methods	
	
			#region Clear Methods

		private void ClearCachedImages()
		{
			// Force all the cached images to be cleared (they will be generated again when needed)
			foreach( DragDropIndicatorManager.DropIndicatorSide value in Enum.GetValues( typeof( DragDropIndicatorManager.DropIndicatorSide ) ) )
			{
				if( dropIndicatorImageCache.ContainsKey( value ) )
				{
					Image image = dropIndicatorImageCache[ value ];
					dropIndicatorImageCache.Remove( value );

					// Be sure to dispose the previous image
					if( image != null )
						image.Dispose();
				}
			}

			// Dispose the colorized version, and set it to null so it will regenerate
			// if necessary the next time it is asked for
			if( colorizedDownArrowImage != null )
			{
				colorizedDownArrowImage.Dispose();
				colorizedDownArrowImage = null;
			}
		}

			#endregion // Clear Methods
	
			#region Clone

		/// <summary>
		/// Creates and returns a copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public DragDropIndicatorSettings Clone()
		{
			DragDropIndicatorSettings newSettings = new DragDropIndicatorSettings( 
				imageBottom == null ? null : (Image)this.imageBottom.Clone(),
				imageLeft == null ? null : (Image)this.imageLeft.Clone(),
				imageRight == null ? null : (Image)this.imageRight.Clone(),
				imageTop == null ? null : (Image)this.imageTop.Clone(),
				this.brushColor );

			newSettings.ShouldColorizeImage = this.shouldColorizeImage;
			return newSettings;
		}
		#endregion // Clone			




			#region GetObjectData
		/// <summary>
		/// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the 
		/// data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
		/// <seealso cref="ISerializable"/>
		[SecurityPermission( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// serialize the properties if they should be
			if ( this.ShouldSerializeImageBottom() )
				Utils.SerializeProperty( info, "ImageBottom", this.imageBottom );
			if ( this.ShouldSerializeImageLeft() )
				Utils.SerializeProperty( info, "ImageLeft", this.imageLeft );
			if ( this.ShouldSerializeImageRight() )
				Utils.SerializeProperty( info, "ImageRight", this.imageRight );
			if ( this.ShouldSerializeImageTop() )
				Utils.SerializeProperty( info, "ImageTop", this.imageTop );
			if ( this.ShouldSerializeColor() )
				Utils.SerializeProperty( info, "BrushColor", this.brushColor );
		}
		#endregion // GetObjectData

		#endregion // Methods
	}

    #endregion // DragDropIndicatorSettings
}
