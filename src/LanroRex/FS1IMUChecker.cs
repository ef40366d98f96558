/*
 * COM-visible checker contract: a collection of MU inputs, one MU result, and CheckMUs, which
 * takes a message sink and a source PID.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;

namespace LanroRex
{
    [VB6Object("LanroRex.FS1IMUChecker")]
    public interface FS1IMUChecker
    {
        FS1MUCollection MUInputs { get; }
        FS1MU MUResult { get; }
        void CheckMUs(IRaiseMsg irm, int lngSourcePID);
    }
}
