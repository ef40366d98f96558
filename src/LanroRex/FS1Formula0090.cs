/*
 * Computes a mass emission rate from three inputs: a concentration, a stack flow and a molecular
 * weight. Their product is scaled by 0.000001 and 1000 and divided by 385.3. The constructor sizes
 * the input collection to three. Result range-checks all three inputs, computes the value, and
 * combines monitor codes from the checks and the first two inputs. GetMUCheckers returns one
 * checker listing the expected units, and requests for a variable input count are refused.
 */
using CodeArchitects.VB6Library;
using C7mDP;
using System;

namespace LanroRex
{
  [VB6ObjectAttribute("LanroRex.FS1Formula0090")]
  public class FS1Formula0090 : FS1IFormula
  {

    /// <summary>
    /// Holds the three inputs read by Result and counted when GetMUCheckers sets up its checker.
    /// </summary>
    FS1Inputs mcolInputs = new FS1Inputs();

    protected internal FS1Formula0090()
    {
      Class_Initialize_VB6();
    }

    private void Class_Initialize_VB6()
    {
      mcolInputs.Setup(3);
    }

    /// <summary>
    /// MassFromEmissions = 1.0E^-6 * MeasuredConcentrationofEmissions * (StackFlow * 1000 * MolecularWeight) / 385.3
    /// 1 PPM = 1/(10^6)
    /// Units of MassFromEmissions:   lb/hr
    /// Units of MeasuredConcentrationofEmissions: PPM
    /// Units of StackFlow:   kscfh
    /// Units of MolecularWeight:   lb/lbmol
    /// 385.3 SCF of IDEAL GAS at 1 ATM and 0C contains 1 pound-mole.  All PPM are EXACTLY as measured (there is no conversion at 0C and 1 ATM).
    /// </summary>
    public string FormulaText => "MassFromEmissions = " +
    "1.0E^-6 * MeasuredConcentrationofEmissions * (StackFlowRate * 1000 * MolecularWeight) / 385.3";
    
    /// <summary>
    /// Same calculation as Result, with the 1.0E-6 factor written out as 0.000001.
    /// </summary>
    public string FormulaTextWithPlaceholders => "[RESULT] = 0.000001 * [ARG1] * ([ARG2] * 1000 * [ARG3]) / 385.3";

    public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
    {
      var mucTemp = new FS1MUCheckerStandard();
      mucTemp.Setup(Name, this.mcolInputs.Count);
      FS1IMUChecker muc = mucTemp;
      muc.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
      muc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
      muc.MUInputs[1].ExpectedMeasUnits = "ppm";
      // Input 2 accepts both kscf and dkscf spellings, given as pipe-separated alternatives.
      muc.MUInputs[2].ExpectedMeasUnits = "kscf/hr|kscfh|dkscf/hr|dkscfh";
      muc.MUInputs[3].ExpectedMeasUnits = "";
      Collection6 colMUC = new Collection6();
      colMUC.Add(muc);
      return colMUC;
    }

    public FS1Inputs Inputs => mcolInputs;

    public string Name => "Formula 0090";

      public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
      MonitorCodeEnum MonCdFinal = default;

      FS1Value Rslt = null;
      
      try
      {
        Rslt = new FS1Value();

        // Non-short-circuit & runs all three checks so each records its status in MonCdFinal;
        // input 3 uses a different overload, passing cBogusValue in two positions and 0 in the
        // last.
        if (this.mcolInputs[1].CheckNumericRange(ref MonCdFinal, 0M) & 
          this.mcolInputs[2].CheckNumericRange(ref MonCdFinal, 0M) & 
          this.mcolInputs[3].CheckNumericRange(ref MonCdFinal, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
        {
          // Example: 100 ppm, 385.3 kscfh and 28 lb/lbmol give 0.000001 * 100 * (385.3 * 1000 *
          // 28) / 385.3 = 0.0001 * 28000 = 2.8 lb/hr.
          Rslt.Value = 0.000001M * VB6Helpers.CDec(this.mcolInputs[1].Value) * 
            (VB6Helpers.CDec(this.mcolInputs[2].Value) * 1000M * 
            VB6Helpers.CDec(this.mcolInputs[3].Value)) / 385.3M;
        }

        // Monitor codes are folded in two steps: first the range status with input 1, then that
        // combined code with input 2.
        Rslt.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MonCdFinal, (ZaltaDex.MCEnum)this.mcolInputs[1].MonitorCode);
        Rslt.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Rslt.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[2].MonitorCode);

        return Rslt;

      }
      catch (Exception ex)
      {
          VB6Helpers.SetError(ex);

          // FS-057 tags errors from this formula, with the source PID appended so the failing
          // point can be traced.
          if (irm != null)
            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-057: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));

          Rslt.Value = VB6Helpers.Null;
          Rslt.MonitorCode = MonitorCodeEnum.mcError;
          return Rslt;
        }
    }

    public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
    {
      if(irm != null)
        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

      // The input count stays at three whatever lngCount is.
      return false;
    }

    public bool SupportsVariableInputQuantity => false;
  }
}
