using System;
using Decade.Log;

namespace Welravex.DEliteProtocol
{
  /// <summary>
  /// Control characters that frame and answer device messages, and a helper that makes them
  /// printable for logs.
  /// </summary>
  public static class UnicodeCtrls
  {
    #region CONSTANTS

    /// <summary>Start of Text Message</summary>
    public const char STX = '\u0002';
    /// <summary>End of Text Message</summary>
    public const char ETX = '\u0003';
    /// <summary>Internal Cmd completed with success</summary>
    public const char ACK = '\u0006';
    /// <summary>General syntax error</summary>
    public const char NACK = '\u0015';
    /// <summary>Command not applicable to the DeviceId</summary>
    public const char NACK0 = '\u0018';
    /// <summary>Space</summary>
    public const char SPACE = '\u0020';
    /// <summary>Exclamation mark</summary>
    public const char EXCLM = '\u0021';
    /// <summary>Hashtag</summary>
    public const char HSHTG = '\u0023';
    /// <summary>Underscore</summary>
    public const char UNDSC = '\u005F';
    /// <summary>Degree symbol</summary>
    public const char DEGR = '\u00B0';

    #endregion //UnicodeCtrls constants

    #region METHODS

    public static string ReplaceUnicode(string uString)
    {
      return uString.Replace(UnicodeCtrls.STX, '^')
                    .Replace(UnicodeCtrls.ETX, ';')
                    .Replace(UnicodeCtrls.ACK, '*')
                    .Replace(UnicodeCtrls.NACK, '/')
                    .Replace(UnicodeCtrls.NACK0, '?')
                    .Replace(UnicodeCtrls.SPACE, ' ')
                    .Replace(UnicodeCtrls.UNDSC, '_');
    }

    #endregion //UnicodeCtrls methods

  }
}
