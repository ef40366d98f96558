/*
 * Computes one ammonia value, in ppm or lb/hr, from six fixed inputs. Input 1 holds the units
 * text, inputs 2 to 5 are numeric, and input 6 is used only for its monitor code. Result first
 * validates the inputs and collects their monitor codes. It computes a value only when every check
 * passes. GetMUCheckers gives the expected units for each of these positions.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaNorneroNH3")]public class FS1FormulaNorneroNH3 : FS1IFormula{
	private void Class_Initialize_VB6(){
		// Fixes the input count at six; the indexes 1 to 6 used below and the checker size in
		// GetMUCheckers both rely on it.
		mcolInputs.Setup(6);
	}

#region 'IFormula Implementaiton'

	public string FormulaText{
		get{
			return "(this formula calculates multiple values)";
		}
	}

	public string FormulaTextWithPlaceholders{
		get{
			return "[RESULT] = " + FormulaText;
		}
	}
	public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm){
		Collection6 GetMUCheckers = default;
		FS1MUCheckerStandard objMUCheckerStd = new FS1MUCheckerStandard();
		objMUCheckerStd.Setup(Name, mcolInputs.Count);
		FS1IMUChecker objMUChecker = objMUCheckerStd;

		// Alternative units are separated by "|"; an empty string sets no expected unit, as for
		// inputs 1 and 6.
		objMUChecker.MUResult.ExpectedMeasUnits = "ppm|lb/" + "hr" + "|lbs/" + "hr";
		objMUChecker.MUInputs[1].ExpectedMeasUnits = "";
		objMUChecker.MUInputs[2].ExpectedMeasUnits = "lb/" + "hr" + "|lbs/" + "hr";
		objMUChecker.MUInputs[3].ExpectedMeasUnits = "mmlb/" + "hr" + "|mmlbs/" + "hr";
		objMUChecker.MUInputs[4].ExpectedMeasUnits = "ppm";
		objMUChecker.MUInputs[5].ExpectedMeasUnits = "ppm";
		objMUChecker.MUInputs[6].ExpectedMeasUnits = "";

		GetMUCheckers = new Collection6();
		GetMUCheckers.Add(objMUChecker);
		return GetMUCheckers;
	}
	public FS1Inputs Inputs{
		get{
			return mcolInputs;
		}
	}
	public string Name{
		get{
			return "Nornero NH3";
		}
	}

	public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp){
		FS1Value Result = null;
		bool blnRetVal = false;
		C7mDP.MonitorCodeEnum lngMonCode = 0;
		decimal sngOt_LTML = 0m;
		decimal sngOt_Threshold = 0m;
		decimal sngNH3ppm = 0m;
		try{
			blnRetVal = true;

			Result = new FS1Value();

			// Input 1 must be a string equal to PPM or LB/HR, compared case-insensitively;
			// anything else adds the out-of-range code.
			if(VB6Helpers.VarType(mcolInputs[1].Value) != VariantType.String){
				blnRetVal = false;
				lngMonCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonCode, ZaltaDex.MCEnum.MC_FormulaInputOOR);
			} else if(VB6Helpers.UCase(VB6Helpers.CStr(mcolInputs[1].Value)) != "PPM" && VB6Helpers.UCase(VB6Helpers.CStr(mcolInputs[1].Value)) != "LB/" + "HR"){
				blnRetVal = false;
				lngMonCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonCode, ZaltaDex.MCEnum.MC_FormulaInputOOR);
			}

			// A bool &= evaluates its right side every time, so every later input is still checked
			// and can add its own code after an earlier one fails.
			blnRetVal &= mcolInputs[2].CheckNumericRange(ref lngMonCode);
			// Passes cBogusValue for both bounds, the same as the default check the other inputs get.
			blnRetVal &= mcolInputs[3].CheckNumericRange(ref lngMonCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue);
			blnRetVal &= mcolInputs[4].CheckNumericRange(ref lngMonCode);
			blnRetVal &= mcolInputs[5].CheckNumericRange(ref lngMonCode);

			// When a check fails, no value is assigned here and only monitor codes are set below.
			if(blnRetVal){
				//calc OT_LTML & OT_Threshold -------------------------------------
				if(ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeDown((ZaltaDex.MCEnum)mcolInputs[6].MonitorCode)){
					sngOt_LTML = 29.17m;
					sngOt_Threshold = 0.934m;
				} else {
					sngOt_LTML = 29.3m;
					sngOt_Threshold = 0.95m;
				}
				// Example with input 6 not down: inputs 2=100 and 3=10 give
				// 100*29.3/(10*0.95*17.031) ≈ 18.11; with inputs 4=3 and 5=1 this becomes 18.11-2
				// = 16.11.
				sngNH3ppm = VB6Helpers.CDec(mcolInputs[2].Value) * sngOt_LTML / (VB6Helpers.CDec(mcolInputs[3].Value) * sngOt_Threshold * 17.031m) - (VB6Helpers.CDec(mcolInputs[4].Value) - VB6Helpers.CDec(mcolInputs[5].Value));
				//----------------------------------------------------------------
				string strUnits = VB6Helpers.UCase(VB6Helpers.CStr(mcolInputs[1].Value));
				if(strUnits == "PPM"){
					Result.Value = sngNH3ppm;
				} else if(strUnits == "LB/" + "HR"){
					// This scales the ppm value back by input 3 and the same constants; continuing
					// the example, 16.11*161.7945/29.3 ≈ 88.95.
					Result.Value = sngNH3ppm * 17.031m * VB6Helpers.CDec(mcolInputs[3].Value) * sngOt_Threshold / sngOt_LTML;
				}
			}
			// The codes of inputs 2 to 5 are merged whether or not validation passed; the codes of
			// inputs 1 and 6 are not merged.
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMonCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[4].MonitorCode);
			Result.MonitorCode = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)Result.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[5].MonitorCode);
			return Result;
		} catch(Exception ex){
			// On any exception the caller still gets a result, holding Null and mcError, plus an
			// FS-144 message when irm is given.
			VB6Helpers.SetError(ex);
			if(irm != null){
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-144: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
			}
			Result.Value = VB6Helpers.Null;
			Result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
			return Result;
		}
	}
	/// <summary>
	/// The input count stays at six; lngCount is ignored and the call always reports false.
	/// </summary>
	public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount){
		if(irm != null){
			irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
		}
		return false;
	}
	public bool SupportsVariableInputQuantity{
		get{
			return false;
		}
	}
	#endregion 'IFormula Implementaiton'

	/// <summary>
	/// Initialized before the constructor body runs, so Class_Initialize_VB6 can call Setup on it.
	/// </summary>
	private FS1Inputs mcolInputs = new FS1Inputs();
	
	protected internal FS1FormulaNorneroNH3(){ Class_Initialize_VB6(); }
}


}
