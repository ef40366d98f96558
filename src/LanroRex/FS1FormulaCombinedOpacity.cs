/*
 * Computes one combined opacity in percent from a correction factor and three opacity/flow monitor
 * pairs, and exposes it through FS1IFormula. The constructor sizes the input collection to seven
 * slots, which Result reads by index: slot 1 is the PLCF, and the opacities at 2, 4 and 6 are each
 * followed by their flow at 3, 5 and 7. Result turns each opacity into an optical density weighted
 * by its flow, and sorts the pairs into good and down groups by monitor code. It passes the good
 * group's sums, or the down group's when no pair is good, to CalculateCommonStackOpacity.
 * GetMUCheckers states the expected units for the same seven slots.
 */
using System;
using System.Linq;
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;

namespace LanroRex
{
// ---------------------------------------------------------------------------
// FS1FormulaCombinedOpacity
// ---------------------------------------------------------------------------

    [VB6Object("LanroRex.FS1FormulaCombinedOpacity")]
    public class FS1FormulaCombinedOpacity : FS1IFormula
    {
        /// <summary>
        /// Inputs returns this same instance for callers to fill, and Result and GetMUCheckers both
        /// index it from 1 to 7.
        /// </summary>
        FS1Inputs mcolInputs = new FS1Inputs();

        public FS1FormulaCombinedOpacity()
        {
            Class_Initialize_VB6();
        }

        void Class_Initialize_VB6()
        {
            // Seven slots hold the PLCF plus three opacity/flow pairs, and Result reads up to
            // index 7.
            mcolInputs.Setup(7);
        }

        // FS1IFormula Members

        public String FormulaText { 
            get {
                // Only a placeholder; the worked formula is given by FormulaTextWithPlaceholders.
                return "see documentation"; 
            } 
        }

        public String FormulaTextWithPlaceholders
        {
            get
            {
                // Each [ARGn] placeholder stands for input index n in mcolInputs, which keeps the
                // text in line with the index pattern used in Result.
                return "[RESULT] = OpacityCS" + System.Environment.NewLine +
                    "  PLCF = [ARG1]" + System.Environment.NewLine +
                    "  OpticalDensity1 = (-Log10(1 - [ARG2]))" + System.Environment.NewLine +
                    "  OpticalDensity2 = (-Log10(1 - [ARG4]))" + System.Environment.NewLine +
                    "  OpticalDensity3 = (-Log10(1 - [ARG6]))" + System.Environment.NewLine +
                    "  OpticalDensityCS = PLCF * ((OpticalDensity1 * [ARG3] + OpticalDensity2 * [ARG5] + OpticalDensity3 * [ARG7]) / ([ARG3] + [ARG5] + [ARG7]))" + System.Environment.NewLine +
                    "  OpacityCS = (1 - (10^(-OpticalDensityCS))) * 100" + System.Environment.NewLine +
                    "  Log10() = base 10 logarithm";
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            // Always return a new MUChecker object, since there may be per-object settings 
            // (like IndexOfOtherInputToMatch) that could differ between uses of the same formula object

            Collection6 colM = default(Collection6);
            FS1MUCheckerStandard mueStandard = default(FS1MUCheckerStandard);
            FS1IMUChecker mue = default(FS1IMUChecker);
            String strExpectedFlowMU = null;

            colM = new Collection6();
            mueStandard = new FS1MUCheckerStandard();
            // Passing mcolInputs.Count makes the checker's MUInputs cover the same indexes 1 to 7
            // that are set below.
            mueStandard.Setup(Name, mcolInputs.Count);
            mue = mueStandard;

            // One pipe-separated list of accepted flow units is shared by all three flow inputs.
            strExpectedFlowMU = "scf/hr|scfh|dscf/hr|kscf/hr|kscfh|lb/hr|lbs/hr|klb/hr|klbs/hr|m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr|klb/hr|klbs/hr";

            // The result is a percentage because CalculateCommonStackOpacity multiplies by 100.
            mue.MUResult.ExpectedMeasUnits = "%";
            // The PLCF is a bare factor, so its expected unit is empty.
            mue.MUInputs[1].ExpectedMeasUnits = "";

            mue.MUInputs[2].ExpectedMeasUnits = "%";
            mue.MUInputs[3].ExpectedMeasUnits = strExpectedFlowMU;

            mue.MUInputs[4].ExpectedMeasUnits = "%";
            mue.MUInputs[5].ExpectedMeasUnits = strExpectedFlowMU;
            // Flows 5 and 7 are tied to input 3, the first flow, because Result adds the three
            // flows together as weights.
            mue.MUInputs[5].IndexOfOtherInputToMatch = 3;

            mue.MUInputs[6].ExpectedMeasUnits = "%";
            mue.MUInputs[7].ExpectedMeasUnits = strExpectedFlowMU;
            mue.MUInputs[7].IndexOfOtherInputToMatch = 3;

            colM.Add(mue);

            return colM;
        }

        public FS1Inputs Inputs { 
            get  {
                return mcolInputs; 
            } 
        }

        public String Name { 
            get {
                return "Combined Opacity"; 
            } 
        }

        public FS1Value Result(IRaiseMsg irm, Int32 lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value Result = default(FS1Value);

            try {

                Int32 lngGoodInputCount = 0;
                Double dblPLCF = 0;
                Double dblGoodODFSum = 0;
                Double dblGoodSF = 0;
                ZaltaDex.MCEnum enCombinedCode = MCEnum.MC_Normal;
                Int32 lngBadInputCount = 0;
                Double dblBadODFSum = 0;
                Double dblBadSF = 0;
                ZaltaDex.MCEnum enBadODFCode = MCEnum.MC_Normal;

                Int32 lngODFInd = 0;
                Int32 lngFactorInd = 0;

                FS1Value objFFFactor = default(FS1Value);
                FS1Value objFFODF = default(FS1Value);

                Boolean blnInputsNumeric = false;

                Double dblThisODF = 0;
                Double dblThisFF = 0;
                Double dblThisODFCalc = 0;

                MonitorCodeEnum enMCCombined = default(MonitorCodeEnum);

                // Result is created before any input is read, so the catch block can always set
                // its fields.
                Result = new FS1Value();

                lngGoodInputCount = 0;
                dblGoodODFSum = 0;
                dblGoodSF = 0;

                // The good code starts at MC_Normal and is merged with each non-down monitor code in
                // turn.
                enCombinedCode = MCEnum.MC_Normal;
                lngBadInputCount = 0;
                dblBadODFSum = 0;
                dblBadSF = 0;
                // The bad code starts at MC_Normal too, and every down code is merged onto it.
                enBadODFCode = MCEnum.MC_Normal;

                //  Get PLCF
                dblPLCF = ZaltaDex.UtilityFunctions.CDbl_(ZaltaDex.UtilityFunctions.Nz_(mcolInputs[1].Value));
                // A PLCF of zero or below falls back to 1, which leaves the optical density
                // uncorrected.
                if ((dblPLCF <= 0))
                {
                    dblPLCF = 1;
                }

                // Combine the 3 opacity monitors
                {
                    if (true)
                    {
                        lngODFInd = 0;
                        // lngODFInd runs 0, 1, 2 and gives lngFactorInd 2, 4, 6. The opacity is
                        // read at that index and its flow at the next one, so lngODFInd = 1 reads
                        // inputs 4 and 5.
                        while (lngODFInd <= 2)
                        {
                            lngFactorInd = lngODFInd * 2 + 2;
                            lngODFInd++;

                            objFFODF = new FS1Value();
                            objFFODF.Value = this.mcolInputs[lngFactorInd].Value;
                            objFFODF.MonitorCode = this.mcolInputs[lngFactorInd].MonitorCode;
                            objFFFactor = new FS1Value();
                            objFFFactor.Value = this.mcolInputs[lngFactorInd + 1].Value;
                            objFFFactor.MonitorCode = this.mcolInputs[lngFactorInd + 1].MonitorCode;

                            // Both values of a pair must be numeric before either is converted.
                            // Otherwise the pair is zeroed below.
                            blnInputsNumeric = VB6.IsNumeric(objFFODF.Value) && VB6.IsNumeric(objFFFactor.Value);

                            if (blnInputsNumeric == true)
                            {
                                dblThisODF = ZaltaDex.UtilityFunctions.CDbl_(ZaltaDex.UtilityFunctions.Nz_(objFFODF.Value));
                                // The opacity is clamped to 0..99.99 before dividing by 100, so 1
                                // - dblThisODF stays at or above 0.0001 and Log10 stays finite. At
                                // 100%, Log10 would get 0.
                                if (dblThisODF < 0)
                                {
                                    dblThisODF = 0;
                                }
                                if (dblThisODF > 99.99)
                                {
                                    dblThisODF = 99.99;
                                }
                                dblThisODF = dblThisODF / 100;

                                dblThisFF = ZaltaDex.UtilityFunctions.CDbl_(ZaltaDex.UtilityFunctions.Nz_(objFFFactor.Value));
                                // A negative flow counts as zero weight.
                                if (dblThisFF < 0)
                                {
                                    dblThisFF = 0;
                                }

                                // The optical density is weighted by flow. For example, 40% at
                                // flow 1000 gives 0.40, then -Log10(0.6) ≈ 0.2218, then 0.2218 *
                                // 1000 = 221.8.
                                dblThisODFCalc = -Log10(1 - dblThisODF) * dblThisFF;
                            }

                            // The pair's code is the opacity code merged with the flow code, and
                            // it decides whether the pair goes to the good or the down sums.
                            enMCCombined = (C7mDP.MonitorCodeEnum)ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes((ZaltaDex.MCEnum)(objFFODF.MonitorCode), (ZaltaDex.MCEnum)(objFFFactor.MonitorCode));

                            // A non-numeric value or flow adds nothing to either sum. Its code is
                            // replaced by mcError only when the combined code would otherwise count
                            // as good, so a missing value is never reported with a good code.
                            if (blnInputsNumeric == false)
                            {
                                // These must be zeroed because the dblThis variables otherwise
                                // keep the previous pair's values and would be added again.
                                dblThisODF = 0;
                                dblThisFF = 0;
                                dblThisODFCalc = 0;
                                if (ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeGood(((MCEnum)enMCCombined)))
                                {
                                    enMCCombined = MonitorCodeEnum.mcError;
                                }
                            }

                            // Down pairs feed only the bad sums and code. Every other pair,
                            // including one marked mcError above, feeds the good sums.
                            if (ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeDown(((MCEnum)enMCCombined)))
                            {
                                enBadODFCode = ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(enBadODFCode, (MCEnum)enMCCombined);
                                dblBadODFSum = dblBadODFSum + dblThisODFCalc;
                                dblBadSF = dblBadSF + dblThisFF;
                                lngBadInputCount++;
                            }
                            else
                            {
                                enCombinedCode = ZaltaDex.MonitorProcessCodeFunctions.CombineMonitorCodes(enCombinedCode, (MCEnum)enMCCombined);
                                dblGoodODFSum = dblGoodODFSum + dblThisODFCalc;
                                dblGoodSF = dblGoodSF + dblThisFF;
                                lngGoodInputCount++;
                            }
                        }
                    }
                }

                // Any single good pair makes the good group the result, so down pairs are used
                // only when all three are down.
                if ((lngGoodInputCount > 0))
                {
                    // The good sums' result carries the merged code of the good pairs.
                    Result.Value = VB6.CDec(CalculateCommonStackOpacity(dblPLCF, dblGoodODFSum, dblGoodSF));
                    Result.MonitorCode = (MonitorCodeEnum)enCombinedCode;
                }
                else
                {
                    // When no pair is good, the down pairs still give a value, and their merged
                    // down code marks it.
                    Result.Value = VB6.CDec(CalculateCommonStackOpacity(dblPLCF, dblBadODFSum, dblBadSF));
                    Result.MonitorCode = (MonitorCodeEnum)enBadODFCode;
                }

                return Result;
            }
            catch (Exception ex) {
                // SetError records the exception so that VB6.Err.Number and Description can be
                // read for the message below.
                VB6.SetError(ex);
                if ((irm != null)) {
                    // The FS-622 message carries the error number, its description and the source
                    // PID in text form.
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-622: " + VB6.CStr(VB6.Err.Number) + ", " + VB6.Err.Description + "   PID=" + ZaltaDex.PIDFunctions.PIDToStr(lngSourcePID));
                }

                // On any failure the value is Null and the code is mcError. The message is raised only
                // when a message sink was passed in.
                Result.Value = VB6.Null;
                // The catch block sets a Null value with mcError.
                Result.MonitorCode = MonitorCodeEnum.mcError;
                return Result;
            }
        }

        Double Log10(Double dblValue)
        {
            // This is the natural log ratio ln(x)/ln(10). Result only calls it with arguments from
            // 0.0001 to 1, because of the clamp there.
            return System.Math.Log(dblValue) / System.Math.Log(10);
        }

        //This routine calculates the commmonStack Opacity
        Double CalculateCommonStackOpacity(Double dblPLCF, Double dblODFSum, Double dblFlow)
        {
            Double dblOpticalDensity = 0;

            // A total flow of zero or below returns 0 instead of dividing by zero. This happens
            // when every pair in the group has zero flow or is non-numeric.
            if ((dblFlow <= 0))
            {
                return 0;
            }

            //Calculate the flow-weighted optical density, corrected by the PLCF
            dblOpticalDensity = dblPLCF * (dblODFSum / dblFlow);

            // Optical density is turned back into percent opacity. For example, with PLCF 1, 40%
            // at flow 1000 gives 221.8, and 20% at flow 1000 gives 96.9. The sum 318.7 over flow
            // 2000 gives density 0.1594, and (1 - 10^-0.1594) * 100 ≈ 30.7%.
            return (1 - Math.Pow(10, (-dblOpticalDensity))) * 100;
        }

        public Boolean SetVariableInputQuantity(IRaiseMsg irm, Int32 lngCount)
        {
            if ((irm != null))
            {
                // The requested count is ignored, and the status message is raised only when a
                // message sink is passed in.
                irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
            }

            return false;
        }

        public Boolean SupportsVariableInputQuantity { 
            get {
                // This agrees with SetVariableInputQuantity, which always returns false and leaves
                // the input count at seven.
                return false; 
            } 
        }
    }
}
