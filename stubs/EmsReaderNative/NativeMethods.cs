// Stand-in for the native EMS file library's functions (the mdemsreader_* calls and the
// GetSpindleLocation/GetStationIndex functions the mixed-mode reader linked against). The real
// library parses .ems machine-setup files; it belongs to an outside host and cannot be had, and
// the file format is not known here. So this stand-in parses no file at all: mdemsreader_read
// returns the records fed for a path through Feed, and refuses every other file with null.
using System;
using System.Collections.Generic;
using System.IO;

internal static unsafe class NativeMethods
{
    private static readonly Dictionary<string, IntPtr> s_fed = new Dictionary<string, IntPtr>();

    /// <summary>
    /// Stand-in only: makes <paramref name="setup"/>, records the caller built itself, what
    /// reading <paramref name="fileName"/> yields.
    /// </summary>
    internal static void Feed(string fileName, EmsData.MachineSetup* setup)
    {
        s_fed[Path.GetFullPath(fileName)] = (IntPtr)setup;
    }

    /// <summary>The records read from the file, or null for a file that cannot be read.</summary>
    internal static EmsData.MachineSetup* mdemsreader_read(string fileName)
    {
        IntPtr setup;
        return s_fed.TryGetValue(Path.GetFullPath(fileName), out setup) ? (EmsData.MachineSetup*)setup : null;
    }

    internal static double mdemsreader_tailstock_get_length(EmsData.LatheTailstock* tailstock)
    {
        return tailstock->Length;
    }

    internal static double mdemsreader_tailstock_get_base_diameter(EmsData.LatheTailstock* tailstock)
    {
        return tailstock->BaseDiameter;
    }

    internal static double mdemsreader_tailstock_get_grip_diameter(EmsData.LatheTailstock* tailstock)
    {
        return tailstock->GripDiameter;
    }

    internal static double mdemsreader_tailstock_get_grip_angle(EmsData.LatheTailstock* tailstock)
    {
        return tailstock->GripAngle;
    }

    internal static Enums.SpindleLocationType GetSpindleLocation(EmsData.MachineSolid* solid)
    {
        return solid->SpindleLocation;
    }

    internal static int GetStationIndex(EmsData.MachineSolid* solid)
    {
        return solid->StationIndex;
    }
}
