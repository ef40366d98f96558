/*
 * Turns a load reading into a 1-based load-range bin number from three inputs: a load, a maximum
 * and a bin count that must be 10 or 20. The load is taken as a percentage of the maximum, and the
 * bin is the first band whose upper edge, plus a tolerance of 0.0001, lies above it. The
 * constructor sizes the shared input collection to three slots. GetMUCheckers and Result both read
 * that collection by indices 1 to 3. Result validates the inputs, picks the bin, and merges
 * monitor codes. Any exception gives a null value with an error code.
 */
using System;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaLoadRange")]
    public class FS1FormulaLoadRange : FS1IFormula
    {
        private void Class_Initialize_VB6()
        {
            // Three slots, addressed 1 to 3 elsewhere in this class; the field initializer has
            // already created the collection when this runs from the constructor.
            mcolInputs.Setup(3);
        }

        public string FormulaText => "LoadRange = GrossMW DIV (MaxMW / NumberOfLoadBins) + 1";

        public string FormulaTextWithPlaceholders => "[RESULT] = ([ARG1] / [ARG2]) * 100";

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            // Only one checker is built. Inputs 1 and 2 take the same unit list, and input 1 must
            // match input 2's unit, so their ratio has no unit. The result and the bin count
            // expect none.
            FS1MUCheckerStandard MUChecker = new LanroRex.FS1MUCheckerStandard();
            MUChecker.Setup(Name, mcolInputs.Count);
            FS1IMUChecker tMUChecker = MUChecker;
            tMUChecker.MUResult.ExpectedMeasUnits = "";
            tMUChecker.MUInputs[1].ExpectedMeasUnits = "MW|MWe|klb/hr|klbs/hr";
            tMUChecker.MUInputs[1].IndexOfOtherInputToMatch = 2;
            tMUChecker.MUInputs[2].ExpectedMeasUnits = "MW|MWe|klb/hr|klbs/hr";
            tMUChecker.MUInputs[3].ExpectedMeasUnits = "";
            Collection6 colMUCheckers = new Collection6();
            colMUCheckers.Add(tMUChecker);
            return colMUCheckers;
        }

        public FS1Inputs Inputs => mcolInputs;

        public string Name => "LoadRange";

        /// <summary>
        /// Inputs that fail validation leave Result.Value as the new FS1Value holds it, while the
        /// monitor code still records why.
        /// </summary>
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = default;
            bool blnValid;
            C7mDP.MonitorCodeEnum tMonitorCode = default;
            decimal xGrossMW;
            try
            {
                {
                    Result = new FS1Value();
                    blnValid = true;
                    // A plain &= on bool always evaluates its right side, so every input is
                    // range-checked even after one fails. Each check can add its code to
                    // tMonitorCode by ref.
                    blnValid &= mcolInputs[1].CheckNumericRange(ref tMonitorCode, 0);
                    blnValid &= mcolInputs[2].CheckNumericRange(ref tMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
                    blnValid &= mcolInputs[3].CheckNumericRange(ref tMonitorCode);
                    // A bin count other than 10 or 20 is treated as out of range. It marks the
                    // result invalid and adds MC_FormulaInputOOR.
                    if (blnValid && (VB6Helpers.CInt(mcolInputs[3].Value) != 10 && VB6Helpers.CInt(mcolInputs[3].Value) != 20))
                    {
                        blnValid = false;
                        tMonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tMonitorCode, ZaltaDex.MCEnum.MC_FormulaInputOOR);
                    }
                    if (blnValid)
                    {
                        // The first two inputs are converted to whole numbers and written back
                        // into the inputs. The percentage uses those whole values, and the inputs
                        // keep them after this call.
                        mcolInputs[1].Value = VB6Helpers.CInt(mcolInputs[1].Value);
                        mcolInputs[2].Value = VB6Helpers.CInt(mcolInputs[2].Value);
                        // The ratio is scaled to a percentage: 350 / 500 * 100 = 70. If input 2 is
                        // zero here, the decimal division throws and the catch path takes over.
                        xGrossMW = VB6Helpers.CDec(mcolInputs[1].Value) / VB6Helpers.CDec(mcolInputs[2].Value) * 100;
                        if (VB6Helpers.CInt(mcolInputs[3].Value) == 10) // NumberOfLoadRanges = 10 means 0-10%, 10-20%, ... 90-100%
                        {
                            // Ten bands, each 10% wide, with upper edges counted as inclusive.
                            // 10.0 gives bin 1 and 10.5 gives bin 2. A value of 70 gives bin 7.
                            // Anything at or above 90.0001, including values over 100, gives bin
                            // 10, and negatives give bin 1.
                            if (xGrossMW < 10.0001m)
                                Result.Value = 1;
                            else if (xGrossMW < 20.0001m)
                                Result.Value = 2;
                            else if (xGrossMW < 30.0001m)
                                Result.Value = 3;
                            else if (xGrossMW < 40.0001m)
                                Result.Value = 4;
                            else if (xGrossMW < 50.0001m)
                                Result.Value = 5;
                            else if (xGrossMW < 60.0001m)
                                Result.Value = 6;
                            else if (xGrossMW < 70.0001m)
                                Result.Value = 7;
                            else if (xGrossMW < 80.0001m)
                                Result.Value = 8;
                            else if (xGrossMW < 90.0001m)
                                Result.Value = 9;
                            else
                                Result.Value = 10;
                        }
                        else if (VB6Helpers.CInt(mcolInputs[3].Value) == 20) // NumberOfLoadRanges = 20 means 0-5%, 5-10%, ... 95-100%
                        {
                            // Twenty bands, each 5% wide, with the same tolerance. For example,
                            // 72.5 is not below 70.0001 but is below 75.0001, so it gives bin 15.
                            if (xGrossMW < 5.0001m)
                                Result.Value = 1;
                            else if (xGrossMW < 10.0001m)
                                Result.Value = 2;
                            else if (xGrossMW < 15.0001m)
                                Result.Value = 3;
                            else if (xGrossMW < 20.0001m)
                                Result.Value = 4;
                            else if (xGrossMW < 25.0001m)
                                Result.Value = 5;
                            else if (xGrossMW < 30.0001m)
                                Result.Value = 6;
                            else if (xGrossMW < 35.0001m)
                                Result.Value = 7;
                            else if (xGrossMW < 40.0001m)
                                Result.Value = 8;
                            else if (xGrossMW < 45.0001m)
                                Result.Value = 9;
                            else if (xGrossMW < 50.0001m)
                                Result.Value = 10;
                            else if (xGrossMW < 55.0001m)
                                Result.Value = 11;
                            else if (xGrossMW < 60.0001m)
                                Result.Value = 12;
                            else if (xGrossMW < 65.0001m)
                                Result.Value = 13;
                            else if (xGrossMW < 70.0001m)
                                Result.Value = 14;
                            else if (xGrossMW < 75.0001m)
                                Result.Value = 15;
                            else if (xGrossMW < 80.0001m)
                                Result.Value = 16;
                            else if (xGrossMW < 85.0001m)
                                Result.Value = 17;
                            else if (xGrossMW < 90.0001m)
                                Result.Value = 18;
                            else if (xGrossMW < 95.0001m)
                                Result.Value = 19;
                            else
                                Result.Value = 20;
                        }
                    }

                    // This runs for valid and invalid results alike. The own monitor codes of
                    // inputs 1 and 2 are merged, while input 3 adds only what its range check put
                    // into tMonitorCode.
                    Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                    Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                }
            }
            catch (Exception ex)
            {
                // Records the error and, when a message sink is given, reports it as FS-075 with
                // the source PID. The value is then set to Null and the code to mcError.
                VB6Helpers.SetError(ex);
                if ((irm != null))
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-075: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                Result.Value = VB6Helpers.Null;
                Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
            }

            return Result;
        }

        /// <summary>
        /// The input count is fixed at three, so any request to change it is refused with a
        /// notice.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if ((irm != null))
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            return false;
        }

        public bool SupportsVariableInputQuantity => false;
        /// <summary>
        /// The field initializer runs before the constructor body, so Class_Initialize_VB6 sees a
        /// live collection.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        /// <summary>
        /// Construction is restricted to this assembly and derived classes.
        /// </summary>
        protected internal FS1FormulaLoadRange() : base()
        {
            Class_Initialize_VB6();
        }
    }
}
