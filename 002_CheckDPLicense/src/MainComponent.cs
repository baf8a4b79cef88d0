/*
 * Runs a single-instance license server driven by a hidden timer. The timer's first tick, half a
 * second after construction, calls Startup once. Startup sets up the license system and takes the
 * request mutex, plus a file lock under Mono. If another copy already holds it, this copy exits,
 * or with --kill ends that copy first and then exits. Otherwise it opens a one-client named pipe
 * and serves requests one at a time. Each connection reads a license request and a double, checks
 * the license out and back in, writes SUCCESS or FAILURE, then disconnects and waits again. Ten
 * minutes without a client ends the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DPTechnology.SecSystem.SecClasses;
using DPTechnology.SecSystem.SecInterfaces;
using GdmlDecrypter;
using Timer = System.Windows.Forms.Timer;

namespace CheckDPLicense
{
  public class MainComponent : Component
  {
    private static readonly FakeLog Log = new FakeLog();
    /// <summary>
    /// How long Startup and each served connection wait for the next client before the application
    /// exits.
    /// </summary>
    private static readonly TimeSpan waitTime = TimeSpan.FromMinutes(10);
    /// <summary>
    /// Set from the --kill argument, and read only when another copy already runs.
    /// </summary>
    private bool Kill { get; }
    /// <summary>
    /// Keeps this process out of the search for a copy to kill, since it runs the same program
    /// file.
    /// </summary>
    private readonly int ownPid = Process.GetCurrentProcess().Id;
    // Under Mono, the runtime that runs this copy (the main module); read once, not per process.
    private static readonly string runtimeFile = Process.GetCurrentProcess().MainModule.FileName;
    /// <summary>
    /// Program file name of this process, compared against other processes to find a copy of
    /// itself.
    /// </summary>
    private readonly string ownFile = FileOf(Process.GetCurrentProcess());
    private NamedPipeServerStream _namedPipeServer;
    private Mutex _requestMutex;
    private FileStream _requestLock;
    private CDptSecSystem _dptSecSystem;
    private IDptSecEnforcementMgr _dptSecEnforcementMgr;
    private IContainer components;
    private Timer timer;

    public MainComponent(bool kill)
    {
      using (LoggingStack.Push())
      {
        Kill = kill;
        if (kill)
        {
          Log.Info("Trying to kill running instance.");
        }

        InitializeComponent();
      }
    }

    /// <summary>
    /// A process matches when it runs the same program file under a different id. A Win32Exception
    /// with this error code counts as no match; other errors propagate.
    /// </summary>
    private bool IsProcessToBeKilled(Process p)
    {
      try
      {
        return FileOf(p) == ownFile && p.Id != ownPid;
      }
      catch (Win32Exception e) when (e.ErrorCode == -2147467259)
      {
        return false;
      }
    }

    /// <summary>
    /// Under Mono the main module is the runtime itself; the program's file is then the first
    /// ".exe" on the command line of a process run by the same runtime as this one (null for any
    /// other process, such as a shell or wrapper that names the program, or where that can't be read).
    /// </summary>
    private static string FileOf(Process p)
    {
      if (!DPLicense.IsMono)
      {
        return Path.GetFileName(p.MainModule.FileName);
      }

      try
      {
        if (p.MainModule.FileName != runtimeFile)
        {
          return null;
        }

        // The cmdline file holds the arguments separated by NUL bytes. The first one ending in
        // .exe, ignoring case, is taken; if none does, Path.GetFileName passes the null through.
        var args = File.ReadAllText($"/proc/{p.Id}/cmdline").Split('\0');
        return Path.GetFileName(args.FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)));
      }
      catch (Exception e) when (e is IOException || e is InvalidOperationException)
      {
        // The process has ended meanwhile.
        return null;
      }
    }

    private void Startup()
    {
      using (LoggingStack.Push())
      {
        Log.Info("Initializing DptSecSystem");
        _dptSecSystem = new CDptSecSystem();
        _dptSecSystem.Init(System.Globalization.CultureInfo.CurrentUICulture.LCID, false);
        _dptSecEnforcementMgr = _dptSecSystem.GetEnforcementMgr();
        Log.Info("Creating mutex");
        bool createdNew;
        // Asks for initial ownership; createdNew tells whether this process created the mutex,
        // meaning it is the first copy. The first copy keeps the mutex until its pipe is
        // listening.
        _requestMutex = new Mutex(true, Constants.RequestMutexName, out createdNew);
        if (DPLicense.IsMono)
        {
          // Mono does not share named mutexes between processes: a lock on a file of the same
          // name, held until this process ends, tells the copies apart instead.
          _requestLock = new FileStream(Path.Combine(Path.GetTempPath(), Constants.RequestMutexName),
            FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
          try
          {
            // A failed lock marks this copy as not the first, just as an existing mutex would.
            _requestLock.Lock(0, 1);
          }
          catch (IOException)
          {
            createdNew = false;
          }
        }
        if (!createdNew)
        {
          // This copy will not serve, so it closes its handle to the shared mutex before exiting.
          _requestMutex?.Dispose();
          if (Kill)
          {
            // Kills only the first other process found running the same program file.
            var running = Process.GetProcesses().FirstOrDefault(IsProcessToBeKilled);
            if (running == null)
            {
              Log.Error("Running process not found. Application is exiting.");
              Application.Exit();
              return;
            }

            Log.Info($"Killing process with pid {running.Id}.");
            running.Kill();
            Log.Info("Process killed. Application is exiting.");
            Application.Exit();
            return;
          }

          Log.Warn("Another instance is already running. Application is exiting.");
          Application.Exit();
          return;
        }

        Log.Info("Creating named pipe server.");
        // Allows a single server instance, so only one client is served at a time. Asynchronous
        // options let BeginWaitForConnection call back.
        _namedPipeServer = new NamedPipeServerStream(Constants.PipeName, PipeDirection.InOut, 1,
          DPLicense.TransmissionMode, PipeOptions.Asynchronous);
        Log.Info("Waiting for connection.");
        var waited = _namedPipeServer.BeginWaitForConnection(ConnectionIncoming, null);
        // Released only once the pipe is waiting, so a process that acquires the mutex next finds
        // the pipe already listening.
        _requestMutex.ReleaseMutex();
        // Blocks the timer's thread for up to ten minutes. If a client connects in time, Startup
        // returns and the application keeps running.
        if (waited.AsyncWaitHandle.WaitOne(waitTime))
        {
          return;
        }

        Log.Warn("Timeout. Application is exiting.");
        Application.Exit();
      }
    }

    private void ConnectionIncoming(IAsyncResult ar)
    {
      using (LoggingStack.Push())
      {
        Log.Info("Connected.");
        // Must complete before the stream can be read.
        _namedPipeServer.EndWaitForConnection(ar);
        Log.Info("Deserializing license request.");
        IDptSecLicenseRequest request = new CDptSecLicenseRequest();
        // Reads the request and then the double, in the order the client writes them.
        request.Deserialize(_namedPipeServer);
        Log.Info("Deserializing SMC date.");
        var smc = DPLicense.DeserializeDouble(_namedPipeServer);
        var answer = "SUCCESS";
        try
        {
          // The license is checked out and at once checked in, so it is only tested, not held. Any
          // exception becomes FAILURE text carrying its message.
          _dptSecEnforcementMgr.CheckOutLicense(request, smc);
          _dptSecEnforcementMgr.CheckInLicense();
        }
        catch (Exception e)
        {
          answer = $"FAILURE: {e.Message}";
        }

        Log.Info($"Serializing answer: \"{answer}\".");
        answer.Serialize(_namedPipeServer);
        Log.Info("Disconnecting.");
        // Frees the single server instance so the same stream can wait for the next client.
        _namedPipeServer.Disconnect();
        Log.Info("Waiting for connection.");
        // Each connection starts the next wait from inside its callback, so requests are served
        // one after another. This callback then blocks until the next client arrives or the
        // timeout ends the application.
        var waited = _namedPipeServer.BeginWaitForConnection(ConnectionIncoming, null);
        if (waited.AsyncWaitHandle.WaitOne(waitTime))
        {
          return;
        }

        Log.Warn("Timeout. Application is exiting.");
        Application.Exit();
      }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      using (LoggingStack.Push())
      {
        // Disabled first so Startup runs once: it may block for ten minutes, and a later tick must
        // not start it again.
        timer.Enabled = false;
        Startup();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The timer ticks every 500 ms from construction. It is owned by components, so disposing this
    /// component disposes it.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      timer = new Timer(components)
      {
        Enabled = true,
        Interval = 500
      };
      timer.Tick += timer_Tick;
    }
  }
}
