/*
 * Passes engine start-up, licence and version queries, handle lookups and rigid transformation
 * math straight to Native entry points, and casts each integer code they return to EResult. Values
 * cross the boundary through EngineValues, which turns the managed point, vector and
 * transformation structs into their BS_ forms before a call and turns the BS_ transformation back
 * after it. Handle queries work on BaseClass.Handle, and the full handle list is rebuilt into
 * managed wrappers through BaseClass.GetObject.
 */
using System;
using System.Linq;

namespace BrateTor
{
  namespace SimNCApiBasics
  {
    /// <summary>
    /// The raw engine-wide methods: start-up and licence, handles, and the rigid transformation
    /// math.
    /// </summary>
    public partial class Global
    {
      public static EResult InitSimNCApis(string i_licenseInfo, string i_authenticationKey, string i_logFolder)
      {
        return (EResult)Native.BS_InitSimNCApis(i_licenseInfo, i_authenticationKey, i_logFolder);
      }

      public static EResult GetLicenseInfo(out string o_licenseInfo)
      {
        return (EResult)Native.BS_GetLicenseInfo(out o_licenseInfo);
      }

      public static EResult GetVersionInfo(out uint o_majorVersion, out uint o_minorVersion, out uint o_patchVersion, out uint o_buildNumber, out string o_moduleName)
      {
        return (EResult)Native.BS_GetVersionInfo(out o_majorVersion, out o_minorVersion, out o_patchVersion, out o_buildNumber, out o_moduleName);
      }

      public static EResult GetHandleType(BaseClass i_baseClass, out EHandleType o_objectType)
      {
        int type;
        EResult result = (EResult)Native.BS_GetHandleType(i_baseClass.Handle, out type);
        // On any code other than SUCCESS the out type becomes INVALID_HANDLE, so a caller never
        // takes whatever the engine left in type for a real kind.
        o_objectType = result == EResult.SUCCESS ? (EHandleType)type : EHandleType.INVALID_HANDLE;
        return result;
      }

      public static EResult GetAllApiHandles(out BaseClass[] o_baseClassArray, out EHandleType[] o_objectTypeArray)
      {
        var objects = new System.Collections.Generic.List<BaseClass>();
        // The engine's own global handle is left out, so only API objects are listed.
        foreach (uint h in Native.BS_GetAllHandles().Where(h => h != Native.GlobalHandle))
        {
          BaseClass o;
          // A handle that cannot be turned back into a managed object, through an error code or a
          // null result, is dropped without notice, so the arrays can hold fewer entries than the
          // engine reported.
          if (BaseClass.GetObject(out o, h) == EResult.SUCCESS && o != null)
            objects.Add(o);
        }
        o_baseClassArray = objects.ToArray();
        // Types come from each kept object's HandleType, so both arrays have the same length and
        // entry i of one describes entry i of the other; the method answers SUCCESS whatever
        // GetObject returned.
        o_objectTypeArray = objects.Select(o => o.HandleType).ToArray();
        return EResult.SUCCESS;
      }

      public static EResult MultTransformation(STransformation3 i_transformation0, STransformation3 i_transformation1, out STransformation3 o_transformation)
      {
        BS_Transformation3 t;
        EResult result = (EResult)Native.BS_MultTransformation(EngineValues.ToNative(i_transformation0), EngineValues.ToNative(i_transformation1), out t);
        // The result is converted back even when the native call fails, so the out value is then
        // whatever the engine wrote into t, not a default.
        o_transformation = EngineValues.FromNative(t);
        return result;
      }

      public static EResult InvertTransformation(STransformation3 i_transformation0, out STransformation3 o_transformation1)
      {
        BS_Transformation3 t;
        EResult result = (EResult)Native.BS_InvertTransformation(EngineValues.ToNative(i_transformation0), out t);
        o_transformation1 = EngineValues.FromNative(t);
        return result;
      }

      public static EResult ApplyTransformation(STransformation3 i_transformation, SPoint3 i_point0, SVector3 i_axis0, SVector3 i_axis1,
        out SPoint3 o_point1, out SVector3 o_axis2, out SVector3 o_axis3)
      {
        BS_Point3 p;
        BS_Vector3 a0, a1;
        EResult result = (EResult)Native.BS_ApplyTransformation(EngineValues.ToNative(i_transformation), EngineValues.ToNativePoint(i_point0),
          EngineValues.ToNative(i_axis0), EngineValues.ToNative(i_axis1), out p, out a0, out a1);
        // The outputs are built field by field from the native structs rather than through
        // EngineValues; the first input axis comes back as o_axis2 and the second as o_axis3.
        o_point1 = new SPoint3(p.x, p.y, p.z);
        o_axis2 = new SVector3(a0.x, a0.y, a0.z);
        o_axis3 = new SVector3(a1.x, a1.y, a1.z);
        return result;
      }

      /// <summary>
      /// The transformation that carries the first frame onto the second; each frame is a point
      /// and two directions that span its orthonormal basis.
      /// </summary>
      public static EResult CalcTransformation(SPoint3 i_firstPoint, SVector3 i_firstAxis0, SVector3 i_firstAxis1,
        SPoint3 i_secondPoint, SVector3 i_secondAxis0, SVector3 i_secondAxis1, out STransformation3 o_transformation)
      {
        BS_Transformation3 t;
        EResult result = (EResult)Native.BS_CalcTransformation(EngineValues.ToNativePoint(i_firstPoint), EngineValues.ToNative(i_firstAxis0), EngineValues.ToNative(i_firstAxis1),
          EngineValues.ToNativePoint(i_secondPoint), EngineValues.ToNative(i_secondAxis0), EngineValues.ToNative(i_secondAxis1), out t);
        // As in the other transformation methods, t is converted back whatever the result code, so
        // callers must check the code before using o_transformation.
        o_transformation = EngineValues.FromNative(t);
        return result;
      }
    }
  }
}
