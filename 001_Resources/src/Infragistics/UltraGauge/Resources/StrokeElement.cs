using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Infragistics.Win;

namespace Infragistics.UltraGauge.Resources
{
    #region StrokeElement

    /// <summary>
    /// An element which describes a stroke
    /// </summary>
    public class StrokeElement : GaugeAppearanceObject, ICloneable
    {
        #region Private Variables

        private double _Thickness = 1;
        private PenAlignment _Alignment;
        private Color _Color = Color.Empty;
        private BrushElementCollection _BrushElements = new BrushElementCollection();
        private DashStyle _DashStyle;

        #endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="StrokeElement"/> with the specified color
        /// </summary>
        /// <param name="color">The color of the stroke</param>
        public StrokeElement(Color color)
            : this((IGaugeComponent)null)
        {
            this.Color = color;
        }

        /// <summary>
        /// Initializes a new <see cref="StrokeElement"/>
        /// </summary>
        public StrokeElement()
            : this((IGaugeComponent)null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="StrokeElement"/>
        /// </summary>
        /// <param name="gaugeComponent">The gauge component that the stroke element is related to</param>
        protected internal StrokeElement(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
        }

		#endregion //Constructor

        #region Interface Members

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion

        #endregion

        #region Methods

        #region Public

        #region Clone
        /// <summary>
        /// Clones the instance of the <see cref="StrokeElement"/>
        /// </summary>
        /// <returns>A new instance of the <see cref="StrokeElement"/> class with all members cloned</returns>
        public virtual StrokeElement Clone()
        {
            StrokeElement clone = new StrokeElement();

            clone.Color = this.Color;
            clone.Thickness = this.Thickness;
            clone.Alignment = this.Alignment;
            clone.DashStyle = this.DashStyle;

            if (this.BrushElement != null)
                clone.BrushElement = this.BrushElement.OnClone() as BrushElement;

            clone.SetComponent(this.GaugeComponent);

            return clone;
        }
        #endregion //Clone

        #region GetPen

        /// <summary>
        /// Gets a pen representing the stroke element
        /// </summary>
        /// <returns>A pen</returns>
        public virtual Pen GetPen()
        {
            return this.GetPen( RectangleF.Empty );			
        }

        /// <summary>
        /// Gets a pen representing the stroke element using the specified <b>bounds</b>
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns>A pen</returns>
        public virtual Pen GetPen(Rectangle bounds)
        {
            return this.GetPen( new RectangleF( bounds.Left, bounds.Top, bounds.Width, bounds.Height ) );
        }


        /// <summary>
        /// Gets a pen representing the stroke element using the specified <b>bounds</b>
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns>A pen</returns>
        public virtual Pen GetPen( RectangleF bounds )
        {
            Pen pen = new Pen( this.Color, (float)this.Thickness );
            pen.Alignment = this.Alignment;

            if ( null != this.BrushElement )
            {
				// Inflate the bounds by the thickness since that is the bounds that the pen is using
				bounds.Inflate( (float)this.Thickness, (float)this.Thickness );

                Brush newBrush = this.BrushElement.GetBrush( bounds );
                if ( null != newBrush )
                {
                    pen.Brush = newBrush;
                }
            }

            pen.DashStyle = this.DashStyle;

            return pen;
        }

        #endregion //GetPen

        #region ToString

        /// <summary>
        /// Returns the string representation of the StrokeElement. 
        /// </summary>
        /// <returns>A string containing the thickness and color of the border</returns>
        public override string ToString()
        {
            return "Stroke: " + this.Thickness + " * " + this.Color.ToString();
        }

        #endregion //ToString

        #region ShouldSerialize

        internal override bool ShouldSerialize()
        {
            return 
            base.ShouldSerialize() 
            || this.ShouldSerializeBrushElements()
            || this._Thickness != 1
            || this._Color != Color.Empty
            || this._Alignment != PenAlignment.Center
            || this._DashStyle != DashStyle.Solid;
        }

        /// <summary>
        /// Returns true if the StrokeElement would draw anything
        /// </summary>
        public virtual bool IsVisible()
        {
            return this.Thickness > 0
                && (null != this.BrushElement
                || (this.Color != Color.Empty
				&& this.Color != Color.Transparent));
        }

        #endregion ShouldSerialize

        #endregion //Public Methods

		#endregion //Methods

        #region Properties

        #region Public

        #region Thickness
        /// <summary>
        /// The thickness of the stroke.
        /// </summary>
        [DefaultValue(1.0d)] 
		[LocalizedDescription("SR_StrokeElement_Thickness")]

        public virtual double Thickness
        {
            get
            {
                return this._Thickness;
            }
            set
            {
                this._Thickness = value;
                this.Invalidate();
            }
        }
        #endregion //Thickness

        #region Color
        /// <summary>
        /// The color of the stroke.
        /// </summary>
        [DefaultValue(typeof(Color), ""), LocalizedDescription("SR_StrokeElement_Color")]
        public virtual Color Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;
                this.Invalidate();
            }
        }
        #endregion //Color

        #region Alignment
        /// <summary>
        /// Specifies the alignment of the stroke relative to the center of the path being drawn
        /// </summary>
        /// <remarks>
        /// <para class="body">
		/// Specifies the horizontal alignment of a pen that draws a line of fixed width. The settings
		/// in this class affect pens that are created by using the constructors. The net effect is that you can
		/// align a pen center, inside, or outside a curve or line that the pen draws. The default is <see cref="PenAlignment.Center"/>.
        /// </para>
        /// </remarks>
		[LocalizedDescription("SR_StrokeElement_Alignment")]
		[DefaultValue(PenAlignment.Center)]
        public virtual PenAlignment Alignment
        {
            get
            {
                return this._Alignment;
            }
            set
            {
                this._Alignment = value;
                this.Invalidate();
            }
        }
        #endregion //Alignment

        #region BrushElement
		/// <summary>
		/// Specifies the <see cref="Resources.BrushElement"/> used to fill the stroke.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("SR_StrokeElement_BrushElement")]
		public  virtual BrushElement BrushElement
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
            get
            {
                if (this.BrushElements != null && this.BrushElements.Count > 0)
                    return this.BrushElements[0];
                return null;
            }
            set
            {
                this.BrushElements.Clear();
                this.BrushElements.Add(value);
                if (value != null)
                    value.SetComponent(this.GaugeComponent);
                this.Invalidate();
            }
        }

        #endregion //BrushElement

        #region BrushElements
        /// <summary>
        /// Gets the <see cref="BrushElement">collection</see> of <see cref="Resources.BrushElement">elements</see>
        /// that are rendered as layers in the StrokeElement.
        /// </summary>
        [Infragistics.Win.UltraWinGauge.PersistenceMode(Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        public BrushElementCollection BrushElements
        {
            get
            {
                return this._BrushElements;
            }
        }

		/// <summary>
		/// Determines whether or not to serialize the BrushElements property.
		/// </summary>
		/// <returns>True if the property need serialization otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize();
        }
        #endregion //BrushElements

        #region DashStyle

        /// <summary>
        /// Specifies the dash style
        /// </summary>
		[DefaultValue(DashStyle.Solid), LocalizedDescription("SR_StrokeElement_DashStyle")]
        public virtual DashStyle DashStyle
        {
            get
            {
                return this._DashStyle;
            }
            set
            {
                this._DashStyle = value;
                this.Invalidate();
            }
        }

        #endregion //DashStyle

        #endregion //Public

		#endregion //Properties
    }

    #endregion // StrokeElement
}
