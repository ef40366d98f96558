/*
 * Computes an SO2 mass emission rate by multiplying a concentration input by a stack flow input
 * and the factor 1.66E-7. The constructor sizes the input collection to two slots, which are
 * numbered 1 and 2. GetMUCheckers uses those slots to declare the expected units (ppm and scf/hr
 * in, lb/hr out). Result range-checks both inputs, computes the value, folds the inputs' monitor
 * codes into the result and returns an error-coded value if anything throws.
 */
using System;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mMsgs;
using C7mDP;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1FormulaF1")]
    public class FS1FormulaF1 : FS1IFormula
    {
        protected internal FS1FormulaF1()
        {
            Class_Initialize_VB6();
        }

        private FS1Inputs mcolInputs = new FS1Inputs();

        private void Class_Initialize_VB6()
        {
            // Exactly two slots; Result and GetMUCheckers read indexes 1 and 2, so changing this
            // count breaks both.
            mcolInputs.Setup(2);
        }

        public string FormulaText
        {
            get
            {
                return "SO2MassEmissionRate = 1.660E-7 * SO2concentration * StackVolumetricFlowRate";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                return "[RESULT] = 0.000000166 * [ARG1] * [ARG2]";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            var oMUC = new FS1MUCheckerStandard();
            oMUC.Setup(Name, mcolInputs.Count);
            FS1IMUChecker oMUChecker = oMUC;

            oMUChecker.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            oMUChecker.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 2;
            oMUChecker.MUInputs[1].ExpectedMeasUnits = "ppm";
            oMUChecker.MUInputs[2].ExpectedMeasUnits = "scf/hr|scfh";

            var col = new Collection6();
            col.Add(oMUChecker);
            return col;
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
                return "Formula F-1";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {

            FS1Value CalcFormulaF1 = null;

            var lngMasterMC = default(MonitorCodeEnum);

            try
            {
                // Both range checks below use &, which does not short-circuit, so each writes its
                // code into lngMasterMC. Value is set only when both pass, but a monitor code is
                // returned either way. Example: 100 ppm and 1,000,000 scf/hr give 0.000000166 *
                // 100 * 1,000,000 = 16.6.
                CalcFormulaF1 = new FS1Value();

                // Range checks return fixed monitor code, need to be careful with monitor code sequence
                if (mcolInputs[1].CheckNumericRange(ref lngMasterMC, 0m)
                    & mcolInputs[2].CheckNumericRange(ref lngMasterMC, 0m))
                {
                    // "SO2MassEmissionRate = 1.66E-7 * SO2 Concentration * Stack VolFlowRate"
                    CalcFormulaF1.Value = 0.000000166m * VB6Helpers.CDec(mcolInputs[1].Value) * VB6Helpers.CDec(mcolInputs[2].Value);
                }
                CalcFormulaF1.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMasterMC, (MCEnum)mcolInputs[1].MonitorCode);
                CalcFormulaF1.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)CalcFormulaF1.MonitorCode, (MCEnum)mcolInputs[2].MonitorCode);
                return CalcFormulaF1;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);

                if (irm != null)
                    irm.RaiseMsg(MsgTypeEnum.mteError, "FS-417: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));

                // On any exception the result carries a Null value and mcError, after an FS-417
                // message with the source PID.
                CalcFormulaF1.Value = VB6Helpers.Null;
                CalcFormulaF1.MonitorCode = MonitorCodeEnum.mcError;
                return CalcFormulaF1;
            }
        }

        /// <summary>
        /// The formula is fixed at two inputs, so resizing is refused with a status notice.
        /// </summary>
        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            if (irm != null)
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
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
