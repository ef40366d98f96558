/*
 * Computes steam vapor pressure from two inputs and returns it as an FS1Value with a monitor code.
 * The constructor sizes the input collection to two slots, which Result reads by index 1 and 2 and
 * GetMUCheckers describes by the same indices. Result checks both inputs, applies the formula
 * shown in FormulaText, and combines the inputs' monitor codes. When a check fails or an exception
 * occurs, it returns a null value with a monitor code instead.
 */
using System;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
using static CodeArchitects.VB6Library.VB6Helpers;
using static ZaltaDex.UtilityFunctions;
using static ZaltaDex.MonitorProcessCodeFunctions;
using static ZaltaDex.PIDFunctions;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0170")]
    public class FS1Formula0170 : FS1IFormula
    {
        /// <summary>
        /// Indexed from 1, as the reads of [1] and [2] in Result show.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1Formula0170()
        {
            Class_Initialize_VB6();
        }

        // ===================================================================
        // Class Initialize
        // ===================================================================

        private void Class_Initialize_VB6()
        {
            // Creates the two slots that Result and GetMUCheckers index; with fewer slots, the [2]
            // lookups would not have a slot to read.
            mcolInputs.Setup(2);
        }

        // ===================================================================
        // FS1IFormula members
        // ===================================================================

        public string FormulaText
        {
            get
            {
                return "Steam Vapor Pressure = " +
                       "(1.0007 + 3.46E-6 * Arg1) * 6.1121 * " +
                       "exp((17.502 * Arg2)/(242.55 + Arg2))";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = " +
                    "(1.0007 + 0.00000346 * [ARG1]) " +
                    "* 6.1121 * Exp((17.502 * [ARG2]) / (242.55 + [ARG2]))\r\n" +
                    "  Exp() = e raised to power";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard objChecker = new FS1MUCheckerStandard();
            // Passes the formula name and the input count (two), so the checker's MUInputs has
            // entries 1 and 2 for the assignments below.
            objChecker.Setup(this.Name, this.mcolInputs.Count);
            FS1IMUChecker objStdChecker = objChecker;
            objStdChecker.MUResult.ExpectedMeasUnits = 
                "millibars|millibar|mBar";
            // Ties the result's measurement units to those of input 1, so both carry the millibar
            // units listed here.
            objStdChecker.MUResult.IndexOfOtherInputToMatch = 1;
            objStdChecker.MUInputs[1].ExpectedMeasUnits = 
                "millibars|millibar|mBar";
            // Input 2 is in °C: the formula adds it to 242.55 without any conversion.
            objStdChecker.MUInputs[2].ExpectedMeasUnits = 
                "°C|degrees C|deg C|C";
            Collection6 objCollection = new Collection6();
            objCollection.Add(objStdChecker);
            return objCollection;
        }

        public FS1Inputs Inputs
        {
            get
            {
                return this.mcolInputs;
            }
        }

        public string Name
        {
            get
            {
                return "Formula 0170";
            }
        }

        public FS1Value Result(
            IRaiseMsg irm,
            int lngSourcePID,
            FSDiluentOptions lngDilOp)
        {
            FS1Value objValue = null;
            MonitorCodeEnum lngMC = 0;
            try
            {
                // The range checks below are joined with the non-short-circuit &, so both run and
                // both get the chance to write lngMC.
                objValue = new FS1Value();

                // Check inputs...
                if (mcolInputs[1].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) &
                    mcolInputs[2].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0))
                {
                    // Worked example: with Arg2 = 0 the exponent is 0 and Exp gives 1, so Arg1 =
                    // 1000 yields (1.0007 + 0.00346) * 6.1121 ≈ 6.1375.
                    objValue.Value = CDec(
                        (1.0007 + 0.00000346 * CDbl_(mcolInputs[1].Value)) *
                        6.1121 *
                        System.Math.Exp(
                            (17.502 * CDbl_(mcolInputs[2].Value)) /
                            (242.55 + CDbl_(mcolInputs[2].Value)))
                    );
                    // The inputs' monitor codes are merged so that the result carries the combined
                    // status of both.
                    objValue.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes(
                        (MCEnum)mcolInputs[1].MonitorCode, 
                        (MCEnum)mcolInputs[2].MonitorCode
                    );
                }
                else
                {
                    objValue.Value = Null;
                    // A failed range check may leave lngMC good; in that case INSUFFICIENT_DATA is
                    // reported so that a null value never carries a good code.
                    if (!IsMonitorCodeGood((MCEnum)lngMC))
                    {
                        objValue.MonitorCode = lngMC;
                    }
                    else
                    {
                        objValue.MonitorCode =
                            MonitorCodeEnum.INSUFFICIENT_DATA;
                    }
                }

                return objValue;
            }
            catch (Exception ex)
            {
                // Records the exception before building the message, since the message text reads
                // Err.Number and Err.Description.
                SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(
                        MsgTypeEnum.mteError,
                        "FS-105: " + CStr(Err.Number) +
                            ", " + Err.Description + "   PID=" +
                            PIDToStr(lngSourcePID)
                    );
                }

                // Returns the same null value and INSUFFICIENT_DATA code that a failed input check
                // produces.
                objValue.Value = Null;
                objValue.MonitorCode = MonitorCodeEnum.INSUFFICIENT_DATA;
                return objValue;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(
                    MsgTypeEnum.mteStatus,
                    "Formula '" + Name + "' does not support a variable " +
                        "input quantity. Attempt to set input quantity " +
                        "will be ignored"
                );
            }
            // The input count stays at the two set up at construction, whatever lngCount is.
            return false;
        }

        /// <summary>
        /// Agrees with SetVariableInputQuantity, which always refuses a change.
        /// </summary>
        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
    }
}
