/*
 * Computes a value from five numeric inputs with a fixed decimal expression, and describes that
 * expression and its expected units to the formula framework. The constructor sizes the input
 * collection to five before any other member runs. GetMUCheckers builds one unit checker covering
 * the result and every input. Result range-checks inputs 1 to 4, evaluates the expression, and
 * merges the inputs' monitor codes into the result's code. Requests to change the input count are
 * refused.
 */
using System;
using System.Runtime.CompilerServices;
using CodeArchitects.VB6Library;
using C7mDP;
using LanroRex;
using C7mMsgs;
using ZaltaDex;
#pragma warning disable 1591

namespace LanroRex
{
	/// <summary>
	/// NH3 Slip formula.
	/// </summary>
	[VB6ObjectAttribute("LanroRex.FS1FormulaNH3Slip")]
	public class FS1FormulaNH3Slip : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();

		private void Class_Initialize_VB6()
		{
			// Creates the five inputs that the rest of the class reads as indexes 1 to 5.
			this.mcolInputs.Setup(5);
		}

		public string FormulaText
		{
			get
			{
				return "NH3 Slip formula";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				// Each [ARGn] is mcolInputs[n] in Result.
				return "[RESULT] = ((([ARG1] * 10000000 * 385) / (17 * [ARG2])) - [ARG3] + [ARG4]) * [ARG5]";
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard muChecker = new FS1MUCheckerStandard();
			muChecker.Setup(this.Name, this.mcolInputs.Count);
			FS1IMUChecker fS1IMUChecker = muChecker;
			fS1IMUChecker.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			// Links the result's unit check to input 3.
			fS1IMUChecker.MUResult.IndexOfOtherInputToMatch = 3;
			fS1IMUChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			// Links input 1's denominator check to input 2's denominator.
			fS1IMUChecker.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
			fS1IMUChecker.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";
			fS1IMUChecker.MUInputs[3].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			fS1IMUChecker.MUInputs[3].IndexOfOtherInputToMatch = 4;
			fS1IMUChecker.MUInputs[4].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
			fS1IMUChecker.MUInputs[5].ExpectedMeasUnits = "";
			Collection6 getMUCheckers = default(Collection6);
			getMUCheckers = new Collection6();
			getMUCheckers.Add(fS1IMUChecker, null, null, null);
			return getMUCheckers;
		}

		public FS1Inputs Inputs
		{
			get
			{
				return this.mcolInputs;
			}
		}

		public string Name
		{
			get
			{
				return "NH3 Slip";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = default(FS1Value);
			MonitorCodeEnum vntMonCode = MonitorCodeEnum.mcGood;
			try
			{
				Result = new FS1Value();
				// The non-short-circuit & runs all four checks, so each can update vntMonCode even
				// after an earlier one fails. Input 5 is not range-checked. If any check fails,
				// Value is left unset.
				if (this.mcolInputs[1].CheckNumericRange(ref vntMonCode, 0M) &
					this.mcolInputs[2].CheckNumericRange(ref vntMonCode, 0M) &
					this.mcolInputs[3].CheckNumericRange(ref vntMonCode, 0M) &
					this.mcolInputs[4].CheckNumericRange(ref vntMonCode, 0M))
				{
					// Example: ARG1=17 and ARG2=385000000 give 6545000000000000 / 6545000000 = 10;
					// with ARG3=2, ARG4=1 and ARG5=1 the result is 9. ARG2=0 throws and ends up in
					// the catch.
					Result.Value = VB6Helpers.CDec((((VB6Helpers.CDec(this.mcolInputs[1].Value) * 10000000 * 385) / (17 * VB6Helpers.CDec(this.mcolInputs[2].Value))) - VB6Helpers.CDec(this.mcolInputs[3].Value) + VB6Helpers.CDec(this.mcolInputs[4].Value)) * VB6Helpers.CDec(this.mcolInputs[5].Value));
				}

				// Starts from the range-check code and folds in inputs 1 to 4; input 5's code is
				// not included.
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)vntMonCode, (MCEnum)this.mcolInputs[1].MonitorCode);
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)this.mcolInputs[2].MonitorCode);
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)this.mcolInputs[3].MonitorCode);
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)this.mcolInputs[4].MonitorCode);
				return Result;
			}
			catch (Exception exc)
			{
				VB6Helpers.SetError(exc);
				if (irm != null)
				{
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-285: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				}

				// On any exception the result is Null with code mcError, so callers get a value
				// rather than an exception.
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}

			// The input count stays at the five set during construction.
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		protected internal FS1FormulaNH3Slip()
		{
			Class_Initialize_VB6();
		}
	}
}
