/*
 * Computes a flare VOC mass rate as a sum of terms, one per group of three inputs that follows two
 * shared inputs. Input 1 is the stack flow rate and input 2 the conversion divisor. Each later
 * group holds a concentration, a molecular weight and a DRE. Valid input counts are 5, 8, 11 and
 * so on, and FormulaTextWithPlaceholders, GetMUCheckers and Result all walk the same groups from
 * index 3. SetVariableInputQuantity replaces the input collection, and Result range-checks every
 * input, merges monitor codes and sums the terms.
 */
using C7mDP;
using C7mMsgs;
using ZaltaDex;
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic.CompilerServices;
using System;
using VB6 = CodeArchitects.VB6Library.VB6Helpers;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1FormulaFlareVOC")]
    public class FS1FormulaFlareVOC : FS1IFormula
    {
        /// <summary>
        /// Set up with 5 inputs at construction. SetVariableInputQuantity swaps in a new instance,
        /// so a reference obtained earlier from Inputs then points at the discarded collection.
        /// </summary>
        private FS1Inputs mcolInputs = new FS1Inputs();

        protected internal FS1FormulaFlareVOC()
        {
            Class_Initialize_VB6();
        }

        private void Class_Initialize_VB6()
        {
            // 5 is the smallest valid count: the two shared inputs plus one group.
            mcolInputs.Setup(5);
        }

        public string FormulaText
        {
            get
            {
                return
                    "MassFromEmissions = SUMMATION[ 1.0E-6 * MeasuredConcentrationofEmissions * (StackFlowRate * MolecularWeight / ConversionFactor) * (1 - DRE) ]";
            }
        }

        public string FormulaTextWithPlaceholders
        {
            get
            {
                StringBuilder6 strbX = "";
                const string C_ARGX = "ARGX";
                const string C_ARGY = "ARGY";
                const string C_ARGZ = "ARGZ";
                string strTerm          = "";
                int lngThisArg          = 0;

                // An invalid count yields this message text in place of a formula.
                if (!IsInputCountValid(mcolInputs.Count)) return "(input quantity not valid)";

                strbX = "[RESULT] = ";

                lngThisArg = 3;
                // The bound keeps every group whole. With a count of 8, groups 3-5 and 6-8 are
                // emitted, then 9+2=11 exceeds 8 and the loop stops.
                while (lngThisArg + 2 <= mcolInputs.Count)
                {
                    // ARG1 and ARG2 are shared by every term. With 5 inputs the single term
                    // becomes (0.000001 * [ARG3] * ([ARG1] * [ARG4] / [ARG2]) * (1 - [ARG5])).
                    strTerm = "(0.000001 * [ARGX] * ([ARG1] * [ARGY] / [ARG2]) * (1 - [ARGZ]))";
                    strTerm = VB6.Replace(strTerm, C_ARGX, "ARG" + VB6.CStr(lngThisArg), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    strTerm = VB6.Replace(strTerm, C_ARGY, "ARG" + VB6.CStr(lngThisArg + 1), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    strTerm = VB6.Replace(strTerm, C_ARGZ, "ARG" + VB6.CStr(lngThisArg + 2), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                    // Only terms after the first get the "+ " prefix.
                    if (lngThisArg != 3) strbX += "+ ";
                    strbX += strTerm;

                    lngThisArg += 3;
                }

                return (string)strbX;
            }
        }

        public Collection6 GetMUCheckers(IRaiseMsg irm)
        {
            FS1IMUChecker imuc = null;
            int lngThisArg = 0;

            if (!IsInputCountValid(mcolInputs.Count))
            {
                // An invalid count returns null, not an empty collection.
                if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-0627: Input count not valid for formula '" + Name + "'");
                return null;
            }

            FS1MUCheckerStandard imucs = new FS1MUCheckerStandard();
            imucs.Setup(Name, mcolInputs.Count);
            imuc = imucs;

            // Expected units are pipe-separated strings, passed as given to the checker.
            imuc.MUResult.ExpectedMeasUnits = "lb/hr|lbs/hr";
            imuc.MUResult.IndexOfOtherDenominatorToMatchWithThisDenominator = 1;

            imuc.MUInputs[1].ExpectedMeasUnits = "scf/hr|scfh";
            // The divisor, and below the molecular weight and DRE of each group, get an empty
            // expected-unit string. Only the flow rate and the concentrations name units.
            imuc.MUInputs[2].ExpectedMeasUnits = "";

            // 'from lngThisArg = 3, there are 3 inputs, for mole % dry, mole weight, and destruct removal effic, that belong together
            lngThisArg = 3; 
            while (lngThisArg + 2 <= mcolInputs.Count)
            {
                imuc.MUInputs[lngThisArg + 0].ExpectedMeasUnits = "ppm";
                imuc.MUInputs[lngThisArg + 1].ExpectedMeasUnits = "";
                imuc.MUInputs[lngThisArg + 2].ExpectedMeasUnits = "";

                lngThisArg += 3; //step to next triple
            }

            // The single standard checker is returned wrapped in a one-item collection.
            Collection6 colX = new Collection6();
            colX.Add(imuc, null, null, null);
            return colX;
        }

        private bool IsInputCountValid(int lngCount)
        {
            if (lngCount < 5) return false; //minimum is 5 (for 1 mole %, 1 mole weight, and 1 DRE)
            // For example, 5 gives 3, which passes, 6 gives 4, which fails, and 8 gives 6, which
            // passes.
            if ((lngCount - 2) % 3 != 0) return false; //count-2 must be divisable by 3

            return true;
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
                return "Formula Flare VOC";
            }
        }

        public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp)
        {
            FS1Value functionReturnValue = null;
            bool blnAllSourcesOK = default;
            MonitorCodeEnum lngMC = default;
            int lngI = default;
            decimal curLHS = default, curTerm = 0;
            int lngTermCount = default;

            try
            {

                blnAllSourcesOK = true;
                functionReturnValue = new FS1Value();

                curLHS = 0M;
                lngTermCount = 0;

                //flowrate is the first ReferenceInput
                blnAllSourcesOK = blnAllSourcesOK & mcolInputs[1].CheckNumericRange(ref lngMC, 0M);
                // The divisor has only a lower bound of 0. If a zero divisor still reaches the
                // term, decimal division throws and the catch returns the error result.
                blnAllSourcesOK = blnAllSourcesOK & mcolInputs[2].CheckNumericRange(ref lngMC, 0M);
                // lngMC is also updated by ref inside each CheckNumericRange call. Here it is
                // merged with the flow rate's own monitor code only, not the divisor's.
                lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[1].MonitorCode);

                //remaining args come in triples; i would normally trade an UPA to make an array for these, but this is not a standard partial UPA,
                //                                and compatibility with VB6 is still being supported here
                for (lngI = 3; 2 + lngI <= mcolInputs.Count; lngI += 3)
                {
                    // Non-short-circuit & makes every check run, so lngMC keeps collecting range
                    // results even after an earlier input has failed.
                    blnAllSourcesOK = blnAllSourcesOK & mcolInputs[lngI + 0].CheckNumericRange(ref lngMC, 0M);
                    // Molecular weight has no minimum or maximum, only an almost-minimum of 0; the other
                    // inputs pass only a lower bound. The meaning of the extra bounds lies inside
                    // CheckNumericRange.
                    blnAllSourcesOK = blnAllSourcesOK & mcolInputs[lngI + 1].CheckNumericRange(ref lngMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 0M);
                    // The DRE is checked with 0 and 1 as its bounds.
                    blnAllSourcesOK = blnAllSourcesOK & mcolInputs[lngI + 2].CheckNumericRange(ref lngMC, 0M, System.Decimal.One);

                    // One failed check keeps blnAllSourcesOK false, so later groups add no terms.
                    // The loop still runs to merge their monitor codes.
                    if (blnAllSourcesOK)
                    {
                        //             1.0E-6 * MeasuredConcentrationofEmissions * (StackFlowRate * MolecularWeight / ConversionFactor) * (1 - DRE)

                        curTerm = VB6.CDec(VB6.CDec(1.0E-06) * VB6.CDec(mcolInputs[lngI + 0].Value)) * 
                                    VB6.CDec(VB6.CDec(mcolInputs[1].Value) * VB6.CDec(mcolInputs[lngI + 1].Value) / VB6.CDec(mcolInputs[2].Value)) * 
                                    VB6.CDec(1 - VB6.CDec(mcolInputs[lngI + 2].Value)); // 'E3 E4

                        // For example, a concentration of 500, flow of 1000, weight of 44, divisor
                        // of 400 and DRE of 0.98 give 0.0005 * 110 * 0.02 = 0.0011 added to
                        // curLHS.
                        curLHS = VB6.CDec(curLHS) + VB6.CDec(curTerm); // 'E2 E5
                        lngTermCount++;
                    }

                    // Only the first input of each group, the concentration, contributes its
                    // monitor code here.
                    lngMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngMC, (MCEnum)mcolInputs[lngI].MonitorCode);
                }

                // On any failed check the Value stays as FS1Value constructed it, but the merged
                // monitor code is still returned.
                if (blnAllSourcesOK && lngTermCount != 0) functionReturnValue.Value = curLHS;

                functionReturnValue.MonitorCode = lngMC;
                return functionReturnValue;

            }
            catch (Exception ex)
            {
                // Loads the exception into VB6.Err, which the next line reads for Number and
                // Description.
                VB6.SetError(ex);

                if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-0628: " + VB6.CStr(VB6.Err.Number) + ", " + VB6.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));

                // Any exception yields a Null value with monitor code mcError rather than propagating,
                // and FS-0628 reports the source PID.
                functionReturnValue.Value = VB6.Null;
                functionReturnValue.MonitorCode = MonitorCodeEnum.mcError;
                return functionReturnValue;
            }
        }

        public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount)
        {
            try
            {
                // An invalid count returns false with no message and leaves the current inputs
                // untouched.
                if (!IsInputCountValid(lngCount)) return false;

                // A fresh collection replaces the old one instead of resizing it, so any
                // previously set inputs are dropped.
                mcolInputs = new FS1Inputs();
                mcolInputs.Setup(lngCount);

                return true;
            }
            catch (Exception ex)
            {
                VB6.SetError(ex);

                if (irm != null) irm.RaiseMsg(MsgTypeEnum.mteError, "FS-0629: " + VB6.CStr(VB6.Err.Number) + ", " + VB6.Err.Description);
                return false;
            }
        }

        public bool SupportsVariableInputQuantity
        {
            get
            {
                return true;
            }
        }
    }
}
