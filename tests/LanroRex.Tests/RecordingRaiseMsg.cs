using System.Collections.Generic;
using C7mMsgs;

namespace LanroRex.Tests
{
    /// <summary>A caller's message sink that keeps every message it is given.</summary>
    internal class RecordingRaiseMsg : IRaiseMsg
    {
        public readonly List<(MsgTypeEnum Type, string Text)> Messages = new List<(MsgTypeEnum, string)>();

        public void RaiseMsg(MsgTypeEnum enmType, string strMsg)
        {
            Messages.Add((enmType, strMsg));
        }
    }
}
