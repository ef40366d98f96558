/*
 * Implements FS1IFormula as a fixed five-input formula that returns one of several limits, chosen
 * by the text in input 5. The constructor sizes the input collection, and callers fill it through
 * Inputs. Result then checks every input, clamps the first two, and evaluates a linear expression
 * in dblLoad rounded to one decimal. The expression is picked by the two boolean inputs and by
 * whether input 2 lies above a threshold line. Any bad input, an unknown selector text or an
 * exception yields a null value with a failure monitor code.
 */
using System;
using CodeArchitects.VB6Library;
using C7mDP;
using C7mMsgs;
using ZaltaDex;
using Microsoft.VisualBasic;




namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaObvibexLimit")]
	public class FS1FormulaObvibexLimit : FS1IFormula
	{
		/// <summary>
		/// Input collection read by 1-based index, 1 to 5, in both Result and GetMUCheckers.
		/// </summary>
		private FS1Inputs mcolInputs = new FS1Inputs();

		protected internal FS1FormulaObvibexLimit()
		{
			Class_Initialize_VB6();
		}

		void Class_Initialize_VB6()
		{
			// The count is fixed at five, and SetVariableInputQuantity refuses changes, so indexes
			// 1 to 5 stay valid for the life of the object.
			mcolInputs.Setup(5);
		}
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
				// Yields "[RESULT] = (multiple limits are provided by this formula)".
				return "[RESULT] = " + FormulaText;
			}
		}

		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			FS1MUCheckerStandard objMUChk;
			FS1IMUChecker objIMUCh;
			Collection6 colCheckers;

			objMUChk = new FS1MUCheckerStandard();
			// The checker is sized from mcolInputs.Count so that MUInputs indexes 1 to 5 exist
			// before they are assigned below.
			objMUChk.Setup(this.Name, mcolInputs.Count);
			objIMUCh = objMUChk;

			// Alternatives are separated by "|". The result lists several unit families because
			// the kind of limit returned depends on input 5.
			objIMUCh.MUResult.ExpectedMeasUnits = "ppm|lb/hr|lbs/hr|MW|MWe";
			objIMUCh.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
			objIMUCh.MUInputs[2].ExpectedMeasUnits = "MW|MWe";
			objIMUCh.MUInputs[3].ExpectedMeasUnits = "";
			objIMUCh.MUInputs[4].ExpectedMeasUnits = "";
			objIMUCh.MUInputs[5].ExpectedMeasUnits = "";

			colCheckers = new Collection6();
			colCheckers.Add(objIMUCh, null, null, null);
			return colCheckers;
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
				return "Obvibex-Talnevex Limit";
			}
		}

		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value functionReturnValue = default(FS1Value);
			bool blnGoodVal;
			// Starts at 0 and accumulates the codes of every failing check below, so one call can
			// report several bad inputs together.
			MonitorCodeEnum lngMC = 0;
			decimal dblLoad;
			decimal dblTemperature;
			bool blnPartialLoad;
			bool blnAmmInjected;
			string strNTGTextNoWildcardsUC;
			decimal dblNTGLbHrMax;

			bool blnAboveValues;

			try
			{
				blnGoodVal = true;
				functionReturnValue = new FS1Value();

				// All five checks run without stopping. Inputs 1 and 2 contribute their own
				// monitor codes, while inputs 3 to 5 contribute MC_DarsMalf.
				if (!VB6Helpers.IsNumeric(mcolInputs[1].Value))
				{
					blnGoodVal = false;
					lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[1].MonitorCode);
				}

				if (!VB6Helpers.IsNumeric(mcolInputs[2].Value))
				{
					blnGoodVal = false;
					lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[2].MonitorCode);
				}

				if (!VB6Helpers.IsNumeric(mcolInputs[3].Value))
				{
					blnGoodVal = false;
					lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, MCEnum.MC_DarsMalf);
				}

				if (!VB6Helpers.IsNumeric(mcolInputs[4].Value))
				{
					blnGoodVal = false;
					lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, MCEnum.MC_DarsMalf);
				}

				// Input 5 must hold a string variant; a number there counts as a failure even
				// though it could be converted to text.
				if (VB6Helpers.VarType(mcolInputs[5].Value) != VariantType.String)
				{
					blnGoodVal = false;
					lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, MCEnum.MC_DarsMalf);
				}

				if (blnGoodVal)
				{
					dblLoad = VB6Helpers.CDec(mcolInputs[1].Value);
					// Clamps dblLoad into 0 to 120, so 135 becomes 120 and -5 becomes 0. Every
					// formula below sees only this range.
					if (dblLoad < 0)
					{
						dblLoad = 0;
					}
					else if (dblLoad > 120)
					{
						dblLoad = 120;
					}

					dblTemperature = VB6Helpers.CDec(mcolInputs[2].Value);
					if (dblTemperature < 0)
					{
						dblTemperature = 0; // facility normally makes adj here for <0 SCR Inlet Temp; ignore
					}

					blnPartialLoad = VB6Helpers.CBool(mcolInputs[3].Value);

					blnAmmInjected = VB6Helpers.CBool(mcolInputs[4].Value);

					// Uppercasing makes the selector case-insensitive, so "nox lb/hr" matches the
					// "NOX LB/HR" case.
					strNTGTextNoWildcardsUC = VB6Helpers.UCase(VB6Helpers.CStr(mcolInputs[5].Value));

					if ((blnPartialLoad))
					{
						// Threshold line, rounded to one decimal. At dblLoad 60 the partial-load
						// branch gives -6.4998 + 36.5 = 30.0002, which rounds to 30.0; the other
						// branch gives 29.5.
						dblNTGLbHrMax = (decimal)UtilityFunctions.Round((object)((-0.10833m * dblLoad) + 36.5m), 1);
					}
					else
					{
						dblNTGLbHrMax = (decimal)UtilityFunctions.Round((object)((-0.10833m * dblLoad) + 36), 1);
					}
					// The comparison is strict, so a dblTemperature equal to the threshold takes
					// the not-above branches.
					blnAboveValues = (dblTemperature > dblNTGLbHrMax);

					// Only these five texts are recognised; any other text nulls the result
					// through the default case with MC_FormulaInputOOR.
					switch (strNTGTextNoWildcardsUC)
					{
						case "NOX PPM@15%":
							if ((blnPartialLoad))
							{
								functionReturnValue.Value = 65m;
							}
							else
							{
								functionReturnValue.Value = 42m;
							}
							break;
						case "NOX LB/HR":
							if ((blnAboveValues))
							{
								// Picks one of four lines from the two flags. At dblLoad 60, above
								// the threshold, with both flags true: -15.4998 + 146 = 130.5002,
								// which gives 130.5.
								if ((blnPartialLoad) & (blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.25833m * dblLoad + 146), 1);
								}
								else if ((blnPartialLoad == false) & (blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.16667m * dblLoad + 101), 1);
								}
								else if ((blnPartialLoad) && (blnAmmInjected == false))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.25833m * dblLoad + 126), 1);
								}
								else
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.16667m * dblLoad + 82), 1);
								}
							}
							else
							{
								if ((blnPartialLoad) & (blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.15833m * dblLoad + 120), 1);
								}
								else if ((blnPartialLoad == false) & (blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.1m * dblLoad + 84), 1);
								}
								else if ((blnPartialLoad) && (blnAmmInjected == false))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.15417m * dblLoad + 100), 1);
								}
								else
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(-0.1m * dblLoad + 65), 1);
								}
							}
							break;
						case "CO PPM@15%":
							if ((blnAboveValues))
							{
								// The breakpoint at 60 is inclusive. At dblLoad 60, not above,
								// ammonia injected: 0.03 * 60 + 17 = 18.8.
								if (dblLoad <= 60)
								{
									if ((blnAmmInjected))
									{
										functionReturnValue.Value = UtilityFunctions.Round((object)(0.0375m * dblLoad + 16.5m), 1);
									}
									else
									{
										functionReturnValue.Value = UtilityFunctions.Round((object)(0.020833m * dblLoad + 8.75m), 1);
									}
								}
								else if ((blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(0.05m * dblLoad + 15.75m), 1);
								}
								else
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(0.0275m * dblLoad + 8.35m), 1);
								}
							}
							else
							{
								if (dblLoad <= 60)
								{
									if ((blnAmmInjected))
									{
										functionReturnValue.Value = UtilityFunctions.Round((object)(0.03m * dblLoad + 17), 1);
									}
									else
									{
										functionReturnValue.Value = UtilityFunctions.Round((object)(0.014167m * dblLoad + 9.15m), 1);
									}
								}
								else if ((blnAmmInjected))
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(0.036667m * dblLoad + 16.6m), 1);
								}
								else
								{
									functionReturnValue.Value = UtilityFunctions.Round((object)(0.019167m * dblLoad + 8.85m), 1);
								}
							}
							break;
						case "CO LB/HR":
							if ((blnAmmInjected))
							{
								functionReturnValue.Value = 19.2m;
							}
							else
							{
								functionReturnValue.Value = 10.2m;
							}
							break;
						case "75% MW":
							// Returns the threshold line itself, so callers can read the value
							// that the not-above branches compare against.
							functionReturnValue.Value = dblNTGLbHrMax;
							break;
						default:
							blnGoodVal = false;
							lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, MCEnum.MC_FormulaInputOOR);
							break;
					}
					// A successful result carries only the combined codes of inputs 1 and 2. This
					// line also runs after the default case, but the block below then overwrites
					// it.
					functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)mcolInputs[1].MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
				}

				if (!blnGoodVal)
				{
					functionReturnValue.Value = VB6Helpers.Null;
					// If none of the combined codes marks a fault, mcError is reported so
					// that a null value never goes out with a good code.
					if (!MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)lngMC))
					{
						functionReturnValue.MonitorCode = lngMC;
					}
					else
					{
						functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
					}
				}
				return functionReturnValue;

			}
			catch (Exception ex)
			{
				// Any exception is recorded and reported as FS-079 with the error number, its
				// description and the source PID.
				VB6Helpers.SetError(ex);
				if ((irm != null))
				{
					// Protect from calls that don't have a msghandler
					irm.RaiseMsg(MsgTypeEnum.mteError, "FS-079: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
				}
				// Discards any partly set value so that a failed call always returns null with
				// mcError.
				functionReturnValue.Value = VB6Helpers.Null;
				functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Always returns false and leaves the input count at five; the status message is raised
		/// only when irm is given.
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			if ((irm != null))
			{
				irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
