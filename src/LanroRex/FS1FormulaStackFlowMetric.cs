/*
 * Computes a stack flow figure from seven numbered inputs and reports how reliable that figure is.
 * The constructor sizes the shared input collection to seven before anything else uses it. Result
 * checks each input's number and range, evaluates the formula only if every check passes, and then
 * merges the monitor codes of the checks and of all inputs. GetMUCheckers supplies the accepted
 * measurement-unit spellings for the result and for each input. Variable input counts are refused.
 */
using C7mMsgs;
using ZaltaDex;
using C7mDP;
using System;
using System.Collections;
using CodeArchitects.VB6Library;
using System.Linq;
using static System.Math;
using static CodeArchitects.VB6Library.VB6Helpers;
using static ZaltaDex.MonitorProcessCodeFunctions;
using static ZaltaDex.PIDFunctions;

namespace LanroRex
{
  [VB6Object("LanroRex.FS1FormulaStackFlowMetric")]
  public class FS1FormulaStackFlowMetric : FS1IFormula
  {
    #region Variables Members and Support Functions

    /// <summary>
    /// Shared by Inputs, GetMUCheckers and Result, and indexed from 1 to match the ARG numbers in
    /// the placeholder text.
    /// </summary>
    private FS1Inputs mcolInputs = new FS1Inputs();
    #endregion

    #region Properties and Methods

    protected internal FS1FormulaStackFlowMetric()
    {
      Class_Initialize_VB6();
    }

    private void Class_Initialize_VB6()
    {
      // Must run before Result or GetMUCheckers, since both read inputs 1 to 7.
      mcolInputs.Setup(7);
    }

    public string FormulaText
    {
      get
      {
        return "StackFlow = SQRT(DeltaP)*(K*A*66.839M*SQRT(Pf))/(SQRT(Sp)*SQRT(Tf+273))";
      }
    }

    public string FormulaTextWithPlaceholders
    {
      get
      {
        // Each [ARGn] is input n, and the expression is the one Result evaluates.
        return "[RESULT] = 66.839M * [ARG6] * [ARG5] * Sqrt(([ARG2] * PS) / ([ARG7] * TSA))" + "\r\n" + "  TSA = [ARG1] + 273" + "\r\n" + "  PS = [ARG3] + [ARG4]";
      }
    }

    public Collection6 GetMUCheckers(IRaiseMsg irm)
    {
      Collection6 GetMUCheckers = default        ;
      FS1IMUChecker MUChecker;
      FS1MUCheckerStandard StandardChecker = new FS1MUCheckerStandard();

      StandardChecker.Setup(Name, mcolInputs.Count);
      MUChecker = StandardChecker;
      // Each accepted spelling is separated by a pipe character.
      MUChecker.MUResult.ExpectedMeasUnits = "m3h|" + "m^3h" + "|" + "m3hr" + "|" + "m^3hr" + "|" + "m3/h" + "|" + "m^3/h" + "|" + "m3/hr" + "|" + "m^3/hr" + "|" + "Nm3/h" + "|" + "Nm^3/h" + "|" + "Nm3/hr" + "|" + "Nm^3/hr";
      MUChecker.MUInputs[1].ExpectedMeasUnits = "°C" + "|" + "degrees C" + "|" + "deg C" + "|" + "C";
      MUChecker.MUInputs[2].ExpectedMeasUnits = "millibars" + "|" + "millibar" + "|" + "mBar";
      MUChecker.MUInputs[3].ExpectedMeasUnits = "Bars" + "|" + "Bar";
      MUChecker.MUInputs[4].ExpectedMeasUnits = "Bars" + "|" + "Bar";
      MUChecker.MUInputs[5].ExpectedMeasUnits = "sq cm" + "|" + "cm^2" + "|" + "cm2" + "|" + "square cm" + "|" + "sqr cm";
      // Inputs 6 and 7 have an empty unit string, unlike the other inputs.
      MUChecker.MUInputs[6].ExpectedMeasUnits = "";
      MUChecker.MUInputs[7].ExpectedMeasUnits = "";
      GetMUCheckers = new Collection6();
      GetMUCheckers.Add(MUChecker);
      return GetMUCheckers;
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
        return "Formula Stack Flow Metric";
      }
    }

    public FS1Value Result(
      IRaiseMsg irm,
      int lngSourcePID,
      FSDiluentOptions lngDilOp
    )
    {
      decimal decTSA = default        ;
      decimal decPS = default        ;
      FS1Value objValue = default        ;
      bool blnSuccess;
      MonitorCodeEnum objBMC = default;

      try
      {
        blnSuccess = true;

        // Create the objects

        objValue = new FS1Value();
        
        // Do the calculations

        // check the inputs:  number, range, sign
        blnSuccess = blnSuccess & mcolInputs[1].CheckNumericRange(ref objBMC, -273m);
        // The non-short-circuit & runs every check even after one fails, so each check can still
        // update objBMC.
        blnSuccess = blnSuccess & mcolInputs[2].CheckNumericRange(ref objBMC, decimal.Zero);
        blnSuccess = blnSuccess & mcolInputs[3].CheckNumericRange(ref objBMC, 0.65m, 1.2m);
        blnSuccess = blnSuccess & mcolInputs[5].CheckNumericRange(ref objBMC, decimal.Zero);
        blnSuccess = blnSuccess & mcolInputs[6].CheckNumericRange(ref objBMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero);
        blnSuccess = blnSuccess & mcolInputs[7].CheckNumericRange(ref objBMC, decimal.Zero);

        if (blnSuccess)
        {
          // This check runs only after the others pass, because it reads input 3's value as a
          // bound, placing its negative where input 6 passes zero.
          blnSuccess = blnSuccess & mcolInputs[4].CheckNumericRange(ref objBMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -CDec(mcolInputs[3].Value));
        }

        // if inputs are good, then compute the result
        if (blnSuccess)
        {
          // Input 1 is in degrees Celsius, so adding 273 gives an absolute temperature.
          decTSA = CDec(mcolInputs[1].Value) + 273m;
          decPS = CDec(mcolInputs[3].Value) + CDec(mcolInputs[4].Value);
          // For example, inputs 27, 3, 1, 0, 10, 2 and 1 give TSA 300 and PS 1, so
          // Sqrt(3*1/(1*300)) = 0.1 and the result is 66.839*2*10*0.1 = 133.678. The square root
          // is taken in double and converted back to decimal.
          objValue.Value = 66.839m * CDec(mcolInputs[6].Value) * CDec(mcolInputs[5].Value) * (decimal)Sqrt((double)(CDec(mcolInputs[2].Value) * decPS / (CDec(mcolInputs[7].Value) * decTSA)));
        }
        
        // Set To the weakest monitoring code
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objBMC, (MCEnum)mcolInputs[1].MonitorCode);
        // Codes are merged even when a check failed and no value was computed.
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[5].MonitorCode);
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[6].MonitorCode);
        objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)objValue.MonitorCode, (MCEnum)mcolInputs[7].MonitorCode);
        return objValue;
      }
      catch (Exception exc)
      {
        SetError(exc);
        // irm may be null, in which case no message is raised but the error value is still
        // returned.
        irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-616: "+CStr(Err.Number)+", "+Err.Description+"   PID=" + PIDToStr(lngSourcePID));
        // On any exception the value is cleared and marked with the failure code mcError, so callers
        // still get a value object rather than an exception.
        objValue.Value = Null;
        objValue.MonitorCode = MonitorCodeEnum.mcError;
        return objValue;
      }

    }

    public bool SetVariableInputQuantity(
      IRaiseMsg irm,
      int lngCount
    )
    {
      // The request is only reported as a status message, and the input count stays at seven.
      if (irm != null)
        irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
      return false;
    }

    public bool SupportsVariableInputQuantity
    {
      get
      {
        // Always false, matching SetVariableInputQuantity's refusal.
        return false;
      }
    }
    #endregion
  }
}
