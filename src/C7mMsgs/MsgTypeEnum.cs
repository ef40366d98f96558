namespace C7mMsgs
{
    /// <summary>
    /// The kind of a message raised through IRaiseMsg. The kinds are single bits.
    /// </summary>
    public enum MsgTypeEnum
    {
        /// <summary>An error: a formula's exception report or a failed lookup.</summary>
        mteError = 1,
        /// <summary>A warning, such as the notice that a formula is obsolete.</summary>
        mteWarning = 2,
        /// <summary>A notice, such as "does not support a variable input quantity".</summary>
        mteStatus = 4,
        MUC_ProblemWithMU = 8,
        MUC_WarningAboutMUValue = 16
    }
}
