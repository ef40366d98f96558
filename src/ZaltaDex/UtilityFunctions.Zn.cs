/*
 * Maps empty, zero-valued and blank inputs to Null and passes every other value through unchanged.
 */
using System;
using VB = Microsoft.VisualBasic;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;

namespace ZaltaDex
{
	/// <summary>
	/// Collection of miscellaneous support functions.
	/// </summary>
	internal static partial class UtilityFunctions
	{
		public static object Zn_(dynamic varInput)
		{
			if (VB6.IsEmpty(varInput))
			{
				return VB6.Null;
			}
			// Numeric is tested before date, so a numeric string such as "0" becomes Null through
			// CDec.
			if (VB6.IsNumeric(varInput))
			{
				if (VB6.CDec(varInput) == 0)
				{
					return VB6.Null;
				}
			}
			else if (VB6.IsDate(varInput))
			{
				if (IsZeroDate(VB6.CDate(varInput)))
				{
					return VB6.Null;
				}
			}
			else if (VB6.VarType(varInput) == VB.VariantType.String)
			{
				if (VB6.Len(VB6.CStr(varInput)) == 0)
				{
					return VB6.Null;
				}
			}
			// Null inputs and non-matching values fall through and are returned as given.
			return varInput;
		}
	}
}
