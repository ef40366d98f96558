/*
 * Turns a date into display text for one of several time formats, and adds small helpers for null
 * values. FormatTime picks a named Visual Basic format for the enum values it recognises. For the
 * others, it first formats the date as long time to learn whether the current locale shows AM/PM
 * and a two-digit hour, then builds a format from that. The result may lose a leading zero, and
 * the short-date variants are prefixed with the short date and a space. Nz_ and NullToZero replace
 * a null with Empty or 0 and pass any other value through unchanged.
 */
using Microsoft.VisualBasic;
using System;
using static CodeArchitects.VB6Library.VB6Helpers;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {

        public static string FormatTime(DateTime dtmDate, TimeFormatEnum lngTimeFormat)
        {
            var strLongTime = "";
            var strFormatted = "";
            string strMyFormat = "";
            var blnAMPM = false;
            var blnTwoDigitHour = false;
            var blnUseShortTime = false;
            // Each named case sets only strMyFormat and leaves both probe flags false, so the zero
            // trimming further down is skipped for them.
            switch (lngTimeFormat)
            {
                case TimeFormatEnum.TimeFormat_LongTime:
                case TimeFormatEnum.TimeFormat_HourMinuteSecond:
                case TimeFormatEnum.TimeFormat_ShortDateHourMinuteSecond:
                    {
                        strMyFormat = "long time";
                    }
                    break;
                case TimeFormatEnum.TimeFormat_MediumTime:
                    {
                        strMyFormat = "medium time";
                        break;
                    }
                case TimeFormatEnum.TimeFormat_ShortTime:
                    {
                        strMyFormat = "short time";
                        break;
                    }
                case TimeFormatEnum.TimeFormat_ShortDate:
                    {
                        strMyFormat = "short date";
                        break;
                    }

                default:
                    {
                        //  Hour, short date hour or nothing is given.  Need to do some work
                        //  since hour just doesn't work as expected.
                        blnUseShortTime = true;
                        // Uppercasing lets the search for A or P also catch lowercase markers; for
                        // example, "9:05:03 pm" becomes "9:05:03 PM", which sets blnAMPM.
                        strLongTime = UCase(Format(dtmDate, "long time"));
                        if (Instr(strLongTime, "A", CompareMethod.Binary) != 0 || Instr(strLongTime, "P", CompareMethod.Binary) != 0)
                        {
                            blnAMPM = true;
                        }

                        // With "9:05:03 PM" the first two characters are "9:", which is not
                        // numeric, so the locale is treated as using a one-digit hour; "09:05:03"
                        // would give "09" and true.
                        blnTwoDigitHour = IsNumeric(Left(strLongTime, 2));
                        if (lngTimeFormat == TimeFormatEnum.TimeFormat_Hour || lngTimeFormat == TimeFormatEnum.TimeFormat_ShortDateHour)
                        {
                            if (blnTwoDigitHour)
                            {
                                if (blnAMPM)
                                {
                                    strMyFormat = "hh AMPM";
                                }
                                else
                                {
                                    strMyFormat = "HH";
                                }
                            }
                            else
                            {
                                if (blnAMPM)
                                {
                                    strMyFormat = "h AMPM";
                                }
                                else
                                {
                                    strMyFormat = "H";
                                }
                            }
                        }
                        else
                        {
                            // Other values that reach this branch, such as ShortDateHourMinute,
                            // get medium time when the locale uses AM/PM and short time otherwise.
                            if (blnAMPM)
                            {
                                strMyFormat = "medium time";
                            }
                            else
                            {
                                strMyFormat = "short time";
                            }
                        }

                        break;
                    }
            }

            strFormatted = Format(dtmDate, strMyFormat);

            // This applies only on the probed path in a one-digit-hour locale. If the text still
            // starts with a zero followed by a digit, the zero is cut, so "09:05" becomes "9:05".
            // A one-character result is left alone.
            if (blnUseShortTime && !blnTwoDigitHour && Len(strFormatted) > 1 && IsNumeric(Left(strFormatted, 2)) && Left(strFormatted, 1) == "0")
            {
                strFormatted = Mid(strFormatted, 2);
            }

            // The three short-date variants put the locale's short date before the time: the short
            // date, a space, then text such as "9 PM".
            if (lngTimeFormat == TimeFormatEnum.TimeFormat_ShortDateHourMinute || lngTimeFormat == TimeFormatEnum.TimeFormat_ShortDateHourMinuteSecond || lngTimeFormat == TimeFormatEnum.TimeFormat_ShortDateHour)
            {
                return Format(dtmDate, "short date") + " " + strFormatted;
            }
            else
            {
                return strFormatted;
            }
        }

        public static void DebugMsgBox(string strText)
        {
        }

        public static double CDbl_(dynamic varInput) => CDbl(varInput);

        /// <summary>
        /// IsNull decides the result: a null becomes Empty, and any other value is returned as it
        /// is.
        /// </summary>
        public static dynamic Nz_(dynamic varInput) => (IsNull(varInput)) ? Empty : varInput;

        public static dynamic NullToZero(dynamic varInput) => (IsNull(varInput)) ? 0 : varInput;

    }
}
