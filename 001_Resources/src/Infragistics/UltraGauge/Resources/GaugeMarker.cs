using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing.Design;

using System.Windows.Forms;

using Infragistics;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a generic marker for a <see cref="GaugeScale"/> object.
	/// </summary>
	public abstract class GaugeMarker : GaugeCollectionObject
	{
		#region Member Variables

		private BrushElementCollection _BrushElements = new BrushElementCollection( );

		private List<GaugeRange> _RangesInside = new List<GaugeRange>( );

		private bool _Visible = true;

		private GaugeMarkerResponse _Response;
		private StrokeElement _StrokeElement;
		private object _Value;
		private object _Precision;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>GaugeMarker</b> object.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that belongs to the gauge element.</param>
		protected GaugeMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )		
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );

			this._Response = new GaugeMarkerResponse( gaugeComponent, this as IHaveAxis );
		}
		#endregion // Constructor

		#region Response

		/// <summary>
		/// Provides control over the appearance and behavior of the pointer.
		/// </summary>
		[ LocalizedDescription("SR_GaugeMarker_Response") ]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public virtual GaugeMarkerResponse Response
		{
			get
			{
				return this._Response;
			}
		}

		#endregion // Response

		#region StrokeElement

		/// <summary>
		/// Returns an object that is used to specify the characteristics of the stroke that is used to outline the marker.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_GaugeMarker_StrokeElement")]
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

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns whether the serialization engine should serialize the StrokeElement.
		/// </summary>
		/// <returns>True if the serialization engine should serialize the StrokeElement object; otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}


		#endregion // StrokeElement

		#region BrushElement

		/// <summary>
		/// Returns an object that is used to specify the characteristics of the fill.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[LocalizedDescription("SR_GaugeMarker_BrushElement")]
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
		[Browsable(false)]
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

		#region Value

		/// <summary>
		/// Gets/sets the value of the marker. The value specifies the location of the marker along 
		/// the <see cref="Axis"/> of the related scale.
		/// </summary>
		[Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[TypeConverter(typeof(ScalarValueConverter))]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		public virtual object Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				// We need to know if the value really changed or not.  If it didn't really change, we don't want to trigger the
				// OnValueChanged event when they set it.
				// 

				bool changed = !MathUtil.ScalarValueCompare( value, this.Value );

				this._Value = value;

				if ( changed )
					this.OnValueChanged( );

				if ( this.Response.Enabled )
					this.Response.NewValue( value );
				else
					this.Invalidate( );
			}
		}

		/// <summary>
		/// The value of the marker expressed as a string.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(null)]
		public virtual string ValueString
		{
			get
			{
				if ( this.Value == null )
					return null;

				return new ScalarValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, this.Value, typeof(string)) as string;
			}
			set
			{
				this.Value = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
			}
		}

		/// <summary>
		/// Returns a list of <see cref="GaugeRange"/> objects, one or more of which contain the marker value.
		/// </summary>
		private List<GaugeRange> RangesInside
		{
			get
			{
				return this._RangesInside;
			}
		}

		/// <summary>
		/// Sets the current list of ranges the marker inside.
		/// </summary>
		protected virtual void SetRangesInside(List<GaugeRange> rangesInside)
		{
			Infragistics.Win.UltraWinGauge.UltraGauge ultraGauge = this.GaugeComponent as Infragistics.Win.UltraWinGauge.UltraGauge;

			for (int i = 0; i < this.RangesInside.Count; i++)
			{
				GaugeRange curRange = this.RangesInside[i];

				// If this range is not in the new list of ranges, fire the OnRangeLeave event and remove the 
				// range from the sorted RangesInside list.
				//
				if (rangesInside.Contains(curRange) == false)
				{
					if (null != ultraGauge)
						ultraGauge.OnRangeLeave(new RangeEventArgs(curRange, this));

					this.RangesInside.RemoveAt(i);
					i--;
				}
				else
				{
					// Only remove ranges from the new list that were contained in the old list.
					rangesInside.Remove(curRange);
				}
			}
			
			for (int i = 0; i < rangesInside.Count; i++)
			{
				if (null != ultraGauge)
				{
					GaugeRange curRange = rangesInside[i];
					
					// Fire the OnRangeEnter event for the newly entered ranges
					ultraGauge.OnRangeEnter(new RangeEventArgs(curRange, this));
				}
			}

			// Add the new list to the sorted RangesInside list
			this.RangesInside.AddRange( rangesInside );	
			// Clear the list being passed in.
			rangesInside.Clear();
		}

		/// <summary>
		/// Updates the list of <see cref="GaugeRange"/> objects that enclose the marker value.
		/// </summary>
		internal void UpdateRangesInside()
		{
			// No reason to update if the ranges don't belong to a gauge
			if (null == this.GaugeComponent)
				return;
			
			double value = MathUtil.GetDouble(this.Value);
			
			DateTime dateValue = DateTime.MinValue;
			if ( this.Value is DateTime )
				dateValue = (DateTime)this.Value;
			
			GaugeScale scale = this.GetScale();
			
			// No reason to update if the ranges don't belong to a scale.
			if (null != scale)
			{
				GaugeRangeCollection ranges = scale.GetRanges();

				if (null != ranges)
				{
					// Create a new list that will contain all the ranges the marker lies in.
					List<GaugeRange> rangesInside = new List<GaugeRange>();

					// Loop through all ranges to determine which of them contain the marker
					for (int i = 0; i < ranges.Count; i++)
					{
						GaugeRange curRange = ranges.GetRange(i);

						if (null != curRange)
						{
							// If this marker's value is within the range (numeric or datetime)
							if (curRange.InRange(value) || curRange.InRange(dateValue))
							{
								// Add the range to the list we're building
								rangesInside.Add(curRange);
							}
						}
					}

					// Set the list of ranges inside
					this.SetRangesInside(rangesInside);
				}
			}
		}

		/// <summary>
		/// Called when the <b>Value</b> property has changed.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			if ( this.GaugeComponent != null )
				this.GaugeComponent.OnMarkerValueChanged( new MarkerEventArgs( this ) );

			this.UpdateRangesInside();
		}

		#endregion // Value

		#region Precision

		/// <summary>
		/// Gets/sets an object used to compute the precision.
		/// </summary>
		[Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("SR_GaugeMarker_Precision")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ScalarValueConverter))]
		[DefaultValue(null)]
		public virtual object Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				this._Precision = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The <b>Precision</b> property expressed as a string.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.Attribute)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(null)]
		public virtual string PrecisionString
		{
			get 
			{ 
				if ( null == this.Precision )
					return null;

				return new ScalarValueConverter().ConvertTo( null, CultureInfo.InvariantCulture, this.Precision, typeof( string ) ) as string; 

			}
			set
			{ 
				this.Precision = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
			}
		}

		#endregion // Precision

		#region Visible

		/// <summary>
		/// Determines whether the marker is visible.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("SR_GaugeMarker_Visible")]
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

		#region FillSceneGraph
        /// <summary>
        /// Adds the drawing objects for the <b>GaugeMarker</b> object to the PrimitiveCollection; called by the gauge control.
        /// </summary>
        /// <param name="scene">The PrimitiveCollection to which the drawing objects for the marker are added.</param>
        /// <param name="gaugeBounds">The workbounds of the marker.</param>
        /// <seealso cref="PrimitiveCollection"/>
        public abstract void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds );

		#endregion //FillSceneGraph

		#region SetComponent

		/// <summary>
		/// Method called internally, and should not be called by the consumer of the conrol. 
		/// </summary>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( this.GaugeComponent );

			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( this.GaugeComponent );

			this.Response.SetComponent( gaugeComponent );

			this.UpdateRangesInside();
		}
		#endregion //SetComponent

		#region GetScale

		/// <summary>
		/// Returns the <see cref="GaugeScale"/> object to which the marker belongs.
		/// </summary>
		public abstract GaugeScale GetScale();

		#endregion // GetScale
	}

	#region GaugeMarkerResponse

	/// <summary>
	/// Class that defines the properties that control over the appearance and behavior of the pointer in response
	/// to a change in value.
	/// </summary>
	public class GaugeMarkerResponse : GaugeAppearanceObject
	{
		#region Member Variables

		private bool _Enabled;
		private TimeSpan _RefreshRate = new TimeSpan( 0, 0, 0, 0, 100 );
		private TimeSpan _ResponseTime = new TimeSpan( 0, 0, 1 );
		private object _PreviousValue;
		private object _NextValue;
		private double _StaticGain = 1.0;

		private IHaveAxis _AxisProvider;

		private System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer( );
		private System.Diagnostics.Stopwatch _StopWatch = new System.Diagnostics.Stopwatch( );

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new <see cref="GaugeMarkerResponse"/> object.
		/// </summary>
		public GaugeMarkerResponse( ) : this( null, null )
		{
		}

		/// <summary>
		/// Constructor. Initializes a new <see cref="GaugeMarkerResponse"/> object wth the specified gauge component.
		/// </summary>
		public GaugeMarkerResponse( IGaugeComponent gaugeComponent, IHaveAxis axisProvider ) : base( gaugeComponent )
		{
			this.Timer.Tick += new EventHandler( this.Timer_Tick );

			this.AxisProvider = axisProvider;
		}

		#endregion // Constructor
		
		#region GetCurrentValue

		/// <summary>
		/// Returns the <b>PreviousValue</b>. This method is provided to make api look homogenous.
		/// </summary>
		public object GetCurrentValue( )
		{
			return this.PreviousValue;
		}

		#endregion // GetCurrentValue

		#region Timer_Tick

		private void Timer_Tick( object sender, EventArgs e )
		{
			Axis axis = this.AxisProvider.GetAxis( );
			
			if ( axis != null )
			{
				double preV = axis.NumericOf( this.PreviousValue );
				
				double nextV = axis.NumericOf( this.NextValue );
				
				double eventualGain = ( nextV - preV ) / axis.GetNumericRange( );

				double decay = this.ResponseTime.Ticks * ( this.ResponseTime.Ticks / this.RefreshRate.Ticks / 2.0 ) * Math.Abs( eventualGain );

				double expDecayed = Math.Exp( -this.StopWatch.Elapsed.Ticks / decay );

				double currentGain = expDecayed * ( preV - ( this.StaticGain * nextV ) ) + ( this.StaticGain * nextV );

				this.PreviousValue = axis.InverseNumericOf( currentGain );

				if ( currentGain == ( this.StaticGain * nextV ) )
				{
					this.Timer.Stop( );
					this.StopWatch.Stop( );
					this.StopWatch.Reset( );
				}

				this.Invalidate( );
			}
		}
		#endregion // Timer_Tick

		#region RefreshRate

		/// <summary>
		/// Amount of time between animation cycles.
		/// </summary>
		[DefaultValue( typeof( TimeSpan ), "00:00:00.1000000")]
		[LocalizedDescription("SR_GaugeMarkerResponse_RefreshRate")]
		public virtual TimeSpan RefreshRate
		{
			get
			{
				return this._RefreshRate;
			}
			set
			{
				this._RefreshRate = value;
				this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds;
				this.Invalidate( );
			}
		}

		#endregion // RefreshRate

		#region ResponseTime

		/// <summary>
		/// Amount of time it takes for pointer to travel an entire range.
		/// </summary>
		[LocalizedDescription("SR_GaugeMarkerResponse_ResponseTime")]
		[DefaultValue( typeof( TimeSpan ), "00:00:01" )]
		public virtual TimeSpan ResponseTime
		{
			get
			{
				return this._ResponseTime;
			}
			set
			{
				this._ResponseTime = value;
				this.Invalidate( );
			}
		}

		#endregion // ResponseTime

		#region StaticGain

		/// <summary>
		/// A non-negative number describing the ratio of the output change to a change in input value.
		/// </summary>
		[LocalizedDescription("SR_GaugeMarkerResponse_StaticGain")]
		[DefaultValue(1d)]
		public virtual double StaticGain
		{
			get
			{
				return this._StaticGain;
			}
			set
			{
				this._StaticGain = value;
				this.Invalidate( );
			}
		}

		#endregion // StaticGain

		#region Enabled

		/// <summary>
		/// Determines whether animation is enabled.
		/// </summary>
		[LocalizedDescription("SR_GaugeMarkerResponse_Enabled")]
		[DefaultValue(false)]
		public virtual bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				this._Enabled = value;
				this.Invalidate( );
			}
		}

		#endregion // Enabled

		#region Timer

		/// <summary>
		/// Provides ticking and visibility of the pointer animation.
		/// </summary>
		private System.Windows.Forms.Timer Timer
		{
			get
			{
				return this._Timer;
			}
		}

		#endregion // Timer

		#region StopWatch

		/// <summary>
		/// Any time that an elapsed duration needs to be measured for the pointer animation.
		/// </summary>
		private System.Diagnostics.Stopwatch StopWatch
		{
			get
			{
				return this._StopWatch;
			}
		}

		#endregion // StopWatch

		#region PreviousValue

		private object PreviousValue
		{
			get
			{
				return this._PreviousValue;
			}
			set
			{
				this._PreviousValue = value;
			}
		}

		#endregion // PreviousValue

		#region NextValue

		private object NextValue
		{
			get
			{
				return this._NextValue;
			}
			set
			{
				this._NextValue = value;
			}
		}
		#endregion // NextValue

		#region NewValue

		internal void NewValue( object value )
		{
			if ( this.PreviousValue == null )
			{
				this.PreviousValue = value;
			}
			else
			{
				this.NextValue = value;

				if ( !this.Timer.Enabled )
				{
					this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds;
					this.Timer.Start( );
					this.StopWatch.Start( );
				}
			}
		}

		#endregion // NewValue

		#region AxisProvider

		private IHaveAxis AxisProvider
		{
			get
			{
				return this._AxisProvider;
			}
			set
			{
				this._AxisProvider = value;
			}
		}
		#endregion // AxisProvider
	}

	#endregion // GaugeMarkerResponse
}
