using System.Drawing;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.UltraGauge.Resources
{
	#region SolidFillBrushElement

	/// <summary>
	/// Class that represents a gauge brush element that uses a solid color to fill the brush.
	/// </summary>
	public class SolidFillBrushElement : BrushElement
	{
		#region Member Variables

        private Color _Color = Color.Empty;

		#endregion //Member Variables

        #region Constructors

		/// <summary>
		/// Initializes a new <see cref="SolidFillBrushElement"/>
		/// </summary>
		public SolidFillBrushElement()
			: this( null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="SolidFillBrushElement"/>
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the brush element is related to</param>
		protected internal SolidFillBrushElement( IGaugeComponent gaugeComponent )
			: this ( gaugeComponent, Color.Empty )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="SolidFillBrushElement"/>
		/// </summary>
		/// <param name="color">The <see cref="System.Drawing.Color"/> the brush element uses to fill the brush</param>
		public SolidFillBrushElement( Color color )
			: this( null, color )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="SolidFillBrushElement"/>
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the brush element is related to</param>
		/// <param name="color">The <see cref="System.Drawing.Color"/> the brush element uses to fill the brush</param>
		public SolidFillBrushElement( IGaugeComponent gaugeComponent, Color color )
			: base( gaugeComponent )
		{
			this.Color = color;
		}

        #endregion //Constructors

        #region Methods

		/// <summary>
		/// Returns a brush that can be used to draw the <see cref="BrushElement"/>
		/// </summary>
		/// <param name="bounds">The bounds to use to set the brush texture/pattern</param>
		/// <returns>A brush that can be used to draw the <see cref="BrushElement"/></returns>
		/// <remarks>
		/// The caller is responsible for disposing the retuned brush.
		/// For all constructed instances of this class the Bounds argument
		/// won't affect the brush, but the method, being an abstract member
		/// of its parent class must adhere to the signature.
		/// </remarks>
		public override Brush GetBrush( RectangleF bounds )
		{
			return new SolidBrush( this.Color );
		}

        #endregion //Methods

        #region Properties

		/// <summary>
		/// The color the brush element uses to fill the brush
		/// </summary>
		[LocalizedDescription( "SR_SolidFillBrushElement_Color" )]
		[DefaultValue( typeof( Color ), "" )]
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

		#endregion // Properties

		#region ToString

		/// <summary>
		/// Returns a string that represents the object
		/// </summary>
		/// <returns>A string that represents the object</returns>
		public override string ToString()
		{
			return "Solid Fill: " + this.Color.ToString();
		}

		#endregion ToString

		#region IGaugeDeveloperElement Members

		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion

		#region Clone

		public virtual SolidFillBrushElement Clone()
		{
			SolidFillBrushElement clone = new SolidFillBrushElement();

			clone.Color = this.Color;
			clone.Key = this.Key;
			clone.RelativeBounds = this.RelativeBounds;
			clone.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			clone.RelativeClipBounds = this.RelativeClipBounds;
			clone.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			clone.Rotation = this.Rotation;

			clone.SetComponent( this.GaugeComponent );

			return clone;
		}

		#endregion Clone

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this._Color != Color.Empty;
		}

		#endregion ShouldSerialize
	}

	#endregion //SolidFillBrushElement
}
