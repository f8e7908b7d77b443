using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A Gauge axis that represents numeric values.
	/// </summary>
	/// <remarks>
	/// <p class="body">Many of the UltraGauge elements deal with values and ranges of values.  The NumericAxis allows you to represent these ranges as a real number (double).  You specify the start value, end value, and a tickmark interval.
	/// </p>
	/// <p class="body">In this example we create a NumericAxis with start and endvalue properties set to zero and ten respectively.  We then apply that NumericAxis to the <see cref="ultragauge_gauge.Scales">Scales</see> element of the linear gauge causing it to look like a standard ruler.
	/// </p>
	/// <p class="body"><b>Code Snippit </b>(C#)</p>
	/// <code>
	/// UltraGauge ultraGauge = new UltraGauge( );
	/// ultraGauge.Location = new System.Drawing.Point( 0, 0 );
	/// ultraGauge.Name = "ultraGauge";
	/// ultraGauge.Size = new System.Drawing.Size( 500, 500 );
	/// ultraGauge.TabIndex = 0;
	/// ultraGauge.Dock = DockStyle.Fill;
	/// 
	/// LinearGauge fieldGauge = new LinearGauge( ultraGauge.Gauges,
	/// 	   new Rectangle( 50, 40, 400, 60 ),
	/// 	   new Rectangle( 0, 0, 500, 500 ),
	/// 	   LinearGauge.GAUGE_TYPE_HORIZONTAL,
	/// 	   LinearGauge.GAUGE_SCALE_BOTTOM );
	/// 
	/// NumericAxis sizedAxis = new NumericAxis( );
	/// sizedAxis.StartValue = 0;
	/// sizedAxis.EndValue = 10;
	/// sizedAxis.TickmarkInterval = 1;
	/// 
	/// fieldGauge.Scales.Primary.Axis = sizedAxis;
	/// 
	/// ultraGauge.Gauges.Add( fieldGauge );
	/// 
	/// panel1.Controls.Add( ultraGauge );
	/// </code>
	/// </remarks>
	/// <seealso cref="TimeAxis"/>
	public class NumericAxis : Axis
	{
		/// <summary>
		/// Initializes a NumericAxis instance.
		/// </summary>
		/// <param name="startValue">Minimum value on the axis - the lowest value on the axis.</param>
		/// <param name="endValue">Maximum value on the axis - the highest value on the axis.</param>
		/// <param name="tickmarkInterval">Size of one interval between tickmarks.</param>
		public NumericAxis ( double startValue, double endValue, double tickmarkInterval ) : this( null )
		{
			StartValue = startValue;
			EndValue = endValue;
			TickmarkInterval = tickmarkInterval;
		}

		/// <summary>
		/// Initializes a NumericAxis instance.
		/// </summary>
		public NumericAxis () : this( null )
		{
		}


		private double _StartValue;
		private double _EndValue = 10d;
		private double _TickmarkInterval = 1d;

		/// <summary>
		/// Private constructor.
		/// </summary>
		/// <param name="gaugeComponent"><see cref="IGaugeComponent"/> instance.</param>
		protected internal NumericAxis ( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		/// <summary>
		/// The minimum value of the Axis.
		/// </summary>
		[LocalizedDescription( "SR_NumericAxis_StartValue" )]
		[DefaultValue( 0d )]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		public virtual double StartValue
		{
			get
			{
				return _StartValue;
			}
			set
			{
				_StartValue = value;
				Invalidate( );
			}
		}

		/// <summary>
		/// The maximum value on the Axis.
		/// </summary>
		[DefaultValue( 10d )]
		[LocalizedDescription( "SR_NumericAxis_EndValue" )]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		public virtual double EndValue
		{
			get
			{
				return _EndValue;
			}
			set
			{
				_EndValue = value;
				Invalidate( );
			}
		}

		/// <summary>
		/// Determines how the tickmarks are spaced.
		/// </summary>
		[DefaultValue( 1d )]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.Attribute )]
		[LocalizedDescription( "SR_NumericAxis_TickmarkInterval" )]
		public virtual double TickmarkInterval
		{
			get
			{
				return _TickmarkInterval;
			}
			set
			{
				_TickmarkInterval = value;
				Invalidate( );
			}
		}


		/// <summary>
		/// Get tickmark values for this axis.
		/// </summary>
		/// <param name="frequency">Return every x tickmarks.</param>
		/// <param name="postInitial">Ignore tickmarks this far from the start.</param>
		/// <param name="preTerminal">Start ignoring tickmarks this far from the end.</param>
		/// <returns>An array of tickmarks.</returns>
		public virtual double[] GetNumericTickmarks( double frequency, double postInitial, double preTerminal )
		{
			bool invalid =
				( StartValue >= EndValue && ( TickmarkInterval >= 0 ) ) ||
				( EndValue >= StartValue && ( TickmarkInterval <= 0 ) );
			if ( invalid )
				return null;

			ArrayList arrayList = new ArrayList( );

			decimal sv = ( decimal )( double )StartValue;
			decimal ev = ( decimal )( double )EndValue;
			decimal ti = ( decimal )( double )TickmarkInterval;
			decimal fr = ( decimal )frequency;
			decimal pi = ( decimal )postInitial;
			decimal pt = ( decimal )preTerminal;

			if ( fr == 0 )
				fr = 1;

			decimal dir = ti < 0 ? -1 : 1;
			for ( decimal v = sv + pi * dir; ( ev - pt * dir - v ) * dir >= 0; v = v + ti * fr )
				arrayList.Add( ( double )v );

			return ( double[] )arrayList.ToArray( typeof( double ) );
		}

		/// <summary>
		/// Returns an array of numeric values along this axis.
		/// </summary>
		/// <param name="frequency">Frequency of occurrence.</param>
		/// <param name="postInitial">Initial value.</param>
		/// <param name="preTerminal">Start value.</param>
		/// <returns>An array of <see cref="double"/> values.</returns>
		public override Array GetTickmarkValues( double frequency, double postInitial, double preTerminal )
		{
			return GetNumericTickmarks( frequency, postInitial, preTerminal );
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
		/// <param name="value">Object to convert.</param>
		/// <returns>Double.</returns>
		public override double NumericOf( object value )
		{
			return MathUtil.GetDouble( value );
		}

		/// <summary>
		/// Convert a double into an appropriated value of this axis type for the range.
		/// </summary>
		/// <param name="numericValue">Double to convert.</param>
		/// <returns>Converted record fitting this axis.</returns>
		public override object InverseNumericOf( double numericValue )
		{
			return numericValue;
		}
		

		#region GaugeCollectionObject implementers
		/// <summary>
		/// Clones this <see cref="NumericAxis"/> instance.
		/// </summary>
		/// <returns><see cref="GaugeCollectionObject"/> instance.</returns>
		protected internal override GaugeCollectionObject OnClone ()
		{
			return Clone();
		}

	
		/// <summary>
		/// Clones this <see cref="NumericAxis"/> instance.
		/// </summary>
		/// <returns>Returns a copy of the <see cref="NumericAxis"/>.</returns>
		public virtual NumericAxis Clone()
		{
			NumericAxis axis = new NumericAxis();
			axis.StartValue = this.StartValue;
			axis.EndValue = this.EndValue; 
			axis.TickmarkInterval = this.TickmarkInterval;
			axis.SetComponent( this.GaugeComponent );
			return axis;
		}

		
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || _StartValue != 0d || _EndValue != 10d || _TickmarkInterval != 1d;
		}
		#endregion GaugeCollectionObject implementers

		/// <summary>
		/// Sets the minimum axis value.
		/// </summary>
		/// <param name="startValue">New minimum value.</param>
		public override void SetStartValue( object startValue )
		{
			StartValue = Convert.ToDouble( startValue );
		}

		/// <summary>
		/// Sets the maximum axis value.
		/// </summary>
		/// <param name="endValue">New maximum value.</param>
		public override void SetEndValue( object endValue )
		{
			EndValue = Convert.ToDouble( endValue );
		}

		/// <summary>
		/// Sets the tickmark interval of an axis.
		/// </summary>
		/// <param name="tickmarkInterval">New tickmark interval.</param>
		public override void SetTickmarkInterval( object tickmarkInterval )
		{
			TickmarkInterval = Convert.ToDouble( tickmarkInterval );
		}
	}
}
