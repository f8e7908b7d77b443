using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a single range
	/// </summary>
	public class RadialGaugeRange : GaugeRange
	{
		private Shadow _Shadow;

		/// <summary>
		/// Creates a new instance of a RadialGaugeRange
		/// </summary>
		public RadialGaugeRange() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of a RadialGaugeRange
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this component</param>
		protected internal RadialGaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this._Shadow = new Shadow( gaugeComponent );
		}

		#region Properties

		#region InnerExtentStart
		private double _InnerExtentStart = 75;

		/// <summary>
		/// Gets or sets the distance between the gauge center and the inner start of the range
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeRange_InnerExtentStart")]
		[DefaultValue( 75d )]
		public virtual double InnerExtentStart 
		{
			get
			{ 
				return this._InnerExtentStart;
			}
			set
			{ 
				this._InnerExtentStart = value; 
				this.Invalidate( );
			}
		}

		#endregion InnerExtentStart

		#region InnerExtentEnd
		private double _InnerExtentEnd = 75;

		/// <summary>
		/// Gets or sets the distance between the gauge center and the inner end of the range
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeRange_InnerExtentEnd")]
		[DefaultValue( 75d )]
		public virtual double InnerExtentEnd 
		{
			get
			{ 
				return this._InnerExtentEnd;
			}
			set
			{ 
				this._InnerExtentEnd = value; 
				this.Invalidate( );
			}
		}

		#endregion InnerExtentEnd

		#region OuterExtent
		private double _OuterExtent = 100;

		/// <summary>
		/// Gets or sets the distance between the gauge center and the outer edge of the range
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeRange_OuterExtent")]
		[DefaultValue( 100d )]
		public virtual double OuterExtent 
		{
			get
			{ 
				return this._OuterExtent;
			}
			set
			{ 
				this._OuterExtent = value; 
				this.Invalidate( );
			}
		}

		#endregion OuterExtent

		#region Shadow

		/// <summary>
		/// Gets or sets the Shadow object which controls the shadow appearance of this RadialGaugeRange
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeRange_Shadow")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		public virtual Shadow Shadow 
		{
			get
			{ 
				return this._Shadow;
			}
		}
	
		/// <summary>
		/// Returns true if the Shadow object has properties which should be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeShadow( )
		{ 
			return this._Shadow != null && this._Shadow.ShouldSerialize( );
		}

		#endregion Shadow

		#endregion Properties

		#region FillSceneGraph
		/// <summary>
		/// Appends this RadialGaugeRange's representation to a Scene
		/// </summary>
		/// <param name="scene">The PrimitiveCollection representing the Scene</param>
		/// <param name="gaugeBounds">The bounds of the gauge</param>
		public override void FillSceneGraph( PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds )
		{
			RadialGaugeScale scale = this.Scale as RadialGaugeScale;
			if ( scale == null || this.Visible == false )
				return;

			Arc arc = new Arc();

			arc.Bounds = System.Drawing.Rectangle.Round( 
				Geometry.PercentOfBounds( gaugeBounds, this.OuterExtent ) );

			arc.StartAngle = scale.Map( this.StartValue );
			arc.EndAngle = scale.Map( this.EndValue );
			
			// Calculate the inner radius extents.
			arc.InnerExtentStart = this.InnerExtentStart / this.OuterExtent * 100;
			arc.InnerExtentEnd = this.InnerExtentEnd / this.OuterExtent * 100;			
			
			// Finally set all the appearance parameters.
			arc.BrushElement = this.BrushElement;
			arc.StrokeElement = this.StrokeElement;
			arc.Element = this;

			scene.Add( this.Shadow.GetShadowPrimitive( arc ) );
			scene.Add( arc );
		}
		#endregion FillSceneGraph
	
		#region ToString
		/// <summary>
		/// Returns a string representation of this range
		/// </summary>
		/// <returns>A string representation of this range</returns>
		public override string ToString()
		{ 
			if ( this.Key != null && this.Key.Length > 0 )
			{
				return this.Key;
			}
			else
			{
				string output = SR.GetString( "SR_Radial_Gauge_Range" );

				if ( this.StartValue != null && this.EndValue != null )
				{
					output = output + ": " + this.StartValue.ToString() + " - " + this.EndValue.ToString();
				}
			
				return output;
			}
		}
		#endregion ToString
	
		#region Cloning

		/// <summary>
		/// Creates a clone of this range
		/// </summary>
		/// <returns>A clone of this range</returns>
		public virtual RadialGaugeRange Clone()
		{
			RadialGaugeRange _clone = new RadialGaugeRange();
            _clone.SetComponent(this.GaugeComponent);

            if (this.BrushElement != null)
            {
                _clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
            }

            if (this.StrokeElement != null)
            {
                _clone.StrokeElement = this.StrokeElement.Clone();
            }

			_clone._Shadow = this.Shadow.Clone();
			_clone.StartValue = this.StartValue;
			_clone.EndValue = this.EndValue;
			_clone.InnerExtentStart = this.InnerExtentStart;
			_clone.InnerExtentEnd = this.InnerExtentEnd;
			_clone.OuterExtent = this.OuterExtent;
			_clone.Key = this.Key;
			_clone.Visible = this.Visible;

			return _clone;
		}

		/// <summary>
		/// Creates a clone of this range
		/// </summary>
		/// <returns>A clone of this range</returns>
		protected internal override GaugeCollectionObject OnClone()
		{ 
			return this.Clone();
		}

		#endregion Cloning

		#region Miscellaneous

		/// <summary>
		/// Sets the owner of this object
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{ 
			base.SetComponent(gaugeComponent);
			this.Shadow.SetComponent(gaugeComponent);
		}
		#endregion Miscellaneous
	}
}
