namespace LanroRex
{
    using System;

    using C7mDP;
    using C7mMsgs;
    using ZaltaDex;

    using CodeArchitects.VB6Library;

    using static CodeArchitects.VB6Library.VB6Helpers;

    /// <summary>
    /// Represents formula F-6NOx, which calculates the mass emission rate of NOx in units of lb/mmBTU using this formula:
    /// RESULT = 0.0000001194 * [ARG1] * [ARG2] * (100 / [ARG3])
    /// </summary>
    /// <remarks>Explanation of this formula:
    /// [RESULT] = the mass emission rate in units of lb/mmBTU
    /// [ARG1] = the concentration rate of NOx in units of ppm
    /// [ARG2] = the wet basis F-factor for NOx
    /// [ARG3] = the diluent value, as selected: O2 shows value %O2, CO2 shows value %CO2
    /// 0.0000001194 is a constant factor.</remarks>
    [VB6ObjectAttribute("LanroRex.FS1FormulaF6NOx")]
    public class FS1FormulaF6NOx : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaF6NOx()
        {
            this.Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Sets up three inputs to match ARG1 to ARG3. The indexers used below start at 1.
            this.mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get
            {
                return "PollutantEmissions = K * AvgPollutantConcentration * CarbonBasedFactor *(100 / CarbonDioxideVol)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = 0.0000001194 * [ARG1] * [ARG2] * (100 / [ARG3])";
            }
        }

        /// <summary>
        /// Returns an array of class objects that may be used by the calling program to check the measurement units that will
        /// be used when calculating the formula.
        /// </summary>
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard oMU;
            FS1IMUChecker iMU;
            Collection6 col;

            oMU = new FS1MUCheckerStandard();
            oMU.Setup(this.Name, this.mcolInputs.Count);
            iMU = oMU;

            iMU.MUResult.ExpectedMeasUnits = "lb/mmbtu";
            iMU.MUInputs[1].ExpectedMeasUnits = "ppm";
            // The '|' separates alternative accepted units, so wet and dry F-factor units both
            // pass.
            iMU.MUInputs[2].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
            // Accepts the diluent in % or %CO2, because the diluent option can be O2 or CO2.
            iMU.MUInputs[3].ExpectedMeasUnits = "%|%CO2";

            col = new Collection6();
            col.Add(iMU);

            return col;
        }

        public FS1Inputs Inputs
        {
            get
            {
                return this.mcolInputs;
            }
        }

        public string Name
        {
            get
            {
                return "Formula F-6NOx";
            }
        }

        /// <summary>
        /// Calculates and returns the result of the formula.
        /// </summary>
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value oValue = default;
            MonitorCodeEnum lngMonitorCode = default;
            try
            {
                oValue = new FS1Value();

                // Uses non-short-circuit & so all three range checks always run and each can
                // record its own code in lngMonitorCode, even after an earlier check has failed.
                if (this.mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0M) &
                    this.mcolInputs[2].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M) &
                    this.mcolInputs[3].CheckNumericDiluentRange(lngDilOp, ref lngMonitorCode, true))
                {
                    // Runs only when every check passes; otherwise Value keeps whatever a new
                    // FS1Value holds. Example: 100 ppm, F-factor 10000 and 10 % diluent give
                    // 0.0000001194 * 100 * 10000 * (100 / 10) = 1.194 lb/mmBTU.
                    oValue.Value = 0.0000001194M * CDec(this.mcolInputs[1].Value) * CDec(this.mcolInputs[2].Value) * (100 / CDec(this.mcolInputs[3].Value));
                }

                // Monitor codes are merged in order: range-check result, then the codes of inputs
                // 1, 2 and 3. The codes are merged even when no value was calculated.
                oValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)this.mcolInputs[1].MonitorCode);
                oValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oValue.MonitorCode, (MCEnum)this.mcolInputs[2].MonitorCode);
                oValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)oValue.MonitorCode, (MCEnum)this.mcolInputs[3].MonitorCode);

                return oValue;
            }
            catch (Exception vbException)
            {
                // On any failure the value is cleared and the monitor code is set to internal
                // error, so callers never receive a partly computed result.
                SetError(vbException);
                // The PID is included so the failing source can be identified in the alert.
                irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-068: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));

                oValue.Value = Null;
                oValue.MonitorCode = MonitorCodeEnum.mcError;
                return oValue;
            }
        }

        /// <summary>
        /// This formula always has exactly three inputs, so resize requests only raise a notice
        /// and return false.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            irm?.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
