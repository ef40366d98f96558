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
    [VB6ObjectAttribute("LanroRex.FS1FormulaD3")]
    public class FS1FormulaD3 : FS1IFormula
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
                // MassOfOil = VolumeOfOil * DensityOfOil
                return "MassOfOil = VolumeOfOil * DensityOfOil";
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
                // MassOfOil = VolumeOfOil * DensityOfOil
                return "[RESULT] = [ARG1] * [ARG2]";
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

            // The result is an hourly mass in lb/hr. Its denominator is matched against the
            // denominator of the volume-rate input.
            IMUC.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            IMUC.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

            // Volume may be given per hour as either gas (scf) or liquid (gallons). The accepted
            // spellings are separated by "|".
            IMUC.MUInputs[1].ExpectedMeasUnits = "scf/hr|scfh|gal/hr|gals/hr|gph";
            // The numerator of input 1, the volume unit, is matched against the denominator of
            // input 2, the density. This means scf/hr pairs with lb/scf and gal/hr pairs with
            // lb/gal, so the volume cancels and leaves lb/hr.
            IMUC.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisNumerator = 2;

            IMUC.MUInputs[2].ExpectedMeasUnits = "lb/scf|lbs/scf|lb/gal|lbs/gal|lb/gallon|lbs/gallon";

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
                return "Formula D-3";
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

                // The & is non-short-circuiting, so both range checks always run and both can
                // record a status in monitorCode. The Value is assigned only if both inputs pass.
                if (mcolInputs[1].CheckNumericRange(ref monitorCode, 0) & mcolInputs[2].CheckNumericRange(ref monitorCode, 0))
                {
                    // MassOfOil = VolumeOfOil * DensityOfOil
                    outvResult.Value = VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value);
                }

                // The status codes are folded in order: first the range-check status with input
                // 1's code, then with input 2's code.
                outvResult.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)monitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                // The running result from the previous line is passed in here, so no earlier
                // status is lost.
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
                    // "FS-064" identifies failures of this formula in the message stream.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-064: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On failure the result carries no value and is marked mcError.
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
            // The call is refused with only a notice, and the notice is raised only when a
            // message sink exists.
            if (irm != null && !SupportsVariableInputQuantity)
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

            // This method always returns false, because the input count stays at two.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }

        #endregion

        #region Class constructor and destructor

        protected internal FS1FormulaD3()
        {
            // The constructor sizes the inputs collection so the indexes 1 and 2 used in Result
            // exist.
            Class_Initialize_VB6();
        }

        /// <summary>
        /// Setup input quantity.
        /// </summary>
        private void Class_Initialize_VB6()
        {
            // Formula D3 uses two inputs
            mcolInputs.Setup(2);
        }

        #endregion
    }
}
