using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Encapsulates a HatchBrush within a brush primitive.
	/// </summary>
	public class HatchBrushElement : BrushElement
	{
		/// <summary>
		/// Creates a new instance of a HatchBrushElement.
		/// </summary>
		public HatchBrushElement() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of a HatchBrushElement.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this HatchBrush.</param>
		protected internal HatchBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#region ForeColor
		private Color _ForeColor = Color.Empty;

		/// <summary>
		/// Gets or sets the ForeColor of the HatchBrush.
		/// </summary>
		[LocalizedDescription("SR_HatchBrushElement_ForeColor")]
		[ DefaultValue( typeof( Color ), "" ) ]
		public virtual Color ForeColor
		{
			get
			{ 
				return this._ForeColor;
			}
			set
			{ 
				this._ForeColor = value; 
				this.Invalidate();
			}
		}
		#endregion ForeColor

		#region BackColor
		private Color _BackColor = Color.Empty;

		/// <summary>
		/// Gets or sets the BackColor of the HatchBrush.
		/// </summary>
		[LocalizedDescription("SR_HatchBrushElement_BackColor")]
		[ DefaultValue( typeof( Color ), "" ) ]
		public virtual Color BackColor
		{
			get
			{ 
				return this._BackColor;
			}
			set
			{ 
				this._BackColor = value; 
				this.Invalidate();
			}
		}
		#endregion BackColor

		#region HatchStyle
		private HatchStyle _HatchStyle = HatchStyle.ZigZag;

		/// <summary>
		/// Gets or sets the HatchStyle of the HatchBrush.
		/// </summary>
		[LocalizedDescription("SR_HatchBrushElement_HatchStyle")]
        [DefaultValue(HatchStyle.ZigZag)]
		public virtual HatchStyle HatchStyle
		{
			get
			{ 
				return this._HatchStyle;
			}
			set
			{ 
				this._HatchStyle = value; 
				this.Invalidate();
			}
		}
		#endregion HatchStyle

		/// <summary>
		/// Gets a HatchBrush based on the properties of this HatchBrushElement.
		/// </summary>
		/// <returns>A HatchBrush based on the properties of this HatchBrushElement.</returns>
		public override System.Drawing.Brush GetBrush( RectangleF bounds )
		{
			return new HatchBrush(this.HatchStyle, this.ForeColor, this.BackColor);
		}

		/// <summary>
		/// Gets a clone of this HatchBrushElement.
		/// </summary>
		/// <returns>A clone of this HatchBrushElement.</returns>
		public virtual HatchBrushElement Clone()
		{
			HatchBrushElement hbe = new HatchBrushElement();
			hbe.BackColor = this.BackColor;
			hbe.ForeColor = this.ForeColor;
			hbe.HatchStyle = this.HatchStyle;
            hbe.RelativeBounds = this.RelativeBounds;
            hbe.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
            hbe.RelativeClipBounds = this.RelativeClipBounds;
            hbe.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            hbe.Rotation = this.Rotation;
			hbe.SetComponent(this.GaugeComponent);
			return hbe;
		}

		/// <summary>
		/// Gets a clone of this HatchBrushElement.
		/// </summary>
		/// <returns>A clone of this HatchBrushElement.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		internal override bool ShouldSerialize()
		{
			return 
				base.ShouldSerialize() ||
				!this._ForeColor.IsEmpty ||
				!this._BackColor.IsEmpty ||
				this._HatchStyle != HatchStyle.ZigZag;
		}
	}
}
