/*
 * Computes a sulfuric acid dew point from SO2 in ppm, O2 and H2O percentages, and an optional
 * SO2-to-SO3 conversion percentage, as one implementation of FS1IFormula. The constructor sizes
 * the shared input collection to four slots. Callers fill those slots and then call Result, which
 * validates the first three, converts them, reads or derives the conversion rate, and applies the
 * dew point equation. GetMUCheckers supplies the units expected for each slot and for the result.
 * Exceptions inside Result are reported through the optional message sink and produce a null value
 * with an error monitor code.
 */
using System;
using CodeArchitects.VB6Library;
using LanroRex;
using ZaltaDex;
using C7mDP;
using C7mMsgs;
using VB = Microsoft.VisualBasic;





namespace LanroRex
{
[
	VB6ObjectAttribute("LanroRex.FS1FormulaAcidDewPtVerhof")
]
public class FS1FormulaAcidDewPtVerhof:FS1IFormula
{
	#region Construction and Destruction

	private void Class_Initialize_VB6()
	{
		// The code reads these slots by indexes 1 through 4, so all four must exist before Result
		// or GetMUCheckers runs.
		this.mcolInputs.Setup(4);
	}

	protected internal FS1FormulaAcidDewPtVerhof()
	{
		Class_Initialize_VB6();
	}

	#endregion


	public string FormulaText
	{
		get
		{
			return "see documentation";
		}
	}

	public string FormulaTextWithPlaceholders
	{
		get
		{
			return "[RESULT] = SulfuricAcidDewPt" +
				"\r\n  PSO2VWppm = [ARG1]" +
				"\r\n  PSO2VW = PSO2VWppm / 10000" +
				"\r\n  PO2VW = [ARG2]" +
				"\r\n  PH2OVW = [ARG3]" +
				"\r\n  CALCULATION 1: SO2-to-SO3 conversion rate (PConv)" +
				"\r\n   If IsNumeric([ARG4]) Then" +
				"\r\n     PConv = [ARG4]" +
				"\r\n   Else" +
				"\r\n     T = 1.273" +
				"\r\n     KP = Exp(12.12 / T * (1 - 0.942 * T + 0.0702 * T^2 - 0.0108 * T * Ln(1000 * T) - 0.0013 / T))" +
				"\r\n     pSO3a = KP * PSO2VW / 100 * (PO2VW / 100)^0.5" +
				"\r\n     pSO2 = PSO2VW / 100" +
				"\r\n     PConv = pSO3a / pSO2 * 100" +
				"\r\n   End If" +
				"\r\n  CALCULATION 2: sulfuric acid dew point" +
				"\r\n    pSO3b = PSO2VW / 100 * PConv / 100 * 760" +
				"\r\n    pH2O = PH2OVW / 100 * 760" +
				"\r\n    SulfuricAcidDewPt = 1 / (0.002276 - 0.00002943 * Ln(pH2O) - 0.0000858 * Ln(pSO3b) + 0.0000062 * Ln(pH2O) * Ln(pSO3b))" +
				"\r\n  Ln() = natural logarithm";
		}
	}

	public Collection6 GetMUCheckers(IRaiseMsg irm)
	{
		Collection6 GetMUCheckers = default(Collection6);
		Collection6 colCheckers = new Collection6();
		FS1MUCheckerStandard objChecker = new FS1MUCheckerStandard();
		// Sizing the checker from the input count gives it one unit entry per slot, which the
		// MUInputs assignments below index 1 through 4.
		objChecker.Setup(this.Name, this.mcolInputs.Count);
		FS1IMUChecker objMUChecker = objChecker;
		// Input 4 is listed with percent units even though it may be left empty.
		// The dew point is in kelvin, and input 1 is SO2 in ppm.
		objMUChecker.MUResult.ExpectedMeasUnits = "K|degrees K|deg K";
		objMUChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
		objMUChecker.MUInputs[2].ExpectedMeasUnits = "%";
		objMUChecker.MUInputs[3].ExpectedMeasUnits = "%";
		objMUChecker.MUInputs[4].ExpectedMeasUnits = "%";
		colCheckers.Add(objChecker, null);
		GetMUCheckers = colCheckers;
		colCheckers = (Collection6)null;
		objChecker = (FS1MUCheckerStandard)null;
		return GetMUCheckers;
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
			return "Acid Dew Point-Verhoff";
		}
	}

	public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
	{
		FS1Value Result = default(FS1Value);
		FS1Value objFormulaResult = null;
		bool blnDataValid = default(bool);
		C7mDP.MonitorCodeEnum lngMonitorCode = default(C7mDP.MonitorCodeEnum);
		double dblPSO2VW = default(double);
		double dblPO2VW = default(double);
		double dblPH2OVW = default(double);
		double dblSulfuricAcidDewPt = default(double);
		double dblPConv = default(double);
		double dblpSO3a = default(double);
		double dblKP = default(double);
		double dblT = default(double);
		double dblpSO2 = default(double);
		double dblpSO3b = default(double);
		double dblpH2O = default(double);
		try
		{
			blnDataValid = true;
			objFormulaResult = new FS1Value();
			//VALIDATE INPUTS
			blnDataValid &= this.mcolInputs[1].CheckNumericRange(ref lngMonitorCode, (decimal)0); //PSO2VWppm
			blnDataValid &= this.mcolInputs[2].CheckNumericRange(ref lngMonitorCode, (decimal)0); //PO2VW
			blnDataValid &= this.mcolInputs[3].CheckNumericRange(ref lngMonitorCode, (decimal)0); //PH2OVW

			//GET DATA
			if(Convert.ToBoolean(blnDataValid))
			{
				// Dividing ppm by 10000 gives percent by volume, so 2000 ppm becomes 0.2.
				dblPSO2VW = (double)ZaltaDex.UtilityFunctions.CDbl_(
					this.mcolInputs[1].Value)/10000;
				dblPO2VW = (double)ZaltaDex.UtilityFunctions.CDbl_(
					this.mcolInputs[2].Value);
				dblPH2OVW = (double)ZaltaDex.UtilityFunctions.CDbl_(
					this.mcolInputs[3].Value);
			}
			if(Convert.ToBoolean(blnDataValid))
			{
				//CALCULATION#1: SO2-to-SO3 conversion rate
				if (VB6Helpers.IsNumeric(this.mcolInputs[4].Value))
				{
					dblPConv = (double)ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[4].Value);
				}
				else
				{
					// The fixed temperature is scaled to thousands of kelvin, so 1273 K becomes
					// 1.273.
					dblT = 1.273; //fixed temp=1000degC; T = 1273K / 1000
					dblKP = Math.Exp((12.12 / dblT) * (1 - 0.942 * dblT + 0.0702 * Math.Pow(dblT, 2.0) - 0.0108 * dblT * Ln(1000 * dblT) - 0.0013 / dblT));
					// pSO3a divided by pSO2 cancels the SO2 term, so PConv reduces to KP * sqrt(O2
					// / 100) * 100 and depends only on O2.
					dblpSO3a = dblKP * dblPSO2VW / 100 * Math.Pow(dblPO2VW / 100, 0.5);
					dblpSO2 = dblPSO2VW / 100;
					dblPConv = dblpSO3a / dblpSO2 * 100;
				}
			}
			if(Convert.ToBoolean(blnDataValid))
			{
				//CALCULATION#2: APPLY MATHEMATICAL MODEL
				//sulfuric acid dew point
				dblpSO3b = dblPSO2VW / 100 * dblPConv / 100 * 760;
				dblpH2O = dblPH2OVW / 100 * 760;
				// The reciprocal of the log polynomial is the dew point in kelvin, matching the K
				// units that GetMUCheckers expects. Zero pressures pass validation, and Ln(0) on a
				// double gives negative infinity.
				dblSulfuricAcidDewPt = 1 / (0.002276 - 0.00002943 * Ln(dblpH2O) - 0.0000858 * Ln(dblpSO3b) + 0.0000062 * Ln(dblpH2O) * Ln(dblpSO3b));
			}

			//CONSTRUCT RESULT OBJECT
			if(Convert.ToBoolean(blnDataValid))
			{
				objFormulaResult.Value = VB6Helpers.CDec(dblSulfuricAcidDewPt);
			}
			// Monitor codes are combined even when validation failed, so an invalid result keeps
			// its default Value but carries the combined codes. Input 4's own monitor code is not
			// included.
			objFormulaResult.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)this.mcolInputs[1].MonitorCode);
			objFormulaResult.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)objFormulaResult.MonitorCode, (MCEnum)this.mcolInputs[2].MonitorCode);
			objFormulaResult.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)objFormulaResult.MonitorCode, (MCEnum)this.mcolInputs[3].MonitorCode);
			Result = objFormulaResult;
		}
		catch (Exception ex)
		{
			VB6Helpers.SetError(ex);
			if(irm != null)
			{
				// The message carries the error number, its description and the source PID as
				// text.
				irm.RaiseMsg(MsgTypeEnum.mteError, "FS-621: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID)); 
			}
			objFormulaResult.Value = VB6Helpers.Null;
			objFormulaResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
			Result = objFormulaResult;
		}
		return Result;
	}

	private double Ln(double dblValue)
	{
		return Math.Log(dblValue);
	}

	/// <summary>
	/// The input count is fixed at four, so this always returns false, sending a status message
	/// first when a sink is given.
	/// </summary>
	public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
	{
		if(irm != null)
		{
			//if we don't raise these messages, we don't need to raise the message in the formula definition
			irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
		}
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
	/// The field initializer runs before the constructor body, so the collection exists when
	/// Class_Initialize_VB6 calls Setup on it.
	/// </summary>
	private FS1Inputs mcolInputs = new FS1Inputs();
}

}
