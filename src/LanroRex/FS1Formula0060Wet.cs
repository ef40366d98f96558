/*
 * Computes a wet stack gas flow rate in scf/hr from seven numbered inputs. Result range-checks the
 * inputs first. It then converts temperature to absolute and adds the two pressures. A velocity is
 * derived from the differential pressure and molecular weight and multiplied by area and the C
 * factor, and the flow is corrected to 528 and 29.92 reference conditions and scaled by 3600.
 * Monitor codes from the range checks and from every input are folded into the returned value. Any
 * exception yields a Null value marked mcError.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using static ZaltaDex.UtilityFunctions;
using ZaltaDex;
using static ZaltaDex.PIDFunctions;
using static ZaltaDex.MonitorProcessCodeFunctions;




namespace LanroRex 
{
    [VB6Object("LanroRex.FS1Formula0060Wet")]
	public class FS1Formula0060Wet : FS1IFormula
	{

		/// <summary>
		/// Sized to seven inputs in Class_Initialize_VB6, and addressed from index 1 by Result and
		/// GetMUCheckers.
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1Formula0060Wet()
		{
			Class_Initialize_VB6();
		}
		
		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(7);
		}
		
		public string FormulaText => "StackFlow = 3600 * FeetPerSecond * Area * ((528/AbsoluteStackTemp) * (StackPressureAbsolute/29.92))";

		/// <summary>
		/// By the input comments and units in this class, ARG1 is stack temperature, ARG2 the
		/// differential pressure, ARG3 atmospheric pressure, ARG4 static stack pressure, ARG5 area,
		/// ARG6 the C factor and ARG7 molecular weight.
		/// </summary>
		public string FormulaTextWithPlaceholders => "[RESULT] = 3600 * 85.49 * [ARG6] * Sqrt([ARG2]) * Sqrt(TSA / (PS * [ARG7])) * [ARG5] * ((528 / TSA) * (PS / 29.92))\r\n" + 
		                                             "  TSA = [ARG1] + 460\r\n" + 
		                                             "  PS = [ARG3] + [ARG4]";

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
            var lobjMUStandard = new FS1MUCheckerStandard();
            // Sizing the checker from mcolInputs.Count is what makes MUInputs[1] through
            // MUInputs[7] available below.
            lobjMUStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker lobjMUChecker = lobjMUStandard;
            lobjMUChecker.MUResult.ExpectedMeasUnits = "scf/hr|scfh";  //not standardized.  Order matches the preferred display.
            lobjMUChecker.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
            lobjMUChecker.MUInputs[2].ExpectedMeasUnits = "inches H2O|inch H2O|in H2O";
            lobjMUChecker.MUInputs[3].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            lobjMUChecker.MUInputs[4].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
            lobjMUChecker.MUInputs[5].ExpectedMeasUnits = "sq ft|ft2|ft^2|square feet|square ft|sqr ft";
            lobjMUChecker.MUInputs[6].ExpectedMeasUnits = "";  //not standardized
            lobjMUChecker.MUInputs[7].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";

			var colMUCheckers = new Collection6();
			colMUCheckers.Add(lobjMUChecker);

			return colMUCheckers;
		}

		public FS1Inputs Inputs => mcolInputs;

		public string Name => "Formula 0060Wet";

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			double pdblStackFlow = 0;
			double pdblStackPressureHg = 0;
			double pdblAbsoluteStackTemp = 0;

			FS1Value lobjfsVal = null;
            bool pblnInputCheck = false;
			MonitorCodeEnum plngMonitorCodePart = 0;

			try
			{
                pblnInputCheck = true;
				lobjfsVal = new FS1Value();

				// The non-short-circuit & runs every check even after one fails, so each check can
				// still add to plngMonitorCodePart.
				pblnInputCheck = pblnInputCheck & mcolInputs[1].CheckNumericRange(ref plngMonitorCodePart);//STACK TEMP
				pblnInputCheck = pblnInputCheck & mcolInputs[2].CheckNumericRange(ref plngMonitorCodePart);//STACK DP
				// Atmospheric pressure must fall between 20 and 35.
				pblnInputCheck = pblnInputCheck & mcolInputs[3].CheckNumericRange(ref plngMonitorCodePart, 20, 35);//ATMOS PRESS
				pblnInputCheck = pblnInputCheck & mcolInputs[5].CheckNumericRange(ref plngMonitorCodePart);//AREA
				pblnInputCheck = pblnInputCheck & mcolInputs[6].CheckNumericRange(ref plngMonitorCodePart, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);//C FACTOR 
				pblnInputCheck = pblnInputCheck & mcolInputs[7].CheckNumericRange(ref plngMonitorCodePart);//MOLECULAR WEIGHT

				if (pblnInputCheck)
				{
                    // Input 4's check takes the negated atmospheric pressure as its last argument,
                    // so it runs only once input 3 has passed its own check.
                    pblnInputCheck &= mcolInputs[4].CheckNumericRange(ref plngMonitorCodePart, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -VB6Helpers.CDec(mcolInputs[3].Value));
				}

				if (pblnInputCheck)
				{
                    // Fahrenheit to Rankine: 100 °F gives 560.
                    pdblAbsoluteStackTemp = UtilityFunctions.CDbl_(mcolInputs[1].Value) + 460;
                    pdblStackPressureHg = UtilityFunctions.CDbl_(mcolInputs[3].Value) + UtilityFunctions.CDbl_(mcolInputs[4].Value);
                    // Worked example: with DP 1, TSA 560, PS 29.92, molecular weight 29, C factor
                    // 1 and area 1, Sqrt(560/867.68) is about 0.8034. Multiplying by 85.49 gives
                    // about 68.68. Scaling by 3600 and the temperature correction 528/560 gives
                    // about 233,120 scf/hr.
                    pdblStackFlow = 3600 * 85.49 * UtilityFunctions.CDbl_(mcolInputs[6].Value) * Math.Sqrt(UtilityFunctions.CDbl_(mcolInputs[2].Value)) * Math.Sqrt(pdblAbsoluteStackTemp / (pdblStackPressureHg * UtilityFunctions.CDbl_(mcolInputs[7].Value))) * UtilityFunctions.CDbl_(mcolInputs[5].Value) * (528 / pdblAbsoluteStackTemp * (pdblStackPressureHg / 29.92));
					lobjfsVal.Value = VB6Helpers.CDec(pdblStackFlow);
				}

				// The chain starts from the range-check code and merges in each input's own code.
				// It runs even when a check failed, in which case Value is left unset but the code
				// still reflects all seven inputs.
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)plngMonitorCodePart, (MCEnum)mcolInputs[1].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[4].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[5].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[6].MonitorCode);
				lobjfsVal.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lobjfsVal.MonitorCode, (MCEnum)mcolInputs[7].MonitorCode);
				

				return lobjfsVal;
			}
			catch (Exception ex)
			{
				VB6Helpers.SetError(ex);
				if (irm != null)
				{
					// The message carries the error number, its description and the source PID for
					// tracing.
					irm.RaiseMsg(MsgTypeEnum.mteError, $"FS-053: {VB6Helpers.CStr(VB6Helpers.Err.Number)}, {VB6Helpers.Err.Description}   PID={PIDToStr(lngSourcePID)}");
				}

				lobjfsVal.Value = VB6Helpers.Null;
				// After an error the result is Null, marked mcError, and is never a
				// partial value.
				lobjfsVal.MonitorCode = MonitorCodeEnum.mcError;
				

				return lobjfsVal;
			}
		}

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
            {
                irm.RaiseMsg(MsgTypeEnum.mteStatus, $"Formula '{Name}' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }


            // The input count is fixed at seven, so any request to change it is refused with a
            // status message.
            return false;
        }

        public bool SupportsVariableInputQuantity => false;
    }
}
