/*
 * Declares a COM interface, identified by its Guid attribute, through which a caller can query or
 * set asynchronous mode and bracket an operation with start and end calls.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Delay
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3D8B0590-F691-11d2-8EA9-006097DF5BD4")]
    internal interface IAsyncOperation
    {
        void SetAsyncMode([In] int fDoOpAsync);
        void GetAsyncMode(out int pfIsOpAsync);
        void StartOperation([In] IBindCtx pbcReserved);
        void InOperation(out int pfInAsyncOp);
        void EndOperation([In] int hResult, [In] IBindCtx pbcReserved, [In] uint dwEffects);
    }
}
