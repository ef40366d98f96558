/*
 * Evaluates a quadratic A*X^2 + B*X + C from six numbered inputs, where inputs 1 to 3 are the
 * coefficients and X is input 4 clamped to the range given by inputs 5 and 6. The constructor
 * sizes the input collection, then Result range-checks every input, computes the value and merges
 * monitor codes. Errors are caught and reported through the optional message sink.
 */
using System;
using CodeArchitects.VB6Library;
using static CodeArchitects.VB6Library.VB6Helpers;
using static ZaltaDex.MonitorProcessCodeFunctions;
using static ZaltaDex.PIDFunctions;
using C7mMsgs;
using ZaltaDex;
using C7mDP;
namespace LanroRex
{
	[VB6Object("LanroRex.FS1FormulaQuadEQL")]
	public class FS1FormulaQuadEQL: FS1IFormula
	{
		private void Class_Initialize_VB6() { // Class_Initialize
			// Creates the six slots, indexed 1 to 6, that Result reads.
			mcolInputs.Setup(6);
		} // Class_Initialize_VB6

		#region VB Event Procs
		public string FormulaText {
			get {
				return "QuadraticEq = FirstCoord * X^2 + SecondCoord * X + ThirdCoord";
				} //p
			} // FormulaText

		public string FormulaTextWithPlaceholders {
			get {
				// ARG1 to ARG6 correspond to mcolInputs[1] through mcolInputs[6].
				return "[RESULT] = [ARG1] * X^2 + [ARG2] * X + [ARG3]\r\n" +
					   "  X = MIN( MAX([ARG4], [ARG5]), [ARG6])";
				} //p
			} // FormulaTextWithPlaceholders

		public Collection6 GetMUCheckers(IRaiseMsg irm) {
			return null;
			} // GetMUCheckers

		public FS1Inputs Inputs {
			get {
				return mcolInputs;
				} //p
			} // Inputs

		public string Name {
			get {
				return "QuadraticEqLimited";
				} //p
			} // Name

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
			FS1Value Result = null;
			decimal curX = default;
			MonitorCodeEnum enmTemp = default;
			try {

				Result = new FS1Value();
				// Uses non-short-circuit & so every input's range check runs and can update
				// enmTemp, even after an earlier check fails.
				if (mcolInputs[1].CheckNumericRange(ref enmTemp) &
								 mcolInputs[2].CheckNumericRange(ref enmTemp) &
								 mcolInputs[3].CheckNumericRange(ref enmTemp) &
								 mcolInputs[4].CheckNumericRange(ref enmTemp) &
								 mcolInputs[5].CheckNumericRange(ref enmTemp) &
								 mcolInputs[6].CheckNumericRange(ref enmTemp)) {
					// Clamps X below by input 5 first, then above by input 6; for example, X=5
					// with bounds 0 and 4 becomes 4.
					curX = CDec(mcolInputs[4].Value);
					if (curX < CDec(mcolInputs[5].Value)) {
						curX = CDec(mcolInputs[5].Value);
					} else if (curX > CDec(mcolInputs[6].Value)) {
						curX = CDec(mcolInputs[6].Value);
					} // if ( curX < CDec(mcolInputs[5].Value)
					// With coefficients 1, 2, 3 and clamped X=4, this gives 16 + 8 + 3 = 27.
					Result.Value = CDec(mcolInputs[1].Value) * (curX * curX) + CDec(mcolInputs[2].Value) * curX + CDec(mcolInputs[3].Value);
				} // if
				// Merges the range-check code with input 4's own monitor code, so X's status flows
				// into the result.
				Result.MonitorCode = (MonitorCodeEnum) CombineMonitorCodes((MCEnum)enmTemp, (MCEnum) mcolInputs[4].MonitorCode);

				return Result;
			} catch ( Exception ex ) {
				SetError(ex);
				if (irm is object) {
					irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-081: " + CStr(Err.Number) + ", " + Err.Description
								+ "   PID=" + PIDToStr(lngSourcePID));
				} // if (irm is object)
				// On any failure the value is set to Null and the result is marked mcError, so
				// callers never see a partial value.
				Result.Value = Null;
				Result.MonitorCode = MonitorCodeEnum.mcError;
				return Result;
			} // try

		} // Result

		/// <summary>
		/// Input count is fixed at six, so this only sends a status message and returns false.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount) {
			if (irm is object) {
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			} // if
			return false;
			} // SetVariableInputQuantity

		public bool SupportsVariableInputQuantity {
			get {
				return false;
				} //p
			} // SupportsVariableInputQuantity
		#endregion
		#region class fields and constants
		private FS1Inputs mcolInputs = new();
		#endregion
		protected internal FS1FormulaQuadEQL() {
			Class_Initialize_VB6();
		} // New
	} // FS1FormulaQuadEQL
	}
