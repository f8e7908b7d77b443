using System.Drawing;
using System.ComponentModel;
using System;

namespace Infragistics.UltraGauge.Resources 
{
    /// <summary>
    /// Contains methods and properties defining its brush for its owning <i>Primitive</i> object.</summary>
    /// <remarks>
    /// <para class="body">The <b>TextureBrushElement</b> is for defining in which <see cref="System.Drawing.Brush"/> to render a certain object. 
    /// It controls which <see cref="Texture"/> to apply along with a <see cref="StartColor"/> and an <see cref="EndColor"/>.
    /// </para>
    /// <para class="body">In order to implement a <b>TextureBrushElement</b> one must: <see cref="SolidFillBrushElement.Opacity"/>,  <see cref="BrushElement.RelativeBounds"/>, <see cref="BrushElement.RelativeBoundsMeasure"/>, <see cref="BrushElement.RelativeClipBounds"/>, <see cref="BrushElement.RelativeClipBoundsMeasure"/>, and <see cref="BrushElement.Rotation"/> properties. Texture, StartColor and EndColor are properties that are unique to <b>TextureBrushElement</b>. These properties will define texture based on a texture image.  <see cref="Texture"/> is the image selected of a texture, whilst <see cref="StartColor"/> and <see cref="EndColor"/> sets the brightest and darkest pixel of the image.
    /// </para>
    /// <seealso cref="BrushElement"/>
    /// <seealso cref="LinearGradientBrushElement"/>
    /// <seealso cref="PathGradientBrushElement"/>
    /// <seealso cref="BrushElementCollection"/>
    /// </remarks>
    public class TextureBrushElement : BrushElement 
    {
        public TextureBrushElement() : 
                this((IGaugeComponent)null)
        {
        }

        protected internal TextureBrushElement(IGaugeComponent gaugeComponent) :
                        base(gaugeComponent)
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the <i>Texture</i> to be used by the brush.</summary>
        /// <remarks>
        /// <para class="body">This property defines which texture will be used to display the object within which this brush is used.</para>
        /// <seealso cref="Texture"/>
        /// <seealso cref="StartColor"/>
        /// <seealso cref="EndColor"/>
        /// <seealso cref="BrushElement"/>
        /// </remarks>
        [DefaultValue(Texture.Wood)]
        public virtual Texture	Texture
        {
            get
            {
                return _Texture;
            }

            set
            {
                _Texture = value;
                this.Invalidate();
            }
        }
        private Texture	_Texture = Texture.Wood;
	
        /// <summary>
        /// Returns or sets the pixel color that will be applied to the brightest pixel in the <see cref="Texture"/> image.	</summary>
        /// <remarks>
        /// <para class="body">This property definies which color will appear where the texture image is at its brightest. </para>
        /// <seealso cref="Texture"/>
        /// <seealso cref="StartColor"/>
        /// <seealso cref="EndColor"/>
        /// <seealso cref="BrushElement"/>
        /// </remarks>
        [DefaultValue(typeof(Color),"White")]
        [LocalizedDescription("SR_TextureBrushElement_StartColor")]
        public virtual Color	StartColor
        {
            get
            {
                return _StartColor;
            }

            set
            {
                _StartColor = value;
                this.Invalidate();
            }
        }
        private Color	_StartColor = Color.White;
	
        /// <summary>
        /// Returns or sets the pixel color that will be applied to the darkest pixel in the <see cref="Texture"/> image.	</summary>
        /// <remarks>
        /// <para class="body">This property definies which color will appear where the texture image is at its darkest. </para>
        /// <seealso cref="Texture"/>
        /// <seealso cref="StartColor"/>
        /// <seealso cref="EndColor"/>
        /// <seealso cref="BrushElement"/>
        /// </remarks>        
        [DefaultValue(typeof(Color),"Black")]
        [LocalizedDescription("SR_TextureBrushElement_EndColor")]
        public virtual Color	EndColor
        {
            get
            {
                return _EndColor;
            }

            set
            {
                _EndColor = value;
                this.Invalidate();
            }
        }
        private Color	_EndColor = Color.Black;

        #endregion Public Properties

        #region Base Class Overrides
        public override System.Drawing.Brush GetBrush(System.Drawing.RectangleF bounds)
        {
            byte[,] red = TextureValues.FromPreset(this.Texture);

            int maxX = red.GetUpperBound(1);
            int maxY = red.GetUpperBound(0);

            Bitmap img = new Bitmap(maxX, maxY);

            for (int y = 0; y < maxY; y++)
            {
                for (int x = 0; x < maxX; x++)
                {
                    byte pixel = red[y, x];
                    img.SetPixel(x, y, Platform.ScaleColor(this.StartColor, this.EndColor, MathUtil.AsFraction(pixel, 0d, 255d)));
                }
            }

            using (img)
            {
                return new TextureBrush(img);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a deep copy of this <b>TextureBrushElement</b>.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// <para class="body">Clone will return a <b>TextureBrushElement</b> that is exact copy of the <b>TextureBrushElement</b> being cloned.</para>
        /// <seealso cref="Texture"/>
        /// <seealso cref="StartColor"/>
        /// <seealso cref="EndColor"/>
        /// <seealso cref="BrushElement"/> 
        /// <seealso cref="LinearGradientBrushElement"/>
        /// <seealso cref="PathGradientBrushElement"/>
        /// <seealso cref="SolidFillBrushElement"/>
        /// <seealso cref="BrushElementCollection"/>       
        /// </remarks>
        public virtual TextureBrushElement Clone() 
        {
            TextureBrushElement result = new TextureBrushElement();
            result.StartColor = StartColor;
            result.EndColor = EndColor;
            result.Texture = this.Texture;

            result.RelativeBounds = this.RelativeBounds;
            result.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
            result.RelativeClipBounds = this.RelativeClipBounds;
            result.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            result.Rotation = this.Rotation;
            result.SetComponent(this.GaugeComponent);

            return result;
        }

        #endregion Public Methods

        protected internal override GaugeCollectionObject OnClone()
        {
            return this.Clone();
        }

        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                    _Texture != Texture.Wood ||
                    _StartColor.Equals(Color.White) == false ||
                    _EndColor.Equals(Color.Black) == false;
        }
    }	
}
