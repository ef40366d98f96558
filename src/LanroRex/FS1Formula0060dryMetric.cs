/*
 * Computes a stack gas flow rate in cubic meters per hour from eight numbered inputs, behind the
 * FS1IFormula interface. The constructor sizes the input collection to eight, and Inputs exposes
 * that same collection, which Result later reads. Result range-checks the inputs, evaluates the
 * formula in double precision and folds every input's monitor code into the returned FS1Value.
 * GetMUCheckers separately supplies the accepted unit spellings for the result and for each input.
 * The input count is fixed.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1Formula0060dryMetric")]
    public class FS1Formula0060dryMetric : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1Formula0060dryMetric()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // The count of eight must match the indices 1 through 8 used by GetMUCheckers and
            // Result; a smaller count would leave those lookups without a slot.
            this.mcolInputs.Setup(8);


        }

        public string FormulaText { get { return "StackFlow = 3600 * (1 - StackGasMoisture) * MetersPerSecond * Area * ((293.3/AbsoluteStackTemp) * (StackPressureAbsolute/760))"; } }

        /// <summary>
        /// Each [ARGn] stands for mcolInputs[n], and this text mirrors the expression evaluated in
        /// Result. It is not derived from that code, so the two must be edited together.
        /// </summary>
        public string FormulaTextWithPlaceholders { get { return "[RESULT] = 3600 * (1 - BSW) * 34.97 * [ARG7] * Sqrt([ARG2]) * Sqrt(TSA / (PS * GasDensityWet)) * [ARG6] * ((293.3 / TSA) * (PS / 760))\r\n  BSW = [ARG3] / 100\r\n  TSA = [ARG1] + 273.15\r\n  PS = [ARG4] + [ARG5]\r\n  GasDensityWet = [ARG8] * (1 - BSW) + 18 * BSW"; } }

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            FS1MUCheckerStandard newChecker = new FS1MUCheckerStandard();
            // Sizing the checker by the input count gives MUInputs one slot per input, addressed
            // with the same 1-based indices as mcolInputs.
            newChecker.Setup(this.Name, this.mcolInputs.Count);
            FS1IMUChecker c = newChecker;
            // Each alternative spelling accepted for a unit is separated by a pipe.
            c.MUResult.ExpectedMeasUnits = "m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr";
            c.MUInputs[1].ExpectedMeasUnits = "°C|degrees C|deg C|C";
            c.MUInputs[2].ExpectedMeasUnits = "mm H2O";
            c.MUInputs[3].ExpectedMeasUnits = "%|%H2O";
            c.MUInputs[4].ExpectedMeasUnits = "mm Hg";
            c.MUInputs[5].ExpectedMeasUnits = "mm Hg";
            c.MUInputs[6].ExpectedMeasUnits = "sq m|m^2|m2|square m|sqr m";
            c.MUInputs[7].ExpectedMeasUnits = "";
            c.MUInputs[8].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";
            var vbret = new Collection6();
            vbret.Add(c, null, null, null);
            return vbret;
        }

        public FS1Inputs Inputs
        {
            get
            {
                return this.mcolInputs;
            }
        }

        public string Name { get { return "Formula 0060dry Metric"; } }

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            double dblTSA;
            double dblPS;
            double dblBSW;
            double dblGasDensityWet;
            double dblResult;
            var vbret = default(FS1Value);
            bool blnCalcIsValid;
            C7mDP.MonitorCodeEnum lngInputMC;

            try
            {
                blnCalcIsValid = true;
                vbret = new FS1Value();
                // lngInputMC is passed by ref to every range check, so it collects the codes of
                // all failed checks. Because &= always evaluates its right side, a failing input
                // does not stop the later inputs from being checked.
                lngInputMC = default(C7mDP.MonitorCodeEnum);
                blnCalcIsValid &= this.mcolInputs[1].CheckNumericRange(ref lngInputMC, 0M);
                blnCalcIsValid &= this.mcolInputs[2].CheckNumericRange(ref lngInputMC, 0M);
                // Moisture is a percentage, bounded to 0–100 because it is later divided by 100
                // into a fraction.
                blnCalcIsValid &= this.mcolInputs[3].CheckNumericRange(ref lngInputMC, 0M, 100M);
                blnCalcIsValid &= this.mcolInputs[4].CheckNumericRange(ref lngInputMC, 500M, 900M);
                blnCalcIsValid &= this.mcolInputs[6].CheckNumericRange(ref lngInputMC, 0M);
                // Input 7 has no hard limits; it only has to be above 0.
                blnCalcIsValid &= this.mcolInputs[7].CheckNumericRange(ref lngInputMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M);
                blnCalcIsValid &= this.mcolInputs[8].CheckNumericRange(ref lngInputMC, 0M);
                if (blnCalcIsValid)
                {
                    // Input 5's lower bound is the negative of input 4, so by the same pattern as
                    // input 7 it keeps PS = input4 + input5 above zero. That prevents a zero or
                    // negative divisor under the square root. The check runs only after input 4
                    // has passed, so its value can be converted.
                    blnCalcIsValid &= this.mcolInputs[5].CheckNumericRange(ref lngInputMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -VB6Helpers.CDec(this.mcolInputs[4].Value));
                }

                if (blnCalcIsValid)
                {
                    dblBSW = ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[3].Value) / 100d;
                    dblTSA = ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[1].Value) + 273.15d;
                    dblPS = ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[4].Value) + ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[5].Value);
                    // Example: input1 = 150 gives TSA = 423.15; input3 = 10 gives BSW = 0.1;
                    // input8 = 29 gives GasDensityWet = 29 × 0.9 + 18 × 0.1 = 27.9; and inputs 4
                    // and 5 of 750 and 10 give PS = 760.
                    dblGasDensityWet = ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[8].Value) * (1d - dblBSW) + 18d * dblBSW;
                    // With PS = 760, the final factor reduces to 293.3 / TSA, about 0.6931 for the
                    // example above. The checks keep input 2 at zero or more and TSA at 273.15 or
                    // more, so neither square root is taken of a negative number.
                    dblResult = 3600d * (1d - dblBSW) * 34.97d * ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[7].Value) * Math.Sqrt(ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[2].Value)) * Math.Sqrt(dblTSA / (dblPS * dblGasDensityWet)) * ZaltaDex.UtilityFunctions.CDbl_(this.mcolInputs[6].Value) * (293.3d / dblTSA * (dblPS / 760d));
                    // When any check failed, this assignment is skipped and Value keeps what a new
                    // FS1Value holds. The monitor codes below are still combined in that case.
                    vbret.Value = VB6Helpers.CDec(dblResult);
                }

                // The combining starts from the range-check codes and then takes in each input's
                // own code in order 1 through 8. The returned code therefore reflects both range
                // failures and the state of every input.
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngInputMC, (ZaltaDex.MCEnum)this.mcolInputs[1].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[2].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[3].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[4].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[5].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[6].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[7].MonitorCode);
                vbret.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)vbret.MonitorCode, (ZaltaDex.MCEnum)this.mcolInputs[8].MonitorCode);
                return vbret;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    // The message carries the error number, the description and the source PID,
                    // and it is sent only when a message sink was given.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-391: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any exception the Value is cleared and the code is set to mcError. Because
                // of this, callers never receive a partially computed value.
                vbret.Value = VB6Helpers.Null;
                vbret.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return vbret;
            }
        }

        /// <summary>
        /// Nothing is changed here: the input count stays at eight, and the method reports a status
        /// message and returns false.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            return false;
        }

        public bool SupportsVariableInputQuantity { get { return false; } }
    }
}
