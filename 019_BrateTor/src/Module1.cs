/*
 * Runtime support for a mixed managed and native module: pointer-based helpers that act on ATL
 * wrapper structs (critical sections, BSTRs, variants, handles), a trampoline that routes native
 * kinematic statistics callbacks to a managed delegate, and the load and unload sequence. During
 * load, adb records a stage message in a GC handle through ade, counts the load in uj, and on
 * failure undoes that count through acy before throwing ModuleLoadException with the last recorded
 * message. acx is registered by acs through abw and runs the exit path at most once, using ub as a
 * gate. The _initatexit methods take a reference on a shared lock object through adt before they
 * allocate 256-byte exit lists.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using CrtImplementationDetails;

internal unsafe partial class Module1
{
    /// <summary>
    /// Gate for acx: Interlocked.Exchange sets it to 1 so only the first caller runs the exit path,
    /// and ach puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ub;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ud;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress uf;
    
    /// <summary>
    /// acx returns at once while this is 0; acg clears it.
    /// </summary>
    [FixedAddressValueType]
    internal static int uk;
    
    [FixedAddressValueType]
    internal static bool um;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress un;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress up;
    
    /// <summary>
    /// End of the app-domain exit list; _initatexit_app_domain sets it equal to the begin pointer,
    /// so the list starts empty.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    
    /// <summary>
    /// Raw GCHandle value that adh boxes back into a GCHandle; adi sets it to null before calling
    /// adj.
    /// </summary>
    [FixedAddressValueType]
    internal static void* wo;
    
    /// <summary>
    /// Reference count for the shared lock object: adn raises it, restarting from 0 when adm finds
    /// no object, and ado lowers it, calling adl when it reaches 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int wp;
    
    /// <summary>
    /// Slot capacity of the app-domain exit list: 256 bytes divided by 8-byte function pointers
    /// gives 32.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    
    /// <summary>
    /// Start of the app-domain exit list, stored as the value EncodePointer returned rather than as
    /// the raw allocation.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern void* EncodePointer(void* _Ptr);
    
    /// <summary>
    /// Extern entry with no library named; yb treats a nonzero return as success.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int adz(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);
    
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeleteCriticalSection")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
    
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RaiseException")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void RaiseException(uint p0, uint p1, uint p2, ulong* p3);
    
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SysStringByteLen")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint SysStringByteLen(char* p0);
    
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SysAllocStringByteLen")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);
    
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetLastError")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetLastError();
    
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "VariantCopy")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
    
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    /// <summary>
    /// Trampoline for native statistics callbacks: i_userPtr must be the IntPtr of a live GCHandle
    /// whose target is a StatisticsCallbackInfo, or the cast fails before the delegate runs. Each
    /// call builds a fresh SKinematicStatisticsEntry, fills it from the native entry, and passes it
    /// with info.user to statisticsCB.
    /// </summary>
    internal static void xv(BSCONTROLLER_KinematicStatisticsEntry* i_statisticsEntry, void* i_userPtr)
    {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(i_userPtr));
            BrateTor.SimNCControllerApi.StatisticsCallbackInfo info = (BrateTor.SimNCControllerApi.StatisticsCallbackInfo)handle.Target;
            BrateTor.SimNCControllerApi.SKinematicStatisticsEntry skinematicStatisticsEntry = new BrateTor.SimNCControllerApi.SKinematicStatisticsEntry();
            skinematicStatisticsEntry.GetFromNative(i_statisticsEntry);
            info.statisticsCB(skinematicStatisticsEntry, info.user);
    }

    /// <summary>
    /// Maps a Win32 error code to an HRESULT: values that are zero or negative as int come back
    /// unchanged, and others keep their low 16 bits and gain 0x80070000. Example: 5 becomes
    /// 0x80070005, while 0 stays 0.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        return (int)(((int)x <= 0) ? x : ((x & 65535U) | 2147942400U));
    }

    /// <summary>
    /// Raises a structured exception with the given code and flags and no argument array.
    /// </summary>
    internal static void xw(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0U, null);
    }

    /// <summary>
    /// Stores hr in the first int of the exception object and returns the same pointer, so the call
    /// can stand in for construction.
    /// </summary>
    internal static ATL.CAtlException* xx(ATL.CAtlException* a, int hr)
    {
        *(int*)a = hr;
        return a;
    }

    internal static void ya(ATL.CComCriticalSection* a)
    {
    }

    /// <summary>
    /// Returns 0 when adz returns nonzero; otherwise it converts GetLastError with the same
    /// arithmetic as HRESULT_FROM_WIN32, so error 8 gives 0x80070008.
    /// </summary>
    internal static int yb(ATL.CComCriticalSection* a)
    {
        uint lastError;
        return (int)((adz((_RTL_CRITICAL_SECTION*)a, 0U, 0U) != 0) ? 0U : (((int)(lastError = GetLastError()) <= 0) ? lastError : ((lastError & 65535U) | 2147942400U)));
    }

    /// <summary>
    /// Deletes the critical section and always reports 0.
    /// </summary>
    internal static int yc(ATL.CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    /// <summary>
    /// Returns an independent BSTR copy, or null when the wrapper holds none. Copying by byte
    /// length rather than by characters keeps embedded nulls and odd byte counts intact, and the
    /// caller owns the new string.
    /// </summary>
    internal static char* yi(ATL.CComBSTR* a)
    {
        return (*(char**)a == null) ? null
                : SysAllocStringByteLen((sbyte*)*(char**)a, SysStringByteLen(*(char**)a));
    }

    /// <summary>
    /// True when the first 8 bytes of the wrapper, which yi reads as the BSTR pointer, are zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool yj(ATL.CComBSTR* a)
    {
        return *(long*)a == 0L;
    }

    /// <summary>
    /// Copies pSrc into the wrapper's variant through VariantCopy and passes its HRESULT back
    /// unchanged.
    /// </summary>
    internal static int zr(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    /// <summary>
    /// Moves the handle value out of h into a; h is zeroed, so only a holds the value afterwards.
    /// </summary>
    [SpecialName]
    internal static ATL.CHandle* zt(ATL.CHandle* a, ATL.CHandle* h)
    {
        long handle = *(long*)h;
        *(long*)h = 0L;
        *(long*)a = handle;
        return a;
    }

    /// <summary>
    /// Stores h directly as the wrapper's value.
    /// </summary>
    internal static void zu(ATL.CHandle* a, void* h)
    {
        *(void**)a = h;
    }

    /// <summary>
    /// Detaches the handle: returns the stored value and zeroes the wrapper, so the wrapper no
    /// longer holds it.
    /// </summary>
    internal static void* zv(ATL.CHandle* a)
    {
        long num = *(long*)a;
        *(long*)a = 0L;
        return (void*)num;
    }

    /// <summary>
    /// This method and the methods of the same shape that follow return a unchanged and do not read
    /// pszCategoryName.
    /// </summary>
    internal static ATL.dn* aat(ATL.dn* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.dq* aau(ATL.dq* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ds* aav(ATL.ds* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.du* aaw(ATL.du* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.dw* aax(ATL.dw* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.dy* aay(ATL.dy* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ea* aaz(ATL.ea* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ec* aba(ATL.ec* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ee* abb(ATL.ee* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.eg* abc(ATL.eg* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ei* abd(ATL.ei* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ek* abe(ATL.ek* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.em* abf(ATL.em* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.eo* abg(ATL.eo* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.eq* abh(ATL.eq* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.es* abi(ATL.es* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.eu* abj(ATL.eu* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ew* abk(ATL.ew* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.ey* abl(ATL.ey* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.fa* abm(ATL.fa* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.fc* abn(ATL.fc* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.fe* abo(ATL.fe* a, char* pszCategoryName)
    {
        return a;
    }

    internal static ATL.fg* abp(ATL.fg* a, char* pszCategoryName)
    {
        return a;
    }

    internal static void abq(ATL.dg* a)
    {
        aal(a);
    }

    /// <summary>
    /// Always throws, carrying both the exception that stopped the load and the one raised while
    /// acy was undoing it.
    /// </summary>
    internal static void abu(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void abv(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void abv(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// acs uses this to register acx with ModuleUninitializer.
    /// </summary>
    internal static void abw(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false when __scrt_native_dllmain_reason is 0 or 1; any other value returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint startupState = __scrt_native_dllmain_reason;
        if (startupState == 0U)
        {
            return false;
        }
        if (startupState == 1U)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Keeps a boxed constant alive and returns 0 whatever cookie holds.
    /// </summary>
    [SecuritySafeCritical]
    internal static int aca(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool acd()
    {
        // True in either of two cases: acb() holds and ui is false, or acc() holds, uo is false
        // and the native startup state is still uninitialized.
        return (acb() && !ui) || (acc() && !uo &&
                __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_state_uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ace()
    {
        return ug;
    }

    /// <summary>
    /// acg through acm each reset one field: the ints to 0, um to false and the Progress fields to
    /// Progress.Necessary.
    /// </summary>
    internal static void acg()
    {
        uk = 0;
    }

    internal static void ach()
    {
        ub = 0;
    }

    internal static void aci()
    {
        um = false;
    }

    internal static void acj()
    {
        un = Progress.Necessary;
    }

    internal static void ack()
    {
        ud = Progress.Necessary;
    }

    internal static void acl()
    {
        up = Progress.Necessary;
    }

    internal static void acm()
    {
        uf = Progress.Necessary;
    }

    /// <summary>
    /// If acf throws, adb's catch reads back the message stored first through adc, so each stage
    /// names itself before it runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static void aco(LanguageSupport* a)
    {
        ade((ka*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        acf();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void acs(LanguageSupport* a)
    {
        ade((ka*)a, "The C++ module failed to load during registration for the unload events.\n");
        // Registers acx as an unload handler; it does nothing until uk is nonzero.
        abw(acx);
    }

    [SecurityCritical]
    internal static void acu()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callback and clears ui. _cexit runs only if ul was set; after it, the native
    /// startup state goes back to uninitialized and ul is cleared, so a repeat call skips that
    /// step. Always returns 0.
    /// </summary>
    [SecurityCritical]
    internal static int acv(void* cookie)
    {
        _exit_callback();
        ui = false;
        if (ul)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_state_uninitialized;
            ul = false;
        }
        uo = false;
        return 0;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void acx(object A_0, EventArgs A_1)
    {
        // Returns without touching ub or uj while uk is 0, so a later call can still run the exit
        // path.
        if (uk == 0)
        {
            return;
        }
        // Only the caller that changes ub from 0 to 1 goes on; concurrent or repeated events see 1
        // and return.
        if (Interlocked.Exchange(ref ub, 1) == 0)
        {
            // The decrement happens before acu runs, but acw waits until after it, and runs only
            // when this took uj to 0.
            bool finalize = Interlocked.Decrement(ref uj) == 0;
            acu();
            if (finalize)
            {
                acw();
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void acy(LanguageSupport* a, Exception innerException)
    {
        // Same undo as acx, used on the failed-load path. If the undo throws, abu throws an
        // exception holding both the original and the nested exception, so the caller's own throw
        // is not reached.
        try
        {
            bool flag = Interlocked.Decrement(ref uj) == 0;
            acu();
            if (flag)
            {
                acw();
            }
        }
        catch (Exception nestedException)
        {
            abu(innerException, nestedException);
        }
    }

    [SecurityCritical]
    internal static LanguageSupport* acz(LanguageSupport* a)
    {
        adg((ka*)a);
        return a;
    }

    [SecurityCritical]
    internal static void ada(LanguageSupport* a)
    {
        adf((ka*)a);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void adb(LanguageSupport* a)
    {
        // Records whether uj was incremented, so the catch undoes the count only when it was
        // taken.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            ade((ka*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally block of a constrained region, so a thread abort
            // cannot land between raising uj and setting flag.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref uj);
                flag = true;
            }
            act(a);
        }
        catch (Exception innerException)
        {
            if (flag)
            {
                acy(a, innerException);
            }
            // Throws ModuleLoadException carrying the last stage message stored through ade.
            abv(adc((ka*)a), innerException);
        }
    }

    /// <summary>
    /// Reads the first 8 bytes of a as a GCHandle and returns its target as a string; adg must have
    /// run first.
    /// </summary>
    [SecuritySafeCritical]
    internal static string adc(ka* a)
    {
        return (string)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    /// <summary>
    /// Replaces the handle's target with t and returns a, so each stage message overwrites the one
    /// before it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static ka* ade(ka* a, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)a);
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, leaving it in the state it had before adg.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void adf(ka* a)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)a);
        handle.Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Allocates a normal handle with a null target and stores its IntPtr value in the first 8
    /// bytes of a.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static ka* adg(ka* a)
    {
        *(long*)a = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
        return a;
    }

    /// <summary>
    /// Null when wo is null; otherwise the GCHandle rebuilt from wo, boxed.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static ValueType adh()
    {
        return (wo != null) ? (ValueType)GCHandle.FromIntPtr(new IntPtr(wo)) : null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void adi(object value)
    {
        wo = null;
        adj(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool adm()
    {
        return adk() != null;
    }

    /// <summary>
    /// The first reference creates the lock object and restarts wp at 0, so wp is 1 after the first
    /// call and 2 after the second.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void adn()
    {
        if (!adm())
        {
            adi(new object());
            wp = 0;
        }
        wp++;
    }

    /// <summary>
    /// Each call pairs with an earlier adn; the call that takes wp to 0 runs adl.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ado()
    {
        if (--wp == 0)
        {
            adl();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void adp()
    {
        // Enters the monitor of the object from adk; adr checks adm before calling this.
        Monitor.Enter(adk());
    }

    /// <summary>
    /// Exits the monitor taken by adp, on the same thread.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void adq()
    {
        Monitor.Exit(adk());
    }

    /// <summary>
    /// Locks only when the object exists and reports whether it did, so the caller knows whether to
    /// call ads.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool adr()
    {
        bool result = false;
        if (adm())
        {
            adp();
            result = true;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ads()
    {
        bool result = false;
        if (adm())
        {
            adq();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Takes a reference, then reports whether the lock object exists afterwards.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool adt()
    {
        adn();
        return adm();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void adu()
    {
        ado();
    }

    /// <summary>
    /// Builds an empty exit list only when adt succeeds: 256 bytes hold 32 eight-byte function
    /// pointers, begin and end both take the encoded pointer, and 1 is returned; otherwise it
    /// returns 0 and leaves the list fields as they were.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static int _initatexit_m()
    {
        int result = 0;
        if (adt())
        {
            void* p = Marshal.AllocHGlobal(256).ToPointer();
            wm = (delegate*<void>*)EncodePointer(p);
            wq = wm;
            wn = 32UL;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same allocation for the app-domain list, but it returns 1 even when adt fails and nothing is
    /// allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static int _initatexit_app_domain()
    {
        if (adt())
        {
            void* p = Marshal.AllocHGlobal(256).ToPointer();
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(p);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    /// <summary>
    /// Module handle of the module that defines ThisModule; adw resolves tokens against it.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle adv()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer argument carries a metadata method token in its value, not an address: it is
    /// narrowed to int, resolved in this module, and the method's native entry point is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static delegate*<void*> adw(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)adv().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }
}

namespace vc.cppcli.attributes.l
{
    /// <summary>
    /// Assembly-level marker that may be applied several times; the constructor stores nothing, so
    /// only the argument in the metadata remains.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
