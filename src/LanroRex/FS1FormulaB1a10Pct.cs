/*
 * Computes input 1 divided by input 2, multiplied by 1000, after checking that input 2 lies within
 * 10 percent of input 3, which serves only as a reference value. Result validates the inputs, runs
 * the pair check, performs the division when all checks pass, and combines the step codes with
 * each input's monitor code into the code on the returned FS1Value. GetMUCheckers lists the units
 * each input may carry and ties input 2 to input 3 in the same pairing Result uses. Three inputs
 * are set up at construction, and that count never changes.
 */
using CodeArchitects.VB6Library;
using System;
using System.Linq;

namespace LanroRex
{
    /// <summary>
    /// Check for key pair FS-102684
    /// </summary>

    [VB6ObjectAttribute("LanroRex.FS1FormulaB1a10Pct")]
    public class FS1FormulaB1a10Pct : FS1IFormula
    {
        /// <summary>
        /// The three inputs, indexed 1 to 3. The field initializer creates the collection before
        /// the constructor runs Setup on it.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
        /// <summary>
        /// Restricted to this assembly and derived classes, and always sizes the inputs to three.
        /// </summary>
        protected internal FS1FormulaB1a10Pct()
        {
            Class_Initialize_VB6();
        }
        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get { return "GHRh = (HIh / Lh) * 1000"; }
        }

        public string FormulaTextWithPlaceholders
        {
            get { return "[RESULT] = ([ARG1] / [ARG2]) * 1000"; }
        }

        /// <summary>
        /// Returns a collection holding one standard checker whose MUInputs entries 1 to 3 match
        /// the input indexes used in Result.
        /// </summary>
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            Collection6 colret = default;
            var chk = new FS1MUCheckerStandard();
            chk.Setup(Name, mcolInputs.Count);
            FS1IMUChecker p = chk;
            var chkRes = p.MUResult;
            chkRes.ExpectedMeasUnits = "";
            var chkInp1 = p.MUInputs[1];
            // Input 1 accepts only a single unit, since its list has no pipe-separated
            // alternatives.
            chkInp1.ExpectedMeasUnits = "mmbtu/hr";
            var chkInp2 = p.MUInputs[2];
            // Inputs 2 and 3 accept the same list of alternatives, so the pair can be compared in
            // one common unit.
            chkInp2.ExpectedMeasUnits = "MW|MWe|klb/hr|klbs/hr|mmbtu/hr";
            // Links input 2 to input 3, the same pair whose values Result compares.
            chkInp2.IndexOfOtherInputToMatch = 3;
            var chkInp3 = p.MUInputs[3];
            chkInp3.ExpectedMeasUnits = "MW|MWe|klb/hr|klbs/hr|mmbtu/hr";
            colret = new Collection6();
            colret.Add(p);
            return colret;
        }

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
        {
            get { return "Formula B-1a 10%"; }
        }

        /// <summary>
        /// Value is assigned only when all checks pass. Otherwise the returned FS1Value carries
        /// just the combined monitor code.
        /// </summary>
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value ret = default;
            bool blnCheck = default;
            {
                var lngMC = new C7mDP.MonitorCodeEnum();
                var lngPairMC = new C7mDP.MonitorCodeEnum();
                var decRefValue = (decimal)0;
                var decTolerance = (decimal)0;
                try
                {
                    ret = new FS1Value();
                    blnCheck = true;
                    // The & operator evaluates every range check even after an earlier one fails,
                    // so each call can still update lngMC by ref.
                    blnCheck = blnCheck & mcolInputs[1].CheckNumericRange(ref lngMC, 0);
                    blnCheck = blnCheck & mcolInputs[2].CheckNumericRange(ref lngMC, 0);
                    blnCheck = blnCheck & mcolInputs[3].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);

                    if (blnCheck)
                    {
                        // check the pair
                        decRefValue = VB6Helpers.CDec(mcolInputs[3].Value);

                        // For example, input 3 = 500 gives a tolerance of 50, so input 2 must fall
                        // between 450 and 550.
                        decTolerance = decRefValue * 0.1m;
                        // Resets the pair code so it holds only the outcome of this comparison.
                        lngPairMC = 0;
                        blnCheck = blnCheck & mcolInputs[2].CheckNumericRange(ref lngPairMC, decRefValue - decTolerance, decRefValue + decTolerance);
                        // Records a limited pair value with the "but in range" code instead.
                        if (lngPairMC == C7mDP.MonitorCodeEnum.DS0410PairValuesLimited)
                            lngPairMC = C7mDP.MonitorCodeEnum.DS0410PairValuesLimitedButInRange;
                        lngMC = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)lngPairMC);
                    }

                    // Checks again because the pair check can fail. In that case Value stays
                    // unset.
                    if (blnCheck)
                    {
                        // For example, input 1 = 4800 and input 2 = 480 give 4800 / 480 * 1000 =
                        // 10000. A zero input 2 here makes the decimal division throw, which leads
                        // to the catch block.
                        ret.Value = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value) * 1000m;
                    }
                    // Merges the range and pair codes, then each input's own code in the order 1
                    // to 3, so input-level flags carry through to the result.
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)lngPairMC);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                    return ret;
                }
                catch (Exception ex)
                {
                    // Loads the exception into the VB6-style Err object, whose number and
                    // description the message below reads.
                    VB6Helpers.SetError(ex);
                    // Sends the message only when a sink exists, tagging it with the source PID.
                    if (!(irm is null))
                        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0639: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "" + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
                    // Any exception gives a Null value with mcError, discarding the codes gathered
                    // so far.
                    ret.Value = VB6Helpers.Null;
                    ret.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                    return ret;
                }
            }
        }

        /// <summary>
        /// Returns compatibility information.
        /// It answers the question "support for a variable number of input parameters", that is,
        /// whether the formula can freely change its input parameters after initialization or not.
        /// It is meant to be used so that the number of input parameters can be changed in code.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            // Does not touch the inputs, so the count remains three whatever lngCount is.
            if (!(irm is null))
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' " + "does not support a variable input quantity. " + "Attempt to set input quantity will be ignored");
            return false;
        }

        /// <summary>
        /// Returns compatibility information.
        /// It answers the question "support for a variable number of input parameters", that is,
        /// whether the formula can freely change its input parameters after initialization or not.
        /// It is meant to be used so that the number of input parameters can be changed in code.
        /// </summary>
        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
    }
}
