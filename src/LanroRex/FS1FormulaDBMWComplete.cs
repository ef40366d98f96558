/*
 * Computes a duct burner output in MW from four inputs: turbine heat input rate, turbine
 * efficiency, HRSG heat input rate and HRSG efficiency. The fixed four-slot input collection is
 * created at construction and exposed through Inputs. Result reads that same collection,
 * range-checks the inputs, evaluates the formula and merges monitor codes into one FS1Value.
 * GetMUCheckers states the units expected for the same four slots and the result.
 */
using System;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaDBMWComplete")]
	public class FS1FormulaDBMWComplete : FS1IFormula
	{
		FS1Inputs mcolInputs = new FS1Inputs();
		private void Class_Initialize_VB6()
		{
			// Fixes the input count at four; Result and GetMUCheckers address the slots as 1 to 4.
			mcolInputs.Setup(4);
		} // Class_Initialize_VB6
		
		protected internal FS1FormulaDBMWComplete()
		{
			Class_Initialize_VB6();
		} //FS1FormulaDBMWComplete
		
		public string FormulaText
		{
			get
			{
				string FormulaText = default;
				FormulaText = "DuctBurnerMW = 0.293 * HRSGEfficiency * ((1-TurbineEfficiency)*TurbineHeatInputRate + HRSGHeatInputRate)";
				return FormulaText;
			}
		}
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				string FormulaTextWithPlaceholders = default;
				FormulaTextWithPlaceholders = "[RESULT] = 0.293 * [ARG4] * ((1 - [ARG2]) * [ARG1] + [ARG3])";
				return FormulaTextWithPlaceholders;
			}
		}
		
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			Collection6 GetMUCheckers = default;
			Collection6 cMUCheckers = new Collection6();
			FS1MUCheckerStandard mucStandard = new FS1MUCheckerStandard();
			mucStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker muc = mucStandard;
			muc.MUResult.ExpectedMeasUnits = "MW|MWe";
			muc.MUInputs[1].ExpectedMeasUnits = "mmbtu/hr";
			// The per-hour denominator of input 1 must match that of input 3, so both heat rates
			// use the same time basis.
			muc.MUInputs[1].IndexOfOtherDenominatorToMatchWithThisDenominator = 3;
			// Inputs 2 and 4 carry no units because they are efficiency fractions, which Result
			// limits to 0..1.
			muc.MUInputs[2].ExpectedMeasUnits = "";
			muc.MUInputs[3].ExpectedMeasUnits = "mmbtu/hr";
			muc.MUInputs[4].ExpectedMeasUnits = "";
			cMUCheckers.Add(muc);
			GetMUCheckers = cMUCheckers;
			return GetMUCheckers;
		}
		
		public FS1Inputs Inputs
		{
			get
			{
				FS1Inputs Inputs = default;
				Inputs = mcolInputs;
				return Inputs;
			}
		}
		
		public string Name
		{
			get
			{
				string Name = default;
				Name = "DBMWComplete";
				return Name;
			}
		}
		
		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
		{
			FS1Value Result = default;
			MonitorCodeEnum lreqMC = default;
			MonitorCodeEnum lrslMC = default;
			MonitorCodeEnum lrhiMC = default;
			try
			{
				Result = new FS1Value();

				// The non-short-circuit & makes every check run, so each input can add its state
				// to lreqMC even after an earlier failure. If any check fails, Value is left unset
				// on the fresh FS1Value.
				if( mcolInputs[1].CheckNumericRange(ref lreqMC, 0M) & mcolInputs[2].CheckNumericRange(ref lreqMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M, 1M) & mcolInputs[3].CheckNumericRange(ref lreqMC, 0M) & mcolInputs[4].CheckNumericRange(ref lreqMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M, 1M) )
				{
					// Example: ARG1=100, ARG2=0.3, ARG3=50 and ARG4=0.8 give 0.293 * 0.8 * (0.7 *
					// 100 + 50) = 0.2344 * 120 = 28.128.
					Result.Value = 0.293M * VB6Helpers.CDec( mcolInputs[4].Value ) * ((1 - VB6Helpers.CDec( mcolInputs[2].Value )) * VB6Helpers.CDec( mcolInputs[1].Value ) + VB6Helpers.CDec( mcolInputs[3].Value ));
				} // CheckNumericRange
				lrslMC = mcolInputs[1].MonitorCode;
				lrhiMC = mcolInputs[3].MonitorCode;
				// If both reqDBMW, and rsl&rhi PCM are not the same state (+or-), then use the required RSL or required RHI
				if( MonitorProcessCodeFunctions.IsMonitorCodeDown((ZaltaDex.MCEnum)lrslMC) ^ MonitorProcessCodeFunctions.IsMonitorCodeDown((ZaltaDex.MCEnum)lrhiMC) )
				{
					// Exactly one of the two codes is down here, so clearing that one lets the
					// other heat rate's code decide the outcome. When both codes are up, or both
					// are down, both are kept.
					if( MonitorProcessCodeFunctions.IsMonitorCodeDown((ZaltaDex.MCEnum)lrslMC) )
					{
						lrslMC = 0;
					}
					else
					{
						lrhiMC = 0;
					}
				} // MonitorProcessCodeFunctions.IsMonitorCodeDown
				// lreqMC is merged with the turbine heat-rate code first, then the HRSG heat-rate
				// code is merged into that.
				Result.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lreqMC, (ZaltaDex.MCEnum)lrslMC);
				Result.MonitorCode = (MonitorCodeEnum) MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lrhiMC, (ZaltaDex.MCEnum)Result.MonitorCode);
				return Result;
			}
			catch( Exception exc )
			{
				VB6Helpers.SetError(exc);
				// irm is optional; without it the error goes unreported, but the result is still
				// marked.
				if( irm != null )
				{
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-613: " + VB6Helpers.CStr( VB6Helpers.Err.Number ) + ", " + VB6Helpers.Err.Description + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
				}
				// On any exception the value becomes Null and the status is mcError,
				// so callers always receive a result object.
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = MonitorCodeEnum.mcError;
				return Result;
			}
		} //Result
		
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			bool SetVariableInputQuantity = default;
			if( irm != null )
			{
				// Always reports and returns false; the input count stays at four.
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			SetVariableInputQuantity = false;
			return SetVariableInputQuantity;
		}
		
		public bool SupportsVariableInputQuantity
		{
			get
			{
				bool SupportsVariableInputQuantity = default;
				SupportsVariableInputQuantity = false;
				return SupportsVariableInputQuantity;
			}
		}
	}
}
