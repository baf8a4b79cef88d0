/*
 * Exposes Windows WGL context functions with IntPtr handles, so callers need no unsafe code. Each
 * method turns the IntPtr arguments into typed native pointers, HDC__ for device contexts and
 * HGLRC__ for GL contexts, and calls Module1. Pointer results are wrapped back into IntPtr, and
 * nonzero native results become true. The usual order is CreateContext for a device context, then
 * MakeCurrent before any gl or glu call on that thread, and DeleteContext when done.
 */
using System.Runtime.InteropServices;
using System;

namespace BrateTor.OpenGL
{
    public class wgl
    {
        /// <summary>
        /// The private constructor means no instance can be made; every member is static.
        /// </summary>
        private wgl()
        {
        }

        #region public unsafe static bool CopyContext(System.IntPtr hglrcSrc, System.IntPtr hglrcDst, Attrib mask)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool CopyContext(System.IntPtr hglrcSrc, System.IntPtr hglrcDst, Attrib mask)
        {
            // mask takes Attrib groups combined with |, and names which state is copied from the
            // source context to the destination.
            return Module1.wglCopyContext((HGLRC__*)hglrcSrc.ToPointer(), (HGLRC__*)hglrcDst.ToPointer(), (uint)mask) != 0;
        }

        #endregion

        #region public unsafe static IntPtr CreateContext(System.IntPtr hdc)

        public unsafe static IntPtr CreateContext(System.IntPtr hdc)
        {
            // A null native result becomes IntPtr.Zero, which is how failure reaches the caller.
            IntPtr result = new System.IntPtr(Module1.wglCreateContext((HDC__*)hdc.ToPointer()));
            return result;
        }

        #endregion

        #region public unsafe static IntPtr CreateLayerContext(System.IntPtr hdc, int iLayerPlane)

        public unsafe static IntPtr CreateLayerContext(System.IntPtr hdc, int iLayerPlane)
        {
            // iLayerPlane 0 is the main plane; other values address overlay or underlay planes.
            IntPtr result = new System.IntPtr(Module1.wglCreateLayerContext((HDC__*)hdc.ToPointer(), iLayerPlane));
            return result;
        }

        #endregion

        #region public unsafe static bool DeleteContext(System.IntPtr hglrc)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool DeleteContext(System.IntPtr hglrc)
        {
            // Nonzero native result becomes true.
            return Module1.wglDeleteContext((HGLRC__*)hglrc.ToPointer()) != 0;
        }

        #endregion

        #region public unsafe static IntPtr GetCurrentContext()

        public unsafe static IntPtr GetCurrentContext()
        {
            // IntPtr.Zero when no context is current on the calling thread.
            IntPtr result = new System.IntPtr(Module1.wglGetCurrentContext());
            return result;
        }

        #endregion

        #region public unsafe static IntPtr GetCurrentDC()

        public unsafe static IntPtr GetCurrentDC()
        {
            IntPtr result = new System.IntPtr(Module1.wglGetCurrentDC());
            return result;
        }

        #endregion

        #region public unsafe static bool MakeCurrent(System.IntPtr hdc, System.IntPtr hglrc)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool MakeCurrent(System.IntPtr hdc, System.IntPtr hglrc)
        {
            // Passing IntPtr.Zero as hglrc releases the thread's current context.
            return Module1.wglMakeCurrent((HDC__*)hdc.ToPointer(), (HGLRC__*)hglrc.ToPointer()) != 0;
        }

        #endregion

        #region public unsafe static bool ShareLists(System.IntPtr hglrc1, System.IntPtr hglrc2)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool ShareLists(System.IntPtr hglrc1, System.IntPtr hglrc2)
        {
            // Lets the two contexts use the same display lists and textures; the result is true on
            // success.
            return Module1.wglShareLists((HGLRC__*)hglrc1.ToPointer(), (HGLRC__*)hglrc2.ToPointer()) != 0;
        }

        #endregion
    }
}
