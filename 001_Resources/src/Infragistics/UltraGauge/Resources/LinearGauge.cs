using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;
using System.Security.Permissions;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Used to specified a linear gauge in an <see cref="UltraGauge"/>.
	/// </summary>
	public class LinearGauge : Gauge
	{
		private LinearGaugeScaleCollection	_Scales;
		private LinearOrientation				_Orientation		= LinearOrientation.Horizontal;

		/// <summary>
		/// Creates a new instance of the <see cref="LinearGauge"/> class.
		/// </summary>
		public LinearGauge() : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGauge"/> class.
		/// </summary>
		protected internal LinearGauge( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{			
			_Scales = new LinearGaugeScaleCollection( gaugeComponent );
			this.Scales.SetGauge( this );			
		}
		

		/// <summary>
		/// Returns the linear scales associated with this gauge.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGauge_Scales"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual LinearGaugeScaleCollection Scales
		{
			get
			{
				return _Scales;
			}
		}
		
		/// <summary>
		/// Returns true is the scales property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeScales()
		{
			return _Scales != null && _Scales.ShouldSerialize();
		}
		

		/// <summary>
		/// Gets or sets the orientation. Possibles values are defined by the <see cref="LinearOrientation"/> enumeration.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGauge_Orientation"),
		DefaultValue(LinearOrientation.Horizontal)
		]
		public virtual LinearOrientation Orientation
		{
			get
			{
				return _Orientation;
			}
			set
			{
				_Orientation = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Draws all objects in the gauge to the specified <see cref="PrimitiveCollection"/>.
		/// </summary>
		/// <param name="scene">The <see cref="PrimitiveCollection"/> to which objects should be drawn.</param>
		public override void FillSceneGraph( PrimitiveCollection scene )
		{
			base.FillSceneGraph( scene );

			foreach (LinearGaugeScale scale in this.Scales)
			{
				scale.SetGauge( this );
				scale.FillSceneGraph( scene, this.RenderBounds );
			}
		}		

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		/// <seealso cref="ICloneable"/>
		public virtual LinearGauge Clone()
		{
			LinearGauge result = new LinearGauge();
			result.Bounds 		= this.Bounds;
			result.BoundsMeasure = this.BoundsMeasure;

			if ( this.Margin != null ) 
			{
				result.Margin	= ( Margin )this.Margin.Clone();
			}

			if ( this.BrushElement != null )
			{
				result.BrushElement = this.BrushElement.OnClone() as BrushElement;
			}
			result.SetComponent( this.GaugeComponent );
			result.Key			= this.Key;
			result.RenderBounds	= this.RenderBounds;

			if ( this.StrokeElement != null )
			{
				result.StrokeElement = this.StrokeElement.Clone();
			}
			result._Scales			= this.Scales.Clone() as LinearGaugeScaleCollection;
			result.Orientation	= this.Orientation;
			result.Visible		= this.Visible;
			result.CornerExtent	= this.CornerExtent;
			result.Square		= this.Square;

			return result;
		}

		/// <summary>
		/// Performs a deep copy of the object.
		/// </summary>
		/// <returns>Returns a copy of the current object.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
		
		/// <summary>
		/// Returns a <see cref="String"/> representing the current object.
		/// </summary>
		/// <returns>A string containing the description of this object.</returns>
		public override string ToString()
		{
			string result = SR.GetString("SR_Linear_Gauge");

			if (this.Key != null && this.Key.Length > 0)
			{
				result += ": " + this.Key;
			}

			return result;
		}

		/// <summary>
		/// Sets the gauge component (and internal objects).
		/// </summary>
		/// <param name="gaugeComponent">Parent surface.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);
			this.Scales.SetComponent (gaugeComponent);
		}
	}
}
