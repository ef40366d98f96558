/*
 * Converts a single flow reading in lb/hr into a chiller percent load using a piecewise-linear
 * table. The constructor sizes the input collection to one input, which Result reads and
 * GetMUCheckers checks against expected units. Result tests bands from the highest threshold down,
 * interpolates within the first band that matches, and merges the range-check code with the
 * input's own monitor code.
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
{   [VB6Object("LanroRex.FS1FormulaObdarioChillerLoad")] public class FS1FormulaObdarioChillerLoad : FS1IFormula
{

	/// <summary>
	/// Holds the one input, shared by Inputs, GetMUCheckers (for the count) and Result.
	/// </summary>
	private FS1Inputs mcolInputs = new FS1Inputs();

	protected internal FS1FormulaObdarioChillerLoad() { Class_Initialize_VB6(); }

	private void Class_Initialize_VB6()
	{
		this.mcolInputs.Setup(1);
	}




	public string FormulaText => "(see table)";

	public string FormulaTextWithPlaceholders => "[RESULT] = " + this.FormulaText;

	public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
	{
		FS1MUCheckerStandard muStandard = new FS1MUCheckerStandard();
		muStandard.Setup(this.Name, this.mcolInputs.Count);
		FS1IMUChecker mu = muStandard;
		// The result is a percentage and input 1 a mass flow, and either spelling of the flow unit
		// is accepted.
		mu.MUResult.ExpectedMeasUnits = "%";
		mu.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
		Collection6 GetMUCheckers = new Collection6();
		GetMUCheckers.Add(mu);
		return GetMUCheckers;
	}

	public FS1Inputs Inputs => this.mcolInputs;

	public string Name
	{
		get
		{
			return "Obdario Chiller % Load";
		}
	}

	public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
	{
		decimal decLoad = 0M;
		decimal decValue = 0M;

		FS1Value Result = null;
		C7mDP.MonitorCodeEnum lngMC = C7mDP.MonitorCodeEnum.mcGood;
		try {
			Result = new FS1Value();
			do {
				// Only the range check of input 1, with a lower bound of 0, decides whether a value is
				// computed.
				if (!this.mcolInputs[1].CheckNumericRange(ref lngMC, 0M))
					break;
				decLoad = Conversions.ToDecimal(this.mcolInputs[1].Value);
				// Each band adds its slope times the distance above its lower threshold to the
				// percent at that threshold, so adjacent bands meet. For 300 lb/hr the 280 band
				// gives 70 + 20 × 0.1587302 = 73.174604, and 493 or more is capped at 100.
				if (decLoad >= 493M) {
					decValue = 100M;
				}
				else {
					if (decLoad >= 413M) {
						decValue = 90M + (decLoad - 413M)*.125M;
					}
					else {
						if (decLoad >= 343M) {
							decValue = 80M + (decLoad - 343M)*0.1428571M;
						}
						else {
							if (decLoad >= 280M) {
								decValue = 70M + (decLoad - 280M)*0.1587302M;
							}
							else {
								if (decLoad >= 224M) {
									decValue = 60M + (decLoad - 224M)*0.1785714M;
								}
								else {
									if (decLoad >= 184M) {
										decValue = 50M + (decLoad - 184M)*.25M;
									}
									else {
										// This band is only one lb/hr wide with slope 10, rising
										// from 40 at 183 to 50 at 184, where the band above
										// starts.
										if (decLoad >= 183M) {
											decValue = 40 + (decLoad - 183M)*10;
										}
										else {
											if (decLoad >= 141M) {
												decValue = 30M + (decLoad - 141M)*.2380952M;
											}
											else {
												if (decLoad >= 93M) {
													decValue = 20M + (decLoad - 93M)*.2083333M;
												}
												else {
													if (decLoad >= 65M) {
														decValue = 14M + (decLoad - 65M)*.2142857M;
													}
													else {
														// Negative loads give 0 percent; 65 lb/hr gives
														// 14 percent, where the band above starts.
														if (decLoad >= 0M)
															decValue = decLoad*0.2153846M;
														else
															decValue = 0M;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				Result.Value = decValue;

			} while(false);
			// This runs even when the range check breaks out early, so a failed check still
			// reports its code, combined with input 1's monitor code.
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)this.mcolInputs[1].MonitorCode);
		}
		catch (Exception ex)
		{
			VB6Helpers.SetError(ex);
			// An error is reported with the source PID only when a message sink is given, and the
			// value and code are reset either way.
			if (irm != null)
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-178: " + CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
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

		// The input count stays fixed at one, and every request is refused.
		return false;
	}

	public bool SupportsVariableInputQuantity => false;
}}
