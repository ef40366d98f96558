/*
 * Computes a thermal efficiency percentage from nine numeric inputs, returning the value together
 * with a monitor code. The constructor sizes the input collection to nine before any other member
 * uses it. Result checks every input's range, combines two enthalpy-difference-times-flow terms
 * with the first input, and divides by the product of inputs 2 and 3. GetMUCheckers supplies the
 * expected measurement unit for each of the same nine positions. The input count is fixed, and
 * requests to change it are refused.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaThermEffToronto")]
	public class FS1FormulaThermEffToronto : FS1IFormula
	{
		/// <summary>
		/// One-based collection: positions 1 to 9 are read by Result and matched by index in
		/// GetMUCheckers.
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();
		public FS1FormulaThermEffToronto() {
			Class_Initialize_VB6();
		}

		public string FormulaText
		{
			get { 
				return "result = [(Power + (((HPSteamEnth-HPFeedWaterEnth)*HPFeedFlow + (LPSteamEnth-LPFeedWaterEnth)*LPFeedFlow)) * 2.778Me-4)/(Gas*LHV*2.778Me-4)]*100%";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get { 
				// Each [ARGn] corresponds to mcolInputs[n] in Result, so this text and the
				// calculation must stay in step.
				return
					"[RESULT] = (([ARG1] + ((HPCalc + LPCalc) * 0.0002778M)) / ([ARG2] * [ARG3] * 0.0002778M)) * 100" + "\r\n" +
					"  HPCalc = ([ARG4] - [ARG5]) * [ARG6]"                                                        + "\r\n" +
					"  LPCalc = ([ARG7] - [ARG8]) * [ARG9]";
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			var muchecker = new FS1MUCheckerStandard();
			// The checker is given the same input count, so its MUInputs positions 1 to 9 line up
			// with mcolInputs.
			muchecker.Setup(this.Name, mcolInputs.Count);

			FS1IMUChecker checker = muchecker;
			checker.MUResult.ExpectedMeasUnits = "";
			checker.MUInputs[1].ExpectedMeasUnits = "KW";
			checker.MUInputs[2].ExpectedMeasUnits = "kg/hr";
			checker.MUInputs[3].ExpectedMeasUnits = "";
			checker.MUInputs[4].ExpectedMeasUnits = "kJ/kg";
			checker.MUInputs[5].ExpectedMeasUnits = "kJ/kg";
			checker.MUInputs[6].ExpectedMeasUnits = "kg/hr";
			checker.MUInputs[7].ExpectedMeasUnits = "kJ/kg";
			checker.MUInputs[8].ExpectedMeasUnits = "kJ/kg";
			checker.MUInputs[9].ExpectedMeasUnits = "kg/hr";

			var retval = new Collection6();
			retval.Add(checker);
			return retval;
		}

		public FS1Inputs Inputs => mcolInputs;

		public string Name => "Thermal Efficiency Toronto";

		public FS1Value Result(
				IRaiseMsg irm, int lngSourcePID,
				FSDiluentOptions lngDilOp)
		{
			FS1Value result = null;
			MonitorCodeEnum lngMC = default(MonitorCodeEnum);
			decimal dblHPCalc;
			decimal dblLPCalc;

			try {
				result = new FS1Value();

				// Non-short-circuit & makes all nine checks run, so each one can fold its status
				// into lngMC. Inputs 2 and 3, the divisor factors, are checked with extra bound
				// arguments. If any check fails, Value stays unset but the monitor code is still
				// combined below.
				if(mcolInputs[1].CheckNumericRange(ref lngMC)
						& mcolInputs[2].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero)
						& mcolInputs[3].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero)
						& mcolInputs[4].CheckNumericRange(ref lngMC)
						& mcolInputs[5].CheckNumericRange(ref lngMC)
						& mcolInputs[6].CheckNumericRange(ref lngMC)
						& mcolInputs[7].CheckNumericRange(ref lngMC)
						& mcolInputs[8].CheckNumericRange(ref lngMC)
						& mcolInputs[9].CheckNumericRange(ref lngMC)) {
					// Example: 1 = 1000, 4 = 3000, 5 = 500, 6 = 10, 7 = 2500, 8 = 400, 9 = 5, 2 =
					// 100, 3 = 50. HPCalc is 25000 and LPCalc is 10500. The numerator is 1000 +
					// 35500 * 0.0002778 = 1009.8619, and the divisor is 100 * 50 * 0.0002778 =
					// 1.389, giving about 72704.
					dblHPCalc = (VB6Helpers.CDec(mcolInputs[4].Value) - VB6Helpers.CDec(mcolInputs[5].Value)) * VB6Helpers.CDec(mcolInputs[6].Value);
					dblLPCalc = (VB6Helpers.CDec(mcolInputs[7].Value) - VB6Helpers.CDec(mcolInputs[8].Value)) * VB6Helpers.CDec(mcolInputs[9].Value);
					result.Value = (VB6Helpers.CDec(mcolInputs[1].Value) + (dblHPCalc + dblLPCalc) * 0.0002778M)
					                   / (VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value) * 0.0002778M) * 100;
				}

				// The result's code merges the range-check status with the monitor codes of inputs
				// 1, 2, 6 and 9 only.
				result.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode));
				result.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode));
				result.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[6].MonitorCode));
				result.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[9].MonitorCode));
				return result;
			
			} catch( Exception ex ) {
				VB6Helpers.SetError(ex);
				if(irm != null)
					irm.RaiseMsg(MsgTypeEnum.mteError,
					             "FS-610: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID="
					             + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				// Any exception, including division by zero when gas or LHV is 0, yields a Null
				// value flagged mcError.
				result.Value = VB6Helpers.Null;
				result.MonitorCode = MonitorCodeEnum.mcError;
				return result;
			}
		}

		public bool SetVariableInputQuantity(
				IRaiseMsg irm, int lngCount)
		{
			// Always returns false; the status message is sent only when a message sink is
			// supplied.
			if(irm != null)
				irm.RaiseMsg(MsgTypeEnum.mteStatus,
				             "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			return false;
		}

		public bool SupportsVariableInputQuantity => false;

		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(9);
		}
	}
}
