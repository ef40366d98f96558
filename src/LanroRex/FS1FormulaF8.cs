   /*
    * Computes a prorated value from three inputs as input 1 divided by input 2, times input 3, and
    * returns zero when either of the first two inputs is zero. Result range-checks the inputs,
    * merges their monitor codes into the result's code, and on any exception reports an error and
    * returns a null value with an error code. GetMUCheckers builds one standard measurement-unit
    * checker listing the allowed units for the result and each input. Callback rewrites the
    * allowed units for inputs 1 and 2 according to the time type held in a formula PID.
    */
   using System;
using CodeArchitects.VB6Library;
using C7mDP;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaF8")]
    public class FS1FormulaF8 : FS1IFormula, FS1IMUCheckerCallback
    {
        private FS1Inputs mcolInputs;
        private void Class_Initialize_VB6()
        {

            // Fixes the collection at three inputs, which Result and GetMUCheckers address by
            // index 1 to 3.
            mcolInputs.Setup( 3);

        }
        protected internal FS1FormulaF8() : base()
        {
            // The collection must exist before Class_Initialize_VB6 runs, because that method
            // calls Setup on it.
            mcolInputs = new FS1Inputs();

            Class_Initialize_VB6();
        }

        /// <summary>
        /// Pipe-separated list of accepted units for inputs 1 and 2; Callback restores it for time
        /// types other than 1 and 2.
        /// </summary>
        const string cExpectedMeasUnitsForInputs1And2_Default = "mmbtu|mmbtu/hr|MW|MWe|GJ|lb/MWh|lbs/MWh";
public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
{
    {
        var withBlock = new FS1MUCheckerStandard();
        withBlock.Setup(Name, mcolInputs.Count, this);
        FS1IMUChecker objMUChecker = withBlock;
        objMUChecker.MUResult.ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu|MW|MWe|MWh|MWhr|MWhours|MWhour|MW hours";
        // The result is tied to input 3, whose accepted list is identical.
        objMUChecker.MUResult.IndexOfOtherInputToMatch = 3;
        objMUChecker.MUInputs[1].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_Default;
        // Input 1 is tied to input 2, which is given the same default list.
        objMUChecker.MUInputs[1].IndexOfOtherInputToMatch = 2;
        objMUChecker.MUInputs[2].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_Default;
        objMUChecker.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu|MW|MWe|MWh|MWhr|MWhours|MWhour|MW hours";
        var checkers = new Collection6();
        checkers.Add(objMUChecker);
        return checkers;
    }
}
public FS1Inputs Inputs
{
    get
    {
        FS1Inputs Inputs = default;
        Inputs = mcolInputs;
        return Inputs;
    }
}
public string FormulaText
{
    get
    {
        string FormulaText = default;
        FormulaText = "ProratedFd = (HeatInputFromThisFuel/TotalHeatInput) * F-FactorForThisFuel";
        return FormulaText;
    }
}
public string FormulaTextWithPlaceholders
{
    get
    {
        string FormulaTextWithPlaceholders = default;
        FormulaTextWithPlaceholders = "[RESULT] = [ARG1] / [ARG2] * [ARG3]";
        return FormulaTextWithPlaceholders;
    }
}
public string Name
{
    get
    {
        string Name = default;
        Name = "Formula F-8";
        return Name;
    }
}
public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
{
    FS1Value _retval = default;

    bool blnInputsOK;
    MonitorCodeEnum lngMC = default;

    try
    {


        _retval = new FS1Value();

        blnInputsOK = true;
        // Inputs 2 and 3 are checked only if input 1 passes; both are then checked even if input 2
        // fails, because &= does not short-circuit.
        blnInputsOK &= mcolInputs[1].CheckNumericRange(ref lngMC);
        if (blnInputsOK)
        {
            blnInputsOK &= mcolInputs[2].CheckNumericRange(ref lngMC);
            blnInputsOK &= mcolInputs[3].CheckNumericRange(ref lngMC);
        }

        // On a failed check the result keeps the value of a new FS1Value, and only its monitor
        // code is set below.
        if (blnInputsOK)
        {
            // The zero guard keeps a zero input 2 from causing a division by zero; in decimal,
            // inputs 40, 200 and 9780 give 40 / 200 * 9780 = 1956.
            if ((VB6Helpers.CDec(mcolInputs[1].Value) == 0) || (VB6Helpers.CDec(mcolInputs[2].Value) == 0))
            {
                _retval.Value = 0;
            }
            else
            {
                _retval.Value = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value);
            }
        }

        // Starts from the code set by the range checks, then folds in the codes of inputs 1, 2 and
        // 3 in turn.
        _retval.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
        _retval.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)_retval.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
        _retval.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)_retval.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);

        return _retval;
    }
    catch (Exception exc)
    {
        // SetError fills Err from the exception, so the message below carries its number and
        // description together with the PID.
        CodeArchitects.VB6Library.VB6Helpers.SetError(exc);
        if (irm != null)
        {
            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-073: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
        }
        _retval.Value = VB6Helpers.Null;
        _retval.MonitorCode = MonitorCodeEnum.mcError;
        return _retval;
    }
}
        /// <summary>
        /// Replaces the default list for inputs 1 and 2 when the time-type part of the formula PID
        /// is 1 or 2.
        /// </summary>
        const string cExpectedMeasUnitsForInputs1And2_TimeTypes1And2 = "mmbtu/hr|MW|MWe|GJ/hr|lb/MW|lbs/MW";
public void Callback(C7mMsgs.IRaiseMsg irm, FS1IMUChecker objMUChecker, int lngFormulaPID, ref bool Cancel)
{

    {
        var withBlock = objMUChecker;
        // The time type is read from the formula PID, not from the checker.
        int lngTT = ZaltaDex.PIDFunctions.GetPIDPart(lngFormulaPID, ZaltaDex.PIDPartEnum.clngPIDPart_TimeType);
        if (lngTT == 1 || lngTT == 2)
        {
            withBlock.MUInputs[1].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_TimeTypes1And2;
            withBlock.MUInputs[2].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_TimeTypes1And2;
        }
        else
        {
            withBlock.MUInputs[1].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_Default;
            withBlock.MUInputs[2].ExpectedMeasUnits = cExpectedMeasUnitsForInputs1And2_Default;
        }
    }

}
/// <summary>
/// Always refuses, since the input count is fixed at three; a notice is raised when a message sink
/// is given.
/// </summary>
public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
{
    if (irm != null)
    {
        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
    }
    return false;
}
public bool SupportsVariableInputQuantity
{
    get
    {
        bool SupportsVariableInputQuantity = default;
        SupportsVariableInputQuantity = false;
        return SupportsVariableInputQuantity;
    }
}
    }
}
