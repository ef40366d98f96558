using CodeArchitects.VB6Library;
using C7mMsgs;

namespace LanroRex
{
    /// <summary>
    /// The VB6 object name keeps the FS1 spelling, so COM callers bind to LanroRex.FS1IFormula.
    /// </summary>
    [VB6ObjectAttribute("LanroRex.FS1IFormula")]
    public interface FS1IFormula
    {
        string FormulaText { get; }
        string FormulaTextWithPlaceholders { get; }
        FS1Inputs Inputs { get; }
        string Name { get; }
        /// <summary>
        /// The diluent option is passed with each evaluation, so one formula can be computed under
        /// different caps.
        /// </summary>
        FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp);
        Collection6 GetMUCheckers(IRaiseMsg irm);
        bool SupportsVariableInputQuantity { get; }
        /// <summary>
        /// The return value reports whether the count was accepted.
        /// </summary>
        bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount);
    }
}
