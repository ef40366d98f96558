/*
 * Static text helpers that turn raw values into strings for URLs, file and batch-file names, and
 * on-screen display. They cover percent-encoding, duration and data-size formatting, date
 * comparison and combination, and the application's title. The methods share no state and can be
 * called in any order. Two of them chain: the file-name cleaner hands its work to the batch-file
 * replacer, and the title lookup falls back to the executable name.
 */
using System;
using System.Reflection;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;
using VB = Microsoft.VisualBasic;

namespace ZaltaDex
{
    internal static partial class UtilityFunctions
    {
        /// <summary>
        /// Percent-encodes a fixed set of punctuation, space, CR and LF, one character at a time.
        /// Letters, digits and any character not listed pass through unchanged. Unlike many
        /// encoders, it also encodes "-", ".", "_" and "~". CR and LF are handled separately, so
        /// "\r\n" becomes "%0D%0A".
        /// </summary>
        public static string EscapeUrlReservedChars(string strInput)
        {
            // "%" must be replaced first, because every later step inserts new "%" signs. Done
            // last, "a b" would become "a%20b" and then "a%2520b". The Instr test only skips a
            // Replace that would change nothing, so the result is the same without it.
            if (VB6.Instr(strInput, "%", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "%", "%25", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "!", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "!", "%21", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "#", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "#", "%23", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "$", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "$", "%24", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "&", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "&", "%26", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "'", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "'", "%27", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "(", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "(", "%28", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, ")", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ")", "%29", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "*", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "*", "%2A", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "+", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "+", "%2B", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, ",", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ",", "%2C", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "/", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "/", "%2F", 1, -1, VB.CompareMethod.Binary);
            
            if (VB6.Instr(strInput, ":", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ":", "%3A", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, ";", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ";", "%3B", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "=", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "=", "%3D", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "?", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "?", "%3F", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "@", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "@", "%40", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "[", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "[", "%5B", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "]", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "]", "%5D", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, " ", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, " ", "%20", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "\r", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "\r", "%0D", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "\n", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "\n", "%0A", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "\"", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "\"", "%22", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "-", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "-", "%2D", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, ".", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ".", "%2E", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "<", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "<", "%3C", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, ">", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, ">", "%3E", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, @"\", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, @"\", "%5C", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "^", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "^", "%5E", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "_", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "_", "%5F", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "`", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "`", "%60", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "{", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "{", "%7B", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "|", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "|", "%7C", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "}", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "}", "%7D", 1, -1, VB.CompareMethod.Binary);

            if (VB6.Instr(strInput, "~", VB.CompareMethod.Binary) != 0)
                strInput = VB6.Replace(strInput, "~", "%7E", 1, -1, VB.CompareMethod.Binary);

            return strInput;
        }

        /// <summary>
        /// Encodes true as "1" and false as "0", not as "True" or "False".
        /// </summary>
        public static string BoolToStr(bool b)
        {
            return b ? "1" : "0";
        }

        /// <summary>
        /// Adds the prefix and the suffix only where the text does not already carry them. Both
        /// checks are exact and case-sensitive, and an empty prefix or suffix is ignored.
        /// </summary>
        public static string AddMissingPrefixAndSuffix(string strText, string strPrefix, string strSuffix)
        {
            var lngLen = VB6.Len(strPrefix);
            if (lngLen > 0)
            {
                // Compares the leftmost characters, as many as the prefix has. With text "abc" and
                // prefix "x", Left gives "a", which differs, so the result is "xabc".
                if (VB6.StrComp(VB6.Left(strText, lngLen), strPrefix, VB.CompareMethod.Binary) != 0)
                    strText = strPrefix + strText;
            }

            // The same length variable is reused here to hold the suffix length.
            lngLen = VB6.Len(strSuffix);
            if (lngLen > 0)
            {
                // The suffix is checked against the already-prefixed text. For example, text ""
                // with prefix "/" and suffix "/" first becomes "/". Its last character then
                // already matches, so the result stays "/" and not "//".
                if (VB6.StrComp(VB6.Right(strText, lngLen), strSuffix, VB.CompareMethod.Binary) != 0)
                    strText += strSuffix;
            }

            return strText;
        }

        /// <summary>
        /// Formats minutes as English hours and minutes, using integer division and remainder.
        /// </summary>
        public static string DurationToStr(long lngDurationInMinutes)
        {
            var strDuration = "";

            // Zero and negative durations both give a bare "0" with no unit.
            if (lngDurationInMinutes <= 0)
            {
                strDuration = "0";
            }
            else if (lngDurationInMinutes < 60)
            {
                if (lngDurationInMinutes == 1)
                    strDuration = "1 minute";
                else
                    strDuration = VB6.CStr(lngDurationInMinutes) + " minutes";
            }
            else if (lngDurationInMinutes % 60 == 0)
            {
                // Whole hours only: 120 gives "2 hours", and exactly 60 gives the singular "1
                // hour".
                if (lngDurationInMinutes == 60)
                    strDuration = "1 hour";
                else
                    strDuration = VB6.CStr(lngDurationInMinutes / 60) + " hours";
            }
            else
            {
                // Mixed case with integer division. For 135, 135/60 = 2 and 135%60 = 15, giving "2
                // hours, 15 minutes". For 61, the result is "1 hour, 1 minute".
                if (lngDurationInMinutes / 60 == 1)
                {
                    strDuration = "1 hour";
                    strDuration += ", ";
                }
                else
                {
                    strDuration = VB6.CStr(lngDurationInMinutes / 60);
                    strDuration += " hours";
                    strDuration += ", ";
                }

                if (lngDurationInMinutes % 60 == 1)
                    strDuration += "1 minute";
                else
                    strDuration += VB6.CStr(lngDurationInMinutes % 60) + " minutes";
            }

            return strDuration;
        }

        /// <summary>
        /// Formats fractional hours as "h:mm", unlike the worded formats of the other duration
        /// methods.
        /// </summary>
        public static string DurationToStr_TimeOnly(decimal sngDurationInHours)
        {
            var strDuration = "";

            if (sngDurationInHours <= 0)
            {
                strDuration = "0:00";
            }
            else
            {
                // Calculate total as string as x:xx with x being hour and xx being minutes
                long lngHours = VB6.Fix(sngDurationInHours);
                // Format function emulates VB: Format(sngDurationInHours * 60 Mod 60, "00")
                var strMinutes = VB6.Format(
                    (long)VB6.Fix(sngDurationInHours * 60 % 60),
                    VB6.String(2, "0")
                );
                // Minutes are truncated, not rounded. For example, 1.75 gives 1 hour and 105 % 60
                // = 45, so "1:45", while 2.999 gives 179.94 % 60 = 59.94, which truncates to
                // "2:59". Hours are not padded, so 12.5 gives "12:30".
                strDuration = VB6.CStr(lngHours) + ":" + strMinutes;
            }

            return strDuration;
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds and lists only the parts that are
        /// non-zero.
        /// </summary>
        public static string DurationToStr_BySeconds(long lngDurationInSeconds)
        {
            var strDuration = "";
            long lngHour;
            long lngMin;
            long lngSec = 0;

            if (lngDurationInSeconds <= 0)
            {
                strDuration = "0";
            }
            else
            {
                // Dividing by 1, then 60, then 60 with integer division equals dividing by 3600.
                lngHour = lngDurationInSeconds / 1 / 60 / 60;
                lngMin = lngDurationInSeconds % 3600 / 60;
                lngSec = lngDurationInSeconds % 60;
                if (lngHour >= 1)
                {
                    if (lngHour == 1)
                        strDuration = "1 hour";
                    else if (lngHour > 1)
                        strDuration = VB6.CStr(lngHour) + " hours";
                    // A separator is added only when a later part will follow, so no trailing
                    // comma appears. For example, 3600 gives "1 hour", and 3605 gives "1 hour, 5
                    // seconds".
                    if (lngMin >= 1 || lngSec >= 1)
                        strDuration += ", ";
                }

                // For 3725: the hour is 1, the minute is 3725 % 3600 = 125, and 125 / 60 = 2, with
                // 5 seconds left over. The result is "1 hour, 2 minutes, 5 seconds".
                if (lngMin >= 1)
                {
                    if (lngMin == 1)
                        strDuration += "1 minute";
                    else if (lngMin > 1)
                        strDuration += VB6.CStr(lngMin) + " minutes";
                    if (lngSec >= 1)
                        strDuration += ", ";
                }

                if (lngSec == 1)
                    strDuration += "1 second";
                else if (lngSec > 1)
                    strDuration += VB6.CStr(lngSec) + " seconds";
            }

            return strDuration;
        }

        /// <summary>
        /// Replaces twelve characters with "_", one for one, so the string length never changes.
        /// Repeated runs give the same result.
        /// </summary>
        public static string ReplaceCharsThatCanCauseProblemsInBatchFiles(string strText)
        {
            strText = VB6.Replace(strText, "&", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "<", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, ">", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "|", "_", 1, -1, VB.CompareMethod.Binary);
            // The verbatim literal is a single double-quote character.
            strText = VB6.Replace(strText, @"""", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "?", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "*", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, ":", "_", 1, -1, VB.CompareMethod.Binary);
            // The escaped literal is a single backslash.
            strText = VB6.Replace(strText, "\\", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "/", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "%", "_", 1, -1, VB.CompareMethod.Binary);
            strText = VB6.Replace(strText, "!", "_", 1, -1, VB.CompareMethod.Binary);
            return strText;
        }

        /// <summary>
        /// Uses exactly the same character set as the batch-file replacer, so changing that method
        /// also changes file-name cleaning.
        /// </summary>
        public static string ReplaceIllegalFilenameChars(string strText)
        {
            return ReplaceCharsThatCanCauseProblemsInBatchFiles(strText);
        }

        public static string GetGuid()
        {
            // Produces the default hyphenated 36-character form in uppercase hex.
            return Guid.NewGuid().ToString().ToUpper();
        }

        /// <summary>
        /// Builds delimited lists step by step. When the existing text is empty, the new text is
        /// returned alone, so no leading delimiter appears. For example, "" then "a" gives "a", and
        /// then "b" with "," gives "a,b".
        /// </summary>
        public static string AppendToString(string strExisting, string strDelimiter, string strTextToAppend)
        {
            if (VB6.Len(strExisting) == 0)
            {
                return strTextToAppend;
            }
            else
            {
                return strExisting + strDelimiter + strTextToAppend;
            }
        }

        /// <summary>
        /// Chooses MB, GB or TB by magnitude. Values under 100 get one decimal and larger values
        /// none. The unit changes at 1000 but divides by 1024. For example, 45.67 gives "45.7 MB",
        /// 512 gives "512 MB", 1000 gives 0.9765625, which shows as "1.0 GB", and 2048 gives "2.0
        /// GB".
        /// </summary>
        public static string FormatDataSize(decimal dblDataSizeMB)
        {
            decimal dblDataSize;
            decimal dblDataSize2;

            if (VB6.Abs(dblDataSizeMB) < 100)
                return dblDataSizeMB.ToString("0.0") + " MB";

            if (VB6.Abs(dblDataSizeMB) < 1000)
                return dblDataSizeMB.ToString("0") + " MB";

            dblDataSize = dblDataSizeMB / 1024;
            if (VB6.Abs(dblDataSize) < 100)
                return dblDataSize.ToString("0.0") + " GB";

            if (VB6.Abs(dblDataSize) < 1000)
                return dblDataSize.ToString("0") + " GB";

            dblDataSize2 = dblDataSize / 1024;
            if (dblDataSize2 < 100)
                return dblDataSize2.ToString("0.0") + " TB";
            else
                return dblDataSize2.ToString("0") + " TB";
        }

        /// <summary>
        /// Takes the first title attribute of the entry assembly. A missing, empty or
        /// whitespace-only title falls back to the assembly name.
        /// </summary>
        public static string GetAppTitle()
        {
            var strTitle = "";
            var asm = Assembly.GetEntryAssembly();
            foreach (var attr in asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false))
            {
                strTitle = ((AssemblyTitleAttribute)attr).Title;
                break;
            }

            if (string.IsNullOrWhiteSpace(strTitle))
                strTitle = GetAppExeName();

            return strTitle;
        }

        public static string GetAppExeName()
        {
            var asm = Assembly.GetEntryAssembly();
            // AssemblyName.Name is the simple name without a file extension.
            return asm.GetName().Name;
        }

        /// <summary>
        /// A fixed 15 twips per pixel matches 96 DPI (1440 / 96) and does not follow the real
        /// screen scaling.
        /// </summary>
        public static decimal TwipsPerPixelX()
        {
            return 15.0m;
        }

        public static decimal TwipsPerPixelY()
        {
            return 15.0m;
        }

        /// <summary>
        /// The comparison is made through DateDiff in seconds. When that difference is zero, Date1
        /// is returned, and MinDate does the same.
        /// </summary>
        public static DateTime MaxDate(DateTime Date1, DateTime Date2)
        {
            if (VB6.DateDiff("s", Date1, Date2) > 0L)
                return Date2;

            return Date1;
        }

        public static DateTime MinDate(DateTime Date1, DateTime Date2)
        {
            // Returns Date2 only when it is earlier by at least the amount DateDiff reports as a
            // negative number of seconds.
            if (VB6.DateDiff("s", Date1, Date2) < 0L)
                return Date2;

            return Date1;
        }

        public static DateTime GetNewDateTime(int lngYear, int lngMonth, int lngDay, int lngHour, int lngMinute, int lngSecond)
        {
            // Invalid combinations such as February 30 or hour 24 make the DateTime constructor
            // throw ArgumentOutOfRangeException.
            return new DateTime(lngYear, lngMonth, lngDay, lngHour, lngMinute, lngSecond);
        }
        
        public static DateTime AddDateAndTime(DateTime theDate, DateTime theTime)
        {
            // Takes the year, month and day from the first value and the hour, minute and second
            // from the second. Milliseconds are dropped, and the result's Kind is Unspecified. For
            // example, a date of 5 March at any time plus a time of 14:30:15 gives 5 March
            // 14:30:15.
            return new DateTime(theDate.Year, theDate.Month, theDate.Day, theTime.Hour, theTime.Minute, theTime.Second);
        }

        public static string GetEllipsisChar()
        {
            // Builds a one-character string through the VB6 Chr helper from code 133 rather than
            // from a literal.
            return VB6.Chr(133);
        }
    }
}
