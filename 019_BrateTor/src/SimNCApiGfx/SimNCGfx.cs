using System;
using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCApiGfx
{
    /// <summary>
    /// This structure represents a custom draw context which is passed to <see cref = "BrateTor.SimNCApiGfx.SCallback.CustomDraw"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct SCustomDrawContext
    {
        /// <summary>
        /// This member refers to a custom context which is supplied within <see cref = "BrateTor.SimNCApiGfx.SCallback.CallbackUserData"/>
        /// </summary>
        public object id;
        /// <summary>
        /// This member refers to the device context of the view which is about to be drawn.
        /// </summary>
        public IntPtr hdc;
        /// <summary>
        /// This member refers to the OpenGL rendering context of the view which is about to be drawn.
        /// </summary>
        public IntPtr hGL;

        //Device coordinates
        /// <summary>
        /// This member is the rect of the paint area of the view which is about to be drawn.
        /// </summary>
        public SRect rPaint;

        /// <summary>
        /// This member is the id of the base display list of the view which is about to be drawn.
        /// </summary>
        public uint displayLists;

        /// <summary>
        /// This member represents the empty value for this structure
        /// </summary>
        public static SCustomDrawContext Empty;
    }

    #region SWMTouchData
    //-----------------------------------------------------------------------------
    /// <summary>
    /// This structure provides information about a touch-event which is provided within the delegate <see cref="BrateTor.SimNCApiGfx.SUNCOwner.WMTouch"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct SWMTouchData
    {
        /// <summary>
        /// This member refers to a custom context which is supplied within <see cref="BrateTor.SimNCApiGfx.SCallback.CallbackUserData"/>
        /// </summary>
        public object callbackUserData;


        /// <summary>
        /// The window handle (HWND)
        /// </summary>
        public IntPtr hWnd;

        /// <summary>
        /// The WPARAM of the touch message.
        /// </summary>
        public Int64 wParam;

        /// <summary>
        /// The LPARAM of the touch message.
        /// </summary>
        public Int64 lParam;

        /// <summary>
        /// This member represents the empty value for this structure
        /// </summary>
        public static SWMTouchData Empty;
    };
    #endregion
}
