/*
 * Computes a corrected value from four numeric inputs: the first three are multiplied together,
 * then scaled by 20.9 / (20.9 - input 4). The constructor sizes the input collection to four
 * slots. Result range-checks those slots, computes the value and merges the monitor codes.
 * GetMUCheckers supplies one unit checker listing the accepted units for the result and each
 * input. The input count is fixed and cannot be changed.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0050Factor")]
    public class FS1Formula0050Factor : FS1IFormula
    {
        /// <summary>
        /// Slots 1 to 4 hold ARG1 to ARG4 of FormulaTextWithPlaceholders, in that order.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        public FS1Formula0050Factor()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Must run before Result or GetMUCheckers reads mcolInputs[1..4] or Count.
            mcolInputs.Setup(4);
        }

        public string FormulaText
        {
            get { return "result = MeasuredEmissionValue * ConversionFactor * FFactor * (20.9 / (20.9 - MeasuredO2Value))"; }
        }

        public string FormulaTextWithPlaceholders
        {
            get { return "[RESULT] = [ARG1] * [ARG2] * [ARG3] * (20.9 / (20.9 - [ARG4]))"; }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1IMUChecker mu;
            Collection6 mucOut = new Collection6();
            {
                var withBlock = new FS1MUCheckerStandard();
                // Sizing the checker from mcolInputs.Count creates MUInputs entries 1 to 4 for the
                // lines below.
                withBlock.Setup(this.Name, this.mcolInputs.Count);
                mu = withBlock;
                // Each string lists alternative units separated by '|'.
                mu.MUResult.ExpectedMeasUnits = "ng/J|ng/Joule|kg/GJ";
                mu.MUInputs[1].ExpectedMeasUnits = "ppm|mg/Nm3|mg/Nm^3";
                mu.MUInputs[2].ExpectedMeasUnits = "";
                mu.MUInputs[3].ExpectedMeasUnits = "dscf/MJ|scf/MJ|m3/MJ|m^3/MJ|dsm3/GJ|dsm^3/GJ";
                mu.MUInputs[4].ExpectedMeasUnits = "%|%O2";
            }
            mucOut.Add(mu, null, null, null);
            return mucOut;
        }

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public String Name
        {
            get { return "Formula 0050 Factor"; }

        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = null;
            C7mDP.MonitorCodeEnum MonitorCode = 0;

            try
            {
                Result = new FS1Value();
                // The non-short-circuit & makes every check run, so each one can update
                // MonitorCode even after an earlier one fails. If any check fails, Result.Value is
                // left unset and only the monitor codes are filled in.
                if (mcolInputs[1].CheckNumericRange(ref MonitorCode, decimal.Zero)
                    & mcolInputs[2].CheckNumericRange(ref MonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero)
                    & mcolInputs[3].CheckNumericRange(ref MonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, decimal.Zero)
                    & mcolInputs[4].CheckNumericDiluentRange(lngDilOp, ref MonitorCode))
                {
                    // Example: inputs 100, 1, 2 and 4.9 give 20.9 / 16 = 1.30625, so the result is
                    // 100 * 1 * 2 * 1.30625 = 261.25.
                    Result.Value = VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value) * (20.9m / (20.9m - VB6Helpers.CDec(mcolInputs[4].Value)));
                }

                // Starts from the code built up by the range checks, then folds in the codes of
                // inputs 1, 3 and 4 one at a time.
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)MonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);
                return Result;
            }
            catch (Exception exc)
            {
                VB6Helpers.SetError(exc);

                // The message carries the error number, its description and the source PID.
                if (irm != null)
                {
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-608: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any exception the value becomes Null and the monitor code becomes mcError.
                Result.Value = VB6Helpers.Null;
                Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return Result;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // Always returns false after an optional status message, so the input count stays at
            // four.
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }

        }
    }
}
