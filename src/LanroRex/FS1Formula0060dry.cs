/*
 * Computes a flow result from eight fixed inputs behind the FS1IFormula interface. The constructor
 * sizes the shared input collection to eight slots. Callers fill it through Inputs and then call
 * Result, which range-checks the inputs into one running monitor code. Only when every check
 * passes does Result evaluate the formula, and it then folds each input's own monitor code into
 * the result's code. GetMUCheckers reports the measurement units expected for the result and for
 * each input, and requests to change the input count are refused.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mMsgs;
using C7mDP;

namespace LanroRex
{
    #region VB6 Class Support Declarations
    [VB6ObjectAttribute("LanroRex.FS1Formula0060dry")]
    #endregion
    public class FS1Formula0060dry : FS1IFormula
    {
        #region Class Support Code
        /// <summary>
        /// Runs initialization so Inputs already has its eight slots before any caller reads or
        /// fills it.
        /// </summary>
        protected internal FS1Formula0060dry() {
            Class_Initialize_VB6();
            }

        private void Class_Initialize_VB6() {
            mcolInputs.Setup(8);
            }
        #endregion

        /// <summary>
        /// Shared by Inputs, GetMUCheckers (for the checker size) and Result, which reads it by
        /// indexes 1 to 8.
        /// </summary>
        FS1Inputs mcolInputs = new FS1Inputs();

        #region Interface Implementation
        public string FormulaText
        {
            get
            {
                return "StackFlow = 3600 * (1 - StackGasMoisture) * FeetPerSecond * Area * ((528/AbsoluteStackTemp) * (StackPressureAbsolute/29.92))";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // Each [ARGn] corresponds to mcolInputs[n] in Result, and the BSW, TSA, PS and
                // GasDensWet lines match the intermediate values Result computes in the same
                // order.
                return "[RESULT] = 3600 * (1 - BSW) * 85.49 * [ARG7] * Sqrt([ARG2]) * Sqrt(TSA / (PS * GasDensWet)) * [ARG6] * ((528 / TSA) * (PS / 29.92))\r\n"
                        + "  BSW = [ARG3] / 100\r\n"
                        + "  TSA = [ARG1] + 460\r\n"
                        + "  PS = [ARG4] + [ARG5]\r\n"
                        + "  GasDensWet = [ARG8] * (1 - BSW) + 18 * BSW";
            }
        }
        /// <summary>
        /// Builds one standard checker sized to the input count, and every call returns a new
        /// collection holding only that checker.
        /// </summary>
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            Collection6 result = new Collection6();
            FS1MUCheckerStandard mucStandard = new FS1MUCheckerStandard();
            mucStandard.Setup(this.Name, this.mcolInputs.Count);
            FS1IMUChecker muc = mucStandard;

            // Each string lists several unit spellings joined by '|', and input 7 is given an
            // empty string.
            muc.MUResult.ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";
            muc.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
            muc.MUInputs[2].ExpectedMeasUnits = "inches H2O|inch H2O|in H2O";
            muc.MUInputs[3].ExpectedMeasUnits = "%|%H2O";
            muc.MUInputs[4].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            muc.MUInputs[5].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            muc.MUInputs[6].ExpectedMeasUnits = "sq ft|ft2|ft^2|square feet|square ft|sqr ft";
            muc.MUInputs[7].ExpectedMeasUnits = "";
            muc.MUInputs[8].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";

            result.Add(muc);

            return result;
        }
        
        public FS1Inputs Inputs {
            get { return mcolInputs; }
        }

        public string Name {
            get{ return "Formula 0060dry";}
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value result = null;
            double sngPS=0;
            double sngTSA=0;
            double sngMoisture=0;
            double sngGasDensWet=0;
            double sngFlow=0;
            bool blnAllGood=false;
            MonitorCodeEnum lngMCTemp = MonitorCodeEnum.mcGood;
            try
            {
                blnAllGood = true;

                result = new FS1Value();

                // '&=' lets every check run even after one fails, so each can still update
                // lngMCTemp. Input 3 is checked with 0 and 100, and input 4 with 20 and 35.
                blnAllGood &= mcolInputs[1].CheckNumericRange(ref lngMCTemp, 0);
                blnAllGood &= mcolInputs[2].CheckNumericRange(ref lngMCTemp, 0);
                blnAllGood &= mcolInputs[3].CheckNumericRange(ref lngMCTemp, 0, 100);
                blnAllGood &= mcolInputs[4].CheckNumericRange(ref lngMCTemp, 20, 35);
                blnAllGood &= mcolInputs[6].CheckNumericRange(ref lngMCTemp, 0);
                blnAllGood &= mcolInputs[7].CheckNumericRange(ref lngMCTemp, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
                blnAllGood &= mcolInputs[8].CheckNumericRange(ref lngMCTemp, 0);

                if (blnAllGood)
                {
                    // Input 5 is checked only after the others pass, because its argument is built
                    // from input 4's value. For example, input 4 = 29.5 passes -29.5.
                    blnAllGood &= mcolInputs[5].CheckNumericRange(ref lngMCTemp, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -VB6Helpers.CDec(mcolInputs[4].Value));
                }

                if (blnAllGood)
                {
                    // Worked example: input 3 = 10 gives BSW 0.1, input 1 = 300 gives TSA 760,
                    // inputs 4 and 5 of 29.5 and 0.5 give PS 30, and input 8 = 29 gives GasDensWet
                    // 29*0.9 + 18*0.1 = 27.9.
                    sngMoisture = UtilityFunctions.CDbl_(mcolInputs[3].Value) / 100f;
                    sngTSA = UtilityFunctions.CDbl_(mcolInputs[1].Value) + 460;
                    sngPS = UtilityFunctions.CDbl_(mcolInputs[4].Value) + UtilityFunctions.CDbl_(mcolInputs[5].Value);

                    sngGasDensWet = UtilityFunctions.CDbl_(mcolInputs[8].Value) * (1 - sngMoisture) + 18 * sngMoisture;

                    // Evaluates the placeholder formula term by term. When a check failed, this is
                    // skipped and Value keeps whatever a new FS1Value holds.
                    sngFlow = 3600 * (1 - sngMoisture) * 85.49 * UtilityFunctions.CDbl_(mcolInputs[7].Value) * Math.Sqrt(UtilityFunctions.CDbl_(mcolInputs[2].Value)) * Math.Sqrt(sngTSA / (sngPS * sngGasDensWet)) * VB6Helpers.CDbl(mcolInputs[6].Value) * (528 / sngTSA * (sngPS / 29.92));
                    result.Value = VB6Helpers.CDec(sngFlow);

                }

                // Runs whether or not the checks passed, starting from the range-check code and
                // combining in the codes of inputs 1 through 8 one at a time.
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMCTemp, (MCEnum)mcolInputs[1].MonitorCode);
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[5].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[6].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[7].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[8].MonitorCode));
                
                return result;
            }
            catch (Exception ex) 
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    // The message carries the error number, its description and the source PID as
                    // text.
                    irm.RaiseMsg(MsgTypeEnum.mteError,
                        "FS-053: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }
                // Any exception gives a null value with mcError, so callers always get a
                // result object, never an exception.
                result.Value = VB6Helpers.Null;
                result.MonitorCode = MonitorCodeEnum.mcError;
                return result;
            }
        }
        /// <summary>
        /// Input count is fixed at eight, so a resize request is refused with a status message and false.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        }

        /// <summary>
        /// Matches SetVariableInputQuantity, which always returns false.
        /// </summary>
        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }
        #endregion

    }
}
