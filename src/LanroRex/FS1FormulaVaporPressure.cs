using System;
using System.Linq;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	public partial class FS1FormulaVaporPressure : FS1IFormula
	{
		//Number of inputs fixed to 1
		private FS1Inputs mcolInputs = new FS1Inputs();

		public FS1FormulaVaporPressure()
		{
			Class_Initialize_VB6();
		}

		private void Class_Initialize_VB6()
		{
			//Used for fixed formulas
			mcolInputs.Setup(1);
		}

		public String FormulaText
		{
			get
			{
				return "Vapor Pressure = 10 ^ (8.07131-(1730.63/(233.426 + Arg1)))";
			}
		}

		public String FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = 10^(8.07131 - (1730.63 / (233.426 + [ARG1])))";
			}
		}

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard mucStandard = new FS1MUCheckerStandard();
			mucStandard.Setup(Name, mcolInputs.Count);
			FS1IMUChecker mucChecker = mucStandard;

			//Result
			mucChecker.MUResult.ExpectedMeasUnits = "mm Hg";

			//Inputs
			mucChecker.MUInputs[1].ExpectedMeasUnits = "°C|degrees C|deg C|C";

			Collection6 mus = new Collection6();
			mus.Add(mucChecker);
			return mus;
		}

		public FS1Inputs Inputs
		{
			get
			{
				return mcolInputs;
			}
		}

		public String Name
		{
			get
			{
				return "Vapor Pressure";
			}
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value result = null;
			double sngRes = 0;
			C7mDP.MonitorCodeEnum mc = default(C7mDP.MonitorCodeEnum);

			try
			{

				result = new FS1Value();
				//Check Arguments for Good Monitor Codes and within proper numeric ranges
				if (mcolInputs[1].CheckNumericRange(ref mc, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, -233.426M))
				{
					// Antoine equation with water constants, valid only while 233.426 + input
					// stays nonzero; the range check above keeps the input off -233.426. Example:
					// at 100 °C the exponent is 8.07131 - 1730.63/333.426, about 2.8808, giving
					// about 760 mm Hg.
					sngRes = System.Math.Pow(10, 8.07131 - (1730.63 / (233.426 + ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[1].Value)))); //the function.
					result.Value = VB6Helpers.CDec(sngRes);
					// A good result carries the input's own monitor code forward rather than a
					// fresh one.
					result.MonitorCode = mcolInputs[1].MonitorCode;
				}
				else
				{
					result.Value = VB6Helpers.Null;
					// When the input failed with a bad monitor code, that code is passed on so the
					// cause of the failure is kept; a good code that failed only on range becomes
					// mcError.
					if (!ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeGood((ZaltaDex.MCEnum)mc))
					{
						result.MonitorCode = mc;
					}
					else
					{
						result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				VB6Helpers.SetError(ex);

				if (irm != null)
				{
					// Any exception is reported with its error number, description and the source
					// PID, and the result is still returned, marked mcError, instead of throwing.
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-619: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				result.Value = VB6Helpers.Null;

				result.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return result;
			}
		}

		/// <summary>
		/// Always false, since this formula is fixed at one input.
		/// </summary>
		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			//Input quantity is fixed with this formula
			if (irm != null)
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
