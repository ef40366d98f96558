using System;

using VB = Microsoft.VisualBasic;
using VB6 = CodeArchitects.VB6Library;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1MU")]
	public class FS1MU
	{
		public string MeasUnits = "";
		public string DataSourceDesc = "";
		private string mstrExpectedMeasUnits = "";
		private int mlngIndexOfOtherDenominatorToMatchWithThisDenominator;
		private int mlngIndexOfOtherDenominatorToMatchWithThisNumerator;
		private int mlngIndexOfOtherInputToMatch;
		
		protected internal FS1MU()
		{
		}
		
		public string MUListDelimiter
		{
			get
			{
				return "|";
			}
		}
		
		public string ExpectedMeasUnits
		{
			get
			{
				return mstrExpectedMeasUnits;
			}
			internal set
			{
				mstrExpectedMeasUnits = value;
			}
		}
		
		public int IndexOfOtherDenominatorToMatchWithThisDenominator
		{
			get
			{
				return mlngIndexOfOtherDenominatorToMatchWithThisDenominator;
			}
			internal set
			{
				mlngIndexOfOtherDenominatorToMatchWithThisDenominator = value;
			}
		}
		
		public int IndexOfOtherDenominatorToMatchWithThisNumerator
		{
			get
			{
				return mlngIndexOfOtherDenominatorToMatchWithThisNumerator;
			}
			internal set
			{
				mlngIndexOfOtherDenominatorToMatchWithThisNumerator = value;
			}
		}
		
		public string GetNumerator()
		{
			int lngPosSlash = 0;
			string strNumerator = null;
			
			//No slashes, so return the whole thing as the numerator
			lngPosSlash = VB6.VB6Helpers.Instr(MeasUnits, "/", VB.CompareMethod.Binary);
			// Instr is 1-based and returns 0 when there is no slash, so the whole string comes
			// back untrimmed and a unit with no slash counts entirely as numerator.
			if (lngPosSlash == 0)
			{
				return MeasUnits;
			}
			//Since there is a slash, so returning the part before the slash
			strNumerator = VB6.VB6Helpers.Trim(VB6.VB6Helpers.Left(MeasUnits, lngPosSlash - 1)); //Ex -> "mg/min", so lngPosSlash=3, going to return Left(2) which is "mg"
			//If there are multiple slashes, then return nothing
			lngPosSlash = VB6.VB6Helpers.Instr(lngPosSlash + 1, MeasUnits, "/", VB.CompareMethod.Binary);
			// Any second slash makes the unit ambiguous, so "mg/kg/min" yields "" rather than
			// "mg".
			if (lngPosSlash != 0)
			{
				strNumerator = "";
			}
			return strNumerator;
		}
		
		public string GetDenominator()
		{
			int lngPosSlash = 0;
			string strDenominator = null;
			
			//No slashes, so there is no denominator
			lngPosSlash = VB6.VB6Helpers.Instr(MeasUnits, "/", VB.CompareMethod.Binary);
			// Without a slash the denominator is empty, never null, so callers can compare it
			// directly.
			if (lngPosSlash == 0)
			{
				return "";
			}
			
			//Since there is a slash, so returning the part after the slash
			strDenominator = VB6.VB6Helpers.Trim(VB6.VB6Helpers.Mid(MeasUnits, lngPosSlash + 1)); //Ex -> "mg/min", so lngPosSlash=3, going to return Mid(3+1) which is "min"
			//If there are multiple slashes, then return nothing
			lngPosSlash = VB6.VB6Helpers.Instr(lngPosSlash + 1, MeasUnits, "/", VB.CompareMethod.Binary);
			// Same rule as GetNumerator: "mg/kg/min" yields "" rather than "kg/min".
			if (lngPosSlash != 0)
			{
				strDenominator = "";
			}
			return strDenominator;
		}
		
		public int IndexOfOtherInputToMatch
		{
			get
			{
				return mlngIndexOfOtherInputToMatch;
			}
			internal set
			{
				mlngIndexOfOtherInputToMatch = value;
			}
		}
		
		internal bool IsMUInExpectedList()
		{
			return IsMUInExpectedList2(MeasUnits, ExpectedMeasUnits);
		}
		
		/// <summary>
		/// Returns true if strMeasUnits equals any "|"-separated entry, ignoring case; failing
		/// that, ignoring spaces and periods too.
		/// </summary>
		internal bool IsMUInExpectedList2(string strMeasUnits, string strExpectedMeasUnits)
		{
			bool functionReturnValue = false;
			//Compare a measures
			//per ; / /= and ; for "per"
			dynamic varExpectedMUs = null;
			int i = 0;
			bool blnMatch = false;
			
			// Entries are not trimmed, so "mg | min" holds " min" and only matches "min" on the
			// second pass.
			varExpectedMUs = VB6.VB6Helpers.Split(strExpectedMeasUnits, MUListDelimiter, -1, VB.CompareMethod.Binary);
			blnMatch = false;
			for (i = VB6.VB6Helpers.LBound(varExpectedMUs); i <= VB6.VB6Helpers.UBound(varExpectedMUs); i++)
			{
				// Text compare ignores case, so "MG/MIN" matches "mg/min".
				if (VB6.VB6Helpers.StrComp(strMeasUnits, VB6.VB6Helpers.CStr(varExpectedMUs[i]), VB.CompareMethod.Text) == 0)
				{
					blnMatch = true;
					break;
				}
			}
			// The looser pass runs only after every exact entry has failed, so an exact match
			// never depends on the stripping.
			if (!blnMatch)
			{
				//Try a match without spaces or periods
				string tmpMatchSTR = VB6.VB6Helpers.Replace(strMeasUnits, " ", "", 1, -1, VB.CompareMethod.Binary);
				string matchSTR = VB6.VB6Helpers.Replace(tmpMatchSTR, ".", "", 1, -1, VB.CompareMethod.Binary);
				// Both sides are stripped the same way, so "mg / min." matches "mg/min".
				for (i = VB6.VB6Helpers.LBound(varExpectedMUs); i <= VB6.VB6Helpers.UBound(varExpectedMUs); i++)
				{
					string tmpCompareSTR = VB6.VB6Helpers.Replace(VB6.VB6Helpers.CStr(varExpectedMUs[i]), " ", "");
					string compareSTR = VB6.VB6Helpers.Replace(tmpCompareSTR, ".", "", 1, -1, VB.CompareMethod.Binary);
					if (VB6.VB6Helpers.StrComp(matchSTR, compareSTR, VB.CompareMethod.Text) == 0)
					{
						blnMatch = true;
						break;
					}
				}
			}
			
			if (blnMatch == true)
			{
				functionReturnValue = true;
				return functionReturnValue;
			}
			
			return functionReturnValue;
		}
	}
}
