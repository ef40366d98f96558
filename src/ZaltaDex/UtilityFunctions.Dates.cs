/*
 * Date and time helpers that snap a moment to the start or end of its interval (fixed-length
 * seconds, week, month, quarter, half-year, year) and wrap the VB6-style date functions. Most
 * results are rebuilt from a whole-day DateSerial plus a count of seconds since midnight, so
 * sub-second parts are dropped. FirstDateInWeek uses CurrentIntegralTime to cut a value to
 * midnight, and the week, month and quarter helpers build on it and on this class's own DateAdd.
 * An interval that is out of range returns EmptyDate rather than throwing.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;

namespace ZaltaDex
{
	static partial class UtilityFunctions
	{
		
		/// <summary>
		/// Returns Null in place of EmptyDate, so an unset date can be stored as a null value; any
		/// other date is returned boxed.
		/// </summary>
		public static object DateZn(DateTime dtmInput)
		{
			
			if (dtmInput == EmptyDate)
			{
				return Null;
				
				
			}
			return dtmInput;
			
			
		}
		
		
		/// <summary>
		/// Scales Rnd's fraction, which runs from 0 up to but not including 1, onto the span from
		/// sngMin toward sngMax.
		/// </summary>
		public static decimal Rnd_(decimal sngMin, decimal sngMax)
		{
			
			return CDec(Rnd()) * (sngMax - sngMin) + sngMin;
			
			
		}
		
		
		public static DateTime DateAdd(string Interval, decimal Number, DateTime theDate)
		{
			
			DateTime DateAdd_result = EmptyDate;
			
			int lngSecondsToAdd = 0;
			
			// Only lowercase "w" is remapped, so it adds whole weeks; "W" passes through
			// unchanged.
			if (Interval == "w")
			{
				Interval = "ww";
			}
			
			
			DateAdd_result = VB6.DateAdd(Interval, (double) Number, theDate);
			// For seconds, minutes and hours, the result is rebuilt from midnight plus whole
			// seconds, which drops any fraction of a second. For example, 10:00:00 plus 90 "s"
			// gives 36090 seconds, so the result is midnight plus 36090 s, or 10:01:30.
			switch(LCase(Interval))
			{
				case "s" : 
					
					lngSecondsToAdd = Hour(DateAdd_result) * 3600 + Minute(DateAdd_result) * 60 + Second(DateAdd_result);
					
		DateAdd_result = VB6.DateAdd("s", lngSecondsToAdd, DateSerial(Year(DateAdd_result), Month(DateAdd_result), Day(DateAdd_result)));
		break;
				case "n" : 
					
					lngSecondsToAdd = Hour(DateAdd_result) * 3600 + Minute(DateAdd_result) * 60 + Second(DateAdd_result);
					
		DateAdd_result = VB6.DateAdd("s", lngSecondsToAdd, DateSerial(Year(DateAdd_result), Month(DateAdd_result), Day(DateAdd_result)));
		break;
				case "h" : 
					
					lngSecondsToAdd = Hour(DateAdd_result) * 3600 + Minute(DateAdd_result) * 60 + Second(DateAdd_result);
					
		DateAdd_result = VB6.DateAdd("s", lngSecondsToAdd, DateSerial(Year(DateAdd_result), Month(DateAdd_result), Day(DateAdd_result)));
		break;
				default:
					break;
			}
			
			return DateAdd_result;
					
		}
		
		
		public static DateTime NextIntegralTime(DateTime dtmNow, int lngIntervalLength)
		{
			
			int lngSeconds = 0;
			
			// Only lengths from 1 second to one day are accepted; other lengths return EmptyDate.
			if (lngIntervalLength > 86400 || lngIntervalLength < 1)
			{
				return EmptyDate;
				
				
			}
			
			
			// Integer division floors to the current slot, and +1 moves to the next one, so a time
			// that is exactly on a boundary still advances. With 900 s, 10:07 gives 36420/900=40,
			// so 41*900 is 10:15, while 10:15 gives 10:30. At 23:50 the result is the next day's
			// midnight.
			lngSeconds = (Hour(dtmNow) * 3600 + Minute(dtmNow) * 60 + Second(dtmNow)) /  lngIntervalLength + 1;
			
			
			return VB6.DateAdd("s", lngSeconds * lngIntervalLength, DateSerial(Year(dtmNow), Month(dtmNow), Day(dtmNow)));
			
			
			
		}
		
		
		public static DateTime CurrentIntegralTime(DateTime dtmNow, int lngIntervalLength)
		{
			return CurrentIntegralTime(dtmNow, lngIntervalLength, false);
		}
		
		
		public static DateTime CurrentIntegralTime(DateTime dtmNow, int lngIntervalLength, bool blnGetPreviousIntervalTime)
		{
			
			int lngSeconds = 0;
			if (lngIntervalLength > 86400 || lngIntervalLength < 1)
			{
				return EmptyDate;
				
				
			}
			
			
			
			// Floors to the slot start: 10:07 with 900 s gives 10:00.
			lngSeconds = (Hour(dtmNow) * 3600 + Minute(dtmNow) * 60 + Second(dtmNow)) /  lngIntervalLength;
			
			if (blnGetPreviousIntervalTime)
			{
				
				
				// At 00:05 with 900 s, the slot count becomes -1, which gives 23:45 on the
				// previous day.
				lngSeconds--;
			}
			
			
			return VB6.DateAdd("s", lngSeconds * lngIntervalLength, DateSerial(Year(dtmNow), Month(dtmNow), Day(dtmNow)));
			
			
			
		}
		
		
		public static DateTime CurrentIntegralMonth(DateTime dtmNow)
		{
			return CurrentIntegralMonth(dtmNow, false);
		}
		
		
		public static DateTime CurrentIntegralMonth(DateTime dtmNow, bool blnGetPreviousIntervalTime)
		{
			
			
			DateTime dtm = DateSerial(Year(dtmNow), Month(dtmNow), 1);
			
			if (blnGetPreviousIntervalTime)
			{
				// "m" is not rebuilt by the switch in DateAdd, so the month is simply stepped
				// back.
				dtm = DateAdd("m", -1M, dtm);
				
			}
			
	return dtm;
			
			
			
		}
		
		
		public static DateTime CurrentIntegralWeek(DateTime dtm, UFFirstDayOfWeekEnum lngFirstDayOfWeek, bool blnUseNextWeekIfCurrentWeekStartsInPreviousMonth)
		{
			return CurrentIntegralWeek(dtm, lngFirstDayOfWeek, blnUseNextWeekIfCurrentWeekStartsInPreviousMonth, false);
		}
		
		
		public static DateTime CurrentIntegralWeek(DateTime dtm, UFFirstDayOfWeekEnum lngFirstDayOfWeek, bool blnUseNextWeekIfCurrentWeekStartsInPreviousMonth, bool blnGetPreviousIntervalTime)
		{
			
			DateTime CurrentIntegralWeek_result = default(DateTime);
			
			CurrentIntegralWeek_result = FirstDateInWeek(dtm, lngFirstDayOfWeek);
			// If the week began in an earlier calendar month, the week is moved one week forward,
			// so the result can fall after dtm.
			if (blnUseNextWeekIfCurrentWeekStartsInPreviousMonth && DateDiff("m", CurrentIntegralWeek_result, dtm) != 0)
			{
				CurrentIntegralWeek_result = DateAdd("ww", 1M, CurrentIntegralWeek_result);
				
			}
			
			
			if (blnGetPreviousIntervalTime)
			{
				CurrentIntegralWeek_result = DateAdd("ww", -1M, CurrentIntegralWeek_result);
				
			}
			
			
			return CurrentIntegralWeek_result;
			
			
		}
		
		
		public static DateTime GetDateOnly(DateTime dtm)
		{
			
			return DateSerial(Year(dtm), Month(dtm), Day(dtm));
			
		}
		
		
		public static DateTime GetTimeOnly(DateTime dtm)
		{
			
			return TimeSerial(Hour(dtm), Minute(dtm), Second(dtm));
			
		}
		
		
		public static DateTime ReplaceZeroDate(DateTime dtmInput, DateTime dtmNewDate)
		{
			
			DateTime ReplaceZeroDate_result = dtmInput;
			
			// Only the date part is replaced. The time of day is re-added from dtmInput in whole
			// hours, minutes and seconds.
			if (IsZeroDate(GetDateOnly(ReplaceZeroDate_result)))
			{
				ReplaceZeroDate_result = GetDateOnly(dtmNewDate);
				ReplaceZeroDate_result = DateAdd("h", Hour(dtmInput), ReplaceZeroDate_result);
				ReplaceZeroDate_result = DateAdd("n", Minute(dtmInput), ReplaceZeroDate_result);
				ReplaceZeroDate_result = DateAdd("s", Second(dtmInput), ReplaceZeroDate_result);
			}
			
			
			return ReplaceZeroDate_result;
			
		}
		
		
		public static DateTime FirstDateInQuarter(DateTime dtm)
		{
			
			// Maps quarter q to its first month: q=3 gives (3-1)*3+1=7.
			return DateSerial(Year(dtm), (DatePart("q", dtm) - 1) * 3 + 1, 1);
			
		}
		
		
		public static DateTime FirstDateInHalfYear(DateTime dtm)
		{
			
			short mo = (short) Month(dtm);
			
			if (mo >= 1 && mo <= 6)
			{
				return DateSerial(Year(dtm), 1, 1);
			}
			else
			{
				return DateSerial(Year(dtm), 7, 1);
			}
			
		}
		
		
		public static DateTime FirstDateInQuarterForYearAndQtr(int lngYear, int lngQuarter)
		{
			
			DateTime FirstDateInQuarterForYearAndQtr_result = EmptyDate;
			
			// Any quarter other than 2, 3 or 4, including 0 or negative values, gives January 1.
			switch(lngQuarter)
			{
				case 4 : 
					FirstDateInQuarterForYearAndQtr_result = DateSerial(lngYear, 10, 1);
					
					break;
				case 3 : 
					FirstDateInQuarterForYearAndQtr_result = DateSerial(lngYear, 7, 1);
					
					break;
				case 2 : 
					FirstDateInQuarterForYearAndQtr_result = DateSerial(lngYear, 4, 1);
					
					break;
				default: 
					FirstDateInQuarterForYearAndQtr_result = DateSerial(lngYear, 1, 1);
					break;
			}
			
			return FirstDateInQuarterForYearAndQtr_result;
					
		}
		
		
		public static DateTime FirstDateInYear(DateTime dtm)
		{
			
			return DateSerial(Year(dtm), 1, 1);
			
		}
		
		
		public static DateTime FirstDateInMonth(DateTime dtm)
		{
			
			return DateSerial(Year(dtm), Month(dtm), 1);
			
		}
		
		
		public static DateTime FirstDateInWeek(DateTime dtm, UFFirstDayOfWeekEnum lngFirstDayOfWeek)
		{
			
			int intWeekday = 0;
			
			
			int lngDaysToAdd = 0;
			
			// A one-day interval cuts dtm to midnight, so the week start carries no time.
			dtm = CurrentIntegralTime(dtm, 86400);
			intWeekday = DatePart("w", dtm);
			// Only Sunday and Monday are honoured; any other value falls back to Sunday.
			if (lngFirstDayOfWeek != UFFirstDayOfWeekEnum.UFFirstDayOfWeek_Sunday && lngFirstDayOfWeek != UFFirstDayOfWeekEnum.UFFirstDayOfWeek_Monday)
			{
				
				
				lngFirstDayOfWeek = UFFirstDayOfWeekEnum.UFFirstDayOfWeek_Sunday;
			}
			
			
			
			// Steps back to the most recent matching weekday. With a first-day value of 2 and a
			// weekday of 1, the step is 2-1=1, and because 1<2 it becomes 1-7=-6 days.
			lngDaysToAdd =  (int) lngFirstDayOfWeek -  intWeekday;
			if (intWeekday < (int) lngFirstDayOfWeek)
			{
				lngDaysToAdd -= 7;
				
			}
			
			
	return DateAdd("d", lngDaysToAdd, dtm);
			
		}
		
		
		public static DateTime LastDateTimeInWeek(DateTime dtm, UFFirstDayOfWeekEnum lngFirstDayOfWeek)
		{
			// One second before the next week's start is the last whole second of this week.
			return DateAdd("s", -1M, DateAdd("d", 7M, FirstDateInWeek(dtm, lngFirstDayOfWeek)));
		}
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static DateTime LastDateInQuarter(DateTime anyDate)
		{
			
			switch (anyDate.Month)
			{
				
				case  1 : 
				case  2 : 
				case  3 : 
					return Microsoft.VisualBasic.DateAndTime.DateSerial(anyDate.Year, 3, 31);
				case  4 : 
				case  5 : 
				case  6 : 
					return Microsoft.VisualBasic.DateAndTime.DateSerial(anyDate.Year, 6, 30);
				case  7 : 
				case  8 : 
				case  9 : 
					return Microsoft.VisualBasic.DateAndTime.DateSerial(anyDate.Year, 9, 30);
				case  10 : 
				case  11 : 
				case  12 : 
					return Microsoft.VisualBasic.DateAndTime.DateSerial(anyDate.Year, 12, 31);
			}
			
			
	return default(DateTime);
			
			
		}
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static DateTime LastDateTimeInQuarter(DateTime anyDate)
		{
			
			
			DateTime dtmResult = LastDateInQuarter(anyDate);
			// Adding 23 hours and 59 minutes gives 23:59:00 on the quarter's last day, with zero
			// seconds.
			dtmResult = dtmResult.AddHours(23d);
			return dtmResult.AddMinutes(59d);
		}
	}
}
