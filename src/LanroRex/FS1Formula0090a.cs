/*
 * Computes a mass value from four numeric inputs (input 1 times input 2 times 1000 times input 3,
 * scaled by 0.000001 and divided by input 4), exposed through FS1IFormula. The constructor fixes
 * the input set at four, which callers fill before calling Result. GetMUCheckers supplies expected
 * units for the result and inputs, and Result range-checks every input before computing, then
 * merges monitor codes.
 */
namespace LanroRex;

using System;
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using ZaltaDex;

[VB6ObjectAttribute("LanroRex.FS1Formula0090a")]
public class FS1Formula0090a : FS1IFormula
{
    #region Class_Events

    private void Class_Initialize_VB6()
    {
        // Fixes the input count at four; Result reads indices 1 through 4, and
        // SetVariableInputQuantity refuses any change.
        mcolInputs.Setup(4);
    }

    #endregion

    private FS1Inputs mcolInputs = new();

    protected internal FS1Formula0090a()
    {
        Class_Initialize_VB6();
    }

    public string FormulaText
    {
        get
        {
            return "MassFromEmissions = 1.0E^-6 * MeasuredConcentrationofEmissions * (StackFlowRate * 1000 * MolecularWeight) / ConversionFactor";
        }
    }

    public string FormulaTextWithPlaceholders
    {
        get
        {
            return "[RESULT] = 0.000001 * [ARG1] * ([ARG2] * 1000 * [ARG3]) / [ARG4]";
        }
    }

    public Collection6 GetMUCheckers(IRaiseMsg irm)
    {
        var argGetMUCheckers = new Collection6();
        var objMUChecker = (FS1IMUChecker)new FS1MUCheckerStandard();
        ((FS1MUCheckerStandard)objMUChecker).Setup(Name, mcolInputs.Count);
        objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
        // Ties the result's denominator to input 2's, so the per-hour part of the result unit is
        // matched against the per-hour flow unit.
        objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
        objMUChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
        objMUChecker.MUInputs[2].ExpectedMeasUnits = "kscf/hr|kscfh|dkscf/hr|dkscfh";
        objMUChecker.MUInputs[3].ExpectedMeasUnits = "";
        argGetMUCheckers.Add(objMUChecker);
        return argGetMUCheckers;
    }

    public FS1Inputs Inputs => mcolInputs;

    public string Name => "Formula 0090a";

    public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
        var argResult = default(FS1Value);
        var lngMonitorCode = default(MonitorCodeEnum);
        try
        {
            argResult = new FS1Value();
            // Non-short-circuit & runs all four checks, so each can update lngMonitorCode even
            // after one fails; Value stays unset unless all pass. Example: inputs 10, 2, 64, 385.3
            // give 0.000001 * 10 * (2 * 1000 * 64) / 385.3 = 1.28 / 385.3 ≈ 0.00332.
            if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0m) & mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0m) & mcolInputs[3].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m) & mcolInputs[4].CheckNumericRange(ref lngMonitorCode, 0m))
                argResult.Value = 0.000001m * VB6Helpers.CDec(mcolInputs[1].Value) * (VB6Helpers.CDec(mcolInputs[2].Value) * 1000m * VB6Helpers.CDec(mcolInputs[3].Value)) / VB6Helpers.CDec(mcolInputs[4].Value);
            // The code from the range checks is merged with input 1's and then input 2's codes;
            // the codes of inputs 3 and 4 are not merged in.
            argResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
            argResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)argResult.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
            return argResult;
        }
        catch (Exception exc)
        {
            VB6Helpers.SetError(exc);
            // The message is sent only when irm is given; it carries the error number, description
            // and formatted source PID.
            if (irm != null)
                irm.RaiseMsg(MsgTypeEnum.mteError, "FS-626: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   " + "PID=" + PIDFunctions.PIDToStr(lngSourcePID));
            // On any error the value becomes Null and the code mcError, so callers always get an
            // FS1Value back and never an exception.
            argResult.Value = VB6Helpers.Null;
            argResult.MonitorCode = MonitorCodeEnum.mcError;
            return argResult;
        }
    }

    public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
    {
        if (irm != null)
        {
            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. " + "Attempt to set input quantity will be ignored");
        }
        // Always false, so the input count stays at four whatever lngCount is.
        return false;
    }

    public bool SupportsVariableInputQuantity => false;
}
