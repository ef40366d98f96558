/*
 * Computes absolute humidity from three numeric inputs: pressure in input 1, relative humidity
 * percent in input 2 and water pressure in input 3. The constructor sizes the input collection to
 * three, callers fill it through Inputs, and Result then range-checks the inputs, applies the
 * formula and merges their monitor codes. GetMUCheckers supplies the expected units, and requests
 * to change the input count are refused.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
namespace LanroRex
{
	[VB6Object("LanroRex.FS1Formula0020a")]
	public class FS1Formula0020a : FS1IFormula
	{
		public FS1Formula0020a()
		{
			Class_Initialize_VB6();
		}
		private FS1Inputs mcolInputs = new FS1Inputs();
		private void Class_Initialize_VB6()
		{
			// Fixes the collection at three inputs, addressed 1 to 3 throughout this class.
			mcolInputs.Setup(3);
		}
		public string FormulaText
		{
			get
			{
				string FormulaText = default;
				FormulaText = "AbsHumidity = (18*RelHumidity*WaterPressure)/(29*(100*AbsPressure - RelHumidity*WaterPressure))";
				return FormulaText;
			}
		}
		public string FormulaTextWithPlaceholders
		{
			get
			{
				string FormulaTextWithPlaceholders = default;
				// Each [ARGn] matches input n, and HP is the product of inputs 2 and 3.
				FormulaTextWithPlaceholders = "[RESULT] = (18 * HP) / (29 * (100 * [ARG1] - HP))" + "\r\n" + "  HP = [ARG2] * [ARG3]";
				return FormulaTextWithPlaceholders;
			}
		}
		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard mucNew = new FS1MUCheckerStandard();
			mucNew.Setup(Name, mcolInputs.Count);
			FS1IMUChecker muc = mucNew;
			muc.MUResult.ExpectedMeasUnits = "ppm";
			// MUInputs indices match the mcolInputs indices, and '|' separates accepted unit
			// spellings.
			muc.MUInputs[1].ExpectedMeasUnits = "millibars|millibar|mBar";
			muc.MUInputs[2].ExpectedMeasUnits = "%|%H2O";
			muc.MUInputs[3].ExpectedMeasUnits = "millibars|millibar|mBar";
			Collection6 colMU = new Collection6();
			colMU.Add(muc, null, null, null);
			return colMU;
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
				Name = "Formula 0020a";
				return Name;
			}
		}
		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value r = null;
			C7mDP.MonitorCodeEnum mcResult = default;
			decimal sngHP = default;
			try
			{
				r = new FS1Value();
				// The non-short-circuit & runs all three checks, so each one can update mcResult.
				// Input 2 must lie between 0 and 100. If any check fails, r.Value is left unset
				// but the codes are still merged.
				if (mcolInputs[1].CheckNumericRange(ref mcResult) & mcolInputs[2].CheckNumericRange(ref mcResult, 0m, 100m) & mcolInputs[3].CheckNumericRange(ref mcResult))
				{
					sngHP = VB6Helpers.CDec(mcolInputs[2].Value) * VB6Helpers.CDec(mcolInputs[3].Value);
					// A zero denominator gives 0 instead of dividing. For example, pressure 10,
					// humidity 50 and water 20 give HP 1000, which equals 100*10.
					if (100 * VB6Helpers.CDec(mcolInputs[1].Value) == sngHP)
					{
						r.Value = 0;
					}
					else
					{
						// With pressure 1000, humidity 50 and water 20: HP is 1000, so the result
						// is 18000/(29*99000), about 0.00627.
						r.Value = ((18m) * sngHP) / (29 * (100 * VB6Helpers.CDec(mcolInputs[1].Value) - sngHP));
					}
				}
				// The status codes of all three inputs are merged into the result.
				r.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)mcResult, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				r.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)r.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
				r.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)r.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
				return r;
			}
			catch (Exception ex)
			{
				// Any exception gives a Null value with mcError, and a message with the error
				// number and PID when irm is present.
				VB6Helpers.SetError(ex);
				if (irm is object)
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-609: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				r.Value = VB6Helpers.Null;
				r.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return r;
			}
		}
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			bool SetVariableInputQuantity = default;
			// The method always returns false, and it raises the status message only when irm is
			// not null.
			SetVariableInputQuantity = false;
			if (irm is object)
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
				SetVariableInputQuantity = false;
			}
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
