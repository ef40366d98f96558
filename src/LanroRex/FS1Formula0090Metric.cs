/*
 * Computes a mass emission rate from three inputs (concentration, stack flow rate and molecular
 * weight), and exposes the formula both as readable text and as a placeholder template. The
 * constructor sizes the input collection to three, and the count cannot be changed later. Callers
 * fill Inputs, then call Result, which range-checks the inputs, evaluates the expression in
 * decimal arithmetic and merges monitor codes. GetMUCheckers returns one standard checker that
 * lists the units expected for the result and for each input.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mMsgs;
using C7mDP;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1Formula0090Metric")]
	public class FS1Formula0090Metric : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();

		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(3);
		}

		public string FormulaText
		{
			get
			{
				return "MassFromEmissions = 1.0E^-6 * MeasuredConcentrationofEmissions * (StackFlowRate * MolecularWeight / 1000) / 0.02406";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = 0.000001 * [ARG1] * ([ARG2] * [ARG3] / 1000) / 0.02406";
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUChecker = new FS1MUCheckerStandard();
			objMUChecker.Setup(Name, mcolInputs.Count);
			FS1IMUChecker imuChecker = objMUChecker;
			imuChecker.MUResult.ExpectedMeasUnits = "kg/hr";
			// The result's denominator is matched against the denominator of input 2, the flow
			// rate, so both share the same time unit.
			imuChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
			imuChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
			imuChecker.MUInputs[2].ExpectedMeasUnits = "m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr";
			imuChecker.MUInputs[3].ExpectedMeasUnits = "";

			Collection6 colCheckers = new Collection6();
			colCheckers.Add(imuChecker, null, null, null);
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
				return "Formula 0090 Metric";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = default(FS1Value);
			MonitorCodeEnum lngMCThisStep = default(MonitorCodeEnum);
			try
			{
				Result = new FS1Value();

				// Single & evaluates all three checks, so each one can update lngMCThisStep; the
				// value is only assigned when every check passes.
				if (mcolInputs[1].CheckNumericRange(ref lngMCThisStep, 0m) & mcolInputs[2].CheckNumericRange(ref lngMCThisStep, 0m) & mcolInputs[3].CheckNumericRange(ref lngMCThisStep, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m))
				{
					// Example: inputs 100, 1000 and 64 give 0.000001*100*(1000*64/1000)/0.02406 =
					// 0.0064/0.02406, about 0.266.
					Result.Value = (0.000001m * VB6Helpers.CDec(mcolInputs[1].Value) * (VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value) / 1000m) / 0.02406m);
				}
				// Only the codes of inputs 1 and 2 are merged with the step code here.
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMCThisStep, (MCEnum)mcolInputs[1].MonitorCode);
				Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

				return Result;

			}
			catch (Exception exc)
			{
				VB6Helpers.SetError(exc);
				if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-390: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				// On any exception the value becomes Null and the monitor code is forced to error.
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

			// Always false because the input count is fixed at three.
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		protected internal FS1Formula0090Metric()
		{
			Class_Initialize_VB6();
		}

	}
}
