/*
 * Computes input 1 divided by input 2, scaled by 0.00001, where input 3 is used only as a
 * reference value that input 2 must stay within 10 percent of. Result checks each input, runs that
 * pair check, divides only when everything passes, and merges the step codes and each input's own
 * monitor code into the code on the returned FS1Value. GetMUCheckers states which measurement
 * units the result and each input accept, and ties input 2 to input 3 the same way Result pairs
 * them. The constructor fixes the input count at three, and it never changes afterwards.
 */
using CodeArchitects.VB6Library;
using System;
using System.Linq;

namespace LanroRex
{
    /// <summary>
    /// Check for key pair FS-102684
    /// </summary>

    [VB6ObjectAttribute("LanroRex.FS1FormulaB110Pct")]
    public class FS1FormulaB110Pct : FS1IFormula
    {
        /// <summary>
        /// Holds the three inputs, indexed 1 to 3. The field initializer creates it, so it already
        /// exists when the constructor calls Setup.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
        /// <summary>
        /// Only this assembly or derived classes can create the formula, and every construction
        /// sizes the inputs to three.
        /// </summary>
        protected internal FS1FormulaB110Pct()
        {
            Class_Initialize_VB6();
        }
        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get { return "Rh = (Qh / Lh) * 10^-5"; }
        }

        public string FormulaTextWithPlaceholders
        {
            get { return "[RESULT] = ([ARG1] / [ARG2]) * 0.00001"; }
        }

        /// <summary>
        /// Builds one standard unit checker sized to the input count, so MUInputs has entries 1 to
        /// 3 that line up with the indexes used in Result.
        /// </summary>
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            Collection6 colret = default;
            var chk = new FS1MUCheckerStandard();
            chk.Setup(Name, mcolInputs.Count);
            FS1IMUChecker p = chk;
            var chkRes = p.MUResult;
            // Each expected-units string lists alternatives separated by a pipe. The result list
            // pairs every accepted input 1 unit with every accepted input 2 unit.
            chkRes.ExpectedMeasUnits =
                "scf/hr / klb/hr|scf/hr / klbs/hr|scfh / klb/hr|scfh / klbs/hr";
            var chkInp1 = p.MUInputs[1];
            chkInp1.ExpectedMeasUnits = "scf/hr|scfh";
            // Links input 1 by index to input 2, which is the divisor in Result.
            chkInp1.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
            var chkInp2 = p.MUInputs[2];
            chkInp2.ExpectedMeasUnits = "klb/hr|klbs/hr";
            // Links input 2 to input 3, mirroring the pair check in Result where input 3 is the
            // reference for input 2.
            chkInp2.IndexOfOtherInputToMatch = 3;
            var chkInp3 = p.MUInputs[3];
            chkInp3.ExpectedMeasUnits = "klb/hr|klbs/hr";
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
            get { return "Formula B-1 10%"; }
        }

        /// <summary>
        /// The returned FS1Value gets a computed Value only when every check passes. Otherwise
        /// Value keeps whatever a new FS1Value holds, and only the combined monitor code reports
        /// the outcome.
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
                    // The non-short-circuit & runs every range check even after one fails, so each
                    // call can still update lngMC through its ref argument.
                    blnCheck = blnCheck & mcolInputs[1].CheckNumericRange(ref lngMC, 0);
                    blnCheck = blnCheck & mcolInputs[2].CheckNumericRange(ref lngMC, 0);
                    blnCheck = blnCheck & mcolInputs[3].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);

                    if (blnCheck)
                    {
                        // check the pair
                        decRefValue = VB6Helpers.CDec(mcolInputs[3].Value);

                        // The pair window is plus or minus 10 percent of input 3. For example,
                        // input 3 = 200 gives a tolerance of 20, so input 2 must lie between 180
                        // and 220.
                        decTolerance = decRefValue * 0.1m;
                        // Starts from a zero code so lngPairMC reflects only this comparison
                        // before it is merged into lngMC.
                        lngPairMC = 0;
                        blnCheck = blnCheck & mcolInputs[2].CheckNumericRange(ref lngPairMC, decRefValue - decTolerance, decRefValue + decTolerance);
                        // A limited pair value is recorded with the "but in range" code instead.
                        if (lngPairMC == C7mDP.MonitorCodeEnum.DS0410PairValuesLimited)
                            lngPairMC = C7mDP.MonitorCodeEnum.DS0410PairValuesLimitedButInRange;
                        lngMC = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)lngPairMC);
                    }

                    // Tests blnCheck again because the pair check can turn it false. A failed pair
                    // check leaves Value unset.
                    if (blnCheck)
                    {
                        // For example, input 1 = 4000 and input 2 = 200 give 4000 / 200 * 0.00001
                        // = 0.0002. If input 2 reaches this line as zero, the decimal division
                        // throws and control passes to the catch block.
                        ret.Value = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value) * 0.00001m;
                    }
                    // Starts from the range and pair codes, then merges in each input's own code
                    // in the order 1, 2, 3. Flags set on the inputs therefore still show on the
                    // result even when Value was computed.
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)lngPairMC);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                    ret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)ret.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                    return ret;
                }
                catch (Exception ex)
                {
                    // Loads the exception into the VB6-style Err object so the message below can
                    // read its number and description.
                    VB6Helpers.SetError(ex);
                    // Reports the failure only when a message sink was supplied, tagging it with
                    // the source PID. The caller receives a result either way.
                    if (!(irm is null))
                        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-559: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "" + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
                    // Any exception yields a Null value with mcError, replacing whatever code had
                    // been built so far.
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
            // Leaves the inputs untouched, so the count stays at three whatever lngCount is.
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
