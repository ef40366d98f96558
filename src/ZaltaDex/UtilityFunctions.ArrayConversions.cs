using System;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic.CompilerServices;
namespace ZaltaDex
{
	/// <summary>
	/// Purpose: This module provides several subroutines and functions that
	///          are used in various parts of the C7Formulas.dll.
	/// </summary>
	internal static partial class UtilityFunctions
	{

		public static int[] ConvertVariantArrayToLongArray(dynamic varList)
		{
			int[] aryList = null;
			int lngIndex = 0;
			try
			{
				// Convert a passed variant array to an array of longs
				if ( (varList != null) && VB6Helpers.IsArray(varList) )
				{
					// The array is sized from UBound + 1, which assumes the passed array starts at
					// index 0.
					aryList = new int[VB6Helpers.UBound(varList) + 1];
					for (lngIndex = 0; lngIndex <= VB6Helpers.UBound(varList); lngIndex++)
					{
						// Entries that are not numeric are skipped, so their slots keep the
						// default 0 and the result stays the same length as the input.
						if ( VB6Helpers.IsNumeric(varList[lngIndex]) )
						{
							aryList[lngIndex] = VB6Helpers.CInt(varList[lngIndex]);
						}
					}
				}
			
				return aryList;
			}
			catch(Exception ex)
			{
				// On failure the error is recorded and the partly filled array is returned, or
				// null if it was never created.
				VB6Helpers.SetError(ex);
				return aryList;
			}
		}
		
		public static string ConvertNumericArrayToCommaDelimitedList(dynamic varTagList)
		{
			return UtilityFunctions.ConvertNumericArrayToCommaDelimitedList(varTagList, ",");
		}
	}
}
