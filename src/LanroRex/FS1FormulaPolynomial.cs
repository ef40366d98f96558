/*
 * Evaluates a fifth-degree polynomial as an FS1IFormula. Seven inputs are set up at construction:
 * input 1 supplies X, and inputs 2 through 7 supply coefficients a0 through a5, matching the ARG
 * placeholders. Result reads those inputs, computes the value in double arithmetic, converts it to
 * decimal and tags it with a monitor code taken from the X input. The input count is fixed, so
 * requests for a variable quantity are refused.
 */
using System;
using System.Runtime.CompilerServices;
using CodeArchitects.VB6Library;
using ZaltaDex;
using static CodeArchitects.VB6Library.VB6Helpers;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaPolynomial")]
	public class FS1FormulaPolynomial : FS1IFormula
	{
		private FS1Inputs mcolInputs = new FS1Inputs();
		#region "Class Events"
		protected internal FS1FormulaPolynomial()
		{
			Class_Initialize_VB6();
		}
		void Class_Initialize_VB6()
		{

			// Result indexes slots 1 through 7 directly, so this count must stay at seven.
			mcolInputs.Setup(7);

		}
		#endregion
		#region "Class Properties"
		public string FormulaText
		{
			get
			{
				return "f(x) = a0 + a1x + a2x^2 + a3x^3 + a4x^4 + a5x^5";

			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = [ARG2] + [ARG3] * X + [ARG4] * X^2 + [ARG5] * X^3 + [ARG6] * X^4 + [ARG7] * X^5" + Microsoft.VisualBasic.Constants.vbNewLine + "  X = [ARG1]";

			}
		}

		public CodeArchitects.VB6Library.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg IRM)
		{
			// Returns null rather than an empty collection, so callers must check for null.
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
				return "Polynomial";

			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg IRM, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			dynamic Result = null;
			FS1Value rResult = default(FS1Value);
			C7mDP.MonitorCodeEnum MC = default(C7mDP.MonitorCodeEnum);
			short M = 0;
			decimal X = default(decimal);

			try
			{
				rResult = new FS1Value();

				X = VB6Helpers.CDec(mcolInputs[1].Value);

				Result = mcolInputs[7].Value;
				// Horner's scheme from the highest coefficient down: it starts at a5, then a4 +
				// X*a5, and so on until a0 (input 2) is folded in at M = 2.
				for (M = 6; M >= 2; M--)
				{
					Result = VB6Helpers.CDec(mcolInputs[M].Value) + VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(Result);
				}
				// Power-sum form of the same polynomial. For example, X = 2, a0 = 1, a2 = 1 and
				// all other coefficients 0 gives 1 + 1*2^2 = 5.
				rResult.Value = VB6Helpers.CDec(UtilityFunctions.CDbl_(mcolInputs[2].Value) + UtilityFunctions.CDbl_(mcolInputs[3].Value) * UtilityFunctions.CDbl_(X) 
					+ UtilityFunctions.CDbl_(mcolInputs[4].Value) * System.Math.Pow(UtilityFunctions.CDbl_(X),2) + UtilityFunctions.CDbl_(mcolInputs[5].Value) 
					* System.Math.Pow(UtilityFunctions.CDbl_(X),3) + UtilityFunctions.CDbl_(mcolInputs[6].Value) * System.Math.Pow(UtilityFunctions.CDbl_(X),4) 
					+ UtilityFunctions.CDbl_(mcolInputs[7].Value) * System.Math.Pow(UtilityFunctions.CDbl_(X),5));

				// MC is never assigned, so its default is combined only with the X input's monitor
				// code; coefficient monitor codes are not consulted.
				rResult.MonitorCode = (C7mDP.MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)MC, (MCEnum)mcolInputs[1].MonitorCode);
				return rResult;

			}

			catch (Exception e)
			{
				VB6Helpers.SetError(e);
				// The message carries the error number, description and source PID; with a null
				// IRM nothing is reported.
				IRM?.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-194: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				// On any conversion or arithmetic error the caller gets a null value flagged as a
				// failure (mcError) rather than an exception.
				rResult.Value = Null;
				rResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return rResult;
			}
		}

		/// <summary>
		/// Always returns false and ignores lngCount; the status notice is raised only when IRM is
		/// given.
		/// </summary>
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg IRM, int lngCount)
		{
			if (IRM != null)
			{
				IRM.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
		#endregion

	}
}
