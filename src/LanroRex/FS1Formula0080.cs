/*
 * Converts a single input into a stack flow by multiplying it by 385.3 / 29, returning the value
 * with a combined monitor code. The constructor sizes the input collection to one, GetMUCheckers
 * requires klb/hr in and kscf/hr out, and Result checks the input before computing.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;

// ''FS1Formula0080

namespace LanroRex
{
    [CodeArchitects.VB6Library.VB6Object("LanroRex.FS1Formula0080")]
    public class FS1Formula0080 : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(1);
        }

        /// <summary>
        /// Setup(1) has to run before Result or GetMUCheckers index mcolInputs[1].
        /// </summary>
        protected internal FS1Formula0080() { Class_Initialize_VB6(); } // constructor

        public string FormulaText
        {
            get
            {
                return "StackFlow = DCSInput * (ConstOf_385.3 / MWOfAir_29.0";
            }
        } // FormulaText

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // [ARG1] is mcolInputs[1], the only input Result reads.
                return "[RESULT] = [ARG1] * (385.3 / 29)";
            }
        } // FormulaTextWithPlaceholders


         public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm )
        {
            FS1MUCheckerStandard aFS1MUCheckerStandard = new FS1MUCheckerStandard();
            aFS1MUCheckerStandard.Setup(Name, mcolInputs.Count);
            FS1IMUChecker aFS1MUChecker = aFS1MUCheckerStandard;
            aFS1MUChecker.MUResult.ExpectedMeasUnits = "kscf/hr|kscfh";
            // Ties the result's denominator to input 1's, so both must use the same time unit, per
            // hour in the accepted lists.
            aFS1MUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

            aFS1MUChecker.MUInputs[1].ExpectedMeasUnits = "klb/hr|klbs/hr";
            CodeArchitects.VB6Library.Collection6 colMUCheckers = new CodeArchitects.VB6Library.Collection6();

            colMUCheckers.Add(aFS1MUChecker);
            return colMUCheckers;
        }

        public FS1Inputs Inputs
        {
            get
            {
                return mcolInputs;
            }
        } // Inputs

        public string Name
        {
            get
            {
                return "Formula 0080";
            }
        } // Name

        public FS1Value Result(C7mMsgs.IRaiseMsg irm,int lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
        {
            FS1Value Result = null;
            C7mDP.MonitorCodeEnum lngMonitorCode = 0;

            try
            {

                Result = new FS1Value();

                // check inputs ---------------------------------------------------------------
                if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0))
                {
                    // Example: an input of 29 gives 29 * 385.3 / 29 = 385.3; in general the factor
                    // is about 13.286. If the range check fails, the value is left unset, but the
                    // monitor code is still combined below.
                    Result.Value = CDec(mcolInputs[1].Value) * (385.3M / 29M);
                }

                // combine all monitor codes
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);

                return Result;

            }
            catch (Exception ex)
            {
                // Any exception is reported through irm when it is given, and the caller then
                // receives a Null value with mcError instead of an exception.
                SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-056: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                Result.Value = Null;
                Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return Result;
            }
        } // Result


        /// <summary>
        /// lngCount is ignored because the formula always has exactly one input, so this returns
        /// false, matching SupportsVariableInputQuantity.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            return false;
        } // SetVariableInputQuantity


        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        } // SupportsVariableInputQuantity


    } // public class FS1Formula0080
}
