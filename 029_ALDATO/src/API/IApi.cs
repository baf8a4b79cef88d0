using System;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
namespace ALDATO.API
{
    internal interface IMachineNode
    {
        System.Type MachineNodeType { get; }
        MachineNodeBase GetMachineNode();
        
        /// <summary>
        /// because nested nodes will returned as <see cref="__Node"/> we need this ugly dynamic method to set simulation values;
        /// </summary>
        void SetMachineNodeProperties(MachineNodeBase thisNode);

        /// <summary>
        /// Removes cached simulation objects to be able to generate renderers & collision objects again
        /// </summary>
        void Invalidate();

        IRenderRoot RenderRoot 	{ get; }
        bool IsLeafNode { get; }
    }

    /// <summary>
    /// Root of a renderable part, tying its GDML node to a render tree, redraw control and bounding
    /// box.
    /// </summary>
    public interface IRenderRoot

    {
        MachineDescription GetMachineDescription();
        RenderTree RenderTree { get; }
        __Node GdmlNode { get; }

        event EventHandler NeedRedraw;

        void DisableRedraw();
        void EnableRedraw();

        void DeleteRenderTree();
        /// <summary>
        /// Both bounding box methods return the box as its minimum and maximum corner points.
        /// </summary>
        void GetBoundingBox(out BrateTor.SimNCApiBasics.SPoint3 ptMin, out BrateTor.SimNCApiBasics.SPoint3 ptMax);
        void CalcBoundingBox(
            out BrateTor.SimNCApiBasics.SPoint3 ptMin, out BrateTor.SimNCApiBasics.SPoint3 ptMax);
        void InvalidateRenderRoot();
        void InvalidateRenderRootInternal();
    }
}
