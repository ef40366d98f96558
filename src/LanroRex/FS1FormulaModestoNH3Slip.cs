/*
 * Computes an ammonia slip value from five inputs and reports a combined monitor code with it.
 * Inputs holds the five entries, and Result reads them by 1-based index. GetMUCheckers gives two
 * unit-checking variants: one for inputs 1 and 2 in lb/hr and one for kg/hr. In both, inputs 3 and
 * 4 and the result are in ppm and input 5 has no unit. The input count is fixed at five.
 */
using System;
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using ZaltaDex;

namespace LanroRex
{
	internal class FS1FormulaModestoNH3Slip : FS1IFormula
	{
		
		private FS1Inputs mcolInputs = new FS1Inputs();
		
		private void  Class_Initialize_VB6()
		{
			// Sizes the collection to five entries, which Result and GetMUCheckers reach as
			// indices 1 to 5.
			mcolInputs.Setup(5);
		}
		
		public FS1FormulaModestoNH3Slip() : base()
		{
			Class_Initialize_VB6();
		}

		public string FormulaText
		{
			get
			{
				return "SJVAQMD NH3 Slip";
			}
			
		}
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = ((([ARG1] / 17) - (([ARG2] / 29) * ([ARG3] - [ARG4])/ 1000000)) * 1000000 / ([ARG2] / 29)) * [ARG5]";
			}
			
		}
		
		
		/// <summary>
		/// Returns one checker per allowed unit set, so the inputs can satisfy either the lb/hr
		/// variant or the kg/hr variant.
		/// </summary>
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			Collection6 tempGetMUCheckers = new Collection6();
			FS1MUCheckerStandard objMUChecker = new FS1MUCheckerStandard();
			objMUChecker.Setup(Name, mcolInputs.Count);
			FS1IMUChecker w_objMUChecker = objMUChecker;
			w_objMUChecker.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			// Only the lb/hr variant links the result's unit to input 3 and input 1's denominator
			// to input 2's; the kg/hr variant sets no such links.
			w_objMUChecker.MUResult.IndexOfOtherInputToMatch = 3;
			w_objMUChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			w_objMUChecker.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
			w_objMUChecker.MUInputs[2].ExpectedMeasUnits = "lb/hr|lbs/hr";
			w_objMUChecker.MUInputs[3].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			w_objMUChecker.MUInputs[3].IndexOfOtherInputToMatch = 4;
			w_objMUChecker.MUInputs[4].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			w_objMUChecker.MUInputs[5].ExpectedMeasUnits = "";
			tempGetMUCheckers.Add(objMUChecker);
			objMUChecker = new FS1MUCheckerStandard();
			objMUChecker.Setup(Name, mcolInputs.Count);
			w_objMUChecker = objMUChecker;
			w_objMUChecker.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			w_objMUChecker.MUInputs[1].ExpectedMeasUnits = "kg/hr";
			w_objMUChecker.MUInputs[2].ExpectedMeasUnits = "kg/hr";
			w_objMUChecker.MUInputs[3].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			w_objMUChecker.MUInputs[4].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			w_objMUChecker.MUInputs[5].ExpectedMeasUnits = "";
			tempGetMUCheckers.Add(objMUChecker);
			return tempGetMUCheckers;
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
				return "SJVAQMD NH3 Slip";
			}
			
		}
		
		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value tempResult = null;
			MonitorCodeEnum lngInputsMonitorCode = default(MonitorCodeEnum);
			decimal dblNH3InjectedMoles = 0;
			decimal dblExhaustMoles = 0;
			decimal dblNOxChange = 0;
			
			try
			{
				tempResult = new FS1Value();
				// The non-short-circuit & makes every range check run, so each one can update the
				// shared lngInputsMonitorCode. If any check fails, no value is assigned.
				if (mcolInputs[1].CheckNumericRange(ref lngInputsMonitorCode, 0) & mcolInputs[2].CheckNumericRange(ref lngInputsMonitorCode, 0) & mcolInputs[3].CheckNumericRange(ref lngInputsMonitorCode, 0) & mcolInputs[4].CheckNumericRange(ref lngInputsMonitorCode, 0))
				{
					dblNH3InjectedMoles = (VB6Helpers.CDec(mcolInputs[1].Value)) / 17;
					dblExhaustMoles = (VB6Helpers.CDec(mcolInputs[2].Value)) / 29;
					dblNOxChange = (VB6Helpers.CDec(mcolInputs[3].Value)) - (VB6Helpers.CDec(mcolInputs[4].Value));
					// Guards the division on the next branch, since decimal division by zero would
					// throw and land in the catch block.
					if (dblExhaustMoles == 0)
					{
						tempResult.Value = 0;
					}
					else
					{
						// Example with inputs 34, 29, 10, 4, 1: moles are 2 and 1 and the change
						// is 6. (2 − 1·6/1000000)·1000000/1 gives 1999994, and multiplying by
						// input 5 leaves 1999994.
						tempResult.Value = ((dblNH3InjectedMoles - (dblExhaustMoles * dblNOxChange / 1000000)) * 1000000 / dblExhaustMoles) * (VB6Helpers.CDec(mcolInputs[5].Value));
					}
				}
				// Folds the range-check code together with the codes of inputs 1 to 4 one at a
				// time. Each step passes its running result on to the next.
				tempResult.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) lngInputsMonitorCode, (MCEnum) mcolInputs[1].MonitorCode);
				tempResult.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) tempResult.MonitorCode, (MCEnum) mcolInputs[2].MonitorCode);
				tempResult.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) tempResult.MonitorCode, (MCEnum) mcolInputs[3].MonitorCode);
				tempResult.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) tempResult.MonitorCode, (MCEnum) mcolInputs[4].MonitorCode);
				return tempResult;
			}
			catch(Exception exc)
			{
				VB6Helpers.SetError(exc);
				irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-449: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   (PID=" + PIDFunctions.PIDToStr(lngSourcePID) + ")");
				// Any exception yields a null value flagged mcError instead of
				// propagating to the caller.
				tempResult.Value = VB6Helpers.Null;
				tempResult.MonitorCode = MonitorCodeEnum.mcError;
				return tempResult;
			}
		}
		
		/// <summary>
		/// Always refuses to change the input count. It only sends a status message when a message
		/// sink is supplied.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
