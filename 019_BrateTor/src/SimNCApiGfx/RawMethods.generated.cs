// The raw halves of the wrapper methods: each returns the engine's result code, and the
// throwing X... methods are built on them. Made from the call sites by a script: getters
// read what the matching setters stored on the engine object, Create/Clone make engine
// objects, Add... calls append and answer the index, other calls check the handle, and
// those whose outputs the stand-in engine does not compute answer ERROR_NOT_IMPLEMENTED.
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCApiGfx
{
    partial class Gfx
    {
        public EResult AddObjectContainer(ObjectContainer i_objectContainer, bool i_bUpdateBBox, out uint o_index)
        {
            // Appends the container to this view's list under the key ObjectContainer and reports
            // the new slot in o_index, the value GetObjectContainer takes to read it back;
            // i_bUpdateBBox is passed along with the container.
            return EngineValues.ListAdd(this, "ObjectContainer", out o_index, i_objectContainer, i_bUpdateBBox);
        }

        public EResult CalculateBoundingBox(bool i_forceCalculation, out SPoint3 o_ptMin, out SPoint3 o_ptMax)
        {
            o_ptMin = default(SPoint3);
            o_ptMax = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Convert2Dto3D(SPoint2 i_p2D, double i_distance, out SPoint3 o_p3DHit)
        {
            o_p3DHit = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Convert3Dto2D(SPoint3 i_p3D, out SPoint2 o_p2D, out double o_distance)
        {
            o_p2D = default(SPoint2);
            o_distance = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public static EResult Create(System.IntPtr i_hwnd, Camera i_camera, out Gfx o_gfx)
        {
            // Makes the view's engine object from the window handle and the camera and hands back
            // its wrapper through o_gfx; the result code tells whether it was made.
            return EngineValues.Create(out o_gfx, i_hwnd, i_camera);
        }

        public static EResult CreateBasedOnVertexArrays(System.IntPtr i_hwnd, Camera i_camera, out Gfx o_gfx)
        {
            o_gfx = default(Gfx);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public static EResult CreateDpGraphics(byte[] i_dpGfxArray, uint i_hDpLayerHandle, out Gfx o_gfx)
        {
            o_gfx = default(Gfx);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult FindObjectContainer(ObjectContainer i_objectContainer, out uint o_index)
        {
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult GetAdvancedFeaturesSettings(out bool o_phongShading, out int o_depthPeeling, out bool o_overSampling)
        {
            object[] lo_values;
            // Three values come back in a fixed order: the Phong shading flag at 0, depth peeling
            // at 1 and over-sampling at 2; depth peeling is read as an int here, a number rather
            // than the on/off flag GetAdvancedFeaturesSupported gives.
            EResult lo_result = EngineValues.Get(this, "AdvancedFeaturesSettings", null, out lo_values);
            o_phongShading = EngineValues.As<bool>(lo_values, 0);
            o_depthPeeling = EngineValues.As<int>(lo_values, 1);
            o_overSampling = EngineValues.As<bool>(lo_values, 2);
            return lo_result;
        }

        public EResult GetAdvancedFeaturesSupported(out bool o_phongShading, out bool o_depthPeeling)
        {
            object[] lo_values;
            // Only two of the three settings have a support flag, Phong shading at position 0 and
            // depth peeling at 1; over-sampling has none here.
            EResult lo_result = EngineValues.Get(this, "AdvancedFeaturesSupported", null, out lo_values);
            o_phongShading = EngineValues.As<bool>(lo_values, 0);
            o_depthPeeling = EngineValues.As<bool>(lo_values, 1);
            return lo_result;
        }

        public EResult GetAllObjectContainers(out ObjectContainer[] o_objectContainerArray, out uint[] o_indicesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AllObjectContainers", null, out lo_values);
            // The containers and the index array are taken from positions 0 and 1 of a single
            // read, so both describe the list at the same moment.
            o_objectContainerArray = EngineValues.As<ObjectContainer[]>(lo_values, 0);
            o_indicesArray = EngineValues.As<uint[]>(lo_values, 1);
            return lo_result;
        }

        public EResult GetBackgroundColor(out SColor o_color)
        {
            object[] lo_values;
            // Reads the colour SetBackgroundColor stores under the same key, at position 0.
            EResult lo_result = EngineValues.Get(this, "BackgroundColor", null, out lo_values);
            o_color = EngineValues.As<SColor>(lo_values, 0);
            return lo_result;
        }

        public EResult GetBoundingBox(out SPoint3 o_ptMin, out SPoint3 o_ptMax)
        {
            object[] lo_values;
            // The minimum corner is at position 0 and the maximum at 1; this box belongs to the
            // view, apart from the Camera and ObjectContainer boxes kept on their own objects
            // under the same key name.
            EResult lo_result = EngineValues.Get(this, "BoundingBox", null, out lo_values);
            o_ptMin = EngineValues.As<SPoint3>(lo_values, 0);
            o_ptMax = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        public EResult GetCamera(out Camera o_camera)
        {
            object[] lo_values;
            // Reads the camera held on this view, typed as Camera.
            EResult lo_result = EngineValues.Get(this, "Camera", null, out lo_values);
            o_camera = EngineValues.As<Camera>(lo_values, 0);
            return lo_result;
        }

        public EResult GetCursorPosition(out SPoint2 o_p2D)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CursorPosition", null, out lo_values);
            // The position is a 2D point in the view, unlike the 3D points the other getters
            // return.
            o_p2D = EngineValues.As<SPoint2>(lo_values, 0);
            return lo_result;
        }

        public EResult GetLightEnabled(uint i_lightSourceIndex, out bool o_enabled)
        {
            object[] lo_values;
            // The light index is the lookup argument, so each light source has its own enabled
            // flag; an index with nothing stored gives what Get yields for a missing entry.
            EResult lo_result = EngineValues.Get(this, "LightEnabled", new object[] { i_lightSourceIndex }, out lo_values);
            o_enabled = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetLightInfo(uint i_lightSourceIndex, out SPoint3 o_position, out SColor o_color, out bool o_directional)
        {
            object[] lo_values;
            // Same key and lookup argument as SetLightInfo, so position, colour and the
            // directional flag come back at positions 0, 1 and 2 in the order SetLightInfo passes
            // them.
            EResult lo_result = EngineValues.Get(this, "LightInfo", new object[] { i_lightSourceIndex }, out lo_values);
            o_position = EngineValues.As<SPoint3>(lo_values, 0);
            o_color = EngineValues.As<SColor>(lo_values, 1);
            o_directional = EngineValues.As<bool>(lo_values, 2);
            return lo_result;
        }

        public EResult GetMaximumNumberFramesPerSecond(out uint o_fps)
        {
            object[] lo_values;
            // One limit per view, read from position 0 as an unsigned count.
            EResult lo_result = EngineValues.Get(this, "MaximumNumberFramesPerSecond", null, out lo_values);
            o_fps = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetObjectContainer(uint i_index, out ObjectContainer o_objectContainer)
        {
            object[] lo_values;
            // The index is one that AddObjectContainer reported through o_index; it is the single
            // lookup argument.
            EResult lo_result = EngineValues.Get(this, "ObjectContainer", new object[] { i_index }, out lo_values);
            o_objectContainer = EngineValues.As<ObjectContainer>(lo_values, 0);
            return lo_result;
        }

        public EResult GetObjectContainersCount(out uint o_count)
        {
            object[] lo_values;
            // Read under its own key with no lookup arguments, as one unsigned value per view.
            EResult lo_result = EngineValues.Get(this, "ObjectContainersCount", null, out lo_values);
            o_count = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult GetOpenGLInformation(out string o_info)
        {
            object[] lo_values;
            // The information is a single string read from position 0.
            EResult lo_result = EngineValues.Get(this, "OpenGLInformation", null, out lo_values);
            o_info = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public EResult GetRenderAsynchronous(out bool o_renderAsynchronous)
        {
            object[] lo_values;
            // One flag per view, read from this view's own record.
            EResult lo_result = EngineValues.Get(this, "RenderAsynchronous", null, out lo_values);
            o_renderAsynchronous = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetStereographicEnabled(out bool o_stereo)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StereographicEnabled", null, out lo_values);
            // Enabled and supported are kept under separate keys, so this flag is read apart from
            // what GetStereographicSupported reports.
            o_stereo = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetStereographicSupported(out bool o_stereo)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StereographicSupported", null, out lo_values);
            // Support is read the same way as the enabled flag, from position 0 of its own key.
            o_stereo = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetUserLighting(out bool o_lighting)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UserLighting", null, out lo_values);
            // One flag per view, from position 0.
            o_lighting = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetViewport(out uint o_width, out uint o_height)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Viewport", null, out lo_values);
            // Width comes from position 0 and height from 1, both unsigned.
            o_width = EngineValues.As<uint>(lo_values, 0);
            o_height = EngineValues.As<uint>(lo_values, 1);
            return lo_result;
        }

        public EResult GetWaitForVerticalRefresh(out bool o_verticalRefresh)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "WaitForVerticalRefresh", null, out lo_values);
            o_verticalRefresh = EngineValues.As<bool>(lo_values, 0);
            // One flag per view, read from position 0.
            return lo_result;
        }

        public EResult SaveSnapshot(string i_strFileName, EPictureFormat i_fileType)
        {
            return EngineValues.Check(this);
        }

        public EResult SetBackgroundColor(SColor i_color)
        {
            // Stored with no lookup arguments, so a view has one background colour, the one
            // GetBackgroundColor reads.
            return EngineValues.Set(this, "BackgroundColor", 0, i_color);
        }

        public EResult SetLightInfo(uint i_lightSourceIndex, SPoint3 i_position, SColor i_color, bool i_directional)
        {
            // The count of 1 marks i_lightSourceIndex as the lookup argument, the one GetLightInfo
            // and GetLightEnabled pass, so light 0 and light 1 each keep their own position,
            // colour and directional flag.
            return EngineValues.Set(this, "LightInfo", 1, i_lightSourceIndex, i_position, i_color, i_directional);
        }
    }

    partial class ObjectContainer
    {
        public EResult Add(BaseRenderObject i_baseRenderObject, BaseRenderDescription i_baseRenderDescription, bool i_bUpdateBBox, out uint o_addedIndex)
        {
            // Appends under an empty key; the object, its render description and the update flag
            // go in together, and o_addedIndex reports the new slot.
            return EngineValues.ListAdd(this, "", out o_addedIndex, i_baseRenderObject, i_baseRenderDescription, i_bUpdateBBox);
        }

        public EResult CalculateBoundingBox(out SPoint3 o_ptMin, out SPoint3 o_ptMax)
        {
            o_ptMin = default(SPoint3);
            o_ptMax = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public static EResult Create(out ObjectContainer o_object)
        {
            // Makes a new engine object for the container and hands back its wrapper; the result
            // code tells whether it was made.
            return EngineValues.Create(out o_object);
        }

        public EResult GetBoundingBox(out SPoint3 o_ptMin, out SPoint3 o_ptMax)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", null, out lo_values);
            // The box is read from this container's own record, minimum corner at 0 and maximum at
            // 1.
            o_ptMin = EngineValues.As<SPoint3>(lo_values, 0);
            o_ptMax = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        public EResult GetRenderObject(uint i_index, out BaseRenderObject o_baseRenderObject)
        {
            object[] lo_values;
            // Looks up one entry by index under the key RenderObject; the result is typed only as
            // BaseRenderObject.
            EResult lo_result = EngineValues.Get(this, "RenderObject", new object[] { i_index }, out lo_values);
            o_baseRenderObject = EngineValues.As<BaseRenderObject>(lo_values, 0);
            return lo_result;
        }
    }

    partial class Camera
    {
        public EResult AdjustViewDistanceToBox(SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public static EResult Create(bool i_bPersp, out Camera o_camera)
        {
            // i_bPersp picks perspective or not when the camera is made.
            return EngineValues.Create(out o_camera, i_bPersp);
        }

        public EResult GetBoundingBox(out SPoint3 o_ptMin, out SPoint3 o_ptMax)
        {
            object[] lo_values;
            // Reads the box SetBoundingBox stores on this camera, minimum corner at position 0 and
            // maximum at 1.
            EResult lo_result = EngineValues.Get(this, "BoundingBox", null, out lo_values);
            o_ptMin = EngineValues.As<SPoint3>(lo_values, 0);
            o_ptMax = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        public EResult GetFieldOfViewAngle(out double i_fov)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FieldOfViewAngle", null, out lo_values);
            // i_fov is an out parameter here, filled from position 0.
            i_fov = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetFocalLength(out double o_focalLength)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FocalLength", null, out lo_values);
            // One value per camera, read from position 0.
            o_focalLength = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetLookAt(out SVector3 o_direction, out SVector3 o_lookUp, out double o_distance)
        {
            object[] lo_values;
            // Reads back what SetLookAt stores, in the same order: direction at 0, up vector at 1,
            // distance at 2.
            EResult lo_result = EngineValues.Get(this, "LookAt", null, out lo_values);
            o_direction = EngineValues.As<SVector3>(lo_values, 0);
            o_lookUp = EngineValues.As<SVector3>(lo_values, 1);
            o_distance = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        public EResult GetLookFront(out SVector3 o_direction)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LookFront", null, out lo_values);
            // LookFront has its own key, one vector read from position 0.
            o_direction = EngineValues.As<SVector3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetLookRight(out SVector3 o_lookUp)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LookRight", null, out lo_values);
            // LookRight has its own key as well; the vector comes back through o_lookUp.
            o_lookUp = EngineValues.As<SVector3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetPosition(out SPoint3 o_position)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Position", null, out lo_values);
            // Reads the point SetPosition stores under the same key.
            o_position = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetRotationCenter(out SPoint3 o_rotationCenter)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RotationCenter", null, out lo_values);
            // Reads the point SetRotationCenter stores.
            o_rotationCenter = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetStereographicSettings(out double o_intensity, out double o_negativeParallaxBound)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StereographicSettings", null, out lo_values);
            // Intensity comes from position 0 and the negative parallax bound from 1.
            o_intensity = EngineValues.As<double>(lo_values, 0);
            o_negativeParallaxBound = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        public EResult GetView(out bool o_bPersp)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "View", null, out lo_values);
            // The perspective flag is read from position 0 of this camera's record.
            o_bPersp = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetViewDistance(out double o_viewDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ViewDistance", null, out lo_values);
            // View distance is stored under its own key, apart from the distance that travels
            // inside LookAt.
            o_viewDistance = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetViewHeight(out double o_viewHeight)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ViewHeight", null, out lo_values);
            // One value per camera, read from position 0.
            o_viewHeight = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        public EResult GetZoomMode(out EZoomMode o_zoomMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ZoomMode", null, out lo_values);
            // The zoom mode is read as an EZoomMode from position 0.
            o_zoomMode = EngineValues.As<EZoomMode>(lo_values, 0);
            return lo_result;
        }

        public EResult Load(SPoint3 i_position, SVector3 i_orientation, double i_angle)
        {
            // Load and Save share the Pose key: position, orientation and angle go in at positions
            // 0, 1 and 2, and Save reads them back in that order, so a Save after Load(p, v, 30.0)
            // answers p, v and 30.0.
            return EngineValues.Set(this, "Pose", 0, i_position, i_orientation, i_angle);
        }

        public EResult RotateAroundOrigin(SVector3 i_rotAxis, double i_angle)
        {
            return EngineValues.Check(this);
        }

        public EResult RotateAroundRotationCenter(SVector3 i_rotAxis, double i_angle)
        {
            return EngineValues.Check(this);
        }

        public EResult Save(out SPoint3 o_position, out SVector3 o_orientation, out double o_angle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pose", null, out lo_values);
            // The three outputs are taken from the returned array in the order Load wrote them.
            o_position = EngineValues.As<SPoint3>(lo_values, 0);
            o_orientation = EngineValues.As<SVector3>(lo_values, 1);
            o_angle = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        public EResult SetBoundingBox(SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            // Both corners go into one record, so a later read always gets a matched pair.
            return EngineValues.Set(this, "BoundingBox", 0, i_ptMin, i_ptMax);
        }

        public EResult SetLookAt(SVector3 i_direction, SVector3 i_lookUp, double i_distance)
        {
            // The direction, up vector and distance are kept together in one record under LookAt.
            return EngineValues.Set(this, "LookAt", 0, i_direction, i_lookUp, i_distance);
        }

        public EResult SetPosition(SPoint3 i_position)
        {
            // Stored with no lookup arguments, one position per camera.
            return EngineValues.Set(this, "Position", 0, i_position);
        }

        public EResult SetRotationCenter(SPoint3 i_rotationCenter)
        {
            // One rotation centre per camera, the value GetRotationCenter reads back.
            return EngineValues.Set(this, "RotationCenter", 0, i_rotationCenter);
        }

        public EResult Translate(SVector3 i_trans)
        {
            return EngineValues.Check(this);
        }
    }
}
