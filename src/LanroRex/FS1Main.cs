/*
 * Hands out formula objects by name and caches each accepted one for reuse. GetFormula forwards to
 * GetFormula2 with no input count. GetFormula2 first looks in the shared cache, keyed by the
 * upper-cased name, with ":" and the count appended when a count is given. On a miss it builds a
 * fresh instance through GetNewFormulaObject and checks that the instance can take the requested
 * number of inputs. It then stores the accepted instance through AddFormula and reports each
 * rejection through the caller's IRaiseMsg. Count and enumeration both read that same cache, so
 * they reflect every formula handed out so far.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;

namespace LanroRex
{
    /// <summary>
    /// Caches formula instances per name and input count, so repeated requests get the very same
    /// object back. Any state a caller changes on a returned formula is seen by every later caller
    /// of that key.
    /// </summary>
    [VB6ObjectAttribute("LanroRex.FS1Main")]
    public class FS1Main : IEnumerable
    {
        /// <summary>
        /// Cache shared by every lookup. Keys are either "NAME" (fixed-input formulas) or "NAME:n"
        /// (a formula with n inputs). A fixed-input formula can sit under both keys as one
        /// instance.
        /// </summary>
        private Collection6 mcolFormulas = new Collection6();

        /// <summary>
        /// Stores the formula under a key built the same way GetFormula2 builds its lookup keys,
        /// and hands back the same object cast to FS1IFormula. GetFormula2 checks the cache before
        /// calling here, so AddFormula itself does no duplicate check.
        /// </summary>
        private FS1IFormula AddFormula(object objFormula, string strFormulaName, int lngInputCount)
        {
            FS1IFormula retval = (FS1IFormula)objFormula;
            // Zero or negative counts mean "no count", so the key is the bare upper-cased name,
            // e.g. "FORMULA0010".
            if (lngInputCount <= 0)
            {
                mcolFormulas.Add(retval, VB6Helpers.UCase(strFormulaName));
            }
            else
            {
                // With a count the key gains a suffix, e.g. name "Formula0010" and count 3 give
                // "FORMULA0010:3".
                mcolFormulas.Add(retval, VB6Helpers.UCase(strFormulaName) + ":" + VB6Helpers.CStr(lngInputCount));
            }
            return retval;
        }
        /// <summary>
        /// Counts cache entries, not distinct formulas. A fixed-input formula first requested
        /// without a count adds two entries for one instance.
        /// </summary>
        public int Count
        {
            get
            {
                return mcolFormulas.Count;
            }
        }

        /// <summary>
        /// Requests a formula without stating an input count. Formulas that take a variable number
        /// of inputs are rejected on this path (FS-0631).
        /// </summary>
        public FS1IFormula GetFormula(C7mMsgs.IRaiseMsg irm, string strFormulaName)
        {
            return GetFormula2(irm, strFormulaName, 0);
        }

        /// <summary>
        /// Returns the formula, or null after raising an error message. The name is only
        /// upper-cased for the cache key, while GetNewFormulaObject also drops spaces. So "Formula
        /// 0010" and "FORMULA0010" build the same kind of formula but are cached as separate
        /// instances. The numeric alias "1" is also cached apart from its name.
        /// </summary>
        public FS1IFormula GetFormula2(C7mMsgs.IRaiseMsg irm, string strFormulaName, int lngInputCount)
        {
            // Becomes true only when the instance passes the input-count checks below. Only then
            // is it cached and returned.
            bool blnGood = false;
            FS1IFormula retval = null;
            string strKey = "";
            try
            {
                blnGood = false;
                // No count given: the formula must have a fixed number of inputs.
                if (lngInputCount <= 0)
                {
                    strKey = VB6Helpers.UCase(strFormulaName);
                    // A cache hit skips every check, because an entry is only ever added after
                    // passing them.
                    if (mcolFormulas.Contains(strKey))
                    {
                        retval = (FS1IFormula)mcolFormulas[strKey];
                        return retval;
                    }
                    if (retval != null)
                    {
                        return retval;
                    }
                    // Cache miss: builds a brand-new instance from the name. A null result means
                    // the name matched nothing known.
                    retval = (FS1IFormula)GetNewFormulaObject(strFormulaName);
                    if (retval == null)
                    {
                        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0630: Formula '" + strFormulaName + "' could not be found");
                    }
                    else if (retval.SupportsVariableInputQuantity)
                    {
                        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0631: Formula '" + strFormulaName + "' supports a variable number of inputs, but input count was not provided");
                        retval = null;
                    }
                    else
                    {
                        blnGood = true;
                    }
                }
                else
                {
                    // Count given: the lookup key includes it, so one variable-input formula can
                    // be cached once per count, e.g. "POLYNOMIAL:2" and "POLYNOMIAL:3" as separate
                    // instances.
                    strKey = VB6Helpers.UCase(strFormulaName) + ":" + VB6Helpers.CStr(lngInputCount);
                    if (mcolFormulas.Contains(strKey))
                    {
                        retval = (FS1IFormula)mcolFormulas[strKey];
                        return retval;
                    }
                    if (retval != null)
                    {
                        return retval;
                    }
                    retval = (FS1IFormula)GetNewFormulaObject(strFormulaName);
                    if (retval == null)
                    {
                        irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0632: Formula '" + strFormulaName + "' could not be found");
                    }
                    else if (!retval.SupportsVariableInputQuantity)
                    {
                        // A fixed-input formula is accepted with a count only if the count equals
                        // its own input count, e.g. a count of 3 for a formula whose Inputs holds
                        // 3.
                        if (lngInputCount == retval.Inputs.Count)
                        {
                            blnGood = true;
                        }
                        else
                        {
                            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0633: Formula '" + strFormulaName + "' does not support variable input quantity, and incorrect input quantity was provided");
                            retval = null;
                        }
                    }
                    else
                    {
                        // Asks the variable-input formula to configure itself for this many
                        // inputs. Its boolean reply decides acceptance, and it may raise its own
                        // messages through irm first.
                        blnGood = retval.SetVariableInputQuantity(irm, lngInputCount);
                        if (!blnGood)
                        {
                            irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0634: Formula '" + strFormulaName + "' supports a variable input quantity, but does not accept " + VB6Helpers.CStr(lngInputCount) + " inputs");
                            retval = null;
                        }
                    }
                }
                // Both branches meet here. A rejected or unknown formula leaves blnGood false and
                // the method returns null.
                if (blnGood)
                {
                    // Fixed-input formulas are also stored under the bare name, so a later request
                    // without a count finds them. Variable-input ones are never stored there,
                    // which keeps the FS-0631 check in force.
                    if (!retval.SupportsVariableInputQuantity)
                    {
                        retval = AddFormula(retval, strFormulaName, 0);
                    }
                    // The count key uses the count the formula reports after setup, not the
                    // caller's value. For a fixed formula requested without a count, say with 3
                    // inputs, this adds "NAME:3" next to "NAME", so a later request for 3 inputs
                    // hits the cache.
                    retval = AddFormula(retval, strFormulaName, retval.Inputs.Count);
                }
                else
                {
                    retval = null;
                }
                return retval;
            }
            catch (Exception exc)
            {
                // Loads the exception into the VB6-style Err object, so Err.Number and
                // Err.Description below describe it.
                VB6Helpers.SetError(exc);
                // irm is only tested for null here. If it is null, an earlier RaiseMsg call throws
                // and control lands in this handler, which then returns null without reporting
                // anything.
                if (irm != null)
                {
                    irm.RaiseMsg(C7mMsgs.MsgTypeEnum.mteError, "FS-0635: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + " (Name=" + strFormulaName + ")");
                }
                return null;
            }
        }

        /// <summary>
        /// Maps a formula name or its numeric alias to a new instance, or returns null when nothing
        /// matches. Each call creates a separate object; caching is done only by GetFormula2.
        /// </summary>
        private object GetNewFormulaObject(string strFormulaName)
        {
            // Upper-cases the name and removes every space (start 1, count -1 means all matches,
            // binary compare), so " formula f-6 " becomes "FORMULAF-6". Other characters such as
            // "-", "%" and "/" must match exactly.
            string str = VB6Helpers.Replace(VB6Helpers.UCase(strFormulaName), " ", "", 1, -1, CompareMethod.Binary);
            
            // Each branch accepts the normalised name or a numeric string alias running from "1"
            // to "96". The alias must be the exact digits, e.g. "01" matches nothing.
            if (str == "FORMULA0010" || str == "1")
            {
                return new FS1Formula0010();
            }
            else if (str == "FORMULA0010ADJ" || str == "2")
            {
                return new FS1Formula0010adj();
            }
            else if (str == "FORMULA0020" || str == "3")
            {
                return new FS1Formula0020();
            }
            else if (str == "FORMULA0040" || str == "4")
            {
                return new FS1Formula0040();
            }
            else if (str == "FORMULA0050" || str == "5")
            {
                return new FS1Formula0050();
            }
            else if (str == "FORMULA0060" || str == "6")
            {
                return new FS1Formula0060();
            }
            else if (str == "FORMULA0060DRY" || str == "7")
            {
                return new FS1Formula0060dry();
            }
            else if (str == "FORMULA0060WET" || str == "8")
            {
                return new FS1Formula0060Wet();
            }
            else if (str == "STACKVELOCITY" || str == "9")
            {
                return new FS1FormulaStackVelocity();
            }
            else if (str == "FORMULA0070" || str == "10")
            {
                return new FS1Formula0070();
            }
            else if (str == "FORMULA0070HEAT" || str == "11")
            {
                return new FS1Formula0070Heat();
            }
            else if (str == "FORMULA0080" || str == "12")
            {
                return new FS1Formula0080();
            }
            else if (str == "FORMULA0090" || str == "13")
            {
                return new FS1Formula0090();
            }
            else if (str == "FORMULA0100" || str == "14")
            {
                return new FS1Formula0100();
            }
            else if (str == "FORMULA0120" || str == "15")
            {
                return new FS1Formula0120();
            }
            else if (str == "FORMULA0130" || str == "16")
            {
                return new FS1Formula0130();
            }
            else if (str == "FORMULA0140" || str == "17")
            {
                return new FS1Formula0140();
            }
            else if (str == "FORMULA0150" || str == "18")
            {
                return new FS1Formula0150();
            }
            else if (str == "FORMULA0170" || str == "19")
            {
                return new FS1Formula0170();
            }
            else if (str == "FORMULA0180" || str == "20")
            {
                return new FS1Formula0180();
            }
            else if (str == "FORMULAB-110%" || str == "21")
            {
                return new FS1FormulaB110Pct();
            }
            else if (str == "FORMULAB-1A10%" || str == "22")
            {
                return new FS1FormulaB1a10Pct();
            }
            else if (str == "FORMULAB-2" || str == "23")
            {
                return new FS1FormulaB2();
            }
            else if (str == "FORMULAD-1H" || str == "24")
            {
                return new FS1FormulaD1h();
            }
            else if (str == "FORMULAD-2" || str == "25")
            {
                return new FS1FormulaD2();
            }
            else if (str == "FORMULAD-3" || str == "26")
            {
                return new FS1FormulaD3();
            }
            else if (str == "FORMULAD-4" || str == "27")
            {
                return new FS1FormulaD4();
            }
            else if (str == "FORMULAD-5" || str == "28")
            {
                return new FS1FormulaD5();
            }
            else if (str == "FORMULAD-5VARIABLESO2" || str == "29")
            {
                return new FS1FormulaD5varSO2();
            }
            else if (str == "FORMULAF-1" || str == "30")
            {
                return new FS1FormulaF1();
            }
            else if (str == "FORMULAF-2" || str == "31")
            {
                return new FS1FormulaF2();
            }
            else if (str == "FORMULAF-5" || str == "32")
            {
                return new FS1FormulaF5();
            }
            else if (str == "FORMULAF-5SCAQMD" || str == "33")
            {
                return new FS1FormulaF5SCAQMD();
            }
            else if (str == "FORMULAF-6NOX" || str == "34" || str == "FORMULAF-6")
            {
                return new FS1FormulaF6NOx();
            }
            else if (str == "FORMULAF-6SO2" || str == "35")
            {
                return new FS1FormulaF6SO2();
            }
            else if (str == "FORMULAF-8" || str == "36")
            {
                return new FS1FormulaF8();
            }
            else if (str == "FORMULAF-15" || str == "37")
            {
                return new FS1FormulaF15();
            }
            else if (str == "FORMULAF-16" || str == "38")
            {
                return new FS1FormulaF16();
            }
            else if (str == "FORMULAF-18" || str == "39")
            {
                return new FS1FormulaF18();
            }
            else if (str == "FORMULAF-19" || str == "40")
            {
                return new FS1FormulaF19();
            }
            else if (str == "FORMULAF-19V" || str == "41")
            {
                return new FS1FormulaF19V();
            }
            else if (str == "FORMULAF-20" || str == "42")
            {
                return new FS1FormulaF20();
            }
            else if (str == "FORMULAG-4" || str == "43")
            {
                return new FS1FormulaG4();
            }
            else if (str == "FORMULAN-1" || str == "44")
            {
                return new FS1FormulaN1();
            }
            else if (str == "LOADRANGE" || str == "45")
            {
                return new FS1FormulaLoadRange();
            }
            else if (str == "LINEAREQ" || str == "46")
            {
                return new FS1FormulaLinearEq();
            }
            else if (str == "LINEAREQLIMITED" || str == "47")
            {
                return new FS1FormulaLinearEqL();
            }
            else if (str == "MCCREATION" || str == "48")
            {
                return new FS1FormulaMCCreation();
            }
            else if (str == "PLANTMCCREATION" || str == "49")
            {
                return new FS1FormulaPlantMC();
            }
            else if (str == "QUADRATICEQLIMITED" || str == "50")
            {
                return new FS1FormulaQuadEQL();
            }
            else if (str == "DUCTBURNERMW" || str == "51")
            {
                return new FS1FormulaDuctBurnerMW();
            }
            else if (str == "DUCTBURNERMW2" || str == "52")
            {
                return new FS1FormulaDuctBurnerMW2();
            }
            else if (str == "DIGHTONLIMIT" || str == "53")
            {
                return new FS1FormulaDightonLimit();
            }
            else if (str == "ALRORIOLIMIT" || str == "54")
            {
                return new FS1FormulaAlrorioLimit();
            }
            else if (str == "OBVIBEX-NASSAULIMIT" || str == "55")
            {
                return new FS1FormulaObvibexLimit();
            }
            else if (str == "NH3PPM" || str == "56")
            {
                return new FS1FormulaNH3ppm();
            }
            else if (str == "NH3LB/HR" || str == "57")
            {
                return new FS1FormulaNH3lbhr();
            }
            else if (str == "NORNERONH3" || str == "58")
            {
                return new FS1FormulaNorneroNH3();
            }
            else if (str == "NORNEROSO2LB/HR" || str == "59")
            {
                return new FS1FormulaNorneroSO2lb();
            }
            else if (str == "NORNEROSO2PPM" || str == "60")
            {
                return new FS1FormulaNorneroSO2pp();
            }
            else if (str == "NH3PPMFROMRATIO" || str == "61")
            {
                return new FS1FormulaNH3ppmNOxNH3();
            }
            else if (str == "MILLENNIUMLIMIT" || str == "62")
            {
                return new FS1FormulaMillenniumLimit();
            }
            else if (str == "BRISATIATNH3PPM" || str == "63")
            {
                return new FS1FormulaBrisatiaNH3ppm();
            }
            else if (str == "OBDARIOCHILLER%LOAD" || str == "64")
            {
                return new FS1FormulaObdarioChillerLoad();
            }
            else if (str == "OBDARIOMWMAX" || str == "65")
            {
                return new FS1FormulaObdarioMWMax();
            }
            else if (str == "OBDARIOVOCLIMIT" || str == "66")
            {
                return new FS1FormulaObdarioVOCLimit();
            }
            else if (str == "POLYNOMIAL" || str == "67")
            {
                return new FS1FormulaPolynomial();
            }
            else if (str == "NH3SLIP" || str == "68")
            {
                return new FS1FormulaNH3Slip();
            }
            else if (str == "MODESTONH3SLIP" || str == "69" || str == "SJVAQMDNH3SLIP")
            {
                return new FS1FormulaModestoNH3Slip();
            }
            else if (str == "NH3SLIPO2CORRECTION" || str == "70")
            {
                return new FS1FormulaNH3SlipO2Correction();
            }
            else if (str == "RELATIVEHUMIDITY" || str == "71")
            {
                return new FS1FormulaRelHumidity();
            }
            else if (str == "NH3SLIPGENERIC" || str == "72")
            {
                return new FS1FormulaNH3SlipGeneric();
            }
            else if (str == "THERMALEFFICIENCYTORONTO" || str == "73")
            {
                return new FS1FormulaThermEffToronto();
            }
            else if (str == "FORMULA0020A" || str == "74")
            {
                return new FS1Formula0020a();
            }
            else if (str == "FORMULA0050FACTOR" || str == "75")
            {
                return new FS1Formula0050Factor();
            }
            else if (str == "DUCTBURNERMW3" || str == "76")
            {
                return new FS1FormulaDuctBurnerMW3();
            }
            else if (str == "FORMULAF-2BYFACTOR" || str == "77")
            {
                return new FS1FormulaF2ByFactor();
            }
            else if (str == "DBMWCOMPLETE" || str == "78")
            {
                return new FS1FormulaDBMWComplete();
            }
            else if (str == "ISOCORRECTION" || str == "79")
            {
                return new FS1FormulaISOCorrection();
            }
            else if (str == "STACKFLOWMETRIC" || str == "80")
            {
                return new FS1FormulaStackFlowMetric();
            }
            else if (str == "FORMULA0010NEGATIVEO2" || str == "81")
            {
                return new FS1Formula0010negativeO2();
            }
            else if (str == "FORMULA0070NEGATIVEO2" || str == "82")
            {
                return new FS1Formula0070negativeO2();
            }
            else if (str == "FORMULAF-29" || str == "83")
            {
                return new FS1FormulaF29();
            }
            else if (str == "FORMULA0060DRYMETRIC" || str == "84")
            {
                return new FS1Formula0060dryMetric();
            }
            else if (str == "FORMULA0090METRIC" || str == "85")
            {
                return new FS1Formula0090Metric();
            }
            else if (str == "ACIDDEWPOINT-VERHOFF" || str == "86")
            {
                return new FS1FormulaAcidDewPtVerhof();
            }
            else if (str == "PART98C-5" || str == "87")
            {
                return new FS1FormulaPart98C5();
            }
            else if (str == "VAPORPRESSURE" || str == "88")
            {
                return new FS1FormulaVaporPressure();
            }
            else if (str == "BLUEGRASSISOCORRECTION" || str == "89")
            {
                return new FS1FormulaBluegrassISO();
            }
            else if (str == "OBDARIOMWMAX2" || str == "90")
            {
                return new FS1FormulaObdarioMWMax2();
            }
            else if (str == "COMBINEDOPACITY" || str == "91")
            {
                return new FS1FormulaCombinedOpacity();
            }
            else if (str == "FLAREMAXVELOCITY" || str == "92")
            {
                return new FS1FormulaFlareMaxVelocity();
            }
            else if (str == "FORMULA0080A" || str == "93")
            {
                return new FS1Formula0080a();
            }
            else if (str == "FORMULA0090A" || str == "94")
            {
                return new FS1Formula0090a();
            }
            else if (str == "FLAREVOC" || str == "95")
            {
                return new FS1FormulaFlareVOC();
            }
            else if (str == "STACKVELOCITYDRYMETRIC" || str == "96" || str == "STACKVELOCITYMETRICDRY")
            {
                return new FS1FormulaStackVelocityDryMetric();
            }
            // No match: GetFormula2 turns this null into FS-0630 or FS-0632, depending on whether
            // a count was given.
            return null;
        }

        /// <summary>
        /// Enumerates the cached formula objects in the order the cache holds them, including
        /// entries that share one instance. Hidden from the editor's member list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerator GetEnumerator()
        {
            return mcolFormulas.GetEnumerator();
        }
    }
}
