/*
 * Computes a point on a line from four inputs: input 2 plus input 3 times the difference of input
 * 4 and input 1. The input collection is sized to four slots at construction and exposed through
 * Inputs, so callers fill it before calling Result. Result range-checks every input, evaluates in
 * decimal and attaches a combined monitor code. The input count is fixed, so requests to change it
 * are refused.
 */
using System;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaLinearEq")]
	public class FS1FormulaLinearEq : LanroRex.FS1IFormula
	{



		private void Class_Initialize_VB6()
		{
			// Creates slots 1 to 4, which Result indexes directly.
			mcolInputs.Setup(4);
		}

		private FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaLinearEq()
		{
			Class_Initialize_VB6();
		}



		public string FormulaText
		{
			get
			{
				return "LinearEq = y-coordinate + Slope * (New_x-value - x-coordinate)";

			}
		}



		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG2] + [ARG3] * ([ARG4] - [ARG1])";

			}
		}



		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			return null;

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
				return "LinearEq";

			}
		}



		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value Result = default(FS1Value);
			C7mDP.MonitorCodeEnum lngMonitorCode = default(C7mDP.MonitorCodeEnum);
			try
			{

				Result = new FS1Value();
				// Non-short-circuit & makes every CheckNumericRange run and update lngMonitorCode
				// even after one fails; on any failure Value stays unset and only the monitor code
				// is returned.
				if (mcolInputs[1].CheckNumericRange(ref lngMonitorCode) & mcolInputs[2].CheckNumericRange(ref lngMonitorCode) & mcolInputs[3].CheckNumericRange(ref lngMonitorCode) & mcolInputs[4].CheckNumericRange(ref lngMonitorCode))
				{
					// Example: inputs 1=2, 2=5, 3=3, 4=4 give 5 + 3 * (4 - 2) = 11.
					Result.Value = VB6Helpers.CDec(mcolInputs[2].Value) + VB6Helpers.CDec(mcolInputs[3].Value) * (VB6Helpers.CDec(mcolInputs[4].Value) - VB6Helpers.CDec(mcolInputs[1].Value));
				}
				// Only input 4's own monitor code is merged with the range-check code.
				Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
				return Result;
			}
			catch (Exception ex)
			{
				VB6Helpers.SetError(ex);
				if (irm != null)
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-076: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				// On any exception the result is Null with mcError, so callers always get a
				// value object rather than an exception.
				Result.Value = VB6Helpers.Null;
				Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return Result;
			}
		}



		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (irm != null)
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			// Always false, so the four-input layout never changes.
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
