/*
 * Computes an SO2 concentration in ppm from an hourly SO2 mass rate, two stack gas flows, a fuel
 * flow, their heat values, an F-factor and an O2 diluent reading. It first works out lb/mmBtu,
 * then converts that to ppm. The class keeps eight inputs, set up when it is constructed.
 * GetMUCheckers states the units each input is expected to carry. Result range-checks the inputs,
 * leaves out flows whose monitor is down, and combines the monitor codes of the inputs it actually
 * used.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using ZaltaDex;
using C7mMsgs;


namespace LanroRex
{

	[VB6ObjectAttribute("LanroRex.FS1FormulaNorneroSO2pp")]
	public class FS1FormulaNorneroSO2pp: FS1IFormula
	{
		/// <summary>
		/// Inputs are indexed from 1 to 8, matching [ARG1] to [ARG8] in FormulaTextWithPlaceholders
		/// and the indexes used in Result.
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();
		
		void Class_Initialize_VB6()
		{
			// Fixes the input count at eight, which every index in GetMUCheckers and Result relies
			// on.
			mcolInputs.Setup(8);
		}
		
		public string FormulaText
		{
			get { return("(Nornero SO2 ppm)"); }
		}
		
		public string FormulaTextWithPlaceholders
		{
			get { return("[RESULT] = SO2lbmmbtu / ([ARG7] * (20.9 / (20.9 - [ARG8])) * 64 * 0.00000000259)\r\n  SO2lbmmbtu = [ARG1] / (([ARG2] + [ARG3]) * [ARG4] * 0.001 + [ARG5] * [ARG6] * 0.000001)"); }
		}
		
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard muoStd = new FS1MUCheckerStandard();
			// The checker is sized to the input count, so MUInputs takes the same indexes 1 to 8
			// as the inputs.
			muoStd.Setup(this.Name, mcolInputs.Count);
			FS1IMUChecker muo = muoStd;
			
			// Each string lists the accepted unit spellings, separated by "|".
			muo.MUResult.ExpectedMeasUnits = "ppm";
			muo.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			muo.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
			muo.MUInputs[2].ExpectedMeasUnits = "kscf/hr|kscfh";
			// Inputs 2 and 3 are summed in Result, so their units are tied to each other.
			muo.MUInputs[2].IndexOfOtherInputToMatch = 3;
			muo.MUInputs[3].ExpectedMeasUnits = "kscf/hr|kscfh";
			muo.MUInputs[3].IndexOfOtherDenominatorToMatchWithThisDenominator = 5;
			muo.MUInputs[4].ExpectedMeasUnits = "btu/scf";
			muo.MUInputs[5].ExpectedMeasUnits = "gal/hr|gals/hr|gph";
			// Links the gal numerator of the fuel flow to the btu/gal denominator of input 6, so
			// the product gives Btu per hour.
			muo.MUInputs[5].IndexOfOtherDenominatorToMatchWithThisNumerator = 6;
			muo.MUInputs[6].ExpectedMeasUnits = "btu/gal";
			muo.MUInputs[7].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";
			muo.MUInputs[8].ExpectedMeasUnits = "%|%O2";
			
			Collection6 mycol = new Collection6();
			mycol.Add(muo, null, null, null);
			
			return mycol;

		}
		
		public FS1Inputs Inputs
		{
			get { return mcolInputs; }
		}
		
		public string Name
		{
			get { return("Nornero SO2 ppm"); }
		}

        // Description
        /// <summary>
        /// SO2 Emissions (ppm) = SO2 Emission Rate (lb/mmBtu) / (F-factor (dscf/mmBtu) * [20.9/(20.9 - %O2)] * 64 * 0.00000000259)
        /// SO2 Emission Rate (lb/mmBtu) = [Hourly SO2 Mass Emission Rate (lb/hr)] /
        ///   ([{Total Flow (1000 scfh) + Alternate Stack Flow (1000 scfh)} * Heating Value (Btu/scf) * 0.001] + [Fuel Flow (gal/hr) * Calorific Value (Btu/gal) * 0.000001])
        /// </summary>
        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value functionReturnValue = default(FS1Value);
			
			MonitorCodeEnum mc = 0;
			decimal elbmmbtu = 0M;
			decimal eStackFlow = 0M;
			bool bUsedStackFlowCorr = false;
			bool bUsedStackFlowAlt = false;
			decimal eFuelFlow = 0M;
			bool bUsedFuelFlow = false;
			
			try
			{
				functionReturnValue = new FS1Value();
				
				// Non-short-circuit & runs every check, so each input can update mc even after an
				// earlier one fails. Inputs 4, 6 and 7 use the overload with explicit bounds, and
				// the O2 input is checked against the diluent option.
				if (mcolInputs[1].CheckNumericRange(ref mc) & mcolInputs[2].CheckNumericRange(ref mc) & mcolInputs[3].CheckNumericRange(ref mc) & mcolInputs[4].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue) & mcolInputs[5].CheckNumericRange(ref mc) & mcolInputs[6].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue) & mcolInputs[7].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue) & mcolInputs[8].CheckNumericDiluentRange(lngDilOp, ref mc))
				{
					// A flow whose monitor is down is left out of the sum instead of failing the
					// whole calculation.
					if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[2].MonitorCode))
					{
						eStackFlow = VB6Helpers.CDec(mcolInputs[2].Value);
						bUsedStackFlowCorr = true;
					}
					if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[3].MonitorCode))
					{
						eStackFlow += VB6Helpers.CDec(mcolInputs[3].Value);
						bUsedStackFlowAlt = true;
					}
					
					if (!MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum) mcolInputs[5].MonitorCode))
					{
						eFuelFlow = VB6Helpers.CDec(mcolInputs[5].Value);
						bUsedFuelFlow = true;
					}
					
					// With all three flows down there is no heat input. The value is 0, and the
					// code records why by combining the three flow codes.
					if (!bUsedStackFlowCorr && !bUsedStackFlowAlt && !bUsedFuelFlow)
					{
						functionReturnValue.Value = 0M;
						functionReturnValue.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) mcolInputs[2].MonitorCode, (MCEnum) mcolInputs[3].MonitorCode);
						functionReturnValue.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) functionReturnValue.MonitorCode, (MCEnum) mcolInputs[5].MonitorCode);
					}
					else
					{
						// stack flow is in kscf/hr, hence the factor 0.001
						elbmmbtu = VB6Helpers.CDec(mcolInputs[1].Value) / (eStackFlow * VB6Helpers.CDec(mcolInputs[4].Value) * 0.001M + eFuelFlow * VB6Helpers.CDec(mcolInputs[6].Value) * 0.000001M);
						
						// Example: SO2 10 lb/hr, stack flow 50 + 0 kscf/hr at 1000 Btu/scf, and no
						// fuel gives 50 mmBtu/hr, so 0.2 lb/mmBtu. With an F-factor of 9190 and 3%
						// O2, the divisor is 9190 × 1.1676 × 64 × 0.00000000259 ≈ 0.0017786,
						// giving about 112.4 ppm. O2 at 20.9 divides by zero and ends in the catch
						// block.
						functionReturnValue.Value = VB6Helpers.CDec(elbmmbtu / (VB6Helpers.CDec(mcolInputs[7].Value) * (20.9M / (20.9M - VB6Helpers.CDec(mcolInputs[8].Value))) * 64 * 0.00000000259M));
						
						// calculate monitor downs
						if (bUsedStackFlowCorr)
						{
							// Only the codes of the flows that fed the sum are combined here. The
							// diluent code is added last, since O2 is always used in this branch.
							functionReturnValue.MonitorCode = mcolInputs[2].MonitorCode;
						}
						
						if (bUsedStackFlowAlt)
						{
							functionReturnValue.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) functionReturnValue.MonitorCode, (MCEnum) mcolInputs[3].MonitorCode);
						}
						if (bUsedFuelFlow)
						{
							functionReturnValue.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) functionReturnValue.MonitorCode, (MCEnum) mcolInputs[5].MonitorCode);
						}
						// diluent
						functionReturnValue.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum) functionReturnValue.MonitorCode, (MCEnum) mcolInputs[8].MonitorCode);
					}
				}
				else
				{
					functionReturnValue.Value = VB6Helpers.Null;
					// When a range check fails but leaves mc good, the result is still marked
					// mcError so a null value never carries a good code.
					if (!MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum) mc))
					{
						functionReturnValue.MonitorCode = mc;
					}
					else
					{
						functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
					}
				}
				return functionReturnValue;
			}
			catch (Exception exc)
			{
				// Records the exception so that Err.Number and Err.Description below describe it.
				VB6Helpers.SetError(exc);
				if (irm != null)
				{
					// Any arithmetic error, including division by zero when the total heat input
					// or the F-factor term is zero, is reported with the source PID and yields a
					// null result marked mcError.
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-146: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				}
				functionReturnValue.Value = VB6Helpers.Null;
				functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
				return functionReturnValue;
			}
		}
		
		/// <summary>
		/// The input count is fixed at eight, so this always refuses and returns false. It raises a
		/// status message only when irm is not null.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			return false;
		}
		
		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		// explicit constructor
		protected internal FS1FormulaNorneroSO2pp() // cannot directly instantiate VB class: use class factory or explicit constructor
		{
			// Runs the initializer so that the eight inputs exist before any property or Result is
			// used.
			Class_Initialize_VB6();
		}
	}

}
