using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using Infragistics.Shared;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a range that falls within a gauge scale object.
	/// </summary>
	public abstract class GaugeRange : GaugeCollectionObject, IHaveAxis
	{
		#region Member Variables

		private GaugeScale				_Scale = null;
		private object					_StartValue;
		private object					_EndValue;
		private StrokeElement			_StrokeElement;

		private BrushElementCollection _BrushElements = new BrushElementCollection( );

		private bool _Visible = true;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Called by inheriting classes during initialization.
		/// </summary>
		protected internal GaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent )		
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		#endregion // Constructor

		#region Scale
		/// <summary>
		/// Returns the <see cref="GaugeScale"/> object that contains this instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual GaugeScale Scale
		{
			get
			{
				return this._Scale;
			}
		}

		internal void SetScale( GaugeScale scale )
		{
			this._Scale = scale;
		}

		#endregion //Scale

		#region IHaveAxis Implementation
		Axis IHaveAxis.GetAxis()
		{
			if (null == this.Scale)
				return null;

			return this.Scale.Axis;
		}
		#endregion //IHaveAxis Implementation

		#region StartValue

		/// <summary>
		/// The first value of the range.
		/// </summary>
		[LocalizedDescription("SR_GaugeRange_StartValue")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ScalarValueConverter))]
		[Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public virtual object StartValue
		{
			get
			{
				return this._StartValue;
			}
			set
			{
				this._StartValue = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The <see cref="GaugeRange.StartValue"/> expressed as a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(null)]
		public virtual string StartValueString
		{
			get 
			{ 
				if ( null == this.StartValue )
					return null;

				return new ScalarValueConverter().ConvertTo( null, CultureInfo.InvariantCulture, this.StartValue, typeof(string) ) as string;
			}
			set
			{ 
				this.StartValue = new ScalarValueConverter().ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
		}

		#endregion //StartValue

		#region EndValue

		/// <summary>
		/// The last value of the range.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("SR_GaugeRange_EndValue")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ScalarValueConverter))]
		[Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public virtual object EndValue
		{
			get
			{
				return this._EndValue;
			}
			set
			{
				this._EndValue = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The <see cref="GaugeRange.EndValue"/> expressed as a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable(false)]
		[DefaultValue(null)]
		public virtual string EndValueString
		{
			get
			{ 
				if ( null == this.EndValue )
					return null;

				return new ScalarValueConverter().ConvertTo( null, CultureInfo.InvariantCulture, this.EndValue, typeof(string) ) as string;
			}
			set
			{ 
				this.EndValue = new ScalarValueConverter().ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
		}
		#endregion //EndValue

		#region Visible

		/// <summary>
		/// Determines whether the range is visible.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("SR_GaugeRange_Visible")]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
				this.Invalidate();
			}
		}
		#endregion // Visible

		#region BrushElement

		/// <summary>
		/// Returns an object that is used to specify the characteristics of the fill.
		/// </summary>
		[LocalizedDescription("SR_GaugeRange_BrushElement")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual BrushElement BrushElement
		{
			get
			{
				if ( this.BrushElements != null && this.BrushElements.Count > 0 )
					return this.BrushElements[ 0 ];

				return null;
			}
			set
			{
				this.BrushElements.Clear( );
				this.BrushElements.Add( value );

				if ( value != null )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate( );
			}
		}

		#endregion //BrushElement

		#region BrushElements

		/// <summary>
		/// Returns a collection object of <b>BrushElement</b> objects.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements { get { return this._BrushElements; } }

		/// <summary>
		/// Returns whether the serialization engine should serialize the BrushElements collection.
		/// </summary>
		/// <returns>True if the serialization engine should serialize the BrushElements collection; otherwise false.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBrushElements( )
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize( );
		}

		#endregion //BrushElements

		#region StrokeElement

		/// <summary>
		/// Returns an object that is used to specify the characteristics of the stroke that is used to outline the range.
		/// </summary>
		[LocalizedDescription("SR_GaugeRange_StrokeElement")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return this._StrokeElement;
			}
			set
			{
				this._StrokeElement = value;

				if ( value != null )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate( );
			}
		}

		/// <summary>
		/// Returns whether the serialization engine should serialize the StrokeElement.
		/// </summary>
		/// <returns>True if the serialization engine should serialize the StrokeElement object; otherwise false.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeStrokeElement( )
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize( );
		}

		#endregion // StrokeElement

		#region InRange

		/// <summary>
		/// Returns whether the specified value falls in the range (inclusive of endpoint values).
		/// </summary>
		/// <param name="value">The value to evaluate.</param>
		/// <returns>True if the value falls witin the range; otherwise false.</returns>
		public virtual bool InRange(double value)
		{
			double startValue = MathUtil.GetDouble(this.StartValue);
			double endValue = MathUtil.GetDouble(this.EndValue);

			return MathUtil.BetweenOrEqualTo(value, startValue, endValue);
		}

		/// <summary>
		/// Returns whether the specified value falls in the range (inclusive of endpoint values).
		/// </summary>
		/// <param name="value">The value to evaluate.</param>
		/// <returns>True if the value falls witin the range; otherwise false.</returns>
		public virtual bool InRange(DateTime value)
		{
			// This function compares values that are only DateTimes.  No other types of values can succeed.

			if (this.StartValue is System.DateTime && this.EndValue is System.DateTime)
			{
				DateTime startValue = (DateTime)this.StartValue;
				DateTime endValue	= (DateTime)this.EndValue;
			
				return ((value >= startValue && value <= endValue) || (value >= endValue && value <= startValue));
			}

			return false;
		}
		#endregion //InRange

		#region FillSceneGraph

		/// <summary>
		/// Adds the drawing objects for the range to the PrimitiveCollection; called by the gauge control.
		/// </summary>
		/// <param name="scene">The PrimitiveCollection to which the drawing objects for the range are added.</param>
		/// <param name="gaugeBounds">The workbounds of the range.</param>
		public abstract void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds );

		#endregion //FillSceneGraph

		#region SetComponent

		/// <summary>
		/// Called internally by the gauge control to associate the gauge element with the gauge component object.
		/// </summary>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( gaugeComponent );

			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( gaugeComponent );
		}
		#endregion //SetComponent
	}
}
