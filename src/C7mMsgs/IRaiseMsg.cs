namespace C7mMsgs
{
    /// <summary>
    /// The caller's message sink: the library reports its errors, warnings and notices through it
    /// and never implements it itself.
    /// </summary>
    public interface IRaiseMsg
    {
        void RaiseMsg(MsgTypeEnum enmType, string strMsg);
    }
}
