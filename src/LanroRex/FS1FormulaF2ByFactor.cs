/*
 * Computes an emissions value as the product of three inputs, scaled by the dry fraction left
 * after a moisture percentage, as an FS1IFormula with exactly four inputs. The constructor sizes
 * the input set to four. Callers fill those inputs through Inputs and then call Result, which
 * range-checks them, multiplies them in decimal and merges monitor codes into the returned value.
 * GetMUCheckers supplies the measurement-unit rules for the same inputs. Failures are reported
 * through the optional message sink and give a null value with an error code.
 */
namespace LanroRex {
    using Microsoft.VisualBasic;
    using System;
    using System.Runtime.CompilerServices;
    using C7mDP;
    using C7mMsgs;
    using CodeArchitects.VB6Library;


    [VB6ObjectAttribute("LanroRex.FS1FormulaF2ByFactor")]
    public class FS1FormulaF2ByFactor 
      : FS1IFormula {

        #region  Constructor

    public FS1FormulaF2ByFactor(){
      Class_Initialize_VB6();
    }
    private void Class_Initialize_VB6(){
      // Result and GetMUCheckers index inputs 1 to 4, so this count must match those indexes.
      mcolInputs.Setup(4);
    }

        #endregion

        #region  Implementation of FS1IFormula

    public string FormulaText {
      get {
        return "Emissions = K * HourlyAvgEmissions * HourlyAvgVolFlowRate * (100 - MoistureContent)/100";
      }
    }

    public string FormulaTextWithPlaceholders {
      get {
        return "[RESULT] = [ARG1] * [ARG2] * [ARG3] * (100 - [ARG4]) / 100";
      }
    }

    public Collection6 GetMUCheckers(IRaiseMsg irm){
      FS1MUCheckerStandard objMUChecker = new FS1MUCheckerStandard();
      objMUChecker.Setup(Name, mcolInputs.Count);
      FS1IMUChecker checker = objMUChecker;
      checker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr|ton/hr|tons/hr";
      // Links the result's denominator to input 3, whose expected units, like the result's, are
      // all per hour.
      checker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 3;
      checker.MUInputs[2].ExpectedMeasUnits = "ppm|%";
      checker.MUInputs[3].ExpectedMeasUnits = "scf/hr|scfh";
      checker.MUInputs[4].ExpectedMeasUnits = "%|%H2O";
      Collection6 MUCheckers = new Collection6();
      MUCheckers.Add(checker);
      return MUCheckers;
    }

    public FS1Inputs Inputs {
      get {
        return mcolInputs;
      }
    }

    public string Name {
      get {
        return "Formula F-2 By Factor";
      }
    }

    public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp){
      FS1Value functionReturnValue = default(FS1Value);
      MonitorCodeEnum lngMonitorCode = default(MonitorCodeEnum);
      FS1Value objResult = null;
      try {
        objResult = new FS1Value();
        // The non-short-circuit & runs every check, so each can add to lngMonitorCode. Input 4
        // must lie from 0 to 100 because it is a percentage. If any check fails, Value is left
        // unassigned, but the monitor codes are still merged.
        if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0) 
            & mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0)
            & mcolInputs[3].CheckNumericRange(ref lngMonitorCode, 0) 
            & mcolInputs[4].CheckNumericRange(ref lngMonitorCode, 0, 100)) {

          // For example, inputs 2, 10, 1000 and 20 give 2 * 10 * 1000 * 80 / 100 = 16000.
          objResult.Value = VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value) * (100 - VB6Helpers.CDec(mcolInputs[4].Value)) / 100;

        }
        // Starts from the code built by the range checks, then folds in the monitor codes of
        // inputs 2, 3 and 4 in turn.
        objResult.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode));
        objResult.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objResult.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode));
        objResult.MonitorCode = (MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objResult.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode));

        functionReturnValue = objResult;

        return functionReturnValue;

      }
      catch (Exception ex) {
        VB6Helpers.SetError(ex);
        if (irm != null) {
          irm.RaiseMsg(MsgTypeEnum.mteError, "FS-612: " + Convert.ToString(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
        }
        objResult.Value = VB6Helpers.Null;
        objResult.MonitorCode = MonitorCodeEnum.mcError;
        functionReturnValue = objResult;
      }

      return functionReturnValue;

    }

    /// <summary>
    /// The input count is fixed at four, so requests are only reported and always return false.
    /// </summary>
    public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount){
      bool functionReturnValue = false;
      if (irm != null) {
        irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
      }
      functionReturnValue = false;
      return functionReturnValue;
    }

    public bool SupportsVariableInputQuantity {
      get {
        return false;
      }
    }

        #endregion

        #region  Private

    /// <summary>
    /// Created when the field initialises, before the constructor's Setup call runs. Shared by
    /// Inputs and Result, so values set by callers are the ones computed on.
    /// </summary>
    FS1Inputs mcolInputs = new FS1Inputs();

        #endregion
  }
}
