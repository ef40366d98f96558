/*
 * Converts VB6-style variant values and delimited text into forms the rest of the program uses.
 * The Zn helpers turn a zero or zero-length input into VB6 Null, and ZnDB_ goes one step further
 * by swapping a Null result from Zn_ for DBNull.Value so it can be stored in a database.
 * CvtVariantToString renders any variant as text and labels the special states by name. The list
 * converters split text on a delimiter, which is a comma by default, and turn each numeric entry
 * into an int. One overload can first expand numeric ranges.
 */
using System;
using CodeArchitects.VB6Library;

namespace ZaltaDex;

internal static partial class UtilityFunctions
{
    public static object ZnDB_(object varInput)
    {
        //returns System.DBNull.Value if blank, else return input value
        dynamic varValue = Zn_((dynamic)varInput);
        // Only a Null result is replaced with DBNull; any other value comes back exactly as Zn_
        // returned it.
        if (VB6Helpers.IsObject(varValue) && varValue == VB6Helpers.Null)
            return System.DBNull.Value;
        return varValue;
    }

    /// <summary>
    /// Zero counts as blank, so a real value of 0 also becomes Null.
    /// </summary>
    public static object LngZn(int lngInput)
    {
        //returns Null if blank, else return input value
        if (lngInput == 0)
            return VB6Helpers.Null;
        return lngInput;
    }

    public static object StrZn(string strInput)
    {
        //returns Null if blank, else return input value
        if (VB6Helpers.Len(strInput) == 0)
            return VB6Helpers.Null;
        return strInput;
    }

    public static string CvtVariantToString(object varInput)
    {
        string returnValue = "";
        try
        {
            // Empty and Null are tested before IsObject, so each gets its own label instead of
            // falling into the object branch.
            if (VB6Helpers.IsEmpty(varInput))
            {
                returnValue = "Empty";
            }
            else if (VB6Helpers.IsNull(varInput))
            {
                returnValue = "Null";
            }
            else if (VB6Helpers.IsObject(varInput))
            {
                // An object reference that is null is labelled "Nothing"; any other object is
                // labelled "Object" rather than converted.
                if (varInput is null)
                    returnValue = "Nothing";
                else
                    returnValue = "Object";
            }
            else
            {
                returnValue = VB6Helpers.CStr(varInput);
            }

            return returnValue;
        }
        catch (Exception excep)
        {
            // A failed conversion does not throw. The error is recorded through SetError and the
            // literal "Error" is returned.
            VB6Helpers.SetError(excep);
            return "Error";
        }
    }

    public static int[] ConvertDelimitedListToLongArray(string strList)
    {
        // Uses a comma as the delimiter and does not expand ranges.
        return ConvertDelimitedListToLongArray(strList, ",");
    }


    public static int[] ConvertDelimitedListToLongArray(string strList, string strDelimiter)
    {
        return ConvertDelimitedListToLongArray(strList, strDelimiter, false);
    }


    public static int[] ConvertDelimitedListToLongArray(string strList, string strDelimiter, bool blnAllowRanges)
    {
        int x = 0;
        int y = 0;
        string[] strArray = VB6Helpers.Split(strList, strDelimiter);
        int[] results = null;
        string[] strRangeArray = null;
        int lngStart = 0;
        int lngEnd = 0;
        string strConvert = "";
        if (strArray is null)
            return null;
        // Ranges are expanded only when they are allowed and the list contains a hyphen somewhere.
        // For example, "1-3,5" is rewritten to "1,2,3,5" and then split again.
        if (blnAllowRanges && VB6Helpers.Instr(1, strList, "-") != 0)
        {
            // we are looking for ranges, and there is a - in our string
            // so first, look for a range and expand it
            for (x = 0; x <= VB6Helpers.UBound(strArray); x++)
            {
                // first, get a range and make it an array
                if (VB6Helpers.Instr(1, VB6Helpers.CStr(strArray[x]), "-") != 0)
                {
                    // has a range
                    strRangeArray = VB6Helpers.Split(VB6Helpers.CStr(strArray[x]), "-");
                    // Only entries that split into exactly two parts count as ranges. "-5" splits
                    // into "" and "5", fails the numeric test, stays unchanged, and later converts
                    // to -5.
                    if (VB6Helpers.LBound(strRangeArray) == 0 & VB6Helpers.UBound(strRangeArray) == 1)
                    {
                        // got a range good array
                        if (VB6Helpers.IsNumeric(strRangeArray[0]) & VB6Helpers.IsNumeric(strRangeArray[1]))
                        {
                            lngStart = VB6Helpers.CInt(strRangeArray[0]);
                            lngEnd = VB6Helpers.CInt(strRangeArray[1]);

                            // build delimited list ex. for 1-3: 1,2,3
                            strConvert = "";
                            // A descending range such as "5-3" is not expanded. It later fails the
                            // numeric test and ends up as 0.
                            if (lngStart <= lngEnd)
                            {
                                for (y = lngStart; y <= lngEnd; y++)
                                {
                                    if (y > lngStart)
                                        // if not first one in list, add delimiter
                                        strConvert += ",";
                                    strConvert += VB6Helpers.CStr(y);
                                }

                                // update original convert string so next split can convert it
                                strList = VB6Helpers.Replace(strList, VB6Helpers.CStr(strArray[x]), strConvert, 1, 1);
                            }
                        }
                    }
                }
            }

            // original string has been updated, convert again
            strArray = VB6Helpers.Split(strList, strDelimiter);
        }

        // The array has one slot per entry. Non-numeric entries keep the default 0, so "4,x,6"
        // gives 4,0,6.
        results = new int[VB6Helpers.UBound(strArray) + 1];
        for (x = 0; x <= VB6Helpers.UBound(strArray); x++)
        {
            if (VB6Helpers.IsNumeric(strArray[x]))
                results[x] = VB6Helpers.CInt(strArray[x]);
        }

        return results;
    }


    /// <summary>
    /// Works like the non-range converter but is wrapped in error handling. Any exception is
    /// recorded and null is returned.
    /// </summary>
    public static int[] ConvertDelimitedListToVarLongArray(string strPIDList)
    {
        return ConvertDelimitedListToVarLongArray(strPIDList, ",");
    }


    public static int[] ConvertDelimitedListToVarLongArray(string strPIDList, string strDelimiter)
    {
        int lngCounter = 0;
        string[] strPIDArray = Array.Empty<string>();
        int[] results = System.Array.Empty<int>();
        try
        {
            strPIDArray = VB6Helpers.Split(strPIDList, strDelimiter);
            // A null split result gives null, not an empty array.
            if (strPIDArray is null)
            {
                return null;
            }
            else
            {
                results = new int[VB6Helpers.UBound(strPIDArray) + 1];
                for (lngCounter = 0; lngCounter <= VB6Helpers.UBound(strPIDArray); lngCounter++)
                {
                    if (VB6Helpers.IsNumeric(strPIDArray[lngCounter]))
                        results[lngCounter] = VB6Helpers.CInt(strPIDArray[lngCounter]);
                }

                return results;
            }
        }

        catch (Exception excep)
        {
            VB6Helpers.SetError(excep);
            return null;
        }
    }
}
