/*
 * Builds a delimited text list of numbers from a variant that may be empty, null, an array, a
 * delimited string or a single number, returning an empty string if any element fails the numeric
 * check. Arrays are joined element by element, while strings are checked piece by piece and
 * returned unchanged.
 */
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
using System;
using System.Linq;

namespace ZaltaDex
{
  internal static partial class UtilityFunctions
  {
    public static string ConvertNumericArrayToCommaDelimitedList(dynamic varTagList, string strDelimiter)
    {
      //create a delimited list from a single-dimension array
      //this function will return a null string if one or more of the array elements are non-numeric

      int i = 0;
      string[] astrTagArray = null;
      StringBuilder6 strListValue = "";

      // Empty or null input returns "" before any type test.
      if(VB6Helpers.IsEmpty(varTagList) || VB6Helpers.IsNull(varTagList))
      {
        return "";
      }
      else if (varTagList != null && VB6Helpers.IsArray(varTagList))
      {
        for (i = VB6Helpers.LBound(varTagList);i<= VB6Helpers.UBound(varTagList); i++)
        {
          if(!VB6Helpers.IsNumeric(varTagList[i]))
          {
            return "";
          }
          // The delimiter goes before every element except the first, so {3,7} with "," gives
          // "3,7".
          if(i != VB6Helpers.LBound(varTagList))
          {
            strListValue += strDelimiter;
          }
          strListValue += VB6Helpers.CStr(varTagList[i]);
        }
      }
      else if(VB6Helpers.VarType(varTagList) == VariantType.String)
      {
        if(VB6Helpers.Len(VB6Helpers.CStr(varTagList)) == 0)
        {
          strListValue = "";
        }
        else
        {
          // Splitting only validates the pieces, so "4,x" returns "".
          astrTagArray = VB6Helpers.Split(VB6Helpers.CStr(varTagList), strDelimiter);
          for (i = VB6Helpers.LBound(astrTagArray, 1); i <= VB6Helpers.UBound(astrTagArray, 1); i++)
          {
            if (!VB6Helpers.IsNumeric(astrTagArray[i]))
            {
              return "";
            }
          }
          strListValue = VB6Helpers.CStr(varTagList);
        }
      }
      else if(VB6Helpers.IsNumeric(varTagList))
      {
        // CInt turns the value into an integer, so a fractional number is rounded rather than
        // kept.
        strListValue = VB6Helpers.CStr(VB6Helpers.CInt(varTagList));
      }

      // Input matching none of the branches falls through with the initial "".
      return strListValue;
    }
  }
}
