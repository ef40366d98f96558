/*
 * Computes an SO2 mass from two inputs as (2/7000) times their product. The constructor sizes the
 * input collection to two. Callers fill Inputs, may fetch a unit checker from GetMUCheckers, then
 * call Result, which range-checks both inputs, multiplies in decimal and merges monitor codes. The
 * input count is fixed.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaD4")]
	public class FS1FormulaD4 : FS1IFormula
	{
		/// <summary>
		/// Inputs returns this same instance, so values set through it are what Result reads; items
		/// are indexed from 1.
		/// </summary>
		FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaD4()
		{
			Class_Initialize_VB6();
		}

		void Class_Initialize_VB6()
		{
			mcolInputs.Setup(2);
		}

		public string FormulaText
		{
			get
			{
				return "MassOfSO2 = (2.0 / 7000) * GasFlowRate * SulfurContent";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = (2 / 7000) * [ARG1] * [ARG2]";
			}
		}

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();
			objMUCheckerStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker objMUChecker = objMUCheckerStandard;
		
			// Each unit string lists accepted spellings separated by '|'.
			objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			objMUChecker.MUInputs[1].ExpectedMeasUnits = "hscf/hr|100scf/hr|hscfh|100scfh";
			objMUChecker.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisNumerator = 2;
			objMUChecker.MUInputs[2].ExpectedMeasUnits =
				"gr/hscf|grains/hscf|grain/hscf|gr/100scf|grains/100scf|grain/100scf";
		
			Collection6 Rtn = new Collection6();
			Rtn.Add(objMUChecker, null, null, null);
			return Rtn;
		}

		public FS1Inputs Inputs
		{
			get
			{
				return mcolInputs;
			}
		}

		public string Name
		{
			get
			{
				return "Formula D-4";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = null;
			C7mDP.MonitorCodeEnum lngInputMonitorCode = default(C7mDP.MonitorCodeEnum);
		
			try
			{
				Result = new FS1Value();
				// The non-short-circuit & runs both checks, so each can record its code through
				// the ref argument; Value is set only when both pass.
				if ((mcolInputs[1].CheckNumericRange(ref lngInputMonitorCode, 0)) & 
					(mcolInputs[2].CheckNumericRange(ref lngInputMonitorCode, 0)))
				{
					// Inputs 1000 and 7 give about 2; 2m / 7000m is rounded first, so the last
					// decimal digits can differ from exact arithmetic.
					Result.Value = ((2m / 7000m) * VB6Helpers.CDec(mcolInputs[1].Value)) * VB6Helpers.CDec(mcolInputs[2].Value);
				}
				// Merges the range-check code with input 1's code; the next statement folds in
				// input 2's.
				Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(
					(ZaltaDex.MCEnum)lngInputMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(
					(ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
				return Result;
			}
			catch (Exception exc) 
			{
				VB6Helpers.SetError(exc);
			
				// On failure an FS-065 error with number, description and source PID is raised if
				// irm is given, and a Null value marked mcError is returned.
				if (irm != null) 
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, 
						"FS-065: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + 
						VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, 
					"Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}
	}
}
