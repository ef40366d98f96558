/*
 * Computes a gas heat input rate from two fixed inputs, a gas flow rate and a gross caloric value,
 * held in mcolInputs, which the constructor sizes to two. Result runs range checks on both inputs
 * and multiplies them, then divides by 10000. It then merges the range-check code with each
 * input's monitor code. GetMUCheckers names the accepted units for the result and both input
 * positions.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaF20")]
	public class FS1FormulaF20 : FS1IFormula
	{

		private FS1Inputs mcolInputs = new FS1Inputs() ;

		protected internal FS1FormulaF20()
		{
			Class_Initialize_VB6();
		}

		private void Class_Initialize_VB6()
		{
			// Inputs are indexed from 1; both Result and GetMUCheckers depend on exactly two
			// positions existing.
			mcolInputs.Setup(2);
		}			

		
		public string FormulaText 
        { 
			get
			{
				return "HIGasFlow = GasFlowRatePerHour * GrossCaloricValueofNatGas / 10000";
			}
		}

		
		public string FormulaTextWithPlaceholders 
        { 
			get
			{
				return "[RESULT] = [ARG1] * [ARG2] / 10000";
			}
		}


		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();

			objMUCheckerStandard.Setup(Name, mcolInputs.Count);

			FS1IMUChecker objMUChecker = objMUCheckerStandard;

			objMUChecker.MUResult.ExpectedMeasUnits = "mmbtu/hr";
			// Pairs the result's per-hour denominator with input 1's flow rate, which is also per
			// hour.
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			// Several spellings of one flow unit are accepted, separated by |.
			objMUChecker.MUInputs[1].ExpectedMeasUnits = "hscf/hr|100scf/hr|hscfh|100scfh";
			objMUChecker.MUInputs[2].ExpectedMeasUnits = "btu/scf";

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
				return "Formula F-20";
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
				inputsValid = inputsValid & mcolInputs[1].CheckNumericRange(ref MC, 0) & mcolInputs[2].CheckNumericRange(ref MC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
				// Both checks run because & does not short-circuit, so MC can collect a code from
				// each input.
				if(inputsValid)
				{
                    // Example: ARG1 = 50 and ARG2 = 1000 give 50 * 1000 / 10000 = 5.
                    result.Value = CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value) / 10000;
                }
				// The code is built even when the checks fail and Value is left unset: MC first,
				// then input 1, then input 2.
				result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode); 
				result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode); 

				return result;
			}
			catch(Exception excep)
			{
				// The message carries FS-072 and the source PID and is sent only when irm is not
				// null.
				SetError(excep);
				if((irm != null))
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, ("FS-072: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID)));
				}
                // A failed calculation returns Null with mcError instead of rethrowing.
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
			// The input count is fixed at two, so this always returns false.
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
