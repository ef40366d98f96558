/*
 * Computes a NOx mass rate in lb/hr by multiplying a ppm NOx concentration, a stack flow in scf/hr
 * and the constant 1.194E-7. The constructor sizes the input collection to two. Callers then fill
 * it through Inputs. Result range-checks both inputs and multiplies them only if both checks pass.
 * It always folds the check code and each input's monitor code into the returned value.
 * GetMUCheckers states the units the two inputs and the result are expected to carry.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;

using static CodeArchitects.VB6Library.VB6Helpers;


namespace LanroRex
{
    /* File Name  : FormulaN1.cs
     * 
     * Description: NOx lb/hr = 1.194 * 10-7 * ppm NOx * scfh flow
     */
    [VB6ObjectAttribute("LanroRex.FS1FormulaN1")]
    public class FS1FormulaN1 : FS1IFormula
    {
        /// <summary>
        /// Holds this formula's inputs, indexed from 1; Inputs returns this same instance, so
        /// values set there are the ones Result reads.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaN1()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Two slots, matching [ARG1] and [ARG2] in the placeholder text;
            // SetVariableInputQuantity never changes this count.
            mcolInputs.Setup(2);
        }

        public string FormulaText => "NOxMassEmissionRate = 1.194E-7 * NOxconcentration * StackVolumetricFlowRate";

        public string FormulaTextWithPlaceholders => "[RESULT] = 0.0000001194 * [ARG1] * [ARG2]";

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            Collection6 result = new Collection6();

            FS1MUCheckerStandard mu = new FS1MUCheckerStandard();
            // The checker is sized from the input count so that MUInputs[1] and MUInputs[2] exist
            // when they are set below.
            mu.Setup(Name, mcolInputs.Count);

            FS1IMUChecker muI = mu;

            //  NOX lb/hr
            muI.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            // Ties the result's per-hour denominator to that of input 2, the flow.
            muI.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;

            //  PPM NOX
            muI.MUInputs[1].ExpectedMeasUnits = "ppm";

            //  DFLOW
            muI.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh";

            result.Add(muI, null, null, null);

            return result;
        }

        public FS1Inputs Inputs => mcolInputs;

        public string Name => "Formula N-1";

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value result = default;
            MonitorCodeEnum lngMC = default;

            try
            {
                bool blnProceedWithCalc = true;

                result = new FS1Value();

                if (blnProceedWithCalc)
                {
                    // The &= operator does not short-circuit, so both checks run and each can
                    // write to lngMC even after the first fails.
                    blnProceedWithCalc &= mcolInputs[1].CheckNumericRange(ref lngMC, 0M);
                    blnProceedWithCalc &= mcolInputs[2].CheckNumericRange(ref lngMC, 0M);
                }


                if (blnProceedWithCalc)
                {
                    // Example: 10 ppm and 1,000,000 scfh give 0.0000001194 * 10 * 1,000,000 =
                    // 1.194 lb/hr.
                    result.Value = 0.0000001194m * CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value);
                }

                // Runs even when the multiplication was skipped, so a rejected result still
                // carries the range-check code combined with input 1's code, then with input 2's.
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)(mcolInputs[1].MonitorCode));

                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)(result.MonitorCode), (MCEnum)(mcolInputs[2].MonitorCode));

                return result;
            }
            catch (Exception ex)
            {
                SetError(ex);
                
                if (irm is object)
                {
                    // Err is read only after SetError(ex) has been given the exception; the PID in
                    // the text names the source being calculated.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-420: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));

                }

                result.Value = Null;
                result.MonitorCode = MonitorCodeEnum.mcError;

                return result;
            }
        }


        /// <summary>
        /// The two inputs stay fixed. This method only reports that through irm when irm is given,
        /// and it always returns false.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm is object)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, $"Formula '{Name}' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        }

        public bool SupportsVariableInputQuantity => false;
    }
}
