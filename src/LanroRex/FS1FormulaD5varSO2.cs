/*
 * Computes an SO2 mass as the product of two inputs, one in mmbtu/hr and one in lb/mmbtu per the
 * unit checker. The constructor sizes the input collection to two. Callers fill Inputs, may fetch
 * the unit checker, and call Result, which range-checks both inputs, multiplies them in decimal
 * and merges monitor codes. Requests to change the input count are refused.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaD5varSO2")]
	public class FS1FormulaD5varSO2 : FS1IFormula
	{
		FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaD5varSO2()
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
				return "MassOfSO2 = HIfromGas * SO2Content";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG1] * [ARG2]";
			}
		}

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();
			objMUCheckerStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker objMUChecker = objMUCheckerStandard;
		
			objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			objMUChecker.MUInputs[1].ExpectedMeasUnits = "mmbtu/hr";
			// Input 2's denominator cancels input 1's numerator, leaving the lb/hr the result
			// expects.
			objMUChecker.MUInputs[2].ExpectedMeasUnits = "lb/mmbtu";
		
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
				return "Formula D-5variableSO2";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = null;
			C7mDP.MonitorCodeEnum lngInputMonitorCode = default(C7mDP.MonitorCodeEnum);
		
			try
			{
				Result = new FS1Value();
				// The & evaluates both checks even if the first fails, so both can record codes;
				// Value is set only when both pass.
				if ((mcolInputs[1].CheckNumericRange(ref lngInputMonitorCode, 0)) & 
					(mcolInputs[2].CheckNumericRange(ref lngInputMonitorCode, 0)))
				{
					// Inputs 100 and 0.5 give 50.0.
					Result.Value = VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value);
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
			
				// On failure an FS-452 error with number, description and source PID is raised if
				// irm is given; Result still returns, holding Null and mcError.
				if (irm != null) 
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, 
						"FS-452: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + 
						VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			// Only a status message is posted; the input count set in the constructor stays as it
			// is.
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
