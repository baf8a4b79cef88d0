namespace EmsReader
{
    /// <summary>
    /// Machine setup type.
    /// </summary>
    public enum EMachineSetup
    {
        Unknown,
        Mill,
        Lathe,
    }

    /// <summary>
    /// The unit of an ems file.
    /// </summary>
    public enum EUnit
    {
        Inch,
        Metric,
    }

    /// <summary>
    /// The kind of a machine axis.
    /// </summary>
    public enum EMachineAxis
    {
        MilledAxis,
        TurnedAxis,
        MilledRotationalAxis,
        TurnedRotationalAxis,
        Spindle,
    }

    /// <summary>
    /// The tool holder of a mill's spindle.
    /// </summary>
    public enum EToolHolder
    {
        Number_30,
        BT30,
        BT40,
        BT50,
        HSK63,
        HSK100,
    }

    /// <summary>
    /// How the RTCP point is moved to maintain TCP orientation with rotational axis movement.
    /// </summary>
    public enum ERtcpCoordinateMode
    {
        Fixed,
        RTCPOnTOP,
        RTCPReference,
    }

    /// <summary>
    /// How rotational axis retract position is defined.
    /// </summary>
    public enum ERotaryRetractPosition
    {
        Clearance,
    }

    /// <summary>
    /// The NC output unit.
    /// </summary>
    public enum ENcOutputUnit
    {
        Metric,
        Inch,
    }

    /// <summary>
    /// The NC output coordinate mode.
    /// </summary>
    public enum ENcOutputCoordinateMode
    {
        Absolute,
        ModeTop,
        ModeRef,
    }

    /// <summary>
    /// The NC offset simulation.
    /// </summary>
    public enum ENcOffsetSimulation
    {
        AlongLead,
        Custom,
        NC,
        PP,
    }

    /// <summary>
    /// How the axial feedrate is handled.
    /// </summary>
    public enum EAxialFeedrateMode
    {
        AxialOnlyMovement,
        PerMinute,
        PerRevolution,
        PerTooth,
    }

    /// <summary>
    /// The movement away from a tool change.
    /// </summary>
    public enum EFromToolChangeMovement
    {
        XYthenZ,
    }

    /// <summary>
    /// The tailstock type. The file's codes are kept as read; no caller names one.
    /// </summary>
    public enum ETailstockType
    {
    }

    /// <summary>
    /// The steady rest type. The file's codes are kept as read; no caller names one.
    /// </summary>
    public enum ESteadyRestType
    {
    }
}

namespace EmsReader.Export
{
    /// <summary>
    /// The coordinate axis an axis moves along.
    /// </summary>
    public enum ECoordAxis
    {
        X,
        Y,
        Z,
    }

    /// <summary>
    /// The spindle type. A headstock spindle travels along its own Z axis.
    /// </summary>
    public enum ESpindleType
    {
        Spindle,
        Headstock,
    }

    /// <summary>
    /// The spindle's turning direction.
    /// </summary>
    public enum ESpindleDirection
    {
        Clockwise,
        CounterClockwise,
    }

    /// <summary>
    /// How the spindle's work holding faces.
    /// </summary>
    public enum ESpindleOrientation
    {
        Dome,
        Flipped,
        Turned,
        TurnedAndFlipped,
    }
}
