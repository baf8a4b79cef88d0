/*
 * Gathers, in one partial class, the native entry points for machine-node, face-mesh, profile and
 * transformation calls, along with typed allocate and free helpers, small feature and settings
 * accessors, a point-on-arc test, and the load and unload bookkeeping of a C++ module running
 * under .NET. The allocate helpers share one pattern: they compute a byte count with an overflow
 * clamp and pick a path by size. Each matching deallocate helper passes on the same
 * count-times-element-size product. InitializeLanguageSupport increments qq inside a constrained
 * region and runs ahb; on failure it undoes the increment through CleanupAfterFailure and throws
 * with the message last stored in the handle cell. DomainUnload and CleanupAfterFailure both
 * decrement qq, and whichever brings it to zero also calls ahe.
 */
using System;
using System.Runtime;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using CrtImplementationDetails;

partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of the domain, so native
    /// code holding its address sees the same storage; the same holds for every field marked this
    /// way below.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool IsStartupPending;
    
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress AppExitProgress;
    
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress ModuleUnloadProgress;
    
    /// <summary>
    /// DomainUnload does its teardown only while this is non-zero; ResetExitRegistered sets it back
    /// to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitRegistered;
    
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress DomainExitProgress;
    
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress ThreadExitProgress;
    
    /// <summary>
    /// Holds 0 or 1 and acts as a once-only latch: DomainUnload swaps in 1 with
    /// Interlocked.Exchange and proceeds only if the old value was 0, so a second unload event does
    /// nothing until ResetExitHandlerEntered clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitHandlerEntered;
    
    /// <summary>
    /// Raw GCHandle value read by GetManagedStateValue; null means no handle, and ResetManagedState
    /// clears it before calling ahr.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* ManagedStateHandle;
    
    /// <summary>
    /// Counts the open AddInitAtExitReference calls that have not yet been released; reaching zero
    /// in ReleaseInitAtExitReference triggers aht.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int InitAtExitDepth;
    
    /// <summary>
    /// Holds the encoded end of the app-domain exit table; _initatexit_app_domain sets it equal to
    /// the begin pointer, which marks the table as empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    
    /// <summary>
    /// Capacity of the app-domain exit table counted in entries, not bytes: 32 entries fill the 256
    /// bytes allocated, at 8 bytes per function pointer.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    
    /// <summary>
    /// Holds the begin pointer of the app-domain exit table, stored after passing through
    /// EncodePointer, so it must go through DecodePointer before it is dereferenced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Windows API that reverses EncodePointer; it gives back the original pointer for values
    /// encoded in the same process.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Windows API that scrambles a pointer value with a per-process secret; the exit-table begin
    /// pointers below are stored in this form.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// The BS_Result-returning entries below report status through their return value and deliver
    /// their other results through the pointer parameters, so callers pass writable storage for
    /// each out argument.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseGetType(uint p0, BSMACHINE_MachineNodeType* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseGetAccumulatedTransformation(uint p0, uint p1, int p2, int p3, uint* p4, double* p5, uint p6, BS_Transformation3* p7);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void RaiseNativeError(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* @new(ulong p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void delete(void* p0, ulong p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsMachine_MachineNodeBaseSetTransformation(uint p0, BS_Transformation3 p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseGetTransformation(uint p0, BS_Transformation3* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result BS_HandleIsValid(uint p0, BS_HandleType p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseCalcLocalBoundingBox(uint p0, BS_Point3* p1, BS_Point3* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result BS_InvertTransformation(BS_Transformation3 p0, BS_Transformation3* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result BS_MultTransformation(BS_Transformation3 p0, BS_Transformation3 p1, BS_Transformation3* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseGetParent(uint p0, uint* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetFace(uint p0, uint p1, uint p2, uint* p3, uint* p4, uint* p5, uint* p6, BS_Material* p7, BS_Vector3* p8);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetNumberOfFaceVertices(uint p0, uint p1, uint* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetNumberOfFaces(uint p0, uint* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetNormals(uint p0, uint p1, BS_Vector3* p2, uint* p3);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetNumberOfNormals(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* AllocateNative(ulong p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetVertices(uint p0, uint p1, BS_Point3* p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void FreeNative(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshGetNumberOfVertices(uint p0, uint* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_ProfileGetArcSegment(uint p0, uint p1, BS_Point2* p2, BS_Point2* p3, BS_Point2* p4, BS_RotationDirection* p5, BS_Material* p6);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_ProfileGetSegmentType(uint p0, uint p1, BSCORE_ProfileSegmentType* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_ProfileGetNumberOfSegments(uint p0, uint* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result BS_ApplyTransformation(BS_Transformation3 p0, BS_Point3 p1, BS_Vector3 p2, BS_Vector3 p3, BS_Point3* p4, BS_Vector3* p5, BS_Vector3* p6);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result BS_Destroy(uint p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void delete(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void FreeNative(void* p0, ulong p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result BS_GetHandleType(uint p0, BS_HandleType* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeShapeBaseGetSolid(uint p0, uint* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsMachine_MachineNodeBaseCalcBoundingBox(uint p0, BS_Point3* p1, BS_Point3* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_ProfileGetLineSegment(uint p0, uint p1, BS_Point2* p2, BS_Point2* p3, BS_Material* p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_ProfileGetComponentStartPoint(uint p0, uint p1, BS_Point2* p2);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result BS_CalcTransformation(BS_Point3 p0, BS_Vector3 p1, BS_Vector3 p2, BS_Point3 p3, BS_Vector3 p4, BS_Vector3 p5, BS_Transformation3* p6);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshCalcFeatureProfiles(uint p0, uint p1, BSCORE_FeatureProfile* p2, uint* p3);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_SolidWriteToFaceMeshWithDescr(uint p0, BSCORE_Model p1, BSCORE_ModelState p2, uint p3, BSCORE_WriteToFaceMeshDescription p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_MillToolWriteToFaceMeshWithDescr(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3, BSCORE_WriteToFaceMeshDescription p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_TurnToolWriteToFaceMeshWithDescr(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3, BSCORE_WriteToFaceMeshDescription p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_WireToolWriteToFaceMeshWithDescr(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3, BSCORE_WriteToFaceMeshDescription p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_PolygonCuttingToolWriteToFaceMeshWithDescr(uint p0, BSCORE_ToolPart p1, BSCORE_Model p2, uint p3, BSCORE_WriteToFaceMeshDescription p4);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern BS_Result bsCore_WorkpieceWriteToFaceMeshWithDescr(uint p0, BSCORE_ModelState p1, uint p2, BSCORE_WriteToFaceMeshDescription p3);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe BS_Result bsCore_FaceMeshCreate(uint* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void Sleep(uint p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void __security_init_cookie();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void terminate();

    internal static unsafe uint* AllocateUInts(std.UIntAllocator* allocator, ulong count)
    {
        // Four bytes per uint; the product wraps if count is too large, which the next check
        // catches.
        ulong byteCount = count * 4ul;
        // 4611686018427387903 is ulong.MaxValue / 4 rounded down, the largest count whose byte
        // size still fits in a ulong. Larger counts get the size clamped to ulong.MaxValue instead
        // of a wrapped small value, so the request cannot come back undersized.
        if (count > 4611686018427387903ul)
        {
            byteCount = ulong.MaxValue;
        }
        void* memory;
        // Requests of 4096 bytes or more take the rt path, smaller non-zero ones take @new, and
        // the matching deallocate passes the byte size on to sa.
        if (byteCount >= 4096ul)
        {
            memory = rt(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (uint*)memory;
    }

    internal static unsafe void DestroyUIntRange(std.ChunkNovember* vector, uint* first, uint* last)
    {
    }

    /// <summary>
    /// Passes on count * 4 bytes, the same product AllocateUInts computes, so count must equal the
    /// value the block was allocated with.
    /// </summary>
    internal static unsafe void DeallocateUInts(std.UIntAllocator* allocator, uint* pointer, ulong count)
    {
        sa(pointer, count * 4ul);
    }

    /// <summary>
    /// Reinterprets the owner's address as its allocator with no offset, so the allocator is taken
    /// to sit at the very start of the owner.
    /// </summary>
    internal static unsafe std.UIntAllocator* GetUIntAllocator(std.ChunkIndia* owner)
    {
        return (std.UIntAllocator*)owner;
    }

    internal static unsafe void TidyUIntVector(std.ChunkNovember* vector)
    {
        sd(vector);
    }

    /// <summary>
    /// Each DestroyFeature* method casts its feature to the shared XFeature type and passes it to
    /// wg, so every kind goes through the same teardown.
    /// </summary>
    internal static unsafe void DestroyFeatureFace(MatingLib_CPP.XFeatureFace* feature)
    {
        wg((MatingLib_CPP.XFeature*)feature);
    }

    internal static unsafe void DestroyFeatureVertex(MatingLib_CPP.XFeatureVertex* feature)
    {
        wg((MatingLib_CPP.XFeature*)feature);
    }

    internal static unsafe void DestroyFeatureEdge(MatingLib_CPP.XFeatureEdge* feature)
    {
        wg((MatingLib_CPP.XFeature*)feature);
    }

    internal static unsafe void DestroyFeatureCircle(MatingLib_CPP.XFeatureCircle* feature)
    {
        wg((MatingLib_CPP.XFeature*)feature);
    }

    internal static unsafe void DestroyFeatureArc(MatingLib_CPP.XFeatureArc* feature)
    {
        wg((MatingLib_CPP.XFeature*)feature);
    }

    internal static void InitDegreesToRadians()
    {
        // atan(1) is pi/4, so the stored value is (pi/4)/45 = pi/180, about 0.0174533 per degree,
        // without a hard-coded pi.
        fy = Math.Atan(1d) / 45d;
    }

    internal static void InitRadiansToDegrees()
    {
        // 45 / (pi/4) is 180/pi, the radians-to-degrees factor, without a hard-coded pi.
        fw = 45d / Math.Atan(1d);
    }

    /// <summary>
    /// Decides whether a point lies on a circular arc. It does this by comparing sector numbers
    /// around the center that vr returns, masked to 0..7. Ties within one sector are broken by vs.
    /// Example with rotation direction non-zero: start in sector 6 and end in sector 1 unwrap to
    /// 6..9, so a point in sector 7 gives true, a point in sector 2 (unwrapped to 10) gives false,
    /// and a point in sector 1 (unwrapped to 9) depends on vs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointOnArc(SimNCApiBasics.CPoint2* i_testPoint, SimNCApiBasics.CPoint2* i_center, SimNCApiBasics.CPoint2* i_startPoint, SimNCApiBasics.CPoint2* i_endPoint, SimNCApiBasics.ERotationDirection* i_ori)
    {
        // When aeh holds for the start and end points, the result depends only on aeh applied to
        // the test point and the start point, and no sector work is done.
        if (aeh(i_startPoint, i_endPoint))
        {
            return aeh(i_testPoint, i_startPoint);
        }
        SimNCApiBasics.CPoint2* arcStart = i_startPoint;
        SimNCApiBasics.CPoint2* arcEnd = i_endPoint;
        // A direction value of 0 swaps the endpoints, so the sweep below always runs from arcStart
        // to arcEnd in one sense of rotation.
        if (*i_ori == 0)
        {
            arcStart = i_endPoint;
            arcEnd = i_startPoint;
        }
        uint startOctant = vr(i_center, arcStart);
        uint endOctant = vr(i_center, arcEnd);
        // Adding 8 unwraps the end past the start so that start <= end. Example: start 6 and end 1
        // give end 9.
        if (endOctant < startOctant)
        {
            endOctant += 8u;
        }
        // If both endpoints share a sector and vs holds for start then end in that sector, the arc
        // is taken to go a full lap round before it ends, so the end moves 8 sectors on.
        if (endOctant == startOctant && vs(arcStart, arcEnd, startOctant & 7u))
        {
            endOctant += 8u;
        }
        uint testOctant = vr(i_center, i_testPoint);
        // The test sector is unwrapped the same way, so it is compared in the same 0..15 range as
        // the unwrapped endpoints.
        if (testOctant < startOctant)
        {
            testOctant += 8u;
        }
        else if (testOctant == startOctant)
        {
            // A point that matches the start under aeh is accepted at once, before any ordering
            // test.
            if (aeh(arcStart, i_testPoint))
            {
                return true;
            }
            // Same sector as the start: if vs says the test point comes before the start within
            // that sector, it is moved a full lap on, so it ends up compared against the end.
            if (vs(arcStart, i_testPoint, startOctant & 7u))
            {
                testOctant += 8u;
            }
        }
        // Rejects a point that is in the start sector but not past the start under vs, a point in
        // a sector beyond the end, and a point in the end sector that vs places after the end. Any
        // other point lies within the sweep.
        if ((testOctant <= startOctant && !vs(i_testPoint, arcStart, startOctant & 7u))
            || (testOctant >= endOctant && (testOctant != endOctant || !vs(arcEnd, i_testPoint, endOctant & 7u))))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each Get*FeatureType method ignores its argument and returns the fixed kind for its type, so
    /// the result never depends on the object's contents.
    /// </summary>
    internal static unsafe MatingLib_CPP.EFeatureType GetArcFeatureType(MatingLib_CPP.XFeatureArc* feature)
    {
        return MatingLib_CPP.EFeatureType.Arc;
    }

    internal static unsafe MatingLib_CPP.EFeatureType GetCircleFeatureType(MatingLib_CPP.XFeatureCircle* feature)
    {
        return MatingLib_CPP.EFeatureType.Circle;
    }

    internal static unsafe MatingLib_CPP.EFeatureType GetEdgeFeatureType(MatingLib_CPP.XFeatureEdge* feature)
    {
        return MatingLib_CPP.EFeatureType.Edge;
    }

    internal static unsafe MatingLib_CPP.EFeatureType GetFaceFeatureType(MatingLib_CPP.XFeatureFace* feature)
    {
        return MatingLib_CPP.EFeatureType.Face;
    }

    internal static unsafe MatingLib_CPP.EFeatureType GetVertexFeatureType(MatingLib_CPP.XFeatureVertex* feature)
    {
        return MatingLib_CPP.EFeatureType.Vertex;
    }

    /// <summary>
    /// Each DestroyChunk* method forwards to its own helper; these are not interchangeable across
    /// chunk types.
    /// </summary>
    internal static unsafe void DestroyChunkMike(std.ChunkMike* vector)
    {
        yh(vector);
    }

    internal static unsafe void DestroyChunkLima(std.ChunkLima* vector)
    {
        yi(vector);
    }

    internal static unsafe void DestroyChunkKilo(std.ChunkKilo* vector)
    {
        yj(vector);
    }

    internal static unsafe void DestroyChunkJuliet(std.ChunkJuliet* vector)
    {
        yl(vector);
    }

    internal static unsafe std.AwBuffer* GetAwBuffer(std.ChunkHotel* owner)
    {
        return (std.AwBuffer*)owner;
    }

    /// <summary>
    /// Passes on count * 24 bytes, matching AllocateChunkKilos, so count must be the one used when
    /// allocating.
    /// </summary>
    internal static unsafe void DeallocateChunkKilos(std.AwBuffer* allocator, std.ChunkKilo* pointer, ulong count)
    {
        sa(pointer, count * 24ul);
    }

    internal static unsafe std.AxBuffer* GetAxBuffer(std.ChunkGolf* owner)
    {
        return (std.AxBuffer*)owner;
    }

    internal static unsafe void DeallocateChunkJuliets(std.AxBuffer* allocator, std.ChunkJuliet* pointer, ulong count)
    {
        sa(pointer, count * 24ul);
    }

    internal static unsafe std.ChunkKilo* AllocateChunkKilos(std.AwBuffer* allocator, ulong count)
    {
        ulong byteCount = count * 24ul;
        if (count > 768614336404564650ul)
        {
            byteCount = ulong.MaxValue;
        }
        void* memory;
        if (byteCount >= 4096ul)
        {
            memory = rt(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (std.ChunkKilo*)memory;
    }

    /// <summary>
    /// Same as AllocateChunkKilos with the same 24-byte element size, overflow limit and 4096-byte
    /// split.
    /// </summary>
    internal static unsafe std.ChunkJuliet* AllocateChunkJuliets(std.AxBuffer* allocator, ulong count)
    {
        ulong byteCount = count * 24ul;
        if (count > 768614336404564650ul)
        {
            byteCount = ulong.MaxValue;
        }
        void* memory;
        if (byteCount >= 4096ul)
        {
            memory = rt(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (std.ChunkJuliet*)memory;
    }

    /// <summary>
    /// Same sizing and routing as AllocateChunkKilos, 24 bytes per CVector3. DeallocateVectors must
    /// later get the same count.
    /// </summary>
    internal static unsafe SimNCApiBasics.CVector3* AllocateVectors(std.CVector3Buffer* allocator, ulong count)
    {
        ulong byteCount = count * 24ul;
        if (count > 768614336404564650ul)
        {
            byteCount = ulong.MaxValue;
        }
        void* memory;
        if (byteCount >= 4096ul)
        {
            memory = rt(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (SimNCApiBasics.CVector3*)memory;
    }

    /// <summary>
    /// Performs no work, so values of this type are left as they are when destroyed.
    /// </summary>
    internal static unsafe void DestroyChunkBravo(std.ChunkBravo* value)
    {
    }

    /// <summary>
    /// Performs no work on the range, so releasing vector storage comes down to DeallocateVectors
    /// alone.
    /// </summary>
    internal static unsafe void DestroyVectorRange(std.ChunkKilo* vector, SimNCApiBasics.CVector3* first, SimNCApiBasics.CVector3* last)
    {
    }

    /// <summary>
    /// Byte size is count * 24, the same product AllocateVectors computed for this block.
    /// </summary>
    internal static unsafe void DeallocateVectors(std.CVector3Buffer* allocator, SimNCApiBasics.CVector3* pointer, ulong count)
    {
        sa(pointer, count * 24ul);
    }

    /// <summary>
    /// Reinterprets the owner's address as its buffer with no offset, as GetUIntAllocator does.
    /// </summary>
    internal static unsafe std.CVector3Buffer* GetVectorBuffer(std.ChunkFoxtrot* owner)
    {
        return (std.CVector3Buffer*)owner;
    }

    /// <summary>
    /// Same sizing and routing as AllocateVectors, 24 bytes per CPoint3, with the same overflow
    /// clamp and 4096-byte split.
    /// </summary>
    internal static unsafe SimNCApiBasics.CPoint3* AllocatePoints(std.CPoint3Buffer* allocator, ulong count)
    {
        ulong byteCount = count * 24ul;
        if (count > 768614336404564650ul)
        {
            byteCount = ulong.MaxValue;
        }
        void* memory;
        if (byteCount >= 4096ul)
        {
            memory = rt(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (SimNCApiBasics.CPoint3*)memory;
    }

    internal static unsafe void DestroyChunkAlpha(std.ChunkAlpha* value)
    {
    }

    /// <summary>
    /// Performs no work on the range; freeing point storage is left to DeallocatePoints.
    /// </summary>
    internal static unsafe void DestroyPointRange(std.ChunkJuliet* vector, SimNCApiBasics.CPoint3* first, SimNCApiBasics.CPoint3* last)
    {
    }

    /// <summary>
    /// Byte size is count * 24, the same product AllocatePoints computed for this block.
    /// </summary>
    internal static unsafe void DeallocatePoints(std.CPoint3Buffer* allocator, SimNCApiBasics.CPoint3* pointer, ulong count)
    {
        sa(pointer, count * 24ul);
    }

    internal static unsafe std.CPoint3Buffer* GetPointBuffer(std.ChunkEcho* owner)
    {
        return (std.CPoint3Buffer*)owner;
    }

    internal static double abs(double _Xx)
    {
        return Math.Abs(_Xx);
    }

    /// <summary>
    /// Reads the first 8 bytes of the settings object as a double; SetSettingsValue writes the same
    /// slot, so the two round-trip.
    /// </summary>
    internal static unsafe double GetSettingsValue(MatingLib_CPP.CSettings* settings)
    {
        return *(double*)settings;
    }

    internal static unsafe void SetSettingsValue(MatingLib_CPP.CSettings* settings, double value)
    {
        *(double*)settings = value;
    }

    /// <summary>
    /// Copies nothing from source and returns target unchanged; MoveAssignOperation and
    /// ConstructOperation likewise leave memory untouched.
    /// </summary>
    internal static unsafe MatingLib_CPP.COperation* AssignOperation(MatingLib_CPP.COperation* target, MatingLib_CPP.COperation* source)
    {
        return target;
    }

    internal static unsafe MatingLib_CPP.COperation* MoveAssignOperation(MatingLib_CPP.COperation* target, MatingLib_CPP.COperation* source)
    {
        return target;
    }

    internal static unsafe MatingLib_CPP.COperation* ConstructOperation(MatingLib_CPP.COperation* operation)
    {
        return operation;
    }

    /// <summary>
    /// Wraps both the exception that stopped loading and the one raised during the cleanup that
    /// followed, so neither is lost; nestedException may be null.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUninitializeHandler(EventHandler handler)
    {
        // Registers handler with ModuleUninitializer, which InitializeUninitializer uses to hook
        // DomainUnload.
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Returns true only when __scrt_native_dllmain_reason is above 1; the values 0 and 1 give
        // false.
        return __scrt_native_dllmain_reason > 1u;
    }

    [SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        // Keeps an int.MaxValue boxed and alive until this point, then reports 0; cookie is not
        // read.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // The first condition depends on agj and qp, the second on agk, qv and the native start-up
        // state being 0. Either condition alone is enough to return true.
        return (agj() && !qp) || (agk() && !qv && __scrt_current_native_startup_state == 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        return qn;
    }

    internal static void ResetExitRegistered()
    {
        ExitRegistered = 0;
    }

    internal static void ResetExitHandlerEntered()
    {
        ExitHandlerEntered = 0;
    }

    internal static void ResetIsStartupPending()
    {
        IsStartupPending = false;
    }

    internal static void ResetDomainExitProgress()
    {
        DomainExitProgress = 0;
    }

    internal static void ResetAppExitProgress()
    {
        AppExitProgress = 0;
    }

    internal static void ResetThreadExitProgress()
    {
        ThreadExitProgress = 0;
    }

    internal static void ResetModuleUnloadProgress()
    {
        ModuleUnloadProgress = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* support)
    {
        // Stores the failure text before agn runs; if agn throws, InitializeLanguageSupport
        // reports this text.
        SetHandleMessage((ManagedHandleCell*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        agn();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void InitializeUninitializer(LanguageSupport* support)
    {
        // Replaces the stored failure text before registering the handler, so a failure here is
        // reported with the unload-event message.
        SetHandleMessage((ManagedHandleCell*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // The exit callback runs before the flags are cleared. qp is cleared each time, but _cexit
        // runs and the native start-up state drops to 0 only while qs is set, and qs is then
        // cleared so a repeat call skips _cexit.
        _exit_callback();
        qp = false;
        if (qs)
        {
            _cexit();
            __scrt_current_native_startup_state = 0;
            qs = false;
        }
        qv = false;
        return 0;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object sender, EventArgs e)
    {
        // Requires ExitRegistered to be set, and the Interlocked.Exchange lets only the first
        // caller through. The decrement comes before the callback, so exactly one caller, the one
        // that brings qq to zero, runs ahe afterwards.
        if (ExitRegistered != 0 && Interlocked.Exchange(ref ExitHandlerEntered, 1) == 0)
        {
            bool lastReference = Interlocked.Decrement(ref qq) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                ahe();
            }
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void CleanupAfterFailure(LanguageSupport* support, Exception innerException)
    {
        try
        {
            // Undoes the increment taken in InitializeLanguageSupport; as in DomainUnload, only
            // the caller that brings qq to zero runs ahe.
            bool lastReference = Interlocked.Decrement(ref qq) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                ahe();
            }
        }
        catch (Exception nestedException)
        {
            // An exception during cleanup is not allowed to replace the first one; both travel
            // together in the nested exception.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* support)
    {
        // A LanguageSupport is used through its first 8 bytes as a ManagedHandleCell, so
        // construction allocates the handle that later messages are stored in.
        AllocateManagedHandle((ManagedHandleCell*)support);
        return support;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(LanguageSupport* support)
    {
        // Frees the handle and zeroes the cell; after this, the message methods must not be called
        // on the cell.
        FreeManagedHandle((ManagedHandleCell*)support);
    }

    [DebuggerStepThrough]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void InitializeLanguageSupport(LanguageSupport* support)
    {
        // Becomes true only once qq has been incremented, so the failure paths undo the increment
        // only if it really happened.
        bool referenceTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Default failure text. Any later step that calls SetHandleMessage before failing
            // replaces it, so the thrown exception names the most recent stage reached.
            SetHandleMessage((ManagedHandleCell*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag sit in the finally of an empty try inside a constrained
            // region. A thread abort cannot then fall between them, and the flag always matches
            // the count.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref qq);
                referenceTaken = true;
            }
            ahb(support);
        }
        catch (Exception ex)
        {
            if (referenceTaken)
            {
                CleanupAfterFailure(support, ex);
            }
            // Throws with the text currently in the handle cell, with the failure attached as the
            // inner exception.
            ThrowModuleLoadException(GetHandleMessage((ManagedHandleCell*)support), ex);
        }
        catch
        {
            // Handles thrown objects that are not Exception; cleanup still runs, but no inner
            // exception is available.
            if (referenceTaken)
            {
                CleanupAfterFailure(support, null);
            }
            ThrowModuleLoadException(GetHandleMessage((ManagedHandleCell*)support), null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string GetHandleMessage(ManagedHandleCell* cell)
    {
        // The first 8 bytes of the cell hold a GCHandle in IntPtr form, and its Target is the
        // message string.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)cell));
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ManagedHandleCell* SetHandleMessage(ManagedHandleCell* cell, string message)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)cell));
        // Sets the handle's Target in place, so the cell's raw value stays the same and earlier
        // readers of the cell see the new text.
        handle.Target = message;
        return cell;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManagedHandle(ManagedHandleCell* cell)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)cell));
        handle.Free();
        *(long*)cell = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ManagedHandleCell* AllocateManagedHandle(ManagedHandleCell* cell)
    {
        // Allocates a normal handle with a null target, so GetHandleMessage returns null until
        // SetHandleMessage is called.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)cell = handle.ToInt64();
        return cell;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetManagedStateValue()
    {
        if (ManagedStateHandle != null)
        {
            // Returns the GCHandle built from the stored raw value, boxed into ValueType, or null
            // when no handle is stored.
            return GCHandle.FromIntPtr(new IntPtr(ManagedStateHandle));
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void ResetManagedState(object value)
    {
        // Clears the stored handle before ahr receives the new value.
        ManagedStateHandle = null;
        ahr(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedState()
    {
        return ahs() != null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddInitAtExitReference()
    {
        // The first reference, or any reference taken after the managed state is gone, creates a
        // fresh state object and restarts the depth at 0 before counting itself.
        if (!HasManagedState())
        {
            ResetManagedState(new object());
            InitAtExitDepth = 0;
        }
        InitAtExitDepth = InitAtExitDepth + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseInitAtExitReference()
    {
        InitAtExitDepth = InitAtExitDepth - 1;
        // Only the release that returns the depth to zero calls aht; releasing more times than
        // acquiring drives the depth negative.
        if (InitAtExitDepth == 0)
        {
            aht();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireInitAtExit()
    {
        AddInitAtExitReference();
        // Reports whether managed state exists once the reference has been taken; the _initatexit
        // methods set up their tables only when this is true.
        return HasManagedState();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseInitAtExit()
    {
        ReleaseInitAtExitReference();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (AcquireInitAtExit())
        {
            // 256 bytes hold 32 function pointers of 8 bytes each, matching the capacity stored in
            // ri.
            IntPtr memory = Marshal.AllocHGlobal(256);
            // The begin pointer is stored encoded, and the end pointer copies the same encoded
            // value, so begin equal to end means an empty table.
            rh = (delegate*<void>*)EncodePointer(memory.ToPointer());
            rl = rh;
            ri = 32ul;
            // Reports 1 only when the table was set up and 0 otherwise, unlike
            // _initatexit_app_domain, which reports 1 either way.
            result = 1;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        if (AcquireInitAtExit())
        {
            // Same layout as _initatexit_m: 256 bytes, 32 entries, begin and end both encoded and
            // equal to mark the table empty.
            IntPtr memory = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        // The pointer's numeric value is treated as a metadata token of this module; the cast
        // through long to int keeps only the low 32 bits.
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(long)methodToken);
        // Returns the native entry point of the resolved method, reinterpreted as a function
        // pointer of the requested type.
        IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
