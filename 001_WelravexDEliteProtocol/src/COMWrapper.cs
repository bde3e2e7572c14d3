/*
 * Names the ASCII control codes for acknowledge, negative acknowledge, carriage return and line
 * feed.
 */
using Decade.Log;

namespace Welravex.DEliteProtocol
{
    public enum CommandsTypes
    {
        ACK = 6,
        NAK = 21,
        CR = 13,
        LF = 10
    }
}
