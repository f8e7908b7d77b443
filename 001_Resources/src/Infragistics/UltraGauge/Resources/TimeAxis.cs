using System;
using System.Collections ;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A Gauge axis that represents a value of time (specified in <see cref="DateTime"/> and <see cref="TimeSpan"/> structures).
	/// </summary>
	public class TimeAxis : Axis
	{
		/// <summary>
		/// Initializes a Axis instance.
		/// </summary>
		/// <param name="startValue">Minimum date value on the axis - the lowest date value on the axis.</param>
		/// <param name="endValue">Maximum date value on the axis - the highest date value on the axis.</param>
		/// <param name="tickmarkInterval">Minimum time interval for a tickmark.</param>
		public TimeAxis(DateTime startValue, DateTime endValue, TimeSpan tickmarkInterval) : this(null)
		{
			StartValue		 = startValue;
			EndValue		 = endValue;
			TickmarkInterval = tickmarkInterval;
		}

		/// <summary>
		/// Initializes a Axis instance.
		/// </summary>
		public TimeAxis() : this(null)
		{
		}


		private DateTime _StartValue = DateTime.MinValue;
		private DateTime _EndValue = DateTime.MinValue;
		private TimeSpan _TickmarkInterval = TimeSpan.MinValue;

		/// <summary>
		/// Private constructor.
		/// </summary>
		/// <param name="gaugeComponent"><see cref="IGaugeComponent"/> instance.</param>
		protected internal TimeAxis ( IGaugeComponent gaugeComponent ) : base(gaugeComponent)
		{}

		
		/// <summary>
		/// The minimum <see cref="DateTime"/> of the Axis.
		/// </summary>
		[LocalizedDescription( "SR_TimeAxis_StartValue" )]
		[DefaultValue( typeof( System.DateTime ), "")]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		public virtual DateTime StartValue
		{
			get
			{
				return _StartValue ;
			}
			set
			{
				_StartValue = value ;
				Invalidate();
			}
		}

		/// <summary>
		/// The maximum <see cref="DateTime"/> on the Axis.
		/// </summary>
		[DefaultValue( typeof( System.DateTime ), "" )]
		[LocalizedDescription( "SR_TimeAxis_EndValue" )]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		public virtual DateTime EndValue
		{
			get
			{
				return _EndValue ;
			}
			set
			{
				_EndValue = value ;
				Invalidate();
			}
		}

		/// <summary>
		/// Determines how the tickmarks are spaced.
		/// </summary>
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		[DefaultValue( typeof( TimeSpan ), "" )]
		[LocalizedDescription( "SR_TimeAxis_TickmarkInterval" )]
		public virtual TimeSpan TickmarkInterval
		{
			get
			{
				return _TickmarkInterval ;
			}
			set
			{
				_TickmarkInterval = value ;
				Invalidate();
			}
		}


		/// <summary>
		/// Get date range tickmark values.
		/// </summary>
		/// <param name="frequency">Return every x tickmarks.</param>
		/// <param name="postInitial">Ignore first x from start.</param>
		/// <param name="preTerminal">Ignore last x tickmarks from end.</param>
		/// <returns><see cref="DateTime"/> array of tickmarks.</returns>
		public virtual DateTime[] GetDateTimeTickmarks(double frequency, double postInitial, double preTerminal)
		{
			if ( frequency == 0 )
				frequency = 1;

			bool invalid = 
				(StartValue > EndValue && TickmarkInterval.Ticks >= 0) ||
				(EndValue > StartValue && TickmarkInterval.Ticks <= 0) ||
				(TickmarkInterval.Ticks == 0) ||
				((double)TickmarkInterval.Ticks / (EndValue - StartValue).Ticks < 0.0001);

			if ( invalid ) 
				return null ;
			
			System.Collections.ArrayList arrayList = new ArrayList( );

			long dir = TickmarkInterval.Ticks > 0 ? 1 : -1;
			for (DateTime t = StartValue + new TimeSpan((long)(postInitial * dir)); dir > 0 ? t <= EndValue - new TimeSpan((long)(preTerminal * dir)) : t >= EndValue - new TimeSpan((long)(preTerminal * dir)); t += new TimeSpan((long)(TickmarkInterval.Ticks *frequency)) )
				arrayList.Add( t ) ;
			
			return ( DateTime[] ) arrayList.ToArray( typeof( DateTime ) ) ;
		}

		/// <summary>
		/// Get axis tickmark values.
		/// </summary>
		/// <param name="frequency">Return every x tickmarks.</param>
		/// <param name="postInitial">Ignore first x from start.</param>
		/// <param name="preTerminal">Ignore last x tickmarks from end.</param>
		/// <returns><see cref="DateTime"/> array of tickmarks.</returns>
		public override Array GetTickmarkValues( double frequency, double postInitial, double preTerminal )
		{
			return GetDateTimeTickmarks( frequency, postInitial, preTerminal );
		}

		/// <summary>
		/// Gets a minimum axis value.
		/// </summary>
		/// <returns>Start value.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object GetStartValue()
		{
			return StartValue;
		}

		/// <summary>
		/// Gets a maximum axis value.
		/// </summary>
		/// <returns>End value.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object GetEndValue()
		{
			return EndValue;
		}

		/// <summary>
		/// Gets a tickmark interval.
		/// </summary>
		/// <returns>Tickmark interval.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object GetTickmarkInterval()
		{
			return TickmarkInterval;
		}

		/// <summary>
		/// Conversion of this axis value into a double.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>Double.</returns>
		public override double NumericOf( object value )
		{
			if ( value is DateTime )
                return ((DateTime)value).Ticks;

			if ( value is System.TimeSpan )
				return ((System.TimeSpan)value).Ticks;

			if ( value == null )
				return double.NaN;

			else
			{
				double numericTime = double.NaN;
				try 
				{
					DateTime dateVal = DateTime.Parse( value.ToString( ) );
					numericTime = dateVal.Ticks;
				}
				catch ( System.FormatException )
				{
					numericTime = double.NaN; 
				}

				return numericTime;
			}
		}

		/// <summary>
		/// Convert a double into an appropriated value of this axis type for the range.
		/// </summary>
		/// <param name="numericValue">Double to convert.</param>
		/// <returns>Converted record fitting this axis.</returns>
		public override object InverseNumericOf( double numericValue )
		{
			#pragma warning disable 618
			return new DateTime( (long)numericValue );
			#pragma warning restore 618
		}

		#region GaugeCollectionObject implementers
		/// <summary>
		/// Clone this <see cref="TimeAxis"/> instance.
		/// </summary>
		/// <returns><see cref="GaugeCollectionObject"/> instance.</returns>
		protected internal override GaugeCollectionObject OnClone ()
		{
			return Clone();
		}

	
		/// <summary>
		/// Clones this <see cref="TimeAxis"/> instance.
		/// </summary>
		/// <returns>Returns a copy of the <see cref="TimeAxis"/>.</returns>
		public virtual TimeAxis Clone()
		{
			TimeAxis axis = new TimeAxis();
			axis.StartValue = this.StartValue;
			axis.EndValue = this.EndValue; 
			axis.TickmarkInterval = this.TickmarkInterval;
			axis.SetComponent( this.GaugeComponent );
			return axis;
		}
		
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || !_StartValue.Equals(DateTime.MinValue) || !_EndValue.Equals(DateTime.MinValue) || !_TickmarkInterval.Equals(TimeSpan.MinValue);
		}
		#endregion GaugeCollectionObject implementers

		/// <summary>
		/// Sets the minimum axis value.
		/// </summary>
		/// <param name="startValue">New minimum value.</param>
		public override void SetStartValue( object startValue )
		{
			StartValue = Convert.ToDateTime( startValue );
		}

		/// <summary>
		/// Sets the maximum axis value.
		/// </summary>
		/// <param name="endValue">New maximum value.</param>
		public override void SetEndValue( object endValue )
		{
			EndValue = Convert.ToDateTime( endValue );
		}

		/// <summary>
		/// Sets the tickmark interval of an axis.
		/// </summary>
		/// <param name="tickmarkInterval">New tickmark interval.</param>
		public override void SetTickmarkInterval( object tickmarkInterval )
		{
			TickmarkInterval = (TimeSpan)tickmarkInterval;
		}
	}
}
