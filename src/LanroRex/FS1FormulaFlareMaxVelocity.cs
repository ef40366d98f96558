/*
 * Computes a flare's maximum velocity from one input as 10 raised to (input + 1212) / 850, and
 * exposes that formula's text, expected units and fixed input count through FS1IFormula. The
 * constructor sizes a single input collection that Inputs, GetMUCheckers and Result all share, so
 * callers fill input 1 through Inputs before calling Result. Result returns a null value with a
 * non-good monitor code when the range check rejects the input or an exception is raised;
 * otherwise it passes the input's monitor code on with the computed value.
 */
using System;
using Microsoft.VisualBasic;
using static Microsoft.VisualBasic.Conversion;
using Microsoft.VisualBasic.CompilerServices;
using CodeArchitects.VB6Library;
using static CodeArchitects.VB6Library.VB6Helpers;
using static ZaltaDex.PIDFunctions;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
#pragma warning disable CS0108, CS0162, CS0219, CS1717, CS1911
namespace LanroRex
{
[VB6ObjectAttribute("LanroRex.FS1FormulaFlareMaxVelocity")]
public class FS1FormulaFlareMaxVelocity: FS1IFormula
    {
    
    /// <summary>
    /// Holds the one input. Result reads entry 1, and GetMUCheckers reads its count.
    /// </summary>
    private FS1Inputs mcolInputs = new FS1Inputs();
    
    public FS1FormulaFlareMaxVelocity()
        {
        Class_Initialize_VB6();
        }
    
    private void Class_Initialize_VB6()
        {
        // Sizing the collection to one input fixes the input slot that the unit checker and Result
        // both index as 1.
        mcolInputs.Setup(1);
        }
    
        public string FormulaText
            {
            get
                {
                return "Vmax = 10 ^ ((Arg1+1212)/850)";
                }
            }
    
        public string FormulaTextWithPlaceholders
            {
            get
                {
                // Same formula as FormulaText, but with [RESULT] and [ARG1] as markers in place of
                // the variable names.
                return "[RESULT] = 10^(([ARG1] + 1212) / 850)";
                }
            }
    
        public Collection6 GetMUCheckers(IRaiseMsg irm)
            {
            Collection6 functionReturnValue = default;
            FS1MUCheckerStandard objMUCheckerStd = default;
            FS1IMUChecker objMUChecker = default;

            objMUCheckerStd = new FS1MUCheckerStandard();
            // The checker gets one input slot from mcolInputs.Count, which is the slot that
            // MUInputs[1] below refers to.
            objMUCheckerStd.Setup(Name, mcolInputs.Count);
            objMUChecker = objMUCheckerStd;
            // The result may be in any of several spellings of feet per second, separated by
            // pipes, while input 1 must be in btu/scf.
            objMUChecker.MUResult.ExpectedMeasUnits = "ft/sec|ft/s|fps|feet/sec|feet/second";
            objMUChecker.MUInputs[1].ExpectedMeasUnits = "btu/scf";
            functionReturnValue = new Collection6();
            functionReturnValue.Add(objMUChecker);
            return functionReturnValue;
            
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
                return "Flare Max Velocity";
                }
            }
    
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
            {
            FS1Value objResult = default;
            var enmMonitorCode = default(MonitorCodeEnum);

            try
                {                
                objResult = new FS1Value();

                // The range check on input 1 fills enmMonitorCode, which the else branch reads
                // when the input is rejected.
                if (mcolInputs[1].CheckNumericRange(ref enmMonitorCode))
                    {
                    // Worked example: an input of 488 gives (488 + 1212) / 850 = 2, so the result
                    // is 10^2 = 100, and an input of -1212 gives 10^0 = 1.
                    objResult.Value = VB6Helpers.CDec(Math.Pow(10, (double)((VB6Helpers.CDec(mcolInputs[1].Value) + 1212) / 850)));
                    objResult.MonitorCode = mcolInputs[1].MonitorCode;
                    }
                else
                    {
                    objResult.Value = Null;
                    // A bad code from the range check is passed on as is. A code the check reports
                    // as good, even though the input failed, is replaced with mcError, so a
                    // null result never carries a good monitor code.
                    if (!MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)enmMonitorCode))
                        objResult.MonitorCode = enmMonitorCode;
                    else
                        objResult.MonitorCode = MonitorCodeEnum.mcError;
                    }

                return objResult;
                }
            catch (Exception e)
                {
                // SetError runs first so that Err.Number and Err.Description in the message
                // describe this exception. When irm is null, nothing is reported, but the error
                // result is still returned.
                SetError(e);
                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-624: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDToStr(lngSourcePID));

                //Something's wrong: return mcError so it will be ignored
                objResult.Value = Null;
                objResult.MonitorCode = MonitorCodeEnum.mcError;
                return objResult;
                }
            }
    
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
            {
            bool functionReturnValue = default;
            // Always false. A status message is raised only when irm is supplied, which matches
            // SupportsVariableInputQuantity returning false.
            functionReturnValue = false;

            if (irm != null)
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

            return functionReturnValue;
            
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
