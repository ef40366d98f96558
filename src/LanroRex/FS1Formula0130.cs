/*
 * Computes percent moisture from a wet and a dry oxygen percentage as (1 - wet/dry) * 100, holding
 * the two inputs in a collection sized by the constructor. Result range-checks both inputs, also
 * requires the dry reading to be near or above the wet one, clamps negative results to zero and
 * merges the monitor codes from the checks and both inputs into the returned value. GetMUCheckers
 * supplies the expected measurement units, and the input count cannot be changed.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1Formula0130")]
    public class FS1Formula0130 : FS1IFormula
    {
        /// <summary>
        /// Input 1 is the wet O2 reading and input 2 the dry one, matching ARG1 and ARG2 in the
        /// placeholder text.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(2);
        }

        protected internal FS1Formula0130()
        {
            Class_Initialize_VB6();
        }

        public string FormulaText
        {
            get
            {
                return "PercentMoisture = (1 - (PercentO2Wet / PercentO2Dry)) * 100";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = (1 - ([ARG1] / [ARG2])) * 100";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard MUChecker = new FS1MUCheckerStandard();
            // The checker is sized from the live input count, so the MUInputs indexes 1 and 2 used
            // below must exist.
            MUChecker.Setup(Name, mcolInputs.Count);

            FS1IMUChecker IMUC = MUChecker;

            IMUC.MUResult.ExpectedMeasUnits = "%|%H2O";
            IMUC.MUInputs[1].ExpectedMeasUnits = "%|%O2";
            // Points input 1 at input 2 through IndexOfOtherInputToMatch, while input 2 gets no
            // such index.
            IMUC.MUInputs[1].IndexOfOtherInputToMatch = 2;
            IMUC.MUInputs[2].ExpectedMeasUnits = "%|%O2";

            Collection6 colMU = new Collection6();
            colMU.Add(IMUC, null, null, null);
            return colMU;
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
                return "Formula 0130";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = null;

            MonitorCodeEnum mce = 0;

            try
            {
                Result = new FS1Value();

                bool ReadyForCalc = true;

                // The non-short-circuit &= runs both checks even when the first fails, so mce can
                // pick up a code from either input.
                ReadyForCalc &= mcolInputs[1].CheckNumericRange(ref mce, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
                ReadyForCalc &= mcolInputs[2].CheckNumericRange(ref mce, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);

                if (ReadyForCalc)
                {
                    // The dry reading must be at least the wet reading minus 0.2, e.g. wet 12.0
                    // needs dry of at least 11.8; a dry reading a little below the wet one gives
                    // a negative moisture, which is reported as zero below.
                    ReadyForCalc &= mcolInputs[2].CheckNumericRange(ref mce, VB6Helpers.CDec(mcolInputs[1].Value) - 0.2m);
                }

                if (ReadyForCalc)
                {
                    // For example, wet 8 and dry 20 give (1 - 0.4) * 100 = 60. A zero divisor
                    // makes the decimal division throw, which sends control to the catch block.
                    Result.Value = (1 - (VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value))) * 100m;

                    // Wet 12.1 and dry 12.0 pass the check above but give about -0.83, which
                    // becomes 0.
                    if (VB6Helpers.CDec(Result.Value) < 0)
                    {
                        Result.Value = 0;
                    }
                }

                // The codes are merged even when ReadyForCalc is false, so a failed check still
                // marks the result. The merge folds mce with input 1 and then that result with
                // input 2.
                Result.MonitorCode = (MonitorCodeEnum)
                    MonitorProcessCodeFunctions.CombineMonitorCodes
                        ((MCEnum)mce, (MCEnum)mcolInputs[1].MonitorCode);
                Result.MonitorCode = (MonitorCodeEnum)
                        MonitorProcessCodeFunctions.CombineMonitorCodes
                            ((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

                return Result;
            }
            catch (Exception ex)
            {
						// The error is recorded first so that the Err number and description read
						// below describe this exception.
						VB6Helpers.SetError(ex);

                if ((irm != null))
                {
                    // The message is sent only when a sink was passed. It carries the error
                    // number, the description and the source PID.
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-060: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description +"   PID=" +  PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any failure the value becomes Null and the code mcError, so callers never get
                // a partial result.
                Result.Value = VB6Helpers.Null;
                Result.MonitorCode = MonitorCodeEnum.mcError;
                return Result;
            }
        }

        /// <summary>
        /// lngCount is ignored. The method only posts a status note and returns false, which
        /// matches SupportsVariableInputQuantity.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if ((irm != null))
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
