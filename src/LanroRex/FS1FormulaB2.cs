/*
 * Computes Formula B-2, the percentage by which input 1 differs from reference input 2, as an
 * FS1IFormula. The constructor prepares a two-input collection that callers fill through Inputs
 * before calling Result, which range-checks both values, computes the percentage and merges
 * monitor codes. GetMUCheckers returns one unit checker that expects percent on the result and the
 * same flow-ratio units on both inputs. The input count is fixed at two.
 */
using Microsoft.VisualBasic;
using System;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic.CompilerServices;

using VB6 = CodeArchitects.VB6Library;
namespace LanroRex
{
	[VB6.VB6Object("LanroRex.FS1FormulaB2")]
	public class FS1FormulaB2 : LanroRex.FS1IFormula
	{
		#region Instancing Members

		private void Class_Initialize_VB6()
		{
			// Two inputs, matching indexes 1 and 2 used by Result and GetMUCheckers.
			mcolInputs.Setup(2);

		}

		#endregion

		private LanroRex.FS1Inputs mcolInputs = new LanroRex.FS1Inputs();

		public string FormulaText
		{
			get
			{
				return "Eh = ((|Rref - Rh|) / Rref ) * 100";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = (Abs([ARG2] - [ARG1]) / [ARG2]) * 100" + Constants.vbCrLf + "  Abs() = absolute value";
			}
		}


		public VB6.Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{

			LanroRex.FS1MUCheckerStandard objMUC = new LanroRex.FS1MUCheckerStandard();
			objMUC.Setup(Name, mcolInputs.Count);

			LanroRex.FS1IMUChecker R = objMUC;


			R.MUResult.ExpectedMeasUnits = "%";

			R.MUInputs[1].ExpectedMeasUnits = "scf/hr / klb/hr|scf/hr / klbs/hr|scfh / klb/hr|scfh / klbs/hr";

			// Input 1 is linked to input 2 for unit matching; both accept the same list of unit
			// spellings.
			R.MUInputs[1].IndexOfOtherInputToMatch = 2;

			R.MUInputs[2].ExpectedMeasUnits = "scf/hr / klb/hr|scf/hr / klbs/hr|scfh / klb/hr|scfh / klbs/hr";

			VB6.Collection6 RVal = new VB6.Collection6();

			RVal.Add(R);

			return RVal;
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
				return "Formula B-2";
			}
		}

		// RESULT =  ((|Rref - Rh|) / Rref ) * 100	

		protected internal FS1FormulaB2()
		{
			Class_Initialize_VB6();
		}

		public LanroRex.FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
		{
			LanroRex.FS1Value RVal = default(LanroRex.FS1Value);
			C7mDP.MonitorCodeEnum lngMonitorCode = 0;

			try
			{

				bool blnGo = true;

				RVal = new LanroRex.FS1Value();

				if (blnGo)
				{
					// The non-short-circuit & runs both range checks even after one fails, so each
					// can record its monitor code in lngMonitorCode.
					blnGo = (blnGo) & (mcolInputs[1].CheckNumericRange(ref lngMonitorCode, 0m));

					blnGo = (blnGo) & (mcolInputs[2].CheckNumericRange(ref lngMonitorCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0m));

					if ((blnGo))
					{
						// Input 2 is the reference. Example: input 1 = 90, input 2 = 100 gives
						// |100 - 90| / 100 * 100 = 10. If a check failed, Value keeps its default
						// from the constructor.
						RVal.Value = VB6.VB6Helpers.Abs(VB6.VB6Helpers.CDec(mcolInputs[2].Value)
                                                    - VB6.VB6Helpers.CDec(mcolInputs[1].Value)) / VB6.VB6Helpers.CDec(mcolInputs[2].Value) * 100;
					}


				}

				// The range-check code is merged first with input 1's code, then with input 2's.
				RVal.MonitorCode = (C7mDP.MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonitorCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode));
				RVal.MonitorCode = (C7mDP.MonitorCodeEnum)(ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)RVal.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode));


				return RVal;
			}
			catch (Exception ex)
			{

				VB6.VB6Helpers.SetError(ex);
				if ((irm != null))
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-560: " + VB6.VB6Helpers.CStr(VB6.VB6Helpers.Err.Number)
                        + ", " + VB6.VB6Helpers.Err.Description + "   (PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID) + ")");
				}

				// Any exception gives a null value with mcError, replacing any code merged
				// before the failure.
				RVal.Value = VB6.VB6Helpers.Null;
				RVal.MonitorCode = C7mDP.MonitorCodeEnum.mcError;

				return RVal;
			}
		}

		/// <summary>
		/// Always returns false. It only sends a status message, and only when irm is not null.
		/// </summary>
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{


			if ((irm != null))
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
