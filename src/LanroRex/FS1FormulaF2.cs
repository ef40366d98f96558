/*
 * Computes an SO2 emission rate from three fixed inputs: a concentration, a volume flow and a
 * moisture percent, all held in mcolInputs, which the constructor sizes to three before anything
 * reads it. Result checks the input ranges and computes the value in decimal. It then folds the
 * range-check code and each input's monitor code into the result's monitor code. GetMUCheckers
 * declares the expected units for the result and for the same three input positions.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaF2")]
	public class FS1FormulaF2 : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs() ;

		protected internal FS1FormulaF2()
		{
			Class_Initialize_VB6();
		}
		
		private void Class_Initialize_VB6()
		{
			// Inputs are indexed from 1, so Setup(3) must run before Result or GetMUCheckers read
			// positions 1 to 3.
			mcolInputs.Setup(3);
		}

		
		public string FormulaText
		{
			get
			{
				return "SO2Emissions = K * HourlyAvgSO2Concntrtion * HourlyAvgVolFlowRate * (100 - MoistureContent)/100";
			}
		}
		
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				// The literal 0.000000166 is the K of FormulaText and is the same multiplier
				// Result uses.
				return "[RESULT] = 0.000000166 * [ARG1] * [ARG2] * (100 - [ARG3]) / 100";
			}
		}



		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();

			objMUCheckerStandard.Setup(Name, mcolInputs.Count);

			FS1IMUChecker objMUChecker = objMUCheckerStandard;

			objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			// Pairs the result's denominator with input 2; both units are per hour.
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;

			objMUChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
			objMUChecker.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh";
			objMUChecker.MUInputs[3].ExpectedMeasUnits = "%|%H2O";

			Collection6 coll = new Collection6();
			coll.Add(objMUChecker);

			return coll;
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
				return "Formula F-2";
			}
		}
		
		
		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value result = null;
			C7mDP.MonitorCodeEnum MC = default(C7mDP.MonitorCodeEnum);

			try
			{
				bool inputsValid = true;
				result = new FS1Value();

				// Perform some checks here. Some should happen implicitly by our writing code below to only
				// extract the expected inputs.
				inputsValid = inputsValid & mcolInputs[1].CheckNumericRange(ref MC, 0) & mcolInputs[2].CheckNumericRange(ref MC, 0) & mcolInputs[3].CheckNumericRange(ref MC, 0, 100);
				// The checks use & rather than &&, so all three run even after one fails and each
				// can update MC; input 3 gets 0 and 100 as bounds because it enters the formula as
				// (100 - ARG3).
				if(inputsValid)
				{
					// Example: ARG1 = 100, ARG2 = 1,000,000 and ARG3 = 10 give 0.000000166 * 100 *
					// 1,000,000 = 16.6, then 16.6 * 90 / 100 = 14.94.
					result.Value = (0.000000166m * CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value) * (100 - CDec(mcolInputs[3].Value))) / 100;
                }

                // Runs even when the checks fail and Value is left unset, starting from MC and
                // combining inputs 1, 2 and 3 in turn.
                result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode); 
				result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode); 
				result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode); 

				return result;
			}
			catch(Exception excep)
			{
				SetError(excep);
				if((irm != null))
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, ("FS-082: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID)));
				}
                // An exception yields a Null value with mcError instead of propagating, after
                // reporting FS-082 with the source PID when irm is given.
                result.Value = Null;
                result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return result;
			}
		}
		
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if((irm != null))
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			// The input count stays at three, so this always returns false.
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
