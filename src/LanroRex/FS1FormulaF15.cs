/*
 * Computes hourly heat input from three inputs: volumetric rate times the reciprocal of the Fc
 * factor times the CO2 percentage over 100. Construction sizes a fixed three-slot input
 * collection, which Result and GetMUCheckers both index from 1. Result range-checks every input,
 * computes a value only when all checks pass, then folds the check outcome and each input's
 * monitor code into the result. The input count cannot be changed.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using ZaltaDex;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaF15")]
	public class FS1FormulaF15 : FS1IFormula
	{

		private void Class_Initialize_VB6()
		{
			// Inputs must have three slots before Result or GetMUCheckers index positions 1 to 3.
			mcolInputs.Setup(3);
		}

		public string FormulaText
		{
			get
			{
				return "HourlyHeatInput = AvgVolumetricRate * (1/FcFactor) * (CO2% / 100)";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG1] * (1 / [ARG2]) * ([ARG3] / 100)";
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard checker = new FS1MUCheckerStandard();
			// The checker is sized from the live input count, so it gets one unit slot per input.
			checker.Setup(Name, mcolInputs.Count);
			FS1IMUChecker muc = checker;
			muc.MUResult.ExpectedMeasUnits = "mmbtu/hr";
			muc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			muc.MUInputs[1].ExpectedMeasUnits = "scf/hr|scfh";
			muc.MUInputs[2].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
			muc.MUInputs[3].ExpectedMeasUnits = "%|%CO2";
			Collection6 checkers = new Collection6();
			checkers.Add(muc);
			return checkers;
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
				return "Formula F-15";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value fs1result = null;
			MonitorCodeEnum pcInput = MonitorCodeEnum.mcGood;
			try
			{
				fs1result = new FS1Value();
				// The non-short-circuit & makes all three checks run, so each can record its
				// outcome in pcInput. If any check fails, Value is never assigned.
				if (mcolInputs[1].CheckNumericRange(ref pcInput, decimal.Zero) & mcolInputs[2].CheckNumericRange(ref pcInput, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[3].CheckNumericDiluentRange(lngDilOp, ref pcInput, true))
				{
					// Example: 10000 scf/hr, Fc 1040 and 10% CO2 give 10000 * (1/1040) * 0.1,
					// which is about 0.9615 mmbtu/hr.
					fs1result.Value = VB6Helpers.CDec(mcolInputs[1].Value) * (1 / VB6Helpers.CDec(mcolInputs[2].Value)) * (VB6Helpers.CDec(mcolInputs[3].Value) / 100);
				}
				// The fold starts from the range-check outcome and then merges input 1, input 2
				// and input 3 in that order.
				fs1result.MonitorCode = ((MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes(((MCEnum)pcInput), ((MCEnum)mcolInputs[1].MonitorCode)));
				fs1result.MonitorCode = ((MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes(((MCEnum)fs1result.MonitorCode), ((MCEnum)mcolInputs[2].MonitorCode)));
				fs1result.MonitorCode = ((MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes(((MCEnum)fs1result.MonitorCode), ((MCEnum)mcolInputs[3].MonitorCode)));
				return fs1result;
			}
			catch (System.Exception ex)
			{
				VB6Helpers.SetError(ex);
				if (irm != null)
				{
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-419: " + VB6Helpers.Err.Number + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				}
				// On any exception the result is Null with mcError, so callers receive
				// a value object rather than an exception.
				fs1result.Value = VB6Helpers.Null;
				fs1result.MonitorCode = MonitorCodeEnum.mcError;
				return fs1result;
			}
		}

		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. " + "Attempt to set input quantity will be ignored");
			}
			// Returning false tells the caller that the count stays at three.
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This field initializer runs before the constructor body, so the collection exists when
		/// Class_Initialize_VB6 calls Setup.
		/// </summary>
		FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaF15()
		{
			Class_Initialize_VB6();
		}
	}
}
