/*
 * Picks a row-grouping strategy for a grid column from its resolved group-by mode. Each strategy
 * computes the value that keys a group for a row and tests whether a later row belongs to an
 * existing group. The date-based strategies and the first-characters strategy also supply a cell
 * comparison, so that rows which would share a group sort as equal. Most date strategies reuse
 * DateEvaluator's static helpers for reading the cell and for the shared non-date check. The
 * Outlook-style strategy keeps a day-relative table of labelled date ranges that is rebuilt when
 * the calendar date changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupByEvaluatorFactory

	internal class GroupByEvaluatorFactory
	{
		#region Methods

		#region CreateEvaluator

		/// <summary>
		/// Returns null for a null column, for Value mode, and for any mode the switch does not
		/// list, so a null result means no evaluator is used for the column.
		/// </summary>
		internal static IGroupByEvaluator CreateEvaluator(UltraGridColumn columnBeingGrouped)
		{
			if (columnBeingGrouped == null)
				return null;

			GroupByMode groupByMode = columnBeingGrouped.GroupByModeResolved;
			if (groupByMode == GroupByMode.Value)
				return null;

			IGroupByEvaluator result;
			switch (groupByMode)
			{
				case GroupByMode.Date:
					result = new DateEvaluator();
					break;
				case GroupByMode.FirstCharacter:
					// The count passed here is how many leading characters form the group key; the
					// column's resolved sort comparison type decides case sensitivity.
					result = new FirstCharactersEvaluator(1, columnBeingGrouped.SortComparisonTypeResolved);
					break;
				case GroupByMode.First2Characters:
					result = new FirstCharactersEvaluator(2, columnBeingGrouped.SortComparisonTypeResolved);
					break;
				case GroupByMode.First3Characters:
					result = new FirstCharactersEvaluator(3, columnBeingGrouped.SortComparisonTypeResolved);
					break;
				case GroupByMode.First4Characters:
					result = new FirstCharactersEvaluator(4, columnBeingGrouped.SortComparisonTypeResolved);
					break;
				case GroupByMode.Hour:
					result = new HourEvaluator();
					break;
				case GroupByMode.Minute:
					result = new MinuteEvaluator();
					break;
				case GroupByMode.Month:
					result = new MonthEvaluator();
					break;
				case GroupByMode.OutlookDate:
					result = new OutlookDateEvaluator();
					break;
				case GroupByMode.Quarter:
					result = new QuarterEvaluator();
					break;
				case GroupByMode.Second:
					result = new SecondEvaluator();
					break;
				case GroupByMode.Text:
					result = new CellTextEvaluator(columnBeingGrouped.SortComparisonTypeResolved);
					break;
				case GroupByMode.Year:
					result = new YearEvaluator();
					break;
				default:
					result = null;
					break;
			}
			return result;
		}

		#endregion CreateEvaluator 

		#endregion MEthods

		#region Private Classes

		#region CellTextEvaluator

		/// <summary>
		/// Groups rows by the displayed text of the grouped column instead of its underlying value.
		/// </summary>
		private class CellTextEvaluator : IGroupByEvaluator
		{
			#region Member Variables

			private readonly bool isCaseInsensitive;

			#endregion Member Variables

			#region Constructor

			internal CellTextEvaluator(SortComparisonType sortComparisonType)
			{
				// Only SortComparisonType.CaseInsensitive turns case folding on; every other
				// comparison type compares case-sensitively.
				this.isCaseInsensitive = sortComparisonType == SortComparisonType.CaseInsensitive;
			}

			#endregion Constructor

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				string cellText = row.GetCellText(groupByRow.Column);
				// A null cell text becomes the empty string, so all rows without text fall into
				// one group.
				return cellText != null ? cellText : string.Empty;
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				string cellText = row.GetCellText(groupByRow.Column);
				string val = cellText != null ? cellText : string.Empty;

				// A row belongs when the group's value, read as text, equals the row's cell text
				// under the case flag; for example "abc" and "ABC" match only when the flag is
				// set.
				return string.Compare(groupByRow.Value.ToString(), val, this.isCaseInsensitive) == 0;
			}

			#endregion
		}

		#endregion CellTextEvaluator

		#region DateEvaluator

		/// <summary>
		/// Groups rows by the calendar day of a DateTime cell value; its static helpers are shared
		/// by the Hour, Minute, Month, Quarter, Second and Year evaluators.
		/// </summary>
		private class DateEvaluator : IGroupByEvaluator
		{
			#region CreateByValueHelper

			/// <summary>
			/// Any cell value that is not a DateTime, including null and DBNull, maps to
			/// DateTime.MinValue, so all such rows share one group keyed on that date.
			/// </summary>
			internal static DateTime GetGroupByValueHelper(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				object cellValue = row.GetCellValue(groupByRow.Column);
				return cellValue is DateTime ? (DateTime)cellValue : DateTime.MinValue;
			}

			#endregion // CreateByValueHelper

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				return GetGroupByValueHelper(groupByRow, row);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				// The helper fills its first out parameter with the group's date and its second
				// with the cell's, so these locals hold the opposite values from their names; the
				// day test below is symmetric, so the result is the same either way.
				if (DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				// The time of day is ignored, so 09:00 and 17:30 on the same date belong to the
				// same group.
				return groupByDate.Date == cellDate.Date;
			}

			#endregion

			#region DoesGroupContainRowHelper

			/// <summary>
			/// Returns true when the row must be treated as a member without any further test; on a
			/// false return both out parameters hold real dates that the caller compares.
			/// </summary>
			internal static bool DoesGroupContainRowHelper(UltraGridGroupByRow groupByRow, UltraGridRow row, out DateTime dateInGroup, out DateTime dateInCell)
			{
				object cellValue = row.GetCellValue(groupByRow.Column);
				// The group row's value is cast without a type check, so groups created by these
				// evaluators must carry a DateTime value.
				dateInGroup = (DateTime)groupByRow.Value;

				// A non-date cell counts as belonging to whatever group it is tested against;
				// dateInCell is still assigned so that every out parameter is set.
				if (!(cellValue is DateTime))
				{
					dateInCell = dateInGroup;
					return true;
				}

				dateInCell = (DateTime)cellValue;

				return false;
			}

			#endregion // DoesGroupContainRowHelper
			
		}

		#endregion DateEvaluator

		#region FirstCharactersEvaluator

		/// <summary>
		/// Groups rows by the first numChars characters of the cell text, and through
		/// IGroupByEvaluatorEx also orders cells by that same prefix.
		/// </summary>
		private class FirstCharactersEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private readonly int numChars;
			private readonly bool isCaseInsensitive;

			#endregion Member Variables

			#region Constructor

			internal FirstCharactersEvaluator(int numChars, SortComparisonType sortComparisonType)
			{
				this.numChars = numChars;
				this.isCaseInsensitive = sortComparisonType == SortComparisonType.CaseInsensitive;
			}

			#endregion Constructor

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				return this.GetFirstCharactersOfCellText(groupByRow, row);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				// A null group value compares as the empty string, which matches cells whose text
				// is null or empty.
				string groupByValue = groupByRow.Value != null ? groupByRow.Value.ToString() : string.Empty;
				string cellText = GetFirstCharactersOfCellText(groupByRow, row);

				return string.Compare(groupByValue, cellText, this.isCaseInsensitive) == 0;
			}

			private string GetFirstCharactersOfCellText(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				return GetFirstCharactersOfText(row.GetCellText(groupByRow.Column));
			}

			/// <summary>
			/// Text no longer than numChars is returned unchanged; with numChars 2, "Apple" becomes
			/// "Ap" while "A" stays "A".
			/// </summary>
			private string GetFirstCharactersOfText(string text)
			{
				if (text == null)
					text = string.Empty;
				else if (this.numChars < text.Length)
					text = text.Substring(0, this.numChars);
				return text;
			}

			/// <summary>
			/// Both cells are cut to the same prefix before comparing, so "Apple" and "Apricot"
			/// compare as equal under two characters and keep their relative place when sorted.
			/// </summary>
			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				string xxText = GetFirstCharactersOfText(xx.Text);
				string yyText = GetFirstCharactersOfText(yy.Text);

				return string.Compare(xxText, yyText, this.isCaseInsensitive);
			}

			#endregion
		}

		#endregion FirstCharactersEvaluator

		#region HourEvaluator

		/// <summary>
		/// Groups DateTime cells by date and hour.
		/// </summary>
		private class HourEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			/// <summary>
			/// Created on the first Compare call and reused by later calls.
			/// </summary>
			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				// Minutes, seconds and fractions are dropped, so 14:37:52 on a date keys the group
				// as 14:00:00 on that date.
				return new DateTime(cellDate.Year,
									cellDate.Month,
									cellDate.Day,
									cellDate.Hour,
									0, 
									0);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				// As in DateEvaluator, the locals hold swapped values, which does not matter
				// because only equality is tested.
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				if (groupByDate.Date != cellDate.Date)
					return false;

				return groupByDate.Hour == cellDate.Hour;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			/// <summary>
			/// Makes two dates within the same hour of the same day compare as equal during
			/// sorting.
			/// </summary>
			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy(DateTime x, DateTime y)
				{
					return x.Date == y.Date && x.Hour == y.Hour;
				}
			}

			#endregion
		}

		#endregion HourEvaluator

		#region MinuteEvaluator

		/// <summary>
		/// Groups DateTime cells by date, hour and minute.
		/// </summary>
		private class MinuteEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				// Seconds and fractions are dropped, so 14:37:52 keys the group as 14:37:00.
				return new DateTime(cellDate.Year,
									cellDate.Month,
									cellDate.Day,
									cellDate.Hour,
									cellDate.Minute, 
									0);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				// Checking the day and hour first keeps 14:37 on one day apart from 15:37 or from
				// 14:37 on another day.
				if (groupByDate.Date != cellDate.Date || groupByDate.Hour != cellDate.Hour)
					return false;

				return groupByDate.Minute == cellDate.Minute;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			/// <summary>
			/// Makes two dates within the same minute compare as equal during sorting.
			/// </summary>
			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					if ( x.Date != y.Date || x.Hour != y.Hour )
						return false;

					return x.Minute == y.Minute;
				}
			}

			#endregion
		}

		#endregion MinuteEvaluator

		#region MonthEvaluator

		/// <summary>
		/// Groups DateTime cells by year and month.
		/// </summary>
		private class MonthEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				// The key is the first day of the month, so 2010-08-19 keys the group as
				// 2010-08-01.
				return new DateTime(cellDate.Year,
									cellDate.Month,
									1);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				// The year has to match as well, otherwise August of different years would merge.
				if (groupByDate.Year != cellDate.Year)
					return false;

				return groupByDate.Month == cellDate.Month;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			/// <summary>
			/// Makes two dates in the same month of the same year compare as equal during sorting.
			/// </summary>
			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					if ( x.Year != y.Year )
						return false;

					return x.Month == y.Month;
				}
			}

			#endregion IGroupByEvaluator
		}

		#endregion MonthEvaluator

		#region OutlookDateEvaluator

		/// <summary>
		/// Groups DateTime cells under localized relative labels such as today, yesterday, a
		/// weekday of the current week, a week or a month offset, or none. The label is stored on
		/// the group row's Description and is what decides membership.
		/// </summary>
		private class OutlookDateEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			/// <summary>
			/// Localized label strings, all read once in the constructor.
			/// </summary>
			private readonly string BEYOND_NEXT_MONTH;
			private readonly string NEXT_MONTH;
			private readonly string LATER_THIS_MONTH;
			private readonly string THREE_WEEKS_AWAY;
			private readonly string TWO_WEEKS_AWAY;
			private readonly string NEXT_WEEK;
			private readonly string TODAY;
			private readonly string YESTERDAY;
			private readonly string SUNDAY;
			private readonly string MONDAY;
			private readonly string TUESDAY;
			private readonly string WEDNESDAY;
			private readonly string THURSDAY;
			private readonly string FRIDAY;
			private readonly string SATURDAY;
			private readonly string LAST_WEEK;
			private readonly string TWO_WEEKS_AGO;
			private readonly string THREE_WEEKS_AGO;
			private readonly string EARLIER_THIS_MONTH;
			private readonly string LAST_MONTH;
			private readonly string OLDER;
			private readonly string NONE;

			/// <summary>
			/// Ordered label ranges; GetDateLabel returns the first range that contains a date, so
			/// earlier entries take precedence over later, wider ones.
			/// </summary>
			private List<DateInfo> dateInfos;
			/// <summary>
			/// The day the ranges were built; its initial MinValue forces a build on the first
			/// lookup.
			/// </summary>
			private DateTime lastUpdated;
			/// <summary>
			/// Maps each DayOfWeek to its label; built on first use.
			/// </summary>
			private Hashtable dayMap;
			private IComparer sortComparer;

			#endregion Member Variables

			#region Constructor

			internal OutlookDateEvaluator()
			{
				// we calculate it by resetting to sunday today and move from there
				DateTime sundayToday = DateTime.Today;
				// Moves forward from today to the nearest Sunday (today if it is one), so that
				// adding 0 to 6 days yields a date on each weekday from Sunday to Saturday.
				while (sundayToday.DayOfWeek != System.DayOfWeek.Sunday)
				{
					sundayToday = sundayToday.AddDays(1);
				}

				// Each weekday label comes from the same format resource applied to a date that
				// falls on that weekday.
				SUNDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday);
				MONDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(1));
				TUESDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(2));
				WEDNESDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(3));
				THURSDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(4));
				FRIDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(5));
				SATURDAY = SR.GetString("Outlook_GroupByMode_Description_DayOfWeekFormatString", sundayToday.AddDays(6));

				BEYOND_NEXT_MONTH = SR.GetString("Outlook_GroupByMode_Description_BeyondNextMonth");
				NEXT_MONTH = SR.GetString("Outlook_GroupByMode_Description_NextMonth");
				LATER_THIS_MONTH = SR.GetString("Outlook_GroupByMode_Description_LaterThisMonth");
				THREE_WEEKS_AWAY = SR.GetString("Outlook_GroupByMode_Description_ThreeWeeksAway");
				TWO_WEEKS_AWAY = SR.GetString("Outlook_GroupByMode_Description_TwoWeeksAway");
				NEXT_WEEK = SR.GetString("Outlook_GroupByMode_Description_NextWeek");
				TODAY = SR.GetString("Outlook_GroupByMode_Description_Today");
				YESTERDAY = SR.GetString("Outlook_GroupByMode_Description_Yesterday");
				LAST_WEEK = SR.GetString("Outlook_GroupByMode_Description_LastWeek");
				TWO_WEEKS_AGO = SR.GetString("Outlook_GroupByMode_Description_TwoWeeksAgo");
				THREE_WEEKS_AGO = SR.GetString("Outlook_GroupByMode_Description_ThreeWeeksAgo");
				EARLIER_THIS_MONTH = SR.GetString("Outlook_GroupByMode_Description_EarlierThisMonth");
				LAST_MONTH = SR.GetString("Outlook_GroupByMode_Description_LastMonth");
				OLDER = SR.GetString("Outlook_GroupByMode_Description_Older");
				NONE = SR.GetString("Outlook_GroupByMode_Description_None");
			}

			#endregion Constructor

			#region IGroupByEvaluator Members

			/// <summary>
			/// Sets the group row's Description as a side effect and returns the cell's own date as
			/// the value, not a range boundary. Null and DBNull get the none label, any other
			/// non-date type gets an empty label, and both of these return DateTime.MinValue.
			/// </summary>
			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				object val = row.GetCellValue(groupByRow.Column);

				string label = string.Empty;
				DateTime targetDate = DateTime.MinValue;
				if (val == null || val is DBNull)
				{
                    label = this.NONE;
				}
				else if (val is DateTime)
				{
					targetDate = (DateTime)val;

                    label = this.GetDateLabel(targetDate);
				}

                // Membership tests compare against this description, so it has to be written
                // before DoesGroupContainRow is called for the group.
                groupByRow.Description = label;

				return targetDate;
			}

			/// <summary>
			/// A row belongs when its computed label equals the label stored on the group.
			/// </summary>
			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				object val = row.GetCellValue(groupByRow.Column);
				string label = groupByRow.Description;

				if (val == null || val is DBNull)
				{
					// A null or DBNull cell belongs only to the group whose label is the none
					// label.
					return label == this.NONE;
				}

				// A cell holding some other type counts as a member of any group.
				if (!(val is DateTime))
					return true;

				DateTime targetDate = (DateTime)val;
				string matchAgainst = this.GetDateLabel(targetDate);

				return matchAgainst == label;
			}

			/// <summary>
			/// Rebuilds the ranges at most once per day, on the first call after the date has
			/// changed, then does a linear search.
			/// </summary>
			private string GetDateLabel(DateTime targetDate)
			{
				if (this.lastUpdated.Date < DateTime.Today)
					this.InitDateInfos();

				// The month ranges added by InitDateInfos together span every date from MinValue
				// to MaxValue, so with those ranges a label is always found before the empty
				// fallback.
				foreach (DateInfo dateInfo in this.dateInfos)
				{
					if (dateInfo.Contains(targetDate))
						return dateInfo.DateLabel;
				}

				return string.Empty;
			}

			/// <summary>
			/// Builds the ranges relative to today, with weeks starting on the current culture's
			/// first day of the week.
			/// </summary>
			private void InitDateInfos()
			{
				DayOfWeek firstDayOfWeek = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

				DateTime now = DateTime.Today;
				DateTime thisMonth = new DateTime(now.Year, now.Month, 1);
				DateTime thisWeek = now;
				// Steps back to the start of the current week, for example from Wednesday to the
				// previous Sunday when weeks start on Sunday.
				while (thisWeek.DayOfWeek != firstDayOfWeek)
				{
					thisWeek = thisWeek.AddDays(-1);
				}

				this.dateInfos = new List<DateInfo>();

				DateTime pDateTime = thisWeek;
                // Adds one single-day entry for each day of the current week; stepping onto the
                // next week's first day ends the loop, which happens after seven days.
                for (int j = 0; j < 7; j++)
				{
					// Only today has today's weekday within a single week, so exactly one entry
					// gets the today label.
					bool isToday = pDateTime.DayOfWeek == now.DayOfWeek;
					// Dates here are at midnight, so this selects exactly the day before today,
					// and only if it lies in this week. With Sunday as the first day and today a
					// Wednesday, Tuesday is labelled yesterday, while Thursday to Saturday keep
					// their weekday names.
					bool isYesterday = now.Subtract(pDateTime) <= TimeSpan.FromDays(1)
						&& now.Subtract(pDateTime) > TimeSpan.FromDays(0);

					string label = isToday ? this.TODAY :
						(isYesterday ? this.YESTERDAY : this.DayMap[pDateTime.DayOfWeek] as string);
					this.dateInfos.Add(new DateInfo(pDateTime, pDateTime, label));

					pDateTime = pDateTime.AddDays(1);
					if (pDateTime.DayOfWeek == firstDayOfWeek)
						break;
				}

                // The order of the entries below decides precedence, because the first containing
                // range wins. The week-based ranges are added ahead of the earlier-this-month,
                // last-month and later-this-month ranges, which they overlap.
                DateTime dateBegin = DateTime.MinValue;
				// The older range runs up to the last day of the month before last.
				DateTime dateEnd = thisMonth.AddMonths(-1).AddDays(-1);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, OLDER));
				dateBegin = thisWeek.AddDays(-21);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, THREE_WEEKS_AGO));
				dateBegin = thisWeek.AddDays(-14);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, TWO_WEEKS_AGO));
				dateBegin = thisWeek.AddDays(-7);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, LAST_WEEK));
				dateBegin = thisMonth;
				// If the current week began in the previous month, this range ends before it
				// begins and so contains no dates.
				dateEnd = thisWeek.AddDays(-1);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, EARLIER_THIS_MONTH));
				dateBegin = thisMonth.AddMonths(-1);
				dateEnd = thisMonth.AddDays(-1);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, LAST_MONTH));
				dateBegin = thisWeek.AddDays(7);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, NEXT_WEEK));
				dateBegin = thisWeek.AddDays(14);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, TWO_WEEKS_AWAY));
				dateBegin = thisWeek.AddDays(21);
				dateEnd = dateBegin.AddDays(6);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, THREE_WEEKS_AWAY));
				// This covers the whole current month, but the current week and the week-based
				// ranges listed before it win, so it only labels dates that none of those cover.
				dateBegin = thisMonth;
				dateEnd = thisMonth.AddMonths(1).AddDays(-1);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, LATER_THIS_MONTH));
				dateBegin = thisMonth.AddMonths(1);
				dateEnd = thisMonth.AddMonths(2).AddDays(-1);
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, NEXT_MONTH));
				dateBegin = thisMonth.AddMonths(2);
				dateEnd = DateTime.MaxValue;
				this.dateInfos.Add(new DateInfo(dateBegin, dateEnd, BEYOND_NEXT_MONTH));

				this.lastUpdated = now;
			}

			/// <summary>
			/// Keys are DayOfWeek values and values are the localized weekday labels.
			/// </summary>
			private Hashtable DayMap
			{
				get
				{
					if (this.dayMap == null)
					{
						this.dayMap = new Hashtable(7);
						this.dayMap.Add(DayOfWeek.Sunday, this.SUNDAY);
						this.dayMap.Add(DayOfWeek.Monday, this.MONDAY);
						this.dayMap.Add(DayOfWeek.Tuesday, this.TUESDAY);
						this.dayMap.Add(DayOfWeek.Wednesday, this.WEDNESDAY);
						this.dayMap.Add(DayOfWeek.Thursday, this.THURSDAY);
						this.dayMap.Add(DayOfWeek.Friday, this.FRIDAY);
						this.dayMap.Add(DayOfWeek.Saturday, this.SATURDAY);
					}
					return this.dayMap;
				}
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			/// <summary>
			/// The comparer keeps a reference to this evaluator so that it can use the same label
			/// ranges.
			/// </summary>
			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer(this);

					return this.sortComparer;
				}
			}

			/// <summary>
			/// An inclusive range of whole days together with its label.
			/// </summary>
			private class DateInfo
			{
				#region Member Variables

				private readonly DateTime beginDate;
				private readonly DateTime endDate;
				private readonly string dateLabel;

				#endregion Member Variables

				#region Constructor

				internal DateInfo(DateTime begin, DateTime end, string label)
				{
					this.beginDate = begin;
					this.endDate = end;
					this.dateLabel = label;
				}

				#endregion Constructor

				#region Methods

				#region Contains

				internal bool Contains(DateTime date)
				{
					// Only the date parts are compared, so any time on the begin or end day is
					// inside the range.
					return this.beginDate.Date <= date.Date && date.Date <= this.endDate.Date;				
				}

				#endregion Contains

				#endregion Methods

				#region Properties

				internal string DateLabel
				{
					get
					{
						return this.dateLabel;
					}
				}

				#endregion Properties
			}

			/// <summary>
			/// Treats two dates as being in the same group when they get the same label, so sorting
			/// does not separate, for example, two dates both labelled last week.
			/// </summary>
			private class Comparer : DateGroupByComparerBase
			{
				#region Member Variables

				private OutlookDateEvaluator evaluator;

				#endregion Member Variables

				#region Constructor

				internal Comparer(OutlookDateEvaluator evaluator)
				{
					this.evaluator = evaluator;
				}

				#endregion Constructor

				/// <summary>
				/// Looking up a label can rebuild the evaluator's ranges if the day has changed
				/// since the last lookup.
				/// </summary>
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					string xxDateLabel = this.evaluator.GetDateLabel(x);
					string yyDateLabel = this.evaluator.GetDateLabel(y);

					return string.Compare(xxDateLabel, yyDateLabel) == 0;
				}
			}

			#endregion IGroupByEvaluator
		}

		#endregion OutlookDateEvaluator

		#region QuarterEvaluator

		/// <summary>
		/// Groups DateTime cells by calendar quarter, keyed on the first day of the quarter's first
		/// month.
		/// </summary>
		private class QuarterEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				// Non-date cells keep the MinValue key that the shared helper gave them.
				if (cellDate == DateTime.MinValue)
					return cellDate;

				// Rounds the month down to the start of its quarter; for month 8, (8 - 1) % 3 = 1,
				// so the key is July 1.
				int month = cellDate.Month - ((cellDate.Month - 1) % 3);
				return new DateTime(cellDate.Year, month, 1);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				// The locals are swapped here, so cellDate holds the group's date and groupByDate
				// holds the cell's; the checks below depend on that.
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				if (groupByDate.Year != cellDate.Year)
					return false;

				// Together with the next line this accepts a cell month from the group's first
				// month up to two months later; a group keyed on April takes months 4, 5 and 6.
				if (groupByDate.Month < cellDate.Month)
					return false;

				return groupByDate.Month < cellDate.Month + 3;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					if ( x.Year != y.Year )
						return false;

					// Integer division maps months 1–3 to 0, 4–6 to 1, 7–9 to 2 and 10–12 to 3.
					return ( x.Month - 1 ) / 3 == ( y.Month - 1 ) / 3;
				}
			}

			#endregion
		}

		#endregion QuarterEvaluator

		#region SecondEvaluator

		/// <summary>
		/// Groups DateTime cells down to the whole second.
		/// </summary>
		private class SecondEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);

				// Only fractions of a second are dropped, so 14:37:52.500 keys the group as
				// 14:37:52.
				return new DateTime(cellDate.Year,
									cellDate.Month,
									cellDate.Day,
									cellDate.Hour,
									cellDate.Minute,
									cellDate.Second);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				if (groupByDate.Date != cellDate.Date || groupByDate.Hour != cellDate.Hour || groupByDate.Minute != cellDate.Minute)
					return false;

				return groupByDate.Second == cellDate.Second;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					if ( x.Date != y.Date || x.Hour != y.Hour || x.Minute != y.Minute)
						return false;

					return x.Second == y.Second;
				}
			}

			#endregion
		}

		#endregion SecondEvaluator

		#region YearEvaluator

		private class YearEvaluator : IGroupByEvaluatorEx
		{
			#region Member Variables

			private Comparer sortComparer;

			#endregion Member Variables

			#region IGroupByEvaluator Members

			/// <summary>
			/// Groups DateTime cells by year, keyed on January 1 of that year.
			/// </summary>
			object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime cellDate = DateEvaluator.GetGroupByValueHelper(groupByRow, row);
				return new DateTime(cellDate.Year,
									1,
									1);
			}

			bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row)
			{
				DateTime groupByDate, cellDate;
				if (DateEvaluator.DoesGroupContainRowHelper(groupByRow, row, out cellDate, out groupByDate))
					return true;

				return groupByDate.Year == cellDate.Year;
			}

			int IGroupByEvaluatorEx.Compare(UltraGridCell xx, UltraGridCell yy)
			{
				return this.SortComparer.Compare(xx, yy);
			}

			private IComparer SortComparer
			{
				get
				{
					if (this.sortComparer == null)
						this.sortComparer = new Comparer();

					return this.sortComparer;
				}
			}

			private class Comparer : DateGroupByComparerBase
			{
				protected override bool AreInSameGroupBy( DateTime x, DateTime y )
				{
					return x.Year == y.Year;
				}
			}

			#endregion IGroupByEvaluator
		}

		#endregion YearEvaluator

		#region DateGroupByComparerBase

		/// <summary>
		/// A sort comparison for cells holding dates that reports 0 for dates in the same group.
		/// Otherwise it gives chronological order, with non-date values placed before dates.
		/// </summary>
		private abstract class DateGroupByComparerBase : IComparer, IComparer<UltraGridCell>
		{
			#region Compare

			public virtual int Compare(UltraGridCell xxCell, UltraGridCell yyCell)
			{
				return this.CompareHelper(xxCell.Value, yyCell.Value);
			}

			/// <summary>
			/// Both arguments are treated as UltraGridCell and their values are read directly.
			/// </summary>
			public virtual int Compare(object x, object y)
			{
				UltraGridCell xxCell = x as UltraGridCell;
				UltraGridCell yyCell = y as UltraGridCell;

				object xxValue = xxCell.Value;
				object yyValue = yyCell.Value;
				return this.CompareHelper(xxValue, yyValue);
			}

			/// <summary>
			/// Compares the underlying cell values, not their display text.
			/// </summary>
			private int CompareHelper(object xxValue, object yyValue)
			{  
				if (xxValue is DateTime)
				{
					if (yyValue is DateTime)
					{
						int result = ((IComparable)xxValue).CompareTo(yyValue);

						// Dates that differ but share a group compare as equal; with the hour
						// comparer, 10:05 against 10:50 gives 0, while 10:50 against 11:05 gives
						// -1.
						if (result == 0 || this.AreInSameGroupBy((DateTime)xxValue, (DateTime)yyValue))
							return 0;

						return result;
					}

					// A date sorts after any non-date value, and two non-date values compare as
					// equal.
					return 1;
				}

				if (yyValue is DateTime)
					return -1;

				return 0;
			}

			#endregion Compare

			#region Type Specific

			/// <summary>
			/// Each derived comparer decides which two dates share a group.
			/// </summary>
			protected abstract bool AreInSameGroupBy( DateTime x, DateTime y );
			
			#endregion Type Specific
		}

		#endregion DateGroupByComparerBase

		#endregion Private Classes
	}

	#endregion GroupByEvaluatorFactory
}
