using System;

namespace BrideFen
{
    /// <summary>
    /// Severity of a message or log event.
    /// </summary>
    public enum MessageType
    {
        Information,
        Warning,
        Error,
        Critical,
        Verbose
    }

    /// <summary>
    /// Kind of value a row of the simulation status shows; it decides how the value is formatted.
    /// </summary>
    public enum StatusItemType
    {
        PositionX,
        PositionY,
        PositionZ,
        PositionU,
        PositionV,
        PositionW,
        Feedrate,
        SpindleSpeed,
        Power,
        Coolant,
        Motion,
        Workoffset,
        OffsetRegister,
        OffsetSide,
        OffsetValue,
        OperationProgress,
        EdmWireTilt,
        EdmMaximumAngle,
        Custom
    }

    /// <summary>
    /// Formatting of a custom status item.
    /// </summary>
    public enum CustomStatusItemType
    {
        DoubleNumber,
        IntNumber,
        PlainText
    }

    public enum CoolantMode
    {
        Empty,
        Off,
        On,
        OnThroughSpindle,
        Flood,
        FloodThroughSpindle,
        Flood2,
        Flood2ThroughSpindle,
        Mist,
        MistThroughSpindle
    }

    public enum MotionType
    {
        None,
        Rapid,
        Feed
    }

    public enum OffsetSide
    {
        Off,
        Left,
        Right
    }

    /// <summary>
    /// Kinds of measured elements; a combination selects several kinds.
    /// </summary>
    [Flags]
    public enum MeasurementElementType
    {
        Vertex = 1,
        Edge = 2,
        Arc = 4,
        Face = 8,
        Wall = 16,
        MaxWall = 32,
        Gap = 64
    }

    /// <summary>
    /// Visual state of a DPButton.
    /// </summary>
    public enum BSButtonState
    {
        Normal,
        Active,
        Disabled
    }
}
