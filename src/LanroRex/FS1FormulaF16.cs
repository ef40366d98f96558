/*
 * Computes an hourly heat input from four numbers: a volumetric rate, a moisture percentage, a
 * carbon-based F-factor and a CO2 percentage. Construction sets up four input slots. Callers fill
 * these through Inputs and then call Result. Result range-checks every input, evaluates the
 * formula only when all checks pass, and merges each input's monitor code into the result's.
 * GetMUCheckers gives unit expectations for the same slots, numbered 1 to 4 as in the placeholder
 * text.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;
using ZaltaDex;
using C7mDP;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaF16")]
	public class FS1FormulaF16 : FS1IFormula
	{
		private void Class_Initialize()
		{
			mcolInputs.Setup(4);
		}
		
		public string FormulaText
		{
			get
			{
				return "HourlyHeatInput = AverageVolumetricRate * ((100 - MoistureContentStackGas) / (100 * CarbonBasedFfactor))* (CO2DryConcentration / 100)";
			}
			
		}
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG1] * ((100 - [ARG2]) / (100 * [ARG3])) * ([ARG4] / 100)";
			}
			
		}
		
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			{
				var withBlock = new FS1MUCheckerStandard();
				withBlock.Setup(Name, mcolInputs.Count);
				FS1IMUChecker c = withBlock;
				{
					var withBlock1 = c.MUResult;
					withBlock1.ExpectedMeasUnits = "mmbtu/hr";
					// The result's denominator is paired with input 1's denominator.
					withBlock1.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
				}
				{
					var withBlock2 = c.MUInputs;
					// Each string lists alternative unit spellings, separated by '|'.
					withBlock2[1].ExpectedMeasUnits = "scf/hr|scfh";
					withBlock2[2].ExpectedMeasUnits = "%|%H2O";
					withBlock2[3].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
					withBlock2[4].ExpectedMeasUnits = "%|%CO2";
				}
				var checkers = new Collection6();
				{
					var withBlock3 = checkers;
					withBlock3.Add(c);
				}
				return checkers;
			}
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
				return "Formula F-16";
			}
			
		}
		
		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value result = default;
			MonitorCodeEnum lngMonitorCode = default;
			try
			{
				result = new FS1Value();
				// The non-short-circuit & runs all four checks, so each one can update
				// lngMonitorCode even after an earlier check fails.
				if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0m) & mcolInputs[2].CheckNumericRange(ref lngMonitorCode, 0m, 100m) & mcolInputs[3].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m) & mcolInputs[4].CheckNumericDiluentRange(lngDilOp, ref lngMonitorCode, true))
				{
					{
						var withBlock = result;
						// Worked example: rate 1000, moisture 10, F-factor 1000 and CO2 10 give
						// 1000 * (90 / 100000) * (10 / 100) = 0.09. If any check fails, this step
						// is skipped and Value keeps whatever the new FS1Value holds.
						withBlock.Value = VB6Helpers.CDec(mcolInputs[1].Value) * ((100 - VB6Helpers.CDec(mcolInputs[2].Value)) / (100 * VB6Helpers.CDec(mcolInputs[3].Value))) * (VB6Helpers.CDec(mcolInputs[4].Value) / 100);
					}
				}
				// Starts from the code set by the range checks, then folds in the monitor codes of
				// inputs 1 through 4 in order.
				result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
				result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
				result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
				return result;
			}
			catch (System.Exception ex)
			{
				// On any exception, the FS-069 message with the source PID is raised only if irm
				// is given. The result is still returned, with a null value and mcError.
				VB6Helpers.SetError(ex);
				if (irm != null)
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-069: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "" + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				{
					var withBlock1 = result;
					withBlock1.Value = VB6Helpers.Null;
					withBlock1.MonitorCode = MonitorCodeEnum.mcError;
				}
				return result;
			}
		}
		
		/// <summary>
		/// The requested count is ignored, so the formula keeps its four inputs.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. " + "Attempt to set input quantity will be ignored");
			return false;
		}
		
		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
			
		}
		
		/// <summary>
		/// The initializer runs before the constructor body, so the collection already exists when
		/// Class_Initialize calls Setup(4).
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();
		
		protected internal FS1FormulaF16()
		{
			Class_Initialize();
		}
	}
	
}
