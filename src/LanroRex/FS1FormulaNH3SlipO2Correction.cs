/*
 * Computes an ammonia slip value, corrected by an oxygen ratio, from seven fixed, 1-based numeric
 * inputs, and exposes it through the FS1IFormula members. The constructor sizes the input
 * collection once. GetMUCheckers describes the measurement units expected for the result and each
 * input. Result range-checks the inputs, evaluates the expression given in
 * FormulaTextWithPlaceholders, and merges the inputs' monitor codes into the returned value. Any
 * exception inside Result yields a Null value with the error monitor code.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaNH3SlipO2Correction")]
	public class FS1FormulaNH3SlipO2Correction : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaNH3SlipO2Correction()
		{
			Class_Initialize_VB6();
		}

		private void Class_Initialize_VB6()
		{
			// Fixes the input count at seven; Result and GetMUCheckers address the inputs by
			// indexes 1 through 7.
			mcolInputs.Setup(7);
		}

		public string FormulaText
		{
			get
			{
				return "NH3 Slip O2 Correction";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				// Must stay in step with the arithmetic in Result, where ARG numbers map to
				// mcolInputs indexes.
				return "[RESULT] = C - ([ARG3] * O2Corr - [ARG4] * O2Corr)\r\n  O2Corr = ((20.9 - [ARG7]) / (20.9 - [ARG6]))\r\n  C = ((([ARG1] / 17) / ([ARG2] / 29)) * 1000000) * O2Corr * [ARG5]";
			}
		}

		public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard mclsStd = new FS1MUCheckerStandard();
			// The checker is sized from the same input count, so MUInputs indexes 1 to 7 line up
			// with mcolInputs.
			mclsStd.Setup(Name, mcolInputs.Count);
			FS1IMUChecker mclsNew = mclsStd;
			mclsNew.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			mclsNew.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			// Pairs input 1 with input 2, which is given the same unit list; inputs 3 and 4 are
			// paired the same way below.
			mclsNew.MUInputs[1].IndexOfOtherInputToMatch = 2;
			mclsNew.MUInputs[2].ExpectedMeasUnits = "lb/hr|lbs/hr";
			mclsNew.MUInputs[3].ExpectedMeasUnits = "ppm";
			mclsNew.MUInputs[3].IndexOfOtherInputToMatch = 4;
			mclsNew.MUInputs[4].ExpectedMeasUnits = "ppm";
			// Inputs 5 and 7 get an empty unit string, unlike the other inputs.
			mclsNew.MUInputs[5].ExpectedMeasUnits = "";
			mclsNew.MUInputs[6].ExpectedMeasUnits = "%|%O2";
			mclsNew.MUInputs[7].ExpectedMeasUnits = "";
			CodeArchitects.VB6Library.Collection6 col = new CodeArchitects.VB6Library.Collection6();
			col.Add(mclsNew, null, null, null);
			return col;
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
				return "NH3 Slip O2 Correction";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value mclsVal = null;
			// Starts at zero and is passed by ref to each range check, so it collects codes from
			// every check.
			C7mDP.MonitorCodeEnum lngResMonCode = 0;
			decimal dblInjectedNH3ppm = default(decimal);
			decimal dblOxyCorr = default(decimal);

			try
			{
				mclsVal = new FS1Value();
				
				// All Inputs are required
				if (mcolInputs[1].CheckNumericRange(ref lngResMonCode, Decimal.Zero) & mcolInputs[2].CheckNumericRange(ref lngResMonCode, Decimal.Zero) 
				& mcolInputs[3].CheckNumericRange(ref lngResMonCode, Decimal.Zero) & mcolInputs[4].CheckNumericRange(ref lngResMonCode, Decimal.Zero) 
				& mcolInputs[6].CheckNumericDiluentRange(lngDilOp, ref lngResMonCode) & mcolInputs[7].CheckNumericRange(ref 
				lngResMonCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, Decimal.Zero, 20))
				{


					// With ARG7 = 3 and ARG6 = 15, the ratio is 17.9 / 5.9, about 3.034. If ARG6
					// is 20.9, decimal division throws, and the catch block returns Null and
					// mcError.
					dblOxyCorr = (20.9m - VB6Helpers.CDec(mcolInputs[7].Value)) / (20.9m - VB6Helpers.CDec(mcolInputs[6].Value));
					// With ARG1 = 17 and ARG2 = 29, the ratio term is 1 / 1 × 1,000,000, which is
					// then scaled by dblOxyCorr and ARG5.
					dblInjectedNH3ppm = (((VB6Helpers.CDec(mcolInputs[1].Value) / 17) / (VB6Helpers.CDec(mcolInputs[2].Value) / 29)) * 1000000) * dblOxyCorr * VB6Helpers.CDec(mcolInputs[5].Value);

					mclsVal.Value = dblInjectedNH3ppm - (VB6Helpers.CDec(mcolInputs[3].Value) * dblOxyCorr - VB6Helpers.CDec(mcolInputs[4].Value) * dblOxyCorr);

				}


				// Finish setting up return values
				mclsVal.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngResMonCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				// Each call folds one more input's code into the running result; inputs 5 and 7
				// are not folded in.
				mclsVal.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mclsVal.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
				mclsVal.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mclsVal.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
				mclsVal.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mclsVal.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
				mclsVal.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mclsVal.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[6].MonitorCode);
			}
			catch (Exception exc)
			{
				VB6Helpers.SetError(exc);

				if (irm != null)
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-562: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
				}
				// *********************************************************************************
				// FE-561 - If any error occurs caught in this Result Function, then return the value as 
				//   Null and monitor code as 18 (non-fatal error mon code occurred during calc)
				mclsVal.Value = VB6Helpers.Null;
				// Overwrites any code combined before the exception.
				mclsVal.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
			}

			return mclsVal;
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			// The input count stays at seven whatever lngCount is.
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
