/*
 * Computes hourly heat input from four inputs: volumetric flow rate, stack gas moisture percent,
 * dry-basis F-factor and dry O2 concentration. Result range-checks all four inputs and computes
 * the decimal value only when every check passes. It then folds the range status and each input's
 * monitor code into the returned value, and any exception yields a Null value with an error code.
 * GetMUCheckers supplies one English-unit checker and one metric-unit checker, both sized to the
 * four inputs that the constructor fixes in mcolInputs.
 */
namespace LanroRex;

[CodeArchitects.VB6Library.VB6Object("LanroRex.FS1FormulaF18")]
public class FS1FormulaF18 : FS1IFormula
{
    public System.String FormulaText
    {
        get
        {
            return "HourlyHeatInput = AverageVolumetricRate * ((100 - MoistureContentStackGas) / (100 * DryBasisFfactor))* ((20.9 - O2DryConcentration) / 20.9)";
        }
    }

    public System.String FormulaTextWithPlaceholders
    {
        get
        {
            // ARG1 to ARG4 stand for inputs 1 to 4, in the same order that Result reads them.
            return "[RESULT] = [ARG1] * ((100 - [ARG2]) / (100 * [ARG3])) * ((20.9 - [ARG4]) / 20.9)";
        }
    }

    /// <summary>
    /// Each checker lists its accepted unit spellings per input, with "|" separating alternatives,
    /// and is sized by the current input count.
    /// </summary>
    public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
    {
        CodeArchitects.VB6Library.Collection6 GetMUCheckers_ = new();
        LanroRex.FS1MUCheckerStandard checker = new LanroRex.FS1MUCheckerStandard();
        checker.Setup(Name, mcolInputs.Count);
        LanroRex.FS1IMUChecker obj = checker;
        obj.MUResult.ExpectedMeasUnits = "mmbtu/hr";
        // In the English form, the result's denominator (hr) is matched against the denominator of
        // input 1 (scf/hr or scfh).
        obj.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
        obj.MUInputs[1].ExpectedMeasUnits = "scf/hr|scfh";
        obj.MUInputs[2].ExpectedMeasUnits = "%|%H2O";
        obj.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
        obj.MUInputs[4].ExpectedMeasUnits = "%|%O2";
        GetMUCheckers_.Add(obj);
        // A second, separate checker is built for the metric units so the English settings above
        // stay as they were added.
        checker = new LanroRex.FS1MUCheckerStandard();
        checker.Setup(Name, mcolInputs.Count);
        obj = checker;
        obj.MUResult.ExpectedMeasUnits = "MJ/hr|GJ/hr";
        // In the metric form, the result's numerator (MJ or GJ) is matched against the denominator
        // of input 3, the F-factor (dscf/MJ or dsm3/GJ).
        obj.MUResult.IndexOfOtherDenominatorToMatchWithThisNumerator = 3;
        obj.MUInputs[1].ExpectedMeasUnits = "m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr";
        obj.MUInputs[2].ExpectedMeasUnits = "%|%H2O";
        obj.MUInputs[3].ExpectedMeasUnits = "dscf/MJ|scf/MJ|m3/MJ|m^3/MJ|dsm3/GJ|dsm^3/GJ";
        obj.MUInputs[4].ExpectedMeasUnits = "%|%O2";
        GetMUCheckers_.Add(obj);
        return GetMUCheckers_;
    }

    public LanroRex.FS1Inputs Inputs
    {
        get
        {
            return mcolInputs;
        }
    }

    public System.String Name
    {
        get
        {
            return "Formula F-18";
        }
    }

    /// <summary>
    /// Worked example: inputs 1,000,000, 10, 10,000 and 3 give 1,000,000 * (90 / 1,000,000) * (17.9
    /// / 20.9) = 90 * 0.85646, or about 77.08.
    /// </summary>
    public FS1Value Result(C7mMsgs.IRaiseMsg irm, System.Int32 lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
    {
        FS1Value returnValue = null;
        C7mDP.MonitorCodeEnum inputsMC = 0;

        try
        {
            // Input 1 is checked against a lower bound of zero, input 2 against 0 and 100, and
            // input 4 against the limits chosen by the diluent option lngDilOp.
            bool inputsValid = true;
            returnValue = new();

            // Non-short-circuit & so every input's range check runs and folds its status into inputsMC,
            // even after an earlier check has failed.
            inputsValid = inputsValid
                & mcolInputs[1].CheckNumericRange(ref inputsMC, decimal.Zero)
                & mcolInputs[2].CheckNumericRange(ref inputsMC, decimal.Zero, 100m)
                & mcolInputs[3].CheckNumericRange(ref inputsMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m)
                & mcolInputs[4].CheckNumericDiluentRange(lngDilOp, ref inputsMC);

            // When a check fails, Value keeps whatever a new FS1Value holds, but the monitor codes
            // below are still combined.
            if (inputsValid)
            {
                FS1Value lcSandbox;
                lcSandbox = returnValue;
                {
                    // All arithmetic is decimal, so an F-factor of zero reaching this line throws
                    // a divide-by-zero exception, which the catch turns into Null with mcError.
                    lcSandbox.Value = CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[1].Value) * ((100 - CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[2].Value)) / (100 * CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[3].Value))) * ((20.9m - CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[4].Value)) / 20.9m);
                }
            }

            // The range-check code inputsMC is combined first, then each input's own monitor code in
            // input order, so the result carries the status of every input.
            returnValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)inputsMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
            returnValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)returnValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
            returnValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)returnValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
            returnValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)returnValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
            return returnValue;
        }
        catch (System.Exception e)
        {
            // SetError records the exception so that Err.Number and Err.Description can build the
            // message below.
            CodeArchitects.VB6Library.VB6Helpers.SetError(e);
            if (irm is not null)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-070: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
            }

            // On any exception the value becomes Null with a failure code.
            returnValue.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
            returnValue.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
            return returnValue;

        }
    }

    /// <summary>
    /// This always returns false and leaves the input count at four. The status message is raised
    /// only when irm is given.
    /// </summary>
    public System.Boolean SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, System.Int32 lngCount)
    {
        if (irm is not null)
        {
            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
        }

        return false;
    }

    public System.Boolean SupportsVariableInputQuantity
    {
        get
        {
            return false;
        }
    }

    private FS1Inputs mcolInputs = new FS1Inputs();

    protected internal FS1FormulaF18()
    {
        Class_Initialize_VB6();
    }

    private void Class_Initialize_VB6()
    {
        // Setup(4) sizes the collection for four inputs, addressed as indices 1 to 4 everywhere
        // above.
        mcolInputs.Setup(4);
    }
}
