/*
 * Computes a percentage from two numeric inputs, the first divided by the second and multiplied by
 * 100. The constructor creates two input slots, numbered from 1, and callers fill them through
 * Inputs. Result range-checks both inputs, divides, and merges the inputs' monitor codes into the
 * returned FS1Value. GetMUCheckers states the expected units: percent for the result and pounds
 * per hour for both inputs.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0140")]
    public class FS1Formula0140 : FS1IFormula
    {
        /// <summary>
        /// Called from the constructor after the field initializer has created mcolInputs, so Setup
        /// works on a live collection and makes slots 1 and 2.
        /// </summary>
        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(2);
        }

        public string FormulaText
        {
            get { return "PercentAmmoniaSlip = (StackNH3 / NH3Injected) * 100"; }
        }

        public string FormulaTextWithPlaceholders
        {
            get { return "[RESULT] = ([ARG1] / [ARG2]) * 100"; }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard checkerStandard = new FS1MUCheckerStandard();
            checkerStandard.Setup(this.Name, this.mcolInputs.Count);
            FS1IMUChecker iMUChecker = checkerStandard;
            iMUChecker.MUResult.ExpectedMeasUnits = "%";
            // Both inputs accept either spelling. Input 1 is linked to input 2 through
            // IndexOfOtherInputToMatch, because the ratio only holds when both flows share units.
            iMUChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
            iMUChecker.MUInputs[1].IndexOfOtherInputToMatch = 2;
            iMUChecker.MUInputs[2].ExpectedMeasUnits = "lb/hr|lbs/hr";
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
            get { return "Formula 0140"; }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value ret = default(FS1Value);
            bool boolProceed = false;
            C7mDP.MonitorCodeEnum MonitorCode = default(C7mDP.MonitorCodeEnum);

            try
            {
                boolProceed = true;
                ret = new FS1Value();
                // The non-short-circuit & runs every check even after one fails, so each check can
                // still write into MonitorCode.
                boolProceed = boolProceed & mcolInputs[1].CheckNumericRange(ref MonitorCode, 0);
                // The injected amount has no hard limits; it only has to be above 0.
                boolProceed = boolProceed & mcolInputs[2].CheckNumericRange(ref MonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
                if (boolProceed)
                {
                    // This runs only when both basic checks passed. It checks input 2 again,
                    // passing input 1's current value as the argument, so the denominator's range
                    // depends on the numerator.
                    boolProceed &= mcolInputs[2].CheckNumericRange(ref MonitorCode, VB6Helpers.CDec(mcolInputs[1].Value));
                }

                if (boolProceed)
                {
                    // Uses decimal arithmetic: 2 lb/hr in the stack against 50 lb/hr injected
                    // gives 2 / 50 * 100 = 4. If a check failed, this line is skipped and Value
                    // stays as new FS1Value() left it.
                    ret.Value = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value) * 100m;
                }

                // Runs whether or not a value was computed. The local check code is merged first
                // with input 1's code, then that result is merged with input 2's.
                ret.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                ret.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                return ret;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-061: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                // Any exception yields a Null value and mcError rather than propagating;
                // the message carries the source PID for tracing.
                ret.Value = VB6Helpers.Null;
                ret.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return ret;
            }
        }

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

        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1Formula0140()
        {
            Class_Initialize_VB6();
        }
    }
}
