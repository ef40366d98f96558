/*
 * Computes an NH3 concentration in ppm from six numeric inputs, corrected by an oxygen diluent
 * value, as an FS1IFormula implementation. The constructor sizes the shared input collection to
 * six slots. Callers fill Inputs, may obtain unit checkers from GetMUCheckers, and then call
 * Result. Result range-checks the inputs, computes the value in decimal arithmetic and merges
 * monitor codes into the result. Any exception in it yields a Null value with mcError.
 */
namespace LanroRex
{
  [CodeArchitects.VB6Library.VB6ObjectAttribute("LanroRex.FS1FormulaBrisatiaNH3ppm")]
  public class FS1FormulaBrisatiaNH3ppm : FS1IFormula
  {

    FS1Inputs mcolInputs = new FS1Inputs();
    private void Class_Initialize_VB6() {
      // Creates the six slots, indexed 1 to 6, that Result and GetMUCheckers address directly.
      mcolInputs.Setup(6);
    }
    protected internal FS1FormulaBrisatiaNH3ppm() {
      Class_Initialize_VB6();
    }

    #region "==================== FS1IFormula ===================="

    public string FormulaText
    {
      get
      {
        return "NH3 ppm = [ [NH3 rate(lb/hr) * NH3 concentration(%) * 379] / [17 * Stack Flow rate] ] * 10^6 * [20.95 - Correction Value (%)] / [20.95 - O2 (%)]";
      }
    }

    public string FormulaTextWithPlaceholders
    {
      get
      {
        // Mirrors the arithmetic in Result: the numerator is ARG1 times ARG2 times the constant
        // times the diluent term, and the denominator is ARG3 times ARG4 times ARG5.
        return "[RESULT] = (([ARG1] * [ARG2] * 10641580000) * (20.95 - [ARG6])) / ([ARG3] * [ARG4] * [ARG5])";
      }
    }

    public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
    {
      FS1MUCheckerStandard objMUCheckerStd = new FS1MUCheckerStandard();
      objMUCheckerStd.Setup(Name, mcolInputs.Count);
      FS1IMUChecker objMUChecker = objMUCheckerStd;
      objMUChecker.MUResult.ExpectedMeasUnits = "ppm";
      // Each list holds the accepted units, separated by pipes.
      objMUChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
      objMUChecker.MUInputs[2].ExpectedMeasUnits = "%";
      objMUChecker.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
      objMUChecker.MUInputs[4].ExpectedMeasUnits = "scf/hr|scfh|hscf/hr|100scf/hr|hscfh|100scfh|lb/hr|lbs/hr|gal/hr|gals/hr|gph|klb/hr|klbs/hr";
      // Ties input 4's unit to input 5's unit, as in the pairs scf/hr with btu/scf or lb/hr with
      // btu/lb that the two lists allow.
      objMUChecker.MUInputs[4].IndexOfOtherDenominatorToMatchWithThisNumerator = 5;
      objMUChecker.MUInputs[5].ExpectedMeasUnits = "btu/scf|btu/hscf|btu/100scf|btu/lb|btu/gal|btu/klb";
      objMUChecker.MUInputs[6].ExpectedMeasUnits = "%|%O2";
      var colMUChecker = new CodeArchitects.VB6Library.Collection6();
      colMUChecker.Add(objMUChecker, null, null, null);
      return colMUChecker;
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
        return "Dalredor NH3 ppm";
      }
    }

    public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
      decimal ngrNumer = default(decimal);
      decimal ngrDilCorr = default(decimal);
      decimal ngrDenom = default(decimal);
      FS1Value objResult = null;
      C7mDP.MonitorCodeEnum lngMC = default(C7mDP.MonitorCodeEnum);
      try
      {
        objResult = new FS1Value();
        // Uses the non-short-circuit & so every check runs and can update lngMC even after an
        // earlier one fails. If any check fails, the value is not computed, but the monitor codes
        // are still merged below.
        if (mcolInputs[1].CheckNumericRange(ref lngMC, decimal.Zero) & mcolInputs[2].CheckNumericRange(ref lngMC, decimal.Zero) & mcolInputs[3].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[4].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[5].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero) & mcolInputs[6].CheckNumericDiluentRange(lngDilOp, ref lngMC))
        {
          // With ARG1=2, ARG2=50, ARG6=3 and ARG3=ARG4=ARG5=1000, the numerator is
          // 1,064,158,000,000, the diluent term is 17.95 and the denominator is 1e9, so the result
          // is about 19101.64. A decimal overflow here also lands in the catch.
          ngrNumer = CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[1].Value) * CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[2].Value) * 10641580000M;
          ngrDilCorr = 20.95M - CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[6].Value);
          ngrDenom = CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[3].Value) * CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[4].Value) * CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[5].Value);
          // A zero denominator makes decimal division throw. The catch below then returns Null
          // with mcError.
          objResult.Value = ngrNumer * ngrDilCorr / ngrDenom;
        }
        // Starts from the range-check code and folds in the codes of inputs 1, 2 and 4 in turn;
        // the codes of inputs 3, 5 and 6 are not merged here.
        objResult.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
        objResult.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objResult.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
        objResult.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objResult.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
        return objResult;
      }
      catch (System.Exception excep)
      {
        // Loads Err so that the message can report its number and description.
        CodeArchitects.VB6Library.VB6Helpers.SetError(excep);
        if (!(irm == null))
        {
          irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-166: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
        }
        objResult.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
        objResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
        return objResult;
      }
    }

    /// <summary>
    /// Ignores lngCount and always returns false. It only posts a status message when irm is given.
    /// </summary>
    public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
    {
      if (!(irm == null))
      {
        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
    #endregion
  }
}
