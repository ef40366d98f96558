/*
 * Passes input 1 through as the result value and derives a monitor code from three flag inputs, 2
 * to 4, checked in that order so the first flag that fires sets the code and ends the check. The
 * code starts as ERROR and becomes OK only when at least one flag is numeric and none fires. Any
 * exception is reported through the optional message sink and leaves a Null value with ERROR.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;
using ZaltaDex;
using System;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaPlantMC")]
    public class FS1FormulaPlantMC : FS1IFormula
    {
        FS1Inputs mcolInputs = new FS1Inputs();
        protected internal FS1FormulaPlantMC() { Class_Initialize_VB6(); }

        void Class_Initialize_VB6()
        {
            // Result reads inputs 1 through 4, so the collection must hold four entries.
            mcolInputs.Setup(4);
        }

        public string FormulaText => "(value and MC)";
        public string FormulaTextWithPlaceholders => "[RESULT] = [ARG1]";
        public Collection6 GetMUCheckers(IRaiseMsg irm) { return null; }
        public FS1Inputs Inputs => mcolInputs;
        public string Name => "PlantMCCreation";

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = null;
            bool blnAnyFlagNumeric = false;
            try
            {
                FS1Value FSResult = new FS1Value();
                Result = FSResult;
                // ERROR stays when no flag is numeric: input 1 of 5 with flags 2 to 4 all Null
                // gives value 5 with ERROR.
                FSResult.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_ERROR;

                // Input 1 is the value passed through; a non-numeric input gives Null rather than
                // failing, and the status is still decided by the flags.
                if (VB6Helpers.IsNumeric(mcolInputs[1].Value)) FSResult.Value = mcolInputs[1].Value; else FSResult.Value = VB6Helpers.Null;
                if (VB6Helpers.IsNumeric(mcolInputs[2].Value))
                {
                    blnAnyFlagNumeric = true;
                    // Input 2 fires when false: a numeric 0 gives DAD02, while inputs 3 and 4 fire
                    // when true.
                    if (!VB6Helpers.CBool(mcolInputs[2].Value))
                    {
                        FSResult.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_DAD02;
                        return Result;
                    }
                }
                if (VB6Helpers.IsNumeric(mcolInputs[3].Value))
                {
                    blnAnyFlagNumeric = true;
                    if (VB6Helpers.CBool(mcolInputs[3].Value))
                    {
                        FSResult.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_DAD02_NODIL;
                        return Result;
                    }
                }
                if (VB6Helpers.IsNumeric(mcolInputs[4].Value))
                {
                    blnAnyFlagNumeric = true;
                    if (VB6Helpers.CBool(mcolInputs[4].Value))
                    {
                        FSResult.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_DAD02_FAILED;
                        return Result;
                    }
                }

                // Flags 1, 0, 0 reach here with no early return and give OK.
                if (blnAnyFlagNumeric) FSResult.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_OK;
            }
            catch (Exception e)
            {
                VB6Helpers.SetError(e);
                if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-050: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                // Replaces any value already copied from input 1, so the caller sees Null with
                // ERROR.
                Result.Value = VB6Helpers.Null;
                Result.MonitorCode = C7mDP.MonitorCodeEnum.FS_MONITORCODE_ERROR;
            }

            return Result;
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // This is raised as a status message, not an error, and the false return tells the
            // caller the input count stays at four.
            if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            return false;
        }

        public bool SupportsVariableInputQuantity => false;
    }
}
