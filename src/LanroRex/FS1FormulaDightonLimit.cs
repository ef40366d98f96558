/*
 * Computes a temperature- and load-dependent emission limit from three inputs through the
 * FS1IFormula members. Result fills tables of slopes and intercepts, range-checks the inputs,
 * picks a table row by the first input and a column by the third, and evaluates the expression
 * that FormulaText shows. The input collection is sized to three on construction, and
 * GetMUCheckers gives the expected units for those same three slots. Monitor codes from the range
 * checks and from each input are folded into the returned value's code.
 */
#pragma warning disable 108, 219, 114
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
using System;

using C7mMsgs;
using static CodeArchitects.VB6Library.VB6Helpers;
using C7mDP;
using ZaltaDex;
using static ZaltaDex.MonitorProcessCodeFunctions;
using static ZaltaDex.PIDFunctions;

namespace LanroRex
{
	
	[VB6Object("LanroRex.FS1FormulaDightonLimit")]
	public class FS1FormulaDightonLimit : FS1IFormula
	{
		/// <summary>
		/// Sizes the shared input collection to three slots, which GetMUCheckers and Result read as
		/// indices 1 to 3.
		/// </summary>
		private void Class_Initialize_VB6()
		{
            mcolInputs.Setup(3);
        }

        /// <summary> Formula Constructor
        /// </summary>
        protected internal FS1FormulaDightonLimit() {
            Class_Initialize_VB6();
        }
        
		private FS1Inputs mcolInputs = new FS1Inputs();
		
		public string FormulaText
		{
			get
			{
				return "EmissionLimit = (Temp-50)*M100 + K100 - (((M100 - M75)*(Temp - 50) + K100 - K75)/25) * (100 - Load)";
			}
		}
		
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
				// Inputs 1 and 2 appear as placeholders, and the constants come from the tables in
				// Result, picked by input 3.
				return "[RESULT] = ([ARG1] - 50) * M_100 + K_100 - ((([ARG1] - 50) * (M_100 - M_75) + K_100 - K_75) / 25) * (100 - [ARG2])" + "\r\n" + "  Constants from lookup tables";
			}
		}
		
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			Collection6 functionReturnValue = default(Collection6);
			FS1IMUChecker lclMUChecker = null;
			FS1MUCheckerStandard lclChker = null;
			
			lclChker = new FS1MUCheckerStandard();
			// The checker gets one slot per formula input, so MUInputs 1 to 3 line up with the
			// indices used in Result.
			lclChker.Setup(Name, mcolInputs.Count);
			
			lclMUChecker = lclChker;
			lclMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			lclMUChecker.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
			lclMUChecker.MUInputs[2].ExpectedMeasUnits = "%";
			lclMUChecker.MUInputs[3].ExpectedMeasUnits = "";
			
			functionReturnValue = new Collection6();
			functionReturnValue.Add(lclMUChecker);
			
			return functionReturnValue;
		}

        public FS1Inputs Inputs
        {
            get { return mcolInputs; }
        }

        public string Name
		{
			get
			{
				return "Dighton Limit";
			}
		}

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value functionReturnValue = null;

            MonitorCodeEnum lclMonitorCode = 0;
            int intIdx = 0;

            decimal M100 = 0;
            decimal M75 = 0;
            decimal K100 = 0;
            decimal K75 = 0;

            // The tables are indexed [row, column]. Row 0 is used when the first input is below 50
            // and row 1 when it is 50 or above. The column is the third input, 1 to 5, and column
            // 0 stays zero.
            decimal[,] lclSlope100 = new decimal[2, 6];

            decimal[,] lclSlope75 = new decimal[2, 6];

            decimal[] lclIntercept100 = new decimal[6];

            decimal[] lclIntercept75 = new decimal[6];
            try
            {
                lclSlope100[0, 1] = -0.041333M;
                lclSlope100[0, 2] = -0.014333M;
                lclSlope100[0, 3] = -0.043333M;
                lclSlope100[0, 4] = -0.007333M;
                lclSlope100[0, 5] = -0.012M;

                lclSlope100[1, 1] = -0.04375M;
                lclSlope100[1, 2] = -0.01525M;
                lclSlope100[1, 3] = -0.04625M;
                lclSlope100[1, 4] = -0.00775M;
                lclSlope100[1, 5] = -0.01325M;

                lclSlope75[0, 1] = -0.029666M;
                lclSlope75[0, 2] = -0.031M;
                lclSlope75[0, 3] = -0.031M;
                lclSlope75[0, 4] = -0.005333M;
                lclSlope75[0, 5] = -0.017666M;


                lclSlope75[1, 1] = -0.035M;
                lclSlope75[1, 2] = -0.0365M;
                lclSlope75[1, 3] = -0.03675M;
                lclSlope75[1, 4] = -0.00625M;
                lclSlope75[1, 5] = -0.021M;


                lclIntercept100[1] = 17.12M;
                lclIntercept100[2] = 5.97M;
                lclIntercept100[3] = 18.05M;
                lclIntercept100[4] = 3.05M;
                lclIntercept100[5] = 5.1M;


                lclIntercept75[1] = 13.95M;
                lclIntercept75[2] = 14.6M;
                lclIntercept75[3] = 14.71M;
                lclIntercept75[4] = 2.49M;
                lclIntercept75[5] = 8.32M;

                functionReturnValue = new FS1Value();

                // The non-short-circuit & runs all three checks, so each can add to lclMonitorCode
                // even after an earlier one fails. Input 2 must be within 75 to 100 and input 3
                // within 1 to 5, which keeps the column index inside the tables. If a check fails,
                // Value is left unset, but the codes below are still combined.
                if (mcolInputs[1].CheckNumericRange(ref lclMonitorCode, 20) & mcolInputs[2].CheckNumericRange(ref lclMonitorCode, 75, 100) & mcolInputs[3].CheckNumericRange(ref lclMonitorCode, 1, 5))
                {
                    if (CDec(mcolInputs[1].Value) >= 50)
                    {
                        intIdx = 1;
                    }
                    else
                    {
                        intIdx = 0;
                    }

                    M100 = lclSlope100[intIdx, CInt(mcolInputs[3].Value)];
                    M75 = lclSlope75[intIdx, CInt(mcolInputs[3].Value)];
                    K100 = lclIntercept100[CInt(mcolInputs[3].Value)];
                    K75 = lclIntercept75[CInt(mcolInputs[3].Value)];

                    // The result is linear in input 2 between two lines. At 100 it is
                    // (T-50)*M100+K100, and at 75 the subtracted term equals the whole gap, giving
                    // (T-50)*M75+K75. For example, with T=50 and input 3 = 1 (row 1), input 2 =
                    // 100 gives 17.12 and input 2 = 75 gives 17.12 - (3.17/25)*25 = 13.95.
                    functionReturnValue.Value =
                        (CDec(mcolInputs[1].Value) - 50) * M100 + K100 -
                        (((CDec(mcolInputs[1].Value) - 50) * (M100 - M75) + K100 - K75) / 25) * (100 - CDec(mcolInputs[2].Value));


                }
                // Starts from the range-check code, then folds in each input's own code with one
                // CombineMonitorCodes call per input.
                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lclMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);

                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)functionReturnValue.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)functionReturnValue.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);

                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // When a message sink is given, an FS-077 error is raised with the error number,
                // description and source PID. The value is then set to Null with mcError.
                SetError(ex);

                irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-077: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDToStr(lngSourcePID));

                functionReturnValue.Value = CodeArchitects.VB6Library.VB6Helpers.Null;
                functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
            }

            return functionReturnValue;
        }
		
		/// <summary>
		/// this formula does not support variable input quantity
		/// </summary>
		public bool SupportsVariableInputQuantity
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// this formula does not support variable input quantity
		/// </summary>
		public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
		{
			bool functionReturnValue = false;
			
            // Only a status message is raised; the input count stays at three and false is
            // returned.
            irm?.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

			functionReturnValue = false;
			
			return functionReturnValue;
		}
	}
	
}
