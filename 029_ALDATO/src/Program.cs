using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ALDATO.PluginDefs;
using ALDATO.Properties;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;

namespace ALDATO
{
    /// <summary>
    /// The start of the program: the main window, the idle update queue, the custom-data
    /// plug-ins, the navigation schemas, the single instance with its hand-over of files, and
    /// helpers shared by the documents, views and tree nodes.
    /// </summary>
    public static class Program
    {
        #region Start

        /// <summary>
        /// The main window; set before any document is made.
        /// </summary>
        public static MainForm mainForm;

        /// <summary>
        /// The file arguments, of this start and of later starts, that are still to be opened.
        /// </summary>
        public static CommandLine cmdLine = new CommandLine(new string[0]);

        /// <summary>
        /// Set by the main window once it is shown and has opened its first file; only then are
        /// the other files opened and the files of later starts taken.
        /// </summary>
        public static readonly EventWaitHandle ipcStart = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// The program's own folder for the window layout, the navigation schemas, the log and
        /// the single-instance lock.
        /// </summary>
        internal static readonly string LocalDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ALDATO");

        /// <summary>
        /// The window, pane and toolbar layout, written when the main window closes.
        /// </summary>
        public static readonly string stateFile = Path.Combine(LocalDataPath, "MainForm.state");

        /// <summary>
        /// The user's navigation schemas, read at start and written at exit, since the settings
        /// dialog edits them in place.
        /// </summary>
        internal static readonly string navFilePath = Path.Combine(LocalDataPath, "Navigation.xml");

        /// <summary>
        /// While this file names a running process, that process is the program and a later
        /// start hands its files over instead of opening a window.
        /// </summary>
        internal static readonly string lockFile = Path.Combine(LocalDataPath, "ALDATO.lock");

        /// <summary>
        /// The pipe through which a later start hands over its files: one full path a line.
        /// </summary>
        internal static readonly string pipeName = "ALDATO." + Environment.UserName;

        /// <summary>
        /// How long a later start waits for the running program to take its files.
        /// </summary>
        internal static int handOverTimeout = 20000;

        private static NamedPipeServerStream ipcServer;

        /// <summary>
        /// Files on the command line; later starts pass theirs to the running program. The
        /// single instance rests on a lock file made with CreateNew, and the hand-over on a
        /// byte-mode named pipe, since named mutexes and message-mode pipes are not shared
        /// between processes under Mono on Linux, while both of these are, there and on Windows.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            cmdLine = new CommandLine(args);
            Directory.CreateDirectory(LocalDataPath);
            if (!TryCreateLockFile())
            {
                if (HandOver(args))
                    return;
                // The program named in the lock file did not answer: this start takes its place.
                File.Delete(lockFile);
                TryCreateLockFile();
            }
            try
            {
                ipcServer = CreateIpcServer();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (!string.IsNullOrEmpty(Settings.Default.Language))
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Settings.Default.Language);

                LoadNavigation(navFilePath);

                mainForm = new MainForm();
                LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, mainForm.Handle);

                Application.Idle += Application_Idle;
                new Thread(IpcLoop) { IsBackground = true, Name = "IPC" }.Start();

                Application.Run(mainForm);

                Settings.Default.Save();
                navFile.Save(navFilePath);
            }
            finally
            {
                File.Delete(lockFile);
            }
        }

        /// <summary>
        /// The file arguments; none of them is an option.
        /// </summary>
        public class CommandLine
        {
            public CommandLine(string[] args)
            {
                RemainingArgs = new ArrayList(args);
            }

            /// <summary>
            /// The files not opened yet, first one first.
            /// </summary>
            public ArrayList RemainingArgs { get; private set; }
        }

        #endregion

        #region Single instance and hand-over

        /// <summary>
        /// Makes the lock file with this process's id. A lock file whose process has ended is
        /// removed first.
        /// </summary>
        internal static bool TryCreateLockFile()
        {
            for (int attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    using (var writer = new StreamWriter(new FileStream(lockFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read)))
                        writer.Write(Process.GetCurrentProcess().Id);
                    return true;
                }
                catch (IOException) when (File.Exists(lockFile))
                {
                    int pid;
                    if (int.TryParse(File.ReadAllText(lockFile).Trim(), out pid) && IsRunning(pid))
                        return false;
                    File.Delete(lockFile);
                }
            }
            return false;
        }

        private static bool IsRunning(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the files of this start, as full paths, to the running program. False when it
        /// does not answer in time.
        /// </summary>
        internal static bool HandOver(IEnumerable<string> files)
        {
            using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
            {
                try
                {
                    client.Connect(handOverTimeout);
                }
                catch (TimeoutException)
                {
                    return false;
                }
                using (var writer = new StreamWriter(client, new UTF8Encoding(false)))
                    foreach (string file in files)
                        writer.WriteLine(Path.GetFullPath(file));
            }
            return true;
        }

        internal static NamedPipeServerStream CreateIpcServer()
        {
            return new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte);
        }

        /// <summary>
        /// Waits for ipcStart, opens the command-line files after the first, then takes the
        /// files of later starts, one start at a time. The pipe exists from the start, so a
        /// later start that comes before ipcStart is taken once it is set.
        /// </summary>
        internal static void IpcLoop()
        {
            try
            {
                ipcStart.WaitOne();
                OpenFiles(new string[0]);
                while (true)
                {
                    ipcServer.WaitForConnection();
                    var files = new List<string>();
                    using (var reader = new StreamReader(ipcServer, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                            if (line.Length > 0)
                                files.Add(line);
                    }
                    ipcServer = CreateIpcServer();
                    OpenFiles(files);
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Adds the files to the remaining arguments and has the main window open them, one per
        /// call; with none, the call brings the window to the front.
        /// </summary>
        private static void OpenFiles(IList<string> files)
        {
            mainForm.Invoke(new Action(() => cmdLine.RemainingArgs.AddRange(files.ToArray())));
            do
                mainForm.Invoke(new Action(mainForm.OpenCommandlineFiles));
            while ((bool)mainForm.Invoke(new Func<bool>(() => cmdLine.RemainingArgs.Count > 0)));
        }

        #endregion

        #region Idle update queue

        private static UpdateActions pendingActions;
        private static UpdateActions usedActions;
        private static int updateLocks;

        /// <summary>
        /// True while the main window's idle pass runs.
        /// </summary>
        public static bool IsOnIdle { get; private set; }

        /// <summary>
        /// The actions queued for the next idle pass.
        /// </summary>
        public static UpdateActions UpdateActions
        {
            get { return pendingActions; }
        }

        /// <summary>
        /// Queues actions for the next idle pass. An action queued again after it was used in
        /// the running pass stays for the next one.
        /// </summary>
        public static void AddUpdateActions(UpdateActions actions)
        {
            pendingActions |= actions;
            usedActions &= ~actions;
        }

        /// <summary>
        /// Whether one of the actions is queued. Several views ask in one pass, so an action
        /// that is asked for is used up only when the whole pass ends.
        /// </summary>
        public static bool UpdateNeeded(UpdateActions actions)
        {
            UpdateActions needed = pendingActions & actions;
            if (IsOnIdle)
                usedActions |= needed;
            return needed != UpdateActions.None;
        }

        /// <summary>
        /// Withdraws queued actions. With immediately false, inside an idle pass, they still
        /// answer for the rest of that pass and are dropped at its end.
        /// </summary>
        public static void CancelUpdateAction(UpdateActions actions, bool immediately = true)
        {
            if (IsOnIdle && !immediately)
            {
                usedActions |= pendingActions & actions;
                return;
            }
            pendingActions &= ~actions;
            usedActions &= ~actions;
        }

        public static void CancelAllUpdateActions()
        {
            pendingActions = UpdateActions.None;
            usedActions = UpdateActions.None;
        }

        /// <summary>
        /// Runs one idle pass of the main window, unless an UpdateLock is held. A pass may run
        /// inside another, in the message loop of a dialog that the outer pass opened.
        /// </summary>
        internal static void Application_Idle(object sender, EventArgs e)
        {
            if (updateLocks > 0 || mainForm == null || mainForm.IsDisposed)
                return;
            bool wasOnIdle = IsOnIdle;
            IsOnIdle = true;
            try
            {
                mainForm.OnIdle();
            }
            finally
            {
                pendingActions &= ~usedActions;
                usedActions = UpdateActions.None;
                IsOnIdle = wasOnIdle;
            }
        }

        /// <summary>
        /// Holds the idle passes back while it lives; the queued actions wait.
        /// </summary>
        public class UpdateLock : IDisposable
        {
            private bool disposed;

            public UpdateLock()
            {
                updateLocks++;
            }

            public void Dispose()
            {
                if (!disposed)
                    updateLocks--;
                disposed = true;
            }
        }

        #endregion

        #region Plug-ins and navigation

        /// <summary>
        /// The custom-data plug-ins in the order they were found.
        /// </summary>
        public static readonly List<ICustomDataPlugin> pluginsList = new List<ICustomDataPlugin>();

        /// <summary>
        /// The custom-data plug-ins by scope.
        /// </summary>
        public static readonly Dictionary<string, ICustomDataPlugin> pluginsDict = new Dictionary<string, ICustomDataPlugin>();

        /// <summary>
        /// Makes one of each public class implementing ICustomDataPlugin in the assemblies of the
        /// folder that use the plug-in definitions, and initializes it with the main window.
        /// </summary>
        internal static void LoadPlugins(string folder, IntPtr mainWindowHandle)
        {
            string defsName = typeof(ICustomDataPlugin).Assembly.GetName().Name;
            foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (!assembly.GetReferencedAssemblies().Any(a => a.Name == defsName))
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types.Where(IsPluginClass))
                {
                    var plugin = (ICustomDataPlugin)Activator.CreateInstance(type);
                    if (pluginsDict.ContainsKey(plugin.Scope))
                        continue;
                    plugin.Initialize(mainWindowHandle);
                    pluginsDict.Add(plugin.Scope, plugin);
                    pluginsList.Add(plugin);
                }
            }
        }

        // A class that can't be loaded here (a WPF panel under Mono) is no plug-in.
        private static bool IsPluginClass(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(ICustomDataPlugin).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// The navigation schemas: a root element holding NavigationSchema elements, each named
        /// by its Name attribute and holding the actions with their gestures.
        /// </summary>
        public static XmlDocument navFile;

        /// <summary>
        /// The schema chosen in the settings, else the first one.
        /// </summary>
        public static XmlElement navSchema;

        /// <summary>
        /// Reads the user's navigation schemas, else those beside the program, else starts with
        /// none, and picks the one the settings name.
        /// </summary>
        internal static void LoadNavigation(string userFile)
        {
            navFile = new XmlDocument();
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Navigation.xml");
            if (File.Exists(userFile))
                navFile.Load(userFile);
            else if (File.Exists(shipped))
                navFile.Load(shipped);
            else
                navFile.AppendChild(navFile.CreateElement("NavigationSchemas"));
            var schemas = navFile.DocumentElement.ChildNodes.OfType<XmlElement>().ToList();
            navSchema = schemas.FirstOrDefault(s => s.GetAttribute("Name") == Settings.Default.NavigationSchema) ?? schemas.FirstOrDefault();
        }

        #endregion

        #region Files and folders

        /// <summary>
        /// The user's own documents.
        /// </summary>
        public static readonly string UserDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ALDATO");

        /// <summary>
        /// The documents shared by all users.
        /// </summary>
        public static readonly string SystemDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ALDATO");

        /// <summary>
        /// Keys of the document information entries that held previews.
        /// </summary>
        public const string DOCINFO_PREVIEW_MD = "PreviewMD";
        public const string DOCINFO_PREVIEW_CD = "PreviewCD";

        /// <summary>
        /// Appends the exception, with the time, to the log in the program's folder.
        /// </summary>
        public static void LogException(Exception ex)
        {
            try
            {
                File.AppendAllText(Path.Combine(LocalDataPath, "ALDATO.log"), string.Format("{0:s} {1}{2}", DateTime.Now, ex, Environment.NewLine));
            }
            catch (IOException)
            {
            }
        }

        public static CommonOpenFileDialog CreateOpenFileDialog(string name = null)
        {
            return AddPlaces(new CommonOpenFileDialog(name));
        }

        public static CommonSaveFileDialog CreateSaveFileDialog(string name = null)
        {
            return AddPlaces(new CommonSaveFileDialog(name));
        }

        private static T AddPlaces<T>(T dialog) where T : CommonFileDialog
        {
            dialog.AddPlace(UserDataPath, FileDialogAddPlaceLocation.Top, Properties.Resources.DIR_UserData);
            dialog.AddPlace(SystemDataPath, FileDialogAddPlaceLocation.Bottom, Properties.Resources.DIR_SystemData);
            return dialog;
        }

        /// <summary>
        /// Sets the filters, each given as "name|pattern[|name|pattern…]", led by one for all
        /// the supported files and followed by one for all files, as asked.
        /// </summary>
        public static void SetFileFilters(CommonFileDialog dialog, bool supportedFiles, bool allFiles, params string[] filters)
        {
            foreach (var filter in FilterPairs(supportedFiles, allFiles, filters))
                dialog.Filters.Add(new CommonFileDialogFilter(filter.Key, filter.Value));
        }

        public static void SetFileFilters(FileDialog dialog, bool supportedFiles, bool allFiles, params string[] filters)
        {
            dialog.Filter = string.Join("|", FilterPairs(supportedFiles, allFiles, filters).Select(f => f.Key + "|" + f.Value));
        }

        private static List<KeyValuePair<string, string>> FilterPairs(bool supportedFiles, bool allFiles, string[] filters)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (string filter in filters)
            {
                string[] parts = filter.Split('|');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                    pairs.Add(new KeyValuePair<string, string>(parts[i], parts[i + 1]));
            }
            if (supportedFiles)
                pairs.Insert(0, new KeyValuePair<string, string>(Properties.Resources.FLT_Supported, string.Join(";", pairs.Select(p => p.Value))));
            if (allFiles)
                pairs.Add(new KeyValuePair<string, string>(Properties.Resources.FLT_All, "*.*"));
            return pairs;
        }

        /// <summary>
        /// The path relative to the folder basePath, or the path as given when it is relative
        /// already, lies on another root, or, with isArchive, lies outside the archive basePath.
        /// </summary>
        public static string MakePathReletive(string basePath, string path, bool isArchive = false)
        {
            if (string.IsNullOrEmpty(basePath) || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
                return path;
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string[] baseParts = Path.GetFullPath(basePath).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            string[] pathParts = Path.GetFullPath(path).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            StringComparison comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int common = 0;
            while (common < baseParts.Length && common < pathParts.Length && string.Equals(baseParts[common], pathParts[common], comparison))
                common++;
            if (common == 0 || (isArchive && common < baseParts.Length))
                return path;
            return string.Join(Path.DirectorySeparatorChar.ToString(),
                Enumerable.Repeat("..", baseParts.Length - common).Concat(pathParts.Skip(common)).ToArray());
        }

        #endregion

        #region Tools

        /// <summary>
        /// The tool of the context menu of a component map, handled by the overview panel.
        /// </summary>
        public const string ToolComponentMapKey = "MultipleModifyButton";

        /// <summary>
        /// The paste tool of the controller view and its overview panel.
        /// </summary>
        public const string ToolGdmlPasteKey = "Edit_Paste";

        /// <summary>
        /// The tool that edits the reference positions, handled by the overview panel.
        /// </summary>
        public const string ToolReferencePositionsKey = "ToolEditReferencePositions";

        /// <summary>
        /// The tool with the key in the toolbars manager, made on first use with the resource
        /// string of that name, or the key, as its caption.
        /// </summary>
        public static T GetButton<T>(string key, UltraToolbarsManager tbm) where T : ToolBase
        {
            if (tbm.Tools.IndexOf(key) >= 0)
                return tbm.Tools[key] as T;
            var tool = (T)Activator.CreateInstance(typeof(T), key);
            tool.SharedProps.ShowInCustomizer = false;
            tool.SharedProps.Caption = Properties.Resources.ResourceManager.GetString(key) ?? key;
            tbm.Tools.Add(tool);
            return tool;
        }

        /// <summary>
        /// The popup menu with the key in the toolbars manager, emptied, since each context menu
        /// fills it anew.
        /// </summary>
        public static PopupMenuTool GetPopupMenu(string key, UltraToolbarsManager tbm)
        {
            PopupMenuTool menu = GetButton<PopupMenuTool>(key, tbm);
            menu.Tools.Clear();
            return menu;
        }

        #endregion

        #region Collections

        /// <summary>
        /// Runs the action on each item, taken first, so the action may change the source.
        /// </summary>
        public static List<T> ForEach<T>(IEnumerable<T> items, Action<T> action)
        {
            List<T> list = items.ToList();
            list.ForEach(action);
            return list;
        }

        public static List<T> ForEach<T, TArg>(IEnumerable<T> items, Action<T, TArg> action, TArg arg)
        {
            return ForEach(items, item => action(item, arg));
        }

        public static int IndexOf<T>(T[] array, T item)
        {
            return Array.IndexOf(array, item);
        }

        #endregion
    }
}
