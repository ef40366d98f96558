/*
 * Computes relative humidity as a percentage from three inputs: altitude in feet, wet-bulb
 * temperature and dry-bulb temperature. The input slots are sized to three at construction, and
 * Result reads them by 1-based index. It derives air pressure and vapor pressures from them and
 * returns their ratio as a decimal in an FS1Value. GetMUCheckers supplies one checker that states
 * the expected units for the result and for each input, in the same order that Result reads them.
 * The input count is fixed, so SetVariableInputQuantity only reports a status message.
 */
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using System;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaRelHumidity")]
    public class FS1FormulaRelHumidity : FS1IFormula
    {
        /// <summary>
        /// Created here and sized during construction, so Inputs exposes the same instance that
        /// Result reads from.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaRelHumidity()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Fixes the input count at three. GetMUCheckers sizes its checker from this Count, and
            // Result reads indexes 1 to 3.
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get
            {
                return "Relative Humidity";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // Mirrors the arithmetic in Result step by step, so changing one without the other
                // makes the displayed formula disagree with the computed value.
                return "[RESULT] = 100 * (VaporPress / SaturatedVaporPress)\r\n" +
                       "  AltitudeMeters = [ARG1] * 0.3048\r\n" +
                       "  WetBulbTemp = [ARG2]\r\n" +
                       "  DryBulbTemp = [ARG3]\r\n" +
                       "  AirPress = 101.325 * Exp(-0.0001184 * AltitudeMeters)\r\n" +
                       "  ConvFactor = 0.00066 * (1 + 0.00115 * WetBulbTemp)\r\n" +
                       "  SaturationVaporPress = Exp((16.78 * WetBulbTemp - 116.9) / (WetBulbTemp + 237.3))\r\n" +
                       "  VaporPress = SaturationVaporPress - ConvFactor * AirPress * (DryBulbTemp - WetBulbTemp)\r\n" +
                       "  SaturatedVaporPress = Exp((16.78 * DryBulbTemp - 116.9) / (DryBulbTemp + 237.3))\r\n" +
                       "  Exp() = e raised to power";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard objMU = new FS1MUCheckerStandard();

            // The checker is named after the formula and given one unit slot per input.
            objMU.Setup(Name, mcolInputs.Count);
            FS1IMUChecker objMUInterface = objMU;

            // Each string lists accepted unit spellings separated by '|'. Feet on input 1 matches
            // the 0.3048 conversion in Result, and both temperatures are in Celsius.
            objMUInterface.MUResult.ExpectedMeasUnits = "%|%H2O";
            objMUInterface.MUInputs[1].ExpectedMeasUnits = "ft|feet";
            objMUInterface.MUInputs[2].ExpectedMeasUnits = "°C|degrees C|deg C|C";
            objMUInterface.MUInputs[3].ExpectedMeasUnits = "°C|degrees C|deg C|C";

            Collection6 col = new Collection6();

            // Only one checker is returned, and it covers the result and all three inputs.
            col.Add(objMUInterface);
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
                return "Relative Humidity";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value val = null;
            try
            {
                val = new FS1Value();

                {   // '@[DERIVED: Equilibrium of a Water-in-Air Mixture]   http://www.handymath.com/lib5.html
                    // Input 1 is altitude in feet, input 2 is wet-bulb temperature and input 3 is
                    // dry-bulb temperature. Altitude is converted to meters before the air
                    // pressure term uses it.
                    double altitudeMeters = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[1].Value) * 0.3048;
                    double wetBulbTemp = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[2].Value);
                    double dryBulbTemp = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[3].Value);

                    double airPress = 101.325 * Math.Exp(-0.0001184 * altitudeMeters);
                    double convFactor = 0.00066 * (1 + (0.00115 * wetBulbTemp));
                    double saturationVaporPress = Math.Exp(((16.78 * wetBulbTemp) - 116.9) / (wetBulbTemp + 237.3));
                    // The wet-bulb depression (dry minus wet) lowers the vapor pressure below the
                    // saturation value at the wet-bulb temperature.
                    double vaporPress = saturationVaporPress - convFactor * airPress * (dryBulbTemp - wetBulbTemp);
                    double saturatedVaporPress = Math.Exp(((16.78 * dryBulbTemp) - 116.9) / (dryBulbTemp + 237.3));
                    // For example, with wet and dry both at 20 the depression is zero, so
                    // vaporPress equals saturationVaporPress. Both exponentials then use the same
                    // temperature, which gives exactly 100. Any dry-bulb value above the wet-bulb
                    // value gives less than 100.
                    double result = 100.0 * (vaporPress / saturatedVaporPress);

                    val.Value = VB6Helpers.CDec(result);
                }

                return val;
            }
            catch (Exception exc)
            {
                // Records the exception so that Err.Number and Err.Description in the message
                // below describe it.
                VB6Helpers.SetError(exc);
                // The message carries the source PID so the failing source can be traced, and it
                // is skipped when irm is null.
                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-557: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));

                // A failed calculation returns a null value flagged mcError rather
                // than throwing, so callers must check MonitorCode.
                val.Value = VB6Helpers.Null;
                val.MonitorCode = MonitorCodeEnum.mcError;
                return val;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
                irm.RaiseMsg(MsgTypeEnum.mteStatus, $"Formula '{Name}' does not support a variable input quantity. Attempt to set input quantity will be ignored");

            // Returning false signals that the count was not changed, so mcolInputs stays at three
            // slots.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }
    }
}
