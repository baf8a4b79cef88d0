using System;

namespace MatingLib
{
    /// <summary>
    /// Kind of a feature. The values are flags, so one value can stand for several kinds.
    /// </summary>
    [Flags]
    public enum FeatureType
    {
        Vertex = 1,
        Edge = 2,
        Arc = 4,
        Circle = 8,
        Face = 16,
    }

    /// <summary>
    /// The mating operations a selection of features allows.
    /// </summary>
    [Flags]
    public enum OperationTypes
    {
        None = 0,
        MakeParallel = 1,
        Align = 2,
        Center = 4,
        CenterInBoundingBox = 8,
    }
}
