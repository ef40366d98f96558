/*
 * Computes an NH3 ppm figure from seven numeric inputs and describes that formula to callers as
 * text, expected units and a fixed input count. The constructor sizes the input collection to
 * seven, and callers fill it through Inputs. Result reads inputs 1 to 7 by one-based index,
 * range-checks each one, evaluates the expression and folds every input's monitor code into the
 * returned value. GetMUCheckers pairs each input and the result with an expected measurement unit.
 */
using CodeArchitects.VB6Library;
using System;
using System.Linq;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaNH3ppmNOxNH3")]
	public class FS1FormulaNH3ppmNOxNH3 : FS1IFormula
	{
		/// <summary>
		/// Sizes the input collection to seven slots, which Result, Inputs and GetMUCheckers all
		/// rely on; the field initializer has already created mcolInputs when the constructor calls
		/// this.
		/// </summary>
		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(7);
		}

		#region Constructor stuff
		
		private FS1Inputs mcolInputs = new FS1Inputs();
		

		
		protected internal FS1FormulaNH3ppmNOxNH3()
		{
			Class_Initialize_VB6();
		}
		#endregion
		public string FormulaText { 
			get {  
				return "NH3 ppm = [((%NH3 * NH3 lb/hr * (Universal Gas Constant/17.0))/(Exh.Flow mmscfh * NOx Inlet ppm)) * NOx Inlet ppm] - [1.0165 * (NOx Inlet - NOx Outlet)]";
			} 
		}
		
		
public string FormulaTextWithPlaceholders { 
			get {  
				// Placeholder [ARGn] stands for input n in the order Result reads them: ARG6 takes
				// the place of the 1.0165 factor in FormulaText and ARG7 the gas constant. Keep
				// this string, FormulaText and Result in step when the expression changes.
				return "[RESULT] = ((([ARG4] * [ARG1] * ([ARG7] / 17)) / ([ARG5] * [ARG3])) * [ARG3]) - ([ARG6] * ([ARG3] - [ARG2]))";
			} 
		}

		
public Collection6 GetMUCheckers( C7mMsgs.IRaiseMsg irm) {
			FS1MUCheckerStandard lMUChecker = new FS1MUCheckerStandard();
			// The checker is sized from the input count, so its MUInputs indexes 1 to 7 line up
			// with the mcolInputs indexes set below.
			lMUChecker.Setup(Name, mcolInputs.Count);
			FS1IMUChecker muChecker = lMUChecker;
			muChecker.MUResult.ExpectedMeasUnits = "ppm";
			muChecker.MUInputs[1].ExpectedMeasUnits = "lb/hr|lbs/hr";
			muChecker.MUInputs[2].ExpectedMeasUnits = "ppm";
			muChecker.MUInputs[3].ExpectedMeasUnits = "ppm";
			muChecker.MUInputs[4].ExpectedMeasUnits = "%";
			muChecker.MUInputs[5].ExpectedMeasUnits = "mmscf/hr|mmscfh";
			muChecker.MUInputs[6].ExpectedMeasUnits = "";
			muChecker.MUInputs[7].ExpectedMeasUnits = "";
			Collection6 cRet = new Collection6();
			cRet.Add(muChecker);
			return cRet;
		}
		public FS1Inputs Inputs {
			get { return mcolInputs; } 
		}
		
		public string Name { 
			get {  
				return "Formula NH3 ppm from ratio";
			} 
		}
		
		
		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, LanroRex.FSDiluentOptions lngDilOp)
		{
		
			bool ok = true;
			FS1Value tempOB = null;
			C7mDP.MonitorCodeEnum MCV = C7mDP.MonitorCodeEnum.mcGood; //iteratively applied to the inputs
			decimal dNH3Term = default(decimal);
			decimal dRatio = default(decimal);
            
			try
			{
                tempOB = new FS1Value();
                                                              // Single & rather than && means every check still
                                                              // runs after one fails, so each input can update MCV
                                                              // by ref and the final monitor code reflects all
                                                              // seven. Inputs 3, 4 and 5 use the overload with two
                                                              // extra bound arguments.
                                                              ok = ok & mcolInputs[1].CheckNumericRange(ref MCV, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[2].CheckNumericRange(ref MCV, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[3].CheckNumericRange(ref MCV, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[4].CheckNumericRange(ref MCV, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[5].CheckNumericRange(ref MCV, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[6].CheckNumericRange(ref MCV, 0); // typically only upper or lower limits
																															  ok = ok & mcolInputs[7].CheckNumericRange(ref MCV, 0); // typically only upper or lower limits
																															  if (ok) { 
                                                                                                                                  // Example: inputs 4=10, 1=17 and 7=1 give
                                                                                                                                  // 10*17*(1/17)=10; with input 5=2 and input 3=50 the
                                                                                                                                  // ratio is 10/(2*50)=0.1.
                                                                                                                                  dNH3Term = VB6Helpers.CDec(mcolInputs[4].Value) * VB6Helpers.CDec(mcolInputs[1].Value) * (VB6Helpers.CDec(mcolInputs[7].Value) / 17);
                                                                                                                                  // Inputs 5 and 3 must be above zero to pass their
                                                                                                                                  // range checks, so a zero never reaches this division.
                                                                                                                                  dRatio = dNH3Term / (VB6Helpers.CDec(mcolInputs[5].Value) * VB6Helpers.CDec(mcolInputs[3].Value));
                                                                                                                                  // Continuing the example, 0.1*50 - input 6*(50 -
                                                                                                                                  // input 2) with input 6=0.1 and input 2=10 gives
                                                                                                                                  // 5-4=1. Multiplying by input 3 undoes the earlier
                                                                                                                                  // division by it, apart from decimal rounding.
                                                                                                                                  tempOB.Value = (dRatio * VB6Helpers.CDec(mcolInputs[3].Value)) - (VB6Helpers.CDec(mcolInputs[6].Value) * (VB6Helpers.CDec(mcolInputs[3].Value) - VB6Helpers.CDec(mcolInputs[2].Value)));
                                                                                                                                 }//if all the inputs are okay
                                                              // Runs whether or not the checks passed, so a failed
                                                              // input still yields a combined monitor code with no
                                                              // computed Value. Starts from MCV and folds in each
                                                              // input's own code in order 1 to 7.
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)MCV, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[5].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[6].MonitorCode);
                                                              tempOB.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)tempOB.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[7].MonitorCode);


            } 
            catch (Exception exc)
            {
                VB6Helpers.SetError(exc);
                if (irm != null)
                {
                    // The message carries the FS-147 tag, the error number and description, and
                    // the source PID formatted for display; it is skipped when no message sink is
                    // given.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-147: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }

                // Any exception raised in the try, such as an overflow in the decimal arithmetic,
                // discards the partial result: Value becomes Null and mcError replaces whatever
                // the combine steps had set.
                tempOB.Value = VB6Helpers.Null;
                tempOB.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
            }
            return tempOB;
		}
		
		
		/// <summary>
		/// Leaves the input count at seven. It only sends a status message when a sink is given,
		/// and returns false to report that the request was not applied.
		/// </summary>
		public Boolean SetVariableInputQuantity( C7mMsgs.IRaiseMsg irm,  Int32 lngCount)
		{
			if (irm != null) {
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");}
			return false;
		}
		
		public Boolean SupportsVariableInputQuantity
		{
			get
			{

				return false; 
			}
		}
		
		
	}
}
