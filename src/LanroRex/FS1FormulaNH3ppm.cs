/*
 * Computes an NH3 concentration in ppm from four inputs held in mcolInputs at indexes 1 to 4: NH3
 * flow, heat input, F-factor and O2 percent. The constructor sizes that collection, and Inputs
 * exposes it. Result range-checks every input, evaluates the formula and folds each input's
 * monitor code into the result. GetMUCheckers states the units each input and the result must
 * carry. The text properties give the same formula for display or substitution.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaNH3ppm")]
	public class FS1FormulaNH3ppm : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();
		
		/// <summary>
		/// Setup must run here so that indexes 1 to 4 exist before Result or GetMUCheckers reads
		/// them.
		/// </summary>
		protected internal FS1FormulaNH3ppm()
		{
			Class_Initialize_VB6();
		}
		
		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(lngInputCount: 4);
		}
		
		public string FormulaText
		{
			get
			{
				return "NH3 ppm = (NH3 Flow lb/hr / Heat Input) / (F-Factor * (20.9/(20.9 - %O2)) * 17 * 2.59E-9)";
			}
		}
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				// ARG1 to ARG4 follow input order, and 2.59E-9 is written out in full.
				return "[RESULT] = ([ARG1] / [ARG2]) / ([ARG3] * (20.9 / (20.9 - [ARG4])) * 17 * 0.00000000259)";
			}
		}
		
		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			var colCheckers = default(Collection6);
			FS1IMUChecker muChecker;
			FS1MUCheckerStandard objStandard = new FS1MUCheckerStandard();
			objStandard.Setup(strFormulaName: Name, lngInputCount: mcolInputs.Count);
			muChecker = objStandard;
			muChecker.MUResult.ExpectedMeasUnits = "ppm";
			muChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			// Ties the denominator of input 1's unit to that of input 2, so lb/hr pairs with
			// mmbtu/hr.
			muChecker.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
			muChecker.MUInputs[2].ExpectedMeasUnits = "mmbtu/hr";
			muChecker.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
			muChecker.MUInputs[4].ExpectedMeasUnits = "%|%O2";
			colCheckers = new Collection6();
			colCheckers.Add(muChecker);
			return colCheckers;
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
				return "NH3 ppm";
			}
		}
		
		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			decimal dblNH3PerHeatInput = default(decimal);
			decimal dblDenominator = default(decimal);
			decimal dblO2Correction = default(decimal);
			var objResult = default(FS1Value);
			C7mDP.MonitorCodeEnum enmMasterMonCode;
			enmMasterMonCode = default(C7mDP.MonitorCodeEnum);
			try
			{
				objResult = new FS1Value();
				// The non-short-circuit & runs all four checks even after one fails, so each check
				// can update enmMasterMonCode. If any check fails, Value is left unset, but the
				// monitor codes are still combined.
				if (mcolInputs[1].CheckNumericRange(ref enmMasterMonCode, decimal.Zero) & mcolInputs[2].CheckNumericRange(ref enmMasterMonCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[3].CheckNumericRange(ref enmMasterMonCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[4].CheckNumericDiluentRange(lngDilOp, ref enmMasterMonCode))
				{
					// Flow lb/hr divided by heat input mmbtu/hr gives lb/mmbtu. A zero heat input
					// throws DivideByZeroException and the catch returns mcError.
					dblNH3PerHeatInput = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value);
					// Worked example: flow 1, heat input 100, F-factor 8710 and O2 3 give 0.01, a
					// correction of 20.9/17.9 ≈ 1.1676, a denominator ≈ 0.00044777 and a result ≈
					// 22.3 ppm. O2 of exactly 20.9 divides by zero and ends in mcError.
					dblO2Correction = 20.9M / (20.9M - VB6Helpers.CDec(mcolInputs[4].Value));
					dblDenominator = VB6Helpers.CDec(mcolInputs[3].Value) * dblO2Correction * 17 * 0.00000000259M;
					objResult.Value = dblNH3PerHeatInput / dblDenominator;
				}
				
				// Codes are folded left to right: the range-check code with input 1, then that
				// result with inputs 2, 3 and 4.
				objResult.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(lngCode1: (ZaltaDex.MCEnum) enmMasterMonCode, lngCode2: (ZaltaDex.MCEnum) mcolInputs[1].MonitorCode);
				objResult.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(lngCode1: (ZaltaDex.MCEnum) objResult.MonitorCode, lngCode2: (ZaltaDex.MCEnum) mcolInputs[2].MonitorCode);
				objResult.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(lngCode1: (ZaltaDex.MCEnum) objResult.MonitorCode, lngCode2: (ZaltaDex.MCEnum) mcolInputs[3].MonitorCode);
				objResult.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(lngCode1: (ZaltaDex.MCEnum) objResult.MonitorCode, lngCode2: (ZaltaDex.MCEnum) mcolInputs[4].MonitorCode);
				return objResult;
			}
			catch (Exception excep)
			{
				VB6Helpers.SetError(excep);
				if (irm != null)
				{
					irm.RaiseMsg(enmType: C7mMsgs.MsgTypeEnum.mteError, strMsg: "FS-109: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   " + "PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				
				// Any failure gives a Null value with mcError, so callers get a result instead
				// of an exception.
				objResult.Value = VB6Helpers.Null;
				objResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return objResult;
			}
		}
		
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(enmType: C7mMsgs.MsgTypeEnum.mteStatus, strMsg: "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			
			// Always false, so the input count stays at four.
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
