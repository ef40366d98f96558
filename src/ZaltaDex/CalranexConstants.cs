/*
 * Defines named values shared across a larger program. Most are compile-time constants: time spans
 * in seconds and minutes, GUID identifiers, web page names, executable names, command-line
 * switches for several tools, database table, field and lookup-item names, registry paths, and
 * seasonal month/day bounds. The class contains no methods. Its only run-time state is three
 * static readonly DateTime fields, each filled by a VB6Library DateConst call when the class is
 * initialized. Every value is an exact text or number, so changing a value changes what matches
 * it, while renaming an identifier does not. Many switch texts are repeated under different names,
 * or are prefixes of other switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CodeArchitects.VB6Library;

namespace ZaltaDex
{
    /// <summary>
    /// Because const members are copied as literals into each referencing assembly at compile time,
    /// a changed value reaches another assembly only after that assembly is rebuilt. The three
    /// static readonly dates at the end are read at run time, so they do not have this limit.
    /// </summary>
    static class CalranexConstants
    {
        public const string cstrIniName = "Cedar5.INI";
        /// <summary>
        /// Holds the name of an environment variable, not a folder path. The folder must be read
        /// from the environment under this name.
        /// </summary>
        public const string cstrCedar5SystemFolderEnvVariableName = "CEDAR5_SYSTEM_FOLDER";
        public const Int32 clngMaxComputerNameLength = 15;
        /// <summary>
        /// clng24Hours, clng1Hour and clng1Minute are in seconds: 1440 × 60 = 86,400, 60 × 60 =
        /// 3,600, and 60. clngMinsIn1Day and clngMinsIn1Hour below are in minutes, so mixing the
        /// two groups gives results that are wrong by a factor of 60.
        /// </summary>
        public const Int32 clng24Hours = 1440 * 60;
        public const Int32 clng1Hour = 60 * 60;
        public const Int32 clng1Minute = 60;
        /// <summary>
        /// Minute counts: clngMinsIn1Day × 60 gives clng24Hours (1440 × 60 = 86,400), and
        /// clngMinsIn1Hour × 60 gives clng1Hour.
        /// </summary>
        public const Int32 clngMinsIn1Day = 1440;
        public const Int32 clngMinsIn1Hour = 60;
        /// <summary>
        /// Typographic points per inch. Inches × 72 gives points, so a half-inch margin is 36
        /// points and 144 points is 2 inches.
        /// </summary>
        public const Int32 clngPointsPerInch = 72;
        /// <summary>
        /// With six digits, the largest channel ID that fits is 999,999. A seven-digit ID such as
        /// 1,000,000 is past the limit.
        /// </summary>
        public const Int32 clngMaxDigitsInChanID = 6;

        /// <summary>
        /// Each value is a GUID in brace-wrapped registry form. The hex digits are identifiers only
        /// and carry no meaning that can be read from them.
        /// </summary>
        public const string cstrWIUpgradeCode_CommonFiles = "{735DE8F5-AB0D-11D6-A282-0050DA8379D9}";
        public const string cstrWIUpgradeCode_Cedar = "{F596D504-00A5-4BE7-AFBC-A30830CE503C}";
        public const string cstrWIUpgradeCode_CedarWeb = "{454E039F-D4FF-4006-9A0F-06B1B935DBDF}";
        public const string cstrWIUpgradeCode_Breeze = "{7FC9C01D-0A4B-47D7-8551-3C2E28C546C3}";
        public const string cstrWIComponentCode_CedarUserManualCHM = "{A024C419-1CF3-4A1B-B306-F2B5731B1780}";

        /// <summary>
        /// Page names with no scheme, host or folder. A full address must be built by joining one
        /// of these to a server base.
        /// </summary>
        public const string cstrRGWebReportServer_GetConfigPage = "GetConfig.aspx";
        public const string cstrRGWebReportServer_GetReportPage = "GetReport.aspx";
        public const string cstrRGWebReportServer_GetReportFilePage = "GetReportFile.aspx";
        /// <summary>
        /// The query string repeats the GetReport.aspx text as a literal. Changing
        /// cstrRGWebReportServer_GetReportPage therefore does not change the page this value
        /// redirects to.
        /// </summary>
        public const string cstrRGWebReportServer_GetReportPageWithWaitSpinner = "ReportRedirect.html?page=GetReport.aspx";

        /// <summary>
        /// Three asterisks used as a replacement text. It has a fixed length, so it does not show
        /// how long the hidden value was.
        /// </summary>
        public const string cstrSanitizationMask = "***";

        /// <summary>
        /// Executable file names only, with no folder. The extension is written as both ".EXE" and
        /// ".exe"; Windows file names are case-insensitive, so both forms find the file.
        /// </summary>
        public const string cstrDBEditorEXE = "CedarDBEditor.EXE";
        public const string cstrReportGenEXE = "CedarReports.EXE";
        public const string cstrRECLAIMEXE = "CedarReclaim.EXE";
        public const string cstrMicrocemDataImportEXE = "MicrocemDataLoader.EXE";
        public const string cstrBackupRestoreEXE = "CedarBackup.exe";
        public const string cstrLogZipUtilityEXE = "CedarLogZips.exe";
        public const string cstrMigrationHelperEXE="CedarMigrationHelper.exe";
        /// <summary>
        /// cstrCalEditorFolder is a folder name and cstrCalEditorEXE a file name. Combining them
        /// gives the relative path CalEditor\CalEditor.exe.
        /// </summary>
        public const string cstrCalEditorFolder = "CalEditor";
        public const string cstrCalEditorEXE = "CalEditor.exe";

        /// <summary>
        /// Switches ending in "=" take their value directly after the sign, as in "/DAHSID="
        /// followed by the value. The text "/DAHSID=" is also held by
        /// cDBUtilityCmdLine_Option_DahsID, cstrRGCmdLine_DAHSID and cstrDBECmdLine_DAHSID; editing
        /// one of them does not change the others.
        /// </summary>
        public const string cstrCedarCmdLine_DAHSID = "/DAHSID=";
        public const string cstrCedarCmdLine_SiteID = "/SITEID=";
        /// <summary>
        /// Two possible delimiters around a date value. The first is "#"; the alternate is one
        /// double-quote character, written with the C# escape \".
        /// </summary>
        public const string cstrCedarCmdLine_DateEnclosureChar = "#";
        public const string cstrCedarCmdLine_DateEnclosureCharAlternate = "\"";
        /// <summary>
        /// "/started=" has the same first letters as "/start=" but is a different switch. A prefix
        /// test for "/start" would match both, while the full texts with their "=" differ.
        /// </summary>
        public const string cstrCedarCmdLine_StartedDate = "/started=";
        /// <summary>
        /// A fixed-width pattern: four-digit year, two-digit month and day, an underscore, then
        /// two-digit 24-hour time with minutes and seconds, 15 characters in all. Because every
        /// field is zero-padded, sorting the texts as plain strings also sorts them by time.
        /// </summary>
        public const string cstrCedarCmdLine_StartedDateFormat = "yyyyMMdd_HHmmss";
        public const string cstrCedarCmdLine_BootDelay = "/bootdelay=";
        /// <summary>
        /// Relative date keywords. Most come in pairs of a base word and the same word plus "end",
        /// so "today" is a prefix of "todayend" and "currenthour" of "currenthourend". A StartsWith
        /// test on the shorter word also succeeds on the longer one, so only a whole-word
        /// comparison tells them apart.
        /// </summary>
        public const string cstrCedarCmdLine_DateNow = "now";
        public const string cstrCedarCmdLine_DateToday = "today";
        public const string cstrCedarCmdLine_DateTodayEnd = "todayend";
        public const string cstrCedarCmdLine_DateCurrentHour = "currenthour";
        public const string cstrCedarCmdLine_DateCurrentHourEnd = "currenthourend";
        public const string cstrCedarCmdLine_DateCurrentDay = "currentday";
        public const string cstrCedarCmdLine_DateCurrentDayEnd = "currentdayend";
        public const string cstrCedarCmdLine_DateCurrentMonth = "currentmonth";
        public const string cstrCedarCmdLine_DateCurrentMonthEnd = "currentmonthend";
        public const string cstrCedarCmdLine_DateCurrentQuarter = "currentquarter";
        public const string cstrCedarCmdLine_DateCurrentQuarterEnd = "currentquarterend";
        public const string cstrCedarCmdLine_DateCurrentHalfYear = "currenthalfyear";
        public const string cstrCedarCmdLine_DateCurrentHalfYearEnd = "currenthalfyearend";
        public const string cstrCedarCmdLine_DateCurrentYear = "currentyear";
        public const string cstrCedarCmdLine_DateCurrentYearEnd = "currentyearend";

        public const string cstrDatabaseUtilityEXE = "CedarDBUtility.exe";
        /// <summary>
        /// "/SelectPageExtract1Q" and "/SelectPageExtractGeneral" share the prefix
        /// "/SelectPageExtract". Only a full-text comparison separates them.
        /// </summary>
        public const string cDBUtilityCmdLine_Option_SelectPageExtract1Q = "/SelectPageExtract1Q";
        public const string cDBUtilityCmdLine_Option_SelectPageExtract = "/SelectPageExtractGeneral";
        public const string cDBUtilityCmdLine_Option_SelectPageMerge = "/SelectPageMerge";
        public const string cDBUtilityCmdLine_Option_SelectPagePurge = "/SelectPagePurge";
        public const string cDBUtilityCmdLine_Option_DahsID = "/DAHSID=";
        /// <summary>
        /// The switch text is a brace-wrapped GUID rather than a word, and it is written after a
        /// slash like the other switches.
        /// </summary>
        public const string cDBUtilityCmdLine_Option_AllowMergeAndPurge = "/{444B07D6-A93F-4E48-8765-F85D8377F703}";

        /// <summary>
        /// "/delay=" is also held by cstrDBECmdLine_Delay, cstrRTUCmdLine_Delay and
        /// cstrBackupCmdLine_Option_Delay. These four separate constants have the same text.
        /// </summary>
        public const string cstrRGCmdLine_Delay = "/delay=";
        public const string cstrRGCmdLine_DAHSID = "/DAHSID=";
        public const string cstrRGCmdLine_HideSiteID = "/HideSiteID";
        public const string cstrRGCmdLine_NoAuditTemplates = "/NoAuditTemplates";
        public const string cstrRGCmdLine_ServiceLabel = "/ServiceLabel=";
        public const string cstrRGCmdLine_ServiceIsPrimary = "/ServiceIsPrimary";
        public const string cstrRGCmdLine_UseUrl = "/UseUrl";
        public const string cstrRGCmdLine_UseConnStrings = "/UseConnStrings";
        /// <summary>
        /// "/auto" is a prefix of "/autodaily", "/autohourly" and "/autocond". A prefix test on it
        /// therefore matches all of them, which a test for the whole group can use. A single switch
        /// must be found by its full text.
        /// </summary>
        public const string cstrRGCmdLine_PrefixAuto = "/auto";
        public const string cstrRGCmdLine_AutoDaily = "/autodaily";
        public const string cstrRGCmdLine_AutoHourly = "/autohourly";
        public const string cstrRGCmdLine_AutoCondition = "/autocond";
        public const string cstrRGCmdLine_ARCPID = "/ARCPID=";
        public const string cstrRGCmdLine_CalInProgressDate = "/calinprogressdate=";
        public const string cstrRGCmdLine_ForceDate = "/forcedate=";
        /// <summary>
        /// "/saveas" is a complete switch. The "/help" value below has the same text a user would
        /// type to ask for help on any tool.
        /// </summary>
        public const string cstrRGCmdLine_SaveAs = "/saveas";
        public const string cstrRGCmdLine_SaveAsHelp = "/help";
        public const string cstrRGCmdLine_GetBytes = "/getbytes";
        public const string cstrRGCmdLine_SiteID = "/siteid=";
        public const string cstrRGCmdLine_Format = "/fmt=";
        public const string cstrRGCmdLine_ReportType = "/rpttype=";
        public const string cstrRGCmdLine_ReportID = "/rptid=";
        public const string cstrRGCmdLine_File = "/file=";
        public const string cstrRGCmdLine_SaveToTempFile = "/savetotempfile";
        /// <summary>
        /// Placeholder tokens include their braces. "{YYYYMMDD}" does not contain "{YYYY}" or
        /// "{MM}" as substrings, because the braces fall in different places. "{MM}" and "{mm}"
        /// differ only by case, so any replacement that ignores case would treat the month and
        /// minute tokens as the same.
        /// </summary>
        public const string cstrRGCmdLine_Placeholder_ReportYYYYMMDD = "{YYYYMMDD}";
        public const string cstrRGCmdLine_Placeholder_ReportYYYY = "{YYYY}";
        public const string cstrRGCmdLine_Placeholder_ReportMM = "{MM}";
        public const string cstrRGCmdLine_Placeholder_ReportDD = "{DD}";
        public const string cstrRGCmdLine_Placeholder_ReportHH = "{HH}";
        public const string cstrRGCmdLine_Placeholder_ReportMMmin = "{mm}";
        /// <summary>
        /// The token text is "{GUID}" in capitals. A replacement that compares case-sensitively
        /// will not match "{guid}".
        /// </summary>
        public const string cstrRGCmdLine_Placeholder_ReportGUID = "{GUID}";
        /// <summary>
        /// "/start=" and "/end=" have the same text as cstrDBECmdLine_RecalcStart and
        /// cstrDBECmdLine_RecalcEnd, which are separate constants.
        /// </summary>
        public const string cstrRGCmdLine_Start = "/start=";
        public const string cstrRGCmdLine_IntervalCount = "/intervalcount=";
        public const string cstrRGCmdLine_End = "/end=";
        /// <summary>
        /// Switches ending in "=" here carry list or text values. "/otherinfo=" has a trailing
        /// space after its semicolon in the code line, but the string itself ends at "=".
        /// </summary>
        public const string cstrRGCmdLine_DiscreteOptions = "/do=";
        public const string cstrRGCmdLine_UnitPIDList = "/unitpidlist=";
        public const string cstrRGCmdLine_OtherInfo = "/otherinfo="; 
        public const string cstrRGCmdLine_UserComment = "/usercomment=";
        public const string cstrRGCmdLine_UseColor = "/usecolor";
        public const string cstrRGCmdLine_CsvNoHeaderFooter = "/csvnoheaderfooter";
        public const string cstrRGCmdLine_CsvAppend = "/csvappend";
        public const string cstrRGCmdLine_CsvFullHeading = "/csvfullheading";
        /// <summary>
        /// Alarm switches. "/logonly" is also the text of cstrRGCmdLine_CalLogOnly, so a command
        /// line containing it matches both constants; which one applies cannot be told from the
        /// text alone.
        /// </summary>
        public const string cstrRGCmdLine_AlarmSerious = "/serious";
        public const string cstrRGCmdLine_AlarmWarning = "/warning";
        public const string cstrRGCmdLine_AlarmInfo = "/info";
        public const string cstrRGCmdLine_AlarmLogOnly = "/logonly";
        public const string cstrRGCmdLine_AlarmCems = "/cems";
        public const string cstrRGCmdLine_AlarmLimit = "/limit";
        public const string cstrRGCmdLine_AlarmStatus = "/status";
        public const string cstrRGCmdLine_AlarmAckInfo = "/ack";
        public const string cstrRGCmdLine_AlarmComm = "/comm";
        /// <summary>
        /// "/orderbydate" and "/orderbyparam" are repeated as cstrRGCmdLine_EventOrderByDate and
        /// cstrRGCmdLine_EventOrderByParam, and they share the prefix "/orderby".
        /// </summary>
        public const string cstrRGCmdLine_CalOrderByDate = "/orderbydate";
        public const string cstrRGCmdLine_CalOrderByParam = "/orderbyparam";
        public const string cstrRGCmdLine_CalFailedCalsOnly = "/failedcalsonly";
        public const string cstrRGCmdLine_CalMostRecentCalsOnly = "/mostrecentcalsonly";
        public const string cstrRGCmdLine_CalOnlineCals = "/onlinecals";
        public const string cstrRGCmdLine_CalOfflineCals = "/offlinecals";
        public const string cstrRGCmdLine_CalCylinderInfo = "/cylinfo";
        public const string cstrRGCmdLine_CalPadepLMESE = "/lmese";
        public const string cstrRGCmdLine_CalLogOnly = "/logonly";
        /// <summary>
        /// "/summaryonly" is also cstrRGCmdLine_AuditPrintSummaryOnly. It shares the prefix
        /// "/summary" with "/summaryplusdetail" and "/summaryanddetail", which differ from each
        /// other only in the middle word.
        /// </summary>
        public const string cstrRGCmdLine_OccSummaryOnly = "/summaryonly";
        public const string cstrRGCmdLine_OccSummaryPlusDetail = "/summaryplusdetail";
        public const string cstrRGCmdLine_OccSummaryAndDetail = "/summaryanddetail";
        public const string cstrRGCmdLine_OccDetailOnly = "/detailonly";
        public const string cstrRGCmdLine_OccPrintExcludes = "/printexcludes";
        public const string cstrRGCmdLine_OccCombineConsecutive = "/combineconsecutive";
        /// <summary>
        /// "/pageperparam" is repeated as cstrRGCmdLine_EventPagePerParam.
        /// </summary>
        public const string cstrRGCmdLine_OccPagePerParam = "/pageperparam";
        public const string cstrRGCmdLine_OccLogConflicts = "/logconflicts";
        /// <summary>
        /// "/printduration" and "/restartatmidnight" are repeated as
        /// cstrRGCmdLine_OpStatusPrintDuration and cstrRGCmdLine_OpStatusRestartAtMidnight.
        /// </summary>
        public const string cstrRGCmdLine_OccPrintDuration = "/printduration";
        public const string cstrRGCmdLine_OccRestartAtMidnight = "/restartatmidnight";
        public const string cstrRGCmdLine_OccLastHourReport = "/lasthourreport";
        public const string cstrRGCmdLine_OccShowEndTimes = "/showendtimes";
        /// <summary>
        /// "/signatureline" is a prefix of "/signaturelinecaption=". A StartsWith test for the
        /// first switch also succeeds on the second, so the longer text has to be tested first or
        /// the texts compared whole.
        /// </summary>
        public const string cstrRGCmdLine_OccSignatureLine = "/signatureline";
        public const string cstrRGCmdLine_OccSignatureLineCaption = "/signaturelinecaption=";
        /// <summary>
        /// "/fillindateline" contains "dateline" but not "/dateline", so a test that includes the
        /// leading slash keeps the two switches apart.
        /// </summary>
        public const string cstrRGCmdLine_OccDateLine = "/dateline";
        public const string cstrRGCmdLine_OccFillInDateLine = "/fillindateline";
        /// <summary>
        /// "/1m" and "/1h" differ only in their last letter.
        /// </summary>
        public const string cstrRGCmdLine_AuditUse1MinData = "/1m";
        public const string cstrRGCmdLine_AuditUse1HrData = "/1h";
        /// <summary>
        /// "/landscape" is repeated as cstrRGCmdLine_OpStatusLandscape.
        /// </summary>
        public const string cstrRGCmdLine_AuditLandscape = "/landscape";
        public const string cstrRGCmdLine_AuditPrintSummaryOnly = "/summaryonly";
        public const string cstrRGCmdLine_AuditShowValidNonZeroMCs = "/showvalidnonzeromcs";
        public const string cstrRGCmdLine_AuditVMCSeparateColumns = "/vmcseparatecolumns";
        /// <summary>
        /// "/mininterval=" and "/guid=" take values after the "=". The second holds text, not one
        /// of the GUID constants above.
        /// </summary>
        public const string cstrRGCmdLine_IOAuditMinInterval = "/mininterval=";
        public const string cstrRGCmdLine_IOAuditGUID = "/guid=";
        public const string cstrRGCmdLine_OpStatusPrintDuration = "/printduration";
        public const string cstrRGCmdLine_OpStatusRestartAtMidnight = "/restartatmidnight";
        public const string cstrRGCmdLine_OpStatusFromMCPC = "/frommcpc";
        public const string cstrRGCmdLine_OpStatusLandscape = "/landscape";
        /// <summary>
        /// "/recordid=" carries one record value. The other two switches in this group are flags
        /// with no "=".
        /// </summary>
        public const string cstrRGCmdLine_CgaLinAllLinsForOneUnit = "/linearitychecksfor1unit";
        public const string cstrRGCmdLine_CgaLinShowAllowableRefGasRanges = "/showrefgasranges";
        public const string cstrRGCmdLine_CgaLinRecordID = "/recordid=";
        public const string cstrRGCmdLine_EventOrderByDate = "/orderbydate";
        public const string cstrRGCmdLine_EventOrderByParam = "/orderbyparam";
        public const string cstrRGCmdLine_EventCombineSimilar = "/combinesimilar";
        public const string cstrRGCmdLine_EventPagePerParam = "/pageperparam";
        /// <summary>
        /// "/moddate" has no "=", while cstrMigrationHelperCmdLine_ModDate is "/moddate=". The two
        /// differ by that final character.
        /// </summary>
        public const string cstrRGCmdLine_SettingModDate = "/moddate";
        /// <summary>
        /// Switches in this group that end in "=" take a value; "/alwaysuseinvalidflag" is a flag.
        /// </summary>
        public const string cstrRGCmdLine_EADRunElectronicRpt = "/runelectronicrpt=";
        public const string cstrRGCmdLine_EADCommand = "/command=";
        public const string cstrRGCmdLine_EADParams = "/parameters=";
        public const string cstrRGCmdLine_EADStation = "/station=";
        public const string cstrRGCmdLine_EADProject = "/project=";
        public const string cstrRGCmdLine_EADResolution = "/resolution=";
        public const string cstrRGCmdLine_EADAutoVal = "/autovalidate=";
        public const string cstrRGCmdLine_EADUseInvalid = "/alwaysuseinvalidflag";
        /// <summary>
        /// The "/SaveFromUrl" text uses mixed case, unlike most report switches, so only a
        /// case-insensitive test matches it when typed in lower case.
        /// </summary>
        public const string cstrRGCmdLine_SaveFromURL = "/SaveFromUrl";
        public const string cstrRGCmdLine_SaveFromURL_Action = "/action=";
        /// <summary>
        /// Values for the "/action=" switch, not switches themselves, so they have no leading
        /// slash. "export" is a prefix of "exportAndOpen", so telling them apart needs a
        /// whole-value comparison.
        /// </summary>
        public const string cstrRGCmdLine_SaveFromURL_Action_Preview = "preview";
        public const string cstrRGCmdLine_SaveFromURL_Action_Export = "export";
        public const string cstrRGCmdLine_SaveFromURL_Action_ExportAndOpen = "exportAndOpen";
        /// <summary>
        /// "/dest=" and "/url=" each take their value after the "=".
        /// </summary>
        public const string cstrRGCmdLine_SaveFromURL_Dest = "/dest=";
        public const string cstrRGCmdLine_SaveFromURL_Url = "/url=";

        // DBE
        public const string cstrDBECmdLine_DAHSID = "/DAHSID=";
        /// <summary>
        /// Date patterns with slash and colon separators. If these are passed to .NET DateTime
        /// formatting, "/" and ":" are culture date and time separators, not literal characters,
        /// unless the invariant culture is used. The first gives 10 characters and the second 16.
        /// </summary>
        public const string cstrDBECmdLine_DateFormatStr = "yyyy/MM/dd";
        public const string cstrDBECmdLine_DateTimeFormatStr = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// The same "#" text as cstrCedarCmdLine_DateEnclosureChar, held in a separate constant.
        /// </summary>
        public const string cstrDBECmdLine_DateEnclosureChar = "#";
        public const string cstrDBECmdLine_PID = "/pid=";
        public const string cstrDBECmdLine_Delay = "/delay=";
        /// <summary>
        /// "/ocrebuild=" takes a value after the "=".
        /// </summary>
        public const string cstrDBECmdLine_RebuildDailyOccurrences = "/ocrebuild=";
        /// <summary>
        /// "/hdr" and "/fasthdr" are separate switches. "/hdr" is not a prefix of "/fasthdr", but
        /// it is contained in it without the slash.
        /// </summary>
        public const string cstrDBECmdLine_AutoHDR = "/hdr";
        public const string cstrDBECmdLine_AutoHDRFast = "/fasthdr";
        public const string cstrDBECmdLine_NoUI = "/noui";
        /// <summary>
        /// "/CheckQAOpHours" is followed by its own "/date=" and "/exclude=" options. "/date=" is
        /// generic text that could also appear after other switches.
        /// </summary>
        public const string cstrDBECmdLine_CheckQAOpHours = "/CheckQAOpHours";
        public const string cstrDBECmdLine_CheckQAOpHoursDate = "/date=";
        public const string cstrDBECmdLine_CheckQAOpHoursAlarmExclusionList = "/exclude=";
        public const string cstrDBECmdLine_EraseOldLogFiles = "/eraseoldlogfiles";
        /// <summary>
        /// Mixed-case switch text. A case-sensitive test accepts only this exact casing.
        /// </summary>
        public const string cstrDBECmdLine_CheckCylExpDates = "/CheckCylExpDates";
        public const string cstrDBECmdLine_DeleteOldRealtimeHistoryData = "/deleteoldrealtimehistorydata";
        public const string cstrDBECmdLine_HideSiteID = "/HideSiteID";
        /// <summary>
        /// "/MarkEmailedAlarms" takes the "/guids=" and "/recipients=" options, each carrying a
        /// list after the "=".
        /// </summary>
        public const string cstrDBECmdLine_MarkEmailedAlarms = "/MarkEmailedAlarms";
        public const string cstrDBECmdLine_MarkEmailedAlarms_GUIDs = "/guids=";
        public const string cstrDBECmdLine_MarkEmailedAlarms_Recipients = "/recipients=";
        /// <summary>
        /// "/4xPSOOC" takes "/calpid=" and "/caltstamp=" values and an optional
        /// "/disabledatechecks" flag.
        /// </summary>
        public const string cstrDBECmdLine_4xPSOOC = "/4xPSOOC";
        public const string cstrDBECmdLine_4xPSOOC_CalPID = "/calpid=";
        public const string cstrDBECmdLine_4xPSOOC_CalTStamp = "/caltstamp=";
        public const string cstrDBECmdLine_4xPSOOC_DisableDateChecks = "/disabledatechecks";
        /// <summary>
        /// "/recalc" uses "/start=", "/end=" and "/pidlist=" for its range and list, and "/force",
        /// "/expand" and "/downstream" as flags. "/start=" and "/end=" have the same text as the
        /// report switches.
        /// </summary>
        public const string cstrDBECmdLine_Recalc = "/recalc";
        public const string cstrDBECmdLine_RecalcStart = "/start=";
        public const string cstrDBECmdLine_RecalcEnd = "/end=";
        public const string cstrDBECmdLine_RecalcPIDList = "/pidlist=";
        public const string cstrDBECmdLine_RecalcForce = "/force";
        public const string cstrDBECmdLine_RecalcExpandForRollingAndToDatePeriods = "/expand";
        public const string cstrDBECmdLine_RecalcDownstreamPids = "/downstream";

        // CIR or CL RTU - they share the command line handling functions
        public const string cstrRTUCmdLine_Auto = "/auto";
        public const string cstrRTUCmdLine_Delay = "/delay=";

        // Backup & Restore
        public const string cstrBackupCmdLine_Option_AutoBackup = "/autobackup";
        public const string cstrBackupCmdLine_Option_AutoBackup2 = "/auto";
        public const string cstrBackupCmdLine_Option_ProcessArchiveCommands = "/ProcessArchiveCommands";
        public const string cstrBackupCmdLine_Option_Delay = "/delay=";
        /// <summary>
        /// "/fast" and "/slow" are opposite flags; nothing in these values stops both from being
        /// given together.
        /// </summary>
        public const string cstrBackupCmdLine_Option_Fast = "/fast";
        public const string cstrBackupCmdLine_Option_Slow = "/slow";
        public const string cstrBackupCmdLine_Option_Restore = "/restore";
        /// <summary>
        /// "/firstdate=" and "/lastdate=" take date values after the "=". The date text format is
        /// not set here.
        /// </summary>
        public const string cstrBackupCmdLine_Option_FirstDate = "/firstdate=";
        public const string cstrBackupCmdLine_Option_LastDate = "/lastdate=";
        /// <summary>
        /// Restore selectors, mixed in case: "/LTQAdata", "/STdata", "/alarmdata". A case-sensitive
        /// test accepts only these exact forms.
        /// </summary>
        public const string cstrBackupCmdLine_Option_RestoreLongTermAndQA = "/LTQAdata";
        public const string cstrBackupCmdLine_Option_RestoreShortTerm = "/STdata";
        public const string cstrBackupCmdLine_Option_RestoreAlarms = "/alarmdata";
        public const string cstrBackupCmdLine_Option_RestoreSourceDir = "/source=";

        // Config DB Architecture
        public const string cstrConfigDBLookupItem_LastAutoBackupDate = "LastAutoBackupDate";
        public const string cstrConfigDBLookupItemDescription_LastAutoBackupDate = "last auto backup date";
        public const string cstrConfigDBLookupItem_EarliestDateToBackup = "EarliestDateToBackup";
        public const string cstrConfigDBLookupItemDescription_EarliestDateToBackup = "earliest date to backup";
        public const string cstrBackupRestoreApplicationName = "CedarBackup";

        // Migration Helper Command Line Options
        public const string cstrMigrationHelperCmdLine_ConfigDB = "/config=";
        public const string cstrMigrationHelperCmdLine_ConfigClass = "/configclass=";
        public const string cstrMigrationHelperCmdLine_SiteID = "/siteid=";
        public const string cstrMigrationHelperCmdLine_ModifiedBy = "/modifiedby=";
        public const string cstrMigrationHelperCmdLine_ModDate = "/moddate=";      
        /// <summary>
        /// "/q" is a one-letter flag. Without the slash it would be contained in many longer switch
        /// names, so it has to be compared whole.
        /// </summary>
        public const string cstrMigrationHelperCmdLine_Quiet = "/q";
        public const string cstrMigrationHelperCmdLine_OutputFile = "/output=";
        /// <summary>
        /// "/append" is a flag, while "/output=" and "/log=" take file values.
        /// </summary>
        public const string cstrMigrationHelperCmdLine_Append = "/append";        
        public const string cstrMigrationHelperCmdLine_LogFile = "/log=";

        // Monitor Labs ER Data Loader Command Line Options
        public const string cstrUCEMDLCmdLine_Auto = "/auto";
        /// <summary>
        /// "/log" here has no "=", unlike cstrMigrationHelperCmdLine_LogFile, "/log=".
        /// </summary>
        public const string cstrUCEMDLCmdLine_Log = "/log";
        public const string cstrUCEMDLCmdLine_Retrieve = "/retrieve";
        public const string cstrUCEMDLCmdLine_Cals = "/cals";
        public const string cstrUCEMDLCmdLine_Alarms = "/alarms";
        /// <summary>
        /// "/1min" is not a prefix of "/15min", since the third character differs, so a prefix test
        /// keeps them apart.
        /// </summary>
        public const string cstrUCEMDLCmdLine_1MinData = "/1min";
        public const string cstrUCEMDLCmdLine_15MinData = "/15min";

        // Filename Extensions
        public const string cstrFilenameExt_DataDB = "ced";
        public const string cstrFilenameExt_ConfigDB = "cec";
        public const string cstrFilenameExt_UserDB = "ceu";
        public const string cstrFilenameExt_AuditDB = "cea";
        public const string cstrFilenameExt_TempFile = "cet";

        // Backup Filenames
        public const string cstrBackupFilenameFormat = "yyyyMMdd";

        // Config DB Table Names
        public const string cstrConfigDBTable_ConfigOptions = "~ConfigOptionsLookup~";

        // Config DB Lookup Items
        public const string cstrConfigDBLookupItem_C5SiteID = "C5SiteID";
        /// <summary>
        /// Lookup item keys use colon-separated segments. The whole text, colons included, is the
        /// key.
        /// </summary>
        public const string cstrConfigDBLookupItem_DIODBCInputDaylightSaving = "DI:ODBCInput:DaylightSaving";
        public const string cstrConfigDBLookupItem_DBEMenuOccurrenceDisplay = "DBE:Menu:Occurrence:Display";
        public const string cstrConfigDBLookupItem_DBEMenuCGALinDisplay = "DBE:Menu:CGALin:Display";
        /// <summary>
        /// The two values this lookup item can hold are stored as the strings "0" and "1", not as
        /// numbers.
        /// </summary>
        public const string cstrConfigDBLookupItem_DBEMenuCGALinDisplay_CGA = "0";
        public const string cstrConfigDBLookupItem_DBEMenuCGALinDisplay_CGT = "1";
        public const string cstrConfigDBLookupItem_DISuppressConfigWarnings = "DI:SuppressConfigWarnings";
        public const string cstrConfigDBLookupItem_DIAlarmAckOnAnyNodeAcksAllNodes = "DI:AlarmAckOnAnyNodeAcksAllNodes";
        public const string cstrConfigDBLookupItem_PostPurgeCommandLine = "Backup:PostPurgeCmdLine";
        public const string cstrConfigDBLookupItem_IOS_MaxMessageRecordsPerBatch = "IOS:MaxMessageRecordsPerBatch";
        public const string cstrConfigDBLookupItem_DBEMenuEditEvents = "DBE:Menu:EditEvents";
        public const string cstrConfigDBLookupItem_FirstDayOfWeek = "General:FirstDayOfWeek";

        // Config DB Classes - IO2
        public const string cstrConfigClass_IO2Device = "C5IODEVICE";
        public const string cstrConfigDBTable_IO2Device = "IO2Device";
        public const string cstrConfigDBField_IO2DeviceID = "DeviceID";
        public const string cstrConfigDBField_IO2DeviceName = "DeviceName";
        public const string cstrConfigDBField_IO2DeviceDriverName = "DriverName";
        public const string cstrConfigDBField_IO2DevicePLCType = "PLCType";
        public const string cstrConfigDBField_IO2DeviceConnection = "Connection";
        public const string cstrConfigDBField_IO2DeviceWatchdogTimeout = "WatchdogTimeout";
        public const string cstrConfigDBField_IO2DeviceFailover = "Failover";

        public const string cstrConfigClass_IO2Block = "C5IOBLOCK";
        public const string cstrConfigDBTable_IO2Block = "IO2Block";
        public const string cstrConfigDBField_IO2BlockID = "BlockID";
        public const string cstrConfigDBField_IO2BlockName = "BlockName";
        public const string cstrConfigDBField_IO2BlockDeviceID = "DeviceID";
        public const string cstrConfigDBField_IO2BlockDataAddress = "DataAddress";
        public const string cstrConfigDBField_IO2BlockDataQty = "DataQty";
        public const string cstrConfigDBField_IO2BlockDataType = "DataType";
        public const string cstrConfigDBField_IO2BlockRefreshInterval = "RefreshInterval";
        public const string cstrConfigDBField_IO2BlockDisabled = "Disabled";
        /// <summary>
        /// A block field that names a channel ID, with the same "ChannelID" wording used by the
        /// channel table.
        /// </summary>
        public const string cstrConfigDBField_IO2BlockImplicitChannelID = "ImplicitChannelID";

        public const string cstrConfigClass_IO2Channel = "C5IOCHANNEL";
        public const string cstrConfigDBTable_IO2Channel = "IO2Channel";
        public const string cstrConfigDBField_IO2ChannelID = "ChannelID";
        public const string cstrConfigDBField_IO2ChannelName = "ChannelName";
        public const string cstrConfigDBField_IO2ChannelDeviceID = "DeviceID";
        public const string cstrConfigDBField_IO2ChannelDataAddress = "DataAddress";
        public const string cstrConfigDBField_IO2ChannelRawDataType = "RawDataType";
        public const string cstrConfigDBField_IO2ChannelRawMin = "RawMin";
        public const string cstrConfigDBField_IO2ChannelRawMax = "RawMax";
        public const string cstrConfigDBField_IO2ChannelResultDataType = "ResultDataType";
        public const string cstrConfigDBField_IO2ChannelResultMin = "ResultMin";
        public const string cstrConfigDBField_IO2ChannelResultMax = "ResultMax";
        public const string cstrConfigDBField_IO2ChannelSpecialAttribute = "SpecialAttribute";
        /// <summary>
        /// The channel field text is "RefreshInterval", the same text as the block's
        /// cstrConfigDBField_IO2BlockRefreshInterval, even though the constant names differ.
        /// </summary>
        public const string cstrConfigDBField_IO2ChannelStandaloneRefreshInterval = "RefreshInterval";
        public const string cstrConfigDBField_IO2ChannelStandalone = "Standalone";
        public const string cstrConfigDBField_IO2ChannelRealtimeTagID = "RealtimeTagID";
        public const string cstrConfigDBField_IO2ChannelUnitID = "UnitID";

        // Config DB Classes - IO6
        public const string cstrConfigClass_IO6Device = "C6IODEVICE";
        public const string cstrConfigDBTable_IO6Device = "IO6Device";
        public const string cstrConfigDBField_IO6DeviceID = "DeviceID";
        public const string cstrConfigDBField_IO6DeviceName = "DeviceName";
        public const string cstrConfigDBField_IO6DeviceDriverName = "DriverName";
        public const string cstrConfigDBField_IO6DevicePLCType = "PLCType";
        public const string cstrConfigDBField_IO6DeviceConnection = "Connection";
        public const string cstrConfigDBField_IO6DeviceWatchdogTimeout = "WatchdogTimeout";
        public const string cstrConfigDBField_IO6DeviceFailover = "Failover";

        /// <summary>
        /// IO6 channel fields describe a hardware address, quantity, bit and data type, a DAS data
        /// type, read and write settings, and four scaling bounds paired as a hardware min/max and
        /// a DAS min/max.
        /// </summary>
        public const string cstrConfigClass_IO6Channel = "C6IOCHANNEL";
        public const string cstrConfigDBField_IO6ChannelID = "ChannelID";
        public const string cstrConfigDBField_IO6ChannelName = "ChannelName";
        public const string cstrConfigDBField_IO6ChannelDeviceID = "DeviceID";
        public const string cstrConfigDBField_IO6ChannelHWAddress = "HWAddress";
        public const string cstrConfigDBField_IO6ChannelHWQty = "HWQty";
        public const string cstrConfigDBField_IO6ChannelHWBit = "HWBit";
        public const string cstrConfigDBField_IO6ChannelHWDataType = "HWDataType";
        public const string cstrConfigDBField_IO6ChannelDASDataType = "DASDataType";
        public const string cstrConfigDBField_IO6ChannelRefreshRate = "RefreshRate";
        public const string cstrConfigDBField_IO6ChannelHWRead = "HWRead";
        public const string cstrConfigDBField_IO6ChannelHWWrite = "HWWrite";
        public const string cstrConfigDBField_IO6ChannelAttributes = "Attributes";
        public const string cstrConfigDBField_IO6ChannelUnitID = "UnitID";
        public const string cstrConfigDBField_IO6ChannelGroupNumber = "GroupNumber";
        public const string cstrConfigDBField_IO6ChannelScalingHWMin = "ScalingHWMin";
        public const string cstrConfigDBField_IO6ChannelScalingHWMax = "ScalingHWMax";
        public const string cstrConfigDBField_IO6ChannelScalingDASMin = "ScalingDASMin";
        public const string cstrConfigDBField_IO6ChannelScalingDASMax = "ScalingDASMax";

        // Config DB Classes - Parameter Def
        public const string cstrConfigClass_ParameterDef = "C5PARAMETERDEF";
        public const string cstrConfigDBTable_ParameterDef = "ParameterDef";
        public const string cstrConfigDBField_ParamID = "PID";
        public const string cstrConfigDBField_ParamName = "ParamName";
        public const string cstrConfigDBField_ParamType = "ParamType";
        public const string cstrConfigDBField_ParamSrcText = "SourceText";
        public const string cstrConfigDBField_ParamSrcXml = "SourceXml";
        public const string cstrConfigDBField_ParamProcessCodePID = "ProcessCodePID";
        public const string cstrConfigDBField_ParamUnits = "MeasUnits";
        public const string cstrConfigDBField_ParamPrecision = "Precision";
        public const string cstrConfigDBField_ParamCanAudit = "CanAudit";
        public const string cstrConfigDBField_ParamScreenName = "ScreenName";
        public const string cstrConfigDBField_ParamRelationship = "RelationshipName";
        public const string cstrConfigDBField_ParamIntervalType = "IntervalType";
        public const string cstrConfigDBField_ParamComments = "Comments";
        public const string cstrConfigDBField_ParamIsClone = "IsClone";

        // Config DB Classes - UIView
        public const string cstrConfigClass_UIView = "C5UIVIEW";
        public const string cstrConfigBaseElement_UIViewControl = "UIViewControl";

        public const string cstrConfigDBTable_UIView = "UIView";
        public const string cstrConfigDBTable_UIViewControl = "UIViewControl";

        public const string cstrConfigDBField_ViewID = "ViewID";
        public const string cstrConfigDBField_ViewName = "ViewName";
        public const string cstrConfigDBField_ViewFormName = "FormName";
        public const string cstrConfigDBField_ViewUnitID = "UnitID";
        public const string cstrConfigDBField_ViewRowSetup = "RowSetup";
        public const string cstrConfigDBField_ViewColSetup = "ColumnSetup";
        public const string cstrConfigDBField_ViewShowInDAHS = "ShowInDAHS";
        public const string cstrConfigDBField_ViewShowInViewNode = "ShowInViewNode";

        public const string cstrConfigDBField_ControlID = "ControlID";
        /// <summary>
        /// The control table's field for its view is "ViewID", the same text as the view table's ID
        /// field.
        /// </summary>
        public const string cstrConfigDBField_ControlViewID = "ViewID";
        public const string cstrConfigDBField_ControlName = "ControlName";
        public const string cstrConfigDBField_ControlIndex = "ControlIndex";
        public const string cstrConfigDBField_ControlDataSrc = "DataSource";
        public const string cstrConfigDBField_ControlRefreshFreq = "RefreshFreq";
        public const string cstrConfigDBField_ControlFixedHour = "FixedHour";
        public const string cstrConfigDBField_ControlFixedMinute = "FixedMinute";
        public const string cstrConfigDBField_ControlComments = "Comments";

        // Config DB Classes - Process & Monitor Codes
        public const string cstrConfigClass_PCsAndMCs = "C5PROCESSANDMONITORCODES";
        public const string cstrConfigDBTable_PCsAndMCs = "ProcessAndMonitorCodes";
        public const string cstrConfigDBField_PMCCodeID = "CodeNumber";
        public const string cstrConfigDBField_PMCLongName = "LongName";
        public const string cstrConfigDBField_PMCShortName = "ShortName";
        public const string cstrConfigDBField_PMCPCIsDown = "PCIsDown";
        public const string cstrConfigDBField_PMCUIBackcolor = "UIBackcolor";
        public const string cstrConfigDBField_PMCUIForecolor = "UIForecolor";
        public const string cstrConfigDBField_PMCComments = "Comments";

        // Config DB Classes - OPCDef
        public const string cstrConfigClass_OPCDef = "C5OPCDEF";
        public const string cstrConfigDBTable_OPCDef = "OPCDef";
        public const string cstrConfigDBField_OPCDefTagname = "Tagname";
        public const string cstrConfigDBField_OPCDefID = "ID";
        public const string cstrConfigDBField_OPCDefTagType = "TagType";
        public const string cstrConfigDBField_OPCDefDataType = "DataType";
        /// <summary>
        /// The write-permission field is stored as "Write", and the display field as
        /// "ShowStartOfPeriodTStamp"; the column texts differ from the constant names.
        /// </summary>
        public const string cstrConfigDBField_OPCDefWriteAllowed = "Write";
        public const string cstrConfigDBField_OPCDefNullValue = "NullValue";
        public const string cstrConfigDBField_OPCDefDownIsValid = "DownIsValid";
        public const string cstrConfigDBField_OPCDefUseSubstatus = "UseSubstatus";
        public const string cstrConfigDBField_OPCDefRefreshRate = "RefreshRate";
        public const string cstrConfigDBField_OPCDefDisplayPrev = "ShowStartOfPeriodTStamp";

        // Config DB Classes - RECLAIM
        public const string cstrConfigClass_RECLAIM = "C7mRECLAIM";
        public const string cstrConfigDBTable_Reclaim = "Reclaim";
        public const string cstrConfigDBField_ReclaimFacilityID = "FacilityID";
        public const string cstrConfigDBField_ReclaimRTUDahsID = "RTUDahsID";
        public const string cstrConfigDBField_ReclaimDeviceID = "DeviceID";
        public const string cstrConfigDBField_ReclaimRecordType = "RecordType";
        public const string cstrConfigDBField_ReclaimEmissionPID = "EmissionPID";
        public const string cstrConfigDBField_ReclaimFuelType = "FuelType";
        /// <summary>
        /// Status fields all share the prefix "StatusPID_" followed by a condition name.
        /// </summary>
        public const string cstrConfigDBField_ReclaimStatusPID_ValidData = "StatusPID_ValidData";
        public const string cstrConfigDBField_ReclaimStatusPID_Cal = "StatusPID_Cal";
        public const string cstrConfigDBField_ReclaimStatusPID_CemsOffline = "StatusPID_CemsOffline";
        public const string cstrConfigDBField_ReclaimStatusPID_AlternateDataAq = "StatusPID_AlternateDataAq";
        public const string cstrConfigDBField_ReclaimStatusPID_OutOfControl = "StatusPID_OutOfControl";
        public const string cstrConfigDBField_ReclaimStatusPID_FuelSwitch = "StatusPID_FuelSwitch";
        public const string cstrConfigDBField_ReclaimStatusPID_10PctRange = "StatusPID_10PctRange";
        public const string cstrConfigDBField_ReclaimStatusPID_Below10PctRange = "StatusPID_Below10PctRange";
        public const string cstrConfigDBField_ReclaimStatusPID_UnitOffline = "StatusPID_UnitOffline";

        // Config DB Classes - Reports 2
        public const string cstrConfigClass_RptDef2 = "C5RPTDEF2";

        /// <summary>
        /// Report definition fields. The items table uses the same "ReportID" text for its report
        /// field.
        /// </summary>
        public const string cstrCfgUsrDBTable_RG2 = "RptDef2";
        public const string cstrCfgUsrDBField_RG2ID = "ReportID";
        public const string cstrCfgUsrDBField_RG2Name = "ReportName";
        public const string cstrCfgUsrDBField_RG2ReportLength = "ReportLength";
        public const string cstrCfgUsrDBField_RG2DetailLength = "DetailLength";
        public const string cstrCfgUsrDBField_RG2PageHeight = "PageHeight";
        public const string cstrCfgUsrDBField_RG2PageWidth = "PageWidth";
        public const string cstrCfgUsrDBField_RG2DefFontID = "DefaultFontID";
        public const string cstrCfgUsrDBField_RG2DefFontSize = "DefaultFontSize";
        public const string cstrCfgUsrDBField_RG2SectionSep = "SectionSep";
        public const string cstrCfgUsrDBField_RG2WizInfo = "WizardInfo";

        public const string cstrConfigClass_RptDef2Cached = "C5RPTDEF2CACHED";
        public const string cstrConfigBaseElement_RptDef2Item = "RptDef2Item";

        public const string cstrCfgUsrDBTable_RG2Items = "RptDef2Items";
        public const string cstrCfgUsrDBField_RG2ItemID = "ItemID";
        public const string cstrCfgUsrDBField_RG2ItemReportID = "ReportID";
        public const string cstrCfgUsrDBField_RG2ItemSection = "Section";
        public const string cstrCfgUsrDBField_RG2ItemLineNumber = "LineNumber";
        public const string cstrCfgUsrDBField_RG2ItemColNumber = "ColNumber";
        public const string cstrCfgUsrDBField_RG2ItemType = "ItemType";
        public const string cstrCfgUsrDBField_RG2ItemSrcText = "SourceText";
        public const string cstrCfgUsrDBField_RG2ItemWizInfo = "WizardInfo";

        public const string cstrConfigClass_RptDef2Custom = "C5RPTDEF2CUSTOM";
        /// <summary>
        /// Custom report fields: each of the three actions has a command-line field and a timeout
        /// field. The constant names start with cstrConfigDBTable_ even for fields.
        /// </summary>
        public const string cstrConfigDBTable_RG2Custom = "RptDef2Custom";
        public const string cstrConfigDBTable_RG2CustomReportID = "ReportID";
        public const string cstrConfigDBTable_RG2CustomReportName = "ReportName";
        public const string cstrConfigDBTable_RG2CustomReportLength = "ReportLength";
        public const string cstrConfigDBTable_RG2CustomDefaultFileExtension = "FileExtension";
        public const string cstrConfigDBTable_RG2CustomCmdLineForPreview = "CmdLineForPreview";
        public const string cstrConfigDBTable_RG2CustomCmdLineForPrint = "CmdLineForPrint";
        public const string cstrConfigDBTable_RG2CustomCmdLineForSaveAs = "CmdLineForSaveAs";
        public const string cstrConfigDBTable_RG2CustomPreviewTimeout = "PreviewTimeout";
        public const string cstrConfigDBTable_RG2CustomPrintTimeout = "PrintTimeout";
        public const string cstrConfigDBTable_RG2CustomSaveAsTimeout = "SaveAsTimeout";

        // Config DB Classes - Breeze
        public const string cstrConfigDBTable_BreezeHourly = "BreezeHourly";
        public const string cstrConfigDBField_BreezeHourlyItemName = "ItemName";
        public const string cstrConfigDBField_BreezeHourlyDataSource = "DataSource";
        public const string cstrConfigDBTable_BreezeECMPS = "BreezeECMPS";
        public const string cstrConfigDBField_BreezeECMPSItemName = "ItemName";
        public const string cstrConfigDBField_BreezeECMPSDataSource = "DataSource";

        // Config DB Instance: NJModeEREmissionsConfig -> UDAQER
        public const string cstrConfigDBTable_UDAQER = "UDAQER";
        public const string cstrConfigDBField_UDAQERRecordType = "RecordType";
        public const string cstrConfigDBField_UDAQERSourceText = "SourceText";
        public const string cstrConfigDBField_UDAQERDescription = "Description";

        // NJ monitoring plan
        public const string cstrConfigDBTable_NJEEMPR = "NJEEMPR";
        public const string cstrConfigDBField_NJEEMPRUnitID = "UnitID";
        public const string cstrConfigDBField_NJEEMPRDestination = "Destination";
        public const string cstrConfigDBField_NJEEMPROperation = "Operation";
        public const string cstrConfigDBField_NJEEMPRArguments = "Arguments";
        public const string cstrConfigDBField_NJEEMPRDescription = "Description";

        // Config DB Instance: AlbertaERConfig -> AlbertaER
        public const string cstrConfigDBTable_AlbertaER = "AlbertaER";
        public const string cstrConfigDBField_AlbertaERStationID = "StationID";
        public const string cstrConfigDBField_AlbertaEREmission = "Emission";

        // EAD Report Config
        public const string cstrConfigDBTable_EADReport = "C5EADReport";
        public const string cstrConfigDBField_EADReportRecordID = "RecordID";
        public const string cstrConfigDBField_EADReportProjectName = "ProjectName";
        public const string cstrConfigDBTable_EADReportStationID = "StationID";
        public const string cstrConfigDBTable_EADReportStationName = "StationName";
        public const string cstrConfigDBTable_EADReportParamNumber = "ParamNumber";
        public const string cstrConfigDBTable_EADReportParamPID = "ParamPID";
        public const string cstrConfigDBTable_EADReportParamName = "ParamName";
        public const string cstrConfigDBTable_EADReportParamLocation = "ParamLocation";
        public const string cstrConfigDBTable_EADReportParamProperty = "ParamProperty";
        public const string cstrConfigDBTable_EADReportParamUnitOfMeas = "ParamUnitOfMeas";
        public const string cstrConfigDBTable_EADReportStationInfoXml = "StationInfoXml";
        public const string cstrConfigDBTable_EADReportResolution = "Resolution";
        public const string cstrConfigDBTable_EADIsStatus = "IsStatus";

        // User DB Architecture: Analyzer Constants Lookup
        public const string cstrUserDBLookupItem_DR_MaxDaysRealtimeHistoryDataToKeep = "DR.MaxDaysRealtimeHistoryDataToKeep";
        public const string cstrUserDBLookupItem_DIDBDataIO_LogEnabled = "DI:DBDataIO:LogEnabled";

        // User DB Classes
        public const string cstrUserDBTable_ConstantsLookup = "ConstantsLookup";

        // User DB Lookup Items
        public const string cstrUserDBLookupItem_FacilityName = "FacilityName";
        public const string cstrUserDBLookupItem_FacilityLocation = "FacilityLocation";
        public const string cstrUserDBLookupItem_CurrentCedarVersion = "CurrentCedarVersion";
        public const string cstrUserDBLookupItem_CurrentSupportFilesVersion = "CurrentSupportFilesVersion";
        public const string cstrUserDBLookupItem_Unit0Name = "Unit0Name";
        public const string cstrUserDBLookupItem_DMFlashColorCommLoss = "DM:FlashColor:CommLoss";
        public const string cstrUserDBLookupItem_DMFlashColorSerious = "DM:FlashColor:Serious";
        public const string cstrUserDBLookupItem_DMFlashColorWarning = "DM:FlashColor:Warning";

        /// <summary>
        /// Report lookup keys follow the pattern "RG:" plus area plus setting name.
        /// </summary>
        public const string cstrConfigDBLookupItem_RGCalRpt_TreatPart60Drift2xPSAsFail = "RG:CalReport:TreatPart60Drift2xPSAsFail";

        public const string cstrConfigDBLookupItem_RGConfigRpt_CSV_IgnoreItemDefTextFmt = "RG:ConfigReport:CSV:IgnoreItemDefTextFmt";
        public const string cstrConfigDBLookupItem_RGConfigRpt_PDF_IgnoreItemDefTextFmt = "RG:ConfigReport:PDF:IgnoreItemDefTextFmt";

        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_ShowDowntimeDuration = "RG:OccReport:Downtime:ShowDowntimeDuration";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_ShowOpTime = "RG:OccReport:Downtime:ShowOpTime";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_ShowDowntimePct = "RG:OccReport:Downtime:ShowDowntimePct";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_ShowOpTimeWithValidData = "RG:OccReport:Downtime:ShowOpTimeWithValidData";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_ShowPMA = "RG:OccReport:Downtime:ShowPMA";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_DowntimeDurationTitle = "RG:OccReport:Downtime:DowntimeDurationTitle";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_OpTimeTitle = "RG:OccReport:Downtime:OpTimeTitle";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_DowntimePctTitle = "RG:OccReport:Downtime:DowntimePctTitle";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_OpTimeWithValidDataTitle = "RG:OccReport:Downtime:OpTimeWithValidDataTitle";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_PMATitle = "RG:OccReport:Downtime:PMATitle";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_PMAFormat = "RG:OccReport:Downtime:PMAFormat";
        public const string cstrConfigDBLookupItem_RGOccRpt_Downtime_DowntimePctFormat = "RG:OccReport:Downtime:DowntimePctFormat";

        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Cals = "RG:ReportDisplayTitle:Cals";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Exceedence = "RG:ReportDisplayTitle:Exceedence";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Downtime = "RG:ReportDisplayTitle:Downtime";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Alarms = "RG:ReportDisplayTitle:Alarms";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_CGALin = "RG:ReportDisplayTitle:CGALin";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Audit1Min = "RG:ReportDisplayTitle:Audit1Min";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Audit1Hr = "RG:ReportDisplayTitle:Audit1Hr";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_AuditIO = "RG:ReportDisplayTitle:AuditIO";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_OpStatus = "RG:ReportDisplayTitle:OpStatus";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Events = "RG:ReportDisplayTitle:Events";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomTitle_Settings = "RG:ReportDisplayTitle:Settings";

        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Hourly = "RG:ReportDisplayButtonText:Hourly";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Daily = "RG:ReportDisplayButtonText:Daily";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Monthly = "RG:ReportDisplayButtonText:Monthly";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_QtrAnnual = "RG:ReportDisplayButtonText:QtrAnnual";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Cals = "RG:ReportDisplayButtonText:Cals";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Exceedence = "RG:ReportDisplayButtonText:Exceedence";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Downtime = "RG:ReportDisplayButtonText:Downtime";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Alarms = "RG:ReportDisplayButtonText:Alarms";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_CGALin = "RG:ReportDisplayButtonText:CGALin";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Audit = "RG:ReportDisplayButtonText:Audit";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_OpStatus = "RG:ReportDisplayButtonText:OpStatus";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Events = "RG:ReportDisplayButtonText:Events";
        public const string cstrConfigDBLookupItem_RGRptDisplayCustomButtonText_Setting = "RG:ReportDisplayButtonText:Setting";

        /// <summary>
        /// A key whose stored value is an hour. The clngAutoDailyRpt constants below give a minute
        /// of 28 and an hour range of 2 to 15.
        /// </summary>
        public const string cstrUserDBLookupItem_RGAutoDailyReportsHour = "RG:AutoDailyReports:Hour";

        public const string cstrUserDBLookupItem_RGAutoReportsPrintCmdLine_DefaultPrinter = "RG:AutoReports:PrintCmdLine:DefaultPrinter";
        public const string cstrUserDBLookupItem_RGAutoReportsPrintCmdLine_SpecificPrinter = "RG:AutoReports:PrintCmdLine:SpecificPrinter";

        public const string cstrUserDBLookupItem_RGAutoReportsSendMailCmdLine = "RG:AutoReports:SendMailCmdLine";

        public const string cstrUserDBLookupItem_RGUIDef = "RG:UIDef";

        public const string cstrUserDBLookupItem_DIFirstCEMSDataDate = "DI:FirstCEMSData:Date";
        public const string cstrUserDBLookupItem_DIFirstCEMSDataEnabled = "DI:FirstCEMSData:Enabled";
        public const string cstrUserDBLookupItem_DIDBWriteLogEnabled = "DI:DBWriteLog:Enabled";
        /// <summary>
        /// The key contains the literal letters "YYYY". It is a fixed text, not a placeholder
        /// filled with a year.
        /// </summary>
        public const string cstrUserDBLookupItem_GalberioYearStart = "Galberio:Year:YYYY";

        public const string cstrUserDBLookupItem_IOSLoggingEnabled = "IOS:Logging:Enabled";
        public const string cstrUserDBLookupItem_IOSUnscheduledRequestPriority = "IOS:UnscheduledRequestPriority";
        public const string cstrUserDBLookupItem_IOSTcpListenPortForMonitorConnections = "IOS:TcpListenPortForMonitorConnections";

        public const string cstrUserDBLookupItem_DBEHDRProgressEstimateTimeAvg = "DBE:HDRProgressEstimateTimeAvg";

        public const string cstrUserDBLookupItem_RTUSubmittalStatus_Value = "RTUSubmittalStatus:Value";
        public const string cstrUserDBLookupItem_RTUSubmittalStatus_ShortText = "RTUSubmittalStatus:ShortText";
        public const string cstrUserDBLookupItem_RTUSubmittalStatus_LongText = "RTUSubmittalStatus:LongText";
        public const string cstrUserDBLookupItem_RTUSubmittalStatus_TStamp = "RTUSubmittalStatus:TStamp";

        public const string cstrUserDBLookupItem_CGALinearityQAOpHoursAlarmsExclusions = "C5QALogic:CgaLinearityAlarmExclusions";

        /// <summary>
        /// The same text as cstrConfigDBLookupItem_DIAlarmAckOnAnyNodeAcksAllNodes. The same key
        /// name is listed for both user and config lookups.
        /// </summary>
        public const string cstrUserDBLookupItem_DIAlarmAckOnAnyNodeAcksAllNodes = "DI:AlarmAckOnAnyNodeAcksAllNodes";

        /// <summary>
        /// Keys whose names begin with "Dont" describe switching a behavior off, so a true value
        /// stops the named action.
        /// </summary>
        public const string cstrUserDBLookupItem_DR_DontRunAutoReports = "DR:DontRunAutoReports";
        public const string cstrUserDBLookupItem_DR_DontRunAutoBackup = "DR:DontRunAutoBackup";
        public const string cstrUserDBLookupItem_DR_DontAutoRebuildOccurs = "DR:DontAutoRebuildOccurs";

        public const string cstrUserDBLookupItem_DMAckEachAlarmIndividually = "DM:AckEachAlarmIndividually";
        public const string cstrUserDBLookupItem_DMAlarmAckConfirmRequired = "DM:AlarmAckConfirmRequired";
        public const string cstrUserDBLookupItem_DMAlarmAckConfirmInstruction = "DM:AlarmAckConfirmInstruction";

        /// <summary>
        /// Alarm email keys. Each alarm category, other, limit, CEMS and comm, has a serious key
        /// and a warning key.
        /// </summary>
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForAlarmsEnable = "DR:AlarmSendEmailForAlarmsEnable";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForOtherSeriousAlarms = "DR:AlarmSendEmailForSeriousAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForOtherWarningAlarms = "DR:AlarmSendEmailForWarningAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForLimitSeriousAlarms = "DR:AlarmSendEmailForLimitSeriousAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForLimitWarningAlarms = "DR:AlarmSendEmailForLimitWarningAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForCemsSeriousAlarms = "DR:AlarmSendEmailForCemsSeriousAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForCemsWarningAlarms = "DR:AlarmSendEmailForCemsWarningAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForCommSeriousAlarms = "DR:AlarmSendEmailForCommSeriousAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailForCommWarningAlarms = "DR:AlarmSendEmailForCommWarningAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailCombineMultipleAlarms = "DR:AlarmSendEmailCombineMultipleAlarms";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailTestDaily = "DR:AlarmSendEmailForDailyTest";
        /// <summary>
        /// Two command-line templates, one for an email per alarm and one for several alarms per
        /// email, plus a separate recipients key.
        /// </summary>
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailCmdLine_OneAlarmPerEmail = "DR:AlarmSendEmailCmdLine_OneAlarmPerEmail";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailCmdLine_MultipleAlarmsPerEmail = "DR:AlarmSendEmailCmdLine_MultipleAlarmsPerEmail";
        public const string cstrUserDBLookupItem_DR_AlarmSendEmailRecipients = "DR:AlarmSendEmailRecipients";

        public const string cstrUserDBLookupItem_DMRealtimeDB_ServerName = "DM:RealtimeDB:ServerName";
        public const string cstrUserDBLookupItem_DMRealtimeDB_DatabaseName = "DM:RealtimeDB:DatabaseName";
        public const string cstrUserDBLookupItem_DMRealtimeDB_UIViewXML_Enabled = "DM:RealtimeDB:UIViewXML:Enabled";
        public const string cstrUserDBLookupItem_DMRealtimeDB_UIViewXML_ClearOnStartup = "DM:RealtimeDB:UIViewXML:ClearOnStartup";
        public const string cstrUserDBLookupItem_DMRealtimeDB_UIViewXML_Log = "DM:RealtimeDB:UIViewXML:Log";
        public const string cstrUserDBLookupItem_DMRealtimeDB_UIViewXML_CondenseWhitespace = "DM:RealtimeDB:UIViewXML:CondenseWhitespace";
        public const string cstrUserDBLookupItem_DMRealtimeDB_WriteAuditEnabled = "DM:RealtimeDB:WriteAudit:Enabled";
        public const string cstrUserDBLookupItem_DMRealtimeDB_Write10SecEnabled = "DM:RealtimeDB:Write10Sec:Enabled";
        public const string cstrUserDBLookupItem_DMRealtimeDB_Write1MinEnabled = "DM:RealtimeDB:Write1Min:Enabled";
        public const string cstrUserDBLookupItem_DMRealtimeDB_WriteParam74Enabled = "DM:RealtimeDB:WriteParam74:Enabled";
        /// <summary>
        /// An hour count for realtime history, next to
        /// cstrUserDBLookupItem_DR_MaxDaysRealtimeHistoryDataToKeep, which counts days. Both are
        /// limits on kept data.
        /// </summary>
        public const string cstrUserDBLookupItem_DMRealtimeDB_MaxHistoryHours = "DM:RealtimeDB:MaxHistoryHours";
        /// <summary>
        /// Named as a ConfigDB item although it is listed with the realtime user keys.
        /// </summary>
        public const string cstrConfigDBLookupItem_DMDSTWarningMsgboxEnabled = "DM:DSTWarningMsgbox:Enabled";

        public const string cstrUserDBLookupItem_ReclaimUtility_Echo = "RECLAIM:Echo";
        public const string cstrUserDBLookupItem_ReclaimUtility_RecordDesc = "RECLAIM:ShowRecordDescriptions";
        public const string cstrUserDBLookupItem_ReclaimUtility_EnableAutoMonthlyQuarterlySubmittals = "RECLAIM:EnableAutoMQSubmittals";
        /// <summary>
        /// Submittal day keys for monthly and quarterly runs, used next to the enable key before
        /// them.
        /// </summary>
        public const string cstrUserDBLookupItem_ReclaimUtility_MonthlySubmittalDay = "RECLAIM:MonthlySubmittalDay";
        public const string cstrUserDBLookupItem_ReclaimUtility_QuarterlySubmittalDay = "RECLAIM:QuarterlySubmittalDay";

        // User DB Classes - Analyzer Constants
        public const string cstrConfigClass_AnalyzerConstants = "C5ANALYZERCONSTANTS";
        public const string cstrUserDBTable_AnaConst = "AnalyzerConstants";
        public const string cstrUserDBField_AnaRecordID = "RecordID";
        public const string cstrUserDBField_AnaDescription = "Description";
        public const string cstrUserDBField_AnaRegs = "Regs";
        public const string cstrUserDBField_AnaInstrSpan = "InstrSpan";
        public const string cstrUserDBField_AnaModel = "Model";
        /// <summary>
        /// The manufacturer field is stored in a column named "Type".
        /// cstrDataDBField_CGAManufacturer uses the same column text.
        /// </summary>
        public const string cstrUserDBField_AnaManufacturer = "Type";
        public const string cstrUserDBField_AnaSerialNum = "SerialNum";
        public const string cstrUserDBField_AnaCompID = "CompID";
        public const string cstrUserDBField_AnaSysID = "SysID";
        public const string cstrUserDBField_AnaComment = "Comment";

        // Data DB Constants - Hg Trap
        public const string cstrDataDB_ConstantsClass_HgTrap = "C5HGTRAP";
        public const string cstrDBXValueNodeName_HgTrap_Element_SystemID = "SystemID";
        public const string cstrDBXValueNodeName_HgTrap_Element_SampleTrain = "Train";
        public const string cstrDBXValueNodeName_HgTrap_Attribute_TrainID = "TrainID";
        public const string cstrDBXValueNodeName_HgTrap_Element_AnalyzerInfo = "AnalyzerInfo";
        public const string cstrDBXValueNodeName_HgTrap_Element_ComponentID = "ComponentID";
        public const string cstrDBXValueNodeName_HgTrap_Element_AnalyzerManufacturer = "AnalyzerManufacturer";
        public const string cstrDBXValueNodeName_HgTrap_Element_AnalyzerModel = "AnalyzerModel";
        public const string cstrDBXValueNodeName_HgTrap_Element_AnalyzerSerialNumber = "AnalyzerSerialNumber";
        public const string cstrDBXValueNodeName_HgTrap_Element_TrapSN = "TrapSerialNumber";
        public const string cstrDBXValueNodeName_HgTrap_Element_SFSR = "StackFlowToSampleRate";
        public const string cstrDBXValueNodeName_HgTrap_Element_RefStackFlow = "ReferenceStackFlow";
        public const string cstrDBXValueNodeName_HgTrap_Element_RefSampleRate = "ReferenceSampleRate";
        public const string cstrDBXValueNodeName_HgTrap_Element_DeferredTStamp = "DeferredTStamp";
        public const string cstrDBXValueNodeName_HgTrap_Element_HoursRun = "QAHoursRun";
        public const string cstrDBXValueNodeName_HgTrap_Element_HoursInTolerance = "QAHoursSFSRInTolerance";
        public const string cstrDBXValueNodeName_HgTrap_Element_FlowMeterQA = "FlowMeterQA";
        public const string cstrDBXValueNodeName_HgTrap_Element_FlowMeterOOC = "OutOfControl";
        public const string cstrDBXValueNodeName_HgTrap_Element_FlowMeterInc = "Incomplete";
        public const string cstrDBXValueNodeName_HgTrap_Element_PostLeakCheck = "PostLeakCheckFailed";
        public const string cstrDBXValueNodeName_HgTrap_Element_LostSampleReason = "LostSampleReason";
        public const string cstrDBXValueNodeName_HgTrap_Attribute_Lost = "Lost";
        public const string cstrDBXValueNodeName_HgTrap_Element_Description = "Description";
        public const string cstrDBXValueNodeName_HgTrap_Element_SpikeRef = "SpikeReferenceValue";
        public const string cstrDBXValueNodeName_HgTrap_Element_SpikeMeas = "SpikeTrapValue";
        public const string cstrDBXValueNodeName_HgTrap_Element_MainMeas = "MainTrapValue";
        public const string cstrDBXValueNodeName_HgTrap_Element_BreakThruMeas = "BreakThroughTrapValue";
        public const string cstrDBXValueNodeName_HgTrap_Element_TotalSampleVol = "TotalSampleVolume";
        public const string cstrDBXValueNodeName_HgTrap_Element_InvalidateUncertain = "InvalidateUncertain";

        // User DB Classes - Automatic Report
        public const string cstrConfigClass_AutoRpt2 = "C5AUTOREPORTS2";
        public const string cstrUserDBTable_AutoRpt2 = "AutoReports2";
        public const string cstrUserDBField_AutoRpt2ID = "RecordID";
        public const string cstrUserDBField_AutoRpt2Desc = "Description";
        public const string cstrUserDBField_AutoRpt2DahsID = "DAHSID";
        public const string cstrUserDBField_AutoRpt2ReportID = "ReportID";
        public const string cstrUserDBField_AutoRpt2Action = "Action";
        public const string cstrUserDBField_AutoRpt2Freq = "Frequency";
        public const string cstrUserDBField_AutoRpt2ConditionPID = "ARCPID";
        public const string cstrUserDBField_AutoRpt2PrinterName = "PrinterName";
        public const string cstrUserDBField_AutoRpt2RptDO = "RptDiscreteOptions";
        public const string cstrUserDBField_AutoRpt2RptUnitPIDList = "RptUnitPID";
        public const string cstrUserDBField_AutoRpt2RptOtherInfoList = "RptOtherInfo";
        public const string cstrUserDBField_AutoRpt2Enabled = "Enabled";
        public const string cstrUserDBField_AutoRpt2Targets = "Targets";
        public const string cstrConfigBaseElement_AutoRpt2Target = "Target";
        public const string cstrUserDBField_TargetAction = "Action";
        public const string cstrUserDBField_TargetDestination = "Destination";

        public const string cstrUserDBTable_Telemetry = "Telemetry";
        public const string cstrUserDBField_TelemItemName = "ItemName";
        public const string cstrUserDBField_TelemItemValue = "ItemValue";

        public const string cstrUserDBTable_ReasonsAndActions = "ReasonsAndActions";
        public const string cstrUserDBField_RAAbbr = "Abbreviation";
        public const string cstrUserDBField_RAText = "ReasonActionText";
        public const string cstrUserDBField_RAIsReason = "IsReason";
        public const string cstrUserDBField_RAOkForOccurrences = "ValidForOccurrences";

        public const string cstrUserDBTable_Restrictions = "Restrictions";
        public const string cstrUserDBField_RestrictID = "ItemID";
        public const string cstrUserDBField_RestrictValue = "ItemValue";

        /// <summary>
        /// Names of the properties under which the password and setting values are kept. The values
        /// themselves are not stored in these constants.
        /// </summary>
        public const string cstrUserDBTableProp_RestrictL1Pwd = "CeDARL1Pwd";
        public const string cstrUserDBTableProp_RestrictL2Pwd = "CeDARL2Pwd";
        public const string cstrUserDBTableProp_RestrictL3Pwd = "CeDARL3Pwd";
        public const string cstrUserDBTableProp_RestrictAlarmResetPwd = "CeDARAlarmResetPwd";
        public const string cstrUserDBTableProp_UsePwds = "CeDARUsePwds";
        public const string cstrUserDBTableProp_UseEditChangeLog = "CeDARUseEditChangeLog";

        // Data DB Architecture (QuikRPT2)
        public const string cstrDataDBTable_ShortAvg = "ShortAvg";
        /// <summary>
        /// "Original" is a table name suffix, so "ShortAvg" with it becomes "ShortAvgOriginal".
        /// </summary>
        public const string cstrDataDBTable_LongAvg = "LongAvg";
        public const string cstrDataDBTable_HiddenPrefix = "";
        public const string cstrDataDBTable_HiddenSuffix = "Original";
        public const string cstrDataDBFixedField_TStamp = "TStamp";
        /// <summary>
        /// Field suffixes all start with an underscore, so joining one to a base name gives a name
        /// such as "Base_Val" or "Base_MC".
        /// </summary>
        public const string cstrDataDBFieldSuffix_Single = "_Val";
        public const string cstrDataDBFieldSuffix_MC = "_MC";
        public const string cstrDataDBFieldSuffix_PC = "_PC";
        public const string cstrDataDBFieldSuffix_Text = "_Text";
        public const string cstrDataDBFieldSuffix_YesNo = "_YN";

        // Data DB Architecture - Alarms
        public const string cstrDataDBTable_Alarms = "Alarm";
        public const string cstrDataDBField_AlarmID = "AlarmID";
        public const string cstrDataDBField_AlarmParamID = "PID";
        public const string cstrDataDBField_AlarmType = "AlarmType";
        public const string cstrDataDBField_AlarmPriority = "Priority";
        public const string cstrDataDBField_AlarmTimeOn = "TStampOn";
        public const string cstrDataDBField_AlarmTimeOff = "TStampOff";
        public const string cstrDataDBField_AlarmAckInfo = "AckInfo";
        public const string cstrDataDBField_AlarmExtraInfo = "ExtraInfo";
        public const string cstrDataDBField_AlarmUnitNumbers = "UnitNumbers";

        // Data DB Architecture - Occurrences
        public const string cstrDataDBTable_Occurrence = "Occurrence";
        public const string cstrDataDBField_OccRecordID = "RecordID";
        public const string cstrDataDBField_OccAffectedPID = "AffectedPID";
        public const string cstrDataDBField_OccSourcePID = "OccurrencePID";
        public const string cstrDataDBField_OccType = "OccurrenceType";
        public const string cstrDataDBField_OccTStamp = "TStamp";
        public const string cstrDataDBField_OccPeriodLength = "PeriodLength";
        public const string cstrDataDBField_OccReasonText = "ReasonText";
        public const string cstrDataDBField_OccActionText = "ActionText";
        public const string cstrDataDBField_OccLimitPID = "LimitPID";
        public const string cstrDataDBField_OccExclude = "Excludable";

        // Data DB Architecture - Calibrations
        public const string cstrDataDBField_CalRecordID = "CalibrationID";
        public const string cstrDataDBField_CalParamID = "PID";
        public const string cstrDataDBField_CalCalParamID = "CalPID";
        public const string cstrDataDBField_CalTime = "TStamp";
        public const string cstrDataDBField_CalRegs = "Regs";
        public const string cstrDataDBField_CalScale = "AnalyzerScale";
        public const string cstrDataDBField_CalGasLevel = "GasLevel";
        public const string cstrDataDBField_CalRefValue = "RefValue";
        public const string cstrDataDBField_CalMeasValue = "MeasValue";
        public const string cstrDataDBField_CalAllowableDrift = "AllowableDrift";
        public const string cstrDataDBField_CalAbsoluteDrift = "AbsoluteDrift";
        public const string cstrDataDBField_CalInstSpan = "InstrumentSpan";
        public const string cstrDataDBField_CalFailAbove = "FailAbove";
        public const string cstrDataDBField_CalFailBelow = "FailBelow";
        public const string cstrDataDBField_CalFailOOC = "FailOOC";
        public const string cstrDataDBField_CalFailOOC5Days = "FailOOC5Day";
        public const string cstrDataDBField_CalManual = "Manual";
        public const string cstrDataDBField_CalOnlineStatus = "Online";
        public const string cstrDataDBField_CalCID = "CID";
        public const string cstrDataDBField_CalMID = "MID";
        public const string cstrDataDBField_CalCreationTime = "DahsTStamp";
        public const string cstrDataDBField_CalInjEndTime = "InjectionEndTStamp";
        public const string cstrDataDBField_CalCylinderID = "CylinderID";
        public const string cstrDataDBField_CalCylinderExpDate = "CylinderExpDate";
        public const string cstrDataDBField_CalCylinderVendorID = "CylinderVendorID";
        public const string cstrDataDBField_CalGasTypeCode = "GasTypeCode";
        public const string cstrDataDBField_CalFailExpiredCylinder = "FailExpiredCylinder";

        // Data DB Architecture - CGA/Linearity
        public const string cstrDataDBTable_CGALin = "CGALin";
        public const string cstrDataDBField_CGARecID = "RecordID";
        public const string cstrDataDBField_CGALinPID = "CGALinPID";
        public const string cstrDataDBField_CGAParamPID = "ParamPID";
        public const string cstrDataDBField_CGATStamp = "TStamp";
        public const string cstrDataDBField_CGAInstrSpan = "InstrSpan";
        public const string cstrDataDBField_CGAAnaScale = "AnalyzerScale";
        public const string cstrDataDBField_CGATestType = "TestType";
        public const string cstrDataDBField_CGAIsAborted = "IsAborted";
        public const string cstrDataDBField_CGAReasons = "Reasons";
        public const string cstrDataDBField_CGAModel = "Model";
        public const string cstrDataDBField_CGAManufacturer = "Type";
        public const string cstrDataDBField_CGASerialNum = "SerialNum";
        public const string cstrDataDBField_CGAORIS = "ORISCode";
        public const string cstrDataDBField_CGACompID = "CompID";
        public const string cstrDataDBField_CGASysID = "SysID";
        public const string cstrDataDBField_CGACylIDLow = "CylIDL";
        public const string cstrDataDBField_CGACylIDMid = "CylIDM";
        public const string cstrDataDBField_CGACylIDHigh = "CylIDH";
        public const string cstrDataDBField_CGACylExpDateLow = "CylLowExpDate";
        public const string cstrDataDBField_CGACylExpDateMid = "CylMidExpDate";
        public const string cstrDataDBField_CGACylExpDateHigh = "CylHighExpDate";

        public const string cstrDataDBTable_CGALinGasInj = "CGALinGasInj";
        public const string cstrDataDBField_CGALinGasInjRecID = "RecordID";
        /// <summary>
        /// "CGALinRecID" in the gas injection table has the same meaning as the parent table's
        /// "RecordID" field.
        /// </summary>
        public const string cstrDataDBField_CGALinRecID = "CGALinRecID";
        public const string cstrDataDBField_CGAGasRunNum = "RunNum";
        public const string cstrDataDBField_CGAInjTStamp = "TStamp";
        public const string cstrDataDBField_CGAGasLevel = "GasLevel";
        public const string cstrDataDBField_CGAGasRefVal = "RefVal";
        public const string cstrDataDBField_CGAGasCEMS = "CEMSResponse";

        /// <summary>
        /// The relation name is written as the two table names joined by a hyphen. Renaming either
        /// table constant does not change this text.
        /// </summary>
        public const string cstrDataDBRelation_CGALin = "CGALin-CGALinGasInj";

        public const string cstrDataDBTable_ExtraBackupDays = "USysExtraBackupDays";
        public const string cstrDataDBField_ExtraBackupDate = "BackupReqDate";
        public const string cstrDataDBField_ExtraBackupModProgram = "ModificationProgram";
        public const string cstrDataDBField_ExtraBackupTStamp = "TStamp";

        /// <summary>
        /// The same table and field texts as cstrDataDBTable_ExtraBackupDays and its fields, held
        /// under different constant names.
        /// </summary>
        public const string cstrDataDBTable_BackupLog = "USysExtraBackupDays";
        public const string cstrDataDBField_Date = "BackupReqDate";
        public const string cstrDataDBField_Modified = "ModificationProgram";

        public const string cstrDataDBProperty_LastAutoBUDate = "LastAutoBackupDataDate";

        // Registry Keys
        public const string cstrRegKey_NTAutoLogonSection = @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion\WinLogon";
        public const string cstrRegKey_NTAutoLogon_AutoAdminLogon = "AutoAdminLogon";
        public const string cstrRegKey_NTAutoLogon_Username = "DefaultUsername";
        /// <summary>
        /// Names of values under the WinLogon key: the flag, user name and password value names.
        /// They hold no credentials themselves.
        /// </summary>
        public const string cstrRegKey_NTAutoLogon_Password = "DefaultPassword";
        public const string cstrRegKey_FactorySection = @"HKLM\Software\Calranex";
        public const string cstrRegKey_FactorySectionAlternate = @"HKCU\Software\Calranex";
        public const string cstrRegKey_Factory = "Factory";
        public const string cstrRegKey_DBEditorSection = @"HKEY_CURRENT_USER\Software\Calranex\DBEditor";
        public const string cstrRegKey_DBWindowSection = @"HKEY_CURRENT_USER\Software\Calranex\DBEditor\DBWindowSetup";
        public const string cstrRegKey_DBWindow_OccEditorColumns = "OccEdCols";
        public const string cstrRegKey_DBWindow_HDRProgressTimeAvg = "HDRProgressElapsedTimeWeightedAvg";
        public const string cstrRegKey_IOSWSection = @"HKEY_CURRENT_USER\Software\Calranex\IOSW";
        /// <summary>
        /// "List|" is a prefix of "List|Desc" and "List|Date", so a prefix test on it also matches
        /// both of those value names.
        /// </summary>
        public const string cstrRegKey_IOSWListX = "List|";
        public const string cstrRegKey_IOSWListXDesc = "List|Desc";
        public const string cstrRegKey_IOSWListXDate = "List|Date";

        // Progam Constants
        public const Int32 clngOzoneSeasonStartMonth = 5;
        public const Int32 clngOzoneSeasonStartDay = 1;
        public const Int32 clngOzoneSeasonEndMonth = 9;
        public const Int32 clngOzoneSeasonEndDay = 30;
        public const Int32 clngNonOzoneSeasonStartMonth = 10;
        public const Int32 clngNonOzoneSeasonStartDay = 1;
        public const Int32 clngNonOzoneSeasonEndMonth = 4;
        public const Int32 clngNonOzoneSeasonEndDay = 30;
        /// <summary>
        /// Auto daily reports use minute 28 with an hour between 2 and 15. With hour 2 this gives
        /// 02:28, and with hour 15 it gives 15:28.
        /// </summary>
        public const Int32 clngAutoDailyRptMinute = 28;
        public const Int32 clngAutoDailyRptMinHour = 2;
        public const Int32 clngAutoDailyRptMaxHour = 15;

        /// <summary>
        /// "~RG" is a prefix of "~RGS", so a StartsWith test for "~RG" also matches service temp
        /// files. Only the longer prefix separates them.
        /// </summary>
        public const string cstrRGTempFilePrefix = "~RG";
        public const string cstrRGTempFilePrefix_ForService = "~RGS";

        /// <summary>
        /// DateTime cannot be a C# const, so these dates are static readonly fields filled by
        /// VB6Library DateConst from month/day/year text. The first and third use the same literal
        /// text, and the earliest date comes before the default one.
        /// </summary>
        public static readonly DateTime cdtmSCAQMDRule218dot3EffectiveDateDefault = CodeArchitects.VB6Library.VB6Helpers.DateConst("1/1/2025");
        public static readonly DateTime cdtmSCAQMDRule218dot3EffectiveDateEarliest = CodeArchitects.VB6Library.VB6Helpers.DateConst("1/1/2022");
        public static readonly DateTime cdtmCanadaMay2023RegsEffectiveDateDefault = CodeArchitects.VB6Library.VB6Helpers.DateConst("1/1/2025");
    }
}
