using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCApiGfx {
  public partial class Camera : BaseClass {
    /// <summary>
    /// Protected, so callers outside the class hierarchy obtain an instance through XCreate or the
    /// partial class's Create rather than constructing one directly.
    /// </summary>
    protected Camera() {
    }
    
    /// <summary>
    /// Identifies this wrapper's handle as a camera to code that works on BaseClass handles.
    /// </summary>
    public override EHandleType HandleType {
      get {
        return EHandleType.CAMERA;
      }
    }
    
    /// <summary>
    /// Throwing counterpart of AdjustViewDistanceToBox: any result other than SUCCESS becomes a
    /// SimNCException carrying that code.
    /// </summary>
    public void XAdjustViewDistanceToBox(SPoint3 i_ptMin, SPoint3 i_ptMax) {
      EResult Res = AdjustViewDistanceToBox(i_ptMin, i_ptMax);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// Returns the camera from Create, or throws; a null camera is only returned if Create reports
    /// SUCCESS without setting it.
    /// </summary>
    public static Camera XCreate(bool i_bPersp) {
      EResult Res;
      Camera o_camera = null;
      Res = Create(i_bPersp, out o_camera);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_camera;
    }
    
    /// <summary>
    /// The out points are assigned by GetBoundingBox before the check, but callers never see them
    /// when it fails, because the exception propagates.
    /// </summary>
    public void XGetBoundingBox(out SPoint3 o_ptMin, out SPoint3 o_ptMax) {
      EResult Res = GetBoundingBox(out o_ptMin, out o_ptMax);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Retrieves or sets the angle of the field of view of the camera.
    public double FieldOfViewAngle {
      // Reading the property can throw SimNCException, since it goes through the throwing getter.
      get {
        return XGetFieldOfViewAngle();
      }
      // Assignment can throw as well; the non-throwing SetFieldOfViewAngle is the way to get the
      // status code instead.
      set {
        XSetFieldOfViewAngle(value);
      }
    }
    
    /// Retrieves the angle of the field of view of the camera.
    public double XGetFieldOfViewAngle() {
      EResult Res;
      double i_fov;
      Res = GetFieldOfViewAngle(out i_fov);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return i_fov;
    }
    
    /// Retrieves or sets the focal length of the camera.
    public double FocalLength {
      get {
        return XGetFocalLength();
      }
      set {
        XSetFocalLength(value);
      }
    }
    
    /// Retrieves the focal length of the camera.
    public double XGetFocalLength() {
      EResult Res;
      double o_focalLength;
      Res = GetFocalLength(out o_focalLength);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_focalLength;
    }
    
    /// <summary>
    /// Direction, up vector and distance are returned together, matching the parameters XSetLookAt
    /// takes.
    /// </summary>
    public void XGetLookAt(out SVector3 o_direction, out SVector3 o_lookUp, out double o_distance) {
      EResult Res = GetLookAt(out o_direction, out o_lookUp, out o_distance);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Returns the unit vector that points towards the front of the camera
    public SVector3 LookFront {
      get {
        return XGetLookFront();
      }
    }
    
    /// Returns the unit vector that points towards the front of the camera
    public SVector3 XGetLookFront() {
      EResult Res;
      // The default value is only a placeholder; GetLookFront must assign the out parameter, and
      // its value is discarded when the call fails.
      SVector3 o_direction = new SVector3();
      Res = GetLookFront(out o_direction);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_direction;
    }
    
    /// Returns the unit vector that points towards the right side of the camera
    public SVector3 LookRight {
      get {
        return XGetLookRight();
      }
    }
    
    /// Returns the unit vector that points towards the right side of the camera
    public SVector3 XGetLookRight() {
      EResult Res;
      // Despite the variable name, this holds the right-pointing vector returned by GetLookRight.
      SVector3 o_lookUp = new SVector3();
      Res = GetLookRight(out o_lookUp);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_lookUp;
    }
    
    /// Retrieves or sets the position of the camera eye.
    public SPoint3 Position {
      get {
        return XGetPosition();
      }
      set {
        XSetPosition(value);
      }
    }
    
    /// Retrieves the position of the camera eye.
    public SPoint3 XGetPosition() {
      EResult Res;
      SPoint3 o_position = new SPoint3();
      Res = GetPosition(out o_position);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_position;
    }
    
    /// Retrieves or sets the rotation center of the camera
    public SPoint3 RotationCenter {
      get {
        return XGetRotationCenter();
      }
      set {
        XSetRotationCenter(value);
      }
    }
    
    /// Retrieves the rotation center of the camera
    public SPoint3 XGetRotationCenter() {
      EResult Res;
      SPoint3 o_rotationCenter = new SPoint3();
      Res = GetRotationCenter(out o_rotationCenter);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_rotationCenter;
    }
    
    /// <summary>
    /// Intensity and the negative parallax bound are read as one pair, the same pair
    /// XSetStereographicSettings writes.
    /// </summary>
    public void XGetStereographicSettings(out double o_intensity, out double o_negativeParallaxBound) {
      EResult Res = GetStereographicSettings(out o_intensity, out o_negativeParallaxBound);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Current projection type of the view
    public bool View {
      // True means perspective projection and false the other projection, as in XCreate and
      // SetView.
      get {
        return XGetView();
      }
      set {
        XSetView(value);
      }
    }
    
    /// Current projection type of the view
    public bool XGetView() {
      EResult Res;
      bool o_bPersp;
      Res = GetView(out o_bPersp);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_bPersp;
    }
    
    /// Returns the view distance of the camera.
    public double ViewDistance {
      get {
        return XGetViewDistance();
      }
    }
    
    /// Returns the view distance of the camera.
    public double XGetViewDistance() {
      EResult Res;
      double o_viewDistance;
      Res = GetViewDistance(out o_viewDistance);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_viewDistance;
    }
    
    /// Returns the height of the view.
    public double ViewHeight {
      get {
        return XGetViewHeight();
      }
    }
    
    /// Returns the height of the view.
    public double XGetViewHeight() {
      EResult Res;
      double o_viewHeight;
      Res = GetViewHeight(out o_viewHeight);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_viewHeight;
    }
    
    /// <summary>
    /// Getter and setter both throw on failure; use GetZoomMode or SetZoomMode for status codes.
    /// </summary>
    public EZoomMode ZoomMode {
      get {
        return XGetZoomMode();
      }
      set {
        XSetZoomMode(value);
      }
    }
    
    public EZoomMode XGetZoomMode() {
      EResult Res;
      // Zero is just a start value for the out parameter and is not necessarily a defined
      // EZoomMode member.
      EZoomMode o_zoomMode = 0;
      Res = GetZoomMode(out o_zoomMode);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
      return o_zoomMode;
    }
    
    /// Sets the camera into its default "home"-position.
    public void XHome() {
      EResult Res = Home();
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Sets the camera into its default "home"-position.
    public EResult Home() {
      // The native result is an integer that is cast to EResult unchanged, so its codes must line
      // up with the EResult values.
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraHome(this.Handle)));
      return Res;
    }
    
    /// <summary>
    /// Takes the position, orientation and angle in the form XSave returns them, so a saved state
    /// can be passed back to restore the camera.
    /// </summary>
    public void XLoad(SPoint3 i_position, SVector3 i_orientation, double i_angle) {
      EResult Res = Load(i_position, i_orientation, i_angle);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// Throwing form of PinCameraToObject; a null argument still throws NullReferenceException
    /// instead of SimNCException.
    /// </summary>
    public void XPinCameraToObject(BaseClass i_position, BaseClass i_rotationCenter) {
      EResult Res = PinCameraToObject(i_position, i_rotationCenter);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult PinCameraToObject(BaseClass i_position, BaseClass i_rotationCenter) {
      // Both objects are dereferenced for their handles before the native call, so a null argument
      // throws NullReferenceException here instead of returning an EResult code.
      uint positionHandle = i_position.Handle;
      uint rotationCenterHandle = i_rotationCenter.Handle;
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraPinCameraToObject(this.Handle, positionHandle, rotationCenterHandle)));
      return Res;
    }
    
    public void XReset() {
      EResult Res = Reset();
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// Returns the native status without throwing; XReset is the variant that throws.
    /// </summary>
    public EResult Reset() {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraReset(this.Handle)));
      return Res;
    }
    
    /// <summary>
    /// Rotates about the origin, unlike XRotateAroundRotationCenter, which uses the point set via
    /// RotationCenter.
    /// </summary>
    public void XRotateAroundOrigin(SVector3 i_rotAxis, double i_angle) {
      EResult Res = RotateAroundOrigin(i_rotAxis, i_angle);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XRotateAroundRotationCenter(SVector3 i_rotAxis, double i_angle) {
      EResult Res = RotateAroundRotationCenter(i_rotAxis, i_angle);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// All three out values are assigned by Save even when it fails, but the throw keeps a caller
    /// from reading them then.
    /// </summary>
    public void XSave(out SPoint3 o_position, out SVector3 o_orientation, out double o_angle) {
      EResult Res = Save(out o_position, out o_orientation, out o_angle);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XSetBoundingBox(SPoint3 i_ptMin, SPoint3 i_ptMax) {
      EResult Res = SetBoundingBox(i_ptMin, i_ptMax);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XSetFieldOfViewAngle(double i_fov) {
      EResult Res = SetFieldOfViewAngle(i_fov);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult SetFieldOfViewAngle(double i_fov) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetFieldOfViewAngle(this.Handle, i_fov)));
      return Res;
    }
    
    /// Sets the default angle of the camera view, which is used while adjusting the view distance.
    public double FieldOfViewAngleWhileAdjustingViewDistance {
      // Write-only: there is no matching getter in this class.
      set {
        XSetFieldOfViewAngleWhileAdjustingViewDistance(value);
      }
    }
    
    /// Sets the default angle of the camera view, which is used while adjusting the view distance.
    /// <param name="i_viewAngle">The new angle of the camera field of view.</param>
    public void XSetFieldOfViewAngleWhileAdjustingViewDistance(double i_viewAngle) {
      EResult Res = SetFieldOfViewAngleWhileAdjustingViewDistance(i_viewAngle);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Sets the default angle of the camera view, which is used while adjusting the view distance.
    /// <param name="i_viewAngle">The new angle of the camera field of view.</param>
    public EResult SetFieldOfViewAngleWhileAdjustingViewDistance(double i_viewAngle) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetFieldOfViewAngleWhileAdjustingViewDistance(this.Handle, i_viewAngle)));
      return Res;
    }
    
    public void XSetFocalLength(double i_focalLength) {
      EResult Res = SetFocalLength(i_focalLength);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult SetFocalLength(double i_focalLength) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetFocalLength(this.Handle, i_focalLength)));
      return Res;
    }
    
    public void XSetLookAt(SVector3 i_direction, SVector3 i_lookUp, double i_distance) {
      EResult Res = SetLookAt(i_direction, i_lookUp, i_distance);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XSetPosition(SPoint3 i_position) {
      EResult Res = SetPosition(i_position);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XSetRotationCenter(SPoint3 i_rotationCenter) {
      EResult Res = SetRotationCenter(i_rotationCenter);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public void XSetStereographicSettings(double i_intensity, double i_negativeParallaxBound) {
      EResult Res = SetStereographicSettings(i_intensity, i_negativeParallaxBound);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult SetStereographicSettings(double i_intensity, double i_negativeParallaxBound) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetStereographicSettings(this.Handle, i_intensity, i_negativeParallaxBound)));
      return Res;
    }
    
    public void XSetView(bool i_bPersp) {
      EResult Res = SetView(i_bPersp);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult SetView(bool i_bPersp) {
      // The native call takes an int flag, not a bool: true is passed as -1 (all bits set) and
      // false as 0, so a perspective request arrives as -1 and an orthographic one as 0.
      int persp = i_bPersp ? -1 : 0;
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetView(this.Handle, persp)));
      return Res;
    }
    
    /// Sets the default distance of the view position to rotation center, which is used
    /// while adjusting the view angle.
    public double ViewDistanceWhileAdjustingFieldOfViewAngle {
      // Write-only, like FieldOfViewAngleWhileAdjustingViewDistance; the value is sent to the
      // native side and not kept here.
      set {
        XSetViewDistanceWhileAdjustingFieldOfViewAngle(value);
      }
    }
    
    /// Sets the default distance of the view position to rotation center, which is used
    /// while adjusting the view angle.
    /// <param name="i_viewDistance">The new view distance.</param>
    public void XSetViewDistanceWhileAdjustingFieldOfViewAngle(double i_viewDistance) {
      EResult Res = SetViewDistanceWhileAdjustingFieldOfViewAngle(i_viewDistance);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// Sets the default distance of the view position to rotation center, which is used
    /// while adjusting the view angle.
    /// <param name="i_viewDistance">The new view distance.</param>
    public EResult SetViewDistanceWhileAdjustingFieldOfViewAngle(double i_viewDistance) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetViewDistanceWhileAdjustingFieldOfViewAngle(this.Handle, i_viewDistance)));
      return Res;
    }
    
    public void XSetZoomMode(EZoomMode i_mode) {
      EResult Res = SetZoomMode(i_mode);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult SetZoomMode(EZoomMode i_mode) {
      // EZoomMode is cast straight to the native BSGFX_ZoomMode, so the two enums must keep the
      // same underlying values; a value added to one and not the other reaches the native side
      // unchecked.
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraSetZoomMode(this.Handle, ((BSGFX_ZoomMode)(i_mode)))));
      return Res;
    }
    
    /// <summary>
    /// Both shifts are passed through as given; e.g. (0, 0) still makes a native call and any error
    /// still throws.
    /// </summary>
    public void XShift(double i_rightShift, double i_upShift) {
      EResult Res = Shift(i_rightShift, i_upShift);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    public EResult Shift(double i_rightShift, double i_upShift) {
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraShift(this.Handle, i_rightShift, i_upShift)));
      return Res;
    }
    
    /// <summary>
    /// Unlike XShift, which takes right and up amounts, this takes one vector.
    /// </summary>
    public void XTranslate(SVector3 i_trans) {
      EResult Res = Translate(i_trans);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// Zooms the scene by the given factor.
    /// </summary>
    /// <param name="i_factor">The zoom factor.</param>
    public void XZoom(double i_factor) {
      EResult Res = Zoom(i_factor);
      if ((Res != EResult.SUCCESS)) {
        throw new SimNCException(new BSInfo(Res));
      }
    }
    
    /// <summary>
    /// Zooms the scene by the given factor.
    /// </summary>
    /// <param name="i_factor">The zoom factor.</param>
    public EResult Zoom(double i_factor) {
      // The factor is not checked here; a zero or negative value goes to the native call and any
      // rejection shows only in the returned code.
      EResult Res = ((BrateTor.SimNCApiBasics.EResult)(Module1.bsGfx_CameraZoom(this.Handle, i_factor)));
      return Res;
    }
  }
}
