/*
 * Computes an NH3 rate in lb/hr as the NH3 injection rate minus a ratio factor times the drop from
 * SCR NOx to stack NOx. The constructor sizes the inputs to four. Result range-checks all four
 * inputs and calculates only when every check passes. It then folds the check code and the four
 * inputs' monitor codes into the result. GetMUCheckers expects lb/hr on inputs 1, 3 and 4 and on
 * the result. It links their units so that each subtraction works on like units.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;

using static CodeArchitects.VB6Library.VB6Helpers;


namespace LanroRex
{
    /* File Name  : FormulaNH3lbhr.cs
     */
    [VB6ObjectAttribute("LanroRex.FS1FormulaNH3lbhr")]
    public class FS1FormulaNH3lbhr : FS1IFormula
    {
        /// <summary>
        /// Input collection indexed from 1; the Inputs property hands out this same instance to
        /// callers, who fill it before Result is called.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaNH3lbhr()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Four slots for injection, ratio factor, SCR NOx and stack NOx, in the order of
            // [ARG1] to [ARG4].
            mcolInputs.Setup(4);
        }

        public string FormulaText => "NH3 lb/hr = NH3 injection - ((NO:NO2 ratio factor) * (SCR NOx - stack NOx))";

        public string FormulaTextWithPlaceholders => "[RESULT] = [ARG1] - ([ARG2] * ([ARG3] - [ARG4]))";

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            Collection6 result = new Collection6();

            FS1MUCheckerStandard mu = new FS1MUCheckerStandard();
            mu.Setup(Name, mcolInputs.Count);

            FS1IMUChecker muI = mu;

            muI.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            // The result's per-hour denominator is matched with input 1's, since the result is
            // input 1 minus a correction.
            muI.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

            muI.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
            // Chains input 1's denominator to input 3's, so injection and NOx rates share the same
            // time base.
            muI.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 3;

            // The ratio factor gets an empty expected-unit string, unlike the other three inputs.
            muI.MUInputs[2].ExpectedMeasUnits = "";

            muI.MUInputs[3].ExpectedMeasUnits = "lb/hr|lbs/hr";
            // SCR NOx and stack NOx are subtracted from each other, so their units are required to
            // match.
            muI.MUInputs[3].IndexOfOtherInputToMatch = 4;

            muI.MUInputs[4].ExpectedMeasUnits = "lb/hr|lbs/hr";


            result.Add(muI, null, null, null);

            return result;
        }

        public FS1Inputs Inputs => mcolInputs;

        public string Name => "Formula NH3 lbhr";

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value result = null;
            MonitorCodeEnum lngMC = default;
            decimal decNR;
            decNR = default;

            try
            {
                bool blnProceedWithCalc = true;                

                result = new FS1Value();

                if (blnProceedWithCalc)
                {
                    // The single & operator does not short-circuit, so all four range checks run
                    // and each can add to lngMC. Inputs 3 and 4 must be above 0, while inputs 1 and
                    // 2 may also be 0.
                    if (blnProceedWithCalc
                        & mcolInputs[1].CheckNumericRange(ref lngMC, 0M) & mcolInputs[2].CheckNumericRange(ref lngMC, 0M)
                        & mcolInputs[3].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M) & mcolInputs[4].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
                    {
                        //  calculate NR below

                        decNR = CDec(mcolInputs[3].Value) - CDec(mcolInputs[4].Value);

                        // Example: injection 50, factor 1.5, SCR NOx 20 and stack NOx 8 give decNR
                        // = 12 and 50 - 1.5 * 12 = 32 lb/hr.
                        result.Value = CDec(mcolInputs[1].Value) - (CDec(mcolInputs[2].Value) * decNR);
                    }
                }


                // These four steps run even when a check failed and no value was set. The code
                // starts from lngMC and combines each input's monitor code in turn, from input 1
                // to input 4.
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)(mcolInputs[1].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)(result.MonitorCode), (MCEnum)(mcolInputs[2].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)(result.MonitorCode), (MCEnum)(mcolInputs[3].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)(result.MonitorCode), (MCEnum)(mcolInputs[4].MonitorCode));

                return result;
            }
            catch (Exception ex)
            {
                SetError(ex);                
                if (irm is object)
                {
                    // The message is built from Err after SetError(ex) has received the exception,
                    // and it includes the source PID.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-108: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));

                }

                // The VB6 Null marks the value as absent, and mcError overrides whatever codes
                // were combined before the failure.
                result.Value = Null;
                result.MonitorCode = MonitorCodeEnum.mcError;

                return result;
            }
        }


        /// <summary>
        /// The input count stays at four; when irm is given a status message says the request is
        /// ignored, and false is always returned.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm is object)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, $"Formula '{Name}' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        }

        public bool SupportsVariableInputQuantity => false;
    }
}
