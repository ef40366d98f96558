/*
 * Computes heat input per hour from a mass flow and a per-mass heating value: Result multiplies
 * Inputs[1] by Inputs[2] and divides by one million, and it folds the range checks and both
 * inputs' monitor codes into the returned value. GetMUCheckers builds a single unit checker that
 * expects lb/hr times btu/lb giving mmbtu/hr. It registers this object as that checker's callback,
 * so Callback can flag inputs whose units are volumetric. The two input slots are created in the
 * constructor and never change in number.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using C7mMsgs;
using CodeArchitects.VB6Library;
using static CodeArchitects.VB6Library.VB6Helpers;
using C7mDP;

namespace LanroRex;

[VB6ObjectAttribute("LanroRex.FS1FormulaF19")]
public class FS1FormulaF19 : FS1IFormula, FS1IMUCheckerCallback
{
    private void Class_Initialize_VB6()
    {
        mcolInputs.Setup(2);
    }

  // 'Input Parameters object
  private FS1Inputs mcolInputs = new FS1Inputs();

    /// <summary>
    /// Setup(2) must run before any call, because Result, GetMUCheckers and Callback all index
    /// Inputs[1] and Inputs[2].
    /// </summary>
    protected internal FS1FormulaF19()
    {
        Class_Initialize_VB6();
    }

    public string FormulaText 
    {
        get
        {
        return "HIOilFlow = MassOfOilPerHour * GrossCaloricValueofOil / 10^6";
        }
    }

    /// <summary>
    /// ARG1 and ARG2 stand for Inputs[1] and Inputs[2], which Result reads in that order.
    /// </summary>
    public string FormulaTextWithPlaceholders 
    {
        get
        {
          return
            "[RESULT] = [ARG1] * [ARG2] / (10 ^ 6)";
        }
    }

    public CodeArchitects.VB6Library.Collection6 GetMUCheckers(IRaiseMsg irm)
    {
    CodeArchitects.VB6Library.Collection6 ColMUCheckers = default;
    FS1MUCheckerStandard objMUChecker = default;
    ColMUCheckers = new CodeArchitects.VB6Library.Collection6();

    objMUChecker = new FS1MUCheckerStandard();
    // Passing this as the last argument is what routes the checker's callback to Callback below.
    objMUChecker.Setup(Name, Inputs.Count, null, this);

        FS1IMUChecker muc = objMUChecker;
        muc.MUResult.ExpectedMeasUnits = "mmbtu/hr";


        // The result's per-hour denominator is tied by index to input 1's denominator, and input
        // 1's numerator is tied to input 2's denominator, so lb cancels against btu/lb.
        muc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

        // Either spelling in the pipe-separated list is accepted.
        muc.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
        muc.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisNumerator = 2;
        muc.MUInputs[2].ExpectedMeasUnits = "btu/lb";

    ColMUCheckers.Add(muc);
    return ColMUCheckers;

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
            return "Formula F-19";
        }
    }



    public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
        FS1Value FSRes = default;
        MonitorCodeEnum FSInputsMonitorCode = default;

        try
        {
            FSRes = new FS1Value();

            // The non-short-circuit & runs both range checks even when the first fails, so both
            // can update FSInputsMonitorCode. If either check fails, Value stays as the new
            // FS1Value left it.
            if (mcolInputs[1].CheckNumericRange(ref FSInputsMonitorCode, 0M)
                & mcolInputs[2].CheckNumericRange(ref FSInputsMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
            {
                // For example, 1000 lb/hr * 18000 btu/lb / 10^6 = 18 mmbtu/hr.
                FSRes.Value =
                CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value) / CDec(Math.Pow(10, 6));

            }

            // The range-check code is combined with input 1's code here, and that combined code is
            // then merged with input 2's code on the next line.
            FSRes.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)FSInputsMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
            FSRes.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)FSRes.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);

            return FSRes;
        }
        catch (Exception exc)
        {
            SetError(exc);
            if (irm is not null)
                irm.RaiseMsg(MsgTypeEnum.mteError, "FS-0637: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
            // On any exception the result is a Null value marked mcError rather than a thrown
            // error.
            FSRes.Value = Null;
            FSRes.MonitorCode = MonitorCodeEnum.mcError;
            return FSRes;
        }
    }

    public void Callback(IRaiseMsg irm, FS1IMUChecker objMUChecker, int lngFormulaPID, ref bool Cancel)
    {
        string sMsg = "";
        // This fires only when both units are volumetric, matching the F-19V unit pair. Mass units
        // never reach this branch.
        if (objMUChecker.MUInputs[1].IsMUInExpectedList2(objMUChecker.MUInputs[1].MeasUnits, "gal/hr|gals/hr|gph|scf/hr|scfh")
            && objMUChecker.MUInputs[2].IsMUInExpectedList2(objMUChecker.MUInputs[2].MeasUnits, "btu/gal|btu/scf"))
        {

            sMsg =
            FormulaSvrConstants.cstrMUInconsistencyError_F19AndOilVol;


            // The {0} and {1} placeholders in the message template are filled with the actual
            // units of inputs 1 and 2.
            sMsg = Replace(sMsg, "{0}", objMUChecker.MUInputs[1].MeasUnits);
            sMsg = Replace(sMsg, "{1}", objMUChecker.MUInputs[2].MeasUnits);


            MUCheckerHelperFunctions.RaiseMUProblem(irm, lngFormulaPID, sMsg, true);
        }
    }

    /// <summary>
    /// The input count is fixed at two by Setup, so requests to change it are refused with a
    /// notice and false.
    /// </summary>
    public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
    {
        if (irm is not null)
            irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
