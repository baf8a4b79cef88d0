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
