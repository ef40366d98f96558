/*
 * COM-visible hook that receives a checker and a formula PID, and can pass a value back to its
 * caller through the ref Cancel flag.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FS1IMUCheckerCallback")]
    public interface FS1IMUCheckerCallback
    {
        void Callback(IRaiseMsg irm, FS1IMUChecker objMUChecker,
            int lngFormulaPID, ref bool Cancel);
    }
}
