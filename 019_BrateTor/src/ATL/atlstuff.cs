namespace ATL
{
    using System;
    using System.Runtime.InteropServices;

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x40)]
    internal partial struct _ATL_OBJMAP_ENTRY110 
    { 
        /// <summary>
        /// The struct's size comes from the StructLayout Size, not from this field; the single long
        /// only gives the type a body and 8-byte alignment, so changing the Size value changes how
        /// much memory native code sees for it.
        /// </summary>
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x48)]
    internal partial struct _ATL_OBJMAP_ENTRY30 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x10)]
    internal partial struct _ATL_REGMAP_ENTRY 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x18)]
    internal partial struct _ATL_TERMFUNC_ELEM 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x48)]
    internal partial struct _ATL_WIN_MODULE70 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x28)]
    internal partial struct _AtlAptCreateObjData 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x18)]
    internal partial struct _AtlCreateWndData 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass1 
    { 
        /// <summary>
        /// These six placeholders are all 8 bytes, the size of the long alone, so for them the
        /// field and the declared size agree.
        /// </summary>
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass2 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass3 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass4 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass5 
    { 
        long x; 
    };

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlNativeClass6 
    { 
        long x; 
    };

}

namespace ATL.p.__l2
{
    using System;
    using System.Runtime.InteropServices;

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x10)]
    internal partial struct keymap 
    { 
        long x; 
    };

}

namespace ATL._ATL_SAFE_ALLOCA_IMPL 
{
    using System;
    using System.Runtime.InteropServices;

    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    internal partial struct AtlSafeAllocBufferManager 
    { 
        /// <summary>
        /// Size 0x8 means this field fills the whole struct, so any field added here would push the
        /// layout past its declared size.
        /// </summary>
        long x;

        [System.Runtime.CompilerServices.NativeCppClass]
        [System.Runtime.CompilerServices.UnsafeValueType]
        [StructLayout(LayoutKind.Sequential, Size = 0x10)]
        internal partial struct CAtlSafeAllocBufferNode
        { 
            /// <summary>
            /// A nested type takes no space in the enclosing struct; this node is 0x10 bytes while
            /// its manager stays at 0x8.
            /// </summary>
            long x; 
        };
    };
}

namespace BrateTor.SimNCApiBasics
{
    using System;

    /// <summary>
    /// Each member is given an explicit value so that it keeps the same integer across the managed
    /// boundary; reordering or inserting members must not renumber them.
    /// </summary>
    public enum EClippingMode
    {
        /// <summary>
        /// Zero is the default of the enum, so an unset clipping mode reads as DISABLED.
        /// </summary>
        DISABLED = 0,
        SUBTRACT = 1,
        ADD = 2,
    }
    
    /// <summary>
    /// The values are fixed integers, so a log written with these kinds keeps meaning the same
    /// thing only while the numbers stay unchanged.
    /// </summary>
    public enum EFunctionCallTyp
    {
        /** \brief Function Call Type: Undefined */
        UNDEFINED = 0,
        /** \brief Function Call Type: Inputlog function call */

        LOG_CALL_IN = 1,
        /** \brief Function Call Type: Outputlog function call */

        LOG_CALL_OUT = 2,
        /** \brief Function Call Type: Inputlog Breakpoint */

        LOG_BREAK = 3,
        /** \brief Function Call Type: Inputlog Crashpoint */

        LOG_CRASH = 4,
    }

    /// <summary>
    /// The numbers run without gaps from 0 to 60, so a handle type can be checked by range; new
    /// kinds have to go before INVALID_HANDLE or the range test breaks.
    /// </summary>
    public enum EHandleType
    {
        /** \brief Type of RayIntersectionDescription SimNC handle. */
        RAY_INTERSECTION_DESCRIPTION = 0,
        /** \brief Type of Workpiece handle. */

        WORKPIECE = 1,
        /** \brief Type of WorkpieceDescription handle. */

        WORKPIECE_DESCRIPTION = 2,
        /** \brief Type of WorkpieceRenderDescription handle. */

        WORKPIECE_RENDER_DESCRIPTION = 3,
        /** \brief Type of Solid handle. */

        SOLID = 4,
        /** \brief Type of SolidDescription handle. */

        SOLID_DESCRIPTION = 5,
        /** \brief Type of SolidRenderDescription handle. */

        SOLID_RENDER_DESCRIPTION = 6,
        /** \brief Type of Tool handle. */

        TOOL = 7,
        /** \brief Type of ToolDescription handle. */

        TOOL_DESCRIPTION = 8,
        /** \brief Type of TurnTool handle. */

        TURN_TOOL = 9,
        /** \brief Type of TurnToolDescription handle. */

        TURN_TOOL_DESCRIPTION = 10,
        /** \brief Type of MillTool handle. */

        MILL_TOOL = 11,
        /** \brief Type of MillToolDescription handle. */

        MILL_TOOL_DESCRIPTION = 12,
        /** \brief Type of DEDTool handle. */

        DED_TOOL = 13,
        /** \brief Type of WireTool handle. */

        WIRE_TOOL = 14,
        /** \brief Type of WireToolDescription handle. */

        WIRE_TOOL_DESCRIPTION = 15,
        /** \brief Type of PolygonCuttingTool handle. */

        POLYGON_CUTTING_TOOL = 16,
        /** \brief Type of PolygonCuttingToolDescription handle. */

        POLYGON_CUTTING_TOOL_DESCRIPTION = 17,
        /** \brief Type of ToolRenderDescription handle. */

        TOOL_RENDER_DESCRIPTION = 18,
        /** \brief Type of SolidMotionContainer handle. */

        SOLID_MOTION_CONTAINER = 19,
        /** \brief Type of MillMotionContainer handle. */

        MILL_MOTION_CONTAINER = 20,
        /** \brief Type of TurnMotionContainer handle. */

        TURN_MOTION_CONTAINER = 21,
        /** \brief Type of UAxisTurnMotionContainer handle. */

        U_AXIS_TURN_MOTION_CONTAINER = 22,
        /** \brief Type of ThreadMotionContainer handle. */

        THREAD_MOTION_CONTAINER = 23,
        /** \brief Type of WireMotionContainer handle. */

        WIRE_MOTION_CONTAINER = 24,
        /** \brief Type of PolygonCuttingMotionContainer handle. */

        POLYGON_CUTTING_MOTION_CONTAINER = 25,
        /** \brief Type of Profile handle. */

        PROFILE = 26,
        /** \brief Type of CheckGeometryResult handle. */

        CHECK_GEOMETRY_RESULT = 27,
        /** \brief Type of FaceMesh handle. */

        FACE_MESH = 28,
        /** \brief Type of CutDescription handle. */

        CUT_DESCRIPTION = 29,
        /** \brief Type of CutResult handle. */

        CUT_RESULT = 30,
        /** \brief Type of CollisionTestDescription handle. */

        COLLISION_TEST_DESCRIPTION = 31,
        /** \brief Type of CollisionTestResult handle. */

        COLLISION_TEST_RESULT = 32,
        /** \brief Type of Gfx handle. */

        GFX = 33,
        /** \brief Type of ObjectContainer handle. */

        OBJECT_CONTAINER = 34,
        /** \brief Type of Camera handle. */

        CAMERA = 35,
        /** \brief Type of Comparison handle. */

        COMPARISON = 36,
        /** \brief Type of WriteToFaceMeshDescription handle. */

        WRITE_TO_FACE_MESH_DESCRIPTION = 37,
        /** \brief Type of Machine handle. */

        MACHINE = 38,
        /** \brief Type of MachineDescription handle. */

        MACHINE_DESCRIPTION = 39,
        /** \brief Type of MachineSetup handle. */

        MACHINE_SETUP = 40,
        /** \brief Type of MachineNode handle. */

        MACHINE_NODE = 41,
        /** \brief Type of RenderTree handle. */

        RENDER_TREE = 42,
        /** \brief Type of AxesMotionContainer handle. */

        AXES_MOTION_CONTAINER = 43,
        /** \brief Type of MotionResult handle. */

        MOTION_RESULT = 44,
        /** \brief Type of RayIntersectionResult handle. */

        RAY_INTERSECTION_RESULT = 45,
        /** \brief Type of Gdml handle. */

        GDML = 46,
        /** \brief Type of GdmlInfoIterator handle. */

        GDML_INFO_ITERATOR = 47,
        /** \brief Type of ArchiveFile handle. */

        ARCHIVE_FILE = 48,
        /** \brief Type of BaseClassWithAnnotations handle. */

        BASE_CLASS_WITH_ANNOTATIONS = 49,
        /** \brief Type of Controller handle. */

        CONTROLLER = 50,
        /** \brief Type of ControllerDescriptionSetupBase handle. */

        CONTROLLER_DESCRIPTION_SETUP_BASE = 51,
        /** \brief Type of ControllerDescription handle. */

        CONTROLLER_DESCRIPTION = 52,
        /** \brief Type of ControllerSetup handle. */

        CONTROLLER_SETUP = 53,
        /** \brief Type of Channel handle. */

        CHANNEL = 54,
        /** \brief Type of SimulationResult handle. */

        SIMULATION_RESULT = 55,
        /** \brief Type of MachineComponent handle. */

        MACHINE_COMPONENT = 56,
        /** \brief Type of InverseKinematics handle. */

        INVERSE_KINEMATICS = 57,
        /** \brief Type of Dump handle. */

        DUMP = 58,
        /** \brief Type of NodeTrace handle. */

        NODE_TRACE = 59,
        /** \brief Type of invalid handle. */

        INVALID_HANDLE = 60,
    }

}
