/*
 * Checks the measurement units of a formula's inputs and result, and reports each mismatch through
 * an IRaiseMsg. Each MU is first tested against its own expected list, then against other inputs
 * that it names by 1-based index. Every message is built by filling {0}–{4} placeholders in a
 * FormulaSvrConstants template. Setup names the formula, rebuilds the input collection with fresh
 * FS1MU items and stores optional pre- and post-check callbacks. CheckMUs runs the precheck
 * callback, which may cancel, then checks every input in order, then the result, then runs the
 * postcheck callback.
 */
using global::System;
using global::System.Collections;
using global::System.ComponentModel;
using global::Microsoft.VisualBasic;

namespace LanroRex
{
	[CodeArchitects.VB6Library.VB6Object("LanroRex.FS1MUCheckerStandard")]
	public class FS1MUCheckerStandard : FS1IMUChecker
	{
		/// <summary>
		/// Runs before any MU is checked; if it sets the cancel flag, all checks and the postcheck
		/// callback are skipped.
		/// </summary>
		private FS1IMUCheckerCallback mobjPrecheckCallback;
		/// <summary>
		/// Runs after the result is checked; the cancel flag it may set is not read.
		/// </summary>
		private FS1IMUCheckerCallback mobjPostcheckCallback;

		/// <summary>
		/// The shorter overloads pass null for the callbacks they omit, so CheckMUs skips those
		/// callbacks.
		/// </summary>
		internal void Setup(string strFormulaName, int lngInputCount)
		{
			this.Setup(strFormulaName, lngInputCount, null, null);
		}

		internal void Setup(string strFormulaName, int lngInputCount, FS1IMUCheckerCallback objPrecheckCallback)
		{
			this.Setup(strFormulaName, lngInputCount, objPrecheckCallback, null);
		}

		internal void Setup(string strFormulaName, int lngInputCount, FS1IMUCheckerCallback objPrecheckCallback, FS1IMUCheckerCallback objPostcheckCallback)
		{
			this.mstrFormulaName = strFormulaName;
			// Discards the existing input objects and creates lngInputCount new empty ones, so any
			// MU data filled in before Setup is lost; mMUResult is not replaced.
			this.mMUInputs.Setup(lngInputCount);
			this.mobjPrecheckCallback = objPrecheckCallback;
			this.mobjPostcheckCallback = objPostcheckCallback;
		}

		/// <summary>
		/// Returns the live 1-based collection, so changes made to its items are what CheckOneMU
		/// reads later.
		/// </summary>
		public FS1MUCollection MUInputs
		{
			get
			{
				return this.mMUInputs;
			}
		}

		public FS1MU MUResult
		{
			get
			{
				return this.mMUResult;
			}
		}

		/// <summary>
		/// Exceptions are caught here, so a failure in a callback or a check ends the remaining
		/// checks without propagating to the caller.
		/// </summary>
		public void CheckMUs(C7mMsgs.IRaiseMsg irm, int lngFormulaPID)
		{
			bool blnCancel = false;
			FS1MU objMU = null;
			try
			{
				if (this.mobjPrecheckCallback != null) {
					// The flag is cleared before each call, so a callback that leaves it untouched
					// means continue.
					blnCancel = false;
					this.mobjPrecheckCallback.Callback(irm, this, lngFormulaPID, ref blnCancel);
					if (blnCancel) {
						return;
					}
				}

				// Inputs are checked before the result, so any input messages are raised first.
				foreach (object obj in this.mMUInputs) {
					objMU = (FS1MU)obj;
					this.CheckOneMU(irm, lngFormulaPID, objMU, false);
				}
				objMU = null;

				this.CheckOneMU(irm, lngFormulaPID, this.mMUResult, true);

				if (this.mobjPostcheckCallback != null) {
					// The flag is reset for the callback's use, but nothing after this step reads
					// it.
					blnCancel = false;
					this.mobjPostcheckCallback.Callback(irm, this, lngFormulaPID, ref blnCancel);
				}
			}
			catch (Exception ex)
			{
				// Records the exception in the VB6 Err object and, only when irm is given, raises
				// an FS-030 error with the error number, description and formula PID.
				CodeArchitects.VB6Library.VB6Helpers.SetError(ex);
				if (irm != null) {
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-030: " + CodeArchitects.VB6Library.VB6Helpers.CStr(CodeArchitects.VB6Library.VB6Helpers.Err.Number) + ", " + CodeArchitects.VB6Library.VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngFormulaPID));
				}
			}
		}

		/// <summary>
		/// Each MU can raise up to four separate messages: one for its own expected list and one
		/// for each of the three index links.
		/// </summary>
		private void CheckOneMU(C7mMsgs.IRaiseMsg irm, int lngFormulaPID, FS1MU objMU, bool blnIsResult)
		{
			int num = 0;
			string str = "";

			// The expected-list test runs only when both the units and the expected list are
			// non-empty, so an MU with no expected list always passes it.
			if ((CodeArchitects.VB6Library.VB6Helpers.Len(objMU.MeasUnits) != 0 && CodeArchitects.VB6Library.VB6Helpers.Len(objMU.ExpectedMeasUnits) != 0) && !objMU.IsMUInExpectedList())
			{
				if (blnIsResult)
				{
					str = FormulaSvrConstants.cstrMUResultError;
				}
				else
				{
					str = FormulaSvrConstants.cstrMUInputError;
				}
				// Placeholders: {0} the MU's units, {1} its data source, {2} the expected list,
				// {3} the formula name.
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMU.MeasUnits, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMU.DataSourceDesc, 1, -1, CompareMethod.Binary);
				// The expected list is stored pipe-separated; for example, "lb|lbs" is shown as
				// "lb, lbs".
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", CodeArchitects.VB6Library.VB6Helpers.Replace(objMU.ExpectedMeasUnits, "|", ", ", 1, -1, CompareMethod.Binary), 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{3}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				MUCheckerHelperFunctions.RaiseMUProblem(irm, lngFormulaPID, str, true);
			}

			// Index fields are 1-based positions in mMUInputs; 0 means no link, and an
			// out-of-range index is skipped rather than throwing.
			num = objMU.IndexOfOtherDenominatorToMatchWithThisNumerator;
			if (num > 0 && num <= this.mMUInputs.Count)
			{
				this.CheckNumeratorAgainstDenominator(irm, lngFormulaPID, objMU, this.mMUInputs[num], blnIsResult, false);
			}

			num = 0;
			num = objMU.IndexOfOtherInputToMatch;
			if (num > 0 && num <= this.mMUInputs.Count)
			{
				this.CheckAgainstOtherInput(irm, lngFormulaPID, objMU, this.mMUInputs[num], blnIsResult);
			}

			num = 0;
			num = objMU.IndexOfOtherDenominatorToMatchWithThisDenominator;
			if (num > 0 && num <= this.mMUInputs.Count)
			{
				this.CheckDenominatorAgainstDenominator(irm, lngFormulaPID, objMU, this.mMUInputs[num], blnIsResult);
			}
		}

		/// <summary>
		/// The pair passes only when one MU's numerator equals the other's denominator, ignoring
		/// case; if either part is empty, the pair is not checked.
		/// </summary>
		private void CheckNumeratorAgainstDenominator(C7mMsgs.IRaiseMsg irm, int lngFormulaPID, FS1MU objMUWithNumerator, FS1MU objMUWithDenominator, bool blnNumeratorIsForResult, bool blnDenominatorIsForResult)
		{
			string strNumerator = objMUWithNumerator.GetNumerator();
			string strDenominator = objMUWithDenominator.GetDenominator();
			bool flag = false;
			string str = "";

			if (CodeArchitects.VB6Library.VB6Helpers.Len(strNumerator) == 0)
			{
				return;
			}
			if (CodeArchitects.VB6Library.VB6Helpers.Len(strDenominator) == 0)
			{
				return;
			}
			// CompareMethod.Text makes "HR" and "hr" count as equal.
			if (CodeArchitects.VB6Library.VB6Helpers.StrComp(strNumerator, strDenominator, CompareMethod.Text) == 0)
			{
				flag = true;
			}

			if (!flag)
			{
				if (blnNumeratorIsForResult)
				{
					// The result template puts the denominator input in {0} and {1} and the
					// result's units in {2}; {3} is not replaced here.
					str = FormulaSvrConstants.cstrMUInconsistencyError2;
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMUWithDenominator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMUWithDenominator.DataSourceDesc, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", objMUWithNumerator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{4}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				}
				else if (blnDenominatorIsForResult)
				{
					str = FormulaSvrConstants.cstrMUInconsistencyError2;
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMUWithNumerator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMUWithNumerator.DataSourceDesc, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", objMUWithDenominator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{4}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				}
				else
				{
					// The input template fills all five placeholders: the numerator side first,
					// then the denominator side.
					str = FormulaSvrConstants.cstrMUInconsistencyError;
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMUWithNumerator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMUWithNumerator.DataSourceDesc, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", objMUWithDenominator.MeasUnits, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{3}", objMUWithDenominator.DataSourceDesc, 1, -1, CompareMethod.Binary);
					str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{4}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				}
				MUCheckerHelperFunctions.RaiseMUProblem(irm, lngFormulaPID, str, true);
			}
		}

		/// <summary>
		/// Accepts the pair if any one of three tests matches: a direct unit match, each unit found
		/// in the other's expected list, or both units in the same built-in synonym group.
		/// </summary>
		private void CheckAgainstOtherInput(C7mMsgs.IRaiseMsg irm, int lngFormulaPID, FS1MU objMU, FS1MU objMUOther, bool blnIsResult)
		{
			bool flag = false;
			string str = "";

			if (CodeArchitects.VB6Library.VB6Helpers.Len(objMU.MeasUnits) == 0)
			{
				return;
			}
			if (CodeArchitects.VB6Library.VB6Helpers.Len(objMUOther.MeasUnits) == 0)
			{
				return;
			}

			// Direct test: objMU's units looked up against the other MU's units.
			if (objMU.IsMUInExpectedList2(objMU.MeasUnits, objMUOther.MeasUnits))
			{
				flag = true;
			}
			// Both directions must hold; one MU accepting the other's units is not enough.
			if (objMU.IsMUInExpectedList2(objMU.MeasUnits, objMUOther.ExpectedMeasUnits) && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, objMU.ExpectedMeasUnits))
			{
				flag = true;
			}
			// Synonym groups apply only when neither MU declares expected units; two units match
			// when both are found in the same pipe-separated group, for example "lb/hr" and
			// "lbs/hr".
			if (!flag && (CodeArchitects.VB6Library.VB6Helpers.Len(objMU.ExpectedMeasUnits) == 0 && CodeArchitects.VB6Library.VB6Helpers.Len(objMUOther.ExpectedMeasUnits) == 0))
			{
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "lb/hr|lbs/hr") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "lb/hr|lbs/hr"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "klb/hr|klbs/hr") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "klb/hr|klbs/hr"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "lb|lbs") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "lb|lbs"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "klb|klbs") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "klb|klbs"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "scf/hr|scfh") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "scf/hr|scfh"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "hscf/hr|100scf/hr|hscfh|100scfh") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "hscf/hr|100scf/hr|hscfh|100scfh"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "kscf/hr|kscfh") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "kscf/hr|kscfh"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "ton/hr|tons/hr") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "ton/hr|tons/hr"))
				{
					flag = true;
				}
				if (objMU.IsMUInExpectedList2(objMU.MeasUnits, "mmlb/hr|mmlbs/hr") && objMU.IsMUInExpectedList2(objMUOther.MeasUnits, "mmlb/hr|mmlbs/hr"))
				{
					flag = true;
				}
			}

			if (!flag)
			{
				if (blnIsResult)
				{
					str = FormulaSvrConstants.cstrMUInconsistencyError2;
				}
				else
				{
					str = FormulaSvrConstants.cstrMUInconsistencyError;
				}
				// The other MU fills {0} and {1}, this MU fills {2} and {3}, and the formula name
				// fills {4}; the same mapping is used for both templates.
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMUOther.MeasUnits, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMUOther.DataSourceDesc, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", objMU.MeasUnits, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{3}", objMU.DataSourceDesc, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{4}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				MUCheckerHelperFunctions.RaiseMUProblem(irm, lngFormulaPID, str, true);
			}
		}

		/// <summary>
		/// Compares the denominators of two MUs, ignoring case, and uses the full units for a side
		/// that has no denominator.
		/// </summary>
		private void CheckDenominatorAgainstDenominator(C7mMsgs.IRaiseMsg irm, int lngFormulaPID, FS1MU objMU, FS1MU objMUOther, bool blnIsResult)
		{
			string strDenominator = objMU.GetDenominator();
			string strOtherDenominator = objMUOther.GetDenominator();
			bool flag = false;
			string str = "";

			// Skips the check when neither side has a denominator.
			if (CodeArchitects.VB6Library.VB6Helpers.Len(strDenominator) == 0 && CodeArchitects.VB6Library.VB6Helpers.Len(strOtherDenominator) == 0)
			{
				return;
			}
			// Fallback example: if one side's denominator is "hr" and the other has none but its
			// units are "hr", the comparison becomes "hr" against "hr" and passes.
			if (CodeArchitects.VB6Library.VB6Helpers.Len(strDenominator) == 0)
			{
				strDenominator = objMU.MeasUnits;
			}
			if (CodeArchitects.VB6Library.VB6Helpers.Len(strOtherDenominator) == 0)
			{
				strOtherDenominator = objMUOther.MeasUnits;
			}
			if (CodeArchitects.VB6Library.VB6Helpers.StrComp(strDenominator, strOtherDenominator, CompareMethod.Text) == 0)
			{
				flag = true;
			}

			if (!flag)
			{
				if (blnIsResult)
				{
					str = FormulaSvrConstants.cstrMUInconsistencyError2;
				}
				else
				{
					str = FormulaSvrConstants.cstrMUInconsistencyError;
				}
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{0}", objMUOther.MeasUnits, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{1}", objMUOther.DataSourceDesc, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{2}", objMU.MeasUnits, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{3}", objMU.DataSourceDesc, 1, -1, CompareMethod.Binary);
				str = CodeArchitects.VB6Library.VB6Helpers.Replace(str, "{4}", this.mstrFormulaName, 1, -1, CompareMethod.Binary);
				MUCheckerHelperFunctions.RaiseMUProblem(irm, lngFormulaPID, str, true);
			}
		}

		/// <summary>
		/// Created with the object, so CheckMUs works on an empty collection if Setup has not been
		/// called.
		/// </summary>
		private FS1MUCollection mMUInputs = new FS1MUCollection();
		/// <summary>
		/// Created once and kept across Setup calls; only its contents change.
		/// </summary>
		private FS1MU mMUResult = new FS1MU();
		private string mstrFormulaName = "";

		/// <summary>
		/// Protected internal, so instances are created inside this assembly or by subclasses.
		/// </summary>
		protected internal FS1MUCheckerStandard()
		{
		}
	}

	[CodeArchitects.VB6Library.VB6Object("LanroRex.FS1MUCollection")]
	public class FS1MUCollection : IEnumerable
	{
		/// <summary>
		/// Collection6 positions start at 1, and the indexer and Setup rely on that.
		/// </summary>
		private CodeArchitects.VB6Library.Collection6 mcolValues = new CodeArchitects.VB6Library.Collection6();

		public int Count
		{
			get
			{
				return this.mcolValues.Count;
			}
		}

		/// <summary>
		/// 1-based: this[1] is the first input, and the CheckOneMU index fields use the same
		/// numbering.
		/// </summary>
		public FS1MU this[int lngIndex1]
		{
			get
			{
				return (FS1MU)this.mcolValues[lngIndex1];
			}
		}

		/// <summary>
		/// 0-based access; for example, Item0(0) returns this[1].
		/// </summary>
		public FS1MU Item0(int lngIndex0)
		{
			return this[lngIndex0 + 1];
		}

		internal void Setup(int lngInputCount)
		{
			FS1MU objMU = null;
			// Removing position 1 until Count is 0 empties the collection; a zero or negative
			// lngInputCount then leaves it empty.
			while (this.mcolValues.Count >= 1)
			{
				this.mcolValues.Remove(1);
			}

			while (this.mcolValues.Count < lngInputCount)
			{
				objMU = new FS1MU();
				// Items are added without keys, so they can only be reached by position.
				this.mcolValues.Add(objMU, null, null, null);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IEnumerator GetEnumerator()
		{
			return this.mcolValues.GetEnumerator();
		}

		protected internal FS1MUCollection()
		{
		}
	}
}
