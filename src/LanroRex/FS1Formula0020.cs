/*
 * Computes a corrected emission value from four inputs: a ppm reading, barometric pressure in
 * inches Hg, relative humidity in percent and temperature in °F. The constructor sizes the input
 * collection to four, GetMUCheckers declares the units each input and the result should carry, and
 * Result range-checks the inputs before evaluating the formula. Result always folds the monitor
 * code of each input into its own. An exception instead yields a Null value with mcError.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;

using CodeArchitects.VB6Library;

using ZaltaDex;
using C7mDP;
using C7mMsgs;

// Ignore Spelling: stat, Deg, lngSourcePID, lngDilOp, irm, lngCount
//
namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1Formula0020")]
	public class FS1Formula0020 : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();


		[DebuggerNonUserCode()]
		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(4);
		}

		// Properties

		public string FormulaText
		{
			get
			{
				return "CorrectedEmissionValue = very long formula";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				// Each [ARGn] stands for Inputs[n]; the steps match the arithmetic in Result.
				return "[RESULT] = [ARG1] * Sqrt(760.2 / ([ARG2] * 25.4)) * Exp(19 * (Ho - 0.00633)) * (288 / (DegC + 273)) ^ 1.53" + Constants.vbCrLf + "  DegC = (5 / 9) * ([ARG4] - 32)" + Constants.vbCrLf + "  P = 33.86 * [ARG2]" + Constants.vbCrLf + "  EWS = (1.0007 + 0.00000346 * P) * 6.1121 * Exp((17.502 * DegC) / (240.9 + DegC))" + Constants.vbCrLf + "  E = (([ARG3] * EWS) / 100" + Constants.vbCrLf + "  Ho = 0.622 * E / (P - E)" + Constants.vbCrLf + "  Exp() = e raised to power";
			}
		}


		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			Collection6 _return_value = default;


			FS1MUCheckerStandard mucStandard = new FS1MUCheckerStandard();
			// Uses mcolInputs.Count, so the constructor's Setup(4) must already have run.
			mucStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker muc = mucStandard;

			muc.MUResult.ExpectedMeasUnits = "ppm";
			// Ties the result's units to input 1, both ppm.
			muc.MUResult.IndexOfOtherInputToMatch = 1;

			muc.MUInputs[1].ExpectedMeasUnits = "ppm";
			muc.MUInputs[2].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
			muc.MUInputs[3].ExpectedMeasUnits = "%|%H2O";
			muc.MUInputs[4].ExpectedMeasUnits = "°F|degrees F|deg F|F";

			_return_value = new Collection6();
			_return_value.Add(muc);


			return _return_value;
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
				return "Formula 0020";
			}
		}


		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value _return_value = null;


			MonitorCodeEnum lngMC2 = MonitorCodeEnum.mcGood;

			double dblTemp;
			double dblPres;
			double dblSatVP;
			double dblVapPres;
			double dblH2O;
			double dblResult;


			try
			{


				_return_value = new FS1Value();


				// Non-short-circuit & makes all four checks run, so lngMC2 collects a code from
				// each input even after one fails. Input 3 is checked against 0 and 100, the
				// percent range.
				if (mcolInputs[1].CheckNumericRange(ref lngMC2, 0.0M) & mcolInputs[2].CheckNumericRange(ref lngMC2, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0.0M) & mcolInputs[3].CheckNumericRange(ref lngMC2, 0.0M, 100.0M) & mcolInputs[4].CheckNumericRange(ref lngMC2))
				{

					dblTemp = 5.0 / 9.0 * (Conversions.ToDouble(UtilityFunctions.CDbl_(mcolInputs[4].Value)) - 32);
					dblPres = 33.86 * Conversions.ToDouble(UtilityFunctions.CDbl_(mcolInputs[2].Value));
					// Example: 68°F and 29.92 inHg give DegC = 20 and P ≈ 1013.09. The exponent is
					// 17.502·20/260.9 ≈ 1.342, so EWS ≈ 1.0042·6.1121·3.825 ≈ 23.48.
					dblSatVP = (1.0007 + 0.00000346 * dblPres) * 6.1121 * Math.Exp(17.502 * dblTemp / (240.9 + dblTemp));
					dblVapPres = Conversions.ToDouble(UtilityFunctions.CDbl_(mcolInputs[3].Value)) * dblSatVP / 100;
					// At 50% humidity, E ≈ 11.74 and Ho ≈ 7.30/1001.35 ≈ 0.00729. The humidity
					// factor Exp(19·(0.00729−0.00633)) is then about 1.018.
					dblH2O = 0.622 * dblVapPres / (dblPres - dblVapPres);
					// Pressure is converted from inches to mm Hg (×25.4), giving √(760.2/759.97) ≈
					// 1.0002 at 29.92. At 20°C the temperature factor is (288/293)^1.53 ≈ 0.974.
					dblResult = Conversions.ToDouble(UtilityFunctions.CDbl_(mcolInputs[1].Value)) * Math.Sqrt(760.2 / (Conversions.ToDouble(UtilityFunctions.CDbl_(mcolInputs[2].Value)) * 25.4)) * Math.Exp(19d * (dblH2O - 0.00633d)) * Math.Pow(288 / (dblTemp + 273d), 1.53d);

					_return_value.Value = VB6Helpers.CDec(dblResult);

				}


				// Runs even when a range check failed: Value is then left unset, while the
				// combined code still records the failure.
				_return_value.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC2, (MCEnum)mcolInputs[1].MonitorCode);
				_return_value.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)_return_value.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
				_return_value.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)_return_value.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
				_return_value.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)_return_value.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);


				return _return_value;
			}
			catch (Exception exc)
			{
				VB6Helpers.SetError(exc);

				if (irm != null)
				{
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-104: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				}

				// Value is set to Null so a failed calculation carries no partial number, only
				// mcError.
				_return_value.Value = VB6Helpers.Null;
				_return_value.MonitorCode = MonitorCodeEnum.mcError;


				return _return_value;
			}

		}


		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}

			// The input count stays fixed at four; false tells the caller the request was not
			// applied.
			return false;
		}


		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		protected internal FS1Formula0020()
		{
			
			// Runs setup at construction so Inputs and GetMUCheckers see four slots.
			Class_Initialize_VB6();
		}
	}
}
