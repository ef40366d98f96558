using System;
using CodeArchitects.VB6Library;
using C7mDP;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaDuctBurnerMW3")]
    public class FS1FormulaDuctBurnerMW3 : FS1IFormula
    {
        public FS1FormulaDuctBurnerMW3()
        {
            Class_Initialize_VB6();
        }

        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            mcolInputs.Setup(2);
        }

        public string FormulaText
        {
            get
            {
                return "result = 0.293*(1-TurbineEfficiency)*TurbineHeatInputRate";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = 0.293 * (1 - [ARG2]) * [ARG1]";
            }
        }

        public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
            var oMUC = new FS1MUCheckerStandard();
            oMUC.Setup(Name, mcolInputs.Count);

            FS1IMUChecker oMUChecker = oMUC;

            // Pipe-separated alternatives are each accepted. The efficiency input expects no unit
            // because it is a plain fraction.
            oMUChecker.MUResult.ExpectedMeasUnits = "MW|MWe";
            oMUChecker.MUInputs[1].ExpectedMeasUnits = "mmbtu/hr";
            oMUChecker.MUInputs[2].ExpectedMeasUnits = "";

            var col = new Collection6();
            col.Add(oMUChecker);

            return col;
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
                return "DuctBurnerMW3";
            }
        }

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {

            FS1Value oResultValue = null;

            var lngMasterMC = default(MonitorCodeEnum);

            try
            {
                // Both range checks use the non-short-circuit & operator, so each one always runs
                // and writes its monitor code into lngMasterMC, even when an earlier check fails.
                // The result object is created before the checks. If a range check fails, Value is
                // left unset but a monitor code is still attached and returned.
                oResultValue = new FS1Value();

                // Range checks return fixed monitor code, need to be careful with monitor code sequence
                if (mcolInputs[1].CheckNumericRange(ref lngMasterMC, 0m)
                    & mcolInputs[2].CheckNumericRange(ref lngMasterMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m, 1m))
                {

                    // Back out formula is:Heat Dissipation Rate=TurbineHeatInputRate*(1-TurbineEfficiency)*0.293
                    oResultValue.Value = 0.293m * (1 - VB6Helpers.CDec(mcolInputs[2].Value)) * VB6Helpers.CDec(mcolInputs[1].Value);
                }
                // The range-check code is combined only with the turbine heat input's own monitor
                // code. Example of the formula: heat input 100 mmbtu/hr at efficiency 0.3 gives
                // 0.293 * 0.7 * 100 = 20.51 MW.
                oResultValue.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMasterMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                return oResultValue;
            }
            catch (Exception ex)
            {
                // SetError records the exception so Err.Number and Err.Description below describe
                // this failure.
                VB6Helpers.SetError(ex);

                if (irm != null) irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-607: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
                // On any exception the value is Null and flagged as a calculation error, so
                // callers always get an FS1Value and never an exception.
                oResultValue.Value = VB6Helpers.Null;
                oResultValue.MonitorCode = MonitorCodeEnum.mcError;
                return oResultValue;
            }
        }

        /// <summary>
        /// This formula always takes exactly two inputs, so resizing is refused and only a notice
        /// is raised.
        /// </summary>
        public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
