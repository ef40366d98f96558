/*
 * Computes a CO2-corrected emission value from three inputs: a measured emission, the flue-gas
 * CO2, and a reference CO2. It does this as one formula behind the FS1IFormula interface. The
 * constructor sizes the input collection to three. Callers then fill Inputs 1 to 3, and Result
 * range-checks them before multiplying ARG1 by ARG3 over ARG2. GetMUCheckers supplies the expected
 * measurement-unit strings for the result and for each input, and the input count cannot be
 * changed.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;

namespace LanroRex {
    [VB6Object("LanroRex.FS1Formula0040")]
    public class FS1Formula0040 : FS1IFormula {
        private void Class_Initialize_VB6() {
            // Creates the three input slots that Result and GetMUCheckers address by indexes 1 to
            // 3. It runs from the constructor, so Inputs is already sized before any caller fills
            // it.
            mcolInputs.Setup(3);
        }
        public string FormulaText {
            get => "CorrectedEmissionValue = MeasuredEmissionValue * DesiredCO2Correction / CO2InFlueGas";
        }
        public string FormulaTextWithPlaceholders {
            // ARG numbers map to Inputs indexes, so ARG2 is the divisor and ARG3 the multiplier,
            // in the reverse of the order the named text lists them.
            get => "[RESULT] = [ARG1] * ([ARG3] / [ARG2])";
        }
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm) {
            FS1MUCheckerStandard cStandard = new FS1MUCheckerStandard();
            // Sizing the checker from the input count keeps MUInputs indexes aligned with Inputs,
            // so slots 1 to 3 exist for the assignments below.
            cStandard.Setup(Name, this.mcolInputs.Count);
            FS1IMUChecker cResult = cStandard;
            cResult.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
            cResult.MUInputs[1].ExpectedMeasUnits = "ppm";
            cResult.MUInputs[2].ExpectedMeasUnits = "%|%CO2";
            cResult.MUInputs[3].ExpectedMeasUnits = "%|%CO2";
            Collection6 colReturn = new Collection6();
            colReturn.Add(cResult); //no key, no before, no after
            return colReturn;
        }

        private FS1Inputs mcolInputs = new FS1Inputs();

        public FS1Inputs Inputs { get => mcolInputs; }

        public string Name { get => "Formula 0040"; }

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
            FS1Value functionReturnValue = null;
            MonitorCodeEnum mc = MonitorCodeEnum.mcGood;
            try {
                bool bolSuccess = true;

                functionReturnValue = new FS1Value();

                if (bolSuccess) {
                    // The single & does not short-circuit, so all three checks run and each can
                    // fold its code into mc even after an earlier one fails. If any check fails,
                    // Value is not assigned here.
                    if (this.mcolInputs[1].CheckNumericRange(ref mc)& this.mcolInputs[2].CheckNumericDiluentRange(lngDilOp,ref mc, true) & this.mcolInputs[3].CheckNumericRange(ref mc)) {
                        // Same as MeasuredEmissionValue * DesiredCO2Correction / CO2InFlueGas,
                        // with ARG2 as flue gas CO2 and ARG3 as the reference. Example: 100 ppm *
                        // (15 / 10) = 150 ppm corrected. ARG2 is checked as CO2, so a zero ARG2
                        // fails its range check.
                        functionReturnValue.Value = CDec(this.mcolInputs[1].Value) * (CDec(this.mcolInputs[3].Value) / CDec(this.mcolInputs[2].Value));
                    }
                }

                // The returned code merges the check result mc with the codes carried by inputs 1
                // and 2, in two steps.
                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)mc, (MCEnum)this.mcolInputs[1].MonitorCode);
                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes(
                    (MCEnum)functionReturnValue.MonitorCode,(MCEnum)this.mcolInputs[2].MonitorCode);

                return functionReturnValue;
            } catch (Exception caughtException) {
                SetError(caughtException);
                irm?.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError,"FS-054: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                // The result is never left holding a partial value after a failure; it is always
                // Null with mcError.
                functionReturnValue.Value = Null;
                functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
                return functionReturnValue;
            }
        }

        /// <summary>
        /// lngCount is ignored and false is returned every time, matching
        /// SupportsVariableInputQuantity, so the input count stays at three.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount) {
            irm?.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            return false;
        }

        public bool SupportsVariableInputQuantity { get => false; }

        /// <summary>
        /// Don't use this constructor.  Consumers of this should call 
        /// a 'new' Method in LanroRex.FS1FormulaFactory instead.
        /// </summary>
        protected internal FS1Formula0040() { Class_Initialize_VB6(); }
        
    }
}
