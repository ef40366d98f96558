/*
 * Ranks and classifies monitor codes (0 to 84) and process codes (1 to 99). Two priority tables
 * are built lazily by Initialize on the first call to IsMonitorCode, IsProcessCode or either
 * Combine method, and they stay shared for the life of the process. In those tables a lower number
 * wins when two codes are combined, and a sentinel value marks slots with no defined code. The
 * remaining predicates are fixed switch statements over MCEnum members or raw integers, so they
 * need no initialization. ConvertDownMonitorCodeToSCAQMDMonitorCode calls IsMonitorCodeDown before
 * remapping, and MCList_MCGoodAndNotSubstituted uses IsMCGoodAndNotSubstituted to build a
 * comma-separated list.
 */
using CodeArchitects.VB6Library;

namespace ZaltaDex
{
	internal static class MonitorProcessCodeFunctions
	{
		
		/// <summary>
		/// Lies outside the range 1 to 99, so IsProcessCode returns false for it and
		/// CombineProcessCodes prefers any real process code over it.
		/// </summary>
		public const int clngBogusPC = 9999;
		/// <summary>
		/// Indexed directly by monitor code, with 85 slots for codes 0 to 84. A slot holding
		/// PriorityForNonexistentMC marks a code that does not exist, and any other value is a rank
		/// where lower wins in CombineMonitorCodes.
		/// </summary>
		private static int[] malngMCPriority;
		/// <summary>
		/// Indexed directly by process code, with 100 slots for 0 to 99. Slot 0 always keeps the
		/// sentinel, and elsewhere lower values win in CombineProcessCodes.
		/// </summary>
		private static int[] malngPCPriority;

		/// <summary>
		/// Set only at the end of Initialize, after both tables are filled. Every table-reading
		/// method checks it first.
		/// </summary>
		private static bool mblnArrayIsInitialized;
		/// <summary>
		/// No assigned monitor rank equals 2999, so IsMonitorCode can test against it. It still
		/// takes part in comparisons, though: an undefined code ranks after 18 (2990) and before 26
		/// (3020).
		/// </summary>
		private const int PriorityForNonexistentMC = 2999;

		/// <summary>
		/// No assigned process rank equals 299, so IsProcessCode can use it as the marker for codes
		/// that do not exist.
		/// </summary>
		private const int PriorityForNonexistentPC = 299;

        /// <summary>
        /// Also sizes malngMCPriority, so raising it grows the table, but any new code keeps the
        /// sentinel until Initialize assigns it a rank.
        /// </summary>
        public static int MaxMonitorCode() =>  84;
		
		
		public static int MinMonitorCode() => 0;
		
		
		/// <summary>
		/// Sizes malngPCPriority as MaxProcessCode() + 1 slots.
		/// </summary>
		public static int MaxProcessCode() => 99;

		/// <summary>
		/// Because the range starts at 1, slot 0 of malngPCPriority is never reported as a process
		/// code.
		/// </summary>
		public static int MinProcessCode() => 1;

		/// <summary>
		/// Rebuilds both tables from scratch, so a repeated call leaves the same contents.
		/// </summary>
		private static void Initialize()
		{
			int lngCode = 0;
			// The array is indexed by the raw code, so 0 to 84 needs 85 slots.
			MonitorProcessCodeFunctions.malngMCPriority = new int[MonitorProcessCodeFunctions.MaxMonitorCode() + 1];
			lngCode = 0;
			// Every slot gets the sentinel first, and only the codes assigned below become real
			// monitor codes for IsMonitorCode.
			while (lngCode <= MonitorProcessCodeFunctions.MaxMonitorCode())
			{
				MonitorProcessCodeFunctions.malngMCPriority[lngCode] = PriorityForNonexistentMC;
				lngCode = checked(lngCode + 1);
			}
			// The order of these assignments does not matter, but each value is a rank. For
			// example, 60 (1000) beats 13 (1999), which beats 78 (2003). Two codes must never
			// share a rank if the result of a combine should not depend on argument order.
			MonitorProcessCodeFunctions.malngMCPriority[60] = 1000;
			MonitorProcessCodeFunctions.malngMCPriority[68] = 1002;
			MonitorProcessCodeFunctions.malngMCPriority[64] = 1005;
			MonitorProcessCodeFunctions.malngMCPriority[65] = 1007;
			MonitorProcessCodeFunctions.malngMCPriority[39] = 1010;
			MonitorProcessCodeFunctions.malngMCPriority[32] = 1020;
			MonitorProcessCodeFunctions.malngMCPriority[29] = 1030;
			MonitorProcessCodeFunctions.malngMCPriority[23] = 1040;
			MonitorProcessCodeFunctions.malngMCPriority[13] = 1999;
			MonitorProcessCodeFunctions.malngMCPriority[78] = 2003;
			MonitorProcessCodeFunctions.malngMCPriority[59] = 2005;
			MonitorProcessCodeFunctions.malngMCPriority[24] = 2010;
			MonitorProcessCodeFunctions.malngMCPriority[30] = 2020;
			MonitorProcessCodeFunctions.malngMCPriority[15] = 2030;
			MonitorProcessCodeFunctions.malngMCPriority[20] = 2040;
			MonitorProcessCodeFunctions.malngMCPriority[25] = 2050;
			MonitorProcessCodeFunctions.malngMCPriority[14] = 2060;
			MonitorProcessCodeFunctions.malngMCPriority[79] = 2063;
			MonitorProcessCodeFunctions.malngMCPriority[74] = 2065;
			MonitorProcessCodeFunctions.malngMCPriority[11] = 2070;
			MonitorProcessCodeFunctions.malngMCPriority[12] = 2080;
			MonitorProcessCodeFunctions.malngMCPriority[16] = 2090;
			MonitorProcessCodeFunctions.malngMCPriority[17] = 2100;
			MonitorProcessCodeFunctions.malngMCPriority[19] = 2110;
			MonitorProcessCodeFunctions.malngMCPriority[37] = 2120;
			MonitorProcessCodeFunctions.malngMCPriority[27] = 2130;
			MonitorProcessCodeFunctions.malngMCPriority[33] = 2140;
			MonitorProcessCodeFunctions.malngMCPriority[58] = 2150;
			MonitorProcessCodeFunctions.malngMCPriority[66] = 2152;
			MonitorProcessCodeFunctions.malngMCPriority[62] = 2154;
			MonitorProcessCodeFunctions.malngMCPriority[63] = 2156;
			MonitorProcessCodeFunctions.malngMCPriority[31] = 2160;
			MonitorProcessCodeFunctions.malngMCPriority[67] = 2165;
			MonitorProcessCodeFunctions.malngMCPriority[34] = 2170;
			MonitorProcessCodeFunctions.malngMCPriority[21] = 2940;
			MonitorProcessCodeFunctions.malngMCPriority[28] = 2950;
			MonitorProcessCodeFunctions.malngMCPriority[22] = 2960;
			MonitorProcessCodeFunctions.malngMCPriority[72] = 2965;
			MonitorProcessCodeFunctions.malngMCPriority[77] = 2967;
			MonitorProcessCodeFunctions.malngMCPriority[71] = 2970;
			MonitorProcessCodeFunctions.malngMCPriority[70] = 2980;
			MonitorProcessCodeFunctions.malngMCPriority[18] = 2990;
			MonitorProcessCodeFunctions.malngMCPriority[26] = 3020;
			MonitorProcessCodeFunctions.malngMCPriority[52] = 3025;
			MonitorProcessCodeFunctions.malngMCPriority[51] = 3030;
			MonitorProcessCodeFunctions.malngMCPriority[81] = 3034;
			MonitorProcessCodeFunctions.malngMCPriority[80] = 3037;
			MonitorProcessCodeFunctions.malngMCPriority[50] = 3040;
			MonitorProcessCodeFunctions.malngMCPriority[48] = 3050;
			MonitorProcessCodeFunctions.malngMCPriority[49] = 3060;
			MonitorProcessCodeFunctions.malngMCPriority[47] = 3070;
			MonitorProcessCodeFunctions.malngMCPriority[46] = 3080;
			MonitorProcessCodeFunctions.malngMCPriority[44] = 3090;
			MonitorProcessCodeFunctions.malngMCPriority[43] = 3100;
			MonitorProcessCodeFunctions.malngMCPriority[42] = 3110;
			MonitorProcessCodeFunctions.malngMCPriority[84] = 3114;
			MonitorProcessCodeFunctions.malngMCPriority[83] = 3117;
			MonitorProcessCodeFunctions.malngMCPriority[41] = 3120;
			MonitorProcessCodeFunctions.malngMCPriority[40] = 3130;
			MonitorProcessCodeFunctions.malngMCPriority[45] = 3140;
			MonitorProcessCodeFunctions.malngMCPriority[35] = 3150;
			MonitorProcessCodeFunctions.malngMCPriority[36] = 3160;
			MonitorProcessCodeFunctions.malngMCPriority[82] = 3165;
			MonitorProcessCodeFunctions.malngMCPriority[57] = 3170;
			MonitorProcessCodeFunctions.malngMCPriority[56] = 3180;
			MonitorProcessCodeFunctions.malngMCPriority[55] = 3190;
			MonitorProcessCodeFunctions.malngMCPriority[53] = 3200;
			MonitorProcessCodeFunctions.malngMCPriority[54] = 3210;
			MonitorProcessCodeFunctions.malngMCPriority[75] = 3230;
			MonitorProcessCodeFunctions.malngMCPriority[61] = 3240;
			MonitorProcessCodeFunctions.malngMCPriority[38] = 3980;
			MonitorProcessCodeFunctions.malngMCPriority[73] = 3990;
			// Code 0 gets 3999, the largest rank, so it loses to every other code from 1 to 84 in
			// CombineMonitorCodes, including undefined ones at 2999.
			MonitorProcessCodeFunctions.malngMCPriority[0] = 3999;
			MonitorProcessCodeFunctions.malngPCPriority = new int[MonitorProcessCodeFunctions.MaxProcessCode() + 1];
			lngCode = 0;
			// Fills slots 0 through 99 with the process sentinel before the real ranks are
			// written.
			while (lngCode <= MonitorProcessCodeFunctions.MaxProcessCode())
			{
				MonitorProcessCodeFunctions.malngPCPriority[lngCode] = PriorityForNonexistentPC;
				lngCode = checked(lngCode + 1);
			}
			// Codes 1 to 7 rank first, then 90 to 99, then 8, 9 and 13. For example, combining 8
			// (208) with 90 (190) yields 90.
			MonitorProcessCodeFunctions.malngPCPriority[1] = 101;
			MonitorProcessCodeFunctions.malngPCPriority[2] = 102;
			MonitorProcessCodeFunctions.malngPCPriority[3] = 103;
			MonitorProcessCodeFunctions.malngPCPriority[4] = 104;
			MonitorProcessCodeFunctions.malngPCPriority[5] = 105;
			MonitorProcessCodeFunctions.malngPCPriority[6] = 106;
			MonitorProcessCodeFunctions.malngPCPriority[7] = 107;
			MonitorProcessCodeFunctions.malngPCPriority[90] = 190;
			MonitorProcessCodeFunctions.malngPCPriority[91] = 191;
			MonitorProcessCodeFunctions.malngPCPriority[92] = 192;
			MonitorProcessCodeFunctions.malngPCPriority[93] = 193;
			MonitorProcessCodeFunctions.malngPCPriority[94] = 194;
			MonitorProcessCodeFunctions.malngPCPriority[95] = 195;
			MonitorProcessCodeFunctions.malngPCPriority[96] = 196;
			MonitorProcessCodeFunctions.malngPCPriority[97] = 197;
			MonitorProcessCodeFunctions.malngPCPriority[98] = 198;
			MonitorProcessCodeFunctions.malngPCPriority[99] = 199;
			MonitorProcessCodeFunctions.malngPCPriority[8] = 208;
			MonitorProcessCodeFunctions.malngPCPriority[9] = 209;
			MonitorProcessCodeFunctions.malngPCPriority[13] = 213;
			// Setting the flag last means the tables are complete before any caller skips
			// Initialize.
			MonitorProcessCodeFunctions.mblnArrayIsInitialized = true;
		}

		/// <summary>
		/// Values below 0 or above 84 are rejected before the table is indexed, so no out-of-range
		/// read happens. Inside the range, only slots given a real rank count.
		/// </summary>
		public static bool IsMonitorCode(MCEnum lngCode)
		{
			bool result;
			if (!MonitorProcessCodeFunctions.mblnArrayIsInitialized)
			{
				MonitorProcessCodeFunctions.Initialize();
			}
			if ((int)lngCode >= MonitorProcessCodeFunctions.MinMonitorCode() && (int)lngCode <= MonitorProcessCodeFunctions.MaxMonitorCode())
			{
				result = MonitorProcessCodeFunctions.malngMCPriority[(int)lngCode] != PriorityForNonexistentMC;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only the listed substitute members return true. The long false list and the default
		/// branch give the same answer, so MC_Normal and any unlisted or undefined value also
		/// return false.
		/// </summary>
		public static bool IsMonitorCodeSubstitutedData(MCEnum lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case MCEnum.MC_DBSubstitute_Derived:
			case MCEnum.MC_Substitute_AvgHBHA:
			case MCEnum.MC_Substitute_AvgXHrsBA:
			case MCEnum.MC_Substitute_30DayMax:
			case MCEnum.MC_Substitute_365DayMax:
			case MCEnum.MC_Substitute_MaxSinceCert:
			case MCEnum.MC_Substitute_Other:
			case MCEnum.MC_Substitute_75Initial:
			case MCEnum.MC_Substitute_75LookBackAvg:
			case MCEnum.MC_Substitute_75_95Percent:
			case MCEnum.MC_Substitute_75_90Percent:
			case MCEnum.MC_Substitute_75LookBackMax:
			case MCEnum.MC_Substitute_MaxPotential:
			case MCEnum.MC_Substitute_Manual:
			case MCEnum.MC_Substitute_75MaxControlled:
			case MCEnum.MC_Substitute_75LookBackMaxX125:
			case MCEnum.MC_Substitute_ThisPeriodAvg:
			case MCEnum.MC_Substitute_LookbackAvg:
				result = true;
				break;
			case MCEnum.MC_Stored_Intermediate:
			case MCEnum.MC_HourlyDataCap:
			case MCEnum.MC_UnusedSubValue:
			case MCEnum.MC_DataDoesNotExistInDB:
			case MCEnum.MC_DataDoesNotExistInDBValid:
			case MCEnum.MC_CalOrMaint:
			case MCEnum.MC_Calibration:
			case MCEnum.MC_Maintenance:
			case MCEnum.MC_OutOfRange:
			case MCEnum.MC_ProcessUp:
			case MCEnum.MC_ProcessUpCapped:
			case MCEnum.MC_Filled:
			case MCEnum.MC_DownHourMissingData:
			case MCEnum.MC_ProcessDown:
			case MCEnum.MC_TimeshareDown:
			case MCEnum.MC_CalAndDown:
			case MCEnum.MC_ValueOORDown:
			case MCEnum.MC_DownHistData:
			case MCEnum.MC_Invalid:
			case MCEnum.MC_NoValueForConstant:
			case MCEnum.MC_ValidWithCalMaintQuads:
			case MCEnum.MC_ValueOORCalHr:
			case MCEnum.MC_ValueOORMaint:
			case MCEnum.MC_Excluded:
			case MCEnum.MC_DarsMalf:
			case MCEnum.MC_CommError:
			case MCEnum.MC_RealtimeDataUnavailable:
			case MCEnum.MC_RealtimeDataExpired:
			case MCEnum.MC_90DayOlderData:
			case MCEnum.MC_DownNA:
			case MCEnum.MC_SCAQMDUnitOffline:
			case MCEnum.MC_SCAQMDValidUnder10Pct:
			case MCEnum.MC_SCAQMDValid10Pct:
			case MCEnum.MC_SCAQMDValidOver95Pct:
			case MCEnum.MC_SCAQMDValid95PctValue:
			case MCEnum.MC_SCAQMDUnitOfflineUnder5Pct:
			case MCEnum.MC_ProcessDownMaint:
			case MCEnum.MC_ProcessDownBackflush:
			case MCEnum.MC_DiluentCap:
			case MCEnum.MC_200PctValue:
			case MCEnum.MC_DownNA68:
			case MCEnum.MC_200PctValueHistData:
			case MCEnum.MC_ValidHistData:
				result = false;
				break;
			default: result = false; break;
			}
			return result;
		}

		/// <summary>
		/// True only for the nine listed members. Every other value, listed or not, returns false.
		/// ConvertDownMonitorCodeToSCAQMDMonitorCode relies on this test to decide whether to
		/// remap.
		/// </summary>
		public static bool IsMonitorCodeDown(MCEnum lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case MCEnum.MC_ProcessDown:
			case MCEnum.MC_TimeshareDown:
			case MCEnum.MC_CalAndDown:
			case MCEnum.MC_ValueOORDown:
			case MCEnum.MC_DownHistData:
			case MCEnum.MC_DownNA:
			case MCEnum.MC_ProcessDownMaint:
			case MCEnum.MC_ProcessDownBackflush:
			case MCEnum.MC_DownNA68:
				result = true;
				break;
			case MCEnum.MC_Normal:
			case MCEnum.MC_DownHourMissingData:
			case MCEnum.MC_200PctValue:
			case MCEnum.MC_Stored_Intermediate:
			case MCEnum.MC_HourlyDataCap:
			case MCEnum.MC_UnusedSubValue:
			case MCEnum.MC_DataDoesNotExistInDB:
			case MCEnum.MC_CalOrMaint:
			case MCEnum.MC_Calibration:
			case MCEnum.MC_Maintenance:
			case MCEnum.MC_OutOfRange:
			case MCEnum.MC_ProcessUp:
			case MCEnum.MC_ProcessUpCapped:
			case MCEnum.MC_Filled:
			case MCEnum.MC_Invalid:
			case MCEnum.MC_DataDoesNotExistInDBValid:
			case MCEnum.MC_NoValueForConstant:
			case MCEnum.MC_ValidWithCalMaintQuads:
			case MCEnum.MC_ValueOORCalHr:
			case MCEnum.MC_ValueOORMaint:
			case MCEnum.MC_Excluded:
			case MCEnum.MC_DarsMalf:
			case MCEnum.MC_CommError:
			case MCEnum.MC_RealtimeDataUnavailable:
			case MCEnum.MC_RealtimeDataExpired:
			case MCEnum.MC_90DayOlderData:
			case MCEnum.MC_DiluentCap:
			case MCEnum.MC_Substitute_AvgHBHA:
			case MCEnum.MC_Substitute_AvgXHrsBA:
			case MCEnum.MC_Substitute_30DayMax:
			case MCEnum.MC_Substitute_365DayMax:
			case MCEnum.MC_Substitute_MaxSinceCert:
			case MCEnum.MC_Substitute_Other:
			case MCEnum.MC_Substitute_75Initial:
			case MCEnum.MC_Substitute_75LookBackAvg:
			case MCEnum.MC_Substitute_75_95Percent:
			case MCEnum.MC_Substitute_75_90Percent:
			case MCEnum.MC_Substitute_75LookBackMax:
			case MCEnum.MC_Substitute_MaxPotential:
			case MCEnum.MC_Substitute_Manual:
			case MCEnum.MC_Substitute_75MaxControlled:
			case MCEnum.MC_Substitute_75LookBackMaxX125:
			case MCEnum.MC_Substitute_ThisPeriodAvg:
			case MCEnum.MC_Substitute_LookbackAvg:
			case MCEnum.MC_DBSubstitute_Derived:
			case MCEnum.MC_SCAQMDUnitOffline:
			case MCEnum.MC_SCAQMDValidUnder10Pct:
			case MCEnum.MC_SCAQMDValid10Pct:
			case MCEnum.MC_SCAQMDValidOver95Pct:
			case MCEnum.MC_SCAQMDValid95PctValue:
			case MCEnum.MC_SCAQMDUnitOfflineUnder5Pct:
			case MCEnum.MC_200PctValueHistData:
			case MCEnum.MC_ValidHistData:
				result = false;
				break;
			default: result = false; break;
			}
			return result;
		}

		/// <summary>
		/// Returns true for normal and valid codes, every MC_Substitute_* member,
		/// MC_DBSubstitute_Derived and the six SCAQMD codes. Calibration, maintenance, down,
		/// invalid and missing-data codes return false, as does anything unlisted.
		/// </summary>
		public static bool IsMonitorCodeGood(MCEnum lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case MCEnum.MC_Normal:
			case MCEnum.MC_200PctValue:
			case MCEnum.MC_200PctValueHistData:
			case MCEnum.MC_ValidHistData:
			case MCEnum.MC_DiluentCap:
			case MCEnum.MC_DataDoesNotExistInDBValid:
			case MCEnum.MC_ValidWithCalMaintQuads:
			case MCEnum.MC_Substitute_AvgHBHA:
			case MCEnum.MC_Substitute_AvgXHrsBA:
			case MCEnum.MC_Substitute_30DayMax:
			case MCEnum.MC_Substitute_365DayMax:
			case MCEnum.MC_Substitute_MaxSinceCert:
			case MCEnum.MC_Substitute_Other:
			case MCEnum.MC_Substitute_75Initial:
			case MCEnum.MC_Substitute_75LookBackAvg:
			case MCEnum.MC_Substitute_75_95Percent:
			case MCEnum.MC_Substitute_75_90Percent:
			case MCEnum.MC_Substitute_75LookBackMax:
			case MCEnum.MC_Substitute_MaxPotential:
			case MCEnum.MC_Substitute_Manual:
			case MCEnum.MC_Substitute_75MaxControlled:
			case MCEnum.MC_Substitute_75LookBackMaxX125:
			case MCEnum.MC_Substitute_ThisPeriodAvg:
			case MCEnum.MC_Substitute_LookbackAvg:
				result = true;
				break;
			case MCEnum.MC_Stored_Intermediate:
			case MCEnum.MC_HourlyDataCap:
			case MCEnum.MC_UnusedSubValue:
			case MCEnum.MC_DataDoesNotExistInDB:
			case MCEnum.MC_CalOrMaint:
			case MCEnum.MC_Calibration:
			case MCEnum.MC_Maintenance:
			case MCEnum.MC_OutOfRange:
			case MCEnum.MC_ProcessUp:
			case MCEnum.MC_ProcessUpCapped:
			case MCEnum.MC_Filled:
			case MCEnum.MC_DownHourMissingData:
			case MCEnum.MC_ProcessDown:
			case MCEnum.MC_TimeshareDown:
			case MCEnum.MC_CalAndDown:
			case MCEnum.MC_ValueOORDown:
			case MCEnum.MC_DownHistData:
			case MCEnum.MC_Invalid:
			case MCEnum.MC_NoValueForConstant:
			case MCEnum.MC_ValueOORCalHr:
			case MCEnum.MC_ValueOORMaint:
			case MCEnum.MC_Excluded:
			case MCEnum.MC_DarsMalf:
			case MCEnum.MC_CommError:
			case MCEnum.MC_RealtimeDataUnavailable:
			case MCEnum.MC_RealtimeDataExpired:
			case MCEnum.MC_90DayOlderData:
			case MCEnum.MC_DownNA:
			case MCEnum.MC_ProcessDownMaint:
			case MCEnum.MC_ProcessDownBackflush:
			case MCEnum.MC_DownNA68:
				result = false;
				break;
			// Handled separately from the other substitutes but gives the same result, so it
			// counts as good here even though IsMCGoodAndNotSubstituted rejects it.
			case MCEnum.MC_DBSubstitute_Derived:
				result = true;
				break;
			case MCEnum.MC_SCAQMDUnitOffline:
			case MCEnum.MC_SCAQMDUnitOfflineUnder5Pct:
			case MCEnum.MC_SCAQMDValidUnder10Pct:
			case MCEnum.MC_SCAQMDValid10Pct:
			case MCEnum.MC_SCAQMDValidOver95Pct:
			case MCEnum.MC_SCAQMDValid95PctValue:
				result = true;
				break;
			default: result = false; break;
			}
			return result;
		}

		/// <summary>
		/// Narrower than IsMonitorCodeGood. Every substitute member, MC_DBSubstitute_Derived and
		/// MC_DataDoesNotExistInDBValid return false here even though IsMonitorCodeGood accepts
		/// them, while the six SCAQMD codes stay true.
		/// </summary>
		public static bool IsMCGoodAndNotSubstituted(MCEnum lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case MCEnum.MC_Normal:
			case MCEnum.MC_200PctValue:
			case MCEnum.MC_200PctValueHistData:
			case MCEnum.MC_ValidHistData:
			case MCEnum.MC_DiluentCap:
			case MCEnum.MC_ValidWithCalMaintQuads:
				result = true;
				break;
			case MCEnum.MC_Stored_Intermediate:
			case MCEnum.MC_HourlyDataCap:
			case MCEnum.MC_UnusedSubValue:
			case MCEnum.MC_DataDoesNotExistInDB:
			case MCEnum.MC_DataDoesNotExistInDBValid:
			case MCEnum.MC_CalOrMaint:
			case MCEnum.MC_Calibration:
			case MCEnum.MC_Maintenance:
			case MCEnum.MC_OutOfRange:
			case MCEnum.MC_ProcessUp:
			case MCEnum.MC_ProcessUpCapped:
			case MCEnum.MC_Filled:
			case MCEnum.MC_DownHourMissingData:
			case MCEnum.MC_ProcessDown:
			case MCEnum.MC_TimeshareDown:
			case MCEnum.MC_CalAndDown:
			case MCEnum.MC_ValueOORDown:
			case MCEnum.MC_DownHistData:
			case MCEnum.MC_Invalid:
			case MCEnum.MC_NoValueForConstant:
			case MCEnum.MC_ValueOORCalHr:
			case MCEnum.MC_ValueOORMaint:
			case MCEnum.MC_Excluded:
			case MCEnum.MC_DarsMalf:
			case MCEnum.MC_CommError:
			case MCEnum.MC_RealtimeDataUnavailable:
			case MCEnum.MC_RealtimeDataExpired:
			case MCEnum.MC_90DayOlderData:
			case MCEnum.MC_DownNA:
			case MCEnum.MC_ProcessDownMaint:
			case MCEnum.MC_ProcessDownBackflush:
			case MCEnum.MC_DownNA68:
				result = false;
				break;
			case MCEnum.MC_SCAQMDUnitOffline:
			case MCEnum.MC_SCAQMDUnitOfflineUnder5Pct:
			case MCEnum.MC_SCAQMDValidUnder10Pct:
			case MCEnum.MC_SCAQMDValid10Pct:
			case MCEnum.MC_SCAQMDValidOver95Pct:
			case MCEnum.MC_SCAQMDValid95PctValue:
				result = true;
				break;
			default: result = false; break;
			}
			return result;
		}

		/// <summary>
		/// Walks every integer from 0 to 84 in ascending order, casting each to MCEnum, including
		/// values with no named member. It joins those that pass IsMCGoodAndNotSubstituted with
		/// commas and no trailing separator; if only 3 and 7 passed, the result would be "3,7". The
		/// string is rebuilt on every call.
		/// </summary>
		public static string MCList_MCGoodAndNotSubstituted()
		{
			string str = "";
			if (VB6Helpers.Len(str) == 0)
			{
				int i = MonitorProcessCodeFunctions.MinMonitorCode();
				while (i <= MonitorProcessCodeFunctions.MaxMonitorCode())
				{
					if (MonitorProcessCodeFunctions.IsMCGoodAndNotSubstituted((MCEnum)i))
					{
						// The first match is written without a leading comma, and each later match
						// is appended after one.
						if (VB6Helpers.Len(str) > 0)
						{
							str = str + "," + VB6Helpers.CStr(i);
						}
						else
						{
							str = VB6Helpers.CStr(i);
						}
					}
					i = checked(i + 1);
				}
			}
			return str;
		}

		/// <summary>
		/// Compares the underlying integer, so only the values 53 and 54 return true.
		/// </summary>
		public static bool IsMCOnlineOfflineStatusUncertain(MCEnum lngCode) => (int)lngCode >= 53 && (int)lngCode <= 54;

		/// <summary>
		/// True only for the seven communication and missing-data members listed first. Every other
		/// value, including unlisted ones through the default, returns false.
		/// </summary>
		public static bool IsMonitorCodeUnknownUnitStatus(MCEnum lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case MCEnum.MC_DarsMalf:
			case MCEnum.MC_CommError:
			case MCEnum.MC_RealtimeDataUnavailable:
			case MCEnum.MC_RealtimeDataExpired:
			case MCEnum.MC_DataDoesNotExistInDB:
			case MCEnum.MC_DataDoesNotExistInDBValid:
			case MCEnum.MC_NoValueForConstant:
				result = true;
				break;
			case MCEnum.MC_Normal:
			case MCEnum.MC_Stored_Intermediate:
			case MCEnum.MC_HourlyDataCap:
			case MCEnum.MC_UnusedSubValue:
			case MCEnum.MC_CalOrMaint:
			case MCEnum.MC_Calibration:
			case MCEnum.MC_Maintenance:
			case MCEnum.MC_OutOfRange:
			case MCEnum.MC_ProcessUp:
			case MCEnum.MC_ProcessUpCapped:
			case MCEnum.MC_Filled:
			case MCEnum.MC_DownHourMissingData:
			case MCEnum.MC_ProcessDown:
			case MCEnum.MC_TimeshareDown:
			case MCEnum.MC_CalAndDown:
			case MCEnum.MC_ValueOORDown:
			case MCEnum.MC_DownHistData:
			case MCEnum.MC_Invalid:
			case MCEnum.MC_ValidWithCalMaintQuads:
			case MCEnum.MC_ValueOORCalHr:
			case MCEnum.MC_ValueOORMaint:
			case MCEnum.MC_Excluded:
			case MCEnum.MC_90DayOlderData:
			case MCEnum.MC_200PctValue:
			case MCEnum.MC_DiluentCap:
			case MCEnum.MC_Substitute_AvgHBHA:
			case MCEnum.MC_Substitute_AvgXHrsBA:
			case MCEnum.MC_Substitute_30DayMax:
			case MCEnum.MC_Substitute_365DayMax:
			case MCEnum.MC_Substitute_MaxSinceCert:
			case MCEnum.MC_Substitute_Other:
			case MCEnum.MC_Substitute_75Initial:
			case MCEnum.MC_Substitute_75LookBackAvg:
			case MCEnum.MC_Substitute_75_95Percent:
			case MCEnum.MC_Substitute_75_90Percent:
			case MCEnum.MC_Substitute_75LookBackMax:
			case MCEnum.MC_Substitute_MaxPotential:
			case MCEnum.MC_Substitute_Manual:
			case MCEnum.MC_Substitute_75MaxControlled:
			case MCEnum.MC_Substitute_75LookBackMaxX125:
			case MCEnum.MC_Substitute_ThisPeriodAvg:
			case MCEnum.MC_Substitute_LookbackAvg:
			case MCEnum.MC_DBSubstitute_Derived:
			case MCEnum.MC_DownNA:
			case MCEnum.MC_SCAQMDUnitOffline:
			case MCEnum.MC_200PctValueHistData:
			case MCEnum.MC_ValidHistData:
			case MCEnum.MC_SCAQMDValidUnder10Pct:
			case MCEnum.MC_SCAQMDValid10Pct:
			case MCEnum.MC_SCAQMDValidOver95Pct:
			case MCEnum.MC_SCAQMDValid95PctValue:
			case MCEnum.MC_SCAQMDUnitOfflineUnder5Pct:
			case MCEnum.MC_ProcessDownMaint:
			case MCEnum.MC_ProcessDownBackflush:
			case MCEnum.MC_DownNA68:
				result = false;
				break;
			default: result = false; break;
			}
			return result;
		}

		/// <summary>
		/// Takes a raw integer rather than MCEnum. Only the nine listed values return true, and the
		/// explicit false cases match the default.
		/// </summary>
		public static bool IsMonitorCodeSpecificToSCAQMD(int lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case 53:
			case 54:
			case 55:
			case 56:
			case 57:
			case 58:
			case 62:
			case 66:
			case 82:
				result = true;
				break;
			case 59:
			case 60:
			case 61:
			case 63:
			case 64:
			case 65:
				result = false;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// True only for the seven listed integers. It does not check the range, so anything else,
		/// including negative numbers, returns false.
		/// </summary>
		public static bool IsMonitorCodeSCAQMDCalOrMaint(int lngCode)
		{
			bool result;
			switch (lngCode)
			{
			case 14:
			case 15:
			case 20:
			case 29:
			case 62:
			case 64:
			case 79:
				result = true;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// Blocks only 70, 71, 72, 73 and 77. Every other integer, even one outside 0 to 84 or a
		/// code IsMonitorCode rejects, is reported as allowed.
		/// </summary>
		public static bool IsMonitorCodeOkForUserToUseInEditor(int lngCode) => !((lngCode >= 70 && lngCode <= 73) || lngCode == 77);

		/// <summary>
		/// Returns whichever code has the lower rank in malngMCPriority, and lngCode1 on a tie, so
		/// combining a code with itself returns it unchanged. For example, 64 (1005) and 24 (2010)
		/// give 64. Both arguments must lie in 0 to 84, because the table is indexed without a
		/// range check.
		/// </summary>
		public static MCEnum CombineMonitorCodes(MCEnum lngCode1, MCEnum lngCode2)
		{
			MCEnum result;
			if (!MonitorProcessCodeFunctions.mblnArrayIsInitialized)
			{
				MonitorProcessCodeFunctions.Initialize();
			}
			if (MonitorProcessCodeFunctions.malngMCPriority[(int)lngCode1] <= MonitorProcessCodeFunctions.malngMCPriority[(int)lngCode2])
			{
				result = lngCode1;
				return result;
			}
			result = lngCode2;
			return result;
		}

		/// <summary>
		/// Same pattern as IsMonitorCode: the range 1 to 99 is checked first, then the slot must
		/// hold a real rank instead of the 299 sentinel.
		/// </summary>
		public static bool IsProcessCode(PCEnum lngCode)
		{
			bool result;
			if (!MonitorProcessCodeFunctions.mblnArrayIsInitialized)
			{
				MonitorProcessCodeFunctions.Initialize();
			}
			if ((int)lngCode >= MonitorProcessCodeFunctions.MinProcessCode() && (int)lngCode <= MonitorProcessCodeFunctions.MaxProcessCode())
			{
				result = MonitorProcessCodeFunctions.malngPCPriority[(int)lngCode] != PriorityForNonexistentPC;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Tries three rules in order. If both codes are valid, the lower rank wins, with lngCode1
		/// winning ties. If only one is valid, that one is returned. If neither is valid, the
		/// smaller integer is returned, so 10 and 50 give 10 and clngBogusPC loses to any smaller
		/// invalid value.
		/// </summary>
		public static PCEnum CombineProcessCodes(PCEnum lngCode1, PCEnum lngCode2)
		{
			PCEnum result;
			if (!MonitorProcessCodeFunctions.mblnArrayIsInitialized)
			{
				MonitorProcessCodeFunctions.Initialize();
			}
			// Uses the non-short-circuit & operator, so IsProcessCode runs for both arguments.
			// Both must be valid before their table slots are compared.
			if (MonitorProcessCodeFunctions.IsProcessCode(lngCode1) & MonitorProcessCodeFunctions.IsProcessCode(lngCode2))
			{
				if (MonitorProcessCodeFunctions.malngPCPriority[(int)lngCode1] <= MonitorProcessCodeFunctions.malngPCPriority[(int)lngCode2])
				{
					result = lngCode1;
					return result;
				}
				result = lngCode2;
				return result;
			}
			if (MonitorProcessCodeFunctions.IsProcessCode(lngCode1))
			{
				result = lngCode1;
				return result;
			}
			if (MonitorProcessCodeFunctions.IsProcessCode(lngCode2))
			{
				result = lngCode2;
				return result;
			}
			// Reached only when neither code is valid. Equal values return lngCode2, which is the
			// same code.
			if ((int)lngCode1 < (int)lngCode2)
				result = lngCode1;
			else
				result = lngCode2;
			return result;
		}

		/// <summary>
		/// Accepts Empty, a single numeric value or an array. Empty and a non-numeric scalar give
		/// false, and a numeric scalar is compared directly after CInt.
		/// </summary>
		public static bool IsMCOrPCInList(int lngCode, object varList)
		{
			bool result = false;
			int i = 0;
			dynamic list = varList;
			if (VB6Helpers.IsEmpty(list))
			{
				return result;
			}
			// Anything that is not an array, including null, is handled as a single value.
			if (!(list != null && VB6Helpers.IsArray(list)))
			{
				if (!VB6Helpers.IsNumeric(list))
				{
					return result;
				}
				return VB6Helpers.CBool(lngCode == VB6Helpers.CInt(list));
			}
			// Honours the array's own lower bound, so arrays that do not start at 0 are scanned in
			// full.
			for (i = VB6Helpers.LBound(list); i <= VB6Helpers.UBound(list); i++)
			{
				// A non-numeric element stops the scan with false, even if a later element would
				// match. For example, with the list {5, non-numeric, 7}, code 7 gives false.
				if (!VB6Helpers.IsNumeric(list[i]))
				{
					return result;
				}
				// The first match ends the loop, so duplicates in the list do not matter.
				if (lngCode == VB6Helpers.CInt(list[i]))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Codes that IsMonitorCodeDown rejects are returned unchanged. Down codes are mapped
		/// through the switch, and any down code without its own case becomes 18.
		/// </summary>
		public static int ConvertDownMonitorCodeToSCAQMDMonitorCode(int lngCode)
		{
			int result;
			if (MonitorProcessCodeFunctions.IsMonitorCodeDown((MCEnum)lngCode))
			{
				// Each case maps one integer to another; for example, a down code of 29 becomes
				// 14. These cases apply only when the integer also passes IsMonitorCodeDown once
				// cast to MCEnum.
				switch (lngCode)
				{
				case 13:
					result = 53;
					break;
				case 23:
					result = 30;
					break;
				case 29:
					result = 14;
					break;
				case 32:
					result = 31;
					break;
				case 39:
					result = 38;
					break;
				case 64:
					result = 62;
					break;
				case 65:
					result = 25;
					break;
				default:
					result = 18;
					break;
				}
			}
			else
			{
				result = lngCode;
			}
			return result;
		}
	}
}
