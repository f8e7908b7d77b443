using System;
using System.Drawing.Design;
using System.ComponentModel;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Core class that represents a value domain along which a <see cref="ScalarValue">value</see> is specified.
	/// </summary>
	/// <remarks>Axis is the abstract ancestor to two concrete implementations <see cref="NumericAxis"/> and <see cref="TimeAxis"/>.</remarks>
	/// <seealso cref="NumericAxis"/>
	/// <seealso cref="TimeAxis"/>
	[Editor("Infragistics.UltraGauge.Resources.Editor.AxisEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof ( UITypeEditor ) )]
	public abstract class Axis : GaugeCollectionObject
	{
		/// <summary>
		/// Initializes a Axis instance.
		/// </summary>
		/// <param name="gaugeComponent"><see cref="IGaugeComponent"/> instance.</param>
		protected Axis ( IGaugeComponent gaugeComponent ) : base(gaugeComponent)
		{
		}

		/// <summary>
		/// Gets an array of values that represents the values where tickmarks should be located.
		/// </summary>
		/// <returns>An array of values that represents the values where tickmarks should be located.</returns>
		public virtual Array GetTickmarkValues()
		{
			return GetTickmarkValues( 1, 0, 0 );
		}

		/// <summary>
		/// Range of axis normalized to the <see cref="NumericAxis"/> range.
		/// </summary>
		/// <returns>Double.</returns>
		public virtual double GetNumericRange()
		{
			double rangeStart = NumericOf( GetStartValue() );
			double rangeEnd = NumericOf( GetEndValue() );
			return rangeEnd - rangeStart;
		}

		/// <summary>
		/// Start range value normalized to the <see cref="NumericAxis"/> range.
		/// </summary>
		/// <returns>Double</returns>
		public virtual double GetNumericStartValue()
		{
			return NumericOf( GetStartValue() );
		}

		/// <summary>
		/// End range value normalized to the <see cref="NumericAxis"/> range..
		/// </summary>
		/// <returns>Double.</returns>
		public virtual double GetNumericEndValue()
		{
			return NumericOf( GetEndValue() );
		}

		/// <summary>
		/// Maps an axis value (usually a scale value) into a double that falls within the mapMinimum and mapMaximum range.
		/// </summary>
		/// <param name="value">Value to be mapped.</param>
		/// <param name="mapMinimum">Low end of range value will be mapped to.</param>
		/// <param name="mapMaximum">High end of the range value will be mapped to.</param>
		public virtual double Map( object value, double mapMinimum, double mapMaximum )
		{
			double rangeStart = NumericOf( GetStartValue() );
			double rangeEnd = NumericOf( GetEndValue() );
			double range = rangeEnd - rangeStart;
			double targetRange = mapMaximum - mapMinimum;
			return mapMinimum + targetRange * ( NumericOf( value ) - rangeStart ) / range;
		}

		/// <summary>
		/// Maps a double that falls within the mapMinimum and mapMaximum range into an axis value.
		/// </summary>
		/// <param name="loc">Numeric to be mapped.</param>
		/// <param name="mapMinimum">Low end of range loc comes from.</param>
		/// <param name="mapMaximum">High end of the range loc comes from.</param>
		public virtual object MapInverse( double loc, double mapMinimum, double mapMaximum )
		{
			double sourceRange = mapMaximum - mapMinimum;
			double axisStartValue = NumericOf( GetStartValue() );
			double axisRange = NumericOf( GetEndValue() ) - axisStartValue;

			return InverseNumericOf( axisStartValue + ( loc - mapMinimum ) * axisRange / sourceRange );
		}

		/// <summary>
		/// Returns a value indicating whether the specified <i>value</i> falls wthin the range described by the axis.
		/// </summary>
		/// <param name="value">Value to test.</param>
		/// <returns>True if the specified <i>value</i> falls within the range.</returns>
		public virtual bool InsideRange( object value )
		{
			double val = NumericOf( value );
			return (val >= NumericOf( GetStartValue() ) && 
					val <= NumericOf( GetEndValue() ) );
		}


		/// <summary>
		/// Provides a string representation of this <see cref="Axis"/> instance.
		/// </summary>
		/// <returns>A <see cref="String"/> instance.</returns>
		public override string ToString ()
		{
			object o1 = this.GetStartValue(), o2 = this.GetEndValue();
			return 
				o1 != null && o2 != null ?
				string.Concat( o1.ToString(), "-", o2.ToString() ) :
				base.ToString();
		}


		/// <summary>
		/// Gets a minimum axis value.
		/// </summary>
		/// <returns>Start Value.</returns>
		public abstract object GetStartValue();

		/// <summary>
		/// Gets a maximum axis value.
		/// </summary>
		/// <returns>End value.</returns>
		public abstract object GetEndValue();

		/// <summary>
		/// Gets a tickmark interval.
		/// </summary>
		/// <returns>Tickmark interval.</returns>
		public abstract object GetTickmarkInterval();

		/// <summary>
		/// Gets an array of values that represents the values where tickmarks should be located.
		/// </summary>
		/// <param name="frequency">Return every x tickmarks.</param>
		/// <param name="postInitial">Ignore tickmarks this far from the start.</param>
		/// <param name="preTerminal">Start ignoring tickmarks this far from the end.</param>
		/// <returns>An array of values that represents the values where tickmarks should be located.</returns>
		public abstract Array GetTickmarkValues( double frequency, double postInitial, double preTerminal );

		/// <summary>
		/// Conversion of this axis value into a double.
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <returns>Double representation.</returns>
		public abstract double NumericOf( object value );

		/// <summary>
		/// Convert a double into an appropriated value of this axis type for the range.
		/// </summary>
		/// <param name="numericValue">Double to convert.</param>
		/// <returns>Converted record fitting this axis.</returns>
		public abstract object InverseNumericOf( double numericValue );

		/// <summary>
		/// Sets the minimum axis value.
		/// </summary>
		/// <param name="startValue">New minimum value.</param>
		public abstract void SetStartValue( object startValue );

		/// <summary>
		/// Sets the maximum axis value.
		/// </summary>
		/// <param name="endValue">New maximum value.</param>
		public abstract void SetEndValue( object endValue );

		/// <summary>
		/// Sets the tickmark interval of an axis.
		/// </summary>
		/// <param name="tickmarkInterval">New tickmark interval.</param>
		public abstract void SetTickmarkInterval( object tickmarkInterval );
	}

}
