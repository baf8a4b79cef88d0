/*
 * Forwards GetDeviceCaps calls from gdi32 through an internal wrapper, which returns a capability
 * value of a device context.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Infragistics.Shared
{
	[SuppressUnmanagedCodeSecurity]
	[ComVisible(false)]
	[System.Security.SecurityCritical]
	internal static class NativeWindowMethods
	{
		[DllImport("gdi32", CharSet=System.Runtime.InteropServices.CharSet.Auto, ExactSpelling=true, EntryPoint="GetDeviceCaps")]
		private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDeviceCapsApi(IntPtr hDC, int nIndex)
		{
			return GetDeviceCaps(hDC, nIndex);
		}

        /// <summary>
        /// Passed as nIndex to GetDeviceCapsApi, it asks for the device's color bits per pixel.
        /// </summary>
        internal const int BITSPIXEL = 12;
	}
}
