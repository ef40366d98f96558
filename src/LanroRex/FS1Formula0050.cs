/*
 * Computes an emission rate in lb/mmbtu from four inputs (emission value, molecular weight,
 * F-factor and O2 percent), scaled by 20.9/(20.9 − O2). The constructor sizes the input collection
 * to four slots, and callers fill them through Inputs before calling Result. GetMUCheckers
 * declares the expected units for the result and each input. Result range-checks the inputs,
 * computes in decimal and merges the monitor codes. Requests to change the input count are always
 * refused.
 */
using CodeArchitects.VB6Library;
using System;
namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1Formula0050")]
    public class FS1Formula0050 : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();
        private void Class_Initialize_VB6()
        {
            // Creates the four inputs, which are used with indices 1 through 4 here and in
            // GetMUCheckers.
            mcolInputs.Setup((4));
        }
        public string FormulaText
        {
            get
            {
                return "lb/mmbtu = MeasuredEmissionValue * 2.59E-9 * MolecularWeight * FFactor * (20.9 / (20.9 - MeasuredO2Value))";
            }
        }
        public string FormulaTextWithPlaceholders
        {
            get
            {
                // [ARG1] to [ARG4] map to inputs 1 to 4 in order, and 0.00000000259 equals the
                // 2.59E-9 in FormulaText.
                return "[RESULT] = [ARG1] * 0.00000000259 * [ARG2] * [ARG3] * (20.9 / (20.9 - [ARG4]))";
            }
        }
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            FS1MUCheckerStandard mucStandard = new FS1MUCheckerStandard();
            // Sizing by mcolInputs.Count gives one unit slot per input, so MUInputs[1] to [4] line
            // up with the inputs used in Result.
            mucStandard.Setup(Name, mcolInputs.Count);
            FS1IMUChecker muc = mucStandard;
            muc.MUResult.ExpectedMeasUnits = "lb/mmbtu";
            muc.MUInputs[1].ExpectedMeasUnits = "ppm";
            // Input 2 gets an empty expected unit string, while inputs 3 and 4 list units
            // separated by '|'.
            muc.MUInputs[2].ExpectedMeasUnits = "";
            muc.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
            muc.MUInputs[4].ExpectedMeasUnits = "%|%O2";
            var retval = new Collection6();
            retval.Add(muc);
            return retval;
        }
        public FS1Inputs Inputs
        {
            get
            {
                return mcolInputs;
            }
        }
        public string Name
        {
            get
            {
                return ("Formula 0050");
            }
        }
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value retval = null;
            // Starts as good, and each range check below can change it through ref.
            C7mDP.MonitorCodeEnum mc = C7mDP.MonitorCodeEnum.mcGood;
            try
            {
                retval = new FS1Value();
                // Non-short-circuit & makes every range check run, so each one can add its status
                // to mc even after an earlier one fails.
                if (mcolInputs[1].CheckNumericRange(ref mc, 0) & mcolInputs[2].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) & mcolInputs[3].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) & mcolInputs[4].CheckNumericDiluentRange(lngDilOp, ref mc))
                {
                    // Example: inputs 100, 64, 9780 and 3 give 100 × 2.59E-9 × 64 × 9780 ×
                    // (20.9/17.9), about 0.1893. An O2 value of 20.9 makes the divisor zero, so
                    // the decimal division throws and control reaches the catch. If any check
                    // fails, Value is not assigned here.
                    retval.Value = (VB6Helpers.CDec(mcolInputs[(1)].Value) * 0.00000000259m * VB6Helpers.CDec(mcolInputs[(2)].Value) * VB6Helpers.CDec(mcolInputs[(3)].Value) * (20.9m / (20.9m - VB6Helpers.CDec(mcolInputs[(4)].Value))));
                }
                // Status codes are merged only from mc and inputs 1, 3 and 4, in that order.
                // Input 2's code is not merged here.
                retval.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mc, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                retval.MonitorCode = ((C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(((ZaltaDex.MCEnum)(retval.MonitorCode)), ((ZaltaDex.MCEnum)(mcolInputs[(3)].MonitorCode))));
                retval.MonitorCode = ((C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(((ZaltaDex.MCEnum)(retval.MonitorCode)), ((ZaltaDex.MCEnum)(mcolInputs[(4)].MonitorCode))));
                return retval;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if ((irm != null))
                {
                    // The message holds the error number, its description and the source PID as
                    // text, and it is sent only when irm is present.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, (("FS-052: ") + VB6Helpers.CStr(VB6Helpers.Err.Number) + (", ") + VB6Helpers.Err.Description + ("   PID=") + (ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID))));
                }
                // On any exception the value becomes Null and the monitor code is forced to mcError,
                // replacing any merged codes.
                retval.Value = (VB6Helpers.Null);
                retval.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return retval;
            }
        }
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if ((irm != null))
            {
                // This is only a status message, and the method returns false with the input count
                // still four.
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, (("Formula '") + (Name) + ("' does not support a variable input quantity. Attempt to set input quantity will be ignored")));
            }
            return false;
        }
        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Runs the initializer, so Inputs already has four slots when the formula is first used.
        /// </summary>
        protected internal FS1Formula0050()
        {
            Class_Initialize_VB6();
        }
    }
}
