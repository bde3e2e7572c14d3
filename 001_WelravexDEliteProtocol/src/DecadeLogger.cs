using System;
using System.Globalization;

namespace Decade.Log
{
  /// <summary>
  /// Logger shared by the protocol library and the driver. Each call writes one line with the time,
  /// the level and the message to System.Diagnostics.Trace, where a host or a test attaches a listener.
  /// </summary>
  public static class DecadeLogger
  {
    public static void Trace(string message) { Write("TRACE", message); }

    public static void Debug(string message) { Write("DEBUG", message); }

    public static void Debug(Exception ex, string message) { Write("DEBUG", message + " " + ex); }

    public static void Info(string message) { Write("INFO", message); }

    public static void Warn(string message) { Write("WARN", message); }

    public static void Error(string message) { Write("ERROR", message); }

    private static void Write(string level, string message)
    {
      System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + level + " " + message);
    }
  }
}
