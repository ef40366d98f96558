/*
 * Computes a CO2 mass in metric tons by multiplying 44/12, the first two inputs and the ratio of
 * the third input to the fourth, then scaling by 0.001. The constructor sets up four inputs.
 * GetMUCheckers states the measurement units expected for them, and Result reads them by 1-based
 * index. Result range-checks all four inputs before computing and turns any exception into a Null
 * value. Requests for a variable input count are refused.
 */
using System;
using C7mDP;
using ZaltaDex;
using C7mMsgs;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaPart98C5")]
	public class FS1FormulaPart98C5: FS1IFormula
	{
		FS1Inputs mcolInputs = new FS1Inputs();

		void Class_Initialize_VB6()
		{
			// Inputs, GetMUCheckers and Result rely on this count of four for indexes 1 to 4 and
			// for Count.
			mcolInputs.Setup(4);
		}

		public string FormulaText
		{
			get
			{
				return "CO2MetricTons = 44/12 * FuelQuantity * CarbonContent * (MW/MVC) * 0.001";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = (44 / 12) * [ARG1] * [ARG2] * ([ARG3] / [ARG4]) * 0.001";
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();
			objMUCheckerStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker objMUChecker;
			objMUChecker = objMUCheckerStandard;
			objMUChecker.MUResult.ExpectedMeasUnits = "ton|tons|metricton|metrictons|tonnes|ton/hr|tons/hr|metricton/hr|metrictons/hr|tonnes/hr";
			// Ties the result's denominator to input 1's, so a per-hour fuel unit pairs with a
			// per-hour ton unit.
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			objMUChecker.MUInputs[1].ExpectedMeasUnits = "scf|scf/hr|scfh";
			objMUChecker.MUInputs[2].ExpectedMeasUnits = "kgC/kgFuel|kgC/kg";
			objMUChecker.MUInputs[3].ExpectedMeasUnits = "";
			objMUChecker.MUInputs[4].ExpectedMeasUnits = "";

			Collection6 getMUCheckersRet = default;
			getMUCheckersRet = new Collection6();
			getMUCheckersRet.Add(objMUChecker, null, null, null);
			return getMUCheckersRet;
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
				return "Part98 C-5";
			}
		}


		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{

			FS1Value resultRet = default;
			var lngMonitorCode = default(MonitorCodeEnum);

			try
			{
				resultRet = new FS1Value();

				// The non-short-circuit & runs all four checks, so each can update lngMonitorCode
				// even after one fails; the fourth check passes extra bounds.
				if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0M) &
				    mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0M) &
				    mcolInputs[3].CheckNumericRange(ref lngMonitorCode, 0M) &
				    mcolInputs[4].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
				{
					// Decimal example: inputs 1000, 0.75, 16 and 32 give 44/12 × 1000 × 0.75 × 0.5
					// × 0.001 = 1.375; if any check fails, Value stays as constructed.
					resultRet.Value = (44M / 12M) * VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * (VB6Helpers.CDec(mcolInputs[3].Value) / VB6Helpers.CDec(mcolInputs[4].Value)) * 0.001M;
				}

				// The range-check code is combined with input 1's monitor code, so a failed check
				// never leaves a good code on a result without a value.
				resultRet.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
				return resultRet;
			}

			catch (Exception exc)
			{
				VB6Helpers.SetError(exc);
				if (irm != null)
				{
					// Reports the error number, description and source PID under code FS-619, only
					// when a message sink is supplied.
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-619: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID) + "");
				}

				// On any exception the value is Null and flagged with the failure code
				// mcError.
				resultRet.Value = VB6Helpers.Null;
				resultRet.MonitorCode = MonitorCodeEnum.mcError;
				return resultRet;
			}

		}


		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{

			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}

			// False tells the caller that the input count was left at four.
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}


		protected internal FS1FormulaPart98C5() : base()
		{
			Class_Initialize_VB6();
		}
	}
}
