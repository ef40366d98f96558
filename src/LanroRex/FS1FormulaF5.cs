/*
 * Computes a three-input formula: a fixed constant times input 1 times input 2, corrected by 20.9
 * / (20.9 - input 3). The constructor sizes the shared inputs collection to three, and callers
 * fill Inputs before calling Result. Result range-checks every input, computes the value only if
 * all checks pass, and then folds the monitor codes together. GetMUCheckers declares the expected
 * units for the result and each input. The input count is fixed, and requests to change it are
 * refused.
 */
using System;
using C7mDP;
using LanroRex;
using C7mMsgs;
using ZaltaDex;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic.CompilerServices;

namespace LanroRex
{
[VB6ObjectAttribute("LanroRex.FS1FormulaF5")]
public class FS1FormulaF5 : FS1IFormula
{
/// <summary>
/// Shared by Inputs, GetMUCheckers and Result; Result reads it by the 1-based indices 1 to 3.
/// </summary>
private FS1Inputs mcolInputs = new FS1Inputs();

protected internal FS1FormulaF5()
{
Class_Initialize_VB6();
}

private void Class_Initialize_VB6()
{
mcolInputs.Setup(3);
}

public string FormulaText
{

get
{
return "PollutantEmissions = K * AvgPollutantConcntrtion * FFactor * (20.9 / (20.9 - OxygenVol))";
}
}


public string FormulaTextWithPlaceholders
{

get
{
return "[RESULT] = 0.0000001194 * [ARG1] * [ARG2] * (20.9 / (20.9 - [ARG3]))";
}
}


public Collection6 GetMUCheckers(IRaiseMsg irm)
{

FS1MUCheckerStandard oStdChecker = new FS1MUCheckerStandard();
FS1IMUChecker oChecker = oStdChecker;
// Sized from mcolInputs.Count, so the MUInputs indices 1 to 3 match the formula's inputs.
oStdChecker.Setup(Name, mcolInputs.Count);

// Configure the checker
oChecker.MUResult.ExpectedMeasUnits = "lb/mmbtu";

// IMPORTANT - The array is 1-based
oChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
oChecker.MUInputs[2].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
oChecker.MUInputs[3].ExpectedMeasUnits = "%|%O2";

// Put the MU checker(s) in a collection. The array is 1-based.
Collection6 colMUCheckers;
colMUCheckers = new Collection6();
colMUCheckers.Add(oChecker);
return colMUCheckers;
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
return "Formula F-5";
}
}


public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
{
FS1Value oResult = null;
MonitorCodeEnum rc = 0;
oResult = new FS1Value();
try
{
//*** This method expects its arguments to be in English Units ***
// The non-short-circuit & runs every range check even after one fails, so each can record its
// status in rc. If any check fails, Value stays unset while the monitor codes are still combined
// below.
if (mcolInputs[1].CheckNumericRange(ref rc, decimal.Zero) & mcolInputs[2].CheckNumericRange(ref rc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[3].CheckNumericDiluentRange(lngDilOp, ref rc))
{
// Example: inputs 100, 9780 and 3 give 0.0000001194 * 978000 = 0.11677, times 20.9 / 17.9 =
// 1.1676, which is about 0.1363.
oResult.Value = 0.0000001194m * VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * (20.9m / (20.9m - VB6Helpers.CDec(mcolInputs[3].Value)));
}
// Starts from rc, so a failed range check is reported even though no value was set.
oResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)rc, (MCEnum)mcolInputs[1].MonitorCode);
oResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oResult.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
oResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oResult.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
return oResult;
}
catch (Exception ex)
{
VB6Helpers.SetError(ex);
if (irm is object)
{
irm.RaiseMsg(MsgTypeEnum.mteError, "FS-067: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
}
// Any exception replaces the value with Null and the code with mcError, discarding whatever was
// set before the failure.
oResult.Value = VB6Helpers.Null;
oResult.MonitorCode = MonitorCodeEnum.mcError;
return oResult;
}
}


public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
{

if (irm is object)
{
irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
}
// False tells the caller the count stays at three.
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
