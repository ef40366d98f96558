/*
 * Computes a megawatt-style value from two inputs as input 1 times input 2 divided by 3.413, and
 * reports a monitor code with it. The constructor sizes the input collection to two slots, which
 * callers fill through Inputs before calling Result. Result warns on every call that the formula
 * is obsolete, range-checks both inputs, and computes only when both checks pass. The formula has
 * a fixed input count and no monitor-unit checkers.
 */
using System;
using System.ComponentModel;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
using static CodeArchitects.VB6Library.VB6Helpers;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;
namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaDuctBurnerMW")]
    public class FS1FormulaDuctBurnerMW : FS1IFormula
    {
        FS1Inputs mcolInputs = new FS1Inputs();
        private void Class_Initialize_VB6()
        {
            // Fixes the input count at two. Result reads slots 1 and 2, and
            // SetVariableInputQuantity refuses to change this count.
            mcolInputs.Setup(2);
        }
        protected internal FS1FormulaDuctBurnerMW()
        {
            Class_Initialize_VB6();
        }
        public string FormulaText
        {
            get
            {
                string result = default;
                result = "DuctBurnerMW = TotalHeatInputRate * Efficiency / 3.413";
                return result;
            }
        }
        public string FormulaTextWithPlaceholders
        {
            get
            {
                string result = default;
                result = "[RESULT] = [ARG1] * [ARG2] / 3.413";
                return result;
            }
        }
        /// <summary>
        /// Always returns null, so there are no checkers to run for this formula.
        /// </summary>
        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            Collection6 result = default;
            result = null;
            return result;
        }
        public FS1Inputs Inputs
        {
            get
            {
                FS1Inputs result = default;
                result = mcolInputs;
                return result;
            }
        }
        public string Name
        {
            get
            {
                string result = default;
                result = "DuctBurnerMW";
                return result;
            }
        }
        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value result = default;
            MonitorCodeEnum lngMC = default;
            try
            {
                result = new FS1Value();
                if (irm != null)
                {
                    irm.RaiseMsg(MsgTypeEnum.mteWarning, "FS-099: DUCTBURNERMW FORMULA IS OBSOLETE PER EPA GUIDANCE!   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }
                // The non-short-circuit & runs both checks even if the first fails, so both can
                // write their outcome into lngMC. The second input is checked against bounds of 0
                // and 1.
                if (mcolInputs[1].CheckNumericRange(ref lngMC, 0m) & mcolInputs[2].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m, 1m))
                {
                    // For example, inputs 100 and 0.5 give 50 / 3.413, about 14.65.
                    result.Value = CDec(mcolInputs[1].Value) * CDec(mcolInputs[2].Value) / 3.413m;
                }
                // Merges the range-check code with input 1's own monitor code. This runs whether
                // or not the value was computed.
                result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                return result;
            }
            catch (Exception ex)
            {
                SetError(ex);
                if (irm != null)
                {
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-100: " + CStr(VB6.Err.Number) + ", " + VB6.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }
                // On any exception the result becomes a VB6 Null flagged mcError, so callers
                // always get a value object back.
                result.Value = VB6.Null;
                result.MonitorCode = MonitorCodeEnum.mcError;
                return result;
            }
        }
        /// <summary>
        /// Ignores lngCount, emits a status message when irm is given, and always reports false.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            bool result = default;
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }
            result = false;
            return result;
        }
        public bool SupportsVariableInputQuantity
        {
            get
            {
                bool result = default;
                result = false;
                return result;
            }
        }
    }
}
