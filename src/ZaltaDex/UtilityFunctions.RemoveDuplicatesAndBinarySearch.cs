using CodeArchitects.VB6Library;
using System;
using System.Linq;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {



        public static void RemoveDuplicateValuesFromDateArray(ref DateTime[] adtmValues)
        {
            // PURPOSE: Removes duplicates from the array
            // ASSUMPTIONS: For use with fixed-length, one-dimensional, 0-based or 1-based (undimensioned), sorted arrays.
            int lngReplaceIndex = 0;
            int lngIndex = 0;

            // Sorting brings equal dates together; the in-place scan below relies on that
            // adjacency.
            ShellSortDateArray(adtmValues); //Ensure array is sorted

            // Move each unique value toward the front of the array
            lngReplaceIndex = VB6Helpers.LBound(adtmValues);
            // Index LBound is always kept as the first unique value, so the scan starts one past
            // it.
            for (lngIndex = VB6Helpers.LBound(adtmValues) + 1; lngIndex <= VB6Helpers.UBound(adtmValues); lngIndex++)
            {

                if ((adtmValues[lngIndex] != adtmValues[lngReplaceIndex]))
                {

                    // Value is a new unique one
                    lngReplaceIndex = lngReplaceIndex + 1;

                    if ((lngReplaceIndex != lngIndex))
                    {
                        // Move it up in array so that the list of unique values is compact
                        adtmValues[lngReplaceIndex] = adtmValues[lngIndex];
                    }

                    // Else, value already in place
                }

                // Else, value already exists in the array
            }

            if ((lngReplaceIndex < VB6Helpers.UBound(adtmValues)))
            {
                // The compacted unique values occupy 0..lngReplaceIndex. For example, {1,1,2,3,3}
                // compacts to {1,2,3}, and the array is resized to 0..2.
                VB6Helpers.RedimPreserve(ref adtmValues, 0, lngReplaceIndex);
            }

            // Else, all values are already unique and compact
            return;
        }

        public static void RemoveDuplicateValuesFromStringArray(ref string[] astrValues)
        {
            int lngDuplicates = 0;



            // Note: For backwards compatibility, this function is sensitive to differences in case

            RemoveDuplicateValuesFromStringArray(ref astrValues, Microsoft.VisualBasic.CompareMethod.Binary, ref lngDuplicates);

            // Return
            return;

        }

        public static void RemoveDuplicateValuesFromStringArray(ref string[] astrValues, Microsoft.VisualBasic.CompareMethod Compare)
        {

            int lngDuplicates = 0;



            RemoveDuplicateValuesFromStringArray(ref astrValues, Compare, ref lngDuplicates);

            // Return
            return;

        }

        public static void RemoveDuplicateValuesFromStringArray(ref string[] astrValues, Microsoft.VisualBasic.CompareMethod Compare, ref int lngDuplicatesFound)
        {
            // PURPOSE: Removes duplicates from the array
            // ASSUMPTIONS: For use with fixed-length, one-dimensional, 0-based or 1-based (undimensioned), sorted arrays.
            lngDuplicatesFound = 0;
            int lngReplaceIndex = 0;
            int lngIndex = 0;

            // The compaction only compares each value with the last unique one kept, so the array
            // must be sorted first or non-adjacent duplicates would survive.
            ShellSortStringArray(astrValues); //Ensure array is sorted

            // Move each unique value toward the front of the array
            lngReplaceIndex = VB6Helpers.LBound(astrValues);
            for (lngIndex = VB6Helpers.LBound(astrValues) + 1; lngIndex <= VB6Helpers.UBound(astrValues); lngIndex++)
            {


                // StrComp returns 0 for equal strings under the chosen Compare mode. With
                // CompareMethod.Text, strings differing only in case count as duplicates, and the
                // first one kept in sorted order survives.
                if ((VB6Helpers.StrComp(astrValues[lngIndex], astrValues[lngReplaceIndex], Compare) != 0))
                {

                    // Value is a new unique one
                    lngReplaceIndex = lngReplaceIndex + 1;

                    if ((lngReplaceIndex != lngIndex))
                    {
                        // Move it up in array so that the list of unique values is compact
                        astrValues[lngReplaceIndex] = astrValues[lngIndex];
                    }

                    // Else, value already in place
                }
                else if ((VB6Helpers.Len(astrValues[lngIndex]) != 0))
                {
                    lngDuplicatesFound = lngDuplicatesFound + 1;
                    // Else, value already exists in the array

                }
            }

            if ((lngReplaceIndex < VB6Helpers.UBound(astrValues)))
            {
                VB6Helpers.RedimPreserve(ref astrValues, 0, lngReplaceIndex);
            }

            // Else, all values are already unique and compact
            return;
        }

        public static string RemoveDuplicateValuesFromStringList(string strList, string strDelimiter)
        {

            string[] astrValues = null;


            if ((VB6Helpers.Len(strList) != 0))
            {

                // Split keeps empty entries, so "a,,a" yields {"a","","a"}. The string-array
                // overload sorts the values and removes duplicates, so the list that is returned
                // is sorted and no longer in its input order.
                astrValues = VB6Helpers.Split(strList, strDelimiter, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                RemoveDuplicateValuesFromStringArray(ref astrValues);

                return VB6Helpers.Join(astrValues, strDelimiter);
            }
            // An empty input list returns an empty string without splitting.
            return "";
        }

        public static void RemoveZerosFromLongArray(ref int[] alngValues)
        {

            // PURPOSE: Removes zeroes from the array
            // ASSUMPTIONS: For use with fixed-length, one-dimensional, 0-based or 1-based (undimensioned), sorted arrays.
            int lngIndex = 0;
            int lngFirstNonZero = 0;
            int lngReplaceIndex = 0;

            lngFirstNonZero = 0;

            // Skip the leading zeroes
            while ((alngValues[lngFirstNonZero] == 0))
            {
                lngFirstNonZero = lngFirstNonZero + 1;
                if ((lngFirstNonZero > VB6Helpers.UBound(alngValues)))
                {
                    break;
                }
            }

            // An all-zero array collapses to a single zero element rather than an empty array, so
            // callers always receive at least one element.
            if ((lngFirstNonZero > VB6Helpers.UBound(alngValues)))
            {
                alngValues = new int[1];
                alngValues[0] = 0;
                return;
            }

            lngReplaceIndex = 0;

            for (lngIndex = lngFirstNonZero; lngIndex <= VB6Helpers.UBound(alngValues); lngIndex++)
            {
                if ((alngValues[lngIndex] != 0))
                {
                    // The first non-zero value goes to index 0. Each later non-zero value goes to
                    // the next slot, e.g. {0,0,5,0,7} becomes {5,7}.
                    if ((lngIndex > lngFirstNonZero))
                    {
                        lngReplaceIndex = lngReplaceIndex + 1;
                    }
                    if ((lngReplaceIndex != lngIndex))
                    {
                        // Move it up in array so that the list of values is compact
                        alngValues[lngReplaceIndex] = alngValues[lngIndex];
                    }
                }
            }

            if ((lngReplaceIndex < VB6Helpers.UBound(alngValues)))
            {
                VB6Helpers.RedimPreserve(ref alngValues, 0, lngReplaceIndex);
            }

            // Else, all values are already compact
            return;
        }

        public static void RemoveZerosFromDateArray(ref DateTime[] adtmValues)
        {

            // PURPOSE: Removes zero dates from the array
            // ASSUMPTIONS: For use with fixed-length, one-dimensional, 0-based or 1-based (undimensioned), sorted arrays.
            int lngIndex = 0;
            int lngFirstNonZero = 0;
            int lngReplaceIndex = 0;

            lngFirstNonZero = 0;

            // Skip the leading zero dates
            while (IsZeroDate(adtmValues[lngFirstNonZero]))
            {
                lngFirstNonZero = lngFirstNonZero + 1;
                if ((lngFirstNonZero > VB6Helpers.UBound(adtmValues)))
                {
                    break;
                }
            }

            if ((lngFirstNonZero > VB6Helpers.UBound(adtmValues)))
            {
                adtmValues = new DateTime[1];
                adtmValues[0] = VB6Helpers.EmptyDate;
                return;
            }

            lngReplaceIndex = 0;

            for (lngIndex = lngFirstNonZero; lngIndex <= VB6Helpers.UBound(adtmValues); lngIndex++)
            {
                if (!IsZeroDate(adtmValues[lngIndex]))
                {
                    if ((lngIndex > lngFirstNonZero))
                    {
                        lngReplaceIndex = lngReplaceIndex + 1;
                    }
                    if ((lngReplaceIndex != lngIndex))
                    {
                        // Move it up in array so that the list of values is compact
                        adtmValues[lngReplaceIndex] = adtmValues[lngIndex];
                    }
                }
            }

            if ((lngReplaceIndex < VB6Helpers.UBound(adtmValues)))
            {
                VB6Helpers.RedimPreserve(ref adtmValues, 0, lngReplaceIndex);
            }

            // Else, all values are already compact
            return;
        }


        public static void RemoveEmptyStringFromStringArray(ref string[] astrValues)
        {

            // PURPOSE: Removes empty strings from the array
            // ASSUMPTIONS: For use with fixed-length, one-dimensional, 0-based or 1-based (undimensioned), sorted arrays.
            int lngIndex = 0;
            int lngFirstNonEmpty = 0;
            int lngReplaceIndex = 0;

            lngFirstNonEmpty = 0;

            // Skip the leading empty strings
            while ((VB6Helpers.Len(astrValues[lngFirstNonEmpty]) == 0))
            {
                lngFirstNonEmpty = lngFirstNonEmpty + 1;
                if ((lngFirstNonEmpty > VB6Helpers.UBound(astrValues)))
                {
                    break;
                }
            }

            if ((lngFirstNonEmpty > VB6Helpers.UBound(astrValues)))
            {
                astrValues = new string[1] { "" };
                return;
            }

            lngReplaceIndex = 0;

            for (lngIndex = lngFirstNonEmpty; lngIndex <= VB6Helpers.UBound(astrValues); lngIndex++)
            {
                if ((VB6Helpers.Len(astrValues[lngIndex]) != 0))
                {
                    if ((lngIndex > lngFirstNonEmpty))
                    {
                        lngReplaceIndex = lngReplaceIndex + 1;
                    }
                    if ((lngReplaceIndex != lngIndex))
                    {
                        // Move it up in array so that the list of values is compact
                        astrValues[lngReplaceIndex] = astrValues[lngIndex];
                    }
                }
            }

            if ((lngReplaceIndex < VB6Helpers.UBound(astrValues)))
            {
                VB6Helpers.RedimPreserve(ref astrValues, 0, lngReplaceIndex);
            }

            // Else, all values are already compact


        }


        //Back track.  This is simpler and allows us to return the index of the found element
        public static int BinarySearch1D(dynamic var1DArray, dynamic varValueToSearchFor)
        {

            int res = default;

            // Array.BinarySearch returns a negative complement when the value is absent. Every
            // negative result becomes -1 here, so the insertion point is not available to callers.
            res = System.Array.BinarySearch(var1DArray, varValueToSearchFor);

            if ((res < 0))
            {
                res = -1;
            }

            // Else, did not find it
            return res;
        }

        public static int BinarySearch2D(dynamic var2DArray, dynamic varValueToSearchFor)
        {

            // Searches the first column (index 0) of the second dimension.
            return BinarySearch2D(var2DArray, varValueToSearchFor, 0);
        }

        public static int BinarySearch2D(dynamic var2DArray, dynamic varValueToSearchFor, int lng2DIndex)
        {
            int res = 0;

            int lngLo = 0;
            int lngHi = 0;
            int lngMiddle = 0;
            bool blnDescending = false;

            lngLo = VB6Helpers.LBound(var2DArray);
            lngHi = VB6Helpers.UBound(var2DArray);
            // Returns LBound - 1 when the value is not found, so a 0-based table gives -1 and a
            // 1-based table gives 0.
            res = lngLo - 1;

            // Detect whether the array is sorted in descending order
            blnDescending = (var2DArray[lngLo, lng2DIndex] > var2DArray[lngHi, lng2DIndex]);

            do
            {

                // Divide the search space in half
                lngMiddle = ((lngHi + lngLo) / 2);

                if ((var2DArray[lngMiddle, lng2DIndex] == varValueToSearchFor))
                {
                    // Found it
                    res = lngMiddle;
                    break;
                }


                // Once a descending order has been detected, the XOR flips the comparison so the
                // same halving logic works for it. In descending order, a middle value greater
                // than the target sends the search to the upper half.
                if (((var2DArray[lngMiddle, lng2DIndex] < varValueToSearchFor) ^ blnDescending))
                {
                    lngLo = lngMiddle + 1;
                }
                else
                {
                    lngHi = lngMiddle - 1;
                }
            }
            while (lngLo <= lngHi);

            return res;
        }




    }

}
