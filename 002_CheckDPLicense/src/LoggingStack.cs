/*
 * Push hands back a disposable whose Dispose does nothing, so callers' using blocks have no
 * effect.
 */
using System;

namespace CheckDPLicense
{
  internal static class LoggingStack
  {
    public static IDisposable Push()
    {
      return new Dummy();
    }

    private class Dummy : IDisposable
    {
      public void Dispose()
      {
      }
    }
  }
}
