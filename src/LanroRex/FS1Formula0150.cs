/*
 * Divides one numeric input by another to give a plain ratio. It follows the same flow as the
 * percentage formula: two input slots numbered from 1 are created at construction, GetMUCheckers
 * describes the units, and Result does range checks, the division and the merging of monitor
 * codes. Unlike the percentage formula, it has no cross-check between the inputs and no scaling.
 * Exceptions in Result become a Null value flagged mcError.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0150")]
    public class FS1Formula0150 : FS1IFormula
    {
        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(2);
        }

        public string FormulaText
        {
            get { return "InjectionRatio = FlowRateWater/TotalFuelFlow"; }
        }

        public string FormulaTextWithPlaceholders
        {
            get { return "[RESULT] = [ARG1] / [ARG2]"; }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard checkerStandard = new FS1MUCheckerStandard();
            checkerStandard.Setup(this.Name, this.mcolInputs.Count);
            FS1IMUChecker iMUChecker = checkerStandard;
            // The expected units are left empty for the result and both inputs, but input 1 is
            // still linked to input 2 through IndexOfOtherInputToMatch.
            iMUChecker.MUResult.ExpectedMeasUnits = "";
            iMUChecker.MUInputs[1].ExpectedMeasUnits = "";
            iMUChecker.MUInputs[1].IndexOfOtherInputToMatch = 2;
            iMUChecker.MUInputs[2].ExpectedMeasUnits = "";
            Collection6 ret = new Collection6();
            ret.Add(iMUChecker);
            return ret;
        }

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
        {
            get { return "Formula 0150"; }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value ret = default(FS1Value);
            C7mDP.MonitorCodeEnum MonitorCode = default(C7mDP.MonitorCodeEnum);

            try
            {
                ret = new FS1Value();
                // The single & evaluates both checks so each can update MonitorCode. The division
                // runs only if both return true; for example, 30 over 60 gives 0.5.
                if (mcolInputs[1].CheckNumericRange(ref MonitorCode, 0) & mcolInputs[2].CheckNumericRange(ref MonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0))
                {
                    ret.Value = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value);
                }

                // Merging happens even when the checks failed and Value was never set. The local
                // code is combined with input 1's code, then that result with input 2's.
                ret.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                ret.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                return ret;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-062: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                // On any exception the result is Null with mcError, and the error is
                // reported only when a message sink is supplied.
                ret.Value = VB6Helpers.Null;
                ret.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return ret;
            }
        }

        /// <summary>
        /// Input count is fixed at two; the request is refused with a status message and false.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }

        /// <summary>
        /// The initializer creates this collection before the constructor body calls
        /// Class_Initialize_VB6, which adds the two slots.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1Formula0150()
        {
            Class_Initialize_VB6();
        }
	}
}
