using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a region within a gauge for placing markers and ranges.
	/// </summary>
	public abstract class GaugeScale : GaugeCollectionObject
	{
		#region Member Variables

		private Gauge _Gauge = null;

		private BrushElementCollection _BrushElements = new BrushElementCollection( );

		private AxisCollection _Axes = new AxisCollection( );

		private StrokeElement _StrokeElement;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Used internally by the control to initialize objects, and should not be called directly by the consumer of the control.
		/// </summary>
		protected GaugeScale( IGaugeComponent gaugeComponent ) : base( gaugeComponent )		
		{
		}
		#endregion // Constructor

		#region BrushElement

		/// <summary>
		/// Returns an object that is used to specify the characteristics of the fill.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("SR_GaugeSection_BrushElement")]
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
		/// Returns a collection object of brush elements.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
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
		/// Returns an object that is used to specify the characteristics of the stroke that is used to outline the <see cref="GaugeScale"/> object.
		/// </summary>
		[LocalizedDescription("SR_GaugeSection_StrokeElement")]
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

				if (value != null )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate( );
			}
		}

		/// <summary>
		/// Returns whether the serialization engine should serialize the StrokeElement.
		/// </summary>
		/// <returns>True if the serialization engine should serialize the StrokeElement object; otherwise false.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeStrokeElement()
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}

		#endregion // StrokeElement

		#region Axis

		/// <summary>
		/// Provides a means by which the settings for numeric mapping can be specified by consumers of the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("SR_GaugeSection_Scale")]
		public virtual Axis Axis
		{
			get
			{
				if ( null != this.Axes && this.Axes.Count > 0 )
					return this.Axes[0];
				return null;
			}
			set
			{
				this.Axes.Clear( );
				this.Axes.Add( value );
			}
		}

		/// <summary>
		/// Returns a collection of <see cref="Axis"/> objects.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual AxisCollection Axes { get { return this._Axes; } }

		/// <summary>
		/// Returns whether the serialization engine should serialize the Axes collection.
		/// </summary>
		/// <returns>True if the serialization engine should serialize the Axes collection; otherwise false.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAxes( )
		{
			return null != this._Axes && this._Axes.ShouldSerialize( );
		}

		#endregion //Axis

		#region Gauge
		/// <summary>
		/// Returns the <see cref="Gauge"/> that owns this scale.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual Gauge Gauge
		{
			get
			{
				return this._Gauge;
			}
		}

		internal void SetGauge( Gauge gauge )
		{
			this._Gauge = gauge;
		}

		#endregion //Gauge

		#region ShouldSerialize
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeAxes() ||
				this.ShouldSerializeBrushElements() || this.ShouldSerializeStrokeElement();
		}		
		#endregion //ShouldSerialize

		#region SetComponent

		/// <summary>
		/// Used internally to associate the gauge element with the gauge component provider object.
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

		#region FillSceneGraph

		/// <summary>
		/// Called by the control to fill drawing primitives.
		/// </summary>
        public abstract void FillSceneGraph(PrimitiveCollection sceneGraph, Rectangle gaugeBounds );

		#endregion //FillSceneGraph

		#region GetRanges

		/// <summary>
		/// Returns the range collection object associated with the in the scale object.
		/// </summary>
		public abstract GaugeRangeCollection GetRanges();

		#endregion // GetRanges

		#region GetLabels

		/// <summary>
		/// Returns the <see cref="GaugeScaleLabelsAppearance"/> object associated with the scale object.
		/// </summary>
		public abstract GaugeScaleLabelsAppearance GetLabels();

		#endregion // GetLabels

		#region GetMajorTickmarks

		/// <summary>
		/// Returns the <see cref="GaugeScaleTickmarkAppearance"/> object for major tick markers on the scale object.
		/// </summary>
		public abstract GaugeScaleTickmarkAppearance GetMajorTickmarks();

		#endregion // GetMajorTickmarks

		#region GetMinorTickmarks

		/// <summary>
		/// Returns the <see cref="GaugeScaleTickmarkAppearance"/> object for minor tick markers on the scale object.
		/// </summary>
		public abstract GaugeScaleTickmarkAppearance GetMinorTickmarks();

		#endregion // GetMinorTickmarks
	}
}
