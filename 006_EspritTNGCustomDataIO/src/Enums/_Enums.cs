using EspritTNGCustomDataIO.Annotations;
using EspritTNGCustomDataIO.Design;

//# file: CustomData.xsd

namespace EspritTNGCustomDataIO.Enums
{
    /// <summary>
    /// Control axial feedrate limitation based on rotational velocity.
    /// </summary>
    // ReSharper disable UnusedMember.Global
    public enum EspAxialFeedrateMode
    {
        /// <summary>
        /// All acceleration limits defined in the machine configuration will be taken into account.
        /// A product of rotational velocity and tool diameter must not be higher.
        /// </summary>
        AnyNonLateralMovement,

        /// <summary>
        /// Same as Any, but lateral movements of tracked virtual points are ignored.
        /// Useful for 5 axis milling operations with RTCP feature.
        /// </summary>
        AxialOnlyMovement,

        /// <summary>
        /// Interpoaltes between AnyNonLateralMovement and AxialOnlyMovement, configured by the AxialFeedrateInterpolationFactor
        /// </summary>
        Interpolate,

        /// <summary>
        /// Axial feedrate given per minute
        /// </summary>
        MillimetersPerMinute,

        /// <summary>
        /// Axial feedrate given per spindle revolution
        /// </summary>
        MillimetersPerRevolution,

        /// <summary>
        /// Axial feedrate given per tooth
        /// </summary>
        MillimetersPerTooth
    }

    /// <summary>
    /// Type of coolant. This allows the correct M code to be written for the machine, corresponding to the coolant type and state.
    /// </summary>
    // ReSharper disable UnusedMember.Global
    public enum EspCoolantType
    {
        /// <summary>
        /// Values follow declaration order from 0, so inserting a member shifts the numbers of all
        /// later members.
        /// </summary>
        Flood,
        Mist,
        Spray,
        ThroughSpindle,
        Drip,
        AirBlow,
        AirBlowThroughSpindle,
        Custom1,
        Custom2,
        Custom3,
        Custom4,
        Custom5,
        Custom6,
        Custom7,
        Custom8,
        Custom9,
        Custom10
    }

    /// <summary>
    /// maps to MTConnect.XSD
    /// </summary>
    public enum EspCoordinateMode
    {
        /// <summary>
        /// Absolute coordinate mode (frame)
        /// </summary>
        Absolute = 90,

        /// <summary>
        /// Incremental coordinate mode (frame)
        /// </summary>
        Incremental = 91,

        /// <summary>
        /// NC output in the coordinates of the tool orientation plane (TOP)
        /// </summary>
        Top,

        /// <summary>
        /// NC output in the coordinates of the reference frame
        /// </summary>
        Reference,
    }

    /// <summary>
    /// maps to EdmMachineType.XSD
    /// </summary>
    public enum EspEdmMachineType
    {
        /// <summary>
        /// Members after Generic number up implicitly; the last listed one is 13.
        /// </summary>
        Generic = 0,
        Agie,
        AgieVision,
        Charmilles,
        CharmillesFanuc,
        CharmillesMillenium,
        CharmillesOrange,
        Fanuc,
        Makino,
        Mitsubishi,
        OnaArion,
        OnaPrima,
        Sodick,
        CharmillesACCUTHMI,
        /// <summary>
        /// Unknown is pinned at 50, so new members added above it take 14 onward without moving
        /// Unknown.
        /// </summary>
        Unknown = 50
    }

    /// <summary>
    /// Maps to PropertyAttribute.DataType; used in <see cref="CustomData.GetString"/>
    /// </summary>
    public enum EspCustomSettingType
    {
        /// <summary>
        /// Implicit values 0 to 4 follow declaration order; reordering changes them.
        /// </summary>
        Boolean,
        Integer,
        Double,
        String,
        UserDefinedEnum
    }

    /// <summary>Defines a value for the NCOffsettings.SimulationType property</summary>
    public enum EspNCOffsetSimulationType
    {
        /// <summary>
        /// Like Turnmill hybride
        /// </summary>
        Immediate = 0,

        /// <summary>
        /// Gradual: much faster than Turnmill hybride but might collide some times
        /// </summary>
        Gradual = 1,

        /// <summary>
        /// advanced: safer move along lead in and lead out
        /// </summary>
        AlongLeadInOut = 2,

        /// <summary>
        /// The simulation follows the offset moves as programmed (custom)
        /// </summary>
        Follow = 3,

        /// <summary>
        /// The offset is applied by the NC control
        /// </summary>
        NCControlled = 4,

        /// <summary>
        /// The offset is applied by the post processor
        /// </summary>
        PPControlled = 5
    }

    /// <summary>
    /// Defines how the "Work Offset Transformation" feature is used, relatively to the translation and rotation of the Work Offset.
    /// </summary>
    public enum EspRTCPCoordinateMode
    {
        /// <summary>
        /// Defines the work offset (frame) to be at its position for the first tool wear for the whole NC program
        /// </summary>
        Fixed,

        /// <summary>
        /// Redefines the work offset (frame) each time the WOT command occurs, on top of the work part
        /// </summary>
        RotateWithPart
    }

    /// <summary>
    /// Movement types which are supported for tool changes
    /// </summary>
    [EnumOrder("None Home Position Machine")]
    public enum EspToolChangeMovementType
    {
        /// <summary>
        /// The names in the EnumOrder string must match these members, so renaming a member means
        /// updating that string. Home is the default used by ToolChangeXYZ.
        /// </summary>
        None,
        Home,
        Position,
        Machine
    }

    /// <summary>
    /// Type of toolpat optimization
    /// </summary>
    public enum EspToolpathOptimizationType
    {
        /// <summary>
        /// Implicit values follow declaration order, starting at 0.
        /// </summary>
        Segments,
        Splines,
        Arcs,
        NurbCurves,
        ArcsG17G19,
    }

    /// <summary>
    /// Default transformations for the operation generators
    /// </summary>
    [EnumOrder("Undefined None Translate RotateAutomaticNO RotateAutomaticYES RTCP")]
    public enum EspDefaultTransformation
    {
        /// <summary>
        /// Values are explicit, so reordering the members does not change their numbers.
        /// </summary>
        Undefined = 0,
        None = 1,
        Translate = 2,
        RotateAutomaticNO = 3,
        RotateAutomaticYES = 4,
        RTCP = 5,
        RotateAutoYesNoTranslation = 6
    }

}
