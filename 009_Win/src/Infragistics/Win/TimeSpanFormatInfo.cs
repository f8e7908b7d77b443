using System;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win
{
	#region TimeSpanFormatInfo
	/// <summary>
	/// A settings object used to control the formatting of TimeSpan objects.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class TimeSpanFormatInfo : SubObjectBase, System.ICloneable
	{

		#region Private Data
		private string[] displayStrings = null;

		private TimeSpanDaysPerWeek daysPerWeek = TimeSpanDaysPerWeek.Seven;

		private const int WeekDisplayStringSingularIndex = 0;
		private const int WeekDisplayStringPluralIndex = 1;
		private const int DayDisplayStringSingularIndex = 2;
		private const int DayDisplayStringPluralIndex = 3;
		private const int HourDisplayStringSingularIndex = 4;
		private const int HourDisplayStringPluralIndex = 5;
		private const int MinuteDisplayStringSingularIndex = 6;
		private const int MinuteDisplayStringPluralIndex = 7;
		#endregion //Private Data

		#region Private Members
		private void CreateStringList()
		{
			if(displayStrings == null)
				displayStrings = new string[8];
		}
		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TimeSpanFormatInfo"/>
		/// </summary>
		public TimeSpanFormatInfo()
			:
            base()
		{

		}
		#endregion //Constructor 

		#region DaysPerWeek
		/// <summary>
		/// Returns or sets the DaysPerWeek.
		/// </summary>
		/// <seealso cref="TimeSpanDaysPerWeek"/>
		/// <seealso cref="TimeSpanEditor"/>		
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_DaysPerWeek")]
		public TimeSpanDaysPerWeek DaysPerWeek
		{
			get { return this.daysPerWeek; }
			set
			{
				if (value != this.daysPerWeek)
				{
					this.daysPerWeek = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.DaysPerWeek);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="DaysPerWeek"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.DaysPerWeek"/>
		protected bool ShouldSerializeDaysPerWeek()
		{
			return this.daysPerWeek != TimeSpanDaysPerWeek.Seven;
		}
		#endregion //DaysPerWeek

		#region WeekDisplayStringSingular
		/// <summary>
		/// Returns or sets the string to show as the WeekDisplayStringSingular.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_WeekDisplayStringSingular")]
		public string WeekDisplayStringSingular
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[WeekDisplayStringSingularIndex]))
					return this.displayStrings[WeekDisplayStringSingularIndex];

				return Shared.SR.GetString("TimeSpanEditor_WeekDisplayStringSingular");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[WeekDisplayStringSingularIndex],value))
				{
					this.displayStrings[WeekDisplayStringSingularIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.WeekDisplayStringSingular);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="WeekDisplayStringSingular"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.WeekDisplayStringSingular"/>
		protected bool ShouldSerializeWeekDisplayStringSingular()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[WeekDisplayStringSingularIndex]);

			return false;
		}
		#endregion //WeekDisplayStringSingular

		#region WeekDisplayStringPlural
		/// <summary>
		/// Returns or sets the string to show as the WeekDisplayStringPlural.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_WeekDisplayStringPlural")]
		public string WeekDisplayStringPlural
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[WeekDisplayStringPluralIndex]))
					return this.displayStrings[WeekDisplayStringPluralIndex];

				return Shared.SR.GetString("TimeSpanEditor_WeekDisplayStringPlural");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[WeekDisplayStringPluralIndex],value))
				{
					this.displayStrings[WeekDisplayStringPluralIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.WeekDisplayStringPlural);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="WeekDisplayStringPlural"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.WeekDisplayStringPlural"/>
		protected bool ShouldSerializeWeekDisplayStringPlural()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[WeekDisplayStringPluralIndex]);

			return false;
		}
		#endregion //WeekDisplayStringPlural

		#region DayDisplayStringSingular
		/// <summary>
		/// Returns or sets the string to show as the DayDisplayStringSingular.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_DayDisplayStringSingular")]
		public string DayDisplayStringSingular
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[DayDisplayStringSingularIndex]))
					return this.displayStrings[DayDisplayStringSingularIndex];

				return Shared.SR.GetString("TimeSpanEditor_DayDisplayStringSingular");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[DayDisplayStringSingularIndex],value))
				{
					this.displayStrings[DayDisplayStringSingularIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.DayDisplayStringSingular);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="DayDisplayStringSingular"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.DayDisplayStringSingular"/>
		protected bool ShouldSerializeDayDisplayStringSingular()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[DayDisplayStringSingularIndex]);

			return false;
		}
		#endregion //DayDisplayStringSingular

		#region DayDisplayStringPlural
		/// <summary>
		/// Returns or sets the string to show as the DayDisplayStringPlural.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_DayDisplayStringPlural")]
		public string DayDisplayStringPlural
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[DayDisplayStringPluralIndex]))
					return this.displayStrings[DayDisplayStringPluralIndex];

				return Shared.SR.GetString("TimeSpanEditor_DayDisplayStringPlural");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[DayDisplayStringPluralIndex],value))
				{
					this.displayStrings[DayDisplayStringPluralIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.DayDisplayStringPlural);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="DayDisplayStringPlural"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.DayDisplayStringPlural"/>
		protected bool ShouldSerializeDayDisplayStringPlural()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[DayDisplayStringPluralIndex]);

			return false;
		}
		#endregion //DayDisplayStringPlural

		#region HourDisplayStringSingular
		/// <summary>
		/// Returns or sets the string to show as the HourDisplayStringSingular.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_HourDisplayStringSingular")]
		public string HourDisplayStringSingular
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[HourDisplayStringSingularIndex]))
					return this.displayStrings[HourDisplayStringSingularIndex];

				return Shared.SR.GetString("TimeSpanEditor_HourDisplayStringSingular");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[HourDisplayStringSingularIndex],value))
				{
					this.displayStrings[HourDisplayStringSingularIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.HourDisplayStringSingular);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="HourDisplayStringSingular"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.HourDisplayStringSingular"/>
		protected bool ShouldSerializeHourDisplayStringSingular()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[HourDisplayStringSingularIndex]);

			return false;
		}
		#endregion //HourDisplayStringSingular

		#region HourDisplayStringPlural
		/// <summary>
		/// Returns or sets the string to show as the HourDisplayStringPlural.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_HourDisplayStringPlural")]
		public string HourDisplayStringPlural
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[HourDisplayStringPluralIndex]))
					return this.displayStrings[HourDisplayStringPluralIndex];

				return Shared.SR.GetString("TimeSpanEditor_HourDisplayStringPlural");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[HourDisplayStringPluralIndex],value))
				{
					this.displayStrings[HourDisplayStringPluralIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.HourDisplayStringPlural);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="HourDisplayStringPlural"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.HourDisplayStringPlural"/>
		protected bool ShouldSerializeHourDisplayStringPlural()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[HourDisplayStringPluralIndex]);

			return false;
		}
		#endregion //HourDisplayStringPlural

		#region MinuteDisplayStringSingular
		/// <summary>
		/// Returns or sets the string to show as the MinuteDisplayStringSingular.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_MinuteDisplayStringSingular")]
		public string MinuteDisplayStringSingular
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[MinuteDisplayStringSingularIndex]))
					return this.displayStrings[MinuteDisplayStringSingularIndex];

				return Shared.SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[MinuteDisplayStringSingularIndex],value))
				{
					this.displayStrings[MinuteDisplayStringSingularIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.MinuteDisplayStringSingular);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="MinuteDisplayStringSingular"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.MinuteDisplayStringSingular"/>
		protected bool ShouldSerializeMinuteDisplayStringSingular()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[MinuteDisplayStringSingularIndex]);

			return false;
		}
		#endregion //MinuteDisplayStringSingular

		#region MinuteDisplayStringPlural
		/// <summary>
		/// Returns or sets the string to show as the MinuteDisplayStringPlural.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TimeSpanFormatInfo_MinuteDisplayStringPlural")]
		public string MinuteDisplayStringPlural
		{
			get 
			{ 
				if ( this.displayStrings != null && !string.IsNullOrEmpty(this.displayStrings[MinuteDisplayStringPluralIndex]))
					return this.displayStrings[MinuteDisplayStringPluralIndex];

				return Shared.SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural");
			}
			set 
			{
				this.CreateStringList();

				if (!string.Equals(this.displayStrings[MinuteDisplayStringPluralIndex],value))
				{
					this.displayStrings[MinuteDisplayStringPluralIndex] = value;
					this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.MinuteDisplayStringPlural);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="MinuteDisplayStringPlural"/> property is persisted.
		/// </summary>
		/// <seealso cref="TimeSpanFormatInfo.MinuteDisplayStringPlural"/>
		protected bool ShouldSerializeMinuteDisplayStringPlural()
		{
			if ( this.displayStrings != null )
				return false == string.IsNullOrEmpty(this.displayStrings[MinuteDisplayStringPluralIndex]);

			return false;
		}
		#endregion //MinuteDisplayStringPlural

		#region ShouldSerialize
		/// <summary>
		/// Determines whether properties should be serialized
		/// </summary>
		/// <returns>True if a property needs to be serialized.</returns>
		public bool ShouldSerialize()
		{
			if( this.daysPerWeek != TimeSpanDaysPerWeek.Seven )
				return true;

            if (this.displayStrings != null)
			{
				foreach( string str in this.displayStrings )
				{
					if (!string.IsNullOrEmpty(str))
						return true;
				}
			}

			return false;
		}
		#endregion //ShouldSerialize	
		
		#region Reset

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.Reset( true );
		}

		private void Reset( bool notify )
		{
			if ( this.displayStrings != null)
				this.displayStrings = null;
		
			this.daysPerWeek= TimeSpanDaysPerWeek.Seven;

			if ( notify )
				this.NotifyPropChange( TimeSpanFormatInfoPropertyIds.TimeSpanFormatInfo);
		}
		#endregion Reset	
	
		#region InitializeFrom
		/// <summary>
		/// Copies property values from another instance of <see cref="TimeSpanFormatInfo"/>.
		/// </summary>
		/// <param name="source">Source <see cref="TimeSpanFormatInfo"/> instance to copy property values from.</param>
		public void InitializeFrom(TimeSpanFormatInfo source)
		{
			if (source == null)
				throw new ArgumentException("source");

			this.daysPerWeek = source.daysPerWeek;
					
			if(source.displayStrings != null)
			{
				this.CreateStringList();
				for(int i=0; i<source.displayStrings.Length; i++ )
					this.displayStrings[i] = source.displayStrings[i];
			}
			
			this.NotifyPropChange( TimeSpanFormatInfoPropertyIds.TimeSpanFormatInfo);
			
		}
		#endregion //InitializeFrom

		#region Clone
		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>A new <see cref="TimeSpanFormatInfo"/> instance with the same property values.</returns>
		public TimeSpanFormatInfo Clone()
		{
			TimeSpanFormatInfo instance = new TimeSpanFormatInfo();

			instance.InitializeFrom(this);

			return instance;
		}
		#endregion // Clone

		#region Dispose

		/// <summary>
		/// Disposes the object.
		/// </summary>
		public override void Dispose()
		{
			this.Reset( false );
			base.Dispose();
		}

		#endregion //Dispose

		#region ToString
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>An empty string</returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion //ToString

		#region ICloneable

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion //ICloneable
	}
	#endregion //TimeSpanFormatInfo
}
