/*
 * Computes an oxygen-corrected emission value: input 1 (ppm) is scaled by (20.9 − input 3) / (20.9
 * − input 2), where inputs 2 and 3 are oxygen percentages. The constructor sizes the shared input
 * collection to three before anything reads it. Result range-checks all three inputs, computes a
 * value only when every check passes, and merges the check codes with the monitor codes of inputs
 * 1 and 2. GetMUCheckers gives the expected units for the result and for the same three inputs. If
 * Result throws, it raises an error message with the PID when a receiver is given, and returns a
 * null value marked as an error.
 */
using System;
using ZaltaDex;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using static ZaltaDex.PIDFunctions;
using static ZaltaDex.MonitorProcessCodeFunctions;
using static CodeArchitects.VB6Library.VB6Helpers;
namespace LanroRex
{
	[VB6Object("LanroRex.FS1Formula0010negativeO2")]
	public class FS1Formula0010negativeO2 : FS1IFormula
	{
		
		private void Class_Initialize_VB6()
		{
            mcolInputs.Setup(3);
		}
		
		public string FormulaText
		{
			get
			{
                return "CorrectedEmissionValue = MeasuredEmissionValue * ((20.9 - O2Correction) / (20.9 - MeasuredO2Value))";
			}
		}
		
		public string FormulaTextWithPlaceholders
		{
			get
			{
                return "[RESULT] = [ARG1] * ((20.9 - [ARG3]) / (20.9 - [ARG2]))";
			}
		}

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard mu;

            // Create Mu1
            mu = new FS1MUCheckerStandard();
            mu.Setup(Name, mcolInputs.Count);
            FS1IMUChecker Mu1 = mu;
            Mu1.MUResult.ExpectedMeasUnits = "ppm|ppm corr|ppm corrected";
            Mu1.MUInputs[1].ExpectedMeasUnits = "ppm";
            Mu1.MUInputs[2].ExpectedMeasUnits = "%|%O2";
            Mu1.MUInputs[3].ExpectedMeasUnits = "%|%O2";

            Collection6 res = new Collection6();
            res.Add(Mu1);
            return res;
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
                return "Formula 0010modified";
			}
		}
		
		public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
		{
			FS1Value res = default(FS1Value);
			MonitorCodeEnum lngAllMt = 0;
			try
			{
				res = new FS1Value();

                // The non-short-circuit & runs every check, so each one records its code in
                // lngAllMt even when an earlier check fails.
                if (mcolInputs[1].CheckNumericRange(ref lngAllMt, 0) &
                              mcolInputs[2].CheckNumericDiluentRange(lngDilOp, ref lngAllMt, false, true) &
                              mcolInputs[3].CheckNumericRange(ref lngAllMt, 0, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 20))
                {
                    // 209.0M / 10 is 20.9 kept in decimal. For example, 100 ppm at 6% measured and
                    // 3% reference gives 100 * (17.9 / 14.9) ≈ 120.13.
                    res.Value = CDec(mcolInputs[1].Value) * (((209.0M / 10) - CDec(mcolInputs[3].Value)) / ((209.0M / 10) - CDec(mcolInputs[2].Value)));
                }

                // The check codes are merged first with input 1's code, and that result is then
                // merged with input 2's code.
                res.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)lngAllMt, (MCEnum)mcolInputs[1].MonitorCode);
                res.MonitorCode = (MonitorCodeEnum)CombineMonitorCodes((MCEnum)res.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);

				return res;
			}
			catch(Exception exc)
			{
				VB6Helpers.SetError(exc);
				
				if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-617: " + CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDToStr(lngSourcePID));
				
				res.Value = VB6Helpers.Null;
                res.MonitorCode = MonitorCodeEnum.mcError;
				return res;
			}
		}

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            // The input count stays fixed at the three set in the constructor.
            if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            return false;
        }

        public bool SupportsVariableInputQuantity
        {
            get { return false; }
        }

        /// <summary>
        /// This is initialized before the constructor body runs, so Setup(3) has a collection to
        /// work on.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();
		
		protected internal FS1Formula0010negativeO2() : base()
		{
			Class_Initialize_VB6();
		}
	}
}
