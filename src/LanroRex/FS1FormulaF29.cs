/*
 * Computes mercury mass emissions per Formula F-29 from three inputs: mercury concentration, stack
 * gas flow rate and moisture fraction. The constructor sizes the input collection to three before
 * any call reads it. Result range-checks each input, multiplies them when every check passes, then
 * folds the range-check code and each input's monitor code into one result code. GetMUCheckers
 * declares the units expected for the result and inputs.
 */
using System;
using C7mDP;
using C7mMsgs;
using ZaltaDex;
using System.Linq;
using CodeArchitects.VB6Library;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaF29")]
    public class FS1FormulaF29 : FS1IFormula
    {
        private void Class_Initialize_VB6()
        {
            // Fixes three inputs, matching the 1-based indexes used in Result and GetMUCheckers.
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get
            {
                return "HgMassEmissions = 9.984 * 10^-10 * HourlyHgConcentration * HourlyStackGasVolumetricFlowRate * (1 - MoistureFractionStackGas)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = 0.0000000009984 * [ARG1] * [ARG2] * (1 - [ARG3])";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard obj1 = new FS1MUCheckerStandard();
            obj1.Setup(Name, mcolInputs.Count);
            FS1IMUChecker obj = obj1;
            obj.MUResult.ExpectedMeasUnits = "oz/hr";
            obj.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
            obj.MUInputs[1].ExpectedMeasUnits = "µg/dscm|ug/scm";
            obj.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";
            obj.MUInputs[3].ExpectedMeasUnits = "";
            Collection6 GetMUCheckers = new Collection6();
            GetMUCheckers.Add(obj, null, null, null);
            return GetMUCheckers;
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
                return "Formula F-29";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = null;
            MonitorCodeEnum lngMC = 0;
            try
            {
                Result = new FS1Value();
                // Non-short-circuit & runs all three checks, so each can update lngMC. The
                // moisture fraction gets both bounds 0 and 1.
                if (mcolInputs[1].CheckNumericRange(ref lngMC, 0) & mcolInputs[2].CheckNumericRange(ref lngMC, 0) & mcolInputs[3].CheckNumericRange(ref lngMC, 0, 1))
                {
                    // Example: 10 * 1,000,000 * (1 - 0.1) = 9,000,000, times 0.0000000009984 gives
                    // 0.0089856. When any check fails, Value is left unassigned but the monitor
                    // codes below are still combined.
                    Result.Value = 0.0000000009984m * VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * (1 - VB6Helpers.CDec(mcolInputs[3].Value));
                }
                // Starts from the range-check code and merges in each input's code in turn.
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[1].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
                return Result;
            }
            catch (Exception exc)
            {
                VB6Helpers.SetError(exc);
                irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-618: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                Result.Value = VB6Helpers.Null;
                // Any exception yields a null value marked mcError, never a partial number.
                Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return Result;
            }

        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // The count is fixed at three, so the request is only reported and false returned.
            if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
        /// The field initializer runs before the constructor body, so the collection exists when
        /// Setup is called.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
        public FS1FormulaF29()
        {
            Class_Initialize_VB6();
        }
    }
}
