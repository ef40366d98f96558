/*
 * Evaluates a fixed twelve-input formula that passes input 1 through as the result value and picks
 * a monitor code from a chain of flag inputs. Callers fill the collection returned by Inputs and
 * then call Result; the class keeps no other state between calls. Result tests the flags in a
 * fixed order and returns at the first one that fires. The source PID's parameter group decides
 * whether some of those hits become dispositions instead of rejects. Any exception is reported
 * through the optional message sink and turned into a null value with the basic formula error
 * code.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using ZaltaDex;
using C7mMsgs;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaMCCreation")]
    public class FS1FormulaMCCreation : FS1IFormula
    {
        /// <summary>
        /// Shared by Inputs and Result: the values placed through Inputs are the ones Result reads,
        /// at positions 1 to 12.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaMCCreation()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Result reads positions 1 through 12, so the collection is set up for twelve inputs
            // before any caller can fill it.
            mcolInputs.Setup(12);
        }
        
        public string FormulaText
        {
            get
            {
                return "(value and MC)";
            }
        }
        
        /// <summary>
        /// Only ARG1 appears because the result value is input 1 alone; the other eleven inputs
        /// only steer the monitor code.
        /// </summary>
        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = [ARG1]";
            }
        }
        
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            return null;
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
                return "MCCreation";
            }
        }
        
        /// <summary>
        /// Returns one FS1Value whose Value is input 1 when numeric, else Null, and whose
        /// MonitorCode comes from the first flag that fires; lngDilOp is not read. Example: input 1
        /// = 7.5, inputs 2 and 3 = 1 and inputs 4 to 12 = 0 give Value 7.5 and mccNone. The same
        /// inputs with input 6 = 1 and parameter group 240 give mccDisposition_MRQMCOverall.
        /// </summary>
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value objResult = null;
            FS1Value FSFSValue = default(FS1Value);
            bool blnOverride = false;
            bool blnFlagSeen = false;
            int lngPIDParamGroup = 0;
            int lngEL = 0;
            try
            {
                FSFSValue = new FS1Value();
                // objResult and FSFSValue are the same object, so every later change to FSFSValue,
                // including those in the catch block, is what the caller receives.
                objResult = FSFSValue;
                // The error code is the default: if no flag from input 2 to 12 is numeric,
                // blnFlagSeen stays false and this code is returned unchanged.
                FSFSValue.MonitorCode = MonitorCodeEnum.mccErrorBasicFormula;

                lngEL = 2; // for debugging in the error handler
                                
                // Parameter groups 240, 241, 243, 245, 220, 230 and 233 set blnOverride, which
                // only matters later, where it turns the reject codes of inputs 6, 9 and 10 into
                // disposition codes.
                lngPIDParamGroup = PIDFunctions.GetPIDPart(lngSourcePID, PIDPartEnum.clngPIDPart_ParamGroup);
                if ((lngPIDParamGroup == 240)
                        || (lngPIDParamGroup == 241)
                        || (lngPIDParamGroup == 245)
                            || (lngPIDParamGroup == 243)
                                || (lngPIDParamGroup == 220)
                                    || (lngPIDParamGroup == 230)
                                        || (lngPIDParamGroup == 233)) blnOverride = true;

                lngEL = 3; // for debugging in the error handler
                                
                // The value is copied before any flag is tested, so a rejected result still
                // carries input 1.
                if (VB6Helpers.IsNumeric(mcolInputs[1].Value))
                {
                    FSFSValue.Value = mcolInputs[1].Value;
                }
                else
                {
                    FSFSValue.Value = VB6Helpers.Null;
                }

                lngEL = 4; // for debugging in the error handler

                // Inputs 2 and 3 reject when false, unlike every later flag, which rejects when
                // true. A non-numeric flag is skipped and does not count as seen.
                if (VB6Helpers.IsNumeric(mcolInputs[2].Value))
                {
                    blnFlagSeen = true;
                    if (!VB6Helpers.CBool(mcolInputs[2].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_BBMC_OvrBatchMatComb;

                        lngEL = 5; // for debugging in the error handler

                        // Input 8 is consulted here only to turn this reject into a disposition; a
                        // true input 8 reached later, after inputs 2 to 7 pass, gives
                        // mccReject_SWBMCLimits instead.
                        if (VB6Helpers.IsNumeric(mcolInputs[8].Value))
                        {
                            if (VB6Helpers.CBool(mcolInputs[8].Value))
                            {
                                FSFSValue.MonitorCode = MonitorCodeEnum.mccDisposition_BBMC_OvrBatchMatComb;
                            }
                        }

                        return objResult;
                    }
                }

                lngEL = 6; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[3].Value))
                {
                    blnFlagSeen = true;
                    if (!VB6Helpers.CBool(mcolInputs[3].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_SampleMC_OvrBatchQualOver;
                        return objResult;
                    }
                }

                lngEL = 7; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[4].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[4].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_SWQMC_AboveSWQ;
                        return objResult;
                    }
                }

                lngEL = 8; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[5].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[5].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_SWBMCOverall;
                        return objResult;
                    }
                }

                lngEL = 9; // for debugging in the error handler

                // With blnOverride set, this hit yields mccDisposition_MRQMCOverall rather than a
                // reject; either way the method returns at once.
                if (VB6Helpers.IsNumeric(mcolInputs[6].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[6].Value))
                    {
                        if (!blnOverride)
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_MRQMCOverall;
                        }
                        else
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccDisposition_MRQMCOverall;
                        }

                        return objResult;
                    }
                }

                lngEL = 10; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[7].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[7].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_GBMCOverall;
                        return objResult;
                    }
                }

                lngEL = 11; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[8].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[8].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_SWBMCLimits;
                        return objResult;
                    }
                }

                lngEL = 12; // for debugging in the error handler

                // Input 11 is checked before inputs 9 and 10, so when inputs 11 and 9 are both
                // true the result is mccReject_MRQMCLimits.
                if (VB6Helpers.IsNumeric(mcolInputs[11].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[11].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_MRQMCLimits;
                        return objResult;
                    }
                }

                lngEL = 13; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[9].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[9].Value))
                    {
                        if (!blnOverride)
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_ATTMRQMC;
                        }
                        else
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccDisposition_ATTMRQMC;
                        }

                        return objResult;
                    }
                }

                lngEL = 14; // for debugging in the error handler

                // Inputs 9 and 10 map to the same pair of codes, so the monitor code alone cannot
                // show which of them fired.
                if (VB6Helpers.IsNumeric(mcolInputs[10].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[10].Value))
                    {
                        if (!blnOverride)
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_ATTMRQMC;
                        }
                        else
                        {
                            FSFSValue.MonitorCode = MonitorCodeEnum.mccDisposition_ATTMRQMC;
                        }

                        return objResult;
                    }
                }

                lngEL = 15; // for debugging in the error handler

                if (VB6Helpers.IsNumeric(mcolInputs[12].Value))
                {
                    blnFlagSeen = true;
                    if (VB6Helpers.CBool(mcolInputs[12].Value))
                    {
                        FSFSValue.MonitorCode = MonitorCodeEnum.mccReject_MaterialChemMCOverall;
                        return objResult;
                    }
                }

                // Reached only when no flag fired. Example: inputs 2 and 3 = 1 with the rest empty
                // give mccNone, while all of inputs 2 to 12 empty leave the error code.
                if (blnFlagSeen)
                {
                    FSFSValue.MonitorCode = MonitorCodeEnum.mccNone;
                }

                lngEL = 16; // for debugging in the error handler
                return objResult;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                // The message carries lngEL, the last checkpoint passed, and the PID in text form,
                // so a value of 16 means the failure came after every check. Without irm, the
                // failure shows only in the returned value.
                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-049: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   " + "PID=" + PIDFunctions.PIDToStr(lngSourcePID) + " EL=" + VB6Helpers.CStr(lngEL));
                // Value is cleared and the code reset, so a failed call returns neither input 1
                // nor a code chosen before the failure.
                FSFSValue.Value = VB6Helpers.Null;
                FSFSValue.MonitorCode = MonitorCodeEnum.mccErrorBasicFormula;
                return objResult;
            }
        }
        
        /// <summary>
        /// Returns false and leaves the inputs unchanged; lngCount is ignored, and the status
        /// message is sent only when irm is given.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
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
