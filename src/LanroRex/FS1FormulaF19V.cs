/*
 * Computes heat input per hour from a volumetric flow and a per-volume heating value: Result
 * multiplies Inputs[1] by Inputs[2] and divides by one million, and it merges the range checks and
 * input monitor codes into the returned value. GetMUCheckers builds one unit checker that expects
 * gal/hr or scf/hr times btu/gal or btu/scf, giving mmbtu/hr. That checker calls back into
 * Callback, which flags inputs given in mass units. The arithmetic matches the mass-based formula,
 * and only the units, name and error code differ.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using static CodeArchitects.VB6Library.VB6Helpers;

namespace LanroRex;

[VB6ObjectAttribute("LanroRex.FS1FormulaF19V")]
public class FS1FormulaF19V : FS1IFormula, FS1IMUCheckerCallback
{
    private void Class_Initialize_VB6()
    {
        mcolInputs.Setup(2);
    }


  // 'Input Parameters object
  private FS1Inputs mcolInputs = new FS1Inputs();

    /// <summary>
    /// The two input slots set up here are the ones Result and both unit routines index as 1 and 2.
    /// </summary>
    protected internal FS1FormulaF19V()
    {
        Class_Initialize_VB6();
    }

    public string FormulaText {
        get
        {
							return
		"HIOilFlow = VolumeOfOilPerHour * GrossCaloricValueofOil / 10^6";
        }
    }

    /// <summary>
    /// ARG1 is Inputs[1], the volume flow, and ARG2 is Inputs[2], the heating value per volume.
    /// </summary>
    public string FormulaTextWithPlaceholders {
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
    // Handing this to Setup makes Callback run when the checker validates units.
    objMUChecker.Setup(Name, Inputs.Count, null, this);

        FS1IMUChecker muc = objMUChecker;
        muc.MUResult.ExpectedMeasUnits = "mmbtu/hr";


        // Index links tie the result's hourly denominator to input 1, and input 1's volume
        // numerator to input 2's denominator, so gal cancels against btu/gal.
        muc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

        muc.MUInputs[1].ExpectedMeasUnits = "gal/hr|gals/hr|gph|scf/hr|scfh";
        muc.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisNumerator = 2;
        // No check pairs gal with scf here, so gal/hr combined with btu/scf is not flagged by
        // these lists or by Callback.
        muc.MUInputs[2].ExpectedMeasUnits = "btu/gal|btu/scf";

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
            return "Formula F-19V";
        }
    }



    public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
    {
        FS1Value FSRes = default;
        var FSInputsMonitorCode = default(MonitorCodeEnum);

        try
        {
            FSRes = new FS1Value();

            // Single & evaluates both checks, so both contribute to FSInputsMonitorCode. If either
            // fails, no value is assigned.
            if (mcolInputs[1].CheckNumericRange(ref FSInputsMonitorCode, 0M)
                & mcolInputs[2].CheckNumericRange(ref FSInputsMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
            {
                // For example, 50 gal/hr * 140000 btu/gal / 10^6 = 7 mmbtu/hr.
                FSRes.Value =
                CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value) / CDec(Math.Pow(10, 6));
            }

            // Codes are combined pairwise: the range-check code with input 1's code, then that
            // result with input 2's code.
            FSRes.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)FSInputsMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
            FSRes.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)FSRes.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);

            return FSRes;
        }
        catch (Exception exc)
        {
            SetError(exc);
            if (irm is not null)
                irm.RaiseMsg(MsgTypeEnum.mteError, "FS-0636: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
            // Failure yields Null with mcError, after reporting FS-0636 with the source PID when a
            // message sink is present.
            FSRes.Value = Null;
            FSRes.MonitorCode = MonitorCodeEnum.mcError;
            return FSRes;
        }
    }

    public void Callback(IRaiseMsg irm, FS1IMUChecker objMUChecker, int lngFormulaPID, ref bool Cancel)
    {
        string sMsg = "";
        // The mass-unit pair belongs to F-19. The problem is raised only when both inputs are in
        // mass units.
        if (objMUChecker.MUInputs[1].IsMUInExpectedList2(objMUChecker.MUInputs[1].MeasUnits, "lb/hr|lbs/hr")
            && objMUChecker.MUInputs[2].IsMUInExpectedList2(objMUChecker.MUInputs[2].MeasUnits, "btu/lb"))
        {

            sMsg =
            FormulaSvrConstants.cstrMUInconsistencyError_F19VAndOilMass;


            // The message template receives the actual units of input 1 for {0} and of input 2 for
            // {1}.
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

    /// <summary>
    /// Always false, consistent with SetVariableInputQuantity refusing any change.
    /// </summary>
    public bool SupportsVariableInputQuantity
    {
        get
        {
            return false;
        }
    }
}
