/*
 * Computes a stack velocity from seven numbered inputs in mcolInputs, which the constructor sizes
 * to seven and callers fill through Inputs before calling Result. Result range-checks the inputs,
 * derives absolute temperature, moisture fraction, total pressure and wet gas density, applies the
 * 34.97 formula, and folds every input's monitor code into the result. GetMUCheckers supplies one
 * checker listing the units expected for the result and each input. FormulaText and
 * FormulaTextWithPlaceholders give the same computation as text, and requests for a variable input
 * count are refused.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaStackVelocityDryMetric")]
    public class FS1FormulaStackVelocityDryMetric : FS1IFormula
    {
        /// <summary>
        /// Holds the seven inputs, indexed from 1, that Result reads and GetMUCheckers describes by
        /// the same indexes.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaStackVelocityDryMetric()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // The count 7 must match the highest index used in Result and GetMUCheckers.
            mcolInputs.Setup(7);
        }

        public string FormulaText
        {
            get
            {
                return @"StackVelocity = 34.97 * PitotTubeConstant * Sqrt(DeltaP) * Sqrt(TSA/(PS*GDW))";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // Each [ARGn] stands for mcolInputs[n], in the same order of steps that Result
                // follows.
                return "[RESULT] = 34.97 * [ARG6] * Sqrt([ARG2]) * Sqrt(TSA / (PS * GasDensityWet))\r\n  BSW = [ARG3] / 100\r\n  TSA = [ARG1] + 273.15\r\n  PS = [ARG4] + [ARG5]\r\n  GasDensityWet = [ARG7] * (1 - BSW) + 18 * BSW";
            }
        }

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            FS1MUCheckerStandard mucCheck1 = new FS1MUCheckerStandard();
            // The checker is sized from the input count, so MUInputs[1] to MUInputs[7] line up
            // with mcolInputs[1] to mcolInputs[7].
            mucCheck1.Setup(Name, mcolInputs.Count);
            FS1IMUChecker mucCheck2 = mucCheck1;
            {
                mucCheck2.MUResult.ExpectedMeasUnits = "m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr";
                mucCheck2.MUInputs[1].ExpectedMeasUnits = "°C|degrees C|deg C|C";
                mucCheck2.MUInputs[2].ExpectedMeasUnits = "mm H2O";
                mucCheck2.MUInputs[3].ExpectedMeasUnits = "%|%H2O";
                mucCheck2.MUInputs[4].ExpectedMeasUnits = "mm Hg";
                mucCheck2.MUInputs[5].ExpectedMeasUnits = "mm Hg";
                mucCheck2.MUInputs[6].ExpectedMeasUnits = "";
                mucCheck2.MUInputs[7].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";
            }
            // The returned collection always holds exactly this one checker.
            Collection6 colRet = new Collection6();
            {
                colRet.Add(mucCheck2, null, null, null);
            }
            return colRet;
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
                return "Stack Velocity Dry Metric";
            }
        }

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            double dblGasDensityWet = 0;
            double dblTSA = 0;
            double dblBSW = 0;
            double dblPS = 0;
            double dblRet1 = 0;

            FS1Value objRet = null;
            C7mDP.MonitorCodeEnum lngMC = 0;

            try
            {
                bool blnOk = true;
                objRet = new FS1Value();

                // The non-short-circuit & runs every check even after one fails, so each check
                // still receives lngMC.
                blnOk = blnOk & mcolInputs[1].CheckNumericRange(ref lngMC, 0);
                blnOk = blnOk & mcolInputs[2].CheckNumericRange(ref lngMC, 0);
                blnOk = blnOk & mcolInputs[3].CheckNumericRange(ref lngMC, 0, 100);
                // Input 4 is checked with the bounds 500 and 900; input 3 with 0 and 100, matching
                // its later division by 100.
                blnOk = blnOk & mcolInputs[4].CheckNumericRange(ref lngMC, 500, 900);
                blnOk = blnOk & mcolInputs[6].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
                blnOk = blnOk & mcolInputs[7].CheckNumericRange(ref lngMC, 0);

                // This check uses the value of input 4 as a bound, so it runs only after input 4
                // and the other inputs have passed.
                if (blnOk)
                {
                    // The negated input 4 is passed as the last argument, tying the allowed input
                    // 5 to input 4, whose sum becomes PS.
                    blnOk &= mcolInputs[5].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -VB6Helpers.CDec(mcolInputs[4].Value));
                }

                if (blnOk)
                {
                    dblBSW = UtilityFunctions.CDbl_(mcolInputs[3].Value) / 100d;
                    dblTSA = UtilityFunctions.CDbl_(mcolInputs[1].Value) + 273.15;
                    dblPS = UtilityFunctions.CDbl_(mcolInputs[4].Value) + UtilityFunctions.CDbl_(mcolInputs[5].Value);
                    // Worked example: input 7 = 29 and input 3 = 10 give BSW 0.1 and density
                    // 29*0.9 + 18*0.1 = 27.9; with input 1 = 20, TSA = 293.15, and with inputs 4 =
                    // 760 and 5 = 0, PS = 760.
                    dblGasDensityWet = UtilityFunctions.CDbl_(mcolInputs[7].Value) * (1 - dblBSW) + 18 * dblBSW;
                    dblRet1 = 34.97 * UtilityFunctions.CDbl_(mcolInputs[6].Value) * Math.Sqrt(UtilityFunctions.CDbl_(mcolInputs[2].Value)) * Math.Sqrt(dblTSA / (dblPS * dblGasDensityWet));
                    objRet.Value = VB6Helpers.CDec(dblRet1);
                }

                // These steps run even when a check failed, so a rejected input yields a result
                // with no computed Value but with the codes from lngMC and from all seven inputs.
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[5].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[6].MonitorCode);
                objRet.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)objRet.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[7].MonitorCode);

                return objRet;

            }
            catch (Exception exc)
            {
                // The error is recorded first so that Err.Number and Err.Description below
                // describe this exception.
                VB6Helpers.SetError(exc);

                if (irm != null)
                {
                    // The message carries the source PID in text form so that the failing record
                    // can be found.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0638: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }


                // Any exception yields a Null value with the failure code mcError instead of
                // propagating.
                objRet.Value = VB6Helpers.Null;
                objRet.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return objRet;
            }
        }

        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                // The message is sent only when irm is non-null; the return value is false either
                // way and the input count stays at seven.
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
    }
}
