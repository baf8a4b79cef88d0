using System;
using System.Globalization;
using System.Security.Permissions;

namespace Infragistics.Win
{
    /// <summary>
    /// Utility methods for easily working with Windows OS versions.
    /// </summary>
    public class OSVersionUtilities
    {        
        private static float? version;
        public static float GetVersion()
        {
            if (!version.HasValue)
            {
                int major, minor;
                TryGetOSVersionFromRegistry(out major, out minor);
                // Formatted with the invariant culture so "6.1" parses as six point one even where
                // the decimal separator is a comma. The value is cached after the first call.
                version = float.Parse(string.Format("{0}.{1}", major, minor), CultureInfo.InvariantCulture);
            }

            return version.Value;
        }
        

        /// <summary>
        /// Gets the OS.
        /// </summary>
        /// <returns>The current OS.</returns>
        public static OS GetOS()
        {
            // Multiplying by ten maps the version onto the OS enum, e.g. 6.1 becomes 61 (Win7) and
            // 10.0 becomes 100 (Win10). Convert.ToInt32 rounds, so float error such as 60.99999
            // still gives 61.
            return (OS)Convert.ToInt32(GetVersion() * 10);
        }

        /// <summary>
        /// Determines if the current OS is one of the specified versions.
        /// </summary>
        /// <param name="os">One or more OS value(s) to test against.</param>
        /// <param name="orGreater">Specify true if you want to check if the current OS is the specified OS version or greater.</param>
        /// <returns>True if the current OS is one of the OS values.</returns>
        public static bool IsOSVersion( OSVersionUtilities.OS os, bool orGreater = false )
        {
            // The inverse of GetOS: 63 becomes 6.3.
            float osVersion = ((int)os) / 10.0f;
            return IsOSVersion(osVersion, orGreater);
        }

        /// <summary>
        /// Determines if the current OS is one of the specified versions.
        /// </summary>
        /// <param name="osVersion">Float representation of the OS to test against.</param>
        /// <param name="orGreater">Specify true if you want to check if the current OS is the specified OS version or greater.</param>
        /// <returns>True if the current OS is one of the specified versions.</returns>
        public static bool IsOSVersion( float osVersion, bool orGreater = false )
        {            
            var version = GetVersion();
            if (!orGreater)
            {
                // Exact float equality works because both sides come from the same major.minor
                // parsing or the same division by ten.
                return version == osVersion;
            }
            else
            {
                return version >= osVersion;
            }
        }

        /// <summary>
        /// Returns true only when both numbers came from the registry; otherwise
        /// Environment.OSVersion supplies them and the result is false.
        /// </summary>
        private static bool TryGetOSVersionFromRegistry(out int major, out int minor)
        {
            try
            {
                RegistryPermission perm = null;
                perm = new RegistryPermission(RegistryPermissionAccess.Read, @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                // If the read permission is refused, the registry is never touched and the
                // Environment values are used instead.
                perm.Demand();

            }
            catch 
            {
                major = Environment.OSVersion.Version.Major;
                minor = Environment.OSVersion.Version.Minor;
                return false;
            }

            using (var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false))
            {
                // The numeric major and minor values are preferred when both exist. If only the
                // major is present, the string CurrentVersion below is used to supply both
                // numbers.
                object majorReg = regKey.GetValue("CurrentMajorVersionNumber");
                if (majorReg != null)
                {
                    major = (int)majorReg;
                    object minorReg = regKey.GetValue("CurrentMinorVersionNumber");

                    if (minorReg != null)
                    {
                        minor = (int)minorReg;
                        return true;
                    }
                }

                {
                    var reg = regKey.GetValue("CurrentVersion");
                    if (reg != null)
                    {
                        // CurrentVersion is a "major.minor" string such as "6.3". Fewer than two
                        // parts falls through to the Environment values.
                        var split = ((string)reg).Split('.');

                        if (split.Length >= 2)
                        {
                            major = int.Parse(split[0]);
                            minor = int.Parse(split[1]);
                            return true;
                        }
                    }
                }
            }

            major = Environment.OSVersion.Version.Major;
            minor = Environment.OSVersion.Version.Minor;
            return false;
        }

        #region Internal Types
        public enum OS
	    {
            Vista  = 60,
            Win7   = 61,
            Win8   = 62,
            Win81  = 63,
            Win10  = 100,
	    }
        #endregion Internal Types
    }
}
