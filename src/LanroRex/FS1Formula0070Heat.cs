/*
 * Computes a stack flow from an O2 percentage, a heat input rate and an F-factor, scaling their
 * product by 20.9 / (20.9 - O2). The constructor fixes the inputs at three; callers fill them and
 * then call Result, which validates each input, computes a value only when all three pass, and
 * merges the inputs' monitor codes into the result. GetMUCheckers states the units expected for
 * the result and for each input position.
 */
using System;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1Formula0070Heat")]
    public class FS1Formula0070Heat : FS1IFormula
    {
        // Need this for VB6 compatibility
        protected internal FS1Formula0070Heat()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Inputs are addressed 1 to 3 everywhere below: 1 is O2, 2 is the heat input rate in
            // mmbtu/hr, 3 is the F-factor in scf/mmbtu.
            mcolInputs.Setup(3);
        }

        private FS1Inputs mcolInputs = new FS1Inputs();

        public string FormulaText// Implements FormulaText
        {
            get
            {
                return "StackFlow = (1 / ((20.9 - O2)/20.9)) * (FFactor * HeatInputRate)";
            }
        }

        public string FormulaTextWithPlaceholders// Implements FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = (1 / ((20.9 - [ARG1]) / 20.9)) * [ARG2] * [ARG3]";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)// Implements GetMUCheckers
        {
            FS1MUCheckerStandard mu = new FS1MUCheckerStandard();
            mu.Setup(Name, mcolInputs.Count);

            FS1IMUChecker muIf = mu;

            muIf.MUResult.ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";
            // The value 2 refers to input position 2, whose mmbtu/hr unit shares the per-hour
            // denominator with the result's units.
            muIf.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
            muIf.MUInputs[1].ExpectedMeasUnits = "%|%O2";
            muIf.MUInputs[2].ExpectedMeasUnits = "mmbtu/hr";
            muIf.MUInputs[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";

            Collection6 col = new Collection6();
            col.Add(muIf);  // Return collection with a single item
            return col;
        }

        public FS1Inputs Inputs// Implements Inputs
        {
            get
            {
                return mcolInputs;
            }
        }

        public string Name// Implements Name
        {
            get
            {
                return "Formula 0070 Heat";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)// Implements Result
        {
            FS1Value rslt = null;
            MonitorCodeEnum MC = MonitorCodeEnum.mcGood;

            try
            {
                // Created before validation so the catch block has an object to mark as an error.
                // Example: O2 = 10, heat input 100 and F-factor 9000 give 20.9 / 10.9 × 900000 ≈
                // 1,725,688 scf/hr. If O2 equals 20.9 and passes validation, the decimal division
                // throws and the catch path returns an error result.
                rslt = new FS1Value();

                // Validate all inputs
                if (mcolInputs[1].CheckNumericDiluentRange(lngDilOp, ref MC) & mcolInputs[2].CheckNumericRange(ref MC, 0M) & mcolInputs[3].CheckNumericRange(ref MC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M))
                {
                    // (1 / ((20.9 - O2)/20.9)) * (FFactor * HeatInputRate)

                    rslt.Value = (1 / ((20.9M - VB6Helpers.CDec(mcolInputs[1].Value)) / 20.9M)) * VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value);
                }

                // The checks above are joined with & rather than &&, so all three run and each can
                // update MC. When any check fails, Value stays unset and MC carries the reason. MC
                // is then merged with each input's own code in turn.
                rslt.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)MC, (MCEnum)mcolInputs[1].MonitorCode);
                rslt.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)rslt.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                rslt.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)rslt.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);

                if (irm != null)
                {
                    // The message includes the source PID so the failing calculation can be
                    // traced.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-561: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // Callers get a null value with an error code instead of an exception.
                rslt.Value = VB6Helpers.Null;
                rslt.MonitorCode = MonitorCodeEnum.mcError;
            }

            return rslt;
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)// Implements SetVariableInputQuantity
        {
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            // The input count always stays at three.
            return false;
        }

        public bool SupportsVariableInputQuantity// Implements SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
    }
}
