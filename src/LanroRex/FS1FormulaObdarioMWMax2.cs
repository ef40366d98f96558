/*
 * Computes one decimal result from three inputs using a fixed piecewise-linear table. Input 3, a
 * Fahrenheit temperature going by its unit checker, picks the segment. Inputs 1 and 2 are only
 * tested against zero to choose which of three tables applies. The input collection is sized to
 * three at construction, and Result reads whatever values have been placed in the collection
 * exposed by Inputs. Any exception inside Result becomes an FS1Value flagged mcError, and an error
 * message is raised when a message sink is given.
 */
namespace LanroRex {
    using System;
    using CodeArchitects.VB6Library;
    using C7mDP;
    using C7mMsgs;
    using ZaltaDex;

    internal class FS1FormulaObdarioMWMax2 : FS1IFormula {
        
        /// <summary>
        /// Holds the three inputs, which Result and GetMUCheckers address by indexes 1 to 3: 1 is
        /// read into MW, 2 into duct and 3 into tempF.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
        
        public FS1FormulaObdarioMWMax2() {
            Class_Initialize_VB6();
        }
        
        private void Class_Initialize_VB6() {
            // The sizing must happen before GetMUCheckers or Result, since both index inputs 1 to
            // 3; the constructor does it.
            mcolInputs.Setup(3);
        }
        
        public string FormulaText {
            get {
                return "(see table)";
            }
        }
        
        public string FormulaTextWithPlaceholders {
            get {
                return ("[RESULT] = " + this.FormulaText);
            }
        }
        
        public Collection6 GetMUCheckers(IRaiseMsg irm) {
            FS1MUCheckerStandard checkerStandard;
            checkerStandard = new FS1MUCheckerStandard();
            // The checker is sized from the input count, so it has the three MUInputs entries that
            // are set below.
            checkerStandard.Setup(Name, mcolInputs.Count);
            FS1IMUChecker checker;
            checker = checkerStandard;
            // Only the result and input 3 get unit lists, written as pipe-separated alternatives;
            // inputs 1 and 2 get empty strings, matching their use in Result as zero or non-zero
            // switches.
            checker.MUResult.ExpectedMeasUnits = "MW|MWe";
            checker.MUInputs[1].ExpectedMeasUnits = "";
            checker.MUInputs[2].ExpectedMeasUnits = "";
            checker.MUInputs[3].ExpectedMeasUnits = "°F|degrees F|deg F|F";
            Collection6 col;
            col = new Collection6();
            col.Add(Item:checker);
            return col;
        }
        
        public FS1Inputs Inputs {
            get {
                return mcolInputs;
            }
        }

        public string Name {
            get {
                return "Obdario MW Max 2";
            }
        }
        
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
            decimal MW = 0m;
            decimal duct = 0m;
            decimal tempF = 0m;
            decimal result = 0m;
            FS1Value ret = null;
            MonitorCodeEnum rangeCheckMC = default(MonitorCodeEnum);
            try {
                ret = new FS1Value();
                // Only the temperature input is range-checked. A failed check skips the whole
                // calculation and leaves ret.Value unassigned, but its code still reaches the
                // monitor code below; a conversion failure on inputs 1 or 2 ends in the catch.
                if (mcolInputs[3].CheckNumericRange(ref rangeCheckMC)) {
                    MW = VB6Helpers.CDec(mcolInputs[1].Value);
                    duct = VB6Helpers.CDec(mcolInputs[2].Value);
                    tempF = VB6Helpers.CDec(mcolInputs[3].Value);
                    // A zero first input selects one falling line: at 50 °F the result is 307.385
                    // − 50 × 0.4814904 = 283.31048. The clamp value at 104 equals the line there
                    // to rounding (257.3099984), so there is no step.
                    if ((MW == 0m)) {
                        if ((tempF <= 0m)) {
                            result = 307.385m;
                        }
                        else {
                            if ((tempF >= 104m)) {
                                result = 257.31m;
                            }
                            else {
                                result = (307.385m - (tempF * 0.4814904m));
                            }
                        }
                    }
                    else {
                        // With a non-zero first input, a non-zero second input gives a line that
                        // stays flat at 277.745 up to 90 °F and falls to 265.31 at 104 °F (277.745
                        // − 14 × 0.8882143 ≈ 265.31).
                        if ((duct != 0m)) {
                            if ((tempF <= 90m)) {
                                result = 277.745m;
                            }
                            else {
                                if ((tempF >= 104m)) {
                                    result = 265.31m;
                                }
                                else {
                                    result = (277.745m - ((tempF - 90m) * 0.8882143m));
                                }
                            }
                        }
                        else {
                            // Otherwise segments with breakpoints at 0, 20, 40, 59 and 104 °F are
                            // tested from the top down, so a boundary value takes the upper
                            // segment's formula. Adjacent segments meet: at 40 °F both give 295,
                            // and at 59 °F both give about 284.735.
                            if ((tempF >= 104m)) {
                                result = 253.31m;
                            }
                            else {
                                if ((tempF >= 59m)) {
                                    result = (284.735m - ((tempF - 59m) * 0.6983334m));
                                }
                                else {
                                    if ((tempF >= 40m)) {
                                        result = (295m - ((tempF - 40m) * 0.5402632m));
                                    }
                                    else {
                                        if ((tempF >= 20m)) {
                                            result = (303m - ((tempF - 20m) * 0.4m));
                                        }
                                        else {
                                            if ((tempF > 0m)) {
                                                result = (307m - (tempF * 0.2m));
                                            }
                                            else {
                                                result = 307m;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    ret.Value = VB6Helpers.CDec(result);
                }
                // The monitor code is combined from the range-check code and MC_Normal on both the
                // computed path and the out-of-range path.
                ret.MonitorCode = ((MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes(((MCEnum)(rangeCheckMC)), MCEnum.MC_Normal)));
                return ret;
            }
            catch (Exception exc) {
                // Any failure returns a Null value flagged mcError instead of throwing to the caller.
                VB6Helpers.SetError(exc);
                if ((irm != null)) {
                    irm.RaiseMsg(MsgTypeEnum.mteError, ("FS-179: " 
                                    + (VB6Helpers.CStr(VB6Helpers.Err.Number) + ("" 
                                    + (", " 
                                    + (VB6Helpers.Err.Description + ("" 
                                    + ("   PID=" + PIDFunctions.PIDToStr(lngSourcePID)))))))));
                }
                ret.Value = VB6Helpers.Null;
                ret.MonitorCode = MonitorCodeEnum.mcError;
                return ret;
            }
        }
        
        /// <summary>
        /// The input count is fixed at three. Requests to change it are reported as a notice and
        /// refused.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount) {
            if ((irm != null)) {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, ("Formula '" 
                                + (Name + "\' does not support a variable input quantity. Attempt to set input quantity will be ignored")));
            }
            return false;
        }
        
        /// <summary>
        /// Always false, in line with SetVariableInputQuantity refusing any change to the fixed
        /// count of three.
        /// </summary>
        public bool SupportsVariableInputQuantity {
            get {
                return false;
            }
        }
    }
}
