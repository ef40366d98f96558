/*
 * Computes an SO2 mass by multiplying a single input by 0.0006. The constructor sizes the input
 * collection to one. Callers fill Inputs, may fetch a unit checker expecting mmbtu/hr in and lb/hr
 * out, and call Result, which range-checks the input before computing and merges its monitor
 * codes.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaD5")]
	public class FS1FormulaD5 : FS1IFormula
	{
		FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaD5()
		{
			Class_Initialize_VB6();
		}

		void Class_Initialize_VB6()
		{
			mcolInputs.Setup(1);
		}

		public string FormulaText
		{
			get
			{
				return "MassOfSO2 = HIfromGas * 0.0006";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG1] * 0.0006";
			}
		}

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUCheckerStandard = new FS1MUCheckerStandard();
			// The checker is sized from the formula name and the input count, so it has one input
			// slot.
			objMUCheckerStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker objMUChecker = objMUCheckerStandard;
		
			objMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			objMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;
			objMUChecker.MUInputs[1].ExpectedMeasUnits = "mmbtu/hr";
		
			Collection6 Rtn = new Collection6();
			Rtn.Add(objMUChecker, null, null, null);
			return Rtn;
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
				return "Formula D-5";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = null;
			C7mDP.MonitorCodeEnum lngInputMonitorCode = default(C7mDP.MonitorCodeEnum);
		
			try
			{
				Result = new FS1Value();
				// Value is set only when the range check returns true; the check may also record a
				// code through its ref argument.
				if (mcolInputs[1].CheckNumericRange(ref lngInputMonitorCode, 0))
				{
					// An input of 1000 gives 0.6000; decimal keeps this multiplication exact.
					Result.Value = VB6Helpers.CDec(mcolInputs[1].Value) * 0.0006m;
				}
				// The range-check code is merged with the input's own monitor code.
				Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(
					(ZaltaDex.MCEnum)lngInputMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				return Result;
			}
			catch (Exception exc) 
			{
				VB6Helpers.SetError(exc);
			
				// On failure an FS-066 error with number, description and source PID is raised if
				// irm is given, and a Null value marked mcError is returned.
				if (irm != null) 
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, 
						"FS-066: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + 
						VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, 
					"Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
	}
}
