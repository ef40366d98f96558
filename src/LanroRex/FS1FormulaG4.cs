/*
 * Computes a CO2 mass rate from a factor and an hourly heat input as a formula object with exactly
 * two inputs. The constructor prepares the input collection, callers fill Inputs, and then Result
 * range-checks both inputs, computes the value and merges their monitor codes into one status.
 * GetMUCheckers supplies the measurement units expected for the result and each input. The input
 * count is fixed, so requests to change it are refused.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using ZaltaDex;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaG4")]
    public class FS1FormulaG4 : FS1IFormula
    {
        void Class_Initialize_VB6()
        {
            // Prepares the collection with a count of 2, matching the indexes 1 and 2 that
            // GetMUCheckers and Result read.
            mcolInputs.Setup(2);
        }

        public string FormulaText
        {
            get { return "(EmittedCO2 = FcFactor * HourHeatInput * (1/385) * MolecularWeightOfCO2 )/ 2000"; }
        }

        public string FormulaTextWithPlaceholders
        {
            // Placeholder form of the same expression: ARG1 is input 1 (the factor), ARG2 is input
            // 2 (the heat input) and 44 is the CO2 molecular weight.
            get { return "[RESULT] = ([ARG1] * [ARG2] * (1 / 385) * 44) / 2000"; }
        }

        /// <summary>
        /// Returns a single standard checker whose unit slots are sized from the current input
        /// count, so the index 1 and 2 settings below refer to the two inputs.
        /// </summary>
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            Collection6 GetMUCheckersRet = default;

            var mucStandard = new FS1MUCheckerStandard();

            {
                FS1IMUChecker muChecker = mucStandard;
                mucStandard.Setup(this.Name, mcolInputs.Count);
                muChecker.MUResult.ExpectedMeasUnits = "ton/hr|tons/hr";
                // Ties the result's denominator to input 2's, so the per-hour unit of the result
                // must match that of the heat input.
                muChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
                muChecker.MUInputs[1].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
                muChecker.MUInputs[2].ExpectedMeasUnits = "mmbtu/hr";
            }

            GetMUCheckersRet = new Collection6();
            GetMUCheckersRet.Add(mucStandard);
            return GetMUCheckersRet;
        }

        private FS1Inputs mcolInputs = new FS1Inputs();
        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
        {
            get { return "Formula G-4"; }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value ResultRet = default;
            var lngMC = default(MonitorCodeEnum);
            try
            {
                {
                    ResultRet = new FS1Value();
                    // Each range check is evaluated even if the other fails, because the
                    // non-short-circuit & is used, so both can record a status in lngMC. If either
                    // fails, Result keeps its default value and only the monitor codes describe
                    // the outcome.
                    if (mcolInputs[1].CheckNumericRange(ref lngMC, 0M) & mcolInputs[2].CheckNumericRange(ref lngMC, 0M))
                    {
                        // Example: 1040 and 100 give 104000 / 385 ≈ 270.13, times 44 ≈ 11885.7,
                        // divided by 2000 ≈ 5.94.
                        ResultRet.Value = (VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * (1M / 385M) * 44M) / 2000M;
                    }
                    // Merges the range-check status with each input's own monitor code in turn, so
                    // the result reports the combined status of all three.
                    ResultRet.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[1].MonitorCode);
                    ResultRet.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)ResultRet.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                    return ResultRet;
                }
            }

            catch (Exception e)
            {
                VB6Helpers.SetError(e);

                if (irm is object)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-074: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                };
                // Any exception leaves a Null value flagged with mcError, after the message above
                // is raised when a receiver exists.
                ResultRet.Value = VB6Helpers.Null;
                ResultRet.MonitorCode = MonitorCodeEnum.mcError;
            }

            return ResultRet;
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm is object)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }

        protected internal FS1FormulaG4()
        {
            Class_Initialize_VB6();
        }
    }
}
