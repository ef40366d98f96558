/*
 * Computes a stack flow from four inputs, an O2 percentage and three numbers that are multiplied
 * together, as a decimal scaled by 0.000001 and by 20.9 / (20.9 - O2). The constructor sizes the
 * shared input collection to four, and both GetMUCheckers and Result index that collection from 1
 * to 4. GetMUCheckers describes the units each input and the result must carry. Result validates
 * every input, applies the formula only if all checks pass, and always folds the monitor codes of
 * the inputs into the returned FS1Value.
 */
using System;
using static CodeArchitects.VB6Library.VB6Helpers;

// ''FS1Formula0070negativeO2

namespace LanroRex
{
    [CodeArchitects.VB6Library.VB6Object("LanroRex.FS1Formula0070negativeO2")]
    public class FS1Formula0070negativeO2 : FS1IFormula
    {
        /// <summary>
        /// Holds the four inputs, filled by callers through Inputs and read by Result; its Count
        /// also sizes the unit checker.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(4);
        }

        /// <summary>
        /// Class_Initialize_VB6 has to run here, because Result and GetMUCheckers index inputs 1 to
        /// 4, which exist only after Setup(4).
        /// </summary>
        protected internal FS1Formula0070negativeO2() { Class_Initialize_VB6(); } // constructor

        public string FormulaText
        {
            get
            {
                return "StackFlow =(1.0E-6)* (1 / ((20.9 - O2)/20.9))* (FFactor * FuelFlowRate * FuelGCV)";
            }
        } // FormulaText

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // [ARG1] to [ARG4] line up with mcolInputs[1] to [4] in Result: ARG1 is the O2
                // value and ARG2 to ARG4 form the product.
                return "[RESULT] = (0.000001 * (1 / ((20.9 - [ARG1]) / 20.9))) * ([ARG2] * [ARG3] * [ARG4])";
            }
        } // FormulaTextWithPlaceholders


         public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm )
        {
            FS1MUCheckerStandard aFS1MUCheckerStandard = new FS1MUCheckerStandard();
            // Setup takes the input count, so the checker has one MUInputs slot per input, indexed
            // from 1.
            aFS1MUCheckerStandard.Setup(Name, mcolInputs.Count);
            FS1IMUChecker aFS1MUChecker = aFS1MUCheckerStandard;
            aFS1MUChecker.MUResult.ExpectedMeasUnits = "scf/hr|scfh|dscf/hr"; // time 1 in denominator
            // Links the result's denominator to a denominator of input 2, so the time unit of the
            // result must agree with the time unit of the fuel flow.
            aFS1MUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;

            aFS1MUChecker.MUInputs[1].ExpectedMeasUnits = "%|%O2"; // number from analyzer
            aFS1MUChecker.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh|hscf/hr|100scf/hr|hscfh|100scfh|lb/hr|lbs/hr|gal/hr|gals/hr|gph|klb/hr|klbs/hr"; // time 2 in denominator
            // Links input 2's numerator to a denominator of input 3, so that unit cancels in the
            // product.
            aFS1MUChecker.MUInputs[2].IndexOfOtherDenominatorToMatchWithThisNumerator = 3;
            aFS1MUChecker.MUInputs[3].ExpectedMeasUnits = "btu/scf|btu/hscf|btu/100scf|btu/lb|btu/gal|btu/klb"; // numerators
            aFS1MUChecker.MUInputs[4].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu"; // denominator
            CodeArchitects.VB6Library.Collection6 colMUCheckers = new CodeArchitects.VB6Library.Collection6();

            // One checker covers the whole formula, so the collection always holds exactly one
            // item.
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
                return "Formula 0070 negativeO2";
            }
        } // Name

        public FS1Value Result(C7mMsgs.IRaiseMsg irm,int lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
        {
            decimal decO2Term;
            decimal decInputProduct;
            FS1Value Result = null;
            C7mDP.MonitorCodeEnum lngMonitorCode=0;

            try
            {
                bool blnCheckInput;

                Result = new FS1Value();

                // The checks are joined with the non-short-circuit &, so all four run even after
                // one fails, and each can write into lngMonitorCode.
                blnCheckInput = true;
                // check inputs ---------------------------------------------------------------
                if (blnCheckInput
                     & mcolInputs[1].CheckNumericDiluentRange(lngDilOp, ref lngMonitorCode, false, true)
                     & mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0)
                     & mcolInputs[3].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0)
                     & mcolInputs[4].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0)
                     )
                {
                    // Example: O2 = 10.45 gives (20.9 - 10.45) / 20.9 = 0.5, so the O2 term is
                    // 0.000001 * 2; with a product of 1,000,000 the result is 2. O2 = 20.9 divides
                    // by zero and ends in the catch block.
                    decO2Term = 0.000001M * (1M / ((20.9M - CDec(mcolInputs[1].Value)) / 20.9M));
                    decInputProduct = CDec(mcolInputs[2].Value) * CDec(mcolInputs[3].Value) * CDec(mcolInputs[4].Value);
                    // If any check fails, this is skipped and Result.Value keeps whatever the new
                    // FS1Value holds, but the monitor codes below are still combined.
                    Result.Value = decO2Term * decInputProduct;
                } // if blnCheckInput

                // combine all monitor codes
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                // Each call folds one more input's monitor code into the running result, starting
                // from the code the range checks produced.
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);

                return Result;

            }
            catch(Exception ex) 
            {
                // Any exception, including a decimal divide by zero, lands here; the message
                // carries the error number, description and the source PID.
                SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0618: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }
                // On failure the caller gets a Null value with mcError, not an exception.
                Result.Value =  Null;
                Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
                return Result;
            }
        } // Result


        /// <summary>
        /// lngCount is ignored: the input count is fixed at four, so this always returns false and
        /// only reports that when irm is given.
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


    } // public class FS1Formula0070negativeO2
}
