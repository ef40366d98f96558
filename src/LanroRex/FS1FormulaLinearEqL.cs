/*
 * Evaluates a six-input linear formula, y + slope × (x − x0), where x is first clamped between a
 * lower and an upper bound. The constructor calls Setup(6) on the input collection once. Result
 * then reads inputs 1 to 6 and range-checks every one. It computes the value and merges monitor
 * codes, turning any exception into a Null value with mcError. The input count cannot be changed
 * afterwards.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using ZaltaDex;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaLinearEqL")]
    public class FS1FormulaLinearEqL:FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();
        protected internal FS1FormulaLinearEqL()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(6);
            return;
        }

        public string FormulaText
        {
            get
            {
                return "LinearEq = y-coordinate + Slope * (New_x-value - x-coordinate)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // The placeholders match Result: ARG1 is x0, ARG2 is y, ARG3 is the slope, ARG4 is
                // the raw x, and ARG5 and ARG6 are the lower and upper bounds.
                return "[RESULT] = [ARG2] + [ARG3] * (X - [ARG1])\r\n" + 
  "  X = MIN( MAX([ARG4], [ARG5]), [ARG6])";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            // No checker collection is provided, so callers receive null.
            return null;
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
                return "LinearEqLimited";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value functionReturnValue = default;
            decimal dblNewX = default;
            MonitorCodeEnum udtMC = default;
            udtMC = 0;

            try
            {
                functionReturnValue = new FS1Value();

                // The non-short-circuit & runs every range check, so each one can add to udtMC
                // through its ref argument even after an earlier check fails.
                if (mcolInputs[1].CheckNumericRange(ref udtMC) &
                    mcolInputs[2].CheckNumericRange(ref udtMC) &
                    mcolInputs[3].CheckNumericRange(ref udtMC) &
                    mcolInputs[4].CheckNumericRange(ref udtMC) &
                    mcolInputs[5].CheckNumericRange(ref udtMC) &
                    mcolInputs[6].CheckNumericRange(ref udtMC))

                {
                    dblNewX = VB6Helpers.CDec(mcolInputs[4].Value);
                    // The lower test runs first, so only one bound applies per call. With bounds 0
                    // and 10, x=12 gives 10 and x=-3 gives 0. If the lower bound exceeds the
                    // upper, x below the lower bound still ends at the lower bound.
                    if (dblNewX < VB6Helpers.CDec(mcolInputs[5].Value))
                    {
                        dblNewX = VB6Helpers.CDec(mcolInputs[5].Value);
                    }
                    else if (dblNewX > VB6Helpers.CDec(mcolInputs[6].Value))
                    {
                        dblNewX = VB6Helpers.CDec(mcolInputs[6].Value);
                    }

                    // Example: y=2, slope=3, x0=1 and clamped x=4 give 2 + 3 × (4 − 1) = 11. If
                    // any check failed, Value keeps whatever the new FS1Value held.
                    functionReturnValue.Value = VB6Helpers.CDec(mcolInputs[2].Value) + VB6Helpers.CDec(mcolInputs[3].Value) *
                                                (dblNewX - VB6Helpers.CDec(mcolInputs[1].Value));
                }

                // This runs whether or not the checks passed. Only input 4's own monitor code is
                // merged with the range-check result.
                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)udtMC, (MCEnum)mcolInputs[4].MonitorCode);
                return functionReturnValue;

            }
            catch (Exception ex)
            {

                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    // The message carries the error number, the description and the source PID as
                    // text, behind the FS-080 prefix.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-080: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", "
                    + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any exception the value is Null and the code is mcError, so callers
                // need not inspect the message.
                functionReturnValue.Value = VB6Helpers.Null;
                functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;

                return functionReturnValue;

            }
        }

        /// <summary>
        /// The count is fixed at six, so requests are refused with a notice and false.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name +
                    "' does not support a variable input quantity. Attempt to set input quantity will be" +
                    " ignored");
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

    }
}
