/*
 * Computes a stack gas flow value from a fixed set of eight numbered inputs, which callers fill
 * through the Inputs collection set up when the object is built. Result range-checks those inputs,
 * converts some of them to derived quantities, evaluates the flow and returns it with a monitor
 * code merged from the check outcome and every input's own code. GetMUCheckers describes the
 * expected measurement units for the result and for each input position, and the input count
 * cannot be changed after construction.
 */
using CodeArchitects.VB6Library;
namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1Formula0060")]
	public class FS1Formula0060
		: FS1IFormula
	{
		/// <summary>
		/// Holds the eight inputs, addressed by 1-based positions that Result, GetMUCheckers and
		/// the placeholder text ([ARG1]..[ARG8]) all share.
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();

		private void Class_Initialize_VB6()
		{

			// Fixes the input count at eight; SetVariableInputQuantity refuses any later change.
			mcolInputs.Setup(8);

		}

		public string FormulaText
		{
			get
			{
				 return "StackFlow = 3600 * (1 - StackGasMoisture) * FeetPerSecond * Area * "
                        + "((528/AbsoluteStackTemp) * (StackPressureAbsolute/29.92))";
			}
		}


        public string FormulaTextWithPlaceholders
		{
			get
			{
				// The placeholders name input positions, so reordering inputs means updating this
				// text, Result and the unit checkers together.
				return "[RESULT] = 3600 * (1 - BSW) * 85.49 * [ARG7] * Sqrt([ARG2]) * "
                        + "Sqrt(TSA / (PS * GasDensWet)) * [ARG6] * ((528 / TSA) * (PS / 29.92))" 
						+ "\r\n" + "  BSW = [ARG3] / 100"
						+ "\r\n" + "  TSA = [ARG1] + 460"
						+ "\r\n" + "  PS = [ARG4] + [ARG5]" 
						+ "\r\n" + "  GasDensWet = [ARG8]";
			}
		}

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			 Collection6 GetMUCheckersRet = default;
			var soMUChecker = new FS1MUCheckerStandard();
			// The checker is sized from the input collection, so this relies on
			// Class_Initialize_VB6 having run Setup first.
			soMUChecker.Setup(Name, mcolInputs.Count);

			FS1IMUChecker oMUChecker = soMUChecker;

			oMUChecker.MUResult.ExpectedMeasUnits = "scf/hr|scfh|dscf/hr";

			// Indexes 1 to 8 line up with the same input positions used in Result.
			oMUChecker.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
            oMUChecker.MUInputs[2].ExpectedMeasUnits = "inches H2O|inch H2O|in H2O";
			oMUChecker.MUInputs[3].ExpectedMeasUnits = "%|%H2O";
			oMUChecker.MUInputs[4].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
			oMUChecker.MUInputs[5].ExpectedMeasUnits = "inches Hg|inch Hg|in Hg";
			oMUChecker.MUInputs[6].ExpectedMeasUnits = "sq ft|ft2|ft^2|square feet|square ft|sqr ft";
			oMUChecker.MUInputs[7].ExpectedMeasUnits = "";
			oMUChecker.MUInputs[8].ExpectedMeasUnits = "lb/lb-mole|g/g-mole";

			GetMUCheckersRet = new Collection6();
			GetMUCheckersRet.Add(oMUChecker);

			return GetMUCheckersRet;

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
				return "Formula 0060";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			double dblGMW = default;
			double dblTSA = default;
			double dblBSW = default;
			double dblFlow = default;
			double dblPres = default;
			FS1Value objFSV = default;
			bool blnNoVarErr = default;
			C7mDP.MonitorCodeEnum eMc = default;
			try
			{

				blnNoVarErr = true;
				objFSV = new FS1Value();

				// The && chain stops at the first failed check, so eMc keeps the code from that
				// check and later inputs are not examined.
				blnNoVarErr = blnNoVarErr && mcolInputs[1].CheckNumericRange(ref eMc, decimal.Zero);
				blnNoVarErr = blnNoVarErr && mcolInputs[2].CheckNumericRange(ref eMc, 0m);
				blnNoVarErr = blnNoVarErr && mcolInputs[3].CheckNumericRange(ref eMc, decimal.Zero, 100 );
				// Input 4 is checked with the bounds 20 and 35 passed in.
				blnNoVarErr = blnNoVarErr && mcolInputs[4].CheckNumericRange(ref eMc, 20m, 35);
				blnNoVarErr = blnNoVarErr && mcolInputs[6].CheckNumericRange(ref eMc, 0);
				blnNoVarErr = blnNoVarErr && mcolInputs[7].CheckNumericRange(ref eMc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0);
				blnNoVarErr = blnNoVarErr && mcolInputs[8].CheckNumericRange(ref eMc, 0);

				if (blnNoVarErr)
				{
					// Runs only after the other checks pass, so input 4 has been validated before
					// its negated value is passed as input 5's bound.
					blnNoVarErr = blnNoVarErr && mcolInputs[5].CheckNumericRange(ref eMc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -VB6Helpers.CDec(mcolInputs[4].Value));
				}


				//-Convert % Moisture to Mol%
				if (blnNoVarErr)
				{
					// For example, an input 3 of 12 gives a dblBSW of 0.12, so the flow is scaled
					// by 0.88.
					dblBSW = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[3].Value) / 100;
				}


				//-Convert the temperature to absolute units
				if (blnNoVarErr)
				{
					// For example, 68 at input 1 gives a dblTSA of 528, which makes the ratio 528
					// / dblTSA equal to 1.
					dblTSA = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[1].Value) + 460;
				}

				//-Convert dblPres to absolute units
				if (blnNoVarErr)
				{
					// For example, 29.0 at input 4 plus 0.92 at input 5 gives a dblPres of 29.92,
					// so with a dblTSA of 528 the last bracketed factor is 1.
					dblPres = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[4].Value) + ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[5].Value);
				}

				//-Gas Density (Wet)
				if (blnNoVarErr)
				{
					dblGMW = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[8].Value);
				}


				if (blnNoVarErr)
				{
                    // Follows FormulaTextWithPlaceholders term by term, with inputs 7, 2 and 6
                    // read straight from the collection.
                    dblFlow = 3600 * (1 - dblBSW) * 85.49 * ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[7].Value) 
						* System.Math.Sqrt(ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[2].Value)) 
						* System.Math.Sqrt(dblTSA / (dblPres * dblGMW)) * ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[6].Value) 
						* (528 / dblTSA * (dblPres / 29.92));
					// If any check failed, no value is set here and the object is returned with
					// only its monitor code filled in.
					objFSV.Value = VB6Helpers.CDec(dblFlow);
				}

				// The merging runs whether or not the checks passed, starting from eMc and folding
				// in each input's code in order 1 to 8.
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) eMc, (ZaltaDex.MCEnum) mcolInputs[1].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[2].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[3].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[4].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[5].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[6].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[7].MonitorCode);
				objFSV.MonitorCode = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum) objFSV.MonitorCode, (ZaltaDex.MCEnum) mcolInputs[8].MonitorCode);

				return objFSV;

			}
			catch (System.Exception excep)
			{

				// Records the caught exception first, so the Err number and description read on
				// the next line describe it.
				VB6Helpers.SetError(excep);
				irm?.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-053: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				// On any exception the result is Null with the mcError code, and the error is
				// reported with its number and the source PID.
				objFSV.Value = VB6Helpers.Null;
				objFSV.MonitorCode = C7mDP.MonitorCodeEnum.mcError;

				return objFSV;

			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			// Only reports a status message and returns false; the input collection is left as it
			// is.
			irm?.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			return false;
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Sets up the eight inputs before the object is used.
		/// </summary>
		protected internal FS1Formula0060()
		{
			Class_Initialize_VB6();
		}
	}
}
