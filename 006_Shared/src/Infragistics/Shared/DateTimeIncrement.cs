using System;
using System.ComponentModel;
using System.Globalization;


namespace Infragistics.Shared
{
	/// <summary>
	/// Provides a type used to represent date increments supporting display/edit in the designers, as well as 
	/// the ability to adjust a datetime value by the increment.
	/// </summary>
	[TypeConverter(typeof(DateTimeIncrementTypeConverter))]
	public class DateTimeIncrement
	{
		#region Private Memebers
		private int years;
		private int months;
		private int days;
		private int hours;
		private int minutes;
		private int seconds;
		private int milliseconds;
		#endregion //Private Memebers

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeIncrement"/> class.
		/// </summary>
		public DateTimeIncrement()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeIncrement"/> class.
		/// </summary>
		/// <param name="years"></param>
		/// <param name="months"></param>
		/// <param name="days"></param>
		/// <param name="hours"></param>
		/// <param name="minutes"></param>
		/// <param name="seconds"></param>
		/// <param name="milliseconds"></param>
		public DateTimeIncrement(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds)
		{
			if (years < 0 || months < 0 || days < 0 || hours < 0 || minutes < 0 || seconds < 0 || milliseconds < 0)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_2"));

			this.years = years;
			this.months = months;
			this.days = days;
			this.hours = hours;
			this.minutes = minutes;
			this.seconds = seconds;
			this.milliseconds = milliseconds;
		}
		#endregion //Constructor

		#region Public Properties
		/// <summary>
		/// Gets or sets the increment in years.
		/// </summary>
		[DefaultValue(0)]
		public int Years
		{
			get { return this.years; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));
				this.years = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in months.
		/// </summary>
		[DefaultValue(0)]
		public int Months
		{
			get { return this.months; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.months = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in days.
		/// </summary>
		[DefaultValue(0)]
		public int Days
		{
			get { return this.days; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));
				this.days = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in hours.
		/// </summary>
		[DefaultValue(0)]
		public int Hours
		{
			get { return this.hours; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.hours = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in minutes.
		/// </summary>
		[DefaultValue(0)]
		public int Minutes
		{
			get { return this.minutes; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.minutes = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in seconds.
		/// </summary>
		[DefaultValue(0)]
		public int Seconds
		{
			get { return this.seconds; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.seconds = value; 
			}
		}

		/// <summary>
		/// Gets or sets the increment in milliseconds.
		/// </summary>
		[DefaultValue(0)]
		public int Milliseconds
		{
			get { return this.milliseconds; }
			set 
			{ 
				if (value < 0)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_3"));

				this.milliseconds = value; 
			}
		}
		#endregion //Public Properties

		#region Public Methods
		/// <summary>
		/// Gets a boolean value indicating whether all properties of the <see cref="DateTimeIncrement"/> are set to zero. 
		/// </summary>
		[Browsable(false)]
		public bool IsZero
		{
			get
			{
				return this.years == 0 &&
					this.months == 0 &&
					this.days == 0 &&
					this.hours == 0 &&
					this.minutes == 0 &&
					this.seconds == 0 &&
					this.milliseconds == 0;
			}
		}

		/// <summary>
		/// Provides a static instance method to parse a string into a date time increment value.
		/// </summary>
		/// <param name="value">String representation of date time increment.</param>
		/// <returns>Date time increment object.</returns>
		public static DateTimeIncrement Parse(string value)
		{
			if (value == null)
				return null;

			string str = value.Trim();
			
			// nothing to parse.
			if (str.Length == 0)
				return new DateTimeIncrement();

			// Split the string on the list separator.
			string listseparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			string[] values = str.Split(new char[] { listseparator[0] } );

			//Too many elements to parse into a valid date/time increment.
			if (values.Length > 7)
				throw new FormatException(SR.GetString("LE_FormatException_1", listseparator[0].ToString()));

			int[] ints = new int[7];

			try
			{
				for (int i = 0; i < values.Length; i++)
					ints[i] = int.Parse(values[i]);

			}
			catch
			{
				throw new FormatException(SR.GetString("LE_FormatException_1", listseparator[0].ToString()));
			}
			
			// Create a new DateTimeIncrement object with the parsed parameters.
			return new DateTimeIncrement(ints[0], ints[1], ints[2], ints[3], ints[4], ints[5], ints[6]);
		}

		/// <summary>
		/// Determines whether the specified object is equal to this object.
		/// </summary>
		/// <param name="obj">Object to compare to this instance.</param>
		/// <returns>A boolean value indicating if the 2 objects are equal.</returns>
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj))
				return true;

			DateTimeIncrement lhs = obj as DateTimeIncrement;

			// Ensure reference not null and it can be cast to a valid DateTimeIncrement.
			if (lhs == null)
				return false;

			return this.Years == lhs.Years &&
				this.Months == lhs.Months &&
				this.Days == lhs.Days &&
				this.Hours == lhs.Hours &&
				this.Minutes == lhs.Minutes &&
				this.Seconds == lhs.Seconds &&
				this.Milliseconds == lhs.Milliseconds;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			return years.GetHashCode() | months.GetHashCode() << 8 |
				days.GetHashCode() << 16 | hours.GetHashCode() << 24 |
				minutes.GetHashCode() | seconds.GetHashCode() << 8 |
				milliseconds.GetHashCode() << 16;
		}

		/// <summary>
		/// Returns the string representation of the current instance.
		/// </summary>
		/// <returns>The current instance in string format.</returns>
		public override string ToString()
		{
			string listseparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

			return string.Format("{1}{0} {2}{0} {3}{0} {4}{0} {5}{0} {6}{0} {7}", 
				listseparator[0], 
				this.years, this.months, this.days, this.hours, this.minutes, 
				this.seconds, this.milliseconds);
		}

		/// <summary>
		/// Applies the increment to the provided datetime.
		/// </summary>
		/// <param name="up">If <b>true</b>, the increment is added to the datetime, otherwise the 
		///	 increment is subtracted from the datetime.
		/// </param>
		/// <param name="date">The DateTime to apply the increment to.</param>
		/// <returns>The new datetime value.</returns>
		public DateTime AdjustDateTime(bool up, DateTime date)
		{
			int multiplier = up ? 1 : -1;
			try
			{
				return date.AddYears(this.years * multiplier).AddMonths(this.months * multiplier).AddDays(this.days * multiplier).
					AddHours(this.hours * multiplier).AddMinutes(this.minutes * multiplier).AddSeconds(this.seconds * multiplier).
					AddMilliseconds(this.Milliseconds * multiplier);
			}
			catch (ArgumentOutOfRangeException)
			{
				return up ? DateTime.MaxValue : DateTime.MinValue;
			}
		}

		/// <summary>
		/// Determines whether the property is set to a non-zero value.
		/// </summary>
		/// <returns>Returns a boolean indicating whether the property should persist.</returns>
		public bool ShouldSerialize()
		{
			return !this.IsZero;
		}

		/// <summary>
		/// Resets the increment to all zeros.
		/// </summary>
		public void Reset()
		{
			years = months = days = hours = minutes = seconds = milliseconds = 0;
		}
		#endregion //Public Methods	
	}
}
