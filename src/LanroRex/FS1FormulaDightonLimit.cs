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
		/// Setup(3) fixes the input count to temperature, load percentage and table selector,
		/// matching the three unit checkers and the indexes 1 to 3 used in Result.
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
				return "[RESULT] = ([ARG1] - 50) * M_100 + K_100 - ((([ARG1] - 50) * (M_100 - M_75) + K_100 - K_75) / 25) * (100 - [ARG2])" + "\r\n" + "  Constants from lookup tables";
			}
		}
		
		/// <summary>
		/// Input 3 expects an empty unit string because the table selector is a plain number.
		/// </summary>
		public Collection6 GetMUCheckers(IRaiseMsg irm)
		{
			Collection6 functionReturnValue = default(Collection6);
			FS1IMUChecker MUCheckers = null;
			FS1MUCheckerStandard lclChker = null;
			
			lclChker = new FS1MUCheckerStandard();
			lclChker.Setup(Name, mcolInputs.Count);
			
			MUCheckers = lclChker;
			MUCheckers.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
			MUCheckers.MUInputs[1].ExpectedMeasUnits = "°F|degrees F|deg F|F";
			MUCheckers.MUInputs[2].ExpectedMeasUnits = "%";
			MUCheckers.MUInputs[3].ExpectedMeasUnits = "";
			
			functionReturnValue = new Collection6();
			functionReturnValue.Add(MUCheckers);
			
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

            decimal[,] lclSmarg = new decimal[2, 6];

            decimal[,] lclSintercept = new decimal[2, 6];

            decimal[] lclMarg = new decimal[6];

            decimal[] lclIntercept = new decimal[6];
            try
            {
                lclSmarg[0, 1] = -0.041333M;
                lclSmarg[0, 2] = -0.014333M;
                lclSmarg[0, 3] = -0.043333M;
                lclSmarg[0, 4] = -0.007333M;
                lclSmarg[0, 5] = -0.012M;

                lclSmarg[1, 1] = -0.04375M;
                lclSmarg[1, 2] = -0.01525M;
                lclSmarg[1, 3] = -0.04625M;
                lclSmarg[1, 4] = -0.00775M;
                lclSmarg[1, 5] = -0.01325M;

                lclSintercept[0, 1] = -0.029666M;
                lclSintercept[0, 2] = -0.031M;
                lclSintercept[0, 3] = -0.031M;
                lclSintercept[0, 4] = -0.005333M;
                lclSintercept[0, 5] = -0.017666M;


                lclSintercept[1, 1] = -0.035M;
                lclSintercept[1, 2] = -0.0365M;
                lclSintercept[1, 3] = -0.03675M;
                lclSintercept[1, 4] = -0.00625M;
                lclSintercept[1, 5] = -0.021M;


                lclMarg[1] = 17.12M;
                lclMarg[2] = 5.97M;
                lclMarg[3] = 18.05M;
                lclMarg[4] = 3.05M;
                lclMarg[5] = 5.1M;


                lclIntercept[1] = 13.95M;
                lclIntercept[2] = 14.6M;
                lclIntercept[3] = 14.71M;
                lclIntercept[4] = 2.49M;
                lclIntercept[5] = 8.32M;

                functionReturnValue = new FS1Value();

                // All three range checks use the non-short-circuit &, so every input is checked
                // and each can add its code to lclMonitorCode even after an earlier one fails.
                if (mcolInputs[1].CheckNumericRange(ref lclMonitorCode, 20) & mcolInputs[2].CheckNumericRange(ref lclMonitorCode, 75, 100) & mcolInputs[3].CheckNumericRange(ref lclMonitorCode, 1, 5))
                {
                    // At exactly 50 the row 1 constants are used, and the temperature term (Temp -
                    // 50) is zero, so the result reduces to K100 - ((K100 - K75) / 25) * (100 -
                    // Load).
                    if (CDec(mcolInputs[1].Value) >= 50)
                    {
                        intIdx = 1;
                    }
                    else
                    {
                        intIdx = 0;
                    }

                    // Column 0 of every table is never set; selector 1 to 5 maps straight to
                    // columns 1 to 5, so the range check above keeps the index inside the arrays.
                    M100 = lclSmarg[intIdx, CInt(mcolInputs[3].Value)];
                    M75 = lclSintercept[intIdx, CInt(mcolInputs[3].Value)];
                    K100 = lclMarg[CInt(mcolInputs[3].Value)];
                    K75 = lclIntercept[CInt(mcolInputs[3].Value)];

                    // The limit is the full-load value minus 1/25 of the full-to-75% gap per load
                    // point below 100. Example with Temp 50, selector 1, Load 75: 17.12 - ((17.12
                    // - 13.95) / 25) * 25 = 13.95.
                    functionReturnValue.Value =
                        (CDec(mcolInputs[1].Value) - 50) * M100 + K100 -
                        (((CDec(mcolInputs[1].Value) - 50) * (M100 - M75) + K100 - K75) / 25) * (100 - CDec(mcolInputs[2].Value));


                }
                // The range-check code is merged with each input's own status code in turn, so the
                // result carries every input's status even when the range check failed and Value
                // was not set.
                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lclMonitorCode, (MCEnum)mcolInputs[1].MonitorCode);

                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)functionReturnValue.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

                functionReturnValue.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)functionReturnValue.MonitorCode, (MCEnum)mcolInputs[3].MonitorCode);

                return functionReturnValue;
            }
            catch (Exception ex)
            {
                SetError(ex);

                irm?.RaiseMsg(MsgTypeEnum.mteError, "FS-077: " + CStr(Err.Number) + ", " + Err.Description + "   PID=" + PIDToStr(lngSourcePID));

                // Value is set through functionReturnValue, which is still null if the failure
                // happens before it is created; constant loading before that point does not throw
                // in the shown code.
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
			// Always returns false because the input count stays at three.
			bool functionReturnValue = false;
			
            irm?.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");

			functionReturnValue = false;
			
			return functionReturnValue;
		}
	}
	
}
