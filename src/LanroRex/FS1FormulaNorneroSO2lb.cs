/*
 * Computes an SO2 mass rate in lb/hr from five inputs and exposes the formula's name, text, inputs
 * and unit checks through FS1IFormula. The constructor sizes the shared input collection to five,
 * and callers fill it through Inputs. GetMUCheckers then describes the units each input must
 * carry, and Result evaluates the formula. Result range-checks every input, leaves out down inputs
 * and derives a monitor code from the inputs it used. Requests for a variable input count are
 * refused.
 */
namespace LanroRex
{ 
using System;
using Microsoft.VisualBasic;
using ZaltaDex; 
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;

[VB6ObjectAttribute("LanroRex.FS1FormulaNorneroSO2lb")]public class FS1FormulaNorneroSO2lb : FS1IFormula
{
	private const int mcintExpectedInputCount = 5;
	private FS1Inputs mcolInputs = new FS1Inputs();

#region VB Class Sub Routine

private void Class_Initialize_VB6()
	{
		// Must run before Inputs, GetMUCheckers or Result are used, since they index the
		// collection from 1 to 5.
		mcolInputs.Setup(FS1FormulaNorneroSO2lb.mcintExpectedInputCount);
	}

#endregion

    protected internal FS1FormulaNorneroSO2lb():base()
    {
        Class_Initialize_VB6();
    }

public string FormulaText
{
		get
		{
			return "(Nornero SO2 lb/hr)";
		}
}

public string FormulaTextWithPlaceholders
{
		get
		{
			// ARG1 to ARG5 map to input indices 1 to 5, the same order Result reads them in.
			return "[RESULT] = (([ARG1] + [ARG2]) * [ARG3] * 1 / 7000 * 2) + ([ARG4] * 2 * ([ARG5] / 100))";
		}
}

public Collection6 GetMUCheckers(IRaiseMsg irm)
{
		
		FS1MUCheckerStandard objMUChecker = new FS1MUCheckerStandard();
		objMUChecker.Setup(Name, mcolInputs.Count);
		
		FS1IMUChecker ptrMUca = objMUChecker;
		ptrMUca.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
		ptrMUca.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
		
		// Inputs 1 and 2 are flows per hour in hundreds of scf, input 3 is grains per hundred scf,
		// input 4 is a mass rate and input 5 is a percent, matching the formula's terms.
		ptrMUca.MUInputs[1].ExpectedMeasUnits = "hscf/hr|100scf/hr|hscfh|100scfh";
		ptrMUca.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
		ptrMUca.MUInputs[2].ExpectedMeasUnits = "hscf/hr|100scf/hr|hscfh|100scfh";
		ptrMUca.MUInputs[2].IndexOfOtherDenominatorToMatchWithThisNumerator = 3;
		ptrMUca.MUInputs[2].IndexOfOtherDenominatorToMatchWithThisDenominator = 4;
		ptrMUca.MUInputs[3].ExpectedMeasUnits = "gr/hscf|grains/hscf|grain/hscf|gr/100scf|grains/100scf|grain/100scf";
		ptrMUca.MUInputs[4].ExpectedMeasUnits = "lb/hr|lbs/hr";
		ptrMUca.MUInputs[5].ExpectedMeasUnits = "%";
		
		Collection6 colTemp = new Collection6();
		colTemp.Add(ptrMUca);
		return colTemp;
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
			return "Nornero SO2 lb/hr";
		}
}

public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
{
		FS1Value Result = default(FS1Value);
		MonitorCodeEnum intMC = default(MonitorCodeEnum);
		decimal decFlowSum = default(decimal);
		bool blnUsedA = default(bool);
		bool blnUsedB = default(bool);
		decimal decMassRate = default(decimal);
		bool blnUsedX = default(bool);
		try {
			Result = new FS1Value();
			// Uses non-short-circuit & so every check runs and each can update intMC by reference;
			// input 3 is bounded to 0 through 50 and input 5 to 0 through 100.
			if (mcolInputs[1].CheckNumericRange(ref intMC, 0) & mcolInputs[2].CheckNumericRange(ref intMC, 0) & mcolInputs[3].CheckNumericRange(ref intMC, 0, 50) & mcolInputs[4].CheckNumericRange(ref intMC, 0) & mcolInputs[5].CheckNumericRange(ref intMC, 0, 100)) {
				
				// A down input is skipped rather than failing the result, so its term stays at
				// zero through the default of decFlowSum or decMassRate.
				if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[1].MonitorCode)) {
					decFlowSum = VB6Helpers.CDec(mcolInputs[1].Value);
					blnUsedB = true;
				}
				
				if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[2].MonitorCode)) {
					decFlowSum += VB6Helpers.CDec(mcolInputs[2].Value);
					blnUsedA = true;
				}
				
				if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[4].MonitorCode)) {
					decMassRate = VB6Helpers.CDec(mcolInputs[4].Value);
					blnUsedX = true;
				}
				
				// Only inputs 1, 2 and 4 are tested for down; inputs 3 and 5 act purely as
				// multipliers.
				if (!blnUsedB && !blnUsedA && !blnUsedX) {//'No inputs available
					Result.Value = 0m;
					Result.MonitorCode = ((MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) mcolInputs[1].MonitorCode, (MCEnum) mcolInputs[2].MonitorCode));
					Result.MonitorCode = ((MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) Result.MonitorCode, (MCEnum) mcolInputs[4].MonitorCode));
				} else {
					
					// Example: flows 10 and 20, 5 grains, mass 100, 50 percent gives 30 * 5 / 7000
					// * 2 ≈ 0.0429, plus 100 * 2 * 0.5 = 100, for a total of about 100.0429.
					Result.Value = (((decFlowSum * VB6Helpers.CDec(mcolInputs[3].Value)) * 1 / 7000) * 2) + (decMassRate * 2 * ((VB6Helpers.CDec(mcolInputs[5].Value))/ 100));
					// The code starts from input 1 when it was used and is then combined with each
					// other used input, so down inputs do not affect it.
					if (blnUsedB) {
						Result.MonitorCode = mcolInputs[1].MonitorCode;
					}
					if (blnUsedA) {
						Result.MonitorCode = ((MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) Result.MonitorCode, (MCEnum) mcolInputs[2].MonitorCode));
					}
					if (blnUsedX) {
						Result.MonitorCode = ((MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) Result.MonitorCode, (MCEnum) mcolInputs[4].MonitorCode));
					}
				}
			} else {
				Result.Value = VB6Helpers.Null;
				// A failed range check that still left a good code would otherwise look valid, so
				// it is forced to mcError.
				if (!MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum) intMC)) {
					Result.MonitorCode = intMC;
				} else {
					Result.MonitorCode = MonitorCodeEnum.mcError;
				}
			}
			
			return Result;
		} catch (Exception ex) {
    // Errors become a null value with mcError instead of propagating, so callers always get a
    // Result.
    VB6Helpers.SetError(ex);

			// With a null irm the failure shows only in the returned null value and mcError code.
			if (!(irm == null)) {
				irm.RaiseMsg(MsgTypeEnum.mteError, "FS-145: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
			}
			
			Result.Value = VB6Helpers.Null;
			Result.MonitorCode = MonitorCodeEnum.mcError;
			return Result;
		}
}

public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
{
		// The count is never applied, so the collection keeps its five inputs.
		if (!(irm == null)) {
			irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
}
}
