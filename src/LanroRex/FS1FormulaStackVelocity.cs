/*
 * Computes stack gas velocity from six numbered inputs as an FS1IFormula. Construction sizes the
 * input collection, GetMUCheckers supplies the expected units for each slot, and Result
 * range-checks the slots, applies the formula and merges monitor codes. The input collection is
 * the only state, shared by Inputs, GetMUCheckers and Result. Errors inside Result are reported
 * through irm and returned as a Null value with an error monitor code.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using ZaltaDex;


namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaStackVelocity")]
    public class FS1FormulaStackVelocity : FS1IFormula
    {
        /// <summary>
        /// Called from the constructor so that the six input slots exist before any other member
        /// reads them; elsewhere the slots are addressed as 1 through 6.
        /// </summary>
        private void Class_Initialize_VB6()
        {
            // StackVelocity = 85.49 * PitotTubeConstant * Sqrt(DeltaP) * Sqrt(TSA/PS*GDW)
            // Concentrations must be at actual conditions(not diluted)
            mcolInputs.Setup(6);
        }

        public string FormulaText => @"StackVelocity = 85.49 * PitotTubeConstant * Sqrt(DeltaP) * Sqrt(TSA/PS*GDW)";

        /// <summary>
        /// ARG1 is a Fahrenheit temperature turned into Rankine, ARG3 and ARG4 are summed into
        /// static pressure, ARG2 is DeltaP, ARG5 the pitot constant and ARG6 the wet gas density.
        /// </summary>
        public string FormulaTextWithPlaceholders => "[RESULT] = 85.49 * [ARG5] * Sqrt([ARG2]) * Sqrt(TSA / (PS * GasDensityWet))\r\n  TSA = [ARG1] + 460\r\n  PS = [ARG3] + [ARG4]\r\n  GasDensityWet = [ARG6]";

        /// <summary>
        /// Returns a collection holding one standard checker; it is set up with the input count so
        /// that MUInputs 1 to 6 line up with the input slots, and each expected-units string lists
        /// accepted spellings separated by '|'.
        /// </summary>
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard standardChecker = new FS1MUCheckerStandard();
            FS1IMUChecker checker;
            Collection6 result = new Collection6();

            standardChecker.Setup(this.Name, mcolInputs.Count);
            checker = standardChecker;

            // Set "expected" units on each input and result
            checker.MUResult.ExpectedMeasUnits = "ft/sec|ft/s|fps|feet/sec|feet/second";  // result = units of velocity ( ft/sec)
            checker.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
            checker.MUInputs[2].ExpectedMeasUnits = "inches H2O|inch H2O|in H2O";
            checker.MUInputs[3].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";                       // Static pressure (inches Mercury)
            checker.MUInputs[4].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";                      // static pressure differential (inches Mercury)
            checker.MUInputs[5].ExpectedMeasUnits = "";                 // is a dimensionless quantity
            checker.MUInputs[6].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";                     // MW of wet stack gas

            result.Add(checker);
            return result;
        }

        public FS1Inputs Inputs => mcolInputs;

        public string Name => @"StackVelocity";

        /// <summary>
        /// Each check receives cmpdMCEnum by ref, and '&amp;=' does not short-circuit, so every
        /// check in the first group runs even after an earlier one fails.
        /// </summary>
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            double dblTSA = 0;
            double dblPS = 0;
            double dblDP = 0;
            double dblGDW = 0;
            FS1Value result = null;
            bool blnInputsAreValid = false;
            MonitorCodeEnum cmpdMCEnum = default(MonitorCodeEnum);

            try
            {
                blnInputsAreValid = true;
                result = new FS1Value();

                // Make sure the inputs have valid values
                blnInputsAreValid &= mcolInputs[1].CheckNumericRange(ref cmpdMCEnum, decimal.Zero);  // Must be > 0
                blnInputsAreValid &= mcolInputs[2].CheckNumericRange(ref cmpdMCEnum, decimal.Zero);  // Must be > 0
                blnInputsAreValid &= mcolInputs[3].CheckNumericRange(ref cmpdMCEnum, (decimal)20, (decimal)35);  // Check for 'unit malfunction value (20-35 inches Hg)'
                blnInputsAreValid &= mcolInputs[5].CheckNumericRange(ref cmpdMCEnum, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m);
                blnInputsAreValid &= mcolInputs[6].CheckNumericRange(ref cmpdMCEnum, (decimal)0);              // Must be >= 0

                if (blnInputsAreValid)
                {
                    // The limit passed for slot 4 is the negative of slot 3's value, so it is only
                    // built once slot 3 has passed; with slot 3 at 29.92 it is -29.92, the point
                    // where slot 3 plus slot 4 would be zero.
                    blnInputsAreValid &= mcolInputs[4].CheckNumericRange(ref cmpdMCEnum, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[3].Value));  // Go ahead and flag VOID inputs
                }

                if (blnInputsAreValid)
                {
                    // For example 68 °F gives 528 °R.
                    dblTSA = UtilityFunctions.CDbl_(mcolInputs[1].Value) + 460;  // temp (deg F) + 460 (deg R) = TSA (deg R)
                    dblPS = UtilityFunctions.CDbl_(mcolInputs[3].Value) + UtilityFunctions.CDbl_(mcolInputs[4].Value);
                    dblDP = UtilityFunctions.CDbl_(mcolInputs[2].Value);
                    dblGDW = UtilityFunctions.CDbl_(mcolInputs[6].Value);

                    // Worked case: pitot 0.84, DeltaP 1.0, TSA 528, PS 29.92 + (-0.08) = 29.84,
                    // GDW 28.8 gives 528 / 859.39 = 0.6144, root 0.7838, times 85.49 * 0.84 =
                    // 71.81, so about 56.29.
                    double dblResultVal = (85.49 * UtilityFunctions.CDbl_(mcolInputs[5].Value) * Math.Sqrt(dblDP) * Math.Sqrt(dblTSA / (dblPS * dblGDW)));  // Dimensionless, With mcolInputs(5) -> No unit check
                    result.Value = CodeArchitects.VB6Library.VB6Helpers.CDec(dblResultVal);
                }

                // Runs whether or not the inputs were valid, so a result without a value still
                // carries the range-check code folded with the monitor codes of inputs 1 through
                // 6, in that order.
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)cmpdMCEnum, (MCEnum)mcolInputs[1].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[5].MonitorCode));
                result.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[6].MonitorCode));

                return result;
            }
            catch (Exception exc)
            {
                // SetError loads the exception into Err so its number and description can go into
                // the message along with the source PID.
                CodeArchitects.VB6Library.VB6Helpers.SetError(exc);

                if (!(irm is null))
                {
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-578: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }
                result.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
                result.MonitorCode = MonitorCodeEnum.mcError;
                return result;
            }
        }

        /// <summary>
        /// The requested count is ignored and the answer is always false; the status message is
        /// sent only when irm is supplied.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (!(irm is null))
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            return false;
        }

        public bool SupportsVariableInputQuantity => false;

        // declare member variables
        private FS1Inputs mcolInputs = new FS1Inputs();
        /// <summary>
        /// Runs the VB6-style initializer so the input collection is set up before use.
        /// </summary>
        protected internal FS1FormulaStackVelocity()
            : base()
        {
            Class_Initialize_VB6();
        }
    }
}
