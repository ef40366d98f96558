/*
 * Computes a stack moisture percentage from three numeric inputs, following the expression shown
 * in FormulaText. Callers fill Inputs and then call Result, which range-checks the inputs,
 * evaluates the formula in decimal arithmetic and merges each input's monitor code into the
 * result's. GetMUCheckers supplies the measurement units expected for the result and for each
 * input. The input count is fixed at three.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;
using C7mMsgs;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1Formula0180")]
	public class FS1Formula0180: FS1IFormula
	{

		private FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1Formula0180()
		{
			Class_Initialize_VB6();
		}


		private void Class_Initialize_VB6()
		{

			// Sizes the collection to three slots, indexed 1 to 3, matching ARG1 to ARG3 in
			// FormulaTextWithPlaceholders.
			mcolInputs.Setup(3);
		}

		public string FormulaText
		{
			get
			{
				return "StackMoisture% = ((SteamVaporPress/33.857) / (BarometricPress + (StackStaticPress/13.6))) * 100";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = ([ARG1] / 33.857) / ([ARG2] + ([ARG3] / 13.6)) * 100";
			}
		}

		public CodeArchitects.VB6Library.Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard muc = new FS1MUCheckerStandard();
			muc.Setup(Name, mcolInputs.Count);

			FS1IMUChecker muchecker = muc;
			muchecker.MUResult.ExpectedMeasUnits = "%|%H2O";
			muchecker.MUInputs[1].ExpectedMeasUnits = "millibars|millibar|mBar";
			muchecker.MUInputs[2].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
			muchecker.MUInputs[3].ExpectedMeasUnits = "inches H2O|inch H2O|in H2O";

			CodeArchitects.VB6Library.Collection6 myResult = new CodeArchitects.VB6Library.Collection6();
			myResult.Add(muchecker);
			return myResult;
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
				return "Formula 0180";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{

			FS1Value Result = null;

			try
			{

				bool blnResult = true;
				// Starts at zero and collects whatever codes the range checks write through ref,
				// so a failed check is reported in the result.
				MonitorCodeEnum enmMonitorCode = 0;
				Result = new FS1Value();
				blnResult &= mcolInputs[1].CheckNumericRange(ref enmMonitorCode);
				blnResult &= mcolInputs[2].CheckNumericRange(ref enmMonitorCode);
				// Input 3 is checked only after inputs 1 and 2 pass, because its bound is built
				// from input 2's value.
				if (blnResult)
				{
					// The last bound, -13.6 times input 2, is the input 3 value that makes the
					// denominator zero; for example, input 2 = 30 gives -408.
					blnResult &= mcolInputs[3].CheckNumericRange(ref enmMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, CodeArchitects.VB6Library.VB6Helpers.CDec(-13.6m * CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[2].Value)));
				}

				if (blnResult)
				{
					// Evaluated only when every check passed; otherwise Value is not assigned
					// here, but the monitor codes below are still combined.
					Result.Value = (CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[1].Value) / 33.857m) / (CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[2].Value) + (CodeArchitects.VB6Library.VB6Helpers.CDec(mcolInputs[3].Value) / 13.6m)) * 100;

				}

				// Folds the range-check code with input 1's code, and the next two lines add
				// inputs 2 and 3 in turn.
				Result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)enmMonitorCode, (MCEnum)(mcolInputs[1].MonitorCode));
				Result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)(mcolInputs[2].MonitorCode));
				Result.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)Result.MonitorCode, (MCEnum)(mcolInputs[3].MonitorCode));

				return Result;
			}
			catch (Exception e)
			{

				CodeArchitects.VB6Library.VB6Helpers.SetError(e);

				if (irm != null)
				{
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-106: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				// The error path returns a Null value marked mcError, and the message above is
				// raised only when irm is supplied.
				Result.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
				Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return Result;
			}
		}

		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{

			if (irm != null)
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			// Returning false tells the caller that the input count stays at three.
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
