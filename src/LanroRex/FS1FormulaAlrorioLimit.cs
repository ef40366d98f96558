using System;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
namespace LanroRex
{
	// NOTES:
	// 1. Formula Text = "(multiple limits are provided by this formula)"
	// 2. Inputs List
	//      #0 - N/A 
	//      #1 - Base Coal Flow [%]
	//      #2 - DARS Malfunction (TRUE/FALSE)
	//      #3 - Limit Case ("NOX LB/HR", "CO LB/HR" or "PARTIAL LOAD MW")
	[VB6Object("LanroRex.FS1FormulaAlrorioLimit")]
	public class FS1FormulaAlrorioLimit : FS1IFormula
	{
		
		
		
		
		#region "VB Class"
		
		private FS1Inputs mcolInputs = new FS1Inputs();


		/// <summary>
		/// Fixes the input count at 3; SetVariableInputQuantity never changes it.
		/// </summary>
		private void Class_Initialize_VB6()
		{
			mcolInputs.Setup(3);
		}

		protected internal FS1FormulaAlrorioLimit() : base()
		{
			Class_Initialize_VB6();
		}

		#endregion
		#region "Properties"

		public string FormulaText
		{
			get
			{
				return "(multiple limits are provided by this formula)";
			}
		}

		public string FormulaTextWithPlaceholders
		{
			get
			{
				return "[RESULT] = " + FormulaText;
			}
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
				return "Alrorio Limit";
			}
		}

		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}

		#endregion

		public Collection6 GetMUCheckers(C7mMsgs.IRaiseMsg irm)
		{
			FS1MUCheckerStandard checker = new FS1MUCheckerStandard();
			// Sets up one unit checker per input, so the indexes 1 to 3 below must match the Setup
			// count.
			checker.Setup(Name, mcolInputs.Count);
			FS1IMUChecker c = checker;
			c.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr|MW|MWe";
			//Base Coal Flow [%]
			c.MUInputs[1].ExpectedMeasUnits = "%";
			c.MUInputs[2].ExpectedMeasUnits = "";
			c.MUInputs[3].ExpectedMeasUnits = "";
			Collection6 colRet = new Collection6();
			colRet.Add(c);
			return colRet;
		}

		public FS1Value Result(C7mMsgs.IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value objResult = null;
			bool bGood = false;
			C7mDP.MonitorCodeEnum lngMC = 0;
			
			double sngBaseCoal = 0;
			bool bFGR = false;
			string sLimitCase = "";
			double sngRet = 0;

			try
			{
				bGood = true;
				objResult = new FS1Value();
				
				if (! VB6Helpers.IsNumeric(mcolInputs[1].Value))
				{
					bGood = false;
					lngMC = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
				}

				if (VB6Helpers.IsNumeric(mcolInputs[2].Value))
				{
				}
				else
				{
					bGood = false;
					lngMC = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, ZaltaDex.MCEnum.MC_DarsMalf);
				}

				// Only a true string is accepted; a number that would convert to text is still
				// rejected.
				if (VB6Helpers.VarType(mcolInputs[3].Value) == VariantType.String)
				{
				}
				else
				{
					bGood = false;
					lngMC = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, ZaltaDex.MCEnum.MC_DarsMalf);
				}

				if (bGood)
				{
					sngBaseCoal = ZaltaDex.UtilityFunctions.CDbl_(mcolInputs[1].Value);

					// Clamping to -20..100 keeps the polynomials inside the range they are
					// evaluated for; e.g. an input of 120 is computed as 100.
					if (sngBaseCoal < -20)
					{
						sngBaseCoal = -20;
					}
					else if (sngBaseCoal > 100)
					{
						sngBaseCoal = 100;
					}

					// The test above only checks that input 2 is numeric; any nonzero value
					// converts to true.
					bFGR = VB6Helpers.CBool(mcolInputs[2].Value);
					sLimitCase = VB6Helpers.UCase(VB6Helpers.CStr(mcolInputs[3].Value));
				}

				if (bGood)
				{
					// The case text was upper-cased above, so "nox lb/hr" matches here, but extra
					// spaces or other wording fall to the default branch.
					switch (sLimitCase)
					{
						//"NOx" Pollutant, "LbsPerHr" Measurement Type and "Full Load Capacity" Operating Case
						case "NOX LB/HR":
							if (!bFGR)
							{
								// Without recirculation, at 50% base coal: 1.25 - 4.5 - 7.705 +
								// 101.55 = 90.595 lb/hr.
								sngRet = 0.00001 * Math.Pow(sngBaseCoal, 3) - 0.0018 * Math.Pow(sngBaseCoal, 2) - 0.1541 * sngBaseCoal + 101.55;
							}
							else
							{
								sngRet = 0.00002 * Math.Pow(sngBaseCoal, 3) - 0.003 * Math.Pow(sngBaseCoal, 2) - 0.2425 * sngBaseCoal + 152.06;
							}

							break;


						//"CO" Pollutant, "LbsPerHr" Measurement Type and "Full Load Capacity" Operating Case
						case "CO LB/HR":
							// At 50% base coal: 0.175 - 1.575 + 20.379 = 18.979 lb/hr.
							sngRet = 0.00007 * Math.Pow(sngBaseCoal, 2) - 0.0315 * sngBaseCoal + 20.379;

							break;


						//Partial Load Cases


						//"NOx" Pollutant, "MegaWatts" Measurement Type and "Partial Load Capacity" Operating Case
						case "PARTIAL LOAD MW":
							if (!bFGR)
							{
								// The trailing "* 0" makes every partial load result 0 whatever
								// the base coal value, with either recirculation setting.
								sngRet = (-0.1126 * sngBaseCoal + 38.036) * 0;
							}
							else
							{
								sngRet = (-0.1117 * sngBaseCoal + 37.699) * 0;
							}

							break;


						default:
							bGood = false;
							lngMC = (C7mDP.MonitorCodeEnum) ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lngMC, ZaltaDex.MCEnum.MC_FormulaInputOOR);
							break;
					}

					if (bGood)
					{
						objResult.Value = VB6Helpers.CDec(sngRet);
					}

					// On success the result carries the base coal input's monitor code, not the
					// combined code built above.
					objResult.MonitorCode = mcolInputs[1].MonitorCode;
				}

				if (! bGood)
				{
					objResult.Value = VB6Helpers.Null;

					// A failure may leave lngMC still good, e.g. when input 1 is not numeric but
					// its own code is good; mcError is used then so a null value never
					// goes out with a good code.
					if (! ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeGood((ZaltaDex.MCEnum)lngMC))
					{
						objResult.MonitorCode = lngMC;
					}
					else
					{
						objResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
					}
				}

				return objResult;

			}
			catch (Exception excep)
			{
				VB6Helpers.SetError(excep);
				
				if (! (irm == null))
				{
					irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-078: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
				}
				
				// objResult is set at the start of the try, before anything that can throw, so it is
				// never null here.
				objResult.Value = VB6Helpers.Null;
				objResult.MonitorCode = C7mDP.MonitorCodeEnum.mcError;
				return objResult;
			}
		}

		public bool SetVariableInputQuantity(C7mMsgs.IRaiseMsg irm, int lngCount)
		{
			if (! (irm == null))
			{
				irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
			}
			return false;
		}
	}
}
