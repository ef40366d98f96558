/*
 * Computes a mass emission as 0.000001 times an emission rate times a fuel flow times a heat
 * value, all read from three one-based inputs. Callers fill the values through Inputs and then
 * call Result. Result range-checks every input, multiplies only when all checks pass, and folds
 * the inputs' monitor codes into the returned value. GetMUCheckers supplies the accepted units for
 * the result and each input. The input count is fixed at three.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0100")]
    public class FS1Formula0100 : FS1IFormula
    {
        public string FormulaText
        {
            get
            {
                return "MassOfEmissions = 1.0E-6 * EmissionRate * (FlowRateFuel_1 * GrossCaloricValueFuel_1)";
            }
        }

        /// <summary>
        /// Each [ARGn] placeholder stands for mcolInputs[n], and the 1.0E-6 factor is written out
        /// as 0.000001.
        /// </summary>
        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = 0.000001 * [ARG1] * [ARG2] * [ARG3]";
            }
        }

        /// <summary>
        /// Builds one standard checker sized to the input count, so the constructor's Setup(3) must
        /// already have run. Each pipe-separated list names the alternative units that are
        /// accepted.
        /// </summary>
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            FS1MUCheckerStandard MUChecker = new FS1MUCheckerStandard();
            FS1IMUChecker objMUChecker = MUChecker;
            MUChecker.Setup(Name, mcolInputs.Count);

            objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
            objMUChecker.MUInputs[1].ExpectedMeasUnits = "lb/mmbtu";
            objMUChecker.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh|hscf/hr|100scf/hr|hscfh|100scfh|kscf/hr|kscfh|lb/hr|lbs/hr|gal/hr|gals/hr|gph|klb/hr|klbs/hr";
            objMUChecker.MUInputs[2].IndexOfOtherDenominatorToMatchWithThisNumerator = 3;
            objMUChecker.MUInputs[3].ExpectedMeasUnits = "btu/scf|btu/hscf|btu/100scf|btu/kscf|btu/lb|btu/gal|btu/klb";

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
                return "Formula 0100";
            }
        }

        /// <summary>
        /// Always returns a new FS1Value. Its Value is set only when every range check passes, and
        /// its monitor code combines the check outcome with each input's code.
        /// </summary>
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            decimal decEmissionRate = Decimal.Zero;
            decimal decHeatInput = Decimal.Zero;
            FS1Value objValue = null;
            C7mDP.MonitorCodeEnum Result_MCCode = C7mDP.MonitorCodeEnum.mcGood;
            try
            {
                objValue = new FS1Value();
                // The single & (not &&) makes all three checks run even after one fails, so each
                // check can update Result_MCCode through its ref parameter.
                if (mcolInputs[1].CheckNumericRange(ref Result_MCCode, Decimal.Zero) & mcolInputs[2].CheckNumericRange(ref Result_MCCode, Decimal.Zero) & mcolInputs[3].CheckNumericRange(ref Result_MCCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, Decimal.Zero))
                {
                    // For example, 0.2 lb/mmbtu becomes 0.0000002. A flow of 1000 scf/hr times
                    // 1000 btu/scf gives 1000000, and the product is 0.2 lb/hr.
                    decEmissionRate = (decimal)(0.000001m * VB6Helpers.CDec(mcolInputs[1].Value));
                    decHeatInput = (decimal)(VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value));
                    objValue.Value = decEmissionRate * decHeatInput;
                }
                // Combines the codes one input at a time, in order 1, 2 and 3, each time starting
                // from the running result.
                objValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result_MCCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                objValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                objValue.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objValue.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                return objValue;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-058: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                // Any exception yields a Null value with mcError, and the caller always gets
                // an FS1Value back.
                objValue.Value = VB6Helpers.Null;
                objValue.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return objValue;
            }
        }

        /// <summary>
        /// Ignores lngCount, reports a status message when irm is given, and returns false,
        /// matching SupportsVariableInputQuantity.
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
        /// This collection is shared by Inputs, Result and GetMUCheckers.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        #region Constructor
        /// <summary>
        /// Because the constructor is protected internal, only code in this assembly or a subclass
        /// can create the formula.
        /// </summary>
        protected internal FS1Formula0100() : base()
        {
            Class_Initialize_VB6();
            return;
        }
        #endregion

        #region Initialize
        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(3);
            return;
        }
        #endregion
    }
}
