/*
 * Computes an oxygen-corrected emission value from four inputs: a measured emission, a measured O2
 * value, an O2 correction and an O2 factor. The result is input1 * ((input4 - input3) / (input4 -
 * input2)). The constructor sizes the input collection to four and callers fill those inputs.
 * Result then range-checks them, evaluates the formula and merges monitor codes into the returned
 * value. GetMUCheckers supplies the measurement units expected for each input and for the result.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0010adj")]
    public class FS1Formula0010adj : FS1IFormula
    {
        protected internal FS1Formula0010adj()
        {
            Class_Initialize_VB6();
        }
        #region Initialize/Terminate (VB6)
        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            // Four one-based inputs; ARG1 to ARG4 in the placeholder text and the indexes used in
            // Result and GetMUCheckers refer to them in this order.
            mcolInputs.Setup(4);
        }

        #endregion Initialize/Terminate (VB6)
        public string FormulaText
        {
            get
            {
                return "CorrectedEmissionValue = MeasuredEmissionValue * ((O2Factor - O2Correction) / (O2Factor - MeasuredO2Value))";
            }

        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = [ARG1] * (([ARG4] - [ARG3]) / ([ARG4] - [ARG2]))";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard muc = new FS1MUCheckerStandard();
            // Sizing the checker from the input count keeps MUInputs indexes 1 to 4 aligned with
            // the formula inputs.
            muc.Setup(Name, mcolInputs.Count);
            FS1IMUChecker iRes = muc;
            // Pipe-separated lists give alternative accepted spellings of the same unit.
            iRes.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
            iRes.MUInputs[1].ExpectedMeasUnits = "ppm";
            iRes.MUInputs[2].ExpectedMeasUnits = "%|%O2";
            iRes.MUInputs[3].ExpectedMeasUnits = "%|%O2";
            iRes.MUInputs[4].ExpectedMeasUnits = "%|%O2";
            Collection6 colMU = new Collection6();
            colMU.Add(iRes, null, null, null);
            return colMU;
        }

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
        {
            get { return "Formula 0010adj"; }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value oResult = null;
            MonitorCodeEnum oMC = MonitorCodeEnum.mcGood;

            try
            {
                oResult = new FS1Value();

                // The non-short-circuit & runs every check even after one fails, so each can
                // record its status in oMC; the formula is evaluated only when all checks pass,
                // otherwise Value is left unassigned.
                if (true
                    // NEW COMBINED CHECKING
                    & mcolInputs[1].CheckNumericRange(ref oMC, 0m)
                    & mcolInputs[2].CheckNumericDiluentRange(lngDilOp, ref oMC)
                    & mcolInputs[3].CheckNumericRange(ref oMC, 0, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 20m)
                    & mcolInputs[4].CheckNumericRange(ref oMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m, 22m)
                    )
                {
                    // Example: 100 ppm measured at 5 % O2, corrected to 3 % with factor 20.9,
                    // gives 100 * (17.9 / 15.9) ≈ 112.58. Decimal division throws if input 4
                    // equals input 2, which lands in the catch below.
                    oResult.Value = VB6Helpers.CDec(mcolInputs[1].Value) * (( VB6Helpers.CDec(mcolInputs[4].Value) - VB6Helpers.CDec(mcolInputs[3].Value)) / ( VB6Helpers.CDec(mcolInputs[4].Value) - VB6Helpers.CDec(mcolInputs[2].Value)));
                }

                // Combines the range-check status with the monitor codes of inputs 1 and 2; inputs
                // 3 and 4 contribute only through their range checks.
                oResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oMC, (MCEnum)mcolInputs[1].MonitorCode);
                oResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oResult.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

                return oResult;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    // The error number, description and source PID are reported before the result
                    // is marked as an error.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-318: " + (VB6Helpers.CStr(VB6Helpers.Err.Number) + (", " + (VB6Helpers.Err.Description + ("   PID=" + PIDFunctions.PIDToStr(lngSourcePID))))));
                }
                // A null value with mcError tells callers that no usable result exists.
                oResult.Value = VB6Helpers.Null;
                oResult.MonitorCode = MonitorCodeEnum.mcError;
                return oResult;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // This routine is called when we are inserting this formula into a test measure methodology.
            // When we insert a formula, we copy the number of inputs defined by this formula to the new
            // test measure methodology level formula.
            // Some formulas can handle a variable number of inputs, such as a formula that adds numbers.
            // This routine allows us to increase the number of inputs in the test measure methodoloy level.
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            // The input count is fixed at four, so the request is always refused.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }
    }

}
