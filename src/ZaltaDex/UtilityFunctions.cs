/*
 * Turns loosely typed values, such as database fields that may be null or DBNull, into nullable
 * int, decimal or DateTime, giving null instead of throwing when a value is missing, unparsable or
 * out of range. Each converter checks null and DBNull first, tries string parsing from the
 * narrowest type to the widest, and otherwise falls back to Convert. Small helpers report debugger
 * attachment, local time and a default time format.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {
        //NOTE: does not work for timing < 10 msec
        [DllImport("winmm.dll", EntryPoint = "timeGetTime")] private static extern int APIGetMilliseconds();

        public static int? ConvertDynamicToNullableInt(dynamic value)
        {
            int tmpInt = 0;
            decimal tmpDecimal = 0;
            double tmpDbl = 0;

            try
            {
                if (value == null) return null;

                if (value is System.DBNull) return null;

                if (value is string)
                {
                    if (int.TryParse(value, out tmpInt))
                        return tmpInt;

                    // Strings with a fraction, such as "2.5", fail int.TryParse and land here;
                    // Convert.ToInt32 rounds ties to the even integer, so "2.5" gives 2 and "3.5"
                    // gives 4.
                    if (decimal.TryParse(value, out tmpDecimal))
                        return Convert.ToInt32(tmpDecimal);

                    // Double parsing accepts exponent forms that decimal parsing rejects, so "1e3"
                    // gives 1000.
                    if (double.TryParse(value, out tmpDbl))
                        return Convert.ToInt32(tmpDbl);

                    return null;
                }

                // Non-string values outside the int range, or of types Convert cannot handle,
                // throw, and the catch turns that into null.
                return (int?)Convert.ToInt32(value);
            }
            catch
            {
                return null;
            }
        }

        public static decimal? ConvertDynamicToNullableDecimal(dynamic value)
        {
            decimal tmpDecimal = 0;
            double tmpDbl = 0;

            try
            {
                if (value == null) return null;

                if (value is System.DBNull) return null;

                if (value is string)
                {
                    if (decimal.TryParse(value, out tmpDecimal))
                        return tmpDecimal;

                    // A double beyond the decimal range makes Convert.ToDecimal throw, and the
                    // catch returns null.
                    if (double.TryParse(value, out tmpDbl))
                        return Convert.ToDecimal(tmpDbl);

                    return null;
                }

                return (decimal?)Convert.ToDecimal(value);
            }
            catch
            {
                return null;
            }
        }


        public static DateTime? ConvertDynamicToNullableDateTime(dynamic value)
        {
            DateTime dtm = new DateTime();

            try
            {
                if (value == null) return null;

                if (value is System.DBNull) return null;

                // A boxed DateTime? with a value boxes as a plain DateTime, so this branch catches
                // every DateTime and the next branch is never reached; the zero-date check here
                // must stay.
                if (value is DateTime? )
                {
                    DateTime? dtmZ = (DateTime?)value;
                    // Dates that IsZeroDate flags count as missing, matching the check applied to
                    // the other paths below.
                    if ((dtmZ == null) || (IsZeroDate((DateTime)dtmZ))) return null;
                    return dtmZ;
                }

                if (value is DateTime)
                {
                    dtm = (DateTime)value;
                }
                else
                {
                    if (value is string)
                    {
                        // Parsing uses the current culture, so the same text can parse differently
                        // on other machines.
                        if (!DateTime.TryParse(value, out dtm)) return null;
                    }
                    else
                    {
                        dtm = (DateTime)Convert.ToDateTime(value);
                    }
                }

                if (IsZeroDate(dtm)) return null;

                return dtm;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This is true whenever any debugger is attached, not only inside an IDE.
        /// </summary>
        public static bool RunningInIDE()
        {
            return Debugger.IsAttached;
        }

        public static DateTime NowLocal()
        {
            return DateTime.Now;
        }

        public static string FormatTime(DateTime dtmDate)
        {
            // Defaults to the hour-and-minute format.
            return FormatTime(dtmDate, TimeFormatEnum.TimeFormat_HourMinute);
        }
    }
}
