/*
 * Computes an emission rate from three inputs (a pollutant concentration, a carbon-based factor
 * and a CO2 percentage) as 0.000000166 * ARG1 * ARG2 * (100 / ARG3). The input collection gets its
 * three slots at construction. Callers fill them through Inputs and then call Result, which
 * range-checks every input, computes the value only when all checks pass, and merges the monitor
 * codes. GetMUCheckers supplies the expected units for the result and for each input.
 */
using CodeArchitects.VB6Library;
using System;
using C7mMsgs;
using ZaltaDex;
using C7mDP;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaF6SO2")]
    public class FS1FormulaF6SO2 : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaF6SO2()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // Fixes the formula at three inputs, addressed by indexes 1 to 3 in Result and
            // GetMUCheckers.
            mcolInputs.Setup(3);
        }

        public string FormulaText
        {
            get
            {
				return "PollutantEmissions = K * AvgPollutantConcentration * CarbonBasedFactor * (100 / CarbonDioxideVol)";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
				return "[RESULT] = 0.000000166 * [ARG1] * [ARG2] * (100 / [ARG3])";
            }
        }

        public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
        {
			CodeArchitects.VB6Library.Collection6 colNewCollection = null;
			colNewCollection = new CodeArchitects.VB6Library.Collection6();
			
			var m =  new FS1MUCheckerStandard();
			m.Setup(Name, mcolInputs.Count);
			FS1IMUChecker mu = m;
			

			mu.MUResult.ExpectedMeasUnits = "lb/mmbtu";
			mu.MUInputs[1].ExpectedMeasUnits = "ppm";
			mu.MUInputs[2].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
			mu.MUInputs[3].ExpectedMeasUnits = "%|%CO2";

			colNewCollection.Add(mu);	
			return colNewCollection;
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
				return "Formula F-6SO2";
            }
        }

        public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
			FS1Value objResult = null;
			MonitorCodeEnum enuMC = default(MonitorCodeEnum);
			try {

				objResult = new FS1Value();
				
				// The non-short-circuit & runs all three checks even after one fails, so each can
				// record its code in enuMC. If any check fails, Value is left unset, but the
				// monitor codes are still combined below.
				if (mcolInputs[1].CheckNumericRange(ref enuMC, 0) & 
					mcolInputs[2].CheckNumericRange(ref enuMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0) & 
					mcolInputs[3].CheckNumericDiluentRange(lngDilOp, ref enuMC, true))
				{

					// Decimal arithmetic, for example 0.000000166 * 100 * 9000 * (100 / 10) =
					// 1.494. If input 3 is zero, the division throws and the catch block returns
					// an error result.
					objResult.Value = 0.000000166m * VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value) * (100 / VB6Helpers.CDec(mcolInputs[3].Value));
				}
				

				// Folds the codes in sequence: the range-check code with input 1's code, then that
				// result with input 2's and input 3's codes.
				objResult.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)enuMC, (MCEnum)mcolInputs[1].MonitorCode));
				objResult.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)objResult.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode));
				objResult.MonitorCode = (MonitorCodeEnum)(MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)objResult.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode));

				return objResult;
			}
			catch(Exception exc) {
				VB6Helpers.SetError(exc);
				// The message carries the error number, the description and the source PID, and is
				// sent only when a message sink is given.
				if(irm!=null)irm.RaiseMsg(MsgTypeEnum.mteError, "FS-418: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				objResult.Value = VB6Helpers.Null;
				objResult.MonitorCode = MonitorCodeEnum.mcError;

				return objResult;
			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
        {
            // Ignores lngCount, leaves the three inputs unchanged and reports failure by returning
            // false.
            if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
