// Stand-in for the native SimNC machining-simulation engine. The real engine is a closed
// native library linked into the wrapper assembly; this managed replacement keeps the state
// the wrapper reads back (handles and their kinds, named values set on objects, the machine
// node tree, transformations) and answers plainly for what it does not model.
// The entry points are static members of this class; callers reach them through their own
// names for the native module (Module1, NativeMethods, ...), which derive from it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimNCEngine
{
    public abstract partial class Native
    {
        protected Native()
        {
        }

        /// <summary>The handle value that stands for "no object".</summary>
        public const uint NoHandle = UInt32.MaxValue;

        /// <summary>Handle kind of machine nodes (EHandleType.MACHINE_NODE).</summary>
        public const int MachineNodeHandleType = 41;

        private sealed class Obj
        {
            public int Type;
            public int NodeType = -1;
            public uint Parent = NoHandle;
            public readonly List<uint> Children = new List<uint>();
            public readonly Dictionary<string, object[]> Values = new Dictionary<string, object[]>();
            public readonly Dictionary<string, long> Stamps = new Dictionary<string, long>();
        }

        private static long s_stamp;

        private static readonly Dictionary<uint, Obj> s_objects = new Dictionary<uint, Obj> { { GlobalHandle, new Obj { Type = -1 } } };

        /// <summary>The object that holds the engine-wide settings.</summary>
        public const uint GlobalHandle = 0;
        private static uint s_nextHandle = 1;
        private static readonly object s_lock = new object();

        private static Obj Find(uint h)
        {
            Obj o;
            return s_objects.TryGetValue(h, out o) ? o : null;
        }

        private static string Key(string name, object[] keys)
        {
            if (keys == null || keys.Length == 0)
                return name;
            return name + "|" + string.Join("|", keys.Select(KeyPart));
        }

        private static string KeyPart(object k)
        {
            if (k == null) return "";
            if (k is bool) return (bool)k ? "1" : "0";
            if (k is Enum || k is IConvertible && !(k is string) && !(k is double) && !(k is float))
                return Convert.ToInt64(k).ToString();
            return k.ToString();
        }

        #region Handles

        /// <summary>Makes a new object of the given handle kind and returns its handle.</summary>
        public static uint BS_CreateObject(int handleType)
        {
            lock (s_lock)
            {
                uint h = s_nextHandle++;
                s_objects[h] = new Obj { Type = handleType };
                return h;
            }
        }

        /// <summary>Makes a new machine node of the given node kind.</summary>
        public static uint BS_CreateMachineNode(int nodeType)
        {
            uint h = BS_CreateObject(MachineNodeHandleType);
            s_objects[h].NodeType = nodeType;
            return h;
        }

        /// <summary>Copies an object's values and its subtree into a new object of the same kind.</summary>
        public static BS_Result BS_CloneObject(uint h, out uint o_copy)
        {
            o_copy = NoHandle;
            Obj o = Find(h);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            o_copy = BS_CreateObject(o.Type);
            Obj c = s_objects[o_copy];
            c.NodeType = o.NodeType;
            foreach (var kv in o.Values)
                c.Values[kv.Key] = (object[])kv.Value.Clone();
            foreach (var kv in o.Stamps)
                c.Stamps[kv.Key] = kv.Value;
            foreach (uint child in o.Children.ToArray())
            {
                uint childCopy;
                BS_CloneObject(child, out childCopy);
                BS_AddChild(o_copy, childCopy);
            }
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_Destroy(uint h)
        {
            lock (s_lock)
            {
                Obj o = Find(h);
                if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
                if (o.Parent != NoHandle && Find(o.Parent) != null)
                    s_objects[o.Parent].Children.Remove(h);
                foreach (uint c in o.Children)
                    s_objects[c].Parent = NoHandle;
                s_objects.Remove(h);
                return BS_Result.BS_SUCCESS;
            }
        }

        /// <summary>Destroys an object together with everything below it.</summary>
        public static BS_Result bsMachine_DestroyRecursive(uint h)
        {
            lock (s_lock)
            {
                Obj o = Find(h);
                if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
                foreach (uint c in o.Children.ToArray())
                    bsMachine_DestroyRecursive(c);
                return BS_Destroy(h);
            }
        }

        public static BS_Result BS_HandleIsValid(uint h, BS_HandleType type)
        {
            Obj o = Find(h);
            return o != null && o.Type == (int)type ? BS_Result.BS_SUCCESS : BS_Result.BS_ERROR_INVALID_HANDLE_USED;
        }

        public static BS_Result BS_GetHandleType(uint h, out int o_type)
        {
            Obj o = Find(h);
            o_type = o == null ? -1 : o.Type;
            return o == null ? BS_Result.BS_ERROR_INVALID_HANDLE_USED : BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_GetMachineNodeType(uint h, out BSMACHINE_MachineNodeType o_type)
        {
            Obj o = Find(h);
            o_type = (BSMACHINE_MachineNodeType)(o == null ? -1 : o.NodeType);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            return o.NodeType < 0 ? BS_Result.BS_ERROR_WRONG_TYPE : BS_Result.BS_SUCCESS;
        }

        /// <summary>All live handles, oldest first.</summary>
        public static uint[] BS_GetAllHandles()
        {
            lock (s_lock)
                return s_objects.Keys.OrderBy(h => h).ToArray();
        }

        #endregion

        #region Values

        /// <summary>
        /// Keeps values on an object under a name and, where the value belongs to a part or
        /// index of the object, under the keys that select it.
        /// </summary>
        public static BS_Result BS_SetValues(uint h, string name, object[] keys, params object[] values)
        {
            Obj o = Find(h);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            o.Values[Key(name, keys)] = values;
            o.Stamps[name] = ++s_stamp;
            return BS_Result.BS_SUCCESS;
        }

        /// <summary>Reads values kept by SetValues; null, with BS_WARNING_NO_SUCH_ELEMENT, when none were set.</summary>
        public static BS_Result BS_GetValues(uint h, string name, object[] keys, out object[] o_values)
        {
            o_values = null;
            Obj o = Find(h);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            return o.Values.TryGetValue(Key(name, keys), out o_values) ? BS_Result.BS_SUCCESS : BS_Result.BS_WARNING_NO_SUCH_ELEMENT;
        }

        /// <summary>
        /// What a native setter does: keeps its values on the object, the first nkeys of them
        /// selecting the part or index they belong to.
        /// </summary>
        protected static BS_Result SetNative(object h, string name, int nkeys, params object[] args)
        {
            return BS_SetValues(ToHandle(h), name, args.Take(nkeys).ToArray(), args.Skip(nkeys).ToArray());
        }

        /// <summary>What an entry point that the stand-in does not model answers: the handle's validity.</summary>
        /// <summary>Forgets the values kept under a name on the object.</summary>
        protected static BS_Result RemoveValues(object h, string name)
        {
            Obj o = Find(ToHandle(h));
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            foreach (string k in o.Values.Keys.Where(k => k == name || k.StartsWith(name + "|")).ToArray())
                o.Values.Remove(k);
            return BS_Result.BS_SUCCESS;
        }

        protected static BS_Result SetGlobal(string name, params object[] args)
        {
            return BS_SetValues(GlobalHandle, name, null, args);
        }

        protected static BS_Result CheckHandle(object h)
        {
            return Find(ToHandle(h)) != null ? BS_Result.BS_SUCCESS : BS_Result.BS_ERROR_INVALID_HANDLE_USED;
        }

        private static uint ToHandle(object h)
        {
            return h is IntPtr ? (uint)((IntPtr)h).ToInt64() : Convert.ToUInt32(h);
        }

        /// <summary>Of the given value names, the one set last on the object; null when none was set.</summary>
        public static string BS_LatestOf(uint h, params string[] names)
        {
            Obj o = Find(h);
            if (o == null) return null;
            long stamp;
            return names.Where(n => o.Stamps.TryGetValue(n, out stamp)).OrderByDescending(n => o.Stamps[n]).FirstOrDefault();
        }

        /// <summary>Reads one value kept by SetValues, or the given default.</summary>
        public static T BS_GetValue<T>(uint h, string name, T defaultValue)
        {
            object[] v;
            BS_GetValues(h, name, null, out v);
            return v != null && v.Length > 0 && v[0] is T ? (T)v[0] : defaultValue;
        }

        #endregion

        #region Node tree

        public static BS_Result BS_AddChild(uint parent, uint child)
        {
            lock (s_lock)
            {
                Obj p = Find(parent), c = Find(child);
                if (p == null || c == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
                // A node can't become a child of itself or of one of its descendants.
                for (uint a = parent; a != NoHandle; a = s_objects[a].Parent)
                    if (a == child) return BS_Result.BS_ERROR_TREE_STRUCTURE;
                if (c.Parent != NoHandle && Find(c.Parent) != null)
                    s_objects[c.Parent].Children.Remove(child);
                p.Children.Add(child);
                c.Parent = parent;
                return BS_Result.BS_SUCCESS;
            }
        }

        public static BS_Result BS_InsertChild(uint parent, uint child, uint index)
        {
            BS_Result r = BS_AddChild(parent, child);
            if (r != BS_Result.BS_SUCCESS) return r;
            List<uint> children = s_objects[parent].Children;
            children.Remove(child);
            children.Insert((int)Math.Min(index, (uint)children.Count), child);
            return r;
        }

        /// <summary>Takes a node out of its parent; it and its subtree stay alive.</summary>
        public static BS_Result BS_Detach(uint child)
        {
            Obj c = Find(child);
            if (c == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            if (c.Parent != NoHandle && Find(c.Parent) != null)
                s_objects[c.Parent].Children.Remove(child);
            c.Parent = NoHandle;
            return BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_GetParent(uint h, out uint o_parent)
        {
            Obj o = Find(h);
            o_parent = o == null ? NoHandle : o.Parent;
            return o == null ? BS_Result.BS_ERROR_INVALID_HANDLE_USED : BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_GetChildren(uint h, out uint[] o_children)
        {
            Obj o = Find(h);
            o_children = o == null ? new uint[0] : o.Children.ToArray();
            return o == null ? BS_Result.BS_ERROR_INVALID_HANDLE_USED : BS_Result.BS_SUCCESS;
        }

        public static BS_Result BS_GetRoot(uint h, out uint o_root)
        {
            o_root = NoHandle;
            Obj o = Find(h);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            o_root = h;
            while (s_objects[o_root].Parent != NoHandle)
                o_root = s_objects[o_root].Parent;
            return BS_Result.BS_SUCCESS;
        }

        /// <summary>
        /// Nodes below h (h itself included when asked), depth first, whose "MachineNodeName" value matches
        /// the pattern; '*' stands for any run of characters and '?' for one.
        /// </summary>
        public static BS_Result BS_FindByName(uint h, string pattern, bool includeSelf, out uint[] o_found)
        {
            var found = new List<uint>();
            Obj o = Find(h);
            if (o == null) { o_found = new uint[0]; return BS_Result.BS_ERROR_INVALID_HANDLE_USED; }
            var rx = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(pattern ?? "")
                .Replace("\\*", ".*").Replace("\\?", ".") + "$");
            Action<uint, bool> walk = null;
            walk = (n, self) =>
            {
                if (self && rx.IsMatch(BS_GetValue<string>(n, "MachineNodeName", "") ?? "")) found.Add(n);
                foreach (uint c in s_objects[n].Children) walk(c, true);
            };
            walk(h, includeSelf);
            o_found = found.ToArray();
            return found.Count > 0 ? BS_Result.BS_SUCCESS : BS_Result.BS_WARNING_NO_SUCH_ELEMENT;
        }

        public static BS_Result bsMachine_MachineNodeParentBaseAddChild(uint h, uint child)
        {
            return BS_AddChild(h, child);
        }

        public static BS_Result bsMachine_MachineNodeParentBaseRemoveChild(uint h, uint child)
        {
            Obj c = Find(child);
            if (Find(h) == null || c == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            return c.Parent == h ? BS_Detach(child) : BS_Result.BS_ERROR_TREE_STRUCTURE;
        }

        public static BS_Result bsMachine_MachineNodeParentBaseRemoveAllChildren(uint h)
        {
            Obj o = Find(h);
            if (o == null) return BS_Result.BS_ERROR_INVALID_HANDLE_USED;
            foreach (uint c in o.Children.ToArray())
                BS_Detach(c);
            return BS_Result.BS_SUCCESS;
        }

        /// <summary>A face mesh keeps its vertices, normals and faces as values.</summary>
        public static BS_Result bsCore_FaceMeshClear(uint h)
        {
            RemoveValues(h, "Vertices");
            RemoveValues(h, "Normals");
            return RemoveValues(h, "Faces");
        }

        public static BS_Result bsCore_FaceMeshRemoveNormals(uint h)
        {
            return RemoveValues(h, "Normals");
        }

        /// <summary>A machine description holds its root node as its one child.</summary>
        public static BS_Result bsMachine_MachineDescriptionSetRootNode(uint h, uint root)
        {
            BS_Result r = bsMachine_MachineNodeParentBaseRemoveAllChildren(h);
            return r != BS_Result.BS_SUCCESS || root == NoHandle ? r : BS_AddChild(h, root);
        }

        #endregion

        #region Licence

        /// <summary>The engine starts unlicensed; no key makes it licensed.</summary>
        public static BS_Result BS_InitSimNCApis(string i_licenseInfo, string i_authenticationKey, string i_logFolder)
        {
            return BS_Result.BS_ERROR_LICENSE_MISSING_OR_INVALID;
        }

        public static BS_Result BS_GetLicenseInfo(out string o_licenseInfo)
        {
            o_licenseInfo = "unlicensed stand-in of the simulation engine";
            return BS_Result.BS_ERROR_LICENSE_MISSING_OR_INVALID;
        }

        public static BS_Result bsMachine_GdmlCheckLicense(uint h)
        {
            return BS_Result.BS_ERROR_LICENSE_MISSING_OR_INVALID;
        }

        public static BS_Result BS_GetVersionInfo(out uint o_major, out uint o_minor, out uint o_patch, out uint o_build, out string o_moduleName)
        {
            o_major = 0; o_minor = 0; o_patch = 0; o_build = 0;
            o_moduleName = "SimNCEngine stand-in";
            return BS_Result.BS_SUCCESS;
        }

        #endregion
    }
}
