using System;
using System.Diagnostics;

namespace GdmlDecrypter
{
  /// <summary>
  /// A plain log in place of a logging framework: each line goes to the trace listeners with the
  /// time and its level.
  /// </summary>
  public class FakeLog
  {
    public void Info(string message)
    {
      Write("INFO", message);
    }

    public void Warn(string message)
    {
      Write("WARN", message);
    }

    public void Error(string message)
    {
      Write("ERROR", message);
    }

    private static void Write(string level, string message)
    {
      Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}");
    }
  }
}
