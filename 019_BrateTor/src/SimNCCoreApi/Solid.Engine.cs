using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Bounding boxes of solids: the box of the description the solid was made from for the
    /// model, placed at the solid's position.
    /// </summary>
    public partial class Solid
    {
        public EResult CalcBoundingBox(EModel i_model, EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            EResult check = EngineValues.Check(this);
            bool known = EngineValues.ObjectBox(this, i_model, out o_minPt, out o_maxPt);
            return check != EResult.SUCCESS ? check : known ? EResult.SUCCESS : EResult.WARNING_EMPTY_BBOX;
        }

        public EResult GetBoundingBox(EModel i_model, EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            return CalcBoundingBox(i_model, i_modelState, out o_minPt, out o_maxPt);
        }
    }
}

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Bounding boxes of workpieces: the box of the description the workpiece was made from.
    /// </summary>
    public partial class Workpiece
    {
        public EResult CalcBoundingBox(EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            EResult check = EngineValues.Check(this);
            bool known = EngineValues.ObjectBox(this, EModel.COLLISION, out o_minPt, out o_maxPt);
            return check != EResult.SUCCESS ? check : known ? EResult.SUCCESS : EResult.WARNING_EMPTY_BBOX;
        }

        public EResult GetBoundingBox(EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            return CalcBoundingBox(i_modelState, out o_minPt, out o_maxPt);
        }
    }
}

namespace BrateTor.SimNCCoreApi
{
    /// <summary>The shape a description was given last, in the order of ESolidDescriptionType.</summary>
    internal static class DescriptionShape
    {
        private static readonly string[] s_shapes = { "Box", "Cylinder", "Sphere", "Cone", "ProfileRevolve", "ProfileSweep", "ProfileTaperSweep",
            "ProfileCylindricalSweep", "FaceMesh", "StlFile", "FaceMeshFile" };

        public static EResult Get(BaseClass i_description, out ESolidDescriptionType o_type)
        {
            string shape = Native.BS_LatestOf(i_description.Handle, s_shapes);
            o_type = (ESolidDescriptionType)(Array.IndexOf(s_shapes, shape) + 1);
            return EngineValues.Check(i_description);
        }
    }

    public partial class SolidDescription
    {
        public EResult GetType(out ESolidDescriptionType type) { return DescriptionShape.Get(this, out type); }
    }

    public partial class WorkpieceDescription
    {
        public EResult GetType(out ESolidDescriptionType o_type) { return DescriptionShape.Get(this, out o_type); }
    }
}
