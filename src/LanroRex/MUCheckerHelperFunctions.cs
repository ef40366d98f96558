/*
 * Turns an MU problem description into one message on an IRaiseMsg, choosing the message type by
 * seriousness and prefixing the text with the formula's PID.
 */
using LanroRex;
using C7mMsgs;
using ZaltaDex;

namespace LanroRex
{
    internal static class MUCheckerHelperFunctions
    {

        public static void RaiseMUProblem(IRaiseMsg irm, int lngFormulaPID, string strDescription, bool blnIsSerious)
        {
            MsgTypeEnum enumMsgType = default;
            if (blnIsSerious)
            {
                enumMsgType = MsgTypeEnum.MUC_ProblemWithMU;
            }
            else
            {
                enumMsgType = MsgTypeEnum.MUC_WarningAboutMUValue;
            }
            //raise a message prefixed with the formula's PID, in this case "(PID=XX)"
            if (!(irm is null))
                irm.RaiseMsg(enumMsgType, "(PID=" + PIDFunctions.PIDToStr(lngFormulaPID) + ") " + strDescription);
        }

    }
}
