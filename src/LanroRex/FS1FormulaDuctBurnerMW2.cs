/*
 * Computes a duct burner output in MW from four inputs held in a fixed-size input collection:
 * turbine heat input rate, turbine efficiency, HRSG heat input rate and HRSG efficiency, in that
 * index order. Callers fill Inputs and then call Result. Result warns that the formula is
 * obsolete, returns zero early when input 3 is down or not positive, range-checks all four inputs,
 * evaluates the formula and merges monitor codes. GetMUCheckers supplies the expected measurement
 * units for the same four positions, and the input count stays fixed at four.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaDuctBurnerMW2")]
    public class FS1FormulaDuctBurnerMW2 : FS1IFormula
    {
        /// <summary>
        /// Input slots are addressed 1 to 4 throughout, and their meaning follows the ARG numbering
        /// in FormulaTextWithPlaceholders.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaDuctBurnerMW2()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Fixes the collection at four inputs, and SetVariableInputQuantity refuses to change
            // that count.
            mcolInputs.Setup(4);
        }

        public string FormulaText
        {
            get
            {
                return "DuctBurnerMW = 0.293 * HRSGEfficiency * ((1-TurbineEfficiency)*TurbineHeatInputRate + HRSGHeatInputRate)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // ARGn maps to mcolInputs[n], so ARG4 is the efficiency multiplier applied to the
                // whole sum and ARG2 is the efficiency subtracted from one.
                return "[RESULT] = 0.293 * [ARG4] * ((1 - [ARG2]) * [ARG1] + [ARG3])";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            var c = new Collection6();
            FS1MUCheckerStandard muc = new FS1MUCheckerStandard();
            // The checker is sized from the same input count, so its MUInputs indices 1 to 4 line
            // up with the formula inputs.
            muc.Setup(Name, (int)(mcolInputs.Count));
            FS1IMUChecker mucIntf = muc;
            mucIntf.MUResult.ExpectedMeasUnits = "MW|MWe";
            mucIntf.MUInputs[1].ExpectedMeasUnits = "mmbtu/hr";
            // Ties input 1's denominator to input 3's, so the two heat rates must share a time
            // basis before Result adds them.
            mucIntf.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 3;
            // Inputs 2 and 4 expect an empty unit string, which matches their 0 to 1 range checks
            // in Result.
            mucIntf.MUInputs[2].ExpectedMeasUnits = "";
            mucIntf.MUInputs[3].ExpectedMeasUnits = "mmbtu/hr";
            mucIntf.MUInputs[4].ExpectedMeasUnits = "";
            c.Add(mucIntf);
            return c;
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
                return "DuctBurnerMW2";
            }
        }

        // 'FS-563: DuctBurnerMW method
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value functionReturnValue = default(FS1Value);

            bool boolFormulaOK = false;
            MonitorCodeEnum lngMCResult = default(MonitorCodeEnum);
            bool boolDone = false;

            try
            {
                boolFormulaOK = true;
                functionReturnValue = new FS1Value();

                // The obsolescence warning is raised on every call that has a message sink, before
                // any checks and whether or not the calculation succeeds.
                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteWarning, "FS-615: DUCTBURNERMW2 FORMULA IS OBSOLETE; it is problematic for 75 FFTL calculations. Use \"DBMW Complete\" instead." + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));

                //'Check this formula's monitor code first:
                if (MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) (mcolInputs[3].MonitorCode)))
                {
                    boolDone = true;
                }
                else if (VB6Helpers.IsNumeric(mcolInputs[(int)3].Value) && 0 >= VB6Helpers.CDec(mcolInputs[(int)3].Value))
                {
                    // A zero or negative input 3 also ends early, so it yields a value of 0
                    // instead of going through the range checks.
                    boolDone = true;
                }

                //'If the monitor code indicates 'not OK' then assign MonitorCode=Bad data,
                //'Value=0, for this constituent and end the function:
                if (boolDone)
                {
                    functionReturnValue.Value = 0;
                    // The early exit passes input 3's monitor code through unchanged, even when a
                    // non-positive value with a good code caused the exit.
                    functionReturnValue.MonitorCode = mcolInputs[3].MonitorCode;
                }
                else
                {
                    // The && chain stops at the first failed check, so lngMCResult holds the code
                    // from that check and later inputs are not examined.
                    boolFormulaOK = boolFormulaOK && mcolInputs[(int)1].CheckNumericRange(ref lngMCResult, 0);
                    boolFormulaOK = boolFormulaOK && mcolInputs[(int)2].CheckNumericRange(ref lngMCResult, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0, 1);
                    boolFormulaOK = boolFormulaOK && mcolInputs[(int)3].CheckNumericRange(ref lngMCResult, 0);
                    boolFormulaOK = boolFormulaOK && mcolInputs[(int)4].CheckNumericRange(ref lngMCResult, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0, 1);
                    // When a check fails, Value keeps whatever the new FS1Value holds by default,
                    // and only the monitor code is set below.
                    if (boolFormulaOK)
                    {
                        // Example: inputs 100, 0.4, 50 and 0.8 give 0.293 * 0.8 * (0.6 * 100 + 50)
                        // = 0.293 * 0.8 * 110 = 25.784.
                        functionReturnValue.Value = 0.293M * VB6Helpers.CDec(mcolInputs[(int)4].Value) * (((1 - VB6Helpers.CDec(mcolInputs[(int)2].Value)) * VB6Helpers.CDec(mcolInputs[(int)1].Value)) + VB6Helpers.CDec(mcolInputs[(int)3].Value));
                    }
                    // Only the range-check result and the codes of inputs 1 and 3 are merged, so
                    // the codes of inputs 2 and 4 do not reach the result.
                    functionReturnValue.MonitorCode = (MonitorCodeEnum) (MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) lngMCResult, (MCEnum) (mcolInputs[(int)1].MonitorCode)));
                    functionReturnValue.MonitorCode = (MonitorCodeEnum) (MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) functionReturnValue.MonitorCode, (MCEnum) (mcolInputs[(int)3].MonitorCode)));
                }

                return functionReturnValue;

            }
            catch (Exception exc)
            {
                VB6Helpers.SetError(exc);

                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-563: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");

                //'Formula was unsuccessful. We could empty this function's return value,
                //' ...but we don't; a formula should do that when its inputs
                //' are suspect or when the formula is obsolete. Since we don't know what happened
                //' but we do know that the formula didn't complete, set the quality codes of
                //' the return value to bad data and its value to empty and return the formula's
                //' return value to the caller:
                functionReturnValue.Value = VB6Helpers.Null;
                functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
                return functionReturnValue;

            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            // Returns false whether or not irm is present, and the input count stays at four.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
    }
}
