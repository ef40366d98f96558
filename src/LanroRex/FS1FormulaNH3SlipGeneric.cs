using System;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
using static ZaltaDex.MCEnum;
using static C7mMsgs.MsgTypeEnum;
namespace LanroRex {
    [VB6ObjectAttribute("LanroRex.FS1FormulaNH3SlipGeneric")]
    public class FS1FormulaNH3SlipGeneric : FS1IFormula {
        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6() {
            // Ten inputs, addressed 1 to 10 to match [ARG1] to [ARG10] in
            // FormulaTextWithPlaceholders.
            mcolInputs.Setup(10);
        }

        public FS1FormulaNH3SlipGeneric() {
            Class_Initialize_VB6();
        }

        // 6/7/2016
        //  FS-611 Corrections for NH3 Slip Generic (base Impl: FSC-670 Corrections for NH3 Slip Generic)
        //
        public string FormulaText {
            get {
                return "((d(NH3)*NH3Inj/NH3MW)/(d(Stack)*Stack/(StackMW*1e6)))-d(NOx)(SCRNOx-StackNOx))*d(correction)";
            }
        }
        public string FormulaTextWithPlaceholders {
            get {
                return "[RESULT] = MAX(0, ((NH3 / Stack) - NOx) * [ARG10])\r\n  NH3 = ([ARG3] * [ARG1] * 1000000) / [ARG2]\r\n  Stack = ([ARG6] * [ARG4]) / [ARG5]\r\n  NOx = [ARG9] * ([ARG8] - [ARG7])";
            }
        }
        public Collection6 GetMUCheckers(IRaiseMsg irm) {
            FS1MUCheckerStandard standardChecker = new FS1MUCheckerStandard();
            // Creates one unit checker per input plus the result checker; the indexes used below
            // are 1-based.
            standardChecker.Setup(Name, mcolInputs.Count);
            FS1IMUChecker checker = standardChecker;

            // Over-all ratio:
            checker.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
            // The result must carry the same units as input 7, so the ppm kind of the output
            // follows the NOx input.
            checker.MUResult.IndexOfOtherInputToMatch = 7;  // the same with [DesNOx]

            //          NH3Inj: lb/hr, g/gmole, scf/hr
            // [InletManifoldFlowVolX] Stack Flow: scfh, lb/hr
            //
            // ppm = lb/gmole * 1E6 / (scfh * conv_factor)
            //
            // MU - We need to use MU relationships to check the consistency of the formula inputs
            // NH3Inj
            // Simplify not enforcing a result with a factor like 1E6 unless requred by
            // a more specific formula.  In the original VC6 implementation the user pos-stipulated his
            // choice 'at run time' but we don;t expect this now.
            //
            //
            // =[DesNH3Inj]*1000000/$[NH3MW]/Conversions.cvf_lb_per_cuft_to_ppm(ppmv, cuft@standard) / [InletManifoldFlowVolX]
            checker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
            // The time denominator of input 1 (per hour) must match that of input 4, so the hourly
            // rates cancel in the ratio.
            checker.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 4;  // scf/hr|scfh etc

            checker.MUInputs[2].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";
            checker.MUInputs[3].ExpectedMeasUnits = "";  // this is the multiplier $[NH3MW]

            checker.MUInputs[4].ExpectedMeasUnits = "scf/hr|scfh|dscf/hr|lb/hr|lbs/hr";
            // [InletManifoldFlowVolX] Stack Flow: scfh, lb/hr

            checker.MUInputs[5].ExpectedMeasUnits = "";  // this is the multiplier of
            //Conversions.cvf_lb_per_cuft_to_ppm(ppmv, cuft@standard)

            checker.MUInputs[6].ExpectedMeasUnits = "";
            //
            checker.MUInputs[7].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
            checker.MUInputs[7].IndexOfOtherInputToMatch = 8;  // the same with [DesNOx]

            //    DesNH3x: ppm or ppm corr
            checker.MUInputs[8].ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";

            // correction factor: 1
            checker.MUInputs[9].ExpectedMeasUnits = "";   // for 9 and 10 it'll be
            // Empty strings put no unit constraint on inputs 3, 5, 6, 9 and 10.
            checker.MUInputs[10].ExpectedMeasUnits = "";  // searched in the unit table terms

            Collection6 ret = new Collection6();
            ret.Add(checker);

            return ret;
        }

        public FS1Inputs Inputs {
            get {
                return mcolInputs;
            }
        }
        public string Name {
            get {
                return "NH3 Slip Generic";
            }
        }
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
            FS1Value Result = null;
            MonitorCodeEnum lngMonitorCode = default;
            decimal dblNH3 = default;
            decimal dblStack = default;
            decimal dblNOx = default;
            try {
                Result = new FS1Value();
                // Check types and value ranges of user inputs
                if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0) & mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0) & mcolInputs[4].CheckNumericRange(ref lngMonitorCode, 0) & mcolInputs[5].CheckNumericRange(ref lngMonitorCode, 0) & mcolInputs[7].CheckNumericRange(ref lngMonitorCode, 0) & mcolInputs[8].CheckNumericRange(ref lngMonitorCode, 0)) {
                    // NH3 term = ARG3 * ARG1 * 1e6 / ARG2; e.g. ARG3=1, ARG1=17, ARG2=17 gives
                    // 1,000,000. ARG2 was range-checked above, but a zero there throws and ends in
                    // the fault path.
                    dblNH3 = VB6Helpers.CDec(VB6Helpers.CDec(mcolInputs[3].Value) * VB6Helpers.CDec(mcolInputs[1].Value) * 1000000) / VB6Helpers.CDec(mcolInputs[2].Value);
                    // Stack term = ARG6 * ARG4 / ARG5. A zero ARG5 throws DivideByZeroException,
                    // so the result becomes Null with a fault code.
                    dblStack = VB6Helpers.CDec(VB6Helpers.CDec(mcolInputs[6].Value) * VB6Helpers.CDec(mcolInputs[4].Value)) / VB6Helpers.CDec(mcolInputs[5].Value);
                    // ARG9 scales the NOx drop ARG8 - ARG7; e.g. ARG9=1, ARG8=50, ARG7=10 gives
                    // 40.
                    dblNOx = VB6Helpers.CDec(VB6Helpers.CDec(mcolInputs[9].Value) * (VB6Helpers.CDec(mcolInputs[8].Value) - VB6Helpers.CDec(mcolInputs[7].Value)));
                    // Calculate raw result
                    if (dblStack == 0) {
                        // A zero stack term would make NH3/Stack divide by zero, so the result is
                        // forced to 0 instead of faulting.
                        Result.Value = 0;
                    } else {
                        // E.g. NH3=1,000,000, Stack=20,000, NOx=40 and ARG10=1 give (50 - 40) * 1
                        // = 10.
                        Result.Value = VB6Helpers.CDec((dblNH3 / dblStack - dblNOx) * VB6Helpers.CDec(mcolInputs[10].Value));
                    }

                    // Don't let the result go NEGATIVE
                    if (VB6Helpers.CDec(Result.Value) < 0) {
                        // This clamp also covers a negative ARG10, which flips the sign of the
                        // whole result.
                        Result.Value = 0;
                    }
                }

                // Incorporate monitor codes for missing/invalid inputs
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                // Only inputs 1, 4, 7 and 8 contribute their own codes; the codes of the other
                // inputs are not merged.
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[7].MonitorCode);
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[8].MonitorCode);
                return Result;
            } catch (Exception exc) {
                // Records the exception so Err.Number and Err.Description below reflect it.
                VB6Helpers.SetError(exc);
                if (irm is not null) {
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-611: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // Result is always created before any input is read, so it is non-null here; a
                // failed calculation yields Null with a fault code.
                Result.Value = VB6Helpers.Null;
                Result.MonitorCode = MonitorCodeEnum.mcError;
                return Result;
            }
        }
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount) {
            if (irm is not null) {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            // The input count stays at 10; false tells the caller the request was not applied.
            return false;
        }
        public bool SupportsVariableInputQuantity {
            get {
                return false;
            }
        }
    }
}
