/*
 * Builds a GDI+ texture brush that fills an element's bounds with an image, and stores the image
 * and fit mode it uses. Changing either property invalidates the element. GetBrush shapes the
 * texture to the bounds passed in: it scales the image for Stretch, draws it centred on a
 * bounds-sized bitmap for Center, and repeats it at native size otherwise. Clone and
 * ShouldSerialize carry the same two values into copies and persistence.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Paints an element with an Image.
	/// </summary>
	public class ImageBrushElement : BrushElement
	{
        #region Private Variables

        private Image _Image;
		/// <summary>
		/// Stretch here must stay in step with the DefaultValue attribute and the ShouldSerialize
		/// check, which both treat Stretch as the unchanged state.
		/// </summary>
		private ImageFit _ImageFit = Infragistics.UltraGauge.Resources.ImageFit.Stretch;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="ImageBrushElement"/> class.
        /// </summary>
        public ImageBrushElement()
            : this(null)
		{
		}

        /// <summary>
        /// The public constructor passes null here, so an element made that way has no gauge
        /// component until SetComponent is called.
        /// </summary>
        protected internal ImageBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

        #region Public Properties

        #region Image

        /// <summary>
        /// Gets or sets the Image from which the brush is created.
        /// </summary>
        [DefaultValue( null )]
        [LocalizedDescription("SR_ImageBrushElement_Image")]
        [Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
        public virtual Image Image
		{
			get{ return this._Image; }
			set
			{
				this._Image = value;
				Invalidate();
			}
		}
		#endregion //Image

		#region ImageFit

		/// <summary>
		/// Determines how the Image fills the element.
		/// </summary>
        [LocalizedDescription("SR_ImageBrushElement_ImageFit")]
        [DefaultValue(Infragistics.UltraGauge.Resources.ImageFit.Stretch)]
        public virtual ImageFit ImageFit
		{
			get{ return this._ImageFit; }
			set
			{
				this._ImageFit = value;
				Invalidate();
			}
		}
		#endregion //ImageFit

		#endregion //Public Properties
		
		#region Base Class Overrides

		#region Public
		#region GetBrush

		/// <summary>
        /// Gets the brush.
        /// </summary>
        /// <param name="bounds">Bounds.</param>
        /// <returns>The brush, or null when no image is set.</returns>
		public override Brush GetBrush( RectangleF bounds )
		{
			Image image = this.Image;
			if ( image == null )
			{
				// Callers get no brush at all without an image, so they must handle null.
				return null;
			}
			else
			{
                TextureBrush textureBrush;
				
				switch ( this.ImageFit )
				{
					case ImageFit.Stretch:
					    textureBrush = new TextureBrush(image);
						// The scale factors map the image onto the bounds; for example, bounds of
						// 200x100 and a 50x50 image give scales of 4 and 2.
						float scaleX = (float)bounds.Width / (float)image.Width;
						float scaleY = (float)bounds.Height / (float)image.Height;
                        textureBrush.ScaleTransform(scaleX, scaleY);
						break;
					case ImageFit.Center:
                        // The cast truncates fractional bounds sizes. For example, bounds of
                        // 100x80 and a 40x20 image put the image at (30, 30) on the bitmap.
                        using (Bitmap bitmap = new Bitmap((int)bounds.Width, (int)bounds.Height))
						using (Graphics gfx = Graphics.FromImage( bitmap ))
						{
							PointF point = new PointF( bounds.Width / 2f - image.Width / 2f, bounds.Height / 2f - image.Height / 2f );
							gfx.DrawImage( image, point );
							textureBrush = new TextureBrush( bitmap );
						}
						break;
					case ImageFit.Tile:
                    // Tile and any unlisted enum value leave the image at its own size, so the
                    // texture repeats across the area.
                    default:
                        textureBrush = new TextureBrush(image);						
						break;
				}

                // TranslateTransform defaults to prepend order, so in the Stretch case this shift
                // is combined ahead of the earlier scale.
                textureBrush.TranslateTransform(bounds.X, bounds.Y);
				
				return textureBrush;
			}
		}
		#endregion //GetBrush
		#endregion //Public

		#region Internal
		#region Clone

		/// <summary>
		/// Creates a copy of this <see cref="ImageBrushElement"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="ImageBrushElement"/>.</returns>
		public virtual ImageBrushElement Clone( )
		{
			ImageBrushElement brushElement = new ImageBrushElement( );

			// Image.Clone gives the copy its own image object instead of sharing this one.
			if ( this.Image != null )
				brushElement.Image = this.Image.Clone() as Image;
			
			brushElement.ImageFit = this.ImageFit;
			brushElement.Key = this.Key;
			brushElement.RelativeBounds = this.RelativeBounds;
			brushElement.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			brushElement.RelativeClipBounds = this.RelativeClipBounds;
			brushElement.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			brushElement.Rotation = this.Rotation;
			// The component is attached after the properties are set, so the copy draws in the
			// same gauge as the source.
			brushElement.SetComponent( this.GaugeComponent );
			return brushElement;
		}

		#endregion //Clone

		#region OnClone

		internal protected override GaugeCollectionObject OnClone( )
		{
			// Lets collection-level cloning go through the typed Clone above.
			return this.Clone();
		}

		#endregion //OnClone

		#region ShouldSerialize

		#region All

		/// <summary>
		/// The element is persisted when the base has state to save, when an image is set, or when
		/// the fit differs from Stretch.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return 
				base.ShouldSerialize() ||
				this._Image != null ||
				this._ImageFit != Infragistics.UltraGauge.Resources.ImageFit.Stretch;
		}

		#endregion //All

		#endregion //ShouldSerialize
		#endregion //Internal
		#endregion //Base Class Overrides

    }
}
