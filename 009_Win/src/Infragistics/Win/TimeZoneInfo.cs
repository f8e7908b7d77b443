using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Text;
using Microsoft.Win32;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Represents a time zone. Provides static methods to return the local time zone, time zones for particular locations, etc.
    /// </summary>
    public class TimeZoneInfo : IComparable
    {
        #region Constants
        // Registry key paths
        //
        internal const string WIN_NT_REG_KEY_PATH   = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones";
        internal const string WIN_9X_REG_KEY_PATH   = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Time Zones";
        internal const string DYNAMIC_DST_REGISTRY_KEY_NAME = "Dynamic DST";
        internal const int TZI_BYTES = 44;

        #endregion Constants

        #region Member Variables

        private TZI[] dynamicDSTEntries = null;

        // Time zone information
        //
        private TimeSpan utcOffset = TimeSpan.Zero;
        private TimeSpan standardUtcOffset = TimeSpan.Zero;
        private TimeSpan daylightUtcOffset = TimeSpan.Zero;
        private TZI tzi;
        private string displayName = String.Empty;
        private string standardName = String.Empty;
        private string daylightName = String.Empty;
        private int index = -1;
        private DateTime standardDate = DateTime.MinValue;
        private DateTime daylightDate = DateTime.MinValue;

        #endregion Memeber Variables

        #region Constructor

        internal TimeZoneInfo( 
            int utcOffsetInMinutes, 
            int standardUtcOffsetInMinutes, 
            int daylightUtcOffsetInMinutes, 
            string displayName, 
            string standardName, 
            string daylightName, 
            DateTime standardDate, 
            DateTime daylightDate,
            int index )
        {
            this.utcOffset = new TimeSpan( 0, utcOffsetInMinutes, 0 );
            this.standardUtcOffset = new TimeSpan( 0, standardUtcOffsetInMinutes, 0 );
            this.daylightUtcOffset = new TimeSpan( 0, daylightUtcOffsetInMinutes, 0 );
            this.displayName = displayName;
            this.standardName = standardName;
            this.daylightName = daylightName;
            this.daylightDate = daylightDate;
            this.standardDate = standardDate;
            this.index = index;

            if ( daylightDate != DateTime.MinValue && standardDate != DateTime.MinValue )
            {
                this.tzi.year = (short)daylightDate.Year;
                this.tzi.bias = utcOffsetInMinutes;
                this.tzi.standardBias = standardUtcOffsetInMinutes;
                this.tzi.daylightBias = daylightUtcOffsetInMinutes;
                this.tzi.standardYear = 0;
                this.tzi.standardMonth = (short)standardDate.Month;
                this.tzi.standardDayOfWeek = (short)standardDate.DayOfWeek;
                this.tzi.standardDay = (short)( standardDate.AddDays( 7 ).Month != standardDate.Month ? 5 : ( standardDate.Day + 6 ) / 7 );
                this.tzi.standardHour = (short)standardDate.Hour;
                this.tzi.standardMinute = (short)standardDate.Minute;
                this.tzi.standardSecond = (short)standardDate.Second;
                this.tzi.daylightYear = 0;
                this.tzi.daylightMonth = (short)daylightDate.Month;
                this.tzi.daylightDayOfWeek = (short)daylightDate.DayOfWeek;
                this.tzi.daylightDay = (short)( daylightDate.AddDays( 7 ).Month != daylightDate.Month ? 5 : ( daylightDate.Day + 6 ) / 7 );
                this.tzi.daylightHour = (short)daylightDate.Hour;
                this.tzi.daylightMinute = (short)daylightDate.Minute;
                this.tzi.daylightSecond = (short)daylightDate.Second;
            }
        }

        internal TimeZoneInfo( 
            string displayName, 
            string standardName, 
            string daylightName,
            int index,
            byte[] timeZoneInfo )
        {
            this.displayName = displayName;
            this.standardName = standardName;
            this.daylightName = daylightName;
            this.index = index;

            this.tzi = new TZI( (short)DateTime.Today.Year, timeZoneInfo );

            this.utcOffset = new TimeSpan( 0, this.tzi.bias, 0 );
            this.standardUtcOffset = new TimeSpan( 0, this.tzi.standardBias, 0 );
            this.daylightUtcOffset = new TimeSpan( 0, this.tzi.daylightBias, 0 );
            this.standardDate = this.tzi.StandardDate;
            this.daylightDate = this.tzi.DaylightDate;
        }

        #endregion Constructor

        #region UtcOffset

        /// <summary>
        /// Returns utc offset for this time zone.
        /// </summary>
        public TimeSpan UtcOffset
        {
            get
            {
                return this.utcOffset;
            }
        }

        #endregion UtcOffset

        #region StandardUtcOffset

        /// <summary>
        /// Returns standard utc offset for this time zone.
        /// </summary>
        public TimeSpan StandardUtcOffset
        {
            get
            {
                return this.standardUtcOffset;
            }
        }

        #endregion StandardUtcOffset

        #region DaylightUtcOffset

        /// <summary>
        /// Returns daylight utc offset for this time zone.
        /// </summary>
        public TimeSpan DaylightUtcOffset
        {
            get
            {
                return this.daylightUtcOffset;
            }
        }

        #endregion DaylightUtcOffset

        #region DisplayName

        /// <summary>
        /// Returns display name for this time zone. This is the name that is displayed in the 
        /// time zone selection dialog.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        #endregion DisplayName

        #region Index

        /// <summary>
        /// Returns index for this time zone. The index identifies this TimeZone in the list
        /// of all time zones in the world.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
        }

        #endregion Index

        #region StandardDate

        /// <summary>
        /// Returns the date (US date time) when this time zone switches from daylight savings
        /// time to the standard time. If this time zone does not have any daylight savings or
        /// standard time notion then this method return DateTime.MinValue. To figure out whether
        /// a particular time is DaylightSavings time or not use the IsDaylightSavingTime method
        /// of this class.
        /// </summary>
        public DateTime StandardDate
        {
            get
            {
                return this.standardDate;
            }
        }

        #endregion StandardDate

        #region DaylightDate


        /// <summary>
        /// Returns the date (US date time) when this time zone switches from to the daylight savings
        /// time from the non-daylight savings time. If this time zone does not have any daylight savings or
        /// standard time notion then this method return DateTime.MinValue. To figure out whether
        /// a particular time is DaylightSavings time or not use the IsDaylightSavingTime method
        /// of this class.
        /// </summary>
        public DateTime DaylightDate
        {
            get
            {
                return this.daylightDate;
            }
        }

        #endregion DaylightDate

        #region Now
        
        /// <summary>
        /// Returns the local date time for this time zone as of the current local time. This is 
        /// the current date here at this location.
        /// </summary>
        public DateTime Now
        {
            get
            {
                return this.ToLocalTime( DateTime.UtcNow );
            }
        }


        #endregion Now

        #region Today

        /// <summary>
        /// Returns the local date at this time zone as of the current local time. This is 
        /// the current date here at this location.
        /// </summary>
        public DateTime Today
        {
            get
            {
                DateTime now = this.Now;
                return now.Date;
            }
        }
        #endregion Today

        #region StandardName

        /// <summary>
        /// Returns time zone standard name.
        /// </summary>
        public string StandardName
        {
            get
            {
                return this.standardName;
            }
        }

        #endregion StandardName

        #region DaylightName

        /// <summary>
        /// Returns time zone daylight name.
        /// </summary>
        public string DaylightName
        {
            get
            {
                return this.daylightName;
            }
        }

        #endregion DaylightName

        #region CurrentTimeZone

        /// <summary>
        /// Returns the current time zone as supported by this TimeZoneInfo class.
        /// </summary>
        public static TimeZoneInfo CurrentTimeZone
        {
            get
            {
                TimeZoneInfo timeZoneInfo = null;

                try
                {
                    timeZoneInfo = TimeZoneInfo.FromStandardName( System.TimeZone.CurrentTimeZone.StandardName );
                }
                catch
                {
                    timeZoneInfo = null;
                }

                return timeZoneInfo;
            }
        }

        #endregion CurrentTimeZone

        #region ToString

        /// <summary>
        /// Overrides the ToString method and returns the display name for this time zone.
        /// </summary>
        public override string ToString()
        {
            return this.displayName;
        }

        #endregion ToString

        #region ToLocalTime
        
        /// <summary>
        /// Converts the specified universal time to local time in this time zone.
        /// </summary>
        public DateTime ToLocalTime( DateTime time )
        {
            return this.ToLocalTime(time, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Converts the specified universal time to local time in this time zone.
        /// </summary>
        public DateTime ToLocalTime( DateTime time, DateTimeKind kind )
        {
            kind = (kind == DateTimeKind.Unspecified ? time.Kind : kind);

            if (kind == DateTimeKind.Local)
                return time;

            DateTime localTime = time;

            // Check if daylight savings are in effect.
            //
            if ( this.IsDaylightSavingTime( time ) )
            {
                localTime = time.Subtract( this.DaylightUtcOffset );
            }

            // Now do the standard subtraction.
            //
            localTime = localTime.Subtract( this.UtcOffset );

            return localTime;
        }

        #endregion ToLocalTime

        #region IsDaylightSavingTime

        /// <summary>
        /// Returns true if the specified time is daylight savings time.
        /// </summary>
        public bool IsDaylightSavingTime( DateTime time )
        {
            DateTime standardDate = DateTime.MinValue;
            DateTime daylightDate = DateTime.MinValue;

            TZI tzi;

            object dynamicDST = this.TZIFromYear( time.Year );

            if ( null != dynamicDST )
                tzi = (TZI)dynamicDST;
            else
                tzi = new TZI( (short)time.Year, this.tzi );
            
            standardDate = tzi.StandardDate;
            daylightDate = tzi.DaylightDate;

            // If daylight savings don't have a value, thre is no daylight saving in this timezone.
            //
            if ( daylightDate == DateTime.MinValue )
                return false;
            
            if ( standardDate > daylightDate )
            {
                return time >= daylightDate && time < standardDate;
            }
            else
            {
                return time < standardDate || time >= daylightDate;
            }
        }

        #endregion IsDaylightSavingTime

        #region TZIFromYear
        private object TZIFromYear( int year )
        {
            if ( year < DateTime.MinValue.Year || year > DateTime.MaxValue.Year )
                return null;

            if ( null == this.dynamicDSTEntries || this.dynamicDSTEntries.Length == 0 )
                return null;

            short minYear = (short)DateTime.MaxValue.Year;

            int defaultDynamicDSTEntryIndex = this.dynamicDSTEntries.Length;

            for ( int i = 0; i < this.dynamicDSTEntries.Length; i++ )
            {
                TZI dstTZ = this.dynamicDSTEntries[ i ];

                if ( dstTZ.IsValid ) 
                {
                    if ( dstTZ.year == year )
                        return dstTZ;

                    minYear = System.Math.Min( dstTZ.year, minYear );

                    if ( minYear == dstTZ.year )
                        defaultDynamicDSTEntryIndex = i;
                }
            }

            if ( year < minYear && defaultDynamicDSTEntryIndex < this.dynamicDSTEntries.Length )
            {
                TZI baseTZI = this.dynamicDSTEntries[ defaultDynamicDSTEntryIndex ];

                if ( baseTZI.CanCalculate )
                    return new TZI( (short)year, baseTZI );
            }

            return null;
        }
        #endregion TZIFromYear

        #region FromStandardName

        /// <summary>
        /// Returns the TimeZoneInfo whose StandardName matches the name specified.
        /// </summary>
        /// <param name="standardName">The name of the time zone.</param>
        /// <param name="throwException">A value indicating whether to throw an exception when the name specified does not match any standard time zone.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if no TimeZoneInfo matches the specified standardName and throwException is true.</exception>
        /// <returns>Returns TimeZoneInfo whose StandardName matches the name specified.</returns>
        public static TimeZoneInfo FromStandardName(string standardName, bool throwException)
        {
            return TimeZoneInfoList.FromStandardName(standardName, throwException);
        }

        /// <summary>
        /// Returns the TimeZoneInfo whose StandardName matches the name specified, or null if the specified name does not match any standard time zone.
        /// </summary>
        /// <param name="standardName">The name of the time zone</param>
        /// <returns>Returns TimeZoneInfo whose StandardName matches the name specified.</returns>
        public static TimeZoneInfo FromStandardName(string standardName)
        {
            return TimeZoneInfoList.FromStandardName(standardName, false);
        }
        #endregion FromStandardName

        #region Dump

        internal string Dump( string arrayListVariableName )
        {
            System.Text.StringBuilder output = new StringBuilder( 256 );

            if ( null != arrayListVariableName && arrayListVariableName.Length > 0 )
                output.Append( arrayListVariableName + ".Add( " );

            output.Append( "new TimeZoneInfo( " );

			output.Append( this.UtcOffset.TotalMinutes );
			output.Append( ", " );
			output.Append( this.StandardUtcOffset.TotalMinutes );
			output.Append( ", " );
			output.Append( this.DaylightUtcOffset.TotalMinutes );

            output.Append( ", " );
            output.Append( '"' );
            output.Append( this.DisplayName );
            output.Append( '"' );

            output.Append( ", " );
            output.Append( '"' );
            output.Append( this.StandardName );
            output.Append( '"' );

            output.Append( ", " );
            output.Append( '"' );
            output.Append( this.DaylightName );
            output.Append( '"' );
            
            output.Append( ", " );
            output.Append( "new DateTime( " );
            output.Append( this.StandardDate.Year.ToString() + ", " );
            output.Append( this.StandardDate.Month.ToString() + ", " );
            output.Append( this.StandardDate.Day.ToString() + ", " );
            output.Append( this.StandardDate.Hour.ToString() + ", " );
            output.Append( this.StandardDate.Minute.ToString() + ", " );
            output.Append( this.StandardDate.Second.ToString() + ", " );
            output.Append( this.StandardDate.Millisecond.ToString() + " ), " );

            output.Append( "new DateTime( " );
            output.Append( this.DaylightDate.Year.ToString() + ", " );
            output.Append( this.DaylightDate.Month.ToString() + ", " );
            output.Append( this.DaylightDate.Day.ToString() + ", " );
            output.Append( this.DaylightDate.Hour.ToString() + ", " );
            output.Append( this.DaylightDate.Minute.ToString() + ", " );
            output.Append( this.DaylightDate.Second.ToString() + ", " );
            output.Append( this.DaylightDate.Millisecond.ToString() + " ), " );

            output.Append( this.Index );

            output.Append( " )" );

            if ( null != arrayListVariableName && arrayListVariableName.Length > 0 )
                output.Append( " )" );

            output.Append( ";" );
            output.Append( "\r\n" );

            return output.ToString();
        }

        #endregion Dump

        #region SetDynamicDSTEntries
        internal void SetDynamicDSTEntries( RegistryKey dynamicDSTKey )
        {
            try
            {
				RegistryPermission permission = null;
				string keyName = dynamicDSTKey.Name;
                permission = new RegistryPermission( RegistryPermissionAccess.Read, keyName );
                permission.Demand();

                this.SetDynamicDSTEntriesUnsafe( dynamicDSTKey );
			}
			catch { }
        }
        #endregion SetDynamicDSTEntries

        #region SetDynamicDSTEntriesUnsafe
        private void SetDynamicDSTEntriesUnsafe( RegistryKey dynamicDSTKey )
        {
            if ( null == dynamicDSTKey )
                return;

            // Get the value names. Since the DynamicDST entires are under timezone names, the values denote
            // the years from which those entries are applicable.
            //
            string[] valueNames = dynamicDSTKey.GetValueNames( );

            if ( null == valueNames || valueNames.Length == 0 )
                return;           

            ArrayList dynamicDSTEntriesList = new ArrayList( valueNames.Length - 2 );

            for ( int i = 0; i < valueNames.Length; i++ )
            {
                string valueName = valueNames[i];

                short year;

                if ( !short.TryParse(valueName, out year) )
                    continue;

                if ( year < DateTime.MinValue.Year ||
                    year > DateTime.MaxValue.Year )
                    continue;

                object value = dynamicDSTKey.GetValue( valueName );
                byte[] tziBytes = value as byte[];

                if (  null == tziBytes || tziBytes.Length != TZI_BYTES )
                    continue;

                try
                {
                    TZI tzi = new TZI( year, tziBytes );

                    dynamicDSTEntriesList.Add( tzi );
                }
                catch { }
            }

            if ( dynamicDSTEntriesList.Count > 0  )
                this.dynamicDSTEntries = dynamicDSTEntriesList.ToArray( typeof( TZI ) ) as TZI[];
        }
        #endregion SetDynamicDSTEntriesUnsafe

        #region IComparable Implementation

        int IComparable.CompareTo( object obj )
        {
            TimeZoneInfo otherTimeZoneInfo = obj as TimeZoneInfo;

            if ( null == otherTimeZoneInfo )
                return 0;

            if ( this.UtcOffset.TotalMinutes == otherTimeZoneInfo.UtcOffset.TotalMinutes )
            {
                return this.DisplayName.CompareTo( otherTimeZoneInfo.DisplayName );
            }

            // We compare UTC offset in ascending order.
            //
            if ( this.utcOffset > otherTimeZoneInfo.utcOffset )
                return -1;
            else if ( this.utcOffset < otherTimeZoneInfo.utcOffset )
                return 1;

            // Otherwise compare the index.
            //
            return this.Index.CompareTo( otherTimeZoneInfo.Index );
        }

        #endregion IComparable Implementation

        #region Nested Data Structures

        internal struct TZI
        {
            public int bias;
            public int standardBias;
            public int daylightBias;
            public short standardYear;
            public short standardMonth;
            public short standardDayOfWeek;
            public short standardDay;
            public short standardHour;
            public short standardMinute;
            public short standardSecond;
            public short daylightYear;
            public short daylightMonth;
                public short daylightDayOfWeek;
            public short daylightDay;
            public short daylightHour;
            public short daylightMinute;
            public short daylightSecond;
            public short year;

            public TZI( short year, byte[] timeZoneInfo )
            {
                if ( null == timeZoneInfo || timeZoneInfo.Length < TZI_BYTES )
                    throw new Exception( "Invalid byte stream specified in TimeZoneInfo.TZI constructor." );

                this.year = year;
                this.bias = BitConverter.ToInt32( timeZoneInfo, 0 );
                this.standardBias = BitConverter.ToInt32( timeZoneInfo, 4 );
                this.daylightBias = BitConverter.ToInt32( timeZoneInfo, 8 );
                this.standardYear = BitConverter.ToInt16( timeZoneInfo, 12 );
                this.standardMonth = BitConverter.ToInt16( timeZoneInfo, 14 );
                this.standardDayOfWeek = BitConverter.ToInt16( timeZoneInfo, 16 );
                this.standardDay = BitConverter.ToInt16( timeZoneInfo, 18 );
                this.standardHour = BitConverter.ToInt16( timeZoneInfo, 20 );
                this.standardMinute = BitConverter.ToInt16( timeZoneInfo, 22 );
                this.standardSecond = BitConverter.ToInt16( timeZoneInfo, 24 );
                this.daylightYear = BitConverter.ToInt16( timeZoneInfo, 28 );
                this.daylightMonth = BitConverter.ToInt16( timeZoneInfo, 30 );
                this.daylightDayOfWeek = BitConverter.ToInt16( timeZoneInfo, 32 );
                this.daylightDay = BitConverter.ToInt16( timeZoneInfo, 34 );
                this.daylightHour = BitConverter.ToInt16( timeZoneInfo, 36 );
                this.daylightMinute = BitConverter.ToInt16( timeZoneInfo, 38 );
                this.daylightSecond = BitConverter.ToInt16( timeZoneInfo, 40 );
            }

            public TZI( short year, TZI source )
            {
                this.year = year;
                this.bias = source.bias;
                this.standardBias = source.standardBias;
                this.daylightBias = source.daylightBias;
                this.standardYear = source.standardYear;
                this.standardMonth = source.standardMonth;
                this.standardDayOfWeek = source.standardDayOfWeek;
                this.standardDay = source.standardDay;
                this.standardHour = source.standardHour;
                this.standardMinute = source.standardMinute;
                this.standardSecond = source.standardSecond;
                this.daylightYear = source.daylightYear;
                this.daylightMonth = source.daylightMonth;
                this.daylightDayOfWeek = source.daylightDayOfWeek;
                this.daylightDay = source.daylightDay;
                this.daylightHour = source.daylightHour;
                this.daylightMinute = source.daylightMinute;
                this.daylightSecond = source.daylightSecond;
            }

            public bool IsValid
            {
                get
                {
                    return this.daylightMonth != 0 && this.daylightDay != 0 && this.standardMonth != 0 && this.standardDay != 0;
                }
            }

            public bool CanCalculate
            {
                get
                {
                    return this.standardYear == 0 || this.daylightYear == 0;
                }
            }
            public DateTime StandardDate
            {
                get
                {
                    if ( !this.IsValid )
                        return DateTime.MinValue;

                    DateTime date = DateTime.MinValue;
                    TimeZoneInfo.TZI.GetStandardDate( this, out date );
                    return date;
                }
            }
            public DateTime DaylightDate
            {
                get
                {
                    if ( !this.IsValid )
                        return DateTime.MinValue;

                    DateTime date = DateTime.MinValue;
                    TimeZoneInfo.TZI.GetDaylightDate( this, out date );
                    return date;
                }

            }

            #region Methods
            #region GetStandardDate

            static private bool GetStandardDate( TimeZoneInfo.TZI tzi, out DateTime date )
            {
                return TimeZoneInfo.TZI.GetDateHelper( tzi, true, out date );
            }

            #endregion GetStandardDate

            #region GetDaylightDate

            static private bool GetDaylightDate( TimeZoneInfo.TZI tzi, out DateTime date )
            {
                return TimeZoneInfo.TZI.GetDateHelper( tzi, false, out date );
            }

            #endregion GetDaylightDate

            #region GetDateHelper

            /// <summary>
            /// Helper function to calculate date given month, day of week, day, and time based on the
            /// parameters passed in the first param (tzi). This function returns false if the 
            /// parameters needed to get the date is not valid.
            /// </summary>
            static private bool GetDateHelper( TimeZoneInfo.TZI tzi, bool standard, out DateTime date )
            {
                date = DateTime.MinValue;

                if ( !tzi.IsValid )
                    return false;

                int month = (int)(standard ? tzi.standardMonth : tzi.daylightMonth);
                int day = (int)(standard ? tzi.standardDay : tzi.daylightDay);
                int dayOfWeek = (int)(standard ? tzi.standardDayOfWeek : tzi.daylightDayOfWeek);
                int hour = (int)(standard ? tzi.standardHour : tzi.daylightHour);
                int minute = (int)(standard ? tzi.standardMinute : tzi.daylightMinute);
                int second = (int)(standard ? tzi.standardSecond : tzi.daylightSecond);
                bool fixedDate = ( standard ? tzi.standardYear : tzi.daylightYear ) == 0;

                if ( !fixedDate )
                {
                    try
                    {
                        date = new DateTime( (int)tzi.year, month, day, hour, minute, second );
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    int actualDay = Math.Min( day, 5 );
                    DayOfWeek dow = (DayOfWeek)dayOfWeek;
                    date = new DateTime( (int)tzi.year, month, 1, hour, minute, second, 0 );

                    //  Step to the first day of week in the month.
                    //
                    for ( int d = 1; d <= 7; d++ )
                    {
                        if ( date.DayOfWeek == dow )
                            break;
                        date = date.AddDays( 1 );
                    }

                    if ( actualDay == 1 )
                        return true;

                    for ( int d = 2; d <= actualDay; d++ )
                        date = date.AddDays( 7 );

                    if ( (short)date.Month != month )
                        date = date.AddDays( -7 );
                }

                return true;
            }

            #endregion
            #endregion Methods
        }

        #endregion Nested Data Structures

        #region TimeZoneInfoList class

        internal static class TimeZoneInfoList
        {
            #region Member Variables

            private static Dictionary<string, TimeZoneInfo> list = new Dictionary<string, TimeZoneInfo>( StringComparer.InvariantCultureIgnoreCase );

            #endregion // Member Variables

            #region Methods

            #region Initialize

            static private void Initialize()
            {
                // Lock the list.
                //
                try
                {
                    System.Threading.Monitor.Enter(list);

                    if (list.Count == 0)
                    {
                        ArrayList zones = Utilities.GetTimeZones();

                        int count = zones.Count;

                        for (int i = 0; i < count; i++)
                        {
                            TimeZoneInfo info = zones[i] as TimeZoneInfo;

                            string key = info.StandardName;
                            if (!list.ContainsKey(key))
                                list.Add(info.StandardName, info);
                        }
                    }
                }
                finally
                {
                    // release the lock
                    //
                    System.Threading.Monitor.Exit(list);
                }
            }

            #endregion Initialize

            #region FromStandardName

            static internal TimeZoneInfo FromStandardName( string standardName, bool throwException )
            {
                TimeZoneInfoList.Initialize();

                TimeZoneInfo timeZone = null;

                TimeZoneInfoList.list.TryGetValue(standardName, out timeZone);

                if (null == timeZone && throwException)
                {
                    throw new ArgumentOutOfRangeException("standardName", SR.GetString("TimeZoneInfoList_Exception_StandardNameDoesNotExist", standardName));
                }

                return timeZone;
            }

            #endregion FromStandardName

            #endregion // Methods
        }

        #endregion TimeZoneInfoList class

    }
}
