internal class Module1 {
    /// <summary>
    /// Passes the solid pointer straight to the native reader; the attribute skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe Enums.SpindleLocationType GetSpindleLocation(EmsData.MachineSolid* p0) { return NativeMethods.GetSpindleLocation(p0); }
    /// <summary>
    /// GetStationIndex is implemented by the native reader library (NativeMethods).
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe int GetStationIndex(EmsData.MachineSolid* p0) { return NativeMethods.GetStationIndex(p0); }
    /// <summary>
    /// The result is marshaled as a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStationSolid(EmsData.MachineSolid* solid) {
        // Only a positive index counts as a station, so zero or a negative index gives false.
        return GetStationIndex(solid) > 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsJawSolid(EmsData.MachineSolid* solid) {
        // Any spindle location other than None marks the solid as a jaw.
        return GetSpindleLocation(solid) != Enums.SpindleLocationType.None;
    }
}
