/*
 * Converts a stack flow in kscfh to a mass emission by multiplying it by 1000 and by 29 and
 * dividing by a conversion constant from the second input. Callers fill both one-based inputs
 * through Inputs before calling Result. Result range-checks both inputs, computes only when both
 * checks pass, and merges the check outcome with each input's monitor code. GetMUCheckers ties the
 * result's units to the flow input.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0120")]
    public class FS1Formula0120 : FS1IFormula
    {
        public string FormulaText
        {
            get
            {
                return "Emission = (StackFlowRate_kscfh * 1000 * MolecularWeightOfAir) / ConversionConstant";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // [ARG1] is the flow from mcolInputs[1], [ARG2] is the constant from
                // mcolInputs[2], and 29 is the fixed molecular weight.
                return "[RESULT] = ([ARG1] * 1000 * 29) / [ARG2]";
            }
        }

        /// <summary>
        /// Builds a single standard checker sized to the two inputs. The result must be in lb/hr,
        /// and its denominator is matched against input 1 by index.
        /// </summary>
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            FS1MUCheckerStandard MUChecker = new FS1MUCheckerStandard();
            FS1IMUChecker objMUChecker = MUChecker;
            MUChecker.Setup(Name, mcolInputs.Count);

            objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
            objMUChecker.MUInputs[1].ExpectedMeasUnits = "kscf/hr|kscfh";
            objMUChecker.MUInputs[2].ExpectedMeasUnits = "";

            Collection6 ret = new Collection6();
            ret.Add(objMUChecker, null, null, null);
            return ret;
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
                return "Formula 0120";
            }
        }

        /// <summary>
        /// Always returns a new FS1Value. If either range check fails, Value is left unset, but the
        /// monitor codes are still combined.
        /// </summary>
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value objValue = null;
            C7mDP.MonitorCodeEnum Result_MCCode = C7mDP.MonitorCodeEnum.mcGood;
            try
            {
                objValue = new FS1Value();
                // The single & evaluates both checks even when the first fails, so both can update
                // Result_MCCode.
                if (mcolInputs[1].CheckNumericRange(ref Result_MCCode, Decimal.Zero) & mcolInputs[2].CheckNumericRange(ref Result_MCCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, Decimal.Zero))
                {
                    // For example, 2 kscfh gives 2 * 1000 * 29 = 58000; divided by a constant of
                    // 385 this is about 150.65. A constant of zero makes the division throw, which
                    // ends in the mcError path.
                    objValue.Value = VB6Helpers.CDec(mcolInputs[1].Value) * 1000m * 29m / VB6Helpers.CDec(mcolInputs[2].Value);
                }
                // Merges the check outcome with input 1's code first, then merges that result with
                // input 2's code.
                objValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result_MCCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                objValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                return objValue;
            }
            catch (Exception ex)
            {
                // Any exception, including a zero divisor, reports FS-059 with the source PID when
                // irm is given. It then returns a Null value marked mcError.
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-059: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                objValue.Value = VB6Helpers.Null;
                objValue.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return objValue;
            }
        }

        /// <summary>
        /// Ignores lngCount and returns false, optionally raising a status message, because the
        /// input count is fixed at two.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
        /// Created with the instance and sized to two by Class_Initialize_VB6. Result and
        /// GetMUCheckers both read it.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        #region Constructor
        protected internal FS1Formula0120() : base()
        {
            Class_Initialize_VB6();
            return;
        }
        #endregion

        #region Initialize
        private void Class_Initialize_VB6()
        {
            // Must run before GetMUCheckers, which reads mcolInputs.Count, and before Result,
            // which indexes inputs 1 and 2.
            mcolInputs.Setup(2);
            return;
        }
        #endregion
    }
}
