/*
 * Computes a stack flow value from four inputs: an O2 percentage, a fuel flow rate, a fuel gross
 * calorific value and an F-factor. The value is 1E-6 times the O2 correction 20.9 / (20.9 - O2)
 * times the product of the other three inputs. The constructor sizes the input collection to four
 * slots, which callers fill before calling Result. GetMUCheckers states the units each input and
 * the result must carry. Result range-checks the inputs, computes the value and merges the monitor
 * codes of the checks and inputs, and the class refuses any change to the input count.
 */
#pragma warning disable 109
#pragma warning restore 162
#pragma warning restore 219
#pragma warning restore 414
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using ZaltaDex;
using System;

namespace LanroRex
{

    // Base on FuelFlowRate,FuelGCV,O2 

    [VB6ObjectAttribute("LanroRex.FS1Formula0070")]
    public class FS1Formula0070 : FS1IFormula
    {
        /// <summary>
        /// Holds the inputs in positions 1 to 4 in the order O2, fuel flow, GCV, F-factor. Inputs
        /// exposes it, GetMUCheckers reads its count and Result reads its values.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1Formula0070()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Result and GetMUCheckers index positions 1 through 4, matching the placeholders ARG1
            // to ARG4.
            mcolInputs.Setup(4);
        }

        public string FormulaText { get { return "StackFlow =(1.0E-6)* (1 / ((20.9 - O2)/20.9))* (FFactor * FuelFlowRate * FuelGCV)"; } }

        /// <summary>
        /// ARG1 to ARG4 map in order to inputs 1 to 4 as read in Result: O2, fuel flow, GCV,
        /// F-factor.
        /// </summary>
        public string FormulaTextWithPlaceholders { get { return "[RESULT] = 0.000001 * (1 / ((20.9 - [ARG1]) / 20.9)) * [ARG2] * [ARG3] * [ARG4]"; } }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard standardChecker = new FS1MUCheckerStandard();
            standardChecker.Setup(Name, mcolInputs.Count);
            FS1IMUChecker c = standardChecker;


            // -- Expected Result

            //(1E-6) * (1/((20.9-O2)/20.9)) * FuelFlowRate (lb|lbs/hr) * FuelGCV(btu/lb) * FFactor (dscf/mmbtu)
            c.MUResult.ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";
            c.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;


            // -- Expected Inputs
            c.MUInputs[1].ExpectedMeasUnits = "%|%O2";




            c.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh|hscf/hr|100scf/hr|hscfh|100scfh|lb/hr|lbs/hr|gal/hr|gals/hr|gph|klb/hr|klbs/hr";
            // Index 3 points at the GCV input. Its denominator (lb, scf, gal, klb) pairs with this
            // flow's numerator, so a flow in lb/hr times a GCV in btu/lb leaves btu/hr.
            c.MUInputs[2].IndexOfOtherDenominatorToMatchWithThisNumerator = 3; // FuelFlow : - units reflected in express of Result

            c.MUInputs[3].ExpectedMeasUnits = "btu/scf|btu/hscf|btu/100scf|btu/lb|btu/gal|btu/klb";

            c.MUInputs[4].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";

            var result = new Collection6();
            result.Add(c);

            return result;
        }

        public FS1Inputs Inputs { get { return mcolInputs; } }

        public string Name { get { return "Formula 0070"; } }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            decimal decO2Term = default;
            decimal decInputProduct = default;

            FS1Value result = null;
            MonitorCodeEnum eMiscMonitorCode = default;
            result = new FS1Value();

            try
            {
                // The non-short-circuit & runs all four checks even after one fails, so each check
                // can add to eMiscMonitorCode. If any check fails, Value is left unset, but the
                // monitor codes below are still combined.
                if (mcolInputs[1].CheckNumericDiluentRange(lngDilOp, ref eMiscMonitorCode) & mcolInputs[2].CheckNumericRange(ref eMiscMonitorCode, 0m) & mcolInputs[3].CheckNumericRange(ref eMiscMonitorCode) & mcolInputs[4].CheckNumericRange(ref eMiscMonitorCode))
                {
                    //(1E-6) * (1/((20.9-O2)/20.9)) * FuelFlowRate (lb|lbs/hr) * FuelGCV(btu/lb) * FFactor (dscf/mmbtu)
                    decO2Term = 0.000001m * (1 / ((20.9m - VB6Helpers.CDec(mcolInputs[1].Value)) / 20.9m));
                    // Worked example: O2 = 10.45 gives 1 / ((20.9 - 10.45) / 20.9) = 2, so
                    // decO2Term = 0.000002. Flow 1000, GCV 20000, FFactor 9000 gives decInputProduct =
                    // 1.8E11, and the result is 360000. O2 = 20.9 divides by zero and ends in the
                    // catch.
                    decInputProduct = VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value) * VB6Helpers.CDec(mcolInputs[4].Value);
                    result.Value = decO2Term * decInputProduct;
                }

                // Folds the check code and then each input's own monitor code into the result, one
                // at a time. This runs whether or not the value was computed.
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)eMiscMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);
                return result;
            }
            catch (Exception exc)
            {
                // Division by zero at O2 = 20.9 or a failed conversion ends up here. The message
                // is raised only when irm is supplied, and the result then carries a Null value
                // with mcError.
                VB6Helpers.SetError(exc);
                {
                    if (!ReferenceEquals(irm, null))
                    {
                        irm.RaiseMsg(MsgTypeEnum.mteError, "FS-055: " + CodeArchitects.VB6Library.VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                    }
                    result.Value = VB6Helpers.Null;
                    result.MonitorCode = MonitorCodeEnum.mcError;
                    return result;
                }
            }
        }

        /// <summary>
        /// Always returns false and changes nothing, so the input count stays at four.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (!ReferenceEquals(irm, null))
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
    }
}
