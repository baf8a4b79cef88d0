using System;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;

namespace gdml.Gfx
{
    /// <summary>An axis-parallel box; the empty box contains nothing and adds nothing.</summary>
    public struct BoundingBox
    {
        private readonly bool isSet;

        public BoundingBox(SPoint3 ptMin, SPoint3 ptMax)
        {
            PtMin = SPoint3.Min(ptMin, ptMax);
            PtMax = SPoint3.Max(ptMin, ptMax);
            isSet = true;
        }

        public static BoundingBox Empty => default(BoundingBox);

        public bool IsEmpty => !isSet;
        public SPoint3 PtMin { get; }
        public SPoint3 PtMax { get; }

        /// <summary>True when <paramref name="other"/> lies inside this box (the empty box lies in every box).</summary>
        public bool Contains(BoundingBox other) =>
            other.IsEmpty || !IsEmpty && SPoint3.Min(PtMin, other.PtMin) == PtMin && SPoint3.Max(PtMax, other.PtMax) == PtMax;

        public static BoundingBox operator +(BoundingBox a, BoundingBox b) =>
            a.IsEmpty ? b : b.IsEmpty ? a : new BoundingBox(SPoint3.Min(a.PtMin, b.PtMin), SPoint3.Max(a.PtMax, b.PtMax));

        public static BoundingBox operator +(BoundingBox a, SPoint3 p) => a + new BoundingBox(p, p);
    }

    /// <summary>What a ray through a pixel hit first.</summary>
    public class PickResult
    {
        public PickResult(MachineNodeBase machineNode, FaceMesh faceMesh, double distance, SPoint3 rayStart, SVector3 rayDirection)
        {
            MachineNode = machineNode;
            FaceMesh = faceMesh;
            Distance = distance;
            RayStart = rayStart;
            RayDirection = rayDirection;
        }

        public MachineNodeBase MachineNode { get; }
        /// <summary>The mesh of the face hit, in the node's coordinates.</summary>
        public FaceMesh FaceMesh { get; }
        public double Distance { get; }
        public SPoint3 RayStart { get; }
        public SVector3 RayDirection { get; }
        public SPoint3 Position => new SPoint3(RayStart.X + RayDirection.X * Distance, RayStart.Y + RayDirection.Y * Distance, RayStart.Z + RayDirection.Z * Distance);
    }

    public class AxisMovedEventArgs : EventArgs
    {
        public AxisMovedEventArgs(MachineNodeBase axis, double newValue)
        {
            Axis = axis;
            NewValue = newValue;
        }

        public MachineNodeBase Axis { get; }
        public double NewValue { get; }
    }

    /// <summary>Lets handlers draw into the display lists of the view being drawn, and say which they used.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(SCustomDrawContext ctx) { Ctx = ctx; }

        public SCustomDrawContext Ctx { get; }
        public bool DisplayListForOpaqueUserDrawingsUsed { get; set; }
        public bool DisplayListForTransparentUserDrawingsUsed { get; set; }
        public bool DisplayListForOverlayUserDrawingsUsed { get; set; }
        public bool DisplayListForBackgroundUserDrawingsUsed { get; set; }
    }

    /// <summary>Lets handlers grow the box the custom drawings take.</summary>
    public class CustomDrawBoundingBoxEventArgs : EventArgs
    {
        public CustomDrawBoundingBoxEventArgs(SPoint3 minPt, SPoint3 maxPt)
        {
            MinPt = minPt;
            MaxPt = maxPt;
        }

        public SPoint3 MinPt { get; set; }
        public SPoint3 MaxPt { get; set; }
    }
}
