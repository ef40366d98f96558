/*
 * Estimates a maximum megawatt output from three inputs: two that act as on/off values and a
 * temperature in °F. Result range-checks only the temperature. It then uses whether input 1 is
 * zero and, if not, whether input 2 is zero, to pick one of three temperature tables. Each table
 * is clamped at its ends and linear or piecewise-linear between them. The monitor code reflects
 * only the range check, and the inputs' own codes are not merged in.
 */
#pragma warning disable 108
using System;
using System.Runtime.CompilerServices;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Interaction;
using static CodeArchitects.VB6Library.VB6Helpers;
#pragma warning restore 108
namespace LanroRex
{   internal class FS1FormulaObdarioMWMax : FS1IFormula
{

	private FS1Inputs mcolInputs = new FS1Inputs();

	public FS1FormulaObdarioMWMax() { Class_Initialize_VB6(); }

	private void Class_Initialize_VB6()
	{
		this.mcolInputs.Setup(3);
	}




	public string FormulaText => "(see table)";

	public string FormulaTextWithPlaceholders => "[RESULT] = " + this.FormulaText;

	public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
	{
		FS1MUCheckerStandard muStandard = new FS1MUCheckerStandard();
		muStandard.Setup(this.Name, this.mcolInputs.Count);
		FS1IMUChecker mu = muStandard;
		mu.MUResult.ExpectedMeasUnits = "MW|MWe";
		// Inputs 1 and 2 have no expected unit because Result only uses whether they are zero.
		mu.MUInputs[1].ExpectedMeasUnits = "";
		mu.MUInputs[2].ExpectedMeasUnits = "";
		mu.MUInputs[3].ExpectedMeasUnits = "°F|degrees F|deg F|F";
		Collection6 GetMUCheckers = new Collection6();
		GetMUCheckers.Add(mu);
		return GetMUCheckers;
	}

	public FS1Inputs Inputs => this.mcolInputs;

	public string Name
	{
		get
		{
			return "Obdario MW Max";
		}
	}

	public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
	{
		decimal decChilDisch = 0M;
		decimal decEval = 0M;
		decimal decTemp = 0M;
		decimal decOut = 0M;

		FS1Value Result = null;
		C7mDP.MonitorCodeEnum lngMC = C7mDP.MonitorCodeEnum.mcGood;
		try {
			Result = new FS1Value();
			do {
				if (!this.mcolInputs[3].CheckNumericRange(ref lngMC))
					break;

				// All three inputs are converted before any branching, and a failed conversion
				// ends in the catch block.
				decChilDisch = VB6Helpers.CDec(this.mcolInputs[1].Value);
				decEval = VB6Helpers.CDec(this.mcolInputs[2].Value);
				decTemp = VB6Helpers.CDec(this.mcolInputs[3].Value);
				// CBool is false only for zero, so a zero input 1 selects the single-slope table.
				// At 50 °F it gives 294.385 − 50 × 0.5135577 = 268.707115, and at 104 °F the line
				// meets the 240.975 clamp.
				if (!VB6Helpers.CBool(decChilDisch)) {
					if (decTemp <= 0M) {
						decOut = 294.385M;
					}
					else {
						if (decTemp >= 104M) {
							decOut = 240.975M;
						}
						else {
							decOut = 294.385M - decTemp*.5135577M;
						}
					}
				}
				else {
					// With input 2 nonzero, the output is flat at 267.745 up to 90 °F and falls to
					// about 258.745 at 104 °F.
					if (VB6Helpers.CBool(decEval)) {
						if (decTemp <= 90M) {
							decOut = 267.745M;
						}
						else {
							if (decTemp >= 104M) {
								decOut = 258.745M;
							}
							else {
								decOut = 267.745M - (decTemp - 90M)*.6428571M;
							}
						}
					}
					else {
						// Otherwise five segments share endpoints. For example, at 59 °F the 40 °F
						// segment gives 277.795 − 19 × 0.4905263 ≈ 268.475, the start of the next
						// segment.
						if (decTemp >= 104M) {
							decOut = 239.725M;
						}
						else {
							if (decTemp >= 59M) {
								decOut = 268.475M - (decTemp - 59M)*.6388889M;
							}
							else {
								if (decTemp >= 40M) {
									decOut = 277.795M - (decTemp - 40M)*.4905263M;
								}
								else {
									if (decTemp >= 20M) {
										decOut = 287.425M - (decTemp - 20M)*.4815M;
									}
									else {
										if (decTemp > 0M) {
											decOut = 294.105M - decTemp*.334M;
										}
										else {
											decOut = 294.105M;
										}
									}
								}
							}
						}
					}
				}

				Result.Value = decOut;
			} while(false);
			// MC_Normal is passed in place of any input code, so the result's code depends only on
			// the temperature range check.
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, ZaltaDex.MCEnum.MC_Normal);
		}
		catch (Exception ex)
		{
			VB6Helpers.SetError(ex);
			if (irm != null)
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-179: " + CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
			// On any exception the value is set to Null and the code to mcError, so
			// callers never see a partial result.
			Result.Value = VB6Helpers.Null;
			Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;

			return Result;
		}
		return Result;
	}

	public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
	{
		if (irm != null)
			irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

		// The input count stays at three, and every request is refused.
		return false;
	}

	public bool SupportsVariableInputQuantity => false;
}}
