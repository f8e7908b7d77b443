using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Encapsulates a LinearGradientBrush within a BrushElement and
	/// provides multiple color blending possibilities.
	/// </summary>
	public class MultiStopLinearGradientBrushElement : BrushElement
	{

        /// <summary>
        /// Creates a new instance of a MultiStopLinearGradientBrushElement.
        /// </summary>
        public MultiStopLinearGradientBrushElement() : this( null )
        {
        }
        
		/// <summary>
		/// Creates a new instance of a MultiStopLinearGradientBrushElement.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this MultiStopLinearGradientBrushElement.</param>
		protected internal MultiStopLinearGradientBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this._ColorStops = new ColorStopCollection( gaugeComponent );
		}

		#region Child Properties

		#region ColorStops
		private ColorStopCollection _ColorStops;

		/// <summary>
		/// Gets the ColorStops collection.
		/// </summary>
		[LocalizedDescription("SR_MultiStopLinearGradientBrushElement_ColorStops")]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual ColorStopCollection ColorStops 
		{
			get
			{ 
				return this._ColorStops;
			}
		}
	
		/// <summary>
		/// Returns true if the ColorStops collection should be serialized into the
		/// designer's InitializeComponent method
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColorStops( )
		{ 
			return this._ColorStops != null && this._ColorStops.ShouldSerialize();
		}
		#endregion ColorStops

		#endregion Child Properties

		#region Scalar Properties

		#region Angle
		private float _Angle;

		/// <summary>
		/// Gets or sets the angle of the LinearGradientBrush
		/// </summary>
		[LocalizedDescription("SR_MultiStopLinearGradientBrushElement_Angle")]
        [DefaultValue(0f)]
		public virtual float Angle
		{
			get
			{ 
				return this._Angle; 
			}
			set
			{ 
				this._Angle = value; 
				this.Invalidate();
			}
		}
		#endregion Angle

		#endregion Scalar Properties

		/// <summary>
		/// Returns a LinearGradientBrush based on the properties of this MultiStopLinearGradientBrushElement
		/// </summary>
		/// <returns>A LinearGradientBrush based on the properties of this MultiStopLinearGradientBrushElement</returns>
		public override System.Drawing.Brush GetBrush( RectangleF bounds )
		{
            if (this.ColorStops.Count < 2)
                return null;

			LinearGradientBrush brush = new LinearGradientBrush( bounds,
				this.ColorStops[ 0 ].Color, this.ColorStops[ this.ColorStops.Count - 1 ].Color,
				this.Angle, true );
			ColorBlend cb = this.ColorStops.GetColorBlend( );
			brush.InterpolationColors = cb;

			return brush;
		}

		
		/// <summary>
		/// Returns a clone of this MultiStopLinearGradientBrushElement
		/// </summary>
		/// <returns>A clone of this MultiStopLinearGradientBrushElement</returns>
		public virtual MultiStopLinearGradientBrushElement Clone( )
		{
			MultiStopLinearGradientBrushElement be = new MultiStopLinearGradientBrushElement( );
			be._ColorStops = this.ColorStops.Clone( ) as ColorStopCollection;
			be.Key = this.Key;
			be.Angle = this.Angle;
            be.RelativeBounds = this.RelativeBounds;
            be.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
            be.RelativeClipBounds = this.RelativeClipBounds;
            be.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            be.Rotation = this.Rotation;
			be.SetComponent( this.GaugeComponent );

			return be;
		}

		/// <summary>
		/// Returns a Clone of this MultiStopLinearGradientBrushElement
		/// </summary>
		/// <returns>A Clone of this MultiStopLinearGradientBrushElement</returns>
		protected internal override GaugeCollectionObject OnClone()
		{ 
			return this.Clone( );
		}

		/// <summary>
		/// Sets the owner of this object
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{ 
			base.SetComponent(gaugeComponent);
			this.ColorStops.SetComponent(this.GaugeComponent);
		}

		internal override bool ShouldSerialize()
		{ 
			return 
				base.ShouldSerialize() ||
				this.ShouldSerializeColorStops() ||
				this._Angle != 0.0f;
		}
	}
}
