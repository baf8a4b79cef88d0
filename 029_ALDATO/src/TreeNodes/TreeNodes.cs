/*
 * Declares the interfaces and enums that tree nodes share: a marker colour, invalidation with an
 * id, rotation and translation settings with a combined transformation, and an owner that is both
 * an undo-stack owner and a GDML document and receives node change notices. Also defines geometry
 * kinds, display states and combinable permission flags.
 */
using gdml;
using gdml.Nodes;
using ALDATO.Design;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ALDATO.TreeNodes
{
    interface IAdapter {
        Color MarkerColor { get; }
    }

    interface IInvalidatable
    {
        void Invalidate();
        /// <summary>
        /// This overload matches the EventHandler signature, so it can be subscribed directly to
        /// events.
        /// </summary>
        void Invalidate(object sender, EventArgs e);

        long Id { get; }
    }

    interface ITransformable
    {
        double RotationAngle { get; set; }

        MVector3 RotationAxis { get; set; }

        MVector3 RotationCenter { get; set; }

        MVector3 Translation { get; set; }

        bool IsTransformationValid { get; }

        BrateTor.SimNCApiBasics.STransformation3 Transformation { get; set; }
    }

    public interface ITreeNodeOwner : IUndoStackOwner, IGdmlDocument
    {
        void OnNodesChanged(__Node node);
        void OnNodesInserted(int index, __Node node);
        void OnNodesRemoved(__Node node);
        void OnNodesRemoved(TN tnChild);
        void OnStructureChanged(__Node node);

        void EnsureVisible(__Node node);

        IGdmlView ActiveGdmlView { get; }

        gdml.Nodes.V01_00.Configuration SelectedConfiguration { get; }

        void SetRenderProperties();
    }

    [TypeConverter(typeof(Design.LocalizedEnumConverter<GeometryKind>))]
    public enum GeometryKind
    {
        Render,
        Collision,
        Cutter
    };
    public enum GeometryState
    {
        Default,
        Solid,
        Hidden,
        Transparent,
        Wireframe
    }
    [Flags]
    public enum TNPermissions
    {
        None = 0,
        View = 0x1,
        Edit = 0x2,
        Delete = 0x4,
        Copy = 0x8,
        /// <summary>
        /// All is 0x1 | 0x2 | 0x4 | 0x8, which is 15.
        /// </summary>
        All = View | Edit | Delete | Copy
    }
}
