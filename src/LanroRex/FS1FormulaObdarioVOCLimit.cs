/*
 * Maps a percentage and a Fahrenheit temperature to a limit value through a step table. Below 50 %
 * the result is Null. From 50 to under 99 % the percentage alone sets the limit, and at 99 % or
 * more the temperature picks it. The two inputs are sized at construction and read by index in
 * Result, and GetMUCheckers describes their expected units. The constructor is protected internal,
 * so instances come from within the assembly or from subclasses.
 */
namespace LanroRex {
    using System;
    using CodeArchitects.VB6Library;
    using C7mDP;
    using C7mMsgs;
    using ZaltaDex;

    [VB6ObjectAttribute("LanroRex.FS1FormulaObdarioVOCLimit")]
    public class FS1FormulaObdarioVOCLimit : FS1IFormula {
        
        /// <summary>
        /// Two inputs: index 1 is the percentage and index 2 the temperature.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
        
        protected internal FS1FormulaObdarioVOCLimit() {
            Class_Initialize_VB6();
        }
        
        private void Class_Initialize_VB6() {
            // Both GetMUCheckers and Result index inputs 1 and 2, so this sizing must come first;
            // the constructor does it.
            mcolInputs.Setup(2);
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
            checkerStandard.Setup(Name, mcolInputs.Count);
            FS1IMUChecker checker;
            checker = checkerStandard;
            // The result gets an empty unit list, while input 1 expects % and input 2 accepts any
            // of several Fahrenheit spellings.
            checker.MUResult.ExpectedMeasUnits = "";
            checker.MUInputs[1].ExpectedMeasUnits = "%";
            checker.MUInputs[2].ExpectedMeasUnits = "°F|degrees F|deg F|F";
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
                return "Obdario VOC Limit";
            }
        }
        
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
            decimal Perc_basis = 0m;
            decimal MaxTemp = 0m;
            // Declared as object rather than decimal so it can hold VB6Helpers.Null for low
            // percentages as well as the decimal limits.
            object result = null;
            FS1Value ret = null;
            MonitorCodeEnum rangeCheckMC = default(MonitorCodeEnum);
            try {
                ret = new FS1Value();
                // The non-short-circuit & runs both range checks every time, so both can add their
                // codes to rangeCheckMC. With && a failure on input 1 would skip the check on input
                // 2.
                if (mcolInputs[1].CheckNumericRange(ref rangeCheckMC, 0) & mcolInputs[2].CheckNumericRange(ref rangeCheckMC)) {
                    Perc_basis = (VB6Helpers.CDec(mcolInputs[1].Value));
                    MaxTemp = (VB6Helpers.CDec(mcolInputs[2].Value));
                    // Bands use strict less-than tests, so an exact boundary falls into the higher
                    // band: 49.9 gives Null, 50 gives 3, 75 gives 2.2 and 99 moves on to the
                    // temperature table.
                    if ((Perc_basis < 50m)) {
                        result = VB6Helpers.Null;
                    }
                    else {
                        if ((Perc_basis < 75m)) {
                            result = 3m;
                        }
                        else {
                            if ((Perc_basis < 99m)) {
                                result = 2.2m;
                            }
                            else {
                                // Temperature is consulted only at 99 % and above, for example 60
                                // °F gives 3, 70 °F gives 3.2 and 81 °F gives 7.5.
                                if ((MaxTemp < 61m)) {
                                    result = 3m;
                                }
                                else {
                                    if ((MaxTemp < 71m)) {
                                        result = 3.2m;
                                    }
                                    else {
                                        if ((MaxTemp < 81m)) {
                                            result = 3.7m;
                                        }
                                        else {
                                            result = 7.5m;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A Null result is stored as the value even though no error occurred, and the
                    // monitor code below is still built only from the range checks.
                    ret.Value = result;
                }
                ret.MonitorCode = ((MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes(((MCEnum)(rangeCheckMC)), MCEnum.MC_Normal)));
                return ret;
            }
            catch (Exception exc) {
                // Errors are reported with code FS-180 and the source PID. The caller receives a
                // Null value flagged mcError, not an exception.
                VB6Helpers.SetError(exc);
                if ((irm != null)) {
                    irm.RaiseMsg(MsgTypeEnum.mteError, ("FS-180: " 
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
        /// lngCount is ignored. The status message goes out only when irm is non-null, and false is
        /// returned either way.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount) {
            if ((irm != null)) {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, ("Formula '" 
                                + (Name + "\' does not support a variable input quantity. Attempt to set input quantity will be ignored")));
            }
            return false;
        }
        
        /// <summary>
        /// Always false, matching the refusal in SetVariableInputQuantity.
        /// </summary>
        public bool SupportsVariableInputQuantity {
            get {
                return false;
            }
        }
    }
}
