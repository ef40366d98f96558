/*
 * Sorts a variant array by picking one element type that fits every value, with dates tried first,
 * then ints, then numeric values as decimals, and strings as the fallback. Every element is
 * converted to that type, and the caller's array is replaced with a sorted typed array. The
 * int-array routine removes duplicates by sorting, moving distinct values to the front, then
 * shrinking the array.
 */
#pragma warning disable CS1587
#pragma warning disable CS0162 // Unreachable code was detected
#pragma warning disable CS0219 // Local declared but not used
#pragma warning disable CS0414 // Variable Is assigned but never used

using CodeArchitects.VB6Library;
using System;
namespace ZaltaDex
{
	internal static partial class UtilityFunctions
	{
		public static void ShellSort1DVariantArray(ref dynamic avarValues)
		{
			int intUbound = VB6Helpers.UBound(avarValues);
			bool blnConvertDates = true;
			bool blnConvertInt = true;
			bool blnConvertDecimals = true;
			int intIndex = 0;
			dynamic varValue;
			// Each flag stays true only while every value so far fits its type, and the scan stops
			// once all three are false; for example {1, 2.5} clears the date flag on 1 and the int
			// flag on 2.5, which leaves only the decimal path.
			for (intIndex = 0; intIndex <= intUbound; intIndex++)
			{
				varValue = avarValues[intIndex];
				if (blnConvertDates && !(varValue is DateTime))
				{
					blnConvertDates = false;
				}
				if (blnConvertInt && !(varValue is int))
				{
					blnConvertInt = false;
				}
				if (blnConvertDecimals && !VB6Helpers.IsNumeric(varValue))
				{
					blnConvertDecimals = false;
				}
				if (!blnConvertInt)
				{
						if (!blnConvertDates)
					{
						if (!blnConvertDecimals)
						{
							break;
						}
					}
				}
			}

			if (blnConvertDates)
			{
				DateTime[] adtmValues = new DateTime[intUbound + 1];
				for (intIndex = 0; intIndex <= intUbound; intIndex++)
				{
					if (avarValues[intIndex] is null)
					{
						adtmValues[intIndex] = VB6Helpers.EmptyDate;
					}
					else
					{
						adtmValues[intIndex] = VB6Helpers.CDate(avarValues[intIndex]);
					}
				}

				Array.Sort(adtmValues);
				// The ref parameter now points at a new typed array, so the caller's element type
				// changes along with the order.
				avarValues = adtmValues;
			}
			else
			{
				if (blnConvertInt)
				{
					int[] alngValues = new int[intUbound + 1];
					for (intIndex = 0; intIndex <= intUbound; intIndex++)
					{
						varValue = avarValues[intIndex];
						if (varValue is null)
						{
							alngValues[intIndex] = 0;
						}
						else
						{
							alngValues[intIndex] = VB6Helpers.CInt(avarValues[intIndex]);
						}
					}

					Array.Sort(alngValues);
					avarValues = alngValues;
				}
				else
				{
					if (blnConvertDecimals)
					{
						decimal[] aCurValues = new decimal[intUbound + 1];
						for (intIndex = 0; intIndex <= intUbound; intIndex++)
						{
							varValue = avarValues[intIndex];
							if (varValue is null)
							{
								aCurValues[intIndex] = 0m;
							}
							else
							{
								aCurValues[intIndex] = VB6Helpers.CDec(avarValues[intIndex]);
							}
						}

						Array.Sort(aCurValues);
						avarValues = aCurValues;
					}
					else
					{
						string[] astrValues = new string[intUbound + 1];
						for (intIndex = 0; intIndex <= intUbound; intIndex++)
						{
							varValue = avarValues[intIndex];
							if (varValue is null)
							{
								astrValues[intIndex] = "";
							}
							else
							{
								astrValues[intIndex] = VB6Helpers.CStr(avarValues[intIndex]);
							}
						}

						Array.Sort(astrValues);
						avarValues = astrValues;
					}
				}
			}
		}

		public static void RemoveDuplicateValuesFromLongArray(ref int[] alngValues)
		{
			int intNewIndex = 0;
			int intCounter = 0;
			// Sorting makes equal values adjacent, so comparing each value with the last one kept
			// is enough to detect duplicates.
			ShellSortLongArray(alngValues);
			intNewIndex = VB6Helpers.LBound(alngValues, 1);
			// For {3,1,3,2}, sorting gives {1,2,3,3}, and this scan keeps 1, 2 and 3, leaving
			// intNewIndex at 2.
			for (intCounter = (VB6Helpers.LBound(alngValues, 1) + 1); intCounter <= VB6Helpers.UBound(alngValues, 1); intCounter++)
			{
				if (alngValues[intCounter] != alngValues[intNewIndex])
				{
					intNewIndex = intNewIndex + 1;
					if (intNewIndex != intCounter)
					{
						alngValues[intNewIndex] = alngValues[intCounter];
					}
				}

			}

			// Resizing happens only when duplicates were dropped, keeping indices 0 through
			// intNewIndex, so {1,2,3,3} becomes {1,2,3}.
			if (intNewIndex < VB6Helpers.UBound(alngValues, 1))
			{
				VB6Helpers.RedimPreserve(ref alngValues, 0, intNewIndex);
			}
		}
	}

}
