/*
 * Helpers that check whether text is a plain US-style number, recognise two zero-date sentinels,
 * strip one layer of quotes from each end of a string and measure elapsed time on a millisecond
 * counter. IsNumeric_US calls itself to check each half of an exponent form, with the exponent
 * option turned off. The two timer methods share one approach: they mask readings to 30 bits and
 * treat a smaller end value as a single wrap of that range. AreDifferent forwards to another
 * overload with true as its third argument.
 */
using System;
using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;

namespace ZaltaDex
{
    internal static partial class UtilityFunctions
    {
        /// <summary>
        /// Accepts an optional leading sign, digits with at most one '.', and at least one digit.
        /// If blnAllowExponentNotation is true, it also accepts a mantissa and an exponent joined
        /// by one E or e. Examples: "-1.5" and "1.5e-3" pass; "1.2.3", "+", "." and "1E2E3" fail.
        /// </summary>
        public static bool IsNumeric_US(string strValue, bool blnAllowExponentNotation)
        {
            //Trim the leading & trailing spaces.
            strValue = strValue?.Trim();

            // i first holds the position of the first E, found case-insensitively, and is then
            // reused as the loop index.
            int i = 0;
            string strNextCharacter = "";

            //Check length == 0.
            if ( VB6Helpers.Len( strValue ) == 0 )
            {
                //Zero length is not numeric.
                return false;
            }

            //Allow for scientific notation.
            i = VB6Helpers.Instr( 1, strValue, "E", CompareMethod.Text );

            //Check for exponent notation (like 2E10 = 2 * 10 ^ 10 = 20,000,000,000)
            dynamic vntSplitParts = null;
            string strMantissa = "";
            string strExponent = "";
            bool blnHasDecimal = false;
            bool blnHasDigit = false;

            //Check for scientific notation.
            if ( blnAllowExponentNotation && i != 0 )
            {
                // A position of 1 means the E is the first character, so there is no mantissa.
                if ( i == 1)
                {
                    //Not allowed to start with exponent.
                    return false;
                }

                //Check for spaces.
                if ( VB6Helpers.Instr( strValue, " ", CompareMethod.Binary ) != 0)
                {
                    // The value is already trimmed, so any space left here is an inner one, such
                    // as in "1 E5".
                    return false;
                }

                //Split parts.
                vntSplitParts = VB6Helpers.Split( strValue, "E", -1, CompareMethod.Text );

                // Splitting "1E2E3" gives three parts, so the difference between the bounds is 2
                // and the value is rejected.
                if ( VB6Helpers.UBound( vntSplitParts) - VB6Helpers.LBound( vntSplitParts) != 1)
                {
                    //Only two parts are allowed.
                    return false;
                }

                //Get mantissa.
                strMantissa = VB6Helpers.CStr( vntSplitParts[ VB6Helpers.LBound( vntSplitParts) ] );

                //Get exponent.
                strExponent = VB6Helpers.CStr( vntSplitParts[ VB6Helpers.UBound( vntSplitParts) ] );

                //Check for numeric.
                if ( !IsNumeric_US( strMantissa, false ) )
                {
                    //Invalid Mantissa.
                    return false;
                }
                if ( !IsNumeric_US( strExponent, false ) )
                {
                    //Invalid Exponent.
                    return false;
                }
                // The exponent can carry a sign, as in "2E-3", but it must be a whole number.
                if ( VB6Helpers.Instr( strExponent, ".", CompareMethod.Binary) != 0)
                {
                    //Decimal not allowed in Exponent.
                    return false;
                }
            }
            else
            {
                //No exponent, check all characters.
                for (i = 1; i <= VB6Helpers.Len( strValue ); ++i)
                {
                    // Mid is 1-based, so i runs from 1 to the length of the string.
                    strNextCharacter = VB6Helpers.Mid( strValue, i, 1 );

                    if(i == 1)
                    {
                        //Check first character.
                        if ( strNextCharacter != "-" && strNextCharacter != "+" )
                        {
                            // A leading '.' is allowed, as in ".5", but a digit must still follow.
                            if ( strNextCharacter == "." )
                            {
                                blnHasDecimal = true;
                            }
                            else
                            {
                                // Binary StrComp compares character codes, so these two tests
                                // together let only '0' to '9' through.
                                if ( VB6Helpers.StrComp( strNextCharacter, "0", CompareMethod.Binary) < 0)
                                {
                                    //Invalid.
                                    return false;
                                }

                                if ( VB6Helpers.StrComp( strNextCharacter, "9", CompareMethod.Binary) > 0)
                                {
                                    //Invalid.
                                    return false;
                                }

                                blnHasDigit = true;
                            }
                        }
                    }
                    else
                    {
                        // A sign after the first position is not '.', and it fails the digit range
                        // test below.
                        if ( strNextCharacter == "." )
                        {
                            if ( blnHasDecimal )
                            {
                                //Only one decimal allowed.
                                return false;
                            }
                            else
                            {
                                blnHasDecimal = true;
                            }
                        }
                        else
                        {
                            //Check upper and lower bounds on Characters.
                            if ( VB6Helpers.StrComp( strNextCharacter, "0", CompareMethod.Binary ) < 0)
                            {
                                //Invalid.
                                return false;
                            }

                            if ( VB6Helpers.StrComp( strNextCharacter, "9", CompareMethod.Binary ) > 0)
                            {
                                //Invalid.
                                return false;
                            }

                            blnHasDigit = true;
                        }
                    }
                }

                // This catches strings with no digit at all, such as "-" or ".".
                if ( !blnHasDigit)
                {
                    //No valid characters found.
                    return false;
                }
            }

            //OK.
            return true;
        }

        /// <summary>
        /// Returns true if dtm equals either the VB6Helpers empty date or DateTime.MinValue.
        /// </summary>
        public static bool IsZeroDate(DateTime dtm)
        {
            //Checks VB Date and .Net Date.
            return dtm == VB6Helpers.EmptyDate || dtm == DateTime.MinValue;
        }

        /// <summary>
        /// The returned value has the time 00:00:00 and DateTimeKind.Unspecified.
        /// </summary>
        public static System.DateTime VB6ZeroDate()
        {
            //Returns the VB6 Zero Date (12:00:00, 30 December 1899 in GMT0).
            return new System.DateTime(1899, 12, 30);
        }

        /// <summary>
        /// Removes at most one double quote from each end, each end on its own. For example, "abc"
        /// in quotes becomes abc, and a string with only a leading quote loses just that quote.
        /// </summary>
        public static string StripQuotes(string strText)
        {
            //Remove leading quote.
            if ( VB6Helpers.Left( strText, 1) == "\"")
            {
                strText = VB6Helpers.Mid( strText, 2 );
            }

            //Remove trailing quote.
            if ( VB6Helpers.Right( strText, 1 ) == "\"")
            {
                strText = VB6Helpers.Left( strText, VB6Helpers.Len( strText) - 1 );
            }

            return strText;
        }

        /// <summary>
        /// Same as StripQuotes, but for single quotes.
        /// </summary>
        public static string StripSingleQuotes(string strText)
        {
            //Remove leading quote.
            if ( VB6Helpers.Left(strText, 1) == "'")
            {
                strText = VB6Helpers.Mid( strText, 2);
            }

            //Remove trailing quote.
            if ( VB6Helpers.Right( strText, 1) == "'")
            {
                strText = VB6Helpers.Left( strText, VB6Helpers.Len( strText ) - 1 );
            }

            return strText;
        }

        /// <summary>
        /// Returns true once the milliseconds since lngStartMS, measured on the 30-bit counter,
        /// reach lngDurationMS.
        /// </summary>
        public static bool HasDurationExpired(int lngStartMS, int lngDurationMS)
        {
            int lngEndMS = APIGetMilliseconds();

            //Turn off the bits for over 1.5b.
            lngEndMS &= 1073741823;

            // 1073741823 is 2^30-1, so both readings fall in 0..1073741823.
            lngStartMS &= 1073741823;
            // The duration is masked to 29 bits, at most 536870911.
            lngDurationMS &= 536870911;

            //Check for rollover.
            if ( lngEndMS < lngStartMS )
            {
                // Adding 2^30 handles one wrap. For example, start 1073741800 and end 50 give end
                // 1073741874, which is an elapsed time of 74. The sum stays below 2^31, so it
                // cannot overflow an int.
                lngEndMS += 1073741824;
            }

            return lngEndMS - lngDurationMS >= lngStartMS;
        }

        /// <summary>
        /// Returns lngEndMS minus lngStartMS on the 30-bit counter. For example, start 100 and end
        /// 350 give 250. If the real gap is 2^30 ms or more, the result is too small.
        /// </summary>
        public static int CalculateMillisecondTimerDifference(int lngStartMS, int lngEndMS)
        {
            //Turn off the bits for over 1.5b.
            lngStartMS &= 1073741823;
            lngEndMS &= 1073741823;

            //Check for rollover.
            if ( lngEndMS < lngStartMS )
            {
                lngEndMS += 1073741824;
            }

            return lngEndMS - lngStartMS;
        }

        /// <summary>
        /// Uses true as the third argument of the three-argument overload.
        /// </summary>
        public static bool AreDifferent(dynamic var1, dynamic var2)
        {
            return AreDifferent( var1, var2, true);
        }
    }
}
