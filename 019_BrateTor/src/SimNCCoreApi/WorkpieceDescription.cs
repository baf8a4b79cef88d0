/*
 * Wraps a native workpiece description reached through Handle. The native-calling Set methods pass
 * Handle and their arguments to a Module1 bsCore_WorkpieceDescription function and return the
 * native EResult code. The X-prefixed methods call the matching Get or Set method and turn any
 * code other than SUCCESS into a SimNCException carrying a BSInfo. Properties read and write
 * through the X methods, so a failing property access throws instead of returning a code. Shapes
 * needing several values (box, cone, cylinder, profile sweeps, STL file, reference and tweak
 * positions) use paired out-parameter getters and multi-argument setters instead of properties,
 * and Profile and FaceMesh arguments cross to native code only as their uint Handle.
 */
using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
  public partial class WorkpieceDescription : BaseDescription
  {
    /// <summary>
    /// Reports a fixed EHandleType for this wrapper kind through the BaseDescription override,
    /// whatever state the description is in.
    /// </summary>
    public override EHandleType HandleType => EHandleType.WORKPIECE_DESCRIPTION;

    /// <summary>
    /// Returns the copy from Clone instead of an EResult; because any code other than SUCCESS
    /// throws first, the null left in o_clone by default is never returned to the caller.
    /// </summary>
    public WorkpieceDescription XClone()
    {
      EResult result = EResult.SUCCESS;
      WorkpieceDescription o_clone = default;
      result = Clone(out o_clone);
      // BSInfo is built from the failing code, so the exception carries exactly which EResult the
      // native side reported.
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_clone;
    }

    /// <summary>
    /// Static factory: Create fills the out value, and any result other than SUCCESS becomes a
    /// SimNCException, so an object returned from here always came from a successful Create.
    /// </summary>
    public static WorkpieceDescription XCreate()
    {
      EResult result = EResult.SUCCESS;
      WorkpieceDescription o_workpieceDescription = default;
      result = Create(out o_workpieceDescription);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_workpieceDescription;
    }

    /// <summary>
    /// Both accessors route through the X methods, so reading or assigning throws SimNCException on
    /// native failure; call GetAccuracy or SetAccuracy directly to inspect the EResult without an
    /// exception.
    /// </summary>
    public double Accuracy
    {
      get { return XGetAccuracy(); }
      set { XSetAccuracy(value); }
    }

    public double XGetAccuracy()
    {
      EResult result = EResult.SUCCESS;
      double o_accuracy = default;
      result = GetAccuracy(out o_accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_accuracy;
    }

    /// <summary>
    /// The box needs both corners at once, so it is read through two out points rather than a
    /// property.
    /// </summary>
    public void XGetBox(out SPoint3 o_min, out SPoint3 o_max)
    {
      EResult result = GetBox(out o_min, out o_max);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Height and the two end radii come back in the same order that XSetCone and SetCone take
    /// them.
    /// </summary>
    public void XGetCone(out double o_height, out double o_radiusBase, out double o_radiusTop)
    {
      EResult result = GetCone(out o_height, out o_radiusBase, out o_radiusTop);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Like Accuracy, both accessors throw on failure because they go through
    /// XGetConvexificationAccuracy and XSetConvexificationAccuracy.
    /// </summary>
    public double ConvexificationAccuracy
    {
      get { return XGetConvexificationAccuracy(); }
      set { XSetConvexificationAccuracy(value); }
    }

    public double XGetConvexificationAccuracy()
    {
      EResult result = EResult.SUCCESS;
      double o_accuracy = default;
      result = GetConvexificationAccuracy(out o_accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_accuracy;
    }

    /// <summary>
    /// Length and radius are returned together, in the order XSetCylinder accepts them.
    /// </summary>
    public void XGetCylinder(out double o_length, out double o_radius)
    {
      EResult result = GetCylinder(out o_length, out o_radius);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public double FaceAngle
    {
      get { return XGetFaceAngle(); }
      set { XSetFaceAngle(value); }
    }

    public double XGetFaceAngle()
    {
      EResult result = EResult.SUCCESS;
      double o_faceAngle = default;
      result = GetFaceAngle(out o_faceAngle);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_faceAngle;
    }

    /// <summary>
    /// The face id is an unsigned 32-bit value, so negative ids cannot be expressed through this
    /// property.
    /// </summary>
    public uint FaceId
    {
      get { return XGetFaceId(); }
      set { XSetFaceId(value); }
    }

    public uint XGetFaceId()
    {
      EResult result = EResult.SUCCESS;
      uint o_faceId = default;
      result = GetFaceId(out o_faceId);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_faceId;
    }

    /// <summary>
    /// There is no FaceMesh property; reading uses this method and writing uses XSetFaceMesh, which
    /// sends only the mesh handle.
    /// </summary>
    public FaceMesh XGetFaceMesh()
    {
      EResult result = EResult.SUCCESS;
      FaceMesh o_faceMesh = default;
      result = GetFaceMesh(out o_faceMesh);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_faceMesh;
    }

    public string FaceMeshFile
    {
      get { return XGetFaceMeshFile(); }
      set { XSetFaceMeshFile(value); }
    }

    public string XGetFaceMeshFile()
    {
      EResult result = EResult.SUCCESS;
      string o_filename = default;
      result = GetFaceMeshFile(out o_filename);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_filename;
    }

    /// <summary>
    /// The U1 attributes describe the bool as a single byte for marshaling; the native setter
    /// itself receives an int built in SetForceMaterials.
    /// </summary>
    public bool ForceMaterials
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return XGetForceMaterials(); }
      [param: MarshalAs(UnmanagedType.U1)]
      set { XSetForceMaterials(value); }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool XGetForceMaterials()
    {
      EResult result = EResult.SUCCESS;
      bool o_forceMaterials = default;
      result = GetForceMaterials(out o_forceMaterials);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_forceMaterials;
    }

    public SMaterial Material
    {
      get { return XGetMaterial(); }
      set { XSetMaterial(value); }
    }

    public SMaterial XGetMaterial()
    {
      EResult result = EResult.SUCCESS;
      SMaterial o_material = default;
      result = GetMaterial(out o_material);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_material;
    }

    /// <summary>
    /// All five sweep values come back in one call, matching the argument order of
    /// XSetProfileCylindricalSweep, including the scaleX flag as a bool.
    /// </summary>
    public void XGetProfileCylindricalSweep(out Profile o_profile, out double o_lengthAngleRatio, out double o_cylinderRadius, out bool o_scaleX, out double o_thickness)
    {
      EResult result = GetProfileCylindricalSweep(out o_profile, out o_lengthAngleRatio, out o_cylinderRadius, out o_scaleX, out o_thickness);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Assigning a profile passes only its Handle to native code through SetProfileRevolve.
    /// </summary>
    public Profile ProfileRevolve
    {
      get { return XGetProfileRevolve(); }
      set { XSetProfileRevolve(value); }
    }

    public Profile XGetProfileRevolve()
    {
      EResult result = EResult.SUCCESS;
      Profile o_profile = default;
      result = GetProfileRevolve(out o_profile);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_profile;
    }

    public void XGetProfileSweep(out Profile o_profile, out SVector3 o_sweepVector)
    {
      EResult result = GetProfileSweep(out o_profile, out o_sweepVector);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XGetProfileTaperSweep(out Profile o_profile, out double o_clearanceAngle, out double o_thickness)
    {
      EResult result = GetProfileTaperSweep(out o_profile, out o_clearanceAngle, out o_thickness);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XGetRefPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
    {
      EResult result = GetRefPos(out o_refPoint, out o_axis0, out o_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// The sphere is described by its radius alone, so one double is enough for a property.
    /// </summary>
    public double Sphere
    {
      get { return XGetSphere(); }
      set { XSetSphere(value); }
    }

    public double XGetSphere()
    {
      EResult result = EResult.SUCCESS;
      double o_radius = default;
      result = GetSphere(out o_radius);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_radius;
    }

    /// <summary>
    /// Returns the filename together with its scaling factor, the same pair XSetStlFile takes.
    /// </summary>
    public void XGetStlFile(out string o_filename, out double o_scalingFactor)
    {
      EResult result = GetStlFile(out o_filename, out o_scalingFactor);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XGetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
    {
      EResult result = GetTweakPos(out o_refPoint, out o_axis0, out o_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Only a getter is declared, and it throws on failure through XGetType.
    /// </summary>
    public ESolidDescriptionType Type => XGetType();

    /// <summary>
    /// GetType here is an overload taking an out parameter, distinct from the parameterless
    /// object.GetType.
    /// </summary>
    public ESolidDescriptionType XGetType()
    {
      EResult result = EResult.SUCCESS;
      // Starts at NOT_SET, but the out call must assign it, and on failure the method throws
      // before returning it.
      ESolidDescriptionType o_type = ESolidDescriptionType.NOT_SET;
      result = GetType(out o_type);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
      return o_type;
    }

    public void XSetAccuracy(double i_accuracy)
    {
      EResult result = SetAccuracy(i_accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Passes Handle and the value to the native function and casts its integer return to EResult.
    /// The flag test and the fall-through both return the same result, so callers receive the
    /// native code unchanged either way, and X wrappers treat any non-SUCCESS value as failure.
    /// </summary>
    public EResult SetAccuracy(double i_accuracy)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetAccuracy(Handle, i_accuracy);
        // A bitwise AND tests one flag bit, so this branch is taken whenever that bit is present,
        // even if other bits are set too.
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// Both corners are forwarded together to SetBox, and any non-SUCCESS code throws.
    /// </summary>
    public void XSetBox(SPoint3 i_min, SPoint3 i_max)
    {
      EResult result = SetBox(i_min, i_max);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XSetCone(double i_height, double i_radiusBase, double i_radiusTop)
    {
      EResult result = SetCone(i_height, i_radiusBase, i_radiusTop);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Height and both radii go to native code in the given order with no managed-side checks, so
    /// whether zero or negative values are accepted is decided by the native function's returned
    /// code.
    /// </summary>
    public EResult SetCone(double i_height, double i_radiusBase, double i_radiusTop)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetCone(Handle, i_height, i_radiusBase, i_radiusTop);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetConvexificationAccuracy(double i_accuracy)
    {
      EResult result = SetConvexificationAccuracy(i_accuracy);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Same call-and-return pattern as SetAccuracy, targeting the convexification setting instead.
    /// </summary>
    public EResult SetConvexificationAccuracy(double i_accuracy)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetConvexificationAccuracy(Handle, i_accuracy);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetCylinder(double i_length, double i_radius)
    {
      EResult result = SetCylinder(i_length, i_radius);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Length and radius are forwarded unchanged, in that order, with the wrapper's Handle first.
    /// </summary>
    public EResult SetCylinder(double i_length, double i_radius)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetCylinder(Handle, i_length, i_radius);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetFaceAngle(double i_faceAngle)
    {
      EResult result = SetFaceAngle(i_faceAngle);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// The angle is passed as a raw double; no unit conversion or range check happens on the
    /// managed side.
    /// </summary>
    public EResult SetFaceAngle(double i_faceAngle)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetFaceAngle(Handle, i_faceAngle);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetFaceId(uint i_faceId)
    {
      EResult result = SetFaceId(i_faceId);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// The unsigned id reaches the native function as given.
    /// </summary>
    public EResult SetFaceId(uint i_faceId)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetFaceId(Handle, i_faceId);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetFaceMesh(FaceMesh i_faceMesh)
    {
      EResult result = SetFaceMesh(i_faceMesh);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Only the mesh's uint Handle crosses to native code, not the managed FaceMesh object.
    /// </summary>
    public EResult SetFaceMesh(FaceMesh i_faceMesh)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        {
          // The handle is read into a local first, so the native function receives a plain number.
          uint i_faceMesh_Handle = i_faceMesh.Handle;
          result = (EResult)Module1.bsCore_WorkpieceDescriptionSetFaceMesh(Handle, i_faceMesh_Handle);
        }
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// Forwards the filename to SetFaceMeshFile and throws on any code other than SUCCESS.
    /// </summary>
    public void XSetFaceMeshFile(string i_filename)
    {
      EResult result = SetFaceMeshFile(i_filename);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XSetForceMaterials([MarshalAs(UnmanagedType.U1)] bool i_forceMaterials)
    {
      EResult result = SetForceMaterials(i_forceMaterials);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public EResult SetForceMaterials([MarshalAs(UnmanagedType.U1)] bool i_forceMaterials)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        {
          // Starts at -1 (all bits set) and flips to ~(-1) = 0 for false, so true is sent as -1
          // and false as 0.
          int i_forceMaterials_value = -1;
          if ((i_forceMaterials == false)) i_forceMaterials_value = ~i_forceMaterials_value;
          result = (EResult)Module1.bsCore_WorkpieceDescriptionSetForceMaterials(Handle, i_forceMaterials_value);
        }
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// The material struct is handed to SetMaterial, and a failing code throws.
    /// </summary>
    public void XSetMaterial(SMaterial i_material)
    {
      EResult result = SetMaterial(i_material);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XSetProfileCylindricalSweep(Profile i_profile, double i_lengthAngleRatio, double i_cylinderRadius, [MarshalAs(UnmanagedType.U1)] bool i_scaleX, double i_thickness)
    {
      EResult result = SetProfileCylindricalSweep(i_profile, i_lengthAngleRatio, i_cylinderRadius, i_scaleX, i_thickness);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Combines two conversions before one native call: the profile becomes its uint handle, and
    /// scaleX becomes an int through the same -1/0 scheme as ForceMaterials.
    /// </summary>
    public EResult SetProfileCylindricalSweep(Profile i_profile, double i_lengthAngleRatio, double i_cylinderRadius, [MarshalAs(UnmanagedType.U1)] bool i_scaleX, double i_thickness)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        {
          uint i_profile_Handle = i_profile.Handle;
          int i_scaleX_value = -1;
          // Example: scaleX true keeps -1; scaleX false becomes ~(-1) = 0.
          if ((i_scaleX == false)) i_scaleX_value = ~i_scaleX_value;
          result = (EResult)Module1.bsCore_WorkpieceDescriptionSetProfileCylindricalSweep(Handle, i_profile_Handle, i_lengthAngleRatio, i_cylinderRadius, i_scaleX_value, i_thickness);
        }
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    public void XSetProfileRevolve(Profile i_profile)
    {
      EResult result = SetProfileRevolve(i_profile);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Only the profile's handle is sent; the revolve is described entirely by that profile.
    /// </summary>
    public EResult SetProfileRevolve(Profile i_profile)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        {
          uint i_profile_Handle = i_profile.Handle;
          result = (EResult)Module1.bsCore_WorkpieceDescriptionSetProfileRevolve(Handle, i_profile_Handle);
        }
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// Profile and sweep vector go together to SetProfileSweep, and any non-SUCCESS code throws.
    /// </summary>
    public void XSetProfileSweep(Profile i_profile, SVector3 i_sweepVector)
    {
      EResult result = SetProfileSweep(i_profile, i_sweepVector);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XSetProfileTaperSweep(Profile i_profile, double i_clearanceAngle, double i_thickness)
    {
      EResult result = SetProfileTaperSweep(i_profile, i_clearanceAngle, i_thickness);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// The profile is reduced to its handle, while the clearance angle and thickness pass through
    /// unchanged in that order.
    /// </summary>
    public EResult SetProfileTaperSweep(Profile i_profile, double i_clearanceAngle, double i_thickness)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        {
          uint i_profile_Handle = i_profile.Handle;
          result = (EResult)Module1.bsCore_WorkpieceDescriptionSetProfileTaperSweep(Handle, i_profile_Handle, i_clearanceAngle, i_thickness);
        }
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// Takes a reference point and two axis vectors, the same triple XGetRefPos returns.
    /// </summary>
    public void XSetRefPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
    {
      EResult result = SetRefPos(i_refPoint, i_axis0, i_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    public void XSetSphere(double i_radius)
    {
      EResult result = SetSphere(i_radius);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Sends the radius to native code and returns its EResult unchanged, like the other setters.
    /// </summary>
    public EResult SetSphere(double i_radius)
    {
      EResult result = EResult.SUCCESS;
      try
      {
        result = (EResult)Module1.bsCore_WorkpieceDescriptionSetSphere(Handle, i_radius);
        if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
        {
          return result;
        }
      }
      finally
      {
      }
      return result;
    }

    /// <summary>
    /// Filename and scaling factor are set in one call, so neither can change without the other.
    /// </summary>
    public void XSetStlFile(string i_filename, double i_scalingFactor)
    {
      EResult result = SetStlFile(i_filename, i_scalingFactor);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }

    /// <summary>
    /// Takes the same point-and-two-axes triple as XSetRefPos, but applies it through SetTweakPos,
    /// and throws on any non-SUCCESS code.
    /// </summary>
    public void XSetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
    {
      EResult result = SetTweakPos(i_refPoint, i_axis0, i_axis1);
      if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result));
    }
  }
}
