/*
 * Provides the managed base for wrappers around native objects, which are referenced by a 32-bit
 * handle. UInt32.MaxValue means no native object is attached. GetObject builds a wrapper of the
 * class that GetObjectType reports for a handle, using reflection, and then writes the handle into
 * it. Equality, hashing and ToString all depend on that handle alone. Dispose(true) releases the
 * native object through FreeObject and returns the wrapper to the detached state. BaseRenderObject
 * and BaseDescription add nothing beyond their place in the hierarchy.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using BrateTor.SimNCMachineApi;

namespace BrateTor.SimNCApiBasics
{
    public abstract partial class BaseClass : IDisposable
    {
        /// <summary>
        /// Native handle of the wrapped object. UInt32.MaxValue is the detached state set by the
        /// constructor and by FreeObject, and Equals, both operators, GetHashCode and ToString read
        /// this field directly.
        /// </summary>
        private UInt32 m_Handle;

        /// <summary>
        /// The kind of native object each subclass wraps; IsValid passes it to the native check and
        /// ToString prints it.
        /// </summary>
        public abstract EHandleType HandleType { get; }

        /// <summary>
        /// Maps a native machine node type to its wrapper class; any value not listed yields null
        /// rather than throwing, so a caller has to check for null.
        /// </summary>
        private static Type GetMachineNodeType(BSMACHINE_MachineNodeType mnt)
        {
            switch (mnt)
            {
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Shape:
                    return typeof(MachineNodeShape);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_CutterShape:
                    return typeof(MachineNodeCutterShape);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_WorkpieceShape:
                    return typeof(MachineNodeWorkpieceShape);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_ComponentReference:
                    return typeof(MachineNodeComponentReference);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_MacroReference:
                    return typeof(MachineNodeMacroReference);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Magazine:
                    return typeof(MachineNodeMagazine);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_ToolCarrier:
                    return typeof(MachineNodeToolCarrier);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Adapter:
                    return typeof(MachineNodeAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_FixtureAdapter:
                    return typeof(MachineNodeFixtureAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_HolderAdapter:
                    return typeof(MachineNodeHolderAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_JawAdapter:
                    return typeof(MachineNodeJawAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_ToolAdapter:
                    return typeof(MachineNodeToolAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_CutterAdapter:
                    return typeof(MachineNodeCutterAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_WorkpieceAdapter:
                    return typeof(MachineNodeWorkpieceAdapter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Workpiece:
                    return typeof(MachineNodeWorkpiece);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Holder:
                    return typeof(MachineNodeHolder);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Tool:
                    return typeof(MachineNodeTool);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Cutter:
                    return typeof(MachineNodeCutter);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Group:
                    return typeof(MachineNodeGroup);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Jaw:
                    return typeof(MachineNodeJaw);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_Fixture:
                    return typeof(MachineNodeFixture);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_LinearAxis:
                    return typeof(MachineNodeLinearAxis);
                case BSMACHINE_MachineNodeType.BSMACHINE_MachineNodeType_RotationAxis:
                    return typeof(MachineNodeRotationAxis);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Starts detached; GetObject attaches a handle after construction by writing m_Handle
        /// directly.
        /// </summary>
        protected BaseClass()
        {
            m_Handle = UInt32.MaxValue;
        }

        private void DisposeDynamicMembers()
        {
        }

        /// <summary>
        /// Releases the native object only when a handle is attached. m_Handle is reset to
        /// UInt32.MaxValue afterwards, so a second call does nothing.
        /// </summary>
        private void FreeObject()
        {
            UInt32 handle = m_Handle;

            if (handle != UInt32.MaxValue)
            {
                Module1.BS_Destroy(handle);
                m_Handle = UInt32.MaxValue;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            BaseClass inCase;
            // A null obj casts to null and is rejected below; an object of an unrelated type
            // throws InvalidCastException on the cast and also yields false.
            try
            {
                inCase = (BaseClass)obj;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            if (inCase == null)
                return false;
            // Wrappers are equal when they hold the same handle, whatever their concrete type; two
            // detached wrappers both hold UInt32.MaxValue and so compare equal.
            return m_Handle == inCase.m_Handle;
        }

        /// <summary>
        /// Uses only the handle, matching Equals, so wrappers of the same native object hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)m_Handle;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(BaseClass a, BaseClass b)
        {
            if (Object.Equals(a, null) && Object.Equals(b, null))
            {
                return true;
            }
            if (Object.Equals(a, null) || Object.Equals(b, null))
            {
                return false;
            }

            return (a.m_Handle == b.m_Handle);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(BaseClass a, BaseClass b)
        {
            if (Object.Equals(a, null) && Object.Equals(b, null))
            {
                return false;
            }
            if (Object.Equals(a, null) || Object.Equals(b, null))
            {
                return true;
            }

            return !(a.m_Handle == b.m_Handle);
        }

        public UInt32 Handle
        {
            get
            {
                int i;
                // this == null goes through the overloaded operator, which is false for any
                // instance this runs on, so the getter yields m_Handle.
                if (this == null)
                    i = -1;
                else
                    i = (Int32)this.m_Handle;
                return (UInt32)i;
            }
        }

        public static EResult GetObject<T>(out T obj, BaseClass handle)
            where T : BaseClass
        {
            // A null wrapper gives a null result with SUCCESS; otherwise the call forwards to the
            // handle overload, which builds a fresh wrapper around the same handle.
            if (handle == null)
            {
                obj = default(T);
                return EResult.SUCCESS;
            }
            UInt32 handle2;
            if (handle == null) handle2 = UInt32.MaxValue;
            else handle2 = handle.m_Handle;

            return BaseClass.GetObject<T>(out obj, handle2);
        }

        public static EResult GetObject<T>(out T obj, UInt32 handle)
            where T : BaseClass
        {
            // obj is set first, so every early return, including the failed cast below, leaves it
            // null.
            obj = default(T);
            // The detached handle is not an error: it maps to a null object with SUCCESS.
            if (handle == UInt32.MaxValue)
            {
                return EResult.SUCCESS;
            }

            var baseType = GetObjectType(handle);

            // A null type from GetObjectType means no wrapper class is known for this handle.
            if (baseType == null)
            {
                return EResult.ERROR_INVALID_HANDLE_USED;
            }

            // Looks for the parameterless instance constructor, protected in most wrappers and
            // public in the others.
            var ctor = baseType.GetConstructor(
              System.Reflection.BindingFlags.Instance
              | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
              null, new Type[] { }, null);

            try
            {
                // If the constructed class is not a T, the cast fails and the call reports an
                // invalid handle with obj still null.
                obj = (T)ctor.Invoke(null);
            }
            catch (InvalidCastException)
            {
                return EResult.ERROR_INVALID_HANDLE_USED;
            }
            // The handle is written only after construction, because the constructor resets
            // m_Handle to UInt32.MaxValue.
            obj.m_Handle = handle;
            return EResult.SUCCESS;
        }

        /// <summary>
        /// Asks the native layer whether the handle is valid for this wrapper's kind. The enum cast
        /// keeps the numeric value, so EHandleType and BS_HandleType must stay numbered alike.
        /// </summary>
        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (Module1.BS_HandleIsValid(this.m_Handle, (BS_HandleType)this.HandleType) == BS_Result.BS_SUCCESS); }

        }

        public override string ToString()
        {
            // Example: handle 42 of kind RAY_INTERSECTION_DESCRIPTION prints "[42]
            // RAY_INTERSECTION_DESCRIPTION"; a detached wrapper shows 4294967295 in the brackets.
            return string.Format("[{0}] {1}", m_Handle, HandleType);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the native object is released through FreeObject; with false,
            // only DisposeDynamicMembers runs and the handle stays attached.
            if (disposing)
            {
                FreeObject();
            }
            else
            {
                DisposeDynamicMembers();
            }
        }

        /// <summary>
        /// Explicit disposal frees the native object and tells the garbage collector that this
        /// instance needs no finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Adds nothing to BaseClass; HandleType stays abstract for concrete render wrappers.
    /// </summary>
    public abstract class BaseRenderObject : BaseClass
    {
        public BaseRenderObject()
            : base()
        {
        }
    }

    /// <summary>
    /// Adds nothing to BaseClass; HandleType stays abstract for concrete description wrappers.
    /// </summary>
    public abstract class BaseDescription : BaseClass
    {
        public BaseDescription()
            : base()
        {
        }
    }
}
