using CodeArchitects.VB6Library;
using C7mMsgs;
using ZaltaDex;
using C7mDP;
using static ZaltaDex.UtilityFunctions;
using System;
using System.Runtime.CompilerServices;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaBluegrassISO")]
    public class FS1FormulaBluegrassISO : FS1IFormula
    {
        void Class_Initialize_VB6()
        {
            // Three inputs are set up to match ARG1 (pressure), ARG2 (relative humidity) and ARG3
            // (temperature). The MU checker sizes itself from this count.
            mcolInputs.Setup(3);

            return;
        }

        public FS1FormulaBluegrassISO()
        {
            Class_Initialize_VB6();
        }


        #region "FormulaBluegrassISO members"

        public string FormulaText
        {
            get
            {
                return "Bluegrass ISO Correction = (lengthy formula)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                // This text has to stay in step with the arithmetic in Result. The placeholders
                // [ARGn] map to mcolInputs[n].
                return "[RESULT] = PressCF * HumCF * TempCF\r\n" +
                       "  PSI = [ARG1] * 0.49\r\n" +
                       "  RelHum = [ARG2] / 100\r\n" +
                       "  DegC = ([ARG3] - 32) * (5 / 9)\r\n" +
                       "  DegK = DegC + 273.15\r\n" +
                       "  DPTemp = DegC - (14.55 + 0.114 * DegC) * (1 - RelHum) - ((2.5 + 0.007 * DegC) * (1 - RelHum))^3 - (15.9 + 0.117 * DegC) * (1 - RelHum)^14\r\n" +
                       "  VPress = 6.11 * 10 ^ ((7.5 * DPTemp) / (237.7 + DPTemp))\r\n" +
                       "  AHum = (0.622 * VPress) / ((PSI * 68.947) - (0.378 * VPress))\r\n" +
                       "  PressCF = (29.92 / [ARG1]) ^ 0.5\r\n" +
                       "  HumCF = 2.718 ^ (19 * (AHum - 0.00633))\r\n" +
                       "  TempCF = (288 / DegK) ^ 1.53";
            }
        }

        //class member variables to be initialized in routine Class_Initialize_VB6
        //instanced class member objects are created with new
        FS1Inputs mcolInputs = new FS1Inputs();


        //FS1UDF.MUChecker function
        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1IMUChecker objMUChk;

            FS1MUCheckerStandard objMUChkStd;

            //Create and setup measurement unit checker
            objMUChkStd = new FS1MUCheckerStandard();
            // The checker is sized from mcolInputs.Count, which is 3 here. That is why MUInputs is
            // indexed 1 to 3.
            objMUChkStd.Setup(this.Name, mcolInputs.Count);
            objMUChk = objMUChkStd;

            //Set the measurement units expected for each input argument and for the
            //result. Note that all measurement unit strings are case-insensitive.
            //Set the expected measUnit for the result
            objMUChk.MUResult.ExpectedMeasUnits = "ppm";

            //Set the expected measUnits for each input argument
            objMUChk.MUInputs[1].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            // The humidity range check in Result expects percent from 0 to 100, and Result then
            // divides it by 100.
            objMUChk.MUInputs[2].ExpectedMeasUnits = "%|%H2O";
            // Temperature is converted from Fahrenheit in Result, so a Celsius reading would give
            // a wrong result without raising an error.
            objMUChk.MUInputs[3].ExpectedMeasUnits = "°F|degrees F|deg F|F";

            //For each MUChecker we create, we add its reference to the Collection.
            //More than one MUChecker could be supported by a given FS1IFormula, though
            //in this particular case, it's just one MUChecker.
            Collection6 GetMUCheckers = new Collection6();
            GetMUCheckers.Add(objMUChk, null, null, null);


            return GetMUCheckers;
        }

        public FS1Inputs Inputs
        {
            get
            {
                return this.mcolInputs;
            }
        }

        //The formula Name property allows a function to report and identify itself rapidly to the user
        public string Name
        {
            get
            {
                    return "Bluegrass ISO Correction";
            }
        }

        //FS1UDF.FormulaImpl function
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = default;
            MonitorCodeEnum enumFormulaMonitorCode = default;
            double dblPressPSI;
            double dblRelHum;
            double dblTempC;
            double dblTempK;
            double dblDPTemp;
            double dblVPress;
            double dblAbsHum;
            double dblPressCF;
            double dblHumCF;
            double dblTempCF;

            try
            {
                // Result is created inside try. An exception thrown before this line would leave
                // Result null in the catch block.
                Result = new FS1Value();

                //Check Numeric Input Bounds - problems here will end this procedure
                //If you want to enforce lower boundaries upon input variables, do it here...
                //Use VB6 Operator Precedence and CheckNumericRange to check values against boundaries
                // The single & does not short-circuit, so all three range checks always run and
                // each can write its status into enumFormulaMonitorCode. If any check fails,
                // Result.Value is left unset, but the status codes are still combined below.
                if (mcolInputs[1].CheckNumericRange(ref enumFormulaMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) &
                    mcolInputs[2].CheckNumericRange(ref enumFormulaMonitorCode, 0, 100) &
                    mcolInputs[3].CheckNumericRange(ref enumFormulaMonitorCode) )
                {

                    //Pressure (inputted in Hg) needs to be converted to PSI to use in equations
                    //Pressure in PSI = Pressure in Hg x 0.49 PSI
                    dblPressPSI = UtilityFunctions.CDbl_(mcolInputs[1].Value) * 0.49;
                    //Humidity conversion for percent relative humidity to decimal percentage
                    dblRelHum = CodeArchitects.VB6Library.VB6Helpers.CDbl(mcolInputs[2].Value) / 100;
                    //Temperature needs to be converted to deg C and K to use in equations
                    //Temp. in Celsius = (Temp. in F - 32) * (5/9)
                    dblTempC = (CodeArchitects.VB6Library.VB6Helpers.CDbl(mcolInputs[3].Value) - 32) * (5 / 9.0);
                    //Temp. in Kelvin = Temp. in Celsius + 273.15
                    dblTempK = dblTempC + 273.15;
                    //Calculate Dew point using temperature and relative humidity
                    dblDPTemp = dblTempC - (14.55 + 0.114 * dblTempC) * (1 - dblRelHum) - Math.Pow((2.5 + 0.007 * dblTempC) * (1 - dblRelHum), 3) - (15.9 + 0.117 * dblTempC) * Math.Pow(1 - dblRelHum, 14);
                    //Calculate Vapor pressure using dew point
                    dblVPress = 6.11 * Math.Pow(10, (7.5 * dblDPTemp) / (237.7 + dblDPTemp));
                    //Calculate ratio of humidity to dry air
                    dblAbsHum = 0.622 * dblVPress / (dblPressPSI * 68.947 - 0.378 * dblVPress);
                    //Correction factors to compensate for atmospheric pressure, moisture, and temperature
                    dblPressCF = Math.Pow(29.92 / CodeArchitects.VB6Library.VB6Helpers.CDbl(mcolInputs[1].Value), 0.5);
                    // HumCF is exactly 1 when AHum equals 0.00633. Each 0.001 of AHum above that
                    // raises HumCF by a factor of about 2.718^0.019, which is roughly 1.019.
                    dblHumCF = Math.Pow(2.718, 19 * (dblAbsHum - 0.00633));
                    // TempCF is close to 1 at the 288 K reference. For example, 59 °F gives 15 °C
                    // and 288.15 K, so (288 / 288.15)^1.53 is about 0.9992.
                    dblTempCF = Math.Pow(288 / dblTempK, 1.53);
                    // PressCF takes the raw inches Hg reading from input 1, not the PSI value used
                    // for AHum. The formula text shows the same thing with 29.92 / [ARG1].
                    Result.Value = CodeArchitects.VB6Library.VB6Helpers.CDec(dblPressCF * dblHumCF * dblTempCF);
                }

                // The status codes are combined whether or not the range check passed, so a bad
                // input status still reaches the result. Order matters: the formula's own code is
                // merged first, then inputs 1, 2 and 3 in turn.
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)enumFormulaMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                Result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);

                return Result;
            }
            catch (Exception excep)
            {
                CodeArchitects.VB6Library.VB6Helpers.SetError(excep);

                // irm may be null. In that case the error is recorded through SetError only, and
                // no message is raised.
                if (irm is object)
                {
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-620: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                //This function needs to return a value, no matter what happens in it
                Result.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
                // Any exception leaves the value Null and marks the reading with mcError. Callers
                // therefore always get an FS1Value back, never an exception.
                Result.MonitorCode = MonitorCodeEnum.mcError;
                return Result;
            }
        }


        //FS1IFormula.SetMaxInputQuantity function
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            //this function only raises a message
            if ((irm is object))
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

            // Returning false tells the caller that the input count was not changed. The count
            // stays fixed at 3.
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }

        #endregion


    }
}
