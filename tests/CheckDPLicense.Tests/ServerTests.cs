/*
 * Starts the license program under mono as a separate process and talks to it over its named pipe
 * as a client would. Request connects, writes a license request followed by a double, and reads
 * back one string. One test checks that a request gets a FAILURE answer and that the server keeps
 * serving. The other checks that a --kill run ends only the serving process, while another mono
 * process and a shell naming the program keep running. The server collection keeps the tests in it
 * from running at the same time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using DPTechnology.SecSystem.SecClasses;
using Xunit;

namespace CheckDPLicense.Tests
{
  /// <summary>
  /// Runs the program as its own process, as a client of its pipe would find it.
  /// </summary>
  [Collection("server")]
  public class ServerTests
  {
    private static readonly string Exe = Path.Combine(
      Path.GetDirectoryName(typeof(ServerTests).Assembly.Location), "CheckDPLicense.exe");

    private static Process Start(string args = "")
    {
      return Process.Start(new ProcessStartInfo("mono", $"\"{Exe}\" {args}") { UseShellExecute = false });
    }

    private static string Request()
    {
      using (var client = new NamedPipeClientStream(".", Constants.PipeName, PipeDirection.InOut))
      {
        // Waits up to 30 seconds, which also covers the time the new process needs to open the
        // pipe.
        client.Connect(30000);
        new CDptSecLicenseRequest { OemId = 7, ProductType = 3, Address = "localhost", Port = 5053 }
          .Serialize(client);
        45000.5.Serialize(client);
        return DPLicense.DeserializeString(client);
      }
    }

    [Fact]
    public void RequestsAreAnsweredWithTheLicenceFailure()
    {
      using (var server = Start())
      {
        try
        {
          var answer = Request();
          Assert.StartsWith("FAILURE: ", answer);
          Assert.Contains("No licence", answer);
          // The server waits for the next request after each answer.
          Assert.StartsWith("FAILURE: ", Request());
        }
        finally
        {
          // Killed in finally so that a failed assertion leaves no server holding the pipe.
          server.Kill();
        }
      }
    }

    [Fact]
    public void KillEndsTheRunningCopyOnly()
    {
      // The mono C# shell, with its input redirected, is a second mono process whose command line
      // does not name the program.
      var csharp = Directory.GetFiles("/usr/lib/mono", "csharp.exe", SearchOption.AllDirectories)[0];
      using (var other = Process.Start(new ProcessStartInfo("mono", csharp)
               { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
      // A shell whose command line names the program, as a wrapper that started it would.
      using (var shell = Process.Start(new ProcessStartInfo("sh", $"-c \"sleep 60; :\" sh \"{Exe}\"") { UseShellExecute = false }))
      using (var server = Start())
      {
        try
        {
          // One answered request shows the server is up before --kill runs.
          Request();
          using (var killer = Start("--kill"))
          {
            Assert.True(killer.WaitForExit(30000));
          }

          Assert.True(server.WaitForExit(10000));
          Assert.False(other.HasExited);
          Assert.False(shell.HasExited);
        }
        finally
        {
          if (!server.HasExited) server.Kill();
          other.Kill();
          if (!shell.HasExited) shell.Kill();
        }
      }
    }
  }
}
