using System;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;

namespace ZaltaDex
{
    internal static partial class UtilityFunctions
    {
        /// <summary>
        /// function compares two values and tells whether they differ
        /// </summary>
        /// <param name="blnTreatDBNullAsVB6Empty">
        /// if this parameter is set to true, a DBNull value gets converted to either an empty string, zero, False, or VB's EmptyDate value
        /// </param>
        public static bool AreDifferent(dynamic var1, dynamic var2, bool blnTreatDBNullAsVB6Empty)
        {
            // can get null if var had not been assigned
            bool boolIsNull1;
            bool boolIsNull2;
            bool boolAreDifferent;

            try
            {

                boolIsNull1 = VB6Helpers.IsNull(var1);
                boolIsNull2 = VB6Helpers.IsNull(var2);

                // With the flag off and at least one side null, the values differ only when
                // exactly one is null, so null vs 5 gives true and null vs null gives false.
                if (!blnTreatDBNullAsVB6Empty && (boolIsNull1 || boolIsNull2))
                {
                    boolAreDifferent = boolIsNull1 ^ boolIsNull2;
                }
                else
                {
                    dynamic var1Original = var1;
                    var1 = AreDifferent_Helper(var1Original, var2, blnTreatDBNullAsVB6Empty);
                    var2 = AreDifferent_Helper(var2, var1Original, blnTreatDBNullAsVB6Empty);
                    // When both sides are numeric, both become strings so the values are compared
                    // as text.
                    if (VB6Helpers.IsNumeric(var1) && VB6Helpers.IsNumeric(var2))
                    {
                        var1 = VB6Helpers.CStr(var1);
                        var2 = VB6Helpers.CStr(var2);
                    }

                    // So string VS String is performed
                    boolAreDifferent = VB6Helpers.CBool(Nz_(var1) != Nz_(var2));
                }
            }
            catch (Exception exc)
            {
                // Any exception is recorded through SetError, and the values are then reported as
                // different.
                VB6Helpers.SetError(exc);
                boolAreDifferent = true;
            }

            return boolAreDifferent;
        }

        private static object AreDifferent_Helper(object input1, object input2, bool blnTreatDBNullAsVB6Empty)
        {
            if (input1 is null)
            {
                return string.Empty;
            }

            if (input1 is System.DBNull && blnTreatDBNullAsVB6Empty)
            {
                if (input2 is bool)
                {
                    return false;
                }
                else if (input2 is DateTime)
                {
                    return VB6Helpers.EmptyDate;
                }
                else if (VB6Helpers.IsNumeric((dynamic)input2))
                {
                    // For example, DBNull vs 0 gives "0" here, and both strings then compare
                    // equal.
                    return "0";
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return input1;
            }
        }

        /// <summary>
        /// With "Hello world" and 5 the result is "Hello..."; text no longer than the count comes
        /// back as it is.
        /// </summary>
        public static string ExtractFirstFewCharsFromStringAndAddEllipsis(string strText, int lngCharCount)
        {
            if (VB6Helpers.Len(strText) <= lngCharCount)
            {
                return strText;
            }
            else
            {
                return VB6Helpers.Left(strText, lngCharCount) + "...";
            }
        }


        /// <summary>
        /// Uses a binary search for each of &amp;, &lt; and &gt;, and returns true on the first
        /// match.
        /// </summary>
        public static bool ContainsIllegalXMLChars(string strInput)
        {
            if (VB6Helpers.Instr(strInput, "&", CompareMethod.Binary) != 0)
            {
                return true;
            }
            else if (VB6Helpers.Instr(strInput, "<", CompareMethod.Binary) != 0)
            {
                return true;
            }
            else if (VB6Helpers.Instr(strInput, ">", CompareMethod.Binary) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string EscapeIllegalXMLChars(string strInput)
        {
            // entities representing predefined XML entities:

            if (VB6Helpers.Instr(strInput, "&", CompareMethod.Binary) != 0)
            {
                // The ampersand must be escaped first, or the ampersands in the entities added
                // below would be escaped again, turning "<" into "&amp;lt;".
                strInput = VB6Helpers.Replace(strInput, "&", "&amp;", 1, -1, CompareMethod.Binary);
            }

            if (VB6Helpers.Instr(strInput, "<", CompareMethod.Binary) != 0)
            {
                strInput = VB6Helpers.Replace(strInput, "<", "&lt;", 1, -1, CompareMethod.Binary);
            }

            if (VB6Helpers.Instr(strInput, ">", CompareMethod.Binary) != 0)
            {
                strInput = VB6Helpers.Replace(strInput, ">", "&gt;", 1, -1, CompareMethod.Binary);
            }

            if (VB6Helpers.Instr(strInput, "\"", CompareMethod.Binary) != 0)
            {
                strInput = VB6Helpers.Replace(strInput, "\"", "&quot;", 1, -1, CompareMethod.Binary);
            }

            return strInput;
        }

    }
}
