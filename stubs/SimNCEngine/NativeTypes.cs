// Stand-in for the native SimNC engine's C types (result codes, handle kinds and the
// enumerations its entry points take). The wrapper casts its managed enums to these by
// value, so each one keeps the same integer as its managed counterpart; only the members
// the callers name are spelled out.
using System;

namespace SimNCEngine
{
    public enum BS_Result : int
    {
        BS_SUCCESS = 0,
        BS_ERROR_NOT_IMPLEMENTED = 0x40000002,
        BS_ERROR_LICENSE_MISSING_OR_INVALID = 0x40000003,
        BS_ERROR_INVALID_HANDLE_USED = 0x40000006,
        BS_ERROR_INVALID_INDEX_USED = 0x40000007,
        BS_ERROR_BAD_PARAMETER = 0x40000009,
        BS_ERROR_IO = 0x4000000B,
        BS_ERROR_WRONG_TYPE = 0x4000000E,
        BS_ERROR_TREE_STRUCTURE = 0x40000015,
        BS_WARNING_EMPTY_BBOX = 0x20000003,
        BS_WARNING_NO_SUCH_ELEMENT = 0x20000008,
    }

    public enum BSCONTROLLER_Result : int
    {
        BSCONTROLLER_SUCCESS = 0,
        BSCONTROLLER_ERROR_TBB_NOT_UP_TO_DATE = 0x40000000,
    }

    /// <summary>Object kinds, numbered like the wrapper's EHandleType.</summary>
    public enum BS_HandleType : int { }

    public enum BS_ClippingMode : int { }
    public enum BS_OutlineMode : int { }
    public enum BS_Tech : int { }
    public enum BS_ToolType : int { }
    public enum BSCORE_Model : int { }
    public enum BSCORE_ModelState : int { }
    public enum BSCORE_ToolPart : int { }
    public enum BSCORE_CollisionObject : int { }
    public enum BSCORE_CollisionType : int { }
    public enum BSCORE_CollisionEvent : int { }
    public enum BSCORE_CutEvent : int { }
    public enum BSMACHINE_ClampType : int { }
    public enum BSMACHINE_ClampCheckType : int { }
    public enum BSMACHINE_CollisionIgnoreLevel : int { }
    public enum BSMACHINE_DirectDriveType : int { }
    public enum BSMACHINE_SimulationMode : int { }
    public enum BSMACHINE_MagazineType : int { }
    public enum BSCONTROLLER_AxisMotionType : int { }
    public enum BSCONTROLLER_AxisUsageMode : int { }
    public enum BSCONTROLLER_Plane : int { }
    public enum BSCONTROLLER_ProgrammingMode5axis : int { }
    public enum BSCONTROLLER_ToolRadiusCompensationType : int { }
    public enum BSCONTROLLER_ToolRadiusCompensationSmoothFeedMotionType : int { }
    public enum BSGFX_ZoomMode : int { }

    /// <summary>Machine node kinds, numbered like the wrapper's EMachineNodeType.</summary>
    public enum BSMACHINE_MachineNodeType : int
    {
        BSMACHINE_MachineNodeType_Shape = 0,
        BSMACHINE_MachineNodeType_CutterShape = 1,
        BSMACHINE_MachineNodeType_WorkpieceShape = 2,
        BSMACHINE_MachineNodeType_ComponentReference = 3,
        BSMACHINE_MachineNodeType_MacroReference = 4,
        BSMACHINE_MachineNodeType_Magazine = 5,
        BSMACHINE_MachineNodeType_ToolCarrier = 6,
        BSMACHINE_MachineNodeType_Adapter = 7,
        BSMACHINE_MachineNodeType_FixtureAdapter = 8,
        BSMACHINE_MachineNodeType_HolderAdapter = 9,
        BSMACHINE_MachineNodeType_JawAdapter = 10,
        BSMACHINE_MachineNodeType_ToolAdapter = 11,
        BSMACHINE_MachineNodeType_CutterAdapter = 12,
        BSMACHINE_MachineNodeType_WorkpieceAdapter = 13,
        BSMACHINE_MachineNodeType_Workpiece = 14,
        BSMACHINE_MachineNodeType_Holder = 15,
        BSMACHINE_MachineNodeType_Tool = 16,
        BSMACHINE_MachineNodeType_Cutter = 17,
        BSMACHINE_MachineNodeType_Group = 18,
        BSMACHINE_MachineNodeType_Jaw = 19,
        BSMACHINE_MachineNodeType_Fixture = 20,
        BSMACHINE_MachineNodeType_LinearAxis = 21,
        BSMACHINE_MachineNodeType_RotationAxis = 22,
    }

    /// <summary>Opaque window handle of the Win32 headers.</summary>
    public struct HWND__ { }

    /// <summary>
    /// A 4x4 matrix as 16 doubles, row by row. The elements are sixteen fields rather than a
    /// fixed buffer, so copies of the struct (and of structs holding it) carry all of them
    /// under Mono as well.
    /// </summary>
    public unsafe struct S4x4
    {
        private double m0, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, m11, m12, m13, m14, m15;

        public double this[int i]
        {
            get { if ((uint)i >= 16) throw new IndexOutOfRangeException(); fixed (double* p = &m0) return p[i]; }
            set { if ((uint)i >= 16) throw new IndexOutOfRangeException(); fixed (double* p = &m0) p[i] = value; }
        }
    }
}
