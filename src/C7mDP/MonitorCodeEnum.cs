using ZaltaDex;

namespace C7mDP
{
    /// <summary>
    /// The monitor code of a value. Each member is a ZaltaDex.MCEnum code, so callers cast it to and
    /// from MCEnum and combine it with CombineMonitorCodes.
    /// </summary>
    public enum MonitorCodeEnum
    {
        /// <summary>A good value, and the code a range check starts from.</summary>
        mcGood = (int)MCEnum.MC_Normal,
        /// <summary>A formula that failed or could not compute its value.</summary>
        mcError = (int)MCEnum.MC_DarsMalf,
        INSUFFICIENT_DATA = (int)MCEnum.MC_InsufficientData,

        /// <summary>
        /// Codes of their own, on values that no MCEnum code uses: inside the range that
        /// CombineMonitorCodes reads where they are combined, above it where they are not.
        /// </summary>
        DS0410PairValuesLimited = 1,
        DS0410PairValuesLimitedButInRange = 2,
        FS_MONITORCODE_DAD02 = 3,
        FS_MONITORCODE_DAD02_NODIL = 4,
        FS_MONITORCODE_DAD02_FAILED = 5,
        mccDisposition_ATTMRQMC = 101,
        mccDisposition_BBMC_OvrBatchMatComb = 102,
        mccDisposition_MRQMCOverall = 103,
        mccReject_ATTMRQMC = 104,
        mccReject_BBMC_OvrBatchMatComb = 105,
        mccReject_GBMCOverall = 106,
        mccReject_MRQMCLimits = 107,
        mccReject_MRQMCOverall = 108,
        mccReject_MaterialChemMCOverall = 109,
        mccReject_SWBMCLimits = 110,
        mccReject_SWBMCOverall = 111,
        mccReject_SWQMC_AboveSWQ = 112,
        mccReject_SampleMC_OvrBatchQualOver = 113,

        /// <summary>The good and failure codes under the names of the MC-creation formulas.</summary>
        FS_MONITORCODE_OK = mcGood,
        FS_MONITORCODE_ERROR = mcError,
        mccNone = mcGood,
        mccErrorBasicFormula = mcError
    }
}
