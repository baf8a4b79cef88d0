/*
 * Reverts and reapplies the render, collision and cutter geometry states of one shape together.
 * The caller passes the states from before the change, while the constructor reads the shape's
 * current states as the new ones, so the entry has to be built after the change is applied. Undo
 * and Redo write all three and then queue render-property and render-root update actions.
 */
using ALDATO.TreeNodes;

namespace ALDATO
{
    /// <summary>
    /// Undoes a change of the geometry states of a shape.
    /// </summary>
    internal class UndoGeometryStateChanged : UndoEntry
    {
        #region Fields
        private TN__ShapeBase shapeBase;
        private GeometryState old_gsRender;
        private GeometryState new_gsRender;
        private GeometryState old_gsCollision;
        private GeometryState new_gsCollision;
        private GeometryState old_gsCutter;
        private GeometryState new_gsCutter;
        #endregion Fields

        public UndoGeometryStateChanged(TN__ShapeBase shapeBase, GeometryState gsRender, GeometryState gsCollision, GeometryState gsCutter)
            : base(shapeBase.Owner)
        {
            this.shapeBase = shapeBase;
            old_gsRender = gsRender;
            old_gsCollision = gsCollision;
            old_gsCutter = gsCutter;
            new_gsRender = shapeBase.gsRender;
            new_gsCollision = shapeBase.gsCollision;
            new_gsCutter = shapeBase.gsCutter;
        }
        public override void Undo()
        {
            shapeBase.gsRender = old_gsRender;
            shapeBase.gsCollision = old_gsCollision;
            shapeBase.gsCutter = old_gsCutter;
            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
        public override void Redo()
        {
            shapeBase.gsRender = new_gsRender;
            shapeBase.gsCollision = new_gsCollision;
            shapeBase.gsCutter = new_gsCutter;
            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
    }
}
