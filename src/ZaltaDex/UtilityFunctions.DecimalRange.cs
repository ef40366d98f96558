/*
 * Tests whether a value is numeric and, converted to decimal, lies within fixed bounds of twelve
 * integer and seven fractional digits; any exception during the check is passed to SetError and
 * yields false.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {
        public const decimal cdecDecimal197MaxValue = 999999999999.9999999m;
        public const decimal cdecDecimal197MinValue = -999999999999.9999999m;
        public static bool IsNumericValueInDecimalRange(object varValue)
        {
            try
            {
                if (VB6Helpers.IsNumeric(varValue))
                {
                    // Both bounds are inclusive, so 999999999999.9999999 passes while
                    // 1000000000000 fails.
                    if (VB6Helpers.CDec(varValue) > cdecDecimal197MaxValue)
                    {
                        return false;
                    }
                    if (VB6Helpers.CDec(varValue) < cdecDecimal197MinValue)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // A conversion that throws is reported as out of range rather than rethrown.
                VB6Helpers.SetError(e);
                return false;
            }
        }
    }
}
