using System;
using System.Linq;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaF5SCAQMD")]    
    public class FS1FormulaF5SCAQMD : FS1IFormula
    {
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaF5SCAQMD()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // The formula has a fixed three inputs (concentration, F factor, oxygen);
            // SetVariableInputQuantity never changes this count.
            mcolInputs.Setup(3);
        }
        
        //'---------------------------------------------------------------------------------------
        //' Method      : FormulaText
        //' DateTime    : 3/27/2006
        //' Purpose     : Property to return formula text. This
        //'               will be shown on unit's inputs page in a
        //'               label control as a guide to the operation
        //'               author is to perform
        //'---------------------------------------------------------------------------------------
        public string /*FS1IFormula.*/FormulaText
        {
            get
            {
                return "PollutantEmissions = K * AvgPollutantConcntrtion * FFactor * (20.9 / (20.9 - OxygenVol))";
            }
        }

        //'---------------------------------------------------------------------------------------
        //' Method      : FormulaTextWithPlaceholders
        //' DateTime    : 11/27/2007
        //' Purpose     : Property to return formula text with argument 
        //'               placeholders for canned reports.
        //'---------------------------------------------------------------------------------------
        public string /*FS1IFormula.*/FormulaTextWithPlaceholders
        {
            get
            {
                // This must stay in step with the calculation in Result: ARG1 to ARG3 map to
                // inputs 1 to 3 and 0.0000001195 is the constant K.
                return "[RESULT] = 0.0000001195 * [ARG1] * [ARG2] * (20.9 / (20.9 - [ARG3]))";
            }
        }
        
        //'---------------------------------------------------------------------------------------
        //' Method      : GetMUChecker
        //' DateTime    : 8/19/2005
        //' Purpose     : Gives back MUChker, containing expected measurement units, for result
        //'               and for each argument
        //'---------------------------------------------------------------------------------------
        public Collection6 /*FS1IFormula.*/GetMUCheckers(IRaiseMsg irm)
        {
            FS1MUCheckerStandard lstdMUChk = new FS1MUCheckerStandard();
            Collection6 lcolRtn = new Collection6();

            // The checker is sized from the input collection, so the MUInputs indexes 1 to 3 below
            // match the three slots created in Class_Initialize_VB6.
            lstdMUChk.Setup(Name, mcolInputs.Count);

            FS1IMUChecker lobjMUChk = lstdMUChk;

            lobjMUChk.MUResult.ExpectedMeasUnits = "lb/mmbtu";

            lobjMUChk.MUInputs[1].ExpectedMeasUnits = "ppm";

            // A pipe separates the alternative units accepted for one argument.
            lobjMUChk.MUInputs[2].ExpectedMeasUnits = "dscf/mmbtu|scf/mmbtu";

            lobjMUChk.MUInputs[3].ExpectedMeasUnits = "%|%O2";

            lcolRtn.Add(lobjMUChk);

            return lcolRtn;
        }
        
        //'---------------------------------------------------------------------------------------
        //' Method      : Inputs
        //' DateTime    : 3/27/2006
        //' Purpose     : Property to return formula inputs in the
        //'               form of a collection.
        //'---------------------------------------------------------------------------------------
        public FS1Inputs /*FS1IFormula.*/Inputs
        {
            get
            {
                return mcolInputs;
            }
        }
        
        //'---------------------------------------------------------------------------------------
        //' Method      : Name
        //' DateTime    : 3/27/2006
        //' Purpose     : Property to return the name of the fo
        //'               rmula.
        //'---------------------------------------------------------------------------------------
        public string /*FS1IFormula.*/Name
        {
            get
            {
                return "Formula F-5 SCAQMD";
            }
        }
        
        //'---------------------------------------------------------------------------------------
        //' Method      : Result
        //' DateTime    : 8/17/2004
        //' Purpose     : Calculates the results of the equation for
        //'               for given inputs.
        //'---------------------------------------------------------------------------------------
        public FS1Value /*FS1IFormula.*/Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value lobjRtn = null;
            MonitorCodeEnum lenmMonCode = default(MonitorCodeEnum);

            try
            {
                lobjRtn = new FS1Value();

                // Non-short-circuit & is required: every range check must run so each one can fold
                // its finding into lenmMonCode, even after an earlier check has already failed.
                if ((mcolInputs[1].CheckNumericRange(ref lenmMonCode, 0))
                    & (mcolInputs[2].CheckNumericRange(ref lenmMonCode, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0))
                    & (mcolInputs[3].CheckNumericDiluentRange(lngDilOp, ref lenmMonCode))
                    )
                {
                    // The value is set only when all three checks pass; otherwise it keeps
                    // whatever default a new FS1Value has, while the monitor codes below are still
                    // combined. Example: 100 ppm * 9780 scf/mmbtu at 3% O2 gives 0.0000001195 *
                    // 100 * 9780 * (20.9 / 17.9), about 0.1365 lb/mmbtu.
                    lobjRtn.Value = 0.0000001195m * VB6Helpers.CDec(mcolInputs[1].Value)
                                        * VB6Helpers.CDec(mcolInputs[2].Value)
                                        * (20.9m / (20.9m - VB6Helpers.CDec(mcolInputs[3].Value)));
                }

                // The range-check code is merged first, then each input's own monitor code in
                // order 1, 2, 3, so the result carries the combined data quality of all inputs.
                lobjRtn.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lenmMonCode, (ZaltaDex.MCEnum)mcolInputs[1].MonitorCode);
                lobjRtn.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lobjRtn.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[2].MonitorCode);
                lobjRtn.MonitorCode = (MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)lobjRtn.MonitorCode, (ZaltaDex.MCEnum)mcolInputs[3].MonitorCode);

                return lobjRtn;
            }
            catch (Exception exc)
            {
                VB6Helpers.SetError(exc);
                if ((irm != null))
                {
                    // The error is reported as non-fatal and the call still returns a value, so
                    // one bad calculation does not stop the caller.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-168: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
                }

                // lobjRtn can still be null here only if the FS1Value constructor itself threw, in
                // which case this line throws from inside the handler.
                lobjRtn.Value = VB6Helpers.Null;
                // The Null value together with mcError marks the result as a failed
                // calculation, not as zero.
                lobjRtn.MonitorCode = C7mDP.MonitorCodeEnum.mcError;

                return lobjRtn;
            }
        }

        
        //'---------------------------------------------------------------------------------------
        //' Method      : SetVariableInputQuantity
        //' DateTime    : 2/14/2007
        //' Purpose     : Dynamically sets the number of expected input arguments
        //'               NOTE - This method does nothing as the formula IO is fixed
        //'---------------------------------------------------------------------------------------
        public bool /*FS1IFormula.*/SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if ((irm != null))
            {
                irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            // The return value false tells the caller the count was not changed.
            return false;
        }

        //'---------------------------------------------------------------------------------------
        //' Method      : SupportsVariableInputQuantity
        //' DateTime    : 2/14/2007
        //' Purpose     : Indicates if formula supports a variable number of input arguments
        //'---------------------------------------------------------------------------------------
        public bool /*FS1IFormula.*/SupportsVariableInputQuantity
        {
            get
            {
                return false;
            }
        }
    }
}
