using Microsoft.VisualBasic;
using CodeArchitects.VB6Library;
using System;
using System.Linq;

namespace ZaltaDex
{
    internal static class PIDFunctions
    {
        public const int clngMaxUnitNumber = 19;
        // there are 19 units: 00-19

        private const string cstrListOfOnTimeParamGroups = "266 267 268 401 403 405 407 409 411 413 430 431 432 608 ";

        private const string cstrPIDFormat = "#0-000-0-00-00";
        private const string cstrPIDShortFormat = "#000000000";
        private const string cstrPIDShortFormat2 = "0000000000";

        // this parameter group is not stored in a PID
        public const int clngPIDGrpNum_ProcessCode = 88;

        // nox parameter groups
        public const int clngPIDGrpNum_NOxPpm = 100;
        public const int clngPIDGrpNum_NOxPpmCorr = 101;
        public const int clngPIDGrpNum_NOxLbMmbtu = 102;
        public const int clngPIDGrpNum_NOxLbHrAvg = 103;
        public const int clngPIDGrpNum_NOxLbHrTotal = 104;
        public const int clngPIDGrpNum_NOxBAF_Old = 105;
        public const int clngPIDGrpNum_NOxBAF = 109;

        // so2 parameter groups
        public const int clngPIDGrpNum_SO2Ppm = 120;
        public const int clngPIDGrpNum_SO2PpmInlet = 130;
        public const int clngPIDGrpNum_SO2LbMmbtu = 122;
        public const int clngPIDGrpNum_SO2BAF = 129;

        // co parameter groups
        public const int clngPIDGrpNum_COPpm = 140;
        public const int clngPIDGrpNum_COPpmCorr = 141;

        // pm parameter group
        public const int clngPIDGrpNumPMConc = 150;

        // co2 parameter groups
        public const int clngPIDGrpNum_CO2 = 220;
        public const int clngPIDGrpNum_CO2Inlet = 230;
        public const int clngPIDGrpNum_CO2Inlet2 = 233;

        // o2 parameter groups
        public const int clngPIDGrpNum_O2 = 240;
        public const int clngPIDGrpNum_O2Wet = 241;
        public const int clngPIDGrpNum_O2Inlet = 243;
        public const int clngPIDGrpNum_O2Wet2 = 245;

        // misc parameter groups
        public const int clngPIDGrpNum_Opacity = 250;
        public const int clngPIDGrpNum_TSP = 251;
        public const int clngPIDGrpNum_StackFlow = 260;
        public const int clngPIDGrpNum_StackFlowBAF = 269;

        // hcl parameter groups
        public const int clngPIDGrpNum_HCl = 300;

        // parameter group numbers
        public const int clngPIDGrpNum_DuctBurnerOnHours = 409;
        public const int clngPIDGrpNum_UnitOnHours = 430;
        public const int clngPIDGrpNum_CombinedOnHours = 431;
        public const int clngPIDGrpNum_GCVNaturalGas = 440;
        public const int clngPIDGrpNum_GCVOil = 441;
        public const int clngPIDGrpNum_GCVProcessGas = 443;
        public const int clngPIDGrpNum_Megawatts = 602;
        public const int clngPIDGrpNum_AmbientTemp = 680;
        public const int clngPIDGrpNum_TurbineInletTemp = 683;

        public const int clngPIDGrpNum_HgConc = 740;
        public const int clngPIDGrpNum_Hglbs = 744;

        private const int clngSmallestPID = 100000;
        private const int clngLargestPID = 1999999999;
        private const int clngPIDOffset_Unit = 100000000;
        // three digits, in regular version
        private const int clngPIDOffset_ParamGroup = 100000;
        // three digits, in regular version
        private const int clngPIDOffset_TimeType = 10000;
        private const int clngPIDOffset_Regs = 100;
        private const int clngPIDOffset_GroupItem = 1;
        private const int clngPIDSize_Unit = 2;
        private const int clngPIDSize_ParamGroup = 3;
        private const int clngPIDSize_TimeType = 1;
        private const int clngPIDSize_Regs = 2;
        private const int clngPIDSize_GroupItem = 2;
        private const int clngNumberSpace_Unit = 100;
        // 0-19, 20-99 is for limits (comb, nox, dew, diluent) 
        private const int clngNumberSpace_ParamGroup = 1000;
        private const int clngNumberSpace_TimeType = 10;
        private const int clngNumberSpace_Regs = 100;
        private const int clngNumberSpace_GroupItem = 100;
        // 00-99, but for in-stack:
        //   00-09 = all units, avg for all methods (computed)
        //   10-19 = all units, method X, in-stack or corrected
        //   20-29 = -not used-
        //   30-39 = all units, method X, dilbiased (computed)
        //   40-49 = all units, method X, dilbiased use avg for all methods for dilution
        //   50-59 = -not used-
        //   60-69 = all units, non-Method X, in-stack or corrected
        //   70-79 = -not used-
        //   80-89 = all units, non-Method X, dilbiased (computed)

        ///
        /// Convert String to PID
        ///
        ///   string to convert
        /// 
        /// PID
        /// 
        /// Converts the specified string to a PID.
        /// 
        public static int StrToPID(string strSrc) => StrToPID(strSrc, false);
        ///
        /// Convert String to PID
        ///
        ///   string to convert
        ///   Look for brackets
        /// 
        /// PID
        /// 
        /// Converts the specified string to a PID.
        /// 
        public static int StrToPID(string strSrc, bool blnLookForBrackets)
        {
            int nOffset = 0;
            int lngUnit = 0;
            int lngParamGroup = 0;
            int lngTimeType = 0;
            int lngRegs = 0;
            int lngGroupItem = 0;
            int lngPID = 0;

            try
            {
                // grab PID value in brackets if it exists
                if (blnLookForBrackets)
                {
                    strSrc = strSrc?.Trim();
                    // The bracket must be the first non-blank character; any other position makes
                    // the string empty, which parses to PID 0.
                    nOffset = VB6Helpers.Instr(strSrc, "[", CompareMethod.Binary);
                    if (nOffset != 1)
                    {
                        strSrc = "";
                    }
                    else
                    {
                        strSrc = VB6Helpers.LTrim(VB6Helpers.Mid(strSrc, nOffset + 1));
                        nOffset = VB6Helpers.Instr(strSrc, "]", CompareMethod.Binary);
                        // Text starting with "@" inside the brackets, or a missing closing
                        // bracket, is rejected the same way.
                        if (nOffset == 0 || VB6Helpers.Left(strSrc, 1) == "@")
                        {
                            strSrc = "";
                        }
                        else
                        {
                            strSrc = VB6Helpers.Left(strSrc, nOffset - 1);
                        }
                    }
                }


                // parse the string for the PID elements
                lngGroupItem = ExtractPIDPartFromStr(ref strSrc, 2);
                // Fields are peeled from the right end of the string: the group item comes
                // first, then regs, time type, parameter group and unit.
                lngRegs = ExtractPIDPartFromStr(ref strSrc, 2);
                lngTimeType = ExtractPIDPartFromStr(ref strSrc, 1);
                // A string without separators, e.g. "0100000001", splits as "01" "000" "0" "00" "01".
                lngParamGroup = ExtractPIDPartFromStr(ref strSrc, 3);
                // When the string runs out before the last field, the missing part is taken as
                // zero rather than reported as not found.
                if (VB6Helpers.Len(strSrc) == 0)
                {
                    // for limits, this item is not always specified
                    lngUnit = 0;
                }
                else
                {
                    lngUnit = ExtractPIDPartFromStr(ref strSrc, 2);
                }


                // assemble the pid from his pieces
                if (lngUnit != -1 && lngParamGroup != -1 && lngTimeType != -1 && lngRegs != -1 && lngGroupItem != -1)
                {
                    lngPID = AssemblePID(lngUnit, lngParamGroup, lngTimeType, lngRegs, lngGroupItem);
                }

                return lngPID;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                return 0;
            }
        }

        ///
        /// Extract PID Part From String
        ///
        ///   string to pull pid from
        ///   group item length
        /// 
        /// PID
        /// 
        /// Extracts part of a PID from a string.
        /// 
        private static int ExtractPIDPartFromStr(ref string strPID, int lngMaxDigits)
        {
            bool blnFinished = false;
            bool blnGetAtLeastOneDigit = false;
            int lngDigitsReturned = 0;
            int lngPIDPart = 0;
            var strChar = "";
            int lngMultiplier = default;

            try
            {
                do
                {
                    // scan the string for a digit
                    strChar = VB6Helpers.Right(strPID, 1);
                    if (VB6Helpers.IsNumeric(strChar))
                    {
                        switch (lngDigitsReturned)
                        {
                            case 0:
                                {
                                    lngMultiplier = 1;
                                    break;
                                }

                            case 1:
                                {
                                    lngMultiplier = clngNumberSpace_TimeType;
                                    break;
                                }

                            case 2:
                                {
                                    lngMultiplier = clngNumberSpace_Regs;
                                    break;
                                }

                            default:
                                {
                                    // Digit weights are 1, 10, 100, then powers of ten, so each
                                    // field is read with its rightmost character as the units
                                    // digit; the TimeType and Regs constants are used only because
                                    // they equal 10 and 100.
                                    lngMultiplier = VB6Helpers.CInt(Math.Pow(10, lngDigitsReturned));
                                    break;
                                }
                        }

                        lngPIDPart = lngPIDPart + VB6Helpers.CInt(strChar) * lngMultiplier;
                        blnGetAtLeastOneDigit = true;

                        // count the digits
                        lngDigitsReturned = lngDigitsReturned + 1;
                        if (lngDigitsReturned == lngMaxDigits)
                        {
                            blnFinished = true;
                        }
                    }
                    else if (lngDigitsReturned > 0)
                    {
                        // not a digit - so exit
                        blnFinished = true;
                    }

                    // cut this digit out of the string
                    if (VB6Helpers.Len(strPID) == 0)
                    {
                        blnFinished = true;
                    }
                    else
                    {
                        // The character just examined is always removed, including a separator
                        // that stopped the field, so the next call starts cleanly on the next
                        // field.
                        strPID = VB6Helpers.Left(strPID, VB6Helpers.Len(strPID) - 1);
                        if (VB6Helpers.Len(strPID) == 0)
                        {
                            blnFinished = true;
                        }
                    }
                }
                while (!blnFinished);

                // report error if no digits were found
                if (!blnGetAtLeastOneDigit)
                {
                    // -1 tells the caller that this field had no digit at all, which is different
                    // from a field of value 0.
                    lngPIDPart = -1;
                    // this indicates to the caller that a digit could not be found
                }

                return lngPIDPart;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                return -1;
            }
        }

        ///
        /// Convert PID to String
        ///
        ///   pid to convert
        /// 
        /// string
        /// 
        /// Converts the specified PID to a string.
        /// 
        public static string PIDToStr(int lngPID)
        {
            if (IsPID(lngPID))
            {
                return VB6Helpers.Format(lngPID, cstrPIDFormat);
            }
            else
            {
                return "";
            }
        }

        ///
        /// Convert PID To Short String
        ///
        ///   pid to convert
        /// 
        /// string
        /// 
        /// Converts the specified PID to short string.
        /// 
        public static string PIDToShortStr(int lngPID)
        {
            if (IsPID(lngPID))
            {
                return VB6Helpers.Format(lngPID, cstrPIDShortFormat);
            }
            else
            {
                return "";
            }
        }
        ///
        /// Convert PID To Short String 2
        ///
        ///   pid to convert
        /// 
        /// string
        /// 
        /// Converts the specified PID to short string 2.
        /// 
        public static string PIDToShortStr2(int lngPID)
        {
            if (IsPID(lngPID))
            {
                return VB6Helpers.Format(lngPID, cstrPIDShortFormat2);
            }
            else
            {
                return "";
            }
        }

        ///
        /// Convert Unit Number to Unit PID
        ///
        ///   unit number/pid to convert
        /// 
        /// PID
        /// 
        /// Converts the simple unit number to the actual unit PID.
        /// 
        public static int AssembleUnitPID(int lngPIDOrUnit)
        {
            // Values above the highest unit number are taken as whole PIDs and reduced to their
            // unit part first.
            if (lngPIDOrUnit > clngMaxUnitNumber)
            {
                lngPIDOrUnit = GetPIDPart(lngPIDOrUnit, PIDPartEnum.clngPIDPart_Unit);
            }

            // The unit PID is the unit number with parameter group 1 and every other part 0.
            return AssemblePID(lngPIDOrUnit, 1, 0, 0, 0);
        }

        ///
        /// Assemble PID in Parts
        ///
        ///   unit number
        ///   parameter group number
        ///   time type
        ///   regulatory setup
        ///   group item number
        /// 
        /// PID
        /// 
        /// Asembles a PID from its separate parts.
        /// Accepts both the minute-parameter and standard data versions of PID
        /// 
        public static int AssemblePID(int lngUnit, int lngParamGroup, int lngTimeType, int lngRegs, int lngGroupItem)
        {
            int lngPID;
            bool blnSuccess;
            blnSuccess = true;
            lngPID = 0;

            // validation for proper ranges
            if (lngUnit < 0 || lngUnit > clngMaxUnitNumber)
            {
                blnSuccess = false;
            }
            else if (lngParamGroup < 0 || lngParamGroup >= clngNumberSpace_ParamGroup)
            {
                blnSuccess = false;
            }
            else if (lngGroupItem < 0 || lngGroupItem >= clngNumberSpace_GroupItem)
            {
                blnSuccess = false;
            }
            else if (lngRegs < 0 || lngRegs >= clngNumberSpace_Regs)
            {
                blnSuccess = false;
            }
            else if (lngTimeType < 0 || lngTimeType >= clngNumberSpace_TimeType)
            {
                blnSuccess = false;
            }

            if (blnSuccess)
            {
                // Worked example: unit 1, group 100, time type 0, regs 0, item 1 gives 100000000 +
                // 10000000 + 0 + 0 + 1 = 110000001, formatted "1-100-0-00-01".
                lngPID = lngUnit * clngPIDOffset_Unit + lngParamGroup * clngPIDOffset_ParamGroup + lngTimeType * clngPIDOffset_TimeType + lngRegs * clngPIDOffset_Regs + lngGroupItem * clngPIDOffset_GroupItem;

                // ensure the PID we return is legal
                if (!IsPID(lngPID))
                {
                    lngPID = 0;
                }
            }

            return lngPID;
        }

        ///
        /// Get part of specified PID
        ///
        ///   pid to break apart
        ///   part to extract
        /// 
        /// part of pid
        /// 
        /// Gets part of a pid.
        /// 
        public static int GetPIDPart(int lngPID, PIDPartEnum lngPart)
        {
            int lngRetVal;
            lngRetVal = 0;

            switch (lngPart)
            {
                case PIDPartEnum.clngPIDPart_Unit:
                    {
                        // Parts are decimal digit fields: unit is everything above 10^8, parameter
                        // group the next three digits, time type one digit, regs two, group item
                        // two.
                        lngRetVal = lngPID / clngPIDOffset_Unit;
                        break;
                    }

                case PIDPartEnum.clngPIDPart_ParamGroup:
                    {
                        lngRetVal = lngPID % clngPIDOffset_Unit / clngPIDOffset_ParamGroup;
                        break;
                    }

                case PIDPartEnum.clngPIDPart_TimeType:
                    {
                        lngRetVal = lngPID % clngPIDOffset_ParamGroup / clngPIDOffset_TimeType;
                        break;
                    }

                case PIDPartEnum.clngPIDPart_Regs:
                    {
                        lngRetVal = lngPID % clngPIDOffset_TimeType / clngPIDOffset_Regs;
                        break;
                    }

                case PIDPartEnum.clngPIDPart_GroupItem:
                    {
                        lngRetVal = lngPID % clngPIDOffset_Regs;
                        break;
                    }

                case PIDPartEnum.clngPIDPart_TimeType_Either7Or8:
                    {
                        // Time type 7 is reported as 8 so callers can treat both alike.
                        lngRetVal = lngPID % clngPIDOffset_ParamGroup / clngPIDOffset_TimeType;
                        if (lngRetVal == 7)
                        {
                            lngRetVal = 8;
                        }

                        break;
                    }
            }

            return lngRetVal;
        }

        ///
        /// See if this is really a PID
        ///
        ///   potential PID
        /// 
        /// boolean
        /// 
        /// Determines whether a variant claiming to be a PID is really one.
        /// 
        public static bool IsPID(dynamic varPID)
        {
            bool blnRetVal;
            int lngPIDToCheck;
            int lngTimeType;
            VariantType lngVarType;
            try
            {
                blnRetVal = true;

                lngVarType = VB6Helpers.VarType(varPID);
                switch (lngVarType)
                {
                    case VariantType.Short:
                    case VariantType.Integer:
                        {
                            lngPIDToCheck = VB6Helpers.CInt(varPID);
                            if (lngPIDToCheck < clngSmallestPID || lngPIDToCheck > clngLargestPID)
                            {
                                blnRetVal = false;
                            }
                            else
                            {
                                // the PID is valid if its time type is a valid one
                                lngTimeType = PIDFunctions.GetPIDPart(lngPIDToCheck, PIDPartEnum.clngPIDPart_TimeType);
                                if (lngTimeType != 0 && lngTimeType != 1 && lngTimeType != 2 && lngTimeType != 3 && lngTimeType != 4 && lngTimeType != 5 && lngTimeType != 7 && lngTimeType != 8)
                                {
                                    blnRetVal = false;
                                }
                            }

                            break;
                        }

                    case VariantType.Single:
                    case VariantType.Double:
                    case VariantType.Decimal:
                        {
                            // Floating and decimal values are converted to int and checked again
                            // as integers, so a fractional value is judged by its converted whole
                            // number.
                            blnRetVal = PIDFunctions.IsPID(VB6Helpers.CInt(varPID));
                            break;
                        }

                    case VariantType.String:
                        {
                            // A string counts as a PID whenever it parses to a non-zero value.
                            if (PIDFunctions.StrToPID(VB6Helpers.CStr(varPID), false) == 0)
                            {
                                blnRetVal = false;
                            }

                            break;
                        }

                    default:
                        {
                            blnRetVal = false;
                            break;
                        }
                }

                return blnRetVal;
            }
            catch (Exception ex)
            {
                VB6Helpers.SetError(ex);
                return false;
            }
        }

        ///
        /// Change the PID unit to the specified unit number
        ///
        ///   PID to modify
        ///   current unit number
        ///   new unit number
        /// 
        /// PID
        /// 
        /// Changes a PID with the specified unit number to the new unit number.
        /// 
        public static int ChangePIDUnitUsingSrcAndDestUnitNumbers(int lngPID, int lngOldUnitNumber, int lngNewUnitNumber)
        {
            // nothing to do for 0 PID
            if (lngPID == 0)
            {
                return lngPID;
            }

            // only modify the unit number if it's the same one we were asked to modify
            if (PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_Unit) != lngOldUnitNumber)
            {
                return lngPID;
            }

            return PIDFunctions.ChangePIDUnit(lngPID, lngNewUnitNumber);
        }

        ///
        /// Change PID Unit
        ///
        ///   pid to modify
        ///   new unit number
        /// 
        /// PID
        /// 
        /// Changes the specified PID to the target unit number.
        /// 
        public static int ChangePIDUnit(int lngPID, int lngUnitNumber)
        {
            // do some range error checking
            if (lngUnitNumber < 0 || lngUnitNumber > clngMaxUnitNumber)
            {
                return lngPID;
            }

            // Keeps the lower eight digits and replaces only the unit field; the result is not
            // checked with IsPID.
            return lngPID % clngPIDOffset_Unit + lngUnitNumber * clngPIDOffset_Unit;
        }

        ///
        /// Change PID unit embedded in a string
        ///
        ///   string containing PID
        ///   
        /// string
        /// 
        /// Given a string containing [PID] replaces the unit portion of the PID.
        /// 
        public static string ChangePIDUnitsInString(string strText, dynamic alngDestUnits) => ChangePIDUnitsInString(strText, alngDestUnits, false);
        ///
        /// Change PID Units In String
        ///
        ///   string to modify
        ///   unit number
        /// 
        /// string
        /// 
        /// Change PID units referenced in string.
        /// 
        public static string ChangePIDUnitsInString(string strText, dynamic alngDestUnits, bool blnUseShortPIDFormat)
        {
            string strBuf;
            int lngPID;
            int lngSearchStart = 1;
            int lngStrStart = 0;
            int lngStrEnd = 0;
            int lngOldUnitNumber;
            int lngNewUnitNumber;
            string strTempStart = "";
            var strTempEnd = "";
            string strPID = default;

            strBuf = UtilityFunctions.ExtractEnclosedString(strText, "[", "]", lngSearchStart, ref lngStrStart, ref lngStrEnd);

            // look for the tags referenced
            while (VB6Helpers.Len(strBuf) != 0)
            {
                lngPID = PIDFunctions.StrToPID(strBuf);

                if (lngPID != 0)
                {
                    lngOldUnitNumber = PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_Unit);

                    // alngDestUnits maps old unit numbers to new ones by index; units outside its
                    // bounds, or mapped to an invalid unit, keep their old number.
                    if (lngOldUnitNumber >= VB6Helpers.LBound(alngDestUnits) && lngOldUnitNumber <= VB6Helpers.UBound(alngDestUnits))
                    {
                        lngNewUnitNumber = VB6Helpers.CInt(alngDestUnits[lngOldUnitNumber]);
                        if (lngNewUnitNumber < 0 || lngNewUnitNumber > PIDFunctions.clngMaxUnitNumber)
                        {
                            lngNewUnitNumber = lngOldUnitNumber;
                        }
                    }
                    else
                    {
                        lngNewUnitNumber = lngOldUnitNumber;
                    }

                    if (lngNewUnitNumber != lngOldUnitNumber)
                    {
                        lngPID = PIDFunctions.ChangePIDUnit(lngPID, lngNewUnitNumber);
                        // Text up to lngStrEnd is kept and the old PID text after it is skipped by
                        // its own length, then replaced by the reformatted PID.
                        strTempStart = VB6Helpers.Left(strText, lngStrEnd);
                        strTempEnd = VB6Helpers.Mid(strText, lngStrEnd + 1 + VB6Helpers.Len(strBuf));
                        if (!blnUseShortPIDFormat)
                        {
                            strPID = PIDFunctions.PIDToStr(lngPID);
                        }
                        else
                        {
                            strPID = PIDFunctions.PIDToShortStr(lngPID);
                        }

                        strText = strTempStart + strPID + strTempEnd;

                        // The search start is shifted by the change in length so that scanning
                        // continues after the replaced PID in the edited string.
                        lngStrStart = lngStrStart + VB6Helpers.Len(strPID) - VB6Helpers.Len(strBuf);
                    }
                }

                lngSearchStart = lngStrStart;
                strBuf = UtilityFunctions.ExtractEnclosedString(strText, "[", "]", lngSearchStart, ref lngStrStart, ref lngStrEnd);
            }

            return strText;
        }

        /// <summary>
        /// See if this PID is for O2 or CO2
        /// </summary>
        /// <param name="lngPID">PID to check</param>
        /// <returns>yes or no</returns>
        public static bool IsPIDO2orCO2(int lngPID)
        {
            var functionReturnValue = false;

            switch (PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup))
            {
                case PIDFunctions.clngPIDGrpNum_CO2:
                case PIDFunctions.clngPIDGrpNum_CO2Inlet:
                case PIDFunctions.clngPIDGrpNum_CO2Inlet2:
                case PIDFunctions.clngPIDGrpNum_O2:
                case PIDFunctions.clngPIDGrpNum_O2Wet:
                case PIDFunctions.clngPIDGrpNum_O2Inlet:
                case PIDFunctions.clngPIDGrpNum_O2Wet2:
                    {
                        functionReturnValue = true;
                        break;
                    }

                default:
                    {
                        functionReturnValue = false;
                        break;
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// See if this PID is for O2
        /// </summary>
        /// <param name="lngPID">PID to check</param>
        /// <returns>yes or no</returns>
        public static bool IsPIDForO2(int lngPID)
        {
            var functionReturnValue = false;

            switch (PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup))
            {
                case PIDFunctions.clngPIDGrpNum_O2:
                case PIDFunctions.clngPIDGrpNum_O2Wet:
                case PIDFunctions.clngPIDGrpNum_O2Inlet:
                case PIDFunctions.clngPIDGrpNum_O2Wet2:
                    {
                        functionReturnValue = true;
                        break;
                    }

                default:
                    {
                        functionReturnValue = false;
                        break;
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Get parameter type this PID belongs to in string format
        /// </summary>
        /// <param name="lngPID">PID to decode</param>
        /// <returns>string nox so2 co pm co2 o2wet o2dry flow</returns>
        public static string GetDefaultParameterGroupNameForPID(int lngPID)
        {
            string functionReturnValue = default;
            int lngParamGroup;
            lngParamGroup = PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup);

            // Ranges are checked in this order, so a group must not fall into an earlier range to
            // reach a later one; anything unmatched returns "???".
            if (lngParamGroup >= 100 && lngParamGroup <= 119)
            {
                functionReturnValue = "NOX";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_SO2Ppm && lngParamGroup <= 139)
            {
                functionReturnValue = "SO2";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_COPpm && lngParamGroup <= 149)
            {
                functionReturnValue = "CO";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNumPMConc && lngParamGroup <= 159)
            {
                functionReturnValue = "PM";
            }
            else if (lngParamGroup >= 160 && lngParamGroup <= 169)
            {
                functionReturnValue = "NH3";
            }
            else if (lngParamGroup >= 170 && lngParamGroup <= 179)
            {
                functionReturnValue = "VOC";
            }
            else if (lngParamGroup >= 180 && lngParamGroup <= 189)
            {
                functionReturnValue = "TRS";
            }
            else if (lngParamGroup >= 200 && lngParamGroup <= 209)
            {
                functionReturnValue = "THC";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_CO2 && lngParamGroup <= 239)
            {
                functionReturnValue = "CO2";
            }
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_O2)
            {
                functionReturnValue = "O2DRY";
            }
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_O2Wet)
            {
                functionReturnValue = "O2WET";
            }
            else if (lngParamGroup == 242)
            {
                functionReturnValue = "MOISTURE";
            }
            // moisture - no specific group for this yet
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_O2Inlet)
            {
                functionReturnValue = "O2DRY";
            }
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_O2Wet2)
            {
                functionReturnValue = "O2WET";
            }
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_Opacity)
            {
                functionReturnValue = "OPACITY";
            }
            else if (lngParamGroup == PIDFunctions.clngPIDGrpNum_TSP)
            {
                functionReturnValue = "TSP";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_StackFlow && lngParamGroup <= PIDFunctions.clngPIDGrpNum_StackFlowBAF || lngParamGroup == 681)
            {
                functionReturnValue = "FLOW";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_HCl && lngParamGroup <= 309)
            {
                functionReturnValue = "HCL";
            }
            else
            {
                functionReturnValue = "???";
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Get default REF gas type code for PID
        /// </summary>
        /// <param name="lngPID">PID to parse</param>
        /// <returns>CO2, CO, SO2, NOX, O2, O2WET</returns>
        public static string GetDefaultRefGasTypeCodeForPID(int lngPID)
        {
            var functionReturnValue = "";
            int lngParamGroup;

            lngParamGroup = PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup);

            if (lngParamGroup >= 100 && lngParamGroup <= 119)
            {
                functionReturnValue = "NOX";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_SO2Ppm && lngParamGroup <= 139)
            {
                functionReturnValue = "SO2";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_COPpm && lngParamGroup <= 149)
            {
                functionReturnValue = "CO";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNumPMConc && lngParamGroup <= 159)
            {
                functionReturnValue = "PM";
            }
            else if (lngParamGroup >= 160 && lngParamGroup <= 169)
            {
                functionReturnValue = "NOX";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_CO2 && lngParamGroup <= 239)
            {
                functionReturnValue = "CO2";
            }
            else if (lngParamGroup >= PIDFunctions.clngPIDGrpNum_O2 && lngParamGroup <= PIDFunctions.clngPIDGrpNum_O2Wet2)
            {
                functionReturnValue = "O2";
            }

            return functionReturnValue;
        }

        /// <summary>
        /// See if this PID is for tracking unit on-time
        /// </summary>
        /// <param name="lngPID">PID to check</param>
        /// <returns>yes or no</returns>
        public static bool IsPIDForOnTime(int lngPID)
        {
            var paramGroup = "";

            // The group is padded to three digits so the match is against whole entries of the
            // space-separated list, e.g. group 88 is looked up as "088".
            paramGroup = PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup).ToString("000");

            return VB6Helpers.Instr(cstrListOfOnTimeParamGroups, paramGroup, CompareMethod.Binary) != 0;
        }

        ///
        /// See if unit on-time calculations can use this PID
        ///
        ///   pid to test
        /// 
        /// yes or no
        /// 
        /// Determines if the parameter group within the specified PID is applicable for calulating unit on-time.
        /// 
        public static bool IsPIDForProcessCode(int lngPID) => PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup) == clngPIDGrpNum_ProcessCode;
        ///
        /// See if PID is for bias factor
        ///
        ///   pid to test
        /// 
        /// yes or no
        /// 
        /// Determines if the parameter group within the specified PID is for bias factors.
        /// 
        public static bool IsPIDForBiasFactor(int lngPID)
        {
            bool functionReturnValue = default;
            int lngParamGroup;
            lngParamGroup = PIDFunctions.GetPIDPart(lngPID, PIDPartEnum.clngPIDPart_ParamGroup);
            if (lngParamGroup == clngPIDGrpNum_NOxBAF || lngParamGroup == clngPIDGrpNum_NOxBAF_Old || lngParamGroup == clngPIDGrpNum_SO2BAF || lngParamGroup == clngPIDGrpNum_StackFlowBAF)
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        ///
        /// Determine whether specified PID is in the PID list.
        ///
        ///   comma-delmited list
        ///   pid to find
        /// 
        /// yes or no
        /// 
        /// Takes a list of short PIDs here and checks to see whether the specified PID is in the list.
        /// 
        public static bool IsPIDInList(string strPIDList, int lngPID)
        {
            string strPIDShort;
            int lngLenPIDList;
            strPIDShort = "";
            lngLenPIDList = 0;
            int lngStart = 0;
            int lngInstr = 0;
            bool blnFoundBefore = false;
            bool blnFoundAfter = false;

            // Entries are compared in short format, so the list must have been built with
            // PIDToShortStr, as AddPIDToList does.
            strPIDShort = PIDToShortStr(lngPID);
            lngLenPIDList = VB6Helpers.Len(strPIDList);

            // search for PID and make sure it's not just a piece of another PID
            lngStart = 1;
            do
            {
                blnFoundBefore = false;
                blnFoundAfter = false;
                // A match counts only when it sits between list start or a comma and list end or a
                // comma, so "1100000001" is not found inside "11100000001".
                lngInstr = VB6Helpers.Instr(lngStart, strPIDList, strPIDShort, CompareMethod.Binary);
                if (lngInstr == 0)
                {
                    return false;
                }
                // not found
                else if (lngInstr == 1)
                {
                    blnFoundBefore = true;
                }
                else if (VB6Helpers.Mid(strPIDList, lngInstr - 1, 1) == ",")
                {
                    blnFoundBefore = true;
                }

                if (lngInstr == VB6Helpers.Len(strPIDList) - VB6Helpers.Len(strPIDShort) + 1)
                {
                    blnFoundAfter = true;
                }
                else if (VB6Helpers.Mid(strPIDList, lngInstr + VB6Helpers.Len(strPIDShort), 1) == ",")
                {
                    blnFoundAfter = true;
                }

                if (blnFoundBefore & blnFoundAfter)
                {
                    return true;
                }

                // terminate scan
                lngStart = VB6Helpers.Instr(lngInstr + 1, strPIDList, ",", CompareMethod.Binary);
                if (lngStart == 0)
                {
                    return false;
                }
            }
            while (lngStart != 0);

            return false;
        }

        ///
        /// Add short PID to list of short PIDs
        ///
        ///   comma-delmited list
        ///   pid to add
        /// 
        /// modified list
        /// 
        /// Add a PID in short format on to the end of the list.
        /// 
        public static string AddPIDToList(string strPIDList, int lngPID)
        {
            string strPIDShort;
            var strPIDWork = "";

            strPIDWork = strPIDList;

            // A PID already in the list is not added again, so the list holds no duplicates.
            if (!IsPIDInList(strPIDWork, lngPID))
            {
                strPIDShort = PIDToShortStr(lngPID);
                // The first entry has no leading comma, which keeps the list format that
                // IsPIDInList relies on.
                if (VB6Helpers.Len(strPIDWork) == 0)
                {
                    strPIDList = strPIDShort;
                }
                else
                {
                    strPIDList = strPIDList + "," + strPIDShort;
                }
            }

            return strPIDList;
        }
    }
}
