/*
 * Holds one formula input value and the monitor code attached to it. Any variant assigned to Value
 * is normalized into a decimal, a date, a string or Null. The value can then be checked against
 * numeric limits or against a diluent option. Each check returns whether the value is usable and,
 * on failure, combines a reason code into a caller-owned monitor code, so several inputs can be
 * checked in turn against one accumulating code. The diluent check can also rewrite the stored
 * value when a capped option clamps it.
 */
using System;
using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;
using ZaltaDex;
using C7mDP;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1Value")]
    public class FS1Value
    {
        /// <summary>
        /// Monitor code already carried by this value. The checks read it to decide whether to pass
        /// it on to the caller's code or to add a generic code instead.
        /// </summary>
        public MonitorCodeEnum MonitorCode;
        /// <summary>
        /// Starts as Null, which is not numeric, so a fresh instance fails both checks until Value
        /// is assigned.
        /// </summary>
        private dynamic mvarValue = VB6Helpers.Null;

        public dynamic Value
        {
            get
            {
                return mvarValue;
            }
            set
            {
                // The setter dispatches on the incoming variant type, so the stored value is only
                // ever Null, a decimal, a date or a string. Later checks therefore only need
                // IsNumeric and CDec.
                switch ((VariantType)VB6Helpers.VarType(value))
                {
                    case VariantType.Null:
                        {
                            mvarValue = value;
                            break;
                        }
                    // Empty, booleans and every numeric type listed here are stored as decimal.
                    case VariantType.Empty:
                    case VariantType.Boolean:                           // boolean
                    case VariantType.Byte:                              // byte
                    case VariantType.Short:                             // short
                    case VariantType.Integer:                           // integer
                    case VariantType.Single:
                    case VariantType.Double:                            // single/double
                    case VariantType.Decimal:                           // decimal
                        {
                            mvarValue = VB6Helpers.CDec(value);
                            break;
                        }
                    case VariantType.Date:
                        {
                            mvarValue = VB6Helpers.CDate(value);
                            break;
                        }
                    case VariantType.Currency:
                        {
                            mvarValue = VB6Helpers.CDec(value);
                            break;
                        }
                    case VariantType.String:
                        {
                            // A string that parses as a date is stored as a date. Any other string
                            // is kept unchanged and will fail the numeric checks.
                            if (VB6Helpers.IsDate(value))
                            {
                                mvarValue = VB6Helpers.CDate(value);
                            }
                            else
                            {
                                mvarValue = value;
                            }

                            break;
                        }
                    // Any variant type not listed above is dropped to Null rather than stored.
                    default:
                        {
                            mvarValue = VB6Helpers.Null;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// These overloads fill each omitted limit with cBogusValue, which the full overload treats
        /// as "no limit". Called with no limits, it only tests that the value is numeric.
        /// </summary>
        internal bool CheckNumericRange(ref MonitorCodeEnum lngBadMC)
        {
            return CheckNumericRange(ref lngBadMC, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue);
        }

        internal bool CheckNumericRange(ref MonitorCodeEnum lngBadMC, decimal sngMinValue)
        {
            return CheckNumericRange(ref lngBadMC, sngMinValue, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue);
        }

        internal bool CheckNumericRange(ref MonitorCodeEnum lngBadMC, decimal sngMinValue, decimal sngMaxValue)
        {
            return CheckNumericRange(ref lngBadMC, sngMinValue, sngMaxValue, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue);
        }

        internal bool CheckNumericRange(ref MonitorCodeEnum lngBadMC, decimal sngMinValue, decimal sngMaxValue, decimal sngAlmostMinValue)
        {
            return CheckNumericRange(ref lngBadMC, sngMinValue, sngMaxValue, sngAlmostMinValue, FormulaSvrConstants.cBogusValue);
        }

        /// <summary>
        /// Checks that the value is numeric and lies within the given limits. Each min and max is
        /// inclusive. Each "almost" limit is exclusive and is only consulted when the matching min
        /// or max is cBogusValue. lngBadMC is never reset here, only combined into. Example: min 0,
        /// max 100, value 150 passes the min test, fails the max test, and adds MC_FormulaInputOOR
        /// if MonitorCode is good. With min unset and almost-min 0, a value of 0 fails because 0
        /// &lt;= 0.
        /// </summary>
        internal bool CheckNumericRange(ref MonitorCodeEnum lngBadMC, decimal sngMinValue, decimal sngMaxValue, decimal sngAlmostMinValue, decimal sngAlmostMaxValue)
        {
            bool functionReturnValue = default;
            functionReturnValue = true;
            // Non-numeric input returns at once. An existing bad monitor code is passed on in
            // preference to the generic MC_DarsMalf code.
            if (!VB6Helpers.IsNumeric(mvarValue))
            {
                if (!MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)MonitorCode))
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, (MCEnum)MonitorCode);
                }
                else
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_DarsMalf);
                }

                return false;
            }

            if (sngMinValue != FormulaSvrConstants.cBogusValue)
            {
                if (VB6Helpers.CDec(mvarValue) < sngMinValue)
                    functionReturnValue = false;
            }
            else if (sngAlmostMinValue != FormulaSvrConstants.cBogusValue)
            {
                if (VB6Helpers.CDec(mvarValue) <= sngAlmostMinValue)
                    functionReturnValue = false;
            }

            // The max test runs only if the min test passed, so a single failure yields one
            // reason.
            if (functionReturnValue)
            {
                if (sngMaxValue != FormulaSvrConstants.cBogusValue)
                {
                    if (VB6Helpers.CDec(mvarValue) > sngMaxValue)
                        functionReturnValue = false;
                }
                else if (sngAlmostMaxValue != FormulaSvrConstants.cBogusValue)
                {
                    if (VB6Helpers.CDec(mvarValue) >= sngAlmostMaxValue)
                        functionReturnValue = false;
                }
            }

            // For an out-of-range value, a good MonitorCode is replaced by MC_FormulaInputOOR,
            // while an already bad MonitorCode is passed on as the reason instead.
            if (!functionReturnValue)
            {
                if (MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)MonitorCode))
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_FormulaInputOOR);
                }
                else
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, (MCEnum)MonitorCode);
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// These overloads default to an O2 check (blnCO2 false) and disallow negative values.
        /// </summary>
        internal bool CheckNumericDiluentRange(FSDiluentOptions lngDilOption, ref MonitorCodeEnum lngBadMC)
        {
            return CheckNumericDiluentRange(lngDilOption, ref lngBadMC, false, false);
        }

        internal bool CheckNumericDiluentRange(FSDiluentOptions lngDilOption, ref MonitorCodeEnum lngBadMC, bool blnCO2)
        {
            return CheckNumericDiluentRange(lngDilOption, ref lngBadMC, blnCO2, false);
        }

        /// <summary>
        /// Checks an O2 or CO2 diluent reading against the level set by lngDilOption. O2 must stay
        /// below the level and CO2 must stay above it. If the option is a cap, an out-of-side value
        /// is clamped to the level instead of failing. That clamp overwrites the stored value and
        /// still returns true. Example: O2Cap19 with 20.5 becomes 19 and adds MC_DiluentCap, while
        /// O2Max20 with 20 fails because 20 &gt;= 20.
        /// </summary>
        internal bool CheckNumericDiluentRange(FSDiluentOptions lngDilOption, ref MonitorCodeEnum lngBadMC, bool blnCO2, bool blnAllowNegativeDiluentValue)
        {
            bool functionReturnValue = default;
            decimal dilLevel = 0;
            bool dilCap = false;
            // Diluent range checking
            functionReturnValue = true;
            // Any option not matched below leaves dilLevel 0 and dilCap false. FSDilOptions_None
            // gives a non-capped level of 20 for O2 or 1 for CO2.
            switch (lngDilOption)
            {
                case FSDiluentOptions.FSDilOptions_None   // no diluent
                    :
                    {
                        if (!blnCO2)
                        {
                            dilLevel = 20m;
                        }
                        else
                        {
                            dilLevel = decimal.One;
                        }

                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Cap19             // 19% cap, % o2 1 to 19
                    :
                    {
                        dilLevel = 19m;
                        dilCap = true;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max20             // 20% max, % o2 1 to 20
                    :
                    {
                        dilLevel = 20m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max208            // 20.8% max, % o2 1 to 20.8
                    :
                    {
                        dilLevel = 20.8m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max205            // 20.5% max, %o2 1 to 20.5
                    :
                    {
                        dilLevel = 20.5m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max195            // 19.5% max, % o2 1 to 19.5
                    :
                    {
                        dilLevel = 19.5m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max19             // 19% max, % o2 1 to 19
                    :
                    {
                        dilLevel = 19m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max185            // 18.5% max, %o2 1 to 18.5
                    :
                    {
                        dilLevel = 18.5m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Max18             // 18% max, % o2 1 to 18
                    :
                    {
                        dilLevel = 18m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Cap208            // 20.8% cap, % o2 1 to 20.8
                    :
                    {
                        dilLevel = 20.8m;
                        dilCap = true;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2Cap14             // 14% cap, % o2 1 to 14
                    :
                    {
                        dilLevel = 14m;
                        dilCap = true;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_O2NoCap             // no cap, % o2 -100 to 20.9
                    :
                    {
                        dilLevel = 20.9m;
                        dilCap = false;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_CO2Cap1             // 1% cap, % co2 1 to 1
                    :
                    {
                        dilLevel = decimal.One;
                        dilCap = true;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_CO2Cap5             // 5% cap, % co2 1 to 5
                    :
                    {
                        dilLevel = 5m;
                        dilCap = true;
                        break;
                    }
                case FSDiluentOptions.FSDilOptions_CO2NoCap            // no cap, % co2 0 to 100
                    :
                    {
                        dilLevel = 0m;
                        dilCap = false;
                        break;
                    }
            }

            // Non-numeric input returns before any clamping. Here the choice between passing on
            // MonitorCode and adding MC_DarsMalf uses IsMonitorCode, not IsMonitorCodeGood as the
            // range check does.
            if (!VB6Helpers.IsNumeric(mvarValue))
            {
                if (!MonitorProcessCodeFunctions.IsMonitorCode((MCEnum)MonitorCode))
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, (MCEnum)MonitorCode);
                }
                else
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_DarsMalf);
                }

                return false;
            }

            // Negative O2 readings fail unless the caller allows them. Negative CO2 readings are
            // not rejected here, but the level test below handles them.
            if (!blnCO2 && VB6Helpers.CDec(mvarValue) < 0)
            {
                if (!blnAllowNegativeDiluentValue)
                    functionReturnValue = false;
            }

            // CO2 readings of 100 or more fail before the level test.
            if (blnCO2)
            {
                if (VB6Helpers.CDec(mvarValue) >= 100)
                    functionReturnValue = false;
            }

            // The level test runs only if the sign and upper-bound tests passed.
            if (functionReturnValue)
            {
                if (blnCO2)
                {
                    // A CO2 reading at or below the level is out of range unless the option is a
                    // cap. Example: CO2NoCap has level 0, so 0 fails and 0.5 passes.
                    if (VB6Helpers.CDec(mvarValue) <= dilLevel)
                    {
                        if (dilCap)
                        {
                            // A CO2 reading exactly at a capped level passes unchanged. A reading
                            // below it is raised to the level. Example: CO2Cap5 turns 3 into 5.
                            if (VB6Helpers.CDec(mvarValue) < dilLevel)
                            {
                                // adj to level
                                mvarValue = dilLevel;
                                // MC_DiluentCap is recorded only when MonitorCode is good, but the
                                // clamp happens either way.
                                if (MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)MonitorCode))
                                {
                                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_DiluentCap);
                                } // MC_DiluentCap, ie diluentvalueadj)
                            }
                        }
                        else
                        {
                            functionReturnValue = false;
                        }
                    }
                }
                else
                {
                    // For O2 the direction is reversed: a reading at or above the level fails
                    // unless capped, and a capped reading above the level is lowered to it.
                    if (VB6Helpers.CDec(mvarValue) >= dilLevel)
                    {
                        if (dilCap)
                        {
                            if (VB6Helpers.CDec(mvarValue) > dilLevel)
                            {
                                // adj to level
                                mvarValue = dilLevel;
                                if (MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)MonitorCode))
                                {
                                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_DiluentCap);
                                } // MC_DiluentCap, ie diluentvalueadj)
                            }
                        }
                        else
                        {
                            functionReturnValue = false;
                        }
                    }
                }
            }

            // Same reason selection as the range check: MC_FormulaInputOOR for a good MonitorCode,
            // otherwise MonitorCode itself. A clamped value reaches here as a pass and adds
            // nothing further.
            if (!functionReturnValue)
            {
                if (MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)MonitorCode))
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, MCEnum.MC_FormulaInputOOR);
                }
                else
                {
                    lngBadMC = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)lngBadMC, (MCEnum)MonitorCode);
                }
            }

            return functionReturnValue;
        }
    }
}
