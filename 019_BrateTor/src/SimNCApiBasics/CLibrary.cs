/*
 * Declares the value types for a machining simulation API, spread over basics, graphics,
 * controller, core and machine namespaces. Everything here is data: enums, plain structs, one
 * fixed-size opaque block and callback delegate signatures, with no behaviour of their own. Every
 * enum has an int base, so each value takes four bytes wherever it is a struct field. Some short
 * names, such as EAxisMotionType and ERotationDirection, exist in two namespaces with different
 * members and values. Code that imports both namespaces must qualify them.
 */
namespace BrateTor.SimNCApiBasics
{
    using System;
    using System.Runtime.InteropServices;
}
namespace BrateTor.SimNCApiBasics
{
    using Math = System.Math;
    /// <summary>
    /// DISABLED is 0, so a zero-initialised field or default(EOutlineMode) reads as DISABLED.
    /// </summary>
    public enum EOutlineMode: int
    {
        DISABLED = 0,
        OUTLINE = 1,
        WIREFRAME = 2,
        HIDDENLINES = 3,
    }
    /// <summary>
    /// UNKNOW is spelled exactly as shown, so parsing a name with Enum.Parse must use that
    /// spelling.
    /// </summary>
    public enum EParamType: int
    {
        INPUT = 0,
        INPUT_OUTPUT = 1,
        OUTPUT = 2,
        OUTPUT_WITH_RESULT = 3,
        UNKNOW = 4,
    }
    /// <summary>
    /// The category of a result sits in its high bits: 0x40000000 (1073741824) marks errors,
    /// 0x20000000 (536870912) marks warnings, and 0x10000000 (268435456) marks the interruption
    /// events. SUCCESS and EVENT_END_OF_SIMULATION carry none of these bits. Classify with a
    /// bitwise AND against the mask members, not by numeric range, because the fatal codes are
    /// negative.
    /// </summary>
    public enum EResult: int
    {
        SUCCESS = 0,
        EVENT_END_OF_SIMULATION = 1,
        EVENT_USER_INTERRUPTED = 268435456,
        EVENT_ABORTED = 268435457,
        /// <summary>
        /// A motion stopped by a collision (0x10000002, next in the interruption band); its
        /// motion result tells the colliding objects.
        /// </summary>
        Collision = 268435458,
        /// <summary>
        /// The fatal codes are negative because their top bit is set: -1073741824 is 0xC0000000.
        /// That still contains the ERROR_MASK bit, so a mask test counts every fatal code as an
        /// error too.
        /// </summary>
        FATAL_API_ERROR = -1073741824,
        FATAL_ERROR_OUT_OF_MEMORY = -1073741823,
        API_LOCKED_AFTER_FATAL_ERROR = -1073741822,
        API_LOCKED_AFTER_OUT_OF_MEMORY = -1073741821,
        /// <summary>
        /// Error codes count upward from the ERROR_MASK value itself. So ERROR_TBB_NOT_UP_TO_DATE
        /// shares 1073741824 with ERROR_MASK, and ToString on that value may return either name.
        /// </summary>
        ERROR_TBB_NOT_UP_TO_DATE = 1073741824,
        ERROR_RECURSIVE_LOCK_MISUSAGE = 1073741825,
        ERROR_NOT_IMPLEMENTED = 1073741826,
        ERROR_LICENSE_MISSING_OR_INVALID = 1073741827,
        ERROR_LICENSE_EXPIRED = 1073741828,
        ERROR_API_NOT_INITIALIZED = 1073741829,
        ERROR_INVALID_HANDLE_USED = 1073741830,
        ERROR_INVALID_INDEX_USED = 1073741831,
        ERROR_ARRAY_SIZE = 1073741832,
        /// <summary>
        /// Worked check: ERROR_BAD_PARAMETER is 1073741833 = 0x40000009. ANDed with ERROR_MASK it
        /// gives 0x40000000, which is nonzero, so it is an error. ANDed with WARNING_MASK it gives
        /// 0.
        /// </summary>
        ERROR_BAD_PARAMETER = 1073741833,
        ERROR_UNKNOWN = 1073741834,
        ERROR_IO = 1073741835,
        ERROR_BAD_GEOMETRY = 1073741836,
        ERROR_PROFILE = 1073741837,
        ERROR_WRONG_TYPE = 1073741838,
        ERROR_AMBIGUOUS_DATA = 1073741839,
        ERROR_COMPUTATION_NOT_ALLOWED = 1073741840,
        ERROR_LOGGING_FAILURE = 1073741841,
        ERROR_OBJECT_NOT_MODIFIABLE = 1073741842,
        ERROR_CALCULATION_FAILED = 1073741843,
        ERROR_REFERENCED_OBJECT_LOST = 1073741844,
        ERROR_TREE_STRUCTURE = 1073741845,
        ERROR_INVALID_MACHINE_NODE = 1073741846,
        ERROR_INVALID_SCHEMA = 1073741847,
        ERROR_DEADLOCK = 1073741848,
        ERROR_LOG_REPLAY_NOT_INITIALIZED = 1073741849,
        /// <summary>
        /// The numbering jumps here from 1073741849 (0x40000019) to 1073741856 (0x40000020). The
        /// error codes are therefore not contiguous and cannot be derived by adding an offset to
        /// the first one.
        /// </summary>
        ERROR_REQUEST_NOT_SUPPORTED = 1073741856,
        ERROR_IN_RENDERING_INITIALIZATION = 1073741857,
        /// <summary>
        /// WARNING_OCCURRED equals WARNING_MASK, the same overlap as the first error with
        /// ERROR_MASK. Example: WARNING_IDLE is 0x20000006; ANDed with ERROR_MASK it gives 0, and
        /// with WARNING_MASK it gives nonzero, so it is a warning only.
        /// </summary>
        WARNING_OCCURRED = 536870912,
        WARNING_WRONG_TYPE = 536870913,
        WARNING_CONNECTED_COMPONENT = 536870914,
        WARNING_EMPTY_BBOX = 536870915,
        WARNING_2D_TOOLTRACE_NON_EMPTY = 536870916,
        WARNING_OPENGL_2_0_NOT_SUPPORTED = 536870917,
        WARNING_IDLE = 536870918,
        WARNING_OUT_OF_COMMANDS = 536870919,
        WARNING_NO_SUCH_ELEMENT = 536870920,
        WARNING_BAD_GEOMETRY = 536870921,
        /// <summary>
        /// Band bits: a result is an error when it has ERROR_MASK set, a warning when it has
        /// WARNING_MASK set.
        /// </summary>
        ERROR_MASK = 1073741824,
        /// <summary>
        /// Since -1 has every bit set, the _INVALID_VALUE placeholder passes both mask tests, so
        /// check for it before classifying a result.
        /// </summary>
        WARNING_MASK = 536870912,
        /// <summary>
        /// Placeholder a result variable holds before the native call sets it.
        /// </summary>
        _INVALID_VALUE = -1,
    }
    /// <summary>
    /// The members are distinct powers of two from 1 to 2048, listed out of numeric order, so they
    /// can be ORed together, e.g. MILLING | TURNING = 9. The type lacks the Flags attribute, so
    /// ToString of such a combination prints 9 rather than member names. There is no zero member,
    /// so default(ETech) has no name.
    /// </summary>
    public enum ETech: int
    {
        MILLING = 1,
        SPINWHILEMILLING = 2,
        CENTERMILLING = 4,
        TURNING = 8,
        UAXISTURNING = 128,
        GENERALIZEDTURNING = 1024,
        THREADING = 16,
        WIRECUTTING = 32,
        WIRETURNING = 64,
        POLYGONCUTTING = 256,
        DED = 512,
        PROBING = 2048,
    }
    public enum EToolType: int
    {
        MILLTOOL = 0,
        TURNTOOL = 1,
        WIRETOOL = 2,
        POLYGONCUTTINGTOOL = 3,
        DEDTOOL = 4,
    }
    /// <summary>
    /// Reserves an opaque block of exactly 128 bytes. Its only field is a double at offset 0, and
    /// the other 120 bytes have no field. Being a value type, each assignment copies all 128 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack=16, Size=128)]
    [System.Runtime.CompilerServices.UnsafeValueType()]
    public struct NativeData
    {
        /// <summary>
        /// Private and never read in this code. As the only field, it gives the struct double
        /// alignment, while Size sets its length.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        private double dummy_item;
    }
}
namespace BrateTor.SimNCApiGfx
{
    using Math = System.Math;
    /// <summary>
    /// res is an out parameter, so every handler must assign it on all paths before returning. Its
    /// four bools report which display lists the drawing used.
    /// </summary>
    public delegate void CustomDrawCB(SCustomDrawContext ctx, out SCustomDrawResult res);
    /// <summary>
    /// minPt and maxPt are passed by ref, so a handler sees their incoming values and updates them
    /// in place.
    /// </summary>
    public delegate void CustomDrawGetBoundingBoxCB(System.Object userData, ref BrateTor.SimNCApiBasics.SPoint3 minPt, ref BrateTor.SimNCApiBasics.SPoint3 maxPt);
    /// <summary>
    /// Values start at 1, so default(EPictureFormat) is 0, which names no format.
    /// </summary>
    public enum EPictureFormat: int
    {
        Bmp = 1,
        Png = 2,
        Jpg = 3,
        Gif = 4,
    }
    /// <summary>
    /// A Flags enum: Opaque | Overlay is 5, and None (0) selects no list. Its four bits match, by
    /// name, the four bools of SCustomDrawResult.
    /// </summary>
    [System.Flags()]
    public enum EUseLists: int
    {
        None = 0,
        Opaque = 1,
        Translucent = 2,
        Overlay = 4,
        Background = 8,
    }
    /// <summary>
    /// Values start at 1, so a zeroed EZoomMode names no mode.
    /// </summary>
    public enum EZoomMode: int
    {
        ViewAngle = 1,
        ViewDistance = 2,
    }
    /// <summary>
    /// A default instance reports all four display lists as unused.
    /// </summary>
    public struct SCustomDrawResult
    {
        public bool displayListForOpaqueUserDrawingsUsed;
        public bool displayListForTransparentUserDrawingsUsed;
        public bool displayListForOverlayUserDrawingsUsed;
        public bool displayListForBackgroundUserDrawingsUsed;
    }
    /// <summary>
    /// A default SRect has all four edges at 0.
    /// </summary>
    public struct SRect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
    /// <summary>
    /// Handlers get one touch-data value per call and return nothing.
    /// </summary>
    public delegate void WMTouchForwardCallback(SWMTouchData touchData);
}
namespace BrateTor.SimNCControllerApi
{
    using Math = System.Math;
    /// <summary>
    /// Values rise from NONE (0) to OWNER (3), so numeric comparisons such as right &gt;=
    /// READ_WRITE follow that order.
    /// </summary>
    public enum EAccessRight: int
    {
        NONE = 0,
        READ = 1,
        READ_WRITE = 2,
        OWNER = 3,
    }
    /// <summary>
    /// Six members here. FEED (0) and RAPID (1) have the same values as the two-member
    /// SimNCMachineApi.EAxisMotionType, so a cast between them keeps those two, but values 2 to 5
    /// have no name in the machine enum.
    /// </summary>
    public enum EAxisMotionType: int
    {
        FEED = 0,
        RAPID = 1,
        STOP_ON_CONTACT = 2,
        DWELL = 3,
        FAST_FEED = 4,
        UNDEFINED = 5,
    }
    public enum EAxisSolutionType: int
    {
        NOT_MOVING = 0,
        MOVE_POSITIVE = 1,
        MOVE_NEGATIVE = 2,
        ARBITRARY = 3,
    }
    public enum EAxisUsageMode: int
    {
        STANDARD = 0,
        UNUSED = 1,
        READ = 2,
        READ_ONCE = 3,
        IGNORED_AT_INVERSE_KINEMATICS = 4,
        IGNORED_AT_INVERSE_KINEMATICS_AND_RTCP = 5,
        COMPENSATE_AFTER_FRONT_OFFSET = 6,
    }
    public enum ECommandGroupType: int
    {
        SEQUENCE = 0,
        PARALLEL = 1,
        SUBSCOPE = 2,
    }
    /// <summary>
    /// NOT_DEFINED is 0, so a zeroed coordinate reads as undefined. X to C run 1 to 6.
    /// </summary>
    public enum ECoordinate: int
    {
        NOT_DEFINED = 0,
        X = 1,
        Y = 2,
        Z = 3,
        A = 4,
        B = 5,
        C = 6,
    }
    public enum EFeedRateMode: int
    {
        LENGTH_PER_MINUTE = 0,
        LENGTH_PER_ROTATION = 1,
        INVERSE_TIME = 2,
    }
    public enum EKinematicsDefinitionElementType: int
    {
        TRANSLATION = 0,
        ROTATION = 1,
        AXIS = 2,
        FROMMACHINE = 3,
        STATIC_REFERENCE = 4,
    }
    public enum EMachineComponentType: int
    {
        ADAPTER = 0,
        AXIS = 1,
        FIXTURE = 2,
        MAGAZINE = 3,
        SPINDLE = 4,
        TOOL = 5,
        TOOLCARRIER = 6,
        WORKPIECE = 7,
        WORKPIECECARRIER = 8,
        BAR_FEED_DEVICE = 9,
        STEADY_REST_DEVICE = 10,
        TAIL_STOCK_DEVICE = 11,
        WORKPIECE_HANDLING_DEVICE = 12,
        INITIAL_WORKPIECE_CONTAINER = 13,
        FINAL_WORKPIECE_CONTAINER = 14,
    }
    /// <summary>
    /// The values do not follow the listing order: XZ is 2 and YZ is 1, so (EPlane)1 is YZ. Code
    /// that indexes by plane must use the numeric values.
    /// </summary>
    public enum EPlane: int
    {
        XY = 0,
        XZ = 2,
        YZ = 1,
    }
    public enum EProgrammingMode5axis: int
    {
        DIRECT = 0,
        ORIENTATION_VECTOR = 1,
        ORIENTATION_VECTOR_AXIS_INTERPOLATION = 2,
        CYLINDER_MANTLE = 3,
        CYLINDER_FRONT = 4,
    }
    public enum ERapidMotionMode: int
    {
        SYNCHRONOUS = 0,
        ASYNCHRONOUS = 1,
        SYNCHRONOUS_OR_RTCP = 2,
    }
    public enum ERotarySolutionSide: int
    {
        UNDEFINED = 0,
        POSITIVE = 1,
        NEGATIVE = 2,
        PIVOT = 3,
    }
    /// <summary>
    /// The six-mode controller enum shares its name with SimNCCoreApi.ERotationDirection, whose
    /// members differ. A cast between the two maps by number only, so controller POSITIVE (1)
    /// becomes core CCW.
    /// </summary>
    public enum ERotationDirection: int
    {
        AS_PROGRAMMED = 0,
        POSITIVE = 1,
        NEGATIVE = 2,
        SHORTEST_WAY_OR_AS_PROGRAMMED = 3,
        SHORTEST_WAY_OR_POSITIVE = 4,
        SHORTEST_WAY_OR_NEGATIVE = 5,
    }
    /// <summary>
    /// Built-in members run from 0 to 46 with no gaps. USER_EVENT_RANGE_START is 65536 (0x10000),
    /// so 47 through 65535 name nothing, and no member lies at or above 65536 except the range
    /// start.
    /// </summary>
    public enum ESimulationEvent: int
    {
        NONE = 0,
        ERROR_COLLISION = 1,
        ERROR_CLAMPED_COLLISION = 2,
        WARNING_COLLISION = 3,
        ERROR_AXIS_LIMIT = 4,
        ERROR_UNEXPECTED_ERROR = 5,
        EVENT_NEW_WORKPIECE = 6,
        ERROR_NEW_UNCLAMPED_WORKPIECE = 7,
        CUT_MATERIAL_REMOVED = 8,
        ERROR_CONTROL_AXIS_LIMIT_PASSED = 9,
        ERROR_AXIS_SPEED_LIMIT = 10,
        ERROR_AXIS_ACCELERATION_LIMIT = 11,
        ERROR_AXIS_DECELERATION_LIMIT = 12,
        ERROR_ACCESS_VIOLATION = 13,
        ERROR_ACCESS_CONFLICT = 14,
        ERROR_NO_VALID_KINEMATICS = 15,
        ERROR_FAILED_KINEMATICS = 16,
        ERROR_MOVING_OBJECT = 17,
        ERROR_RUNNING_SPINDLE = 18,
        ERROR_SYNCHRONIZATION_MISMATCH = 19,
        ERROR_OUT_OF_COMMANDS = 20,
        ERROR_NOTIFICATION = 21,
        ERROR_CHECK_FAILED = 22,
        ERROR_DEADLOCK = 23,
        WARNING_NOTIFICATION = 24,
        WARNING_IGNORED_KINEMATICS_ERROR = 25,
        WARNING_STOPPED_MOTION_WITH_SPINNING_OBJECT = 26,
        WARNING_REDUCED_AXIS_SPEED = 27,
        WARNING_REDUCED_SPINDLE_SPEED = 28,
        WARNING_IDLE = 29,
        EVENT_EXPECTED_COLLISION = 30,
        EVENT_STOPPED_MOTION = 31,
        EVENT_REMOVED_OBJECT = 32,
        EVENT_COMMAND_ENTRY_BREAK_POINT = 33,
        EVENT_COMMAND_EXIT_BREAK_POINT = 34,
        EVENT_CHANNEL_FINISHED = 35,
        EVENT_SIMULATION_FINISHED = 36,
        STANDARD_USER_EVENT_MESSAGE = 37,
        STANDARD_USER_EVENT_DEBUG_MESSAGE = 38,
        STANDARD_USER_EVENT_WARNING_MESSAGE = 39,
        STANDARD_USER_EVENT_ERROR_MESSAGE = 40,
        STANDARD_USER_EVENT_GMODE_CHANGED = 41,
        STANDARD_USER_EVENT_MOTION_TYPE_CHANGED = 42,
        STANDARD_USER_EVENT_TOOL_CHANGED = 43,
        STANDARD_USER_EVENT_VARIABLE_CHANGED = 44,
        STANDARD_USER_EVENT_BREAK_COMMAND = 45,
        STANDARD_USER_EVENT_TIMEPOINT = 46,
        USER_EVENT_RANGE_START = 65536,
    }
    public enum ESolutionSelectionType: int
    {
        SELECT_SHORTEST_ROTATION_OF_AXIS = 0,
        SELECT_POSITIVE_ROTATION_OF_AXIS = 1,
        SELECT_NEGATIVE_ROTATION_OF_AXIS = 2,
        DEFAULT_MOTION_AXIS = 3,
    }
    /// <summary>
    /// NONE is 0, so a zeroed stop condition reads as NONE.
    /// </summary>
    public enum EStopCondition: int
    {
        NONE = 0,
        OUTERMOST_GROUP_FINISHED = 1,
        COMMAND_FINISHED = 2,
        STATE_CHANGE = 3,
    }
    public enum ETimepointType: int
    {
        HEARTBEAT = 0,
        START = 1,
        CONTINUE = 2,
        STOP = 3,
        ENTER = 4,
        LEAVE = 5,
        CHANNEL_MODE_UNSPECIFIED = 6,
        CHANNEL_MODE_RAPID = 7,
        CHANNEL_MODE_FEED = 8,
        CHANNEL_MODE_DWELL = 9,
    }
    /// <summary>
    /// LENGTH, RADIUS and DIRECTION are single bits (1, 2, 4), and ALL is 7, their bitwise OR. Test
    /// a bit with AND, e.g. (ALL &amp; RADIUS) != 0. Without the Flags attribute, LENGTH | RADIUS
    /// prints as 3.
    /// </summary>
    public enum EToolDataProperty: int
    {
        LENGTH = 1,
        RADIUS = 2,
        DIRECTION = 4,
        ALL = 7,
    }
    public enum EToolRadiusCompensationSmoothFeedMotionType: int
    {
        NONE = 0,
        STRAIGHT = 1,
        QUADRANT = 2,
        SEMICIRCLE = 3,
    }
    public enum EToolRadiusCompensationType: int
    {
        NONE = 0,
        LEFT = 1,
        RIGHT = 2,
    }
    public enum EValueSettingType: int
    {
        DIRECT = 0,
        ADDITIVE = 1,
        FACTOR = 2,
    }
    /// <summary>
    /// Three unsigned command indices plus two started flags. A default instance has every index at
    /// 0 and neither command started. Being uint, an index decremented past 0 wraps to 4294967295
    /// in unchecked code.
    /// </summary>
    public struct SCommandPointer
    {
        public uint outerCommand;
        public uint innerCommand;
        public uint lookAheadCommand;
        public bool outerCommandHasStarted;
        public bool innerCommandHasStarted;
    }
    /// <summary>
    /// Four independent bools; a default scope resets none of them.
    /// </summary>
    public struct SControllerResetScope
    {
        public bool openFixtures;
        public bool stopSpindles;
        public bool resetHiddenAxisOffset;
        public bool releaseCoupling;
    }
    /// <summary>
    /// motionType uses the two-value SimNCMachineApi.EAxisMotionType, unlike SNodeTraceSegment
    /// below, which uses the six-value controller enum.
    /// </summary>
    public struct SKinematicStatisticsEntry
    {
        public uint channelIndex;
        public uint commandIndex;
        public double timeStamp;
        public double position;
        public double velocity;
        public double acceleration;
        public BrateTor.SimNCMachineApi.EAxisMotionType motionType;
    }
    public struct SNodeTraceSegment
    {
        public BrateTor.SimNCApiBasics.SPoint3 startPoint;
        public BrateTor.SimNCApiBasics.SPoint3 endPoint;
        public uint commandIndex;
        public EAxisMotionType motionType;
    }
    /// <summary>
    /// As a struct, a default element holds null for object0, object1 and intersectionWp. Both tool
    /// parts read CUTTER (0) and the event reads NONE.
    /// </summary>
    public struct SSimulationResultElement
    {
        public ESimulationEvent eventType;
        public uint channel;
        public uint relatedMessageIndex;
        public BrateTor.SimNCApiBasics.BaseClass object0;
        public BrateTor.SimNCCoreApi.EToolPart tool0Part;
        public BrateTor.SimNCApiBasics.BaseClass object1;
        public BrateTor.SimNCCoreApi.EToolPart tool1Part;
        public BrateTor.SimNCCoreApi.Workpiece intersectionWp;
        public double time;
        public BrateTor.SimNCApiBasics.SPoint3 collisionPoint;
        public ulong userData;
    }
    /// <summary>
    /// The entry arrives boxed as System.ValueType, so a handler must unbox it to its exact struct
    /// type before reading fields. Unboxing to the wrong type throws InvalidCastException.
    /// </summary>
    public delegate void StatisticsCB(System.ValueType i_statisticsEntry, System.Object i_userPtr);
}
namespace BrateTor.SimNCCoreApi
{
    using Math = System.Math;
    public enum ECollisionEvent: int
    {
        COLLISION = 0,
        WARNING = 1,
        MOTION_NOT_SUPPORTED = 2,
    }
    public enum ECollisionObject: int
    {
        FIRST = 0,
        SECOND = 1,
    }
    public enum ECollisionType: int
    {
        DYNAMIC_ROUGH = 0,
        DYNAMIC_FRACTION = 1,
        STATIC_ROUGH = 2,
        ACCELERATED_MOTION = 3,
    }
    /// <summary>
    /// CUT_FAILED is 0, so a zero-initialised SCutElement reads as a failed cut.
    /// </summary>
    public enum ECutEvent: int
    {
        CUT_FAILED = 0,
        MOTION_NOT_SUPPORTED = 1,
        CONNECTED_COMPONENT = 2,
        MATERIAL_REMOVED = 3,
        NO_MATERIAL_REMOVED = 4,
        ABORTED = 5,
    }
    /// <summary>
    /// A Flags enum with no zero member: VertexArray | NormalArray is 3, and a zero value prints as
    /// 0.
    /// </summary>
    [System.Flags()]
    public enum EFaceData: int
    {
        VertexArray = 1,
        NormalArray = 2,
        FaceID = 4,
        Material = 8,
        FaceNormal = 16,
    }
    public enum EInterpolationType: int
    {
        ANGULAR = 0,
        LINEAR = 1,
    }
    public enum EModel: int
    {
        COLLISION = 0,
        RENDER = 1,
        MATERIAL_REMOVAL = 2,
    }
    public enum EModelState: int
    {
        DEFAULT = 0,
        REVOLVE = 1,
    }
    /// <summary>
    /// TRANSLATION, ARC and HELIX each have a _WITH_ORI_CHANGE partner at the next value: 1/2, 3/4
    /// and 5/6.
    /// </summary>
    public enum EMotionType: int
    {
        CONSTANT = 0,
        TRANSLATION = 1,
        TRANSLATION_WITH_ORI_CHANGE = 2,
        ARC = 3,
        ARC_WITH_ORI_CHANGE = 4,
        HELIX = 5,
        HELIX_WITH_ORI_CHANGE = 6,
        ROTATION = 7,
        SCREW = 8,
        ARC_SCREW = 9,
        SPIN_TRANSLATION = 10,
        ORI_CHANGE = 11,
    }
    public enum EProfileSegmentType: int
    {
        START_POINT = 0,
        LINE = 1,
        ARC = 2,
    }
    /// <summary>
    /// This core enum uses CW 0, CCW 1 and UNDEFINED 2, so a zeroed value reads as CW, not as
    /// undefined.
    /// </summary>
    public enum ERotationDirection: int
    {
        CW = 0,
        CCW = 1,
        UNDEFINED = 2,
    }
    public enum ESolidDescriptionType: int
    {
        NOT_SET = 0,
        BOX = 1,
        CYLINDER = 2,
        SPHERE = 3,
        CONE = 4,
        PROFILE_REVOLVE = 5,
        PROFILE_SWEEP = 6,
        PROFILE_TAPER_SWEEP = 7,
        PROFILE_CYLINDRICAL_SWEEP = 8,
        FACEMESH = 9,
        STLFILE = 10,
        FACEMESH_FILE = 11,
    }
    /// <summary>
    /// CUTTER is 0, so every zeroed tool-part field in the structs reads as CUTTER.
    /// </summary>
    public enum EToolPart: int
    {
        CUTTER = 0,
        SHANK = 1,
        CUTTER_SHANK = 2,
    }
    public enum EWireMotionType: int
    {
        CONSTANT = 0,
        TRANSLATION_TRANSLATION = 1,
        ARC_ARC = 2,
        TRANSLATION_ARC = 3,
        ARC_TRANSLATION = 4,
        TRANSLATION_TRANSLATION_ROTATION = 5,
    }
    /// <summary>
    /// collisionPoint is an SVector3 here, whereas SSimulationResultElement and
    /// SMotionResultElement store an SPoint3. fraction is a double and the motion indices are uint.
    /// </summary>
    public struct SCollisionElement
    {
        public uint motion0;
        public EToolPart tool0Part;
        public uint motion1;
        public EToolPart tool1Part;
        public ECollisionEvent collisionEvent;
        public double fraction;
        public BrateTor.SimNCApiBasics.SVector3 collisionPoint;
    }
    /// <summary>
    /// A default element has motion 0, cutEvent CUT_FAILED and a null intersectionWp.
    /// </summary>
    public struct SCutElement
    {
        public uint motion;
        public ECutEvent cutEvent;
        public Workpiece intersectionWp;
    }
    /// <summary>
    /// profile and profileWithArcs are separate Profile references; both are null by default.
    /// </summary>
    public struct SFeatureProfile
    {
        public BrateTor.SimNCApiBasics.SPoint3 point;
        public BrateTor.SimNCApiBasics.SVector3 axis0;
        public BrateTor.SimNCApiBasics.SVector3 axis1;
        public Profile profile;
        public Profile profileWithArcs;
    }
    /// <summary>
    /// By default usePos, writeFeatureFace and coplanarFeatureFace are all false, and every point
    /// and vector field holds its own default.
    /// </summary>
    public struct SWriteToFaceMeshDescription
    {
        public BrateTor.SimNCApiBasics.SPoint3 point;
        public BrateTor.SimNCApiBasics.SVector3 axis0;
        public BrateTor.SimNCApiBasics.SVector3 axis1;
        public BrateTor.SimNCApiBasics.SPoint3 boundingBoxMinPoint;
        public BrateTor.SimNCApiBasics.SPoint3 boundingBoxMaxPoint;
        public bool usePos;
        public bool writeFeatureFace;
        public bool coplanarFeatureFace;
    }
}
namespace BrateTor.SimNCMachineApi
{
    using Math = System.Math;
    /// <summary>
    /// IGNORE_ORIENTATION is 0, so it is the mode a zeroed configuration carries.
    /// </summary>
    public enum EAccuracyMode: int
    {
        IGNORE_ORIENTATION = 0,
        RESPECT_ORIENTATION_AT_TIP = 1,
        RESPECT_ORIENTATION = 2,
        CUT_CONSTANT_POSITIONS = 3,
        USE_ORIENTATION_ANGLE_BOUND = 4,
    }
    public enum EAxisMotionType: int
    {
        FEED = 0,
        RAPID = 1,
    }
    public enum EClampCheckType: int
    {
        OVERLAP_JAW = 0,
        OVERLAP_JAWS = 1,
        OVERLAP_FIXTURE = 2,
        NEAREST_JAW = 3,
        NEAREST_FIXTURE = 4,
        ASYNC = 5,
        FORCE_ASYNC = 6,
        SYNC = 7,
        FORCE_SYNC = 8,
    }
    public enum EClampType: int
    {
        CLAMP = 0,
        HOLD = 1,
    }
    public enum ECollisionBarrierMode: int
    {
        SUM = 0,
        MAXIMUM = 1,
    }
    /// <summary>
    /// Levels rise from 0 to 2: each higher value ignores at least the categories the lower one
    /// does, by name.
    /// </summary>
    public enum ECollisionIgnoreLevel: int
    {
        SHOW_ALL_COLLISIONS = 0,
        IGNORE_WARNING = 1,
        IGNORE_ERROR_AND_WARNING = 2,
    }
    public enum EDirectDriveType: int
    {
        ACTIVE_ONLY = 0,
        ALL = 1,
        NONE = 2,
    }
    public enum EFixtureState: int
    {
        OPEN = 0,
        CLOSED = 1,
    }
    /// <summary>
    /// UNKNOWN is 5, not 0, so a zeroed value reads as MACHINE_DEFINITION rather than unknown.
    /// </summary>
    public enum EGdmlContentType: int
    {
        MACHINE_DEFINITION = 0,
        MACHINE_COMPONENT = 1,
        MACHINE_SETUP = 2,
        CONTROLLER_DEFINITION = 3,
        CONTROLLER_SETUP = 4,
        UNKNOWN = 5,
    }
    /// <summary>
    /// Members run contiguously from 0 to 22.
    /// </summary>
    public enum EMachineNodeType: int
    {
        SHAPE = 0,
        CUTTERSHAPE = 1,
        WORKPIECESHAPE = 2,
        COMPONENTREFERENCE = 3,
        MACROREFERENCE = 4,
        MAGAZINE = 5,
        TOOLCARRIER = 6,
        ADAPTER = 7,
        FIXTUREADAPTER = 8,
        HOLDERADAPTER = 9,
        JAWADAPTER = 10,
        TOOLADAPTER = 11,
        CUTTERADAPTER = 12,
        WORKPIECEADAPTER = 13,
        WORKPIECE = 14,
        HOLDER = 15,
        TOOL = 16,
        CUTTER = 17,
        GROUP = 18,
        JAW = 19,
        FIXTURE = 20,
        LINEARAXIS = 21,
        ROTATIONAXIS = 22,
    }
    public enum EMagazineType: int
    {
        REAL = 0,
        VIRTUAL = 1,
    }
    /// <summary>
    /// IGNORED_ERROR_COLLISION, IGNORED_AXIS_LIMIT and IGNORED_WARNING_COLLISION mirror three
    /// earlier members under other values. ERROR_COLLISION is 0, so a zeroed SMotionResultElement
    /// reads as a collision error.
    /// </summary>
    public enum EMotionEvent: int
    {
        ERROR_COLLISION = 0,
        ERROR_AXIS_LIMIT = 1,
        ERROR_CLAMPED_COLLISION = 2,
        ERROR_INVALID_MOTION = 3,
        ERROR_UNEXPECTED_EXCEPTION = 4,
        WARNING_COLLISION = 5,
        WARNING_REDUCED_SPINDLE_SPEED = 6,
        IGNORED_ERROR_COLLISION = 7,
        IGNORED_AXIS_LIMIT = 8,
        IGNORED_WARNING_COLLISION = 9,
        CUT_CONNECTED_COMPONENT = 10,
        CUT_MATERIAL_REMOVED = 11,
        ABORTED = 12,
    }
    public enum EMotionInterpolationType: int
    {
        LINEAR_ORIENTATION_CHANGE_RTCP = 0,
    }
    public enum EObstacleType: int
    {
        ADD = 0,
        REMOVE = 1,
    }
    public enum EPositionType: int
    {
        SEQUENCE = 0,
        SET = 1,
    }
    public enum ERevolveStateUpdateMode: int
    {
        DETECT_HOLES = 0,
        IGNORE_HOLES = 1,
    }
    /// <summary>
    /// Bit values 1 to 16 with no zero member and no Flags attribute, so THIS_NODE |
    /// SUBTREE_COMPLETE prints as 3.
    /// </summary>
    public enum ESearchScope: int
    {
        THIS_NODE = 1,
        SUBTREE_COMPLETE = 2,
        SUBTREE_STOP_ON_MATCH = 4,
        ONE_ANCESTOR = 8,
        ALL_ANCESTORS = 16,
    }
    /// <summary>
    /// PERFORM_CUT_INTERSECTION (3) equals PERFORM_CUT (1) | PERFORM_INTERSECTION (2) numerically,
    /// although the type is not marked Flags.
    /// </summary>
    public enum ESimulationMode: int
    {
        SKIP_CUT = 0,
        PERFORM_CUT = 1,
        PERFORM_INTERSECTION = 2,
        PERFORM_CUT_INTERSECTION = 3,
    }
    /// <summary>
    /// Each setting travels with a bool named after it with an IsSet suffix; nodeName has none. A
    /// default instance has every flag false, every number 0 and nodeName null.
    /// </summary>
    public struct SAxisModificationData
    {
        public System.String nodeName;
        public double value;
        public bool valueIsSet;
        public bool useAxis;
        public bool useAxisIsSet;
        public bool useLimits;
        public bool useLimitsIsSet;
        public double lowerLimit;
        public bool lowerLimitIsSet;
        public double upperLimit;
        public bool upperLimitIsSet;
    }
    public struct SCorrectionData
    {
        public BrateTor.SimNCApiBasics.SVector3 correctionLength;
        public double correctionRadius;
        public BrateTor.SimNCApiBasics.SPoint2 correctionDirection;
    }
    /// <summary>
    /// Holds the same object, tool-part, collisionPoint and intersectionWp fields as
    /// SSimulationResultElement. The differences are index and id, timeFraction instead of time,
    /// and EMotionEvent instead of ESimulationEvent.
    /// </summary>
    public struct SMotionResultElement
    {
        public uint index;
        public uint id;
        public double timeFraction;
        public BrateTor.SimNCApiBasics.SPoint3 collisionPoint;
        public BrateTor.SimNCApiBasics.BaseClass object0;
        public BrateTor.SimNCCoreApi.EToolPart tool0Part;
        public BrateTor.SimNCApiBasics.BaseClass object1;
        public BrateTor.SimNCCoreApi.EToolPart tool1Part;
        public EMotionEvent eventType;
        public BrateTor.SimNCCoreApi.Workpiece intersectionWp;
    }
    /// <summary>
    /// A default configuration has every bool false, collisionBarrierMode SUM,
    /// orientationAccuracyMode IGNORE_ORIENTATION and revolveStateUpdateMode DETECT_HOLES, all at
    /// value 0.
    /// </summary>
    public struct SSimulationConfiguration
    {
        public bool enableAdjustAxis1;
        public bool enableCutMaterialRemovedEvent;
        public bool useUnifiedAccuracy;
        public bool enableMaterialRemovalAtUnclampedWorkpieces;
        public ECollisionBarrierMode collisionBarrierMode;
        public bool enableMayReplaceMotions;
        public EAccuracyMode orientationAccuracyMode;
        public bool enableBatchMode;
        public ERevolveStateUpdateMode revolveStateUpdateMode;
    }
}
