using Decade.Log;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// ASCII control codes: ACK is 6, NAK is 21, CR is 13, LF is 10.
    /// </summary>
    public enum CommandsTypes
    {
        ACK = 6,
        NAK = 21,
        CR = 13,
        LF = 10
    }

    /// <summary>
    /// Class to hold information on the command for use by the whole library. Just some additional information not necessarily needed by the end user.
    /// </summary>
    public class DEliteCommand{
        /// <summary>
        /// Holds the parsed command that OnDataRead consults by cmdId.
        /// </summary>
        int _ch;
        int _cmdType;
        int _currentCommand;
        string _cmdId;

        public int ch0 { get { return _ch; } set { _ch = value; } }
        public int cmdType { get { return _cmdType; } set { _cmdType = value; } }
        public string cmdId { get { return _cmdId; } set { _cmdId = value; } }
        public int currentCommand { get { return _currentCommand; } set { _currentCommand = value; } }
    }
}
