/*
 * Computes a correction factor from three fixed inputs: barometric pressure in inches of mercury,
 * relative humidity in percent and temperature in degrees Fahrenheit. Result range-checks the
 * inputs, then runs them through a chain of steps: Rankine temperature, pressure, saturation and
 * partial vapour pressure, then the intermediate Mam, from which the result follows. It folds
 * every input's monitor code into the returned value. GetMUCheckers states the units each input
 * and the result are expected to carry, indexed the same way as the inputs.
 */
using CodeArchitects.VB6Library;
using System;
using System.Linq;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaISOCorrection")]
    public class FS1FormulaISOCorrection : FS1IFormula
    {
        /// <summary>
        /// Holds the three inputs, addressed 1 through 3: pressure, humidity and temperature.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        public FS1FormulaISOCorrection()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // The count set here is the count GetMUCheckers passes on, so its MUInputs indexes 1
            // to 3 line up with these inputs.
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get { return "ISO Correction = (lengthy formula)"; }
        }

        /// <summary>
        /// ARG1, ARG2 and ARG3 stand for inputs 1, 2 and 3, and the steps follow the same order as
        /// Result.
        /// </summary>
        public string FormulaTextWithPlaceholders
        {
            get
            {
                return
                    "[RESULT] = 1 / (0.02537 + (12.8672 / Mam))\r\n" +
                    "  DegR = [ARG3] + 459.67\r\n" +
                    "  Patm = (33.86 * [ARG1]) / 68.943\r\n" +
                    "  Pws = Exp(-10440.39708 / DegR - 11.2946496 - 0.027022355 * DegR + 0.00001289036 * DegR^2 - 2.478068 * (10^-9) * DegR^3 + 6.5459673 * Log(DegR))\r\n" +
                    "  Pw = ([ARG2] * Pws) / 100\r\n" +
                    "  Mam = 53.35 * (DegR / (Patm * 144)) * (1 + 1.6078 * 0.62198 * (Pw / (Patm - Pw)))\r\n" +
                    "  Exp() = e raised to power\r\n" +
                    "  Log() = natural logarithm";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard mucResult = new FS1MUCheckerStandard();
            mucResult.Setup(Name, mcolInputs.Count);

            FS1IMUChecker mucChecker = mucResult;
            // Each expected-units string lists accepted spellings separated by "|".
            mucChecker.MUResult.ExpectedMeasUnits = "ppm";
            mucChecker.MUInputs[1].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            mucChecker.MUInputs[2].ExpectedMeasUnits = "%|%H2O";
            mucChecker.MUInputs[3].ExpectedMeasUnits = "°F|degrees F|deg F|F";

            Collection6 colCheckers = new Collection6();
            colCheckers.Add(mucChecker, null, null, null);
            return colCheckers;
        }

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
        {
            get { return "ISO Correction"; }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value functionReturnValue = default(FS1Value);

            C7mDP.MonitorCodeEnum enmWorkMC = 0;

            double dblDegR;
            double dblPatm;
            double dblPws;
            double dblPw;
            double dblMam;
            double dblResult;

            try
            {
                functionReturnValue = new FS1Value();

                // All three checks run because & does not short-circuit, so every input records
                // its status in enmWorkMC even when an earlier one fails. Input 1 has no minimum or
                // maximum but must be above 0.
                // Humidity is limited to 0 through 100 percent.
                if (mcolInputs[1].CheckNumericRange(ref enmWorkMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) & mcolInputs[2].CheckNumericRange(ref enmWorkMC, 0, 100) & mcolInputs[3].CheckNumericRange(ref enmWorkMC))
                {
                    // Fahrenheit to Rankine, e.g. 70 °F becomes 529.67.
                    dblDegR = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[3].Value) + 459.67;
                    // Scales inches of mercury by 33.86 and divides by 68.943, e.g. 29.92 becomes
                    // 1013.09 / 68.943 ≈ 14.69.
                    dblPatm = (33.86 * ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[1].Value)) / 68.943;
                    // Saturation vapour pressure depends on temperature alone, as the exponential
                    // of a cubic in DegR plus a log term.
                    dblPws = Math.Exp(-10440.39708 / dblDegR - 11.2946496 - 0.027022355 * dblDegR + 0.00001289036 * Math.Pow(dblDegR, 2) - 2.478068 * Math.Pow(10, -9) * Math.Pow(dblDegR, 3) + 6.5459673 * Math.Log(dblDegR));
                    // Relative humidity in percent scales the saturation pressure, so 50 halves
                    // it.
                    dblPw = (ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[2].Value) * dblPws) / 100;
                    // The humidity term uses the share of Pw against the dry part Patm − Pw.
                    dblMam = 53.35 * (dblDegR / (dblPatm * 144)) * (1 + 1.6078 * 0.62198 * (dblPw / (dblPatm - dblPw)));
                    dblResult = 1 / (0.02537 + 12.8672 / dblMam);
                    functionReturnValue.Value = VB6Helpers.CDec(dblResult);
                }

                // Runs even when a range check failed, so the returned MonitorCode carries the
                // failure while Value is left unset. The range-check code is combined with input
                // 1's code first, then the running result with inputs 2 and 3.
                functionReturnValue.MonitorCode = (C7mDP.MonitorCodeEnum) (ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(((ZaltaDex.MCEnum) enmWorkMC), ((ZaltaDex.MCEnum) mcolInputs[1].MonitorCode)));
                functionReturnValue.MonitorCode = (C7mDP.MonitorCodeEnum) (ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(((ZaltaDex.MCEnum) functionReturnValue.MonitorCode), ((ZaltaDex.MCEnum) mcolInputs[2].MonitorCode)));
                functionReturnValue.MonitorCode = (C7mDP.MonitorCodeEnum) (ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(((ZaltaDex.MCEnum) functionReturnValue.MonitorCode), ((ZaltaDex.MCEnum) mcolInputs[3].MonitorCode)));
                return functionReturnValue;
            }
            catch (Exception exn)
            {
                VB6Helpers.SetError(exn);
                // The message carries the FS-614 tag, the error number and description, and the
                // source PID as text, and is sent only when irm is given.
                if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-614: " + Convert.ToString(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                // On any exception the caller gets a Null value flagged mcError rather than a
                // thrown error.
                functionReturnValue.Value = VB6Helpers.Null;
                functionReturnValue.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return functionReturnValue;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // The requested count is ignored and the input count stays at three.
            if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }
    }
}
