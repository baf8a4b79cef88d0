using System;

namespace EspritTNGCustomDataIO
{
    /// <summary>
    /// Flags which influence the behaviour of library
    /// </summary>
    [Flags]
    // ReSharper disable UnusedMember.Global
    public enum LoadFlags
    {
        /// <summary>
        /// Do nothing when a file version is different from the assembly version
        /// </summary>
        None = 0,

        /// <summary>
        /// Upgrades newer project files automatically if they are in an older version
        /// </summary>
        AutoUpgrade = 1 << 0,

        /// <summary>
        /// Downgrades older project files automatically if they are in a newer version
        /// </summary>
        AutoDowngrade = 1 << 1,

        /// <summary>
        /// Shortcut, enables all the AutoXXX flags
        /// </summary>
        AutoConvert = AutoUpgrade | AutoDowngrade,

        /// <summary>
        /// Reserved for internal IO
        /// </summary>
        WriteLocalisationFile = 1 << 2,

        /// <summary>
        /// Uses "current user" culture id if none is specified
        /// </summary>
        UseFallback = 1 << 10,
    }
}
