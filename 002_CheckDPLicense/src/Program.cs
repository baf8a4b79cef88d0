/*
 * Starts a message loop with no window; the MainComponent's timer drives all the work, and --kill
 * anywhere in the arguments makes it end a running copy.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GdmlDecrypter;

namespace CheckDPLicense
{
  internal static class Program
  {
    private static readonly FakeLog Log = new FakeLog();

    [STAThread]
    private static void Main(string[] args)
    {
      using (LoggingStack.Push())
      {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        using (var mainComponent = new MainComponent(args.Contains("--kill")))
        {
          Application.Run();
        }
      }
    }
  }
}
