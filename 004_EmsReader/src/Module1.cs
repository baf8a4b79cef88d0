internal class Module1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Enums.SpindleLocationType GetSpindleLocation(EmsData.MachineSolid* p0);
    /// <summary>
    /// GetStationIndex is implemented in native code. SuppressUnmanagedCodeSecurity skips the stack
    /// walk for unmanaged-code permission on each call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStationIndex(EmsData.MachineSolid* p0);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStationSolid(EmsData.MachineSolid* solid) {
        // Only indices above zero count as a station, so zero and negative results mean the solid
        // is not a tool-station solid.
        return GetStationIndex(solid) > 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsJawSolid(EmsData.MachineSolid* solid) {
        // Any spindle location other than None marks the solid as jaw geometry.
        return GetSpindleLocation(solid) != Enums.SpindleLocationType.None;
    }
}
