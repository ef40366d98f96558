using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;
using C7mMsgs;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace LanroRex
{
    // ================================================================
    //  Class
    // ================================================================
    /// <summary>
    /// 7m8 formulas classes.
    /// All DAS are calculated by using this class.
    /// </summary>
    [VB6ObjectAttribute("LanroRex.FS1FormulaD1h")]
    public class FS1FormulaD1h : FS1IFormula
    {
        #region Class variables

        /// <summary>
        /// Collection of Input values used by the formula.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        #endregion

        #region FS1IFormula implementation

        // Interface

        /// <summary>
        /// Property to return a display-only literal version of the formula fitting in the 7m8 formula classes convention.
        /// This is used when defining formulas for the MEFormula class.
        /// Example:  "X = A / B"   for a divide by formula
        /// </summary>
        public string FormulaText
        {
            get
            {
                // Formula D-1H:  SO2emissionrate= (2/7000) * 10^6 * (SO2Content/GCV)
                return "SO2EmissionRate = (2/7000) * 10^6 * (SO2Content/GCV)";
            }
        }

        /// <summary>
        /// Property to return a display-only literal version of the formula fitting in the 7m8 formula classes convention.
        /// where place holders have replaced arguments.
        /// Example:  "[RESULT] = [ARG1] / [ARG2]"   for a divide by formula
        /// </summary>
        public string FormulaTextWithPlaceholders
        {
            get
            {
                // Formula D-1H:  SO2emissionrate= (2/7000) * 10^6 * (SO2Content/GCV)
                return "[RESULT] = (2 / 7000) * 1000000 * ([ARG1] / [ARG2])";
            }
        }

        /// <summary>
        /// Define MUChecker members that do work in the Formula classe's
        /// GetMUCheckers function.
        /// </summary>
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard IMUC = new FS1MUCheckerStandard();
            IMUC.Setup(this.Name, this.Inputs.Count);

            Collection6 Checkers = new Collection6();

            // The result is checked against lb/mmbtu. The inputs must be in matching per-hscf or
            // per-100scf units, so the ratio comes out in btu terms that the 10^6 factor scales.
            IMUC.MUResult.ExpectedMeasUnits = "lb/mmbtu";

            // The list holds the accepted spellings of grains per 100 standard cubic feet,
            // separated by "|".
            IMUC.MUInputs[1].ExpectedMeasUnits = "gr/hscf|grains/hscf|grain/hscf|gr/100scf|grains/100scf|grain/100scf";
            // Index 2 refers to the GCV input, so the denominator of input 1 is matched against
            // the denominator of GCV.
            IMUC.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;

            IMUC.MUInputs[2].ExpectedMeasUnits = "btu/hscf|btu/100scf";

            Checkers.Add(IMUC, null, null, null);

            // Return Collection
            return Checkers;
        }

        /// <summary>
        /// Property to return the inputs used by this FS1Formula.
        /// </summary>
        public FS1Inputs Inputs
        {
            get
            {
                return mcolInputs;
            }
        }

        /// <summary>
        /// Property to return the name of each FS1 Formula class.
        /// For example, CO2EmissionRateC2ToCO2
        /// </summary>
        public string Name
        {
            get
            {
                // Formula D-1H:  SO2emissionrate = (2/7000)*10^6*(SO2Content/GCV)
                return "Formula D-1h";
            }
        }

        /// <summary>
        /// This function calculates the result based on the Inputs supplied in the Inputs array.
        /// </summary>
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value outvResult = null;
            MonitorCodeEnum monitorCode = default(MonitorCodeEnum);

            try
            {
                outvResult = new FS1Value();

                // The single & is not short-circuiting, so both range checks always run and each
                // can write its status into monitorCode. Changing it to && would skip the second
                // check whenever the first fails. The Value is only assigned when both inputs
                // pass.
                if (mcolInputs[1].CheckNumericRange(ref monitorCode, 0) & mcolInputs[2].CheckNumericRange(ref monitorCode, 0))
                {
                    // Result = (2/7000)*1000000*(SO2Content/GCV)
                    outvResult.Value = (2m / 7000m) * 1000000 * (VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value));
                }

                // The range-check status is merged with the status codes carried by inputs 1 and 2.
                outvResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)monitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                outvResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)outvResult.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

                return outvResult;

            }
            catch (Exception ex2)
            {
                // The error is recorded first, so Err.Number and Err.Description below describe
                // this exception.
                VB6Helpers.SetError(ex2);

                if (irm != null)
                {
                    // "FS-453" identifies this formula's failure in the message stream. The PID
                    // shows which source was being calculated.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-453: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any exception the result carries no value and is marked mcError, so
                // callers can tell a failed calculation from a computed one.
                outvResult.Value = VB6Helpers.Null;
                outvResult.MonitorCode = MonitorCodeEnum.mcError;

                return outvResult;
            }
        }

        /// <summary>
        /// Allows variable number of inputs specified at run-time.
        /// Only used for hourly opacity right now.
        /// Is set to false by default and should not be used for Formulas.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // The call is refused, and only a notice is raised. It is raised only when a message
            // sink is supplied.
            if (irm != null && !SupportsVariableInputQuantity)
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

            // This method always returns false here, because the input count is fixed at two.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }

        #endregion

        #region Class constructor and destructor

        protected internal FS1FormulaD1h()
        {
            // The constructor sizes the inputs collection, so the Inputs indexes 1 and 2 used by
            // Result exist.
            Class_Initialize_VB6();
        }

        /// <summary>
        /// Setup input quantity.
        /// </summary>
        private void Class_Initialize_VB6()
        {
            // Formula D1.h uses two inputs:  SO2Content & GCV
            mcolInputs.Setup(2);
        }

        #endregion
    }
}
