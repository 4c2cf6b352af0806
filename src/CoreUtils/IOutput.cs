namespace CoreUtils
{
    /// <summary>
    /// A sink for Logger's messages: Output in the scene, or DefaultOutput before it wakes.
    /// </summary>
    public interface IOutput
    {
        void ErrorMsg(string msg, bool clear);

        void WarningMsg(string msg, bool clear);

        void GreenMsg(string msg, bool clear);

        void Msg(string msg, bool clear);

        void StatusMsg(string msg);

        void InfoLabel(string msg);

        void ErrorDialog(string title, string msg);

        void FlushOutput();

        void ClearText();
    }
}
