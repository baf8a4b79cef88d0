using System;
using System.IO;

namespace ALDATO.Properties
{
    /// <summary>
    /// Facts about this build of the program: the About box shows them, new documents record the
    /// version, and the licence check-out passes the build date.
    /// </summary>
    internal static class Build
    {
        /// <summary>
        /// The version of the program assembly.
        /// </summary>
        public static readonly Version version = typeof(Build).Assembly.GetName().Version;

        /// <summary>
        /// When the program assembly was built (the time its file was written).
        /// </summary>
        public static readonly DateTime buildDate = File.GetLastWriteTime(typeof(Build).Assembly.Location);

        /// <summary>
        /// The name the program shows for itself.
        /// </summary>
        public static readonly string display = Resources.AppName;
    }
}
