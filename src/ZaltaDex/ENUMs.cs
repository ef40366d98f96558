/*
 * Declares six unrelated internal enumerations for ZaltaDex: MCEnum, PCEnum, PIDPartEnum,
 * PIDTimeTypeEnum, TimeFormatEnum and UFFirstDayOfWeekEnum. None has any behaviour; each is only a
 * set of named integers. Several reuse a number through alias members, and several skip numbers,
 * so callers must compare by value and not assume members run densely from zero.
 */
namespace ZaltaDex
{
    /// <summary>
    /// The numbering has gaps: nothing is numbered 1 through 10, 69 or 76. Code that indexes an
    /// array by these values, or loops across a numeric range, has to allow for the unnamed
    /// numbers.
    /// </summary>
    internal enum MCEnum
    {
        MC_Normal = 0,
        MC_PrimaryDrift = 11,
        MC_AncillaryDrift = 12,
        MC_ProcessDown = 13,
        MC_Calibration = 14,
        MC_PrevMaint = 15,
        MC_PrimaryMalf = 16,
        MC_AncillaryMalf = 17,
        MC_DarsMalf = 18,
        MC_SampleMalf = 19,
        MC_CorrMaint = 20,
        MC_Other = 21,
        MC_CommError = 22,
        MC_TimeshareDown = 23,
        MC_TimeshareCal = 24,
        MC_Backflush = 25,
        MC_DBSubstitute_Derived = 26,
        MC_BadODBCData = 27,
        MC_FormulaInputOOR = 28,
        MC_CalAndDown = 29,
        MC_Timeshare = 30,
        MC_ValueOOR = 31,
        MC_ValueOORDown = 32,
        MC_DataNotQA = 33,
        MC_InsufficientData = 34,
        MC_200PctValue = 35,
        MC_200PctValueHistData = 36,
        MC_InvalidHistData = 37,
        MC_ValidHistData = 38,
        MC_DownHistData = 39,
        MC_Substitute_AvgHBHA = 40,
        MC_Substitute_AvgXHrsBA = 41,
        MC_Substitute_30DayMax = 42,
        MC_Substitute_365DayMax = 43,
        MC_Substitute_MaxSinceCert = 44,
        MC_Substitute_Other = 45,
        MC_Substitute_75Initial = 46,
        MC_Substitute_75LookBackAvg = 47,
        MC_Substitute_75_95Percent = 48,
        MC_Substitute_75_90Percent = 49,
        MC_Substitute_75LookBackMax = 50,
        MC_Substitute_MaxPotential = 51,
        MC_Substitute_Manual = 52,
        MC_SCAQMDUnitOffline = 53,
        MC_SCAQMDUnitOfflineUnder5Pct = 54,
        MC_SCAQMDValidUnder10Pct = 55,
        MC_SCAQMDValid10Pct = 56,
        MC_SCAQMDValidOver95Pct = 57,
        MC_SCAQMDInvalidOver95Pct = 58,
        MC_Invalid_NoHDROverwrite = 59,
        MC_DownNA = 60,
        MC_DiluentCap = 61,
        MC_SCAQMDUnitOfflineMaint = 62,
        MC_TooManyPartialHours = 63,
        MC_ProcessDownMaint = 64,
        MC_ProcessDownBackflush = 65,
        MC_SCAQMDInvalidNeeds10Pct = 66,
        MC_NoSampleAvailable = 67,
        MC_DownNA68 = 68,
        MC_RealtimeDataUnavailable = 70,
        MC_RealtimeDataExpired = 71,
        MC_DataDoesNotExistInDB = 72,
        MC_DataDoesNotExistInDBValid = 73,
        MC_OOC4xPS = 74,
        MC_ValidWithCalMaintQuads = 75,
        MC_NoValueForConstant = 77,
        MC_ManualDataSubstNeeded = 78,
        MC_CalMaintHistData = 79,
        MC_Substitute_75MaxControlled = 80,
        MC_Substitute_75LookBackMaxX125 = 81,
        MC_SCAQMDValid95PctValue = 82,
        MC_Substitute_ThisPeriodAvg = 83,
        MC_Substitute_LookbackAvg = 84,
        /// <summary>
        /// These three aliases share 0, 13 and 18 with MC_Normal, MC_ProcessDown and MC_DarsMalf. A
        /// stored 13 cannot show which name was meant, and Enum.ToString may return either name for
        /// it.
        /// </summary>
        MC_LowestPriorityGood = MC_Normal,
        MC_LowestPriorityDown = MC_ProcessDown,
        MC_LowestPriorityInvalid = MC_DarsMalf,
        /// <summary>
        /// The codes below lie above MaxMonitorCode, so IsMonitorCode reports them as not real
        /// monitor codes and CombineMonitorCodes must not be given them.
        /// </summary>
        MC_Stored_Intermediate = 85,
        MC_HourlyDataCap = 86,
        MC_UnusedSubValue = 87,
        MC_CalOrMaint = 88,
        MC_Maintenance = 89,
        MC_OutOfRange = 90,
        MC_ProcessUp = 91,
        MC_ProcessUpCapped = 92,
        MC_Filled = 93,
        MC_DownHourMissingData = 94,
        MC_Invalid = 95,
        MC_ValueOORCalHr = 96,
        MC_ValueOORMaint = 97,
        MC_Excluded = 98,
        MC_90DayOlderData = 99
}

}
namespace ZaltaDex
{
    /// <summary>
    /// PC_Normal is 8, not 0. A default-initialised PCEnum therefore holds 0, which no member
    /// names.
    /// </summary>
    internal enum PCEnum
    {
        PC_Normal = 8,
        PC_ChangingFuels = 1,
        PC_ControlEquipMalf = 2,
        PC_Startup = 3,
        PC_Shutdown = 4,
        PC_ChangingLevel = 5,
        PC_CleanProcessEquip = 6,
        PC_CleanControlEquip = 7,
        PC_Other = 9,
        PC_ProcessDown = 13,
        PC_Other90 = 90,
        PC_Other91 = 91,
        PC_Other92 = 92,
        PC_Other93 = 93,
        PC_Other94 = 94,
        PC_Other95 = 95,
        PC_Other96 = 96,
        PC_Other97 = 97,
        PC_Other98 = 98,
        PC_Other99 = 99,
        PC_HDROffset = 100,
        PC_ChangeOnTriggerOffset = 200
    }
}
namespace ZaltaDex
{
    internal enum PIDPartEnum
    {
        /// <summary>
        /// Members are listed in the order of the parts within a PID; their numbers do not follow
        /// that order.
        /// </summary>
        clngPIDPart_Unit = 1,
        clngPIDPart_ParamGroup = 2,
        clngPIDPart_TimeType = 5,
        clngPIDPart_Regs = 4,
        clngPIDPart_GroupItem = 3,
        /// <summary>
        /// This is the negative of clngPIDPart_TimeType (5). Its name ties it to
        /// clngPIDTimeType_InFreqRT7 and clngPIDTimeType_InFreqRT8 in PIDTimeTypeEnum.
        /// </summary>
        clngPIDPart_TimeType_Either7Or8 = -5
}

}
namespace ZaltaDex
{
    internal enum PIDTimeTypeEnum
    {
        clngPIDTimeType_None = 0,
        clngPIDTimeType_RT = 1,
        clngPIDTimeType_ShortAvg = 2,
        clngPIDTimeType_LongAvg = 3,
        clngPIDTimeType_DerivedAvg = 4,
        clngPIDTimeType_Event = 5,
        clngPIDTimeType_InFreqRT7 = 7,
        clngPIDTimeType_InFreqRT8 = 8,
        /// <summary>
        /// These Min and Max aliases span 0 to 8, but no member is numbered 6. A value between them
        /// is not always a named time type.
        /// </summary>
        clngPIDMinTimeType = clngPIDTimeType_None,
        clngPIDMaxTimeType = clngPIDTimeType_InFreqRT8
}

}
namespace ZaltaDex
{
    /// <summary>
    /// The negative values sit below the zero-based hour formats, and the formats whose names
    /// include a date start at 10, so 3 through 9 are unnamed.
    /// </summary>
    internal enum TimeFormatEnum
    {
        TimeFormat_LongTime = -3,
        TimeFormat_MediumTime = -2,
        TimeFormat_ShortTime = -1,
        TimeFormat_HourMinute = 0,
        TimeFormat_HourMinuteSecond = 1,
        TimeFormat_Hour = 2,
        TimeFormat_ShortDateHourMinute = 10,
        TimeFormat_ShortDateHourMinuteSecond = 11,
        TimeFormat_ShortDateHour = 12,
        TimeFormat_ShortDate = 13
    }
}
namespace ZaltaDex
{
    internal enum UFFirstDayOfWeekEnum
    {
        /// <summary>
        /// Zero picks no particular day; only 1 and 2 name a day.
        /// </summary>
        UFFirstDayOfWeek_UseDefault = 0,
        UFFirstDayOfWeek_Sunday = 1,
        UFFirstDayOfWeek_Monday = 2
}

}
