/*
 * Exposes a native graphics object (a window-bound or layer-bound view with object containers,
 * camera, lights and render settings) to managed code by forwarding each operation to a
 * Module1.bsGfx_Gfx* function together with the Handle inherited from the base class. Most
 * operations come in pairs: a method returning the raw EResult code, and an X-prefixed wrapper
 * that calls it and throws SimNCException wrapping BSInfo(res) for any code other than SUCCESS.
 * Properties route through the X wrappers, so reading or assigning one can throw in the same way.
 * Instances are obtained from the static XCreate* factories, and every later call uses the Handle
 * that instance carries. Managed bool arguments are turned into int flags (~0 or 0) before they
 * reach the native functions.
 */
using System;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCApiGfx
{
    public unsafe partial class Gfx : SimNCApiBasics.BaseClass
    {
        public GCHandle gchSetCustomDrawCallback;
        public GCHandle gchSetWMTouchForwardCallback;

        /// <summary>
        /// This constructor is protected, so code outside the class hierarchy cannot use it;
        /// callers get Gfx instances from the static XCreate* factories below instead.
        /// </summary>
        protected Gfx() 
            : base()
        {

        }

        /// <summary>
        /// Tags this wrapper's Handle as a GFX handle in the base class's handle-type scheme.
        /// </summary>
        public override SimNCApiBasics.EHandleType HandleType => SimNCApiBasics.EHandleType.GFX;

        /// <summary>
        /// Adds the container through AddObjectContainer and returns the index that call reports,
        /// which is the value XGetObjectContainer and XRemoveObjectContainer take; i_bUpdateBBox is
        /// passed through unchanged.
        /// </summary>
        public uint XAddObjectContainer(ObjectContainer i_objectContainer, [MarshalAs(UnmanagedType.U1)] bool i_bUpdateBBox)
        {
            uint o_index;
            SimNCApiBasics.EResult res = AddObjectContainer(i_objectContainer, i_bUpdateBBox, out o_index);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_index;
        }

        /// <summary>
        /// On success o_ptMin and o_ptMax hold the box corners from CalculateBoundingBox;
        /// i_forceCalculation is passed through unchanged.
        /// </summary>
        public void XCalculateBoundingBox([MarshalAs(UnmanagedType.U1)] bool i_forceCalculation, out SimNCApiBasics.SPoint3 o_ptMin, out SimNCApiBasics.SPoint3 o_ptMax)
        {
            var res = this.CalculateBoundingBox(i_forceCalculation, out o_ptMin, out o_ptMax);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// o_p3DHit is set before the call, but as an out argument it is overwritten by
        /// Convert2Dto3D, so the returned point comes from the native side alone.
        /// </summary>
        public SimNCApiBasics.SPoint3 XConvert2Dto3D(SimNCApiBasics.SPoint2 i_p2D, double i_distance)
        {
            SimNCApiBasics.SPoint3 o_p3DHit = new SimNCApiBasics.SPoint3();
            SimNCApiBasics.EResult res = Convert2Dto3D(i_p2D, i_distance, out o_p3DHit);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_p3DHit;
        }

        /// <summary>
        /// Both out values come straight from Convert3Dto2D: a 2D point plus a distance value.
        /// </summary>
        public void XConvert3Dto2D(SimNCApiBasics.SPoint3 i_p3D, out SimNCApiBasics.SPoint2 o_p2D, out double o_distance)
        {
            SimNCApiBasics.EResult res = Convert3Dto2D(i_p3D, out o_p2D, out o_distance);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Static factory: Create fills o_gfx, and any non-SUCCESS result throws instead of
        /// returning o_gfx, so on this path a failed create never returns its null placeholder.
        /// </summary>
        public static Gfx XCreate(IntPtr i_hwnd, Camera i_camera)
        {
            Gfx o_gfx = null;
            SimNCApiBasics.EResult res = Create(i_hwnd, i_camera, out o_gfx);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_gfx;
        }

        /// <summary>
        /// Same contract as XCreate, including the window handle and camera arguments, but it goes
        /// through CreateBasedOnVertexArrays.
        /// </summary>
        public static Gfx XCreateBasedOnVertexArrays(IntPtr i_hwnd, Camera i_camera)
        {
            Gfx o_gfx = null;
            SimNCApiBasics.EResult res = CreateBasedOnVertexArrays(i_hwnd, i_camera, out o_gfx);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_gfx;
        }

        /// <summary>
        /// Unlike the window-based factories it takes no window handle; it builds the object from a
        /// byte array and a uint layer handle through CreateDpGraphics.
        /// </summary>
        public static Gfx XCreateDpGraphics(byte[] i_dpGfxArray, uint i_hDpLayerHandle)
        {
            Gfx o_gfx = null;
            SimNCApiBasics.EResult res = CreateDpGraphics(i_dpGfxArray, i_hDpLayerHandle, out o_gfx);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_gfx;
        }

        /// <summary>
        /// Returns the index the native side reports for an already added container; a lookup that
        /// does not return SUCCESS throws rather than returning a sentinel index.
        /// </summary>
        public uint XFindObjectContainer(ObjectContainer i_objectContainer)
        {
            uint o_index;
            SimNCApiBasics.EResult res = this.FindObjectContainer(i_objectContainer, out o_index);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_index;
        }

        public void XForceRedraw()
        {
            SimNCApiBasics.EResult res = this.ForceRedraw();
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Calls the native force-redraw on this Handle and casts the int result to EResult;
        /// callers that need to tolerate non-SUCCESS codes use this method rather than
        /// XForceRedraw.
        /// </summary>
        public SimNCApiBasics.EResult ForceRedraw()
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxForceRedraw(Handle);
                // The bitwise AND is zero only when the ERROR_TBB_NOT_UP_TO_DATE bit is clear in
                // res; both paths return res unchanged, so the caller always sees the native code
                // as is.
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        /// <summary>
        /// Any result differing from SUCCESS in any bit, including one that carries the
        /// ERROR_TBB_NOT_UP_TO_DATE bit, throws here, because the test is exact equality.
        /// </summary>
        public void XForwardMouseEvents(IntPtr i_hwnd)
        {
            var res = this.ForwardMouseEvents(i_hwnd);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        public SimNCApiBasics.EResult ForwardMouseEvents(System.IntPtr i_hwnd)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try {
                // ToPointer reinterprets the IntPtr's address as an HWND__* without touching the
                // window; IntPtr.Zero becomes a null pointer and is passed on as such. This cast
                // needs the unsafe context that the class declares.
                HWND__* i_hwnd_l = (HWND__*)i_hwnd.ToPointer();
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxForwardMouseEvents(Handle, i_hwnd_l);
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0)
                {
                    return res;
                }
                return res;
            }

            finally
            {
            }
        }
        /// <summary>
        /// depth peeling comes back as an int, while phong shading and oversampling come back as
        /// bools; XSetAdvancedFeaturesSettings takes the same three in the same order.
        /// </summary>
        public void XGetAdvancedFeaturesSettings(out bool o_phongShading, out int o_depthPeeling, out bool o_overSampling)
        {
            SimNCApiBasics.EResult res = GetAdvancedFeaturesSettings(out o_phongShading, out o_depthPeeling, out o_overSampling);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Reports which of the two features the current setup supports, as opposed to
        /// XGetAdvancedFeaturesSettings, which reports what is configured.
        /// </summary>
        public void XGetAdvancedFeaturesSupported(out bool o_phongShading, out bool o_depthPeeling)
        {
            SimNCApiBasics.EResult res = GetAdvancedFeaturesSupported(out o_phongShading, out o_depthPeeling);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Returns two arrays from one call, containers and their indices, as produced by
        /// GetAllObjectContainers.
        /// </summary>
        public void XGetAllObjectContainers(out ObjectContainer[] o_objectContainerArray, out uint[] o_indicesArray)
        {
            var res = this.GetAllObjectContainers(out o_objectContainerArray, out o_indicesArray);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Both accessors go through the X wrappers, so getting or setting the colour throws
        /// SimNCException on any non-SUCCESS result.
        /// </summary>
        public SimNCApiBasics.SColor BackgroundColor { get => XGetBackgroundColor(); set => XSetBackgroundColor(value); }
        public SimNCApiBasics.SColor XGetBackgroundColor()
        {
            SimNCApiBasics.SColor o_color = new SimNCApiBasics.SColor();
            SimNCApiBasics.EResult res = GetBackgroundColor(out o_color);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_color;
        }

        public void XGetBoundingBox(out SimNCApiBasics.SPoint3 o_ptMin, out SimNCApiBasics.SPoint3 o_ptMax)
        {
            var res = this.GetBoundingBox(out o_ptMin, out o_ptMax);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        public Camera XGetCamera()
        {
            Camera o_camera = null;
            SimNCApiBasics.EResult res = GetCamera(out o_camera);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_camera;
        }

        /// <summary>
        /// Read-only, and each read makes a fresh native query through XGetCursorPosition; nothing
        /// is cached between reads.
        /// </summary>
        public SimNCApiBasics.SPoint2 CursorPosition => XGetCursorPosition();
        public SimNCApiBasics.SPoint2 XGetCursorPosition()
        {
            SimNCApiBasics.SPoint2 o_p2D = new SimNCApiBasics.SPoint2();
            SimNCApiBasics.EResult res = GetCursorPosition(out o_p2D);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_p2D;
        }

        /// <summary>
        /// The U1 attribute describes the bool as a single byte for interop marshalling; the value
        /// itself comes from GetLightEnabled for the given light index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetLightEnabled(uint i_lightSourceIndex)
        {
            bool o_enabled;
            SimNCApiBasics.EResult res = GetLightEnabled(i_lightSourceIndex, out o_enabled);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_enabled;
        }

        /// <summary>
        /// Returns position, colour and a directional flag for one light index, matching the
        /// argument list XSetLightInfo takes.
        /// </summary>
        public void XGetLightInfo(uint i_lightSourceIndex, out SimNCApiBasics.SPoint3 o_position, out SimNCApiBasics.SColor o_color, out bool o_directional)
        {
            SimNCApiBasics.EResult res = GetLightInfo(i_lightSourceIndex, out o_position, out o_color, out o_directional);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// The getter and setter both make native round trips through
        /// XGetMaximumNumberFramesPerSecond and XSetMaximumNumberFramesPerSecond and can throw.
        /// </summary>
        public uint MaximumNumberFramesPerSecond {get => XGetMaximumNumberFramesPerSecond(); set => XSetMaximumNumberFramesPerSecond(value); }
        public uint XGetMaximumNumberFramesPerSecond()
        {
            uint o_fps;
            SimNCApiBasics.EResult res = GetMaximumNumberFramesPerSecond(out o_fps);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_fps;
        }

        /// <summary>
        /// o_objectContainer starts as null, but on a non-SUCCESS result the method throws before
        /// returning it.
        /// </summary>
        public ObjectContainer XGetObjectContainer(uint i_index)
        {
            ObjectContainer o_objectContainer = null;
            SimNCApiBasics.EResult res = GetObjectContainer(i_index, out o_objectContainer);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_objectContainer;
        }

        /// <summary>
        /// Read-only count, queried from the native side on every access.
        /// </summary>
        public uint ObjectContainersCount => XGetObjectContainersCount();
        public uint XGetObjectContainersCount()
        {
            uint o_count;
            SimNCApiBasics.EResult res = GetObjectContainersCount(out o_count);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_count;
        }
        /// <summary>
        /// Each read fetches the string again through GetOpenGLInformation.
        /// </summary>
        public string OpenGLInformation => XGetOpenGLInformation();
        public string XGetOpenGLInformation()
        {
            string o_info = null;
            SimNCApiBasics.EResult res = GetOpenGLInformation(out o_info);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_info;
        }

        /// <summary>
        /// The return and param attributes mark the bool as a one-byte value for marshalling; both
        /// accessors call the X wrappers and throw on failure.
        /// </summary>
        public bool RenderAsynchronous { [return: MarshalAs(UnmanagedType.U1)] get => XGetRenderAsynchronous(); [param: MarshalAs(UnmanagedType.U1)] set => XSetRenderAsynchronous(value); }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetRenderAsynchronous()
        {
            bool o_renderAsynchronous;
            SimNCApiBasics.EResult res = GetRenderAsynchronous(out o_renderAsynchronous);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_renderAsynchronous;
        }

        /// <summary>
        /// Reads and writes of this property go through XGetStereographicEnabled and
        /// XSetStereographicEnabled, so each can throw SimNCException.
        /// </summary>
        public bool StereographicEnabled { [return: MarshalAs(UnmanagedType.U1)] get => XGetStereographicEnabled(); [param: MarshalAs(UnmanagedType.U1)] set => XSetStereographicEnabled(value); }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetStereographicEnabled()
        {
            bool o_stereo;
            SimNCApiBasics.EResult res = GetStereographicEnabled(out o_stereo);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_stereo;
        }

        /// <summary>
        /// Read-only: only a getter exists, so stereo support can be queried but not assigned.
        /// </summary>
        public bool StereographicSupported { [return: MarshalAs(UnmanagedType.U1)] get => XGetStereographicSupported(); }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetStereographicSupported()
        {
            bool o_stereo;
            SimNCApiBasics.EResult res = GetStereographicSupported(out o_stereo);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_stereo;
        }

        /// <summary>
        /// Both accessors call the X wrappers, so reading or assigning user lighting can throw
        /// SimNCException.
        /// </summary>
        public bool UserLighting { [return: MarshalAs(UnmanagedType.U1)] get => XGetUserLighting(); [param: MarshalAs(UnmanagedType.U1)] set => XSetUserLighting(value); }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetUserLighting()
        {
            bool o_lighting;
            SimNCApiBasics.EResult res = GetUserLighting(out o_lighting);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_lighting;
        }

        /// <summary>
        /// Width and height come back as unsigned values through the two out parameters of
        /// GetViewport.
        /// </summary>
        public void XGetViewport(out uint o_width, out uint o_height)
        {
            SimNCApiBasics.EResult res = GetViewport(out o_width, out o_height);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Getter and setter both reach the native side through the X wrappers and throw on any
        /// non-SUCCESS result.
        /// </summary>
        public bool WaitForVerticalRefresh { [return: MarshalAs(UnmanagedType.U1)] get => XGetWaitForVerticalRefresh(); [param: MarshalAs(UnmanagedType.U1)] set => XSetWaitForVerticalRefresh(value); }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetWaitForVerticalRefresh()
        {
            bool o_verticalRefresh;
            SimNCApiBasics.EResult res = GetWaitForVerticalRefresh(out o_verticalRefresh);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
            return o_verticalRefresh;
        }

        public void XRedraw()
        {
            SimNCApiBasics.EResult res = this.Redraw();
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Asks the native side to redraw this Handle; unlike XRedraw it hands back the raw code,
        /// including results that carry the ERROR_TBB_NOT_UP_TO_DATE bit.
        /// </summary>
        public SimNCApiBasics.EResult Redraw()
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxRedraw(Handle);
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        public void XRemoveAllObjectContainers()
        {
            var res = this.RemoveAllObjectContainers();
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Removes every container held by this Handle in one native call and returns its code
        /// unchanged.
        /// </summary>
        public SimNCApiBasics.EResult RemoveAllObjectContainers()
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxRemoveAllObjectContainers(Handle);
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        public void XRemoveObjectContainer(uint i_index, [MarshalAs(UnmanagedType.U1)] bool i_bUpdateBBox)
        {
            SimNCApiBasics.EResult res = this.RemoveObjectContainer(i_index, i_bUpdateBBox);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Removes by index, the value returned from XAddObjectContainer or XFindObjectContainer.
        /// </summary>
        public SimNCApiBasics.EResult RemoveObjectContainer(uint i_index, [MarshalAs(UnmanagedType.U1)] bool i_bUpdateBBox)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                // The native function takes the flag as an int: true becomes ~0, which is -1 with
                // all 32 bits set, and false becomes 0.
                tempBool1 = i_bUpdateBBox ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxRemoveObjectContainer(Handle, i_index, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        /// <summary>
        /// Saves a snapshot to the given file name in the chosen EPictureFormat; a non-SUCCESS code
        /// from SaveSnapshot throws.
        /// </summary>
        public void XSaveSnapshot(string i_strFileName, EPictureFormat i_fileType)
        {
            var res = this.SaveSnapshot(i_strFileName, i_fileType);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        public void XSetAdvancedFeaturesSettings([MarshalAs(UnmanagedType.U1)] bool i_phongShading, int i_depthPeeling, [MarshalAs(UnmanagedType.U1)] bool i_overSampling)
        {
            SimNCApiBasics.EResult res = SetAdvancedFeaturesSettings(i_phongShading, i_depthPeeling, i_overSampling);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Only the two bools are converted; i_depthPeeling is an int already and goes to the
        /// native call as given.
        /// </summary>
        public SimNCApiBasics.EResult SetAdvancedFeaturesSettings([MarshalAs(UnmanagedType.U1)] bool i_phongShading, int i_depthPeeling, [MarshalAs(UnmanagedType.U1)] bool i_overSampling)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                int tempBool2;
                // For example, i_phongShading = true and i_overSampling = false give tempBool1 =
                // -1 and tempBool2 = 0.
                tempBool1 = i_phongShading ? ~0 : 0;
                tempBool2 = i_overSampling ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetAdvancedFeaturesSettings(Handle, tempBool1, i_depthPeeling, tempBool2); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        /// <summary>
        /// Used by the BackgroundColor setter, so assigning that property can throw.
        /// </summary>
        public void XSetBackgroundColor(SimNCApiBasics.SColor i_color)
        {
            SimNCApiBasics.EResult res = SetBackgroundColor(i_color);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        public void XSetCamera(Camera i_camera)
        {
            SimNCApiBasics.EResult res = SetCamera(i_camera);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Passes the camera's uint Handle to the native side rather than the managed Camera
        /// object.
        /// </summary>
        public SimNCApiBasics.EResult SetCamera(Camera i_camera)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // A null i_camera throws NullReferenceException here, before any native call is
                // made.
                uint i_camera_l = i_camera.Handle;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetCamera(Handle, i_camera_l); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        /// <summary>
        /// Enables or disables one light by index; the bool is turned into an int flag inside
        /// SetLightEnabled.
        /// </summary>
        public void XSetLightEnabled(uint i_lightSourceIndex, [MarshalAs(UnmanagedType.U1)] bool i_enabled)
        {
            SimNCApiBasics.EResult res = this.SetLightEnabled(i_lightSourceIndex, i_enabled);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        public SimNCApiBasics.EResult SetLightEnabled(uint i_lightSourceIndex, [MarshalAs(UnmanagedType.U1)] bool i_enabled)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                // true maps to ~0 (-1) and false to 0, the same flag encoding used by every setter
                // in this class.
                tempBool1 = i_enabled ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetLightEnabled(Handle, i_lightSourceIndex, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        /// <summary>
        /// Takes position, colour and the directional flag for one light index, the same fields
        /// XGetLightInfo returns.
        /// </summary>
        public void XSetLightInfo(uint i_lightSourceIndex, SimNCApiBasics.SPoint3 i_position, SimNCApiBasics.SColor i_color, [MarshalAs(UnmanagedType.U1)] bool i_directional)
        {
            SimNCApiBasics.EResult res = SetLightInfo(i_lightSourceIndex, i_position, i_color, i_directional);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        public void XSetMaximumNumberFramesPerSecond(uint i_fps)
        {
            SimNCApiBasics.EResult res = SetMaximumNumberFramesPerSecond(i_fps);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// The frame limit is passed to the native side as given, with no range check on the
        /// managed side, so 0 or very large values reach the native function unchanged.
        /// </summary>
        public SimNCApiBasics.EResult SetMaximumNumberFramesPerSecond(uint i_fps)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetMaximumNumberFramesPerSecond(Handle, i_fps); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        /// <summary>
        /// Write-only: it has only a setter, so the stored message value cannot be read back
        /// through this property.
        /// </summary>
        public uint MessageOnViewChanged { set => XSetMessageOnViewChanged(value); }
        public void XSetMessageOnViewChanged(uint i_msg)
        {
            SimNCApiBasics.EResult res = SetMessageOnViewChanged(i_msg);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Hands a uint message id to the native side for this Handle; the value is not checked or
        /// altered here.
        /// </summary>
        public SimNCApiBasics.EResult SetMessageOnViewChanged(uint i_msg)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetMessageOnViewChanged(Handle, i_msg); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        public void XSetRenderAsynchronous([MarshalAs(UnmanagedType.U1)] bool i_renderAsynchronous)
        {
            SimNCApiBasics.EResult res = SetRenderAsynchronous(i_renderAsynchronous);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Converts the bool to ~0 or 0 and forwards it; the getter side goes through
        /// GetRenderAsynchronous.
        /// </summary>
        public SimNCApiBasics.EResult SetRenderAsynchronous([MarshalAs(UnmanagedType.U1)] bool i_renderAsynchronous)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                tempBool1 = i_renderAsynchronous ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetRenderAsynchronous(Handle, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        public void XSetStereographicEnabled([MarshalAs(UnmanagedType.U1)] bool i_stereo)
        {
            SimNCApiBasics.EResult res = SetStereographicEnabled(i_stereo);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Same flag encoding as the other setters: true becomes ~0 (-1) and false becomes 0 before
        /// the native call.
        /// </summary>
        public SimNCApiBasics.EResult SetStereographicEnabled([MarshalAs(UnmanagedType.U1)] bool i_stereo)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                tempBool1 = i_stereo ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetStereographicEnabled(Handle, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        public void XSetUserLighting([MarshalAs(UnmanagedType.U1)] bool i_lighting)
        {
            SimNCApiBasics.EResult res = SetUserLighting(i_lighting);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Forwards the lighting switch as ~0 or 0; the UserLighting property setter reaches this
        /// through XSetUserLighting.
        /// </summary>
        public SimNCApiBasics.EResult SetUserLighting([MarshalAs(UnmanagedType.U1)] bool i_lighting)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                tempBool1 = i_lighting ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetUserLighting(Handle, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;

            }

            finally
            {
            }
        }

        public void XSetWaitForVerticalRefresh([MarshalAs(UnmanagedType.U1)] bool i_verticalRefresh)
        {
            SimNCApiBasics.EResult res = SetWaitForVerticalRefresh(i_verticalRefresh);
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }
        /// <summary>
        /// Forwards the vertical-refresh switch as an int flag and returns the native code without
        /// changing it.
        /// </summary>
        public SimNCApiBasics.EResult SetWaitForVerticalRefresh([MarshalAs(UnmanagedType.U1)] bool i_verticalRefresh)
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int tempBool1;
                tempBool1 = i_verticalRefresh ? ~0 : 0;
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxSetWaitForVerticalRefresh(Handle, tempBool1); 
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

        /// <summary>
        /// Throws for any non-SUCCESS code, so a result carrying only the ERROR_TBB_NOT_UP_TO_DATE
        /// bit also raises SimNCException.
        /// </summary>
        public void XUpdateDpGraphics()
        {
            SimNCApiBasics.EResult res = this.UpdateDpGraphics();
            if (res != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(res));
        }

        /// <summary>
        /// Takes no arguments beyond this Handle and returns the native code cast to EResult.
        /// </summary>
        public SimNCApiBasics.EResult UpdateDpGraphics()
        {
            SimNCApiBasics.EResult res = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                res = (SimNCApiBasics.EResult)Module1.bsGfx_GfxUpdateDpGraphics(Handle);
                if ((res & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) == 0) return res;
                return res;
            }

            finally
            {
            }
        }

    }
}
