using System;

using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;



namespace ZaltaDex
{
	static partial class UtilityFunctions
	{

		// Format a number for display.  If the number is an integer, don't display the decimal point.  Otherwise display
		// the decimal point.

		public static string FormatWithOptionalDecimal(dynamic varValue, string strFormat)
		{

			string s = VB6Helpers.Format(varValue, strFormat);

			if (VB6Helpers.IsNumeric(varValue) && VB6Helpers.Right(s, 1) == ".")
				s = VB6Helpers.Left(s, VB6Helpers.Len(s) - 1);

			return s;

		}

		#region Number Base Conversion

		// Convert between bases.

		public static dynamic ChangeBase(string strInputValue, int lngInputBase)
		{
			return ChangeBase(strInputValue, lngInputBase, 10, 2);
		}

		public static dynamic ChangeBase(string strInputValue, int lngInputBase, int lngOutputBase)
		{
			return ChangeBase(strInputValue, lngInputBase, lngOutputBase, 2);
		}

		/// <summary>
		/// Returns a string, or Empty when the input isn't numeric in decimal or hex, either base
		/// isn't 2, 8, 10 or 16, or lngBytes isn't 1, 2 or 4. Every path goes through a signed
		/// 32-bit int, so hex, octal and binary output is the two's complement pattern trimmed to
		/// lngBytes.
		/// </summary>
		public static dynamic ChangeBase(string strInputValue, int lngInputBase, int lngOutputBase, int lngBytes)
		{

			bool blnSuccess = true;
			int lngValue = 0, lngDigits, lngDigit;
			string strValue = "", strInputDigit;
			StringBuilder6 strOutputValue = "";

			// Normalize the input string
			if (!VB6Helpers.IsNumeric(strInputValue) && VB6Helpers.IsNumeric("&H" + strInputValue))
			{
				strInputValue = "&H" + strInputValue;
			}
			else if (!VB6Helpers.IsNumeric(strInputValue) && !VB6Helpers.IsNumeric("&H" + strInputValue))
			{
				blnSuccess = false;
			}
			else
			{
				// A plain decimal string must round-trip through Int unchanged, so "1.5" or "007"
				// fails here, while "&H" and "&O" literals are exempt.
				if ((VB6Helpers.UCase(VB6Helpers.Left(strInputValue, 2)) != "&H" && VB6Helpers.UCase(VB6Helpers.Left(strInputValue, 2)) != "&O") && VB6Helpers.CStr(VB6Helpers.Int(strInputValue)) != strInputValue)
					blnSuccess = false;
				switch (lngInputBase)
				{
					case 2: break;
					case 8: break;
					case 10: break;
					case 16: break;
					default: blnSuccess = false; break;
				}
				switch (lngOutputBase)
				{
					case 2: break;
					case 8: break;
					case 10: break;
					case 16: break;
					default: blnSuccess = false; break;
				}
				if (lngBytes != 1 && lngBytes != 2 && lngBytes != 4)
					blnSuccess = false;
			}

			if (blnSuccess)
			{

				strInputValue = strInputValue.Trim();

				switch (lngInputBase)
				{

					// If the input base is 10, the input must be a valid signed decimal number.
					// We simply need to make sure the number fits into a signed long, and then
					// convert it.
					case 10:
						lngValue = VB6Helpers.CInt(strInputValue);
						break;

					case 16:
						if (VB6Helpers.UCase(VB6Helpers.Left(strInputValue, 2)) != "&H")
							strInputValue = "&H" + strInputValue;
						lngValue = VB6Helpers.CInt(strInputValue);
						break;

					case 8:
						if (VB6Helpers.UCase(VB6Helpers.Left(strInputValue, 2)) != "&O")
							strInputValue = "&O" + strInputValue;
						lngValue = VB6Helpers.CInt(strInputValue);
						break;

					// Step 1:  Convert the input value into a Long.
					case 2:

						// Get the string length.
						lngDigits = VB6Helpers.Len(strInputValue);
						// Anything longer than 32 digits can't be held in an int.
						if (lngDigits > 32)
						{
							blnSuccess = false;
						}
						else
						{
							// If the string is 32 characters long and the leading digit is not zero,
							// the value won't fit in a Long.  We mask off the leading bit and then
							// add it in as a Long.
							lngValue = 0;
							// A 32-digit binary string whose first digit is 1 would not fit as
							// positive. The sign bit comes from int.MinValue and the other 31
							// digits are set below, so "1" followed by 31 zeros gives -2147483648.
							if (lngDigits == 32 && VB6Helpers.Left(strInputValue, 1) != "0")
							{
								lngValue = int.MinValue;
								strInputValue = VB6Helpers.Mid(strInputValue, 2);
								lngDigits--;
							}

							// For the remaining digits, if a 1 is present, set the corresponding bit.
							for (lngDigit = 1; lngDigit <= lngDigits; lngDigit++)
							{
								strInputDigit = VB6Helpers.Mid(strInputValue, lngDigit, 1);
								if (strInputDigit == "0")
								{
									// Do nothing.
								}
								else if (strInputDigit == "1")
								{
									// Digits are read left to right, so digit n of a count of m
									// sets bit m - n. With "101", digits 1 and 3 set bits 2 and 0,
									// giving 5.
									lngValue = SetOrClearBitInLong(lngValue, lngDigits - lngDigit, true);
								}
								else
								{
									// Any digit other than 0 or 1 raises Type Mismatch (error 13)
									// instead of returning Empty.
									VB6Helpers.Err.Raise(13);      // Type Mismatch
								}
							}
						}
						break;
				}
			}

			// Step 2:  Convert from a Long to the desired base & return the result.
			if (blnSuccess)
			{

				switch (lngOutputBase)
				{
					case 10:
						return VB6Helpers.CStr(lngValue);     // No work to do this time.

					case 16:
						strOutputValue = VB6Helpers.Hex(lngValue);
						// This keeps only the low lngBytes * 2 hex digits, so -1 with 2 bytes
						// gives "FFFF". Shorter results are returned unpadded.
						return VB6Helpers.Right(strOutputValue, lngBytes * 2);       // Right() handles the case if numbers.Length is too small.

					case 8:
						strOutputValue = VB6Helpers.Oct(lngValue);
						// Three octal digits per byte is more than a byte needs, so for 1 byte a
						// value such as 511 (octal 777) passes through whole and isn't cut to 8
						// bits.
						return VB6Helpers.Right(strOutputValue, lngBytes * 3);

					case 2:
						// If the result is a Negative number, we'll need to manually create the
						// leading 1 to avoid an overflow.
						if (lngValue < 0)
							strOutputValue = "1";
						// The max this loop can go is 32
						for (lngDigits = 30; lngDigits >= 0; lngDigits--)
						{
							if (ExtractBitFromLong(lngValue, lngDigits))
							{
								strOutputValue += "1";
							}
							else if (VB6Helpers.Len(strOutputValue) != 0)
							{
								strOutputValue += "0";
							}
						}
						// For the special case of 0, we won't have initialized strOutput above.
						if (VB6Helpers.Len(strOutputValue) == 0)
							strOutputValue = "0";
						// This trims to lngBytes * 8 bits, so -1 with 1 byte gives "11111111".
						// Positive values keep their own length with no zero padding.
						return VB6Helpers.Right(strOutputValue, lngBytes * 8);
					default:    // Invalid output base was passed in.
						return VB6Helpers.Empty;
				}
			}

			// Invalid parameters were passed in.
			return VB6Helpers.Empty;

		}

		#endregion

		#region Parsing Strings

		public static string ExtractEnclosedString(string strText, string strStartChar)
		{
			int lngNextPos = 0, lngStartCharPos = 0;
			return ExtractEnclosedString(strText, strStartChar, "", 1, ref lngNextPos, ref lngStartCharPos, Microsoft.VisualBasic.CompareMethod.Binary);
		}

		public static string ExtractEnclosedString(string strText, string strStartChar, string strEndChar)
		{
			int lngNextPos = 0, lngStartCharPos = 0;
			return ExtractEnclosedString(strText, strStartChar, strEndChar, 1, ref lngNextPos, ref lngStartCharPos, CompareMethod.Binary);
		}

		public static string ExtractEnclosedString(string strText, string strStartChar, string strEndChar, int lngStartPos)
		{
			int lngNextPos = 0, lngStartCharPos = 0;
			return ExtractEnclosedString(strText, strStartChar, strEndChar, lngStartPos, ref lngNextPos, ref lngStartCharPos, CompareMethod.Binary);
		}

		public static string ExtractEnclosedString(string strText, string strStartChar, string strEndChar, int lngStartPos, ref int lngNextPos)
		{
			int lngStartCharPos = 0;
			return ExtractEnclosedString(strText, strStartChar, strEndChar, lngStartPos, ref lngNextPos, ref lngStartCharPos, CompareMethod.Binary);
		}

		public static string ExtractEnclosedString(string strText, string strStartChar, string strEndChar, int lngStartPos, ref int lngNextPos, ref int lngStartCharPos)
		{
			return ExtractEnclosedString(strText, strStartChar, strEndChar, lngStartPos, ref lngNextPos, ref lngStartCharPos, CompareMethod.Binary);
		}

		/// <summary>
		/// Positions are 1-based. lngStartCharPos receives where strStartChar was found, or 0.
		/// lngNextPos receives the position just after the end delimiter, or 0 when no end
		/// delimiter is found. An empty strEndChar means the start delimiter also closes the text.
		/// </summary>
		public static string ExtractEnclosedString(string strText, string strStartChar, string strEndChar, int lngStartPos, ref int lngNextPos, ref int lngStartCharPos, CompareMethod lngCompare)
		{

			int lngEndCharPos = 0;

			if (VB6Helpers.Len(strEndChar) == 0)
				strEndChar = strStartChar;

			lngStartCharPos = VB6Helpers.Instr(lngStartPos, strText, strStartChar, lngCompare);
			if (lngStartCharPos != 0)
			{
				lngEndCharPos = VB6Helpers.Instr(lngStartCharPos + VB6Helpers.Len(strStartChar), strText, strEndChar, lngCompare);
				if (lngEndCharPos == 0)
				{
					lngNextPos = 0;
					// With no closing delimiter, everything after the opening one is returned.
					return VB6Helpers.Mid(strText, lngStartCharPos + VB6Helpers.Len(strStartChar));
				}
				lngNextPos = lngEndCharPos + VB6Helpers.Len(strEndChar);
				return VB6Helpers.Mid(strText, lngStartCharPos + VB6Helpers.Len(strStartChar), (lngEndCharPos - (lngStartCharPos + VB6Helpers.Len(strStartChar))));
			}

			// When the start delimiter isn't found, lngNextPos is left as passed in.
			return "";

		}

		#endregion

		#region Padding Strings

		// Pad a string to a specified width.  Default is alignment on the left margin, truncated if too long.

		public static string PadString(string strText, int lngWidth)
		{
			return PadString(strText, lngWidth, blnLeftAlign: true);
		}

		public static string PadString(string strText, int lngWidth, bool blnLeftAlign)
		{
			return PadString(strText, lngWidth, blnLeftAlign, true);
		}

		public static string PadString(string strText, int lngWidth, bool blnLeftAlign, bool blnTruncateIfStringTooLong)
		{

			// When text is longer than lngWidth and truncation is off, it is returned whole and
			// the column overflows.
			int lngLenText = VB6Helpers.Len(strText);

			if (lngLenText == lngWidth)
				return strText;

			if (lngLenText > lngWidth)
			{
				if (blnTruncateIfStringTooLong)
					return VB6Helpers.Left(strText, lngWidth);
					else
					return strText;
			}
			else
			{
				if (blnLeftAlign)
					return strText + VB6Helpers.Space(lngWidth - lngLenText);
				else
					return VB6Helpers.Space(lngWidth - lngLenText) + strText;
			}

		}

		// Format Decimal Digits for alignment

		public static string PadStringDecimal(string strText, int lngWidth, int lngDecimalDigits)
		{

			int lngDecimalPos = 0;
			string strText2 = "";

			if (!VB6Helpers.IsNumeric(strText))
				return PadString(strText, lngWidth);

			lngDecimalPos = VB6Helpers.Instr(strText, ".");
			if (lngDecimalPos == 0)
			{
				// A whole number gets a point so the decimals line up, turning "12" into "12."
				// before the zeros are added.
				strText += ".";
				lngDecimalPos = VB6Helpers.Instr(strText, ".");
			}

			strText2 = VB6Helpers.Mid(strText, lngDecimalPos + 1);
			if (VB6Helpers.Len(strText2) < lngDecimalDigits)
				strText2 += VB6Helpers.String(lngDecimalDigits - VB6Helpers.Len(strText2), VB6Helpers.V("0"));

			strText2 = VB6Helpers.Left(strText, lngDecimalPos - 1) + "." + strText2;
			if (VB6Helpers.Len(strText2) < lngWidth)
				strText2 = VB6Helpers.Space(lngWidth - VB6Helpers.Len(strText2)) + strText2;

			return strText2;

		}

		#endregion

		#region Sorting

		/// <summary>
		/// Sorts the array
		/// </summary>
		public static void ShellSortLongArray(int[] alngValues)
		{
			Array.Sort(alngValues);
		}

		/// <summary>
		/// Sorts the array
		/// </summary>
		public static void ShellSortDateArray(DateTime[] adtmValues)
		{
			Array.Sort(adtmValues);
		}

		/// <summary>
		/// Sorts the array
		/// </summary>
		public static void ShellSortStringArray(string[] astrValues)
		{
			Array.Sort(astrValues);
		}

		#endregion

	}
}
