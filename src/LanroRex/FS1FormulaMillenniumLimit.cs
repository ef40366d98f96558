/*
 * Computes one limit value from five inputs by interpolating a fixed five-dimensional decimal
 * table. Result checks the inputs (two numbers, two flags and a pollutant name) and clamps
 * temperature and load. It then asks GetLimit for the limits at the two load points around the
 * load and interpolates between them with Extrapolate. GetLimit picks two temperature rows from
 * the table and interpolates across temperature, so the result is linear in temperature within a
 * band and linear in load between its two load points. The table is filled on the first GetLimit
 * call and kept in instance fields; input monitor codes are combined into the returned code, and
 * any exception yields Null with mcError.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;
using ZaltaDex;
using C7mDP;
using System;
using System.Linq;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaMillenniumLimit")]
    public class FS1FormulaMillenniumLimit : FS1IFormula
    {
		/// <summary>
		/// Setup(5) in the constructor creates five inputs, read in Result as items 1 to 5 into
		/// sngAmbientTemp, sngLoadRange, two flags and strTargetPollutant.
		/// </summary>
		private readonly FS1Inputs mcolInputs = new FS1Inputs();
		/// <summary>
		/// Indexed as [oil flag 0–1, pollutant 1–5, temperature row 1–3, load row 1–3, filter
		/// option 0–1]. No cell with index 0 for pollutant, temperature or load is ever assigned,
		/// so such reads give 0.
		/// </summary>
		private decimal[,,,,] sasngNum;
		/// <summary>
		/// False until GetLimit first fills sasngNum; later calls on this instance reuse the filled
		/// table.
		/// </summary>
		private bool sblnArrayIsSetup;

		protected internal FS1FormulaMillenniumLimit() : base()
		{
			Class_Initialize_VB6();
		}

		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(5);
		}

		public string FormulaText
		{
			get
			{
				return "(multiple limits are calculated by this formula)";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = " + FormulaText;
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard ffmucs = new FS1MUCheckerStandard();
			FS1IMUChecker fmc;
            fmc = ffmucs;
            // Builds one checker sized to the five inputs, with expected units set for the result,
            // for input 1 (temperature spellings) and for input 2 (a percent).
            ffmucs.Setup(Name, mcolInputs.Count);
			fmc.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			fmc.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
			fmc.MUInputs[2].ExpectedMeasUnits = "%";
			fmc.MUInputs[3].ExpectedMeasUnits = "";
			fmc.MUInputs[4].ExpectedMeasUnits = "";
			fmc.MUInputs[5].ExpectedMeasUnits = "";
			Collection6 gmucs = new Collection6();
            gmucs.Add(fmc);
			return gmucs;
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
				return "Millennium Limit";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value resRV = null;
			bool blnIsValid = false;
			MonitorCodeEnum lngMonitorCode = MonitorCodeEnum.mcGood;
			decimal sngAmbientTemp = 0m;
			decimal sngLoadRange = 0m;
			bool blnMethod4CEMSubstituionForPM = false;
			bool blnMethod9OilCombustion = false;
			string strTargetPollutant = "";
			decimal sngPredictedOutput = 0m;
			decimal sngUpperLoad = 0m;
			decimal sngLowerLoad = 0m;
			decimal sngUpperLoadLimit = 0m;
			decimal sngLowerLoadLimit = 0m;

			try
			{
				resRV = new FS1Value();
				blnIsValid = true;
				// Inputs 1 and 2 add their own monitor code when not numeric, while inputs 3 to 5
				// add MC_DarsMalf. Every check runs, so several failures combine into one code.
				if (!VB6Helpers.IsNumeric(mcolInputs[1].Value)) { blnIsValid = false; lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[1].MonitorCode); }
				if (!VB6Helpers.IsNumeric(mcolInputs[2].Value)) { blnIsValid = false; lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[2].MonitorCode); }
				if (!VB6Helpers.IsNumeric(mcolInputs[3].Value)) { blnIsValid = false; lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, MCEnum.MC_DarsMalf); }
				if (!VB6Helpers.IsNumeric(mcolInputs[4].Value)) { blnIsValid = false; lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, MCEnum.MC_DarsMalf); }
				// Input 5 must hold a String variant; a value that could merely be converted to
				// text fails.
				if (VB6Helpers.VarType(mcolInputs[5].Value) != Microsoft.VisualBasic.VariantType.String) { blnIsValid = false; lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, MCEnum.MC_DarsMalf); }
				if (blnIsValid)
				{
					// Temperature is clamped to 0–105 so GetLimit stays within its table rows; for
					// example, -5 becomes 0 and 120 becomes 105.
					sngAmbientTemp = VB6Helpers.CDec(mcolInputs[1].Value);
					if (sngAmbientTemp < 0.0m) { sngAmbientTemp = 0.0m; }
					else if (sngAmbientTemp > 105.0m) { sngAmbientTemp = 105.0m; }
					blnMethod4CEMSubstituionForPM = VB6Helpers.CBool(mcolInputs[3].Value);
					// The load floor depends on input 3: when it is true the load is raised to at
					// least 75, otherwise to at least 62, so 50 becomes 75 or 62. There is no
					// upper clamp, so a load above 100 is extrapolated past the 100 point.
					sngLoadRange = VB6Helpers.CDec(mcolInputs[2].Value);
					if (blnMethod4CEMSubstituionForPM)
					{
						if (sngLoadRange < 75.0m) { sngLoadRange = 75.0m; }
					}
					else { if (sngLoadRange < 62.0m) { sngLoadRange = 62.0m; } }
					blnMethod9OilCombustion = VB6Helpers.CBool(mcolInputs[4].Value);
					// Upper-casing makes the name match regardless of case, and the same string
					// goes to GetLimit, whose switch uses the same five names.
					strTargetPollutant = CodeArchitects.VB6Library.VB6Helpers.UCase(CodeArchitects.VB6Library.VB6Helpers.CStr(mcolInputs[5].Value));
					switch (strTargetPollutant ?? "") 
					{
						case "NOX": case "CO": case "NH3": case "SO2": case "VOC": 
							blnIsValid = true;
							break;
						default: 
							blnIsValid = false;
							lngMonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, MCEnum.MC_DarsMalf);
							break;
					}
				}
				if (blnIsValid)
				{
					// Picks the two load points around the clamped load: 62 and 75 when it is
					// below 75 (possible only with input 3 false), else 75 and 100. GetLimit is
					// therefore only ever called with 100, 75 or 62.
					if (blnMethod4CEMSubstituionForPM == false && sngLoadRange < 75.0m)
					{
						sngUpperLoad = 75.0m;
						sngLowerLoad = 62.0m;
					}
					else
					{
						sngUpperLoad = 100.0m;
						sngLowerLoad = 75.0m;
					}
					// Input 3's flag is passed as GetLimit's blnOilInUse and input 4's as its
					// blnCoolerInUse.
					sngUpperLoadLimit = GetLimit(sngUpperLoad, blnMethod4CEMSubstituionForPM, strTargetPollutant, sngAmbientTemp, blnMethod9OilCombustion);
					sngLowerLoadLimit = GetLimit(sngLowerLoad, blnMethod4CEMSubstituionForPM, strTargetPollutant, sngAmbientTemp, blnMethod9OilCombustion);
					// With input 3 true and temperature at its 105 clamp, the limit at load 75 is
					// returned as is, without load interpolation.
					if (blnMethod4CEMSubstituionForPM && sngAmbientTemp >= 105.0m)
					{
						resRV.Value = sngLowerLoadLimit;
					}
					else
					{
						resRV.Value = Extrapolate(sngUpperLoadLimit, sngLowerLoadLimit, sngUpperLoad, sngLowerLoad, sngLoadRange);
					}
					// lngMonitorCode is still good here, so the output code is the combination of
					// the codes of inputs 1 and 2; inputs 3 to 5 add nothing on success.
					resRV.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);
					resRV.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)resRV.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
				}
				else
				{
					// No value: the combined code goes out, and a failure code where it is still good.
					if (MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)lngMonitorCode)) { lngMonitorCode = MonitorCodeEnum.mcError; }
					resRV.MonitorCode = lngMonitorCode;
				}
			}

			catch (Exception exc)
			{
				// The error is recorded and, when irm is given, reported as FS-078 with the error
				// number, its text and the PID.
				CodeArchitects.VB6Library.VB6Helpers.SetError(exc);
				if (irm != null) { irm.RaiseMsg(MsgTypeEnum.mteError, "FS-078: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID)); }
				// On failure, any partial value is replaced by Null and the failure code mcError,
				// so no half-computed limit is returned.
				resRV.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
				resRV.MonitorCode = MonitorCodeEnum.mcError;
			}

			return resRV;

		}

		/// <summary>
		/// Returns the value on the straight line through (sngBase1, sngValue1) and (sngBase2,
		/// sngValue2) at sngInputVariable. An input equal to a base returns that value exactly, and
		/// inputs outside the bases extrapolate along the same line. Example: values 10 and 20 at
		/// bases 100 and 75 give a slope of -0.4, so input 80 yields -0.4 × (80 − 100) + 10 = 18.
		/// </summary>
		private decimal Extrapolate(decimal sngValue1, decimal sngValue2, decimal sngBase1, decimal sngBase2, decimal sngInputVariable)
		{
			decimal resRV = 0m;

			if (sngInputVariable == sngBase1) { resRV = sngValue1; }
			else if (sngInputVariable == sngBase2) { resRV = sngValue2; }
			else { resRV = ((sngValue1 - sngValue2) / (sngBase1 - sngBase2)) * (sngInputVariable - sngBase1) + sngValue1; }

			return resRV;
		}

		/// <summary>
		/// Returns the table limit for one load point (100, 75 or 62) at sngAmbientTemp,
		/// interpolated between two temperature rows.
		/// </summary>
		private decimal GetLimit(decimal sngLoadRange, bool blnOilInUse, string strPollutantName, decimal sngAmbientTemp, bool blnCoolerInUse)
		{
			decimal resRV = 0m;
			short intOil = 0;
			short intPollutant = 0;
			short intAmbTemp = 0;
			short intAmbTemp2 = 0;
			short intLoad = 0;
			short intFilterOption = 0;
			decimal sngNumWithoutFilter = 0m;
			decimal sngNumWithFilter = 0m;
			decimal sngBase1 = 0m;
			decimal sngBase2 = 0m;

			if (sblnArrayIsSetup == false)
			{
				// Only the listed cells are set. With the oil flag at 1, load row 2 has only
				// temperature rows 1 and 3, and the load-75 branch below uses exactly those rows.
				sasngNum = new decimal[2, 6, 4, 4, 2];
				sasngNum[0, 1, 1, 1, 0] = 37.0m;
				sasngNum[0, 1, 2, 1, 0] = 32.7m;
				sasngNum[0, 1, 3, 1, 1] = 29.7m;
				sasngNum[0, 1, 3, 1, 0] = 28.5m;
				sasngNum[0, 1, 1, 2, 0] = 29.8m;
				sasngNum[0, 1, 2, 2, 0] = 26.8m;
				sasngNum[0, 1, 3, 2, 0] = 24.4m;
				sasngNum[0, 1, 1, 3, 0] = 22.0m;
				sasngNum[0, 1, 2, 3, 0] = 20.0m;
				sasngNum[0, 1, 3, 3, 0] = 18.5m;
				sasngNum[1, 1, 1, 1, 0] = 99.4m;
				sasngNum[1, 1, 2, 1, 0] = 87.8m;
				sasngNum[1, 1, 3, 1, 1] = 79.8m;
				sasngNum[1, 1, 3, 1, 0] = 77.0m;
				sasngNum[1, 1, 1, 2, 0] = 80.0m;
				sasngNum[1, 1, 3, 2, 1] = 79.8m;
				sasngNum[1, 1, 3, 2, 0] = 77.0m;
				sasngNum[0, 2, 1, 1, 0] = 28.7m;
				sasngNum[0, 2, 2, 1, 0] = 25.3m;
				sasngNum[0, 2, 3, 1, 1] = 23.1m;
				sasngNum[0, 2, 3, 1, 0] = 22.1m;
				sasngNum[0, 2, 1, 2, 0] = 23.2m;
				sasngNum[0, 2, 2, 2, 0] = 20.8m;
				sasngNum[0, 2, 3, 2, 0] = 18.9m;
				sasngNum[0, 2, 1, 3, 0] = 119.7m;
				sasngNum[0, 2, 2, 3, 0] = 108.4m;
				sasngNum[0, 2, 3, 3, 0] = 100.2m;
				sasngNum[1, 2, 1, 1, 0] = 28.4m;
				sasngNum[1, 2, 2, 1, 0] = 25.1m;
				sasngNum[1, 2, 3, 1, 1] = 22.8m;
				sasngNum[1, 2, 3, 1, 0] = 22.0m;
				sasngNum[1, 2, 1, 2, 0] = 37.9m;
				sasngNum[1, 2, 3, 2, 1] = 22.8m;
				sasngNum[1, 2, 3, 2, 0] = 22.0m;
				sasngNum[0, 3, 1, 1, 0] = 39.1m;
				sasngNum[0, 3, 2, 1, 0] = 34.5m;
				sasngNum[0, 3, 3, 1, 1] = 31.4m;
				sasngNum[0, 3, 3, 1, 0] = 30.1m;
				sasngNum[0, 3, 1, 2, 0] = 31.5m;
				sasngNum[0, 3, 2, 2, 0] = 28.3m;
				sasngNum[0, 3, 3, 2, 0] = 25.7m;
				sasngNum[0, 3, 1, 3, 0] = 23.3m;
				sasngNum[0, 3, 2, 3, 0] = 21.1m;
				sasngNum[0, 3, 3, 3, 0] = 19.5m;
				sasngNum[1, 3, 1, 1, 0] = 40.8m;
				sasngNum[1, 3, 2, 1, 0] = 36.1m;
				sasngNum[1, 3, 3, 1, 1] = 32.8m;
				sasngNum[1, 3, 3, 1, 0] = 31.6m;
				sasngNum[1, 3, 1, 2, 0] = 32.8m;
				sasngNum[1, 3, 3, 2, 1] = 32.8m;
				sasngNum[1, 3, 3, 2, 0] = 31.6m;
				sasngNum[0, 4, 1, 1, 0] = 6.6m;
				sasngNum[0, 4, 2, 1, 0] = 5.8m;
				sasngNum[0, 4, 3, 1, 1] = 5.3m;
				sasngNum[0, 4, 3, 1, 0] = 5.1m;
				sasngNum[0, 4, 1, 2, 0] = 5.3m;
				sasngNum[0, 4, 2, 2, 0] = 4.8m;
				sasngNum[0, 4, 3, 2, 0] = 4.3m;
				sasngNum[0, 4, 1, 3, 0] = 3.9m;
				sasngNum[0, 4, 2, 3, 0] = 3.5m;
				sasngNum[0, 4, 3, 3, 0] = 3.3m;
				sasngNum[1, 4, 1, 1, 0] = 148.3m;
				sasngNum[1, 4, 2, 1, 0] = 131.0m;
				sasngNum[1, 4, 3, 1, 1] = 119.1m;
				sasngNum[1, 4, 3, 1, 0] = 115.0m;
				sasngNum[1, 4, 1, 2, 0] = 119.4m;
				sasngNum[1, 4, 3, 2, 1] = 119.1m;
				sasngNum[1, 4, 3, 2, 0] = 115.0m;
				sasngNum[0, 5, 1, 1, 0] = 3.7m;
				sasngNum[0, 5, 2, 1, 0] = 3.2m;
				sasngNum[0, 5, 3, 1, 1] = 3.0m;
				sasngNum[0, 5, 3, 1, 0] = 2.8m;
				sasngNum[0, 5, 1, 2, 0] = 3.0m;
				sasngNum[0, 5, 2, 2, 0] = 2.7m;
				sasngNum[0, 5, 3, 2, 0] = 2.4m;
				sasngNum[0, 5, 1, 3, 0] = 6.6m;
				sasngNum[0, 5, 2, 3, 0] = 6.0m;
				sasngNum[0, 5, 3, 3, 0] = 5.5m;
				sasngNum[1, 5, 1, 1, 0] = 26.9m;
				sasngNum[1, 5, 2, 1, 0] = 23.8m;
				sasngNum[1, 5, 3, 1, 1] = 21.6m;
				sasngNum[1, 5, 3, 1, 0] = 20.8m;
				sasngNum[1, 5, 1, 2, 0] = 21.6m;
				sasngNum[1, 5, 3, 2, 1] = 21.6m;
				sasngNum[1, 5, 3, 2, 0] = 20.8m;
				sblnArrayIsSetup = true;
			}
			if (blnOilInUse) { intOil = 1; }
			else { intOil = 0; }
            // An unknown name leaves intPollutant at 0 and reads the unset, all-zero slice; Result
            // passes only the five accepted names.
            switch (strPollutantName ?? "")
            {
                case "NOX":
                    intPollutant = 1;
                    break;
                case "CO":
                    intPollutant = 2;
                    break;
                case "NH3":
                    intPollutant = 3;
                    break;
                case "SO2":
                    intPollutant = 4;
                    break;
                case "VOC":
                    intPollutant = 5;
                    break;
            }
            // Temperatures of 60 and up use rows 2 and 3 with bases 60 and 105; below 60 they use
            // rows 1 and 2 with bases 0 and 60.
            if (sngAmbientTemp >= 60.0m)
			{
				sngBase1 = 105.0m;
				sngBase2 = 60.0m;
				intAmbTemp = 3;
				intAmbTemp2 = 2;
			}
			else
			{
				sngBase1 = 60.0m;
				sngBase2 = 0.0m;
				intAmbTemp = 2;
				intAmbTemp2 = 1;
			}
			// The oil flag with load 75 replaces that band with one spanning rows 1 and 3 and
			// bases 0 and 105, which matches the cells set for that case.
			if (blnOilInUse == true && sngLoadRange == 75.0m)
			{
				sngBase1 = 105.0m;
				intAmbTemp = 3;
				sngBase2 = 0.0m;
				intAmbTemp2 = 1;
			}
			// Any other load leaves intLoad at 0 and reads zeros.
			if (sngLoadRange == 100.0m) { intLoad = 1; }
			else if (sngLoadRange == 75.0m) { intLoad = 2; }
			else if (sngLoadRange == 62.0m) { intLoad = 3; }
			// The row at the lower base always uses filter option 0; only the row at the upper
			// base can use option 1.
			intFilterOption = 0;
			sngNumWithoutFilter = sasngNum[intOil, intPollutant, intAmbTemp2, intLoad, intFilterOption];
			// Option 1 is chosen when blnCoolerInUse is true and either the load is 100 with upper
			// base 105 (temperature at least 60) or the oil flag is set with load 75.
			if (sngLoadRange == 100.0m && sngBase1 == 105.0m)
			{
				if (blnCoolerInUse == true) { intFilterOption = 1; }
			}
			if (blnOilInUse == true && sngLoadRange == 75.0m)
			{
				if (blnCoolerInUse == true) { intFilterOption = 1; }
			}
			sngNumWithFilter = sasngNum[intOil, intPollutant, intAmbTemp, intLoad, intFilterOption];
			// Worked example: oil 0, NOX, load 100, temperature 80, no cooler. Row 2 gives 32.7
			// and row 3 gives 28.5, so the result is 28.5 + (28.5 − 32.7) / 45 × (80 − 105) ≈
			// 30.83.
			resRV = Extrapolate(sngNumWithFilter, sngNumWithoutFilter, sngBase1, sngBase2, sngAmbientTemp);

			return resRV;
		}

		/// <summary>
		/// The input count stays at five: lngCount is ignored, a status message is posted when irm
		/// is given, and false is returned.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null) { irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored"); }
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
