/*
 * Computes a stack flow from two inputs: input 1 times input 2, divided by the fixed molecular
 * weight 29. The constructor sizes the input collection to two before any caller reads Inputs.
 * Result reads those inputs by index 1 and 2, and GetMUCheckers describes the units expected for
 * the result and input 1.
 */
using CodeArchitects.VB6Library;
using C7mDP;
using System;

namespace LanroRex
{
  [VB6ObjectAttribute("LanroRex.FS1Formula0080a")]
  public class FS1Formula0080a : FS1IFormula
  {

    /// <summary>
    /// Shared by Inputs, Result and GetMUCheckers; its Count sizes the unit checker in
    /// GetMUCheckers.
    /// </summary>
    FS1Inputs mcolInputs = new FS1Inputs();

    protected internal FS1Formula0080a()
    {
      Class_Initialize_VB6();
    }

    private void Class_Initialize_VB6()
    {
      mcolInputs.Setup(2);
    }

    /// <summary>
    /// StackFlow = DCSInput * (ConversionFactor / MWOfAir)
    /// Units of StackFlow: kscfh
    /// Units of DCSInput: klbs/hr
    /// Units of ConversionFactor: scf/lb
    /// Units of MWOfAir: lb/lbmol
    /// </summary>
    public string FormulaText => "StackFlow = DCSInput * (ConversionFactor / MWOfAir_29.0";

    /// <summary>
    /// Placeholder form of the formula with the 29 divisor written inline, matching the constant
    /// used in Result.
    /// </summary>
    public string FormulaTextWithPlaceholders => "[RESULT] = [ARG1] * ([ARG2] / 29)";

    public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
    {
      var mucTemp = new FS1MUCheckerStandard();
      mucTemp.Setup(Name, this.mcolInputs.Count);
      FS1IMUChecker muc = mucTemp;
      // Pipe-separated alternatives for the result units; input 2 is given no expected units here.
      muc.MUResult.ExpectedMeasUnits = "kscf/hr|kscfh";
      muc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
      muc.MUInputs[1].ExpectedMeasUnits = "klb/hr|klbs/hr";
      Collection6 colMUC = new Collection6();
      colMUC.Add(muc);
      return colMUC;
    }

    public FS1Inputs Inputs => mcolInputs;

    public string Name => "Formula 0080a";

      public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
      MonitorCodeEnum MonCdFinal = default;

      FS1Value Rslt = null;
      
      try
      {
        Rslt = new FS1Value();

        // Single & instead of && makes both range checks run, so each can fold its status into
        // MonCdFinal even when the first one fails.
        if (this.mcolInputs[1].CheckNumericRange(ref MonCdFinal, 0M) & 
          this.mcolInputs[2].CheckNumericRange(ref MonCdFinal, 0M))
        {
            // Example: input 1 = 58 and input 2 = 385.3 give 58 * (385.3 / 29) = 58 * 13.2862... =
            // 770.6.
            Rslt.Value = VB6Helpers.CDec(this.mcolInputs[1].Value) * (VB6Helpers.CDec(this.mcolInputs[2].Value) / 29M);
        }

        // The range-check status is combined with input 1's monitor code, so a monitor code is set
        // whether or not the value was computed.
        Rslt.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MonCdFinal, (ZaltaDex.MCEnum)this.mcolInputs[1].MonitorCode);

        return Rslt;

      }
      catch (Exception ex)
      {
          VB6Helpers.SetError(ex);

          // Error code FS-625 identifies this formula's failure; the message is skipped when no
          // sink is given, but the error result is still returned.
          if (irm != null)
            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-625: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));

          Rslt.Value = VB6Helpers.Null;
          Rslt.MonitorCode = MonitorCodeEnum.mcError;
          return Rslt;
        }
    }

    public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
    {
      if(irm != null)
        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

      // The input count stays fixed at two whatever lngCount is.
      return false;
    }

    public bool SupportsVariableInputQuantity => false;
  }
}
