/*
 * Finds the wrapper class for a native engine handle, creates engine objects for wrapper types,
 * and gives the raw wrapper methods a shared way to store and read named values on the engine
 * object behind a wrapper. Values pass through ToNative on the way in, so wrappers travel as
 * handles, and through As and Convert on the way out, so handles become wrappers again. Keyed
 * collections are not native: each Map operation reads the whole entry list stored under "Map:"
 * plus the name, changes it in memory and writes it all back. The geometry helpers build a solid's
 * or workpiece's bounding box from its stored "Create" and "Pos" values.
 */
using System;
using System.Linq;
using BrateTor.SimNCMachineApi;

namespace BrateTor.SimNCApiBasics
{
    public abstract partial class BaseClass
    {
        /// <summary>
        /// The wrapper type for a native handle: its handle kind, and for machine nodes its node
        /// kind. Null when the handle is unknown.
        /// </summary>
        private static Type GetObjectType(UInt32 i_handle)
        {
            int handleType;
            // If the engine does not recognise the handle, no type is returned.
            if (Native.BS_GetHandleType(i_handle, out handleType) != BS_Result.BS_SUCCESS)
                return null;
            // Machine nodes are resolved by their node kind, because the reflected map below
            // leaves out every MachineNodeBase type.
            if (handleType == (int)EHandleType.MACHINE_NODE)
            {
                BSMACHINE_MachineNodeType nodeType;
                Native.BS_GetMachineNodeType(i_handle, out nodeType);
                return GetMachineNodeType(nodeType);
            }
            Type found;
            return s_wrapperTypes.Value.TryGetValue(handleType, out found) ? found : null;
        }

        /// <summary>Handle kind of each wrapper type that is not a machine node.</summary>
        private static readonly Lazy<System.Collections.Generic.Dictionary<int, Type>> s_wrapperTypes =
            new Lazy<System.Collections.Generic.Dictionary<int, Type>>(() =>
            {
                // The map is built by reflection only once, on its first use.
                var map = new System.Collections.Generic.Dictionary<int, Type>();
                foreach (Type t in typeof(BaseClass).Assembly.GetTypes()
                    .Where(t => !t.IsAbstract && typeof(BaseClass).IsAssignableFrom(t) && !typeof(MachineNodeBase).IsAssignableFrom(t)))
                {
                    // Each candidate class is constructed through its parameterless constructor so
                    // its HandleType can be read, and any class without such a constructor is
                    // skipped.
                    BaseClass probe = NewWrapper(t);
                    if (probe == null) continue;
                    int kind = (int)probe.HandleType;
                    // The most general wrapper of a kind wins, so a handle maps to its own class.
                    Type known;
                    // For example, if A and a subclass B both report kind 5, then B seen first
                    // gives map[5]=B, and A replaces it because A is assignable from B. If A is
                    // seen first, B does not replace it, so the result is A either way.
                    if (!map.TryGetValue(kind, out known) || t.IsAssignableFrom(known))
                        map[kind] = t;
                }
                return map;
            });

        private static BaseClass NewWrapper(Type t)
        {
            // Finds a public or non-public instance constructor that takes no arguments; null when
            // there is none.
            var ctor = t.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
                null, Type.EmptyTypes, null);
            return ctor == null ? null : (BaseClass)ctor.Invoke(null);
        }

        /// <summary>Makes a native object for the wrapper type T and hands back its wrapper.</summary>
        internal static EResult CreateNative<T>(out T o_object)
            where T : BaseClass
        {
            // Cleared first so that every early return leaves the output null.
            o_object = null;
            BaseClass probe = NewWrapper(typeof(T));
            if (probe == null)
                return EResult.ERROR_WRONG_TYPE;
            UInt32 handle;
            if (probe is MachineNodeBase)
            {
                // Searches node numbers 0 to 22 for the one whose wrapper is T. FirstOrDefault
                // yields 0 when none matches, so the next line checks the result again instead of
                // creating a node of kind 0 for the wrong type.
                int nodeType = Enumerable.Range(0, 23).FirstOrDefault(n => GetMachineNodeType((BSMACHINE_MachineNodeType)n) == typeof(T));
                if (GetMachineNodeType((BSMACHINE_MachineNodeType)nodeType) != typeof(T))
                    return EResult.ERROR_WRONG_TYPE;
                handle = Native.BS_CreateMachineNode(nodeType);
            }
            else
            {
                // Other wrappers are created from the handle kind their probe reports.
                handle = Native.BS_CreateObject((int)probe.HandleType);
            }
            // The output wrapper and the status both come from GetObject for the new handle.
            return GetObject(out o_object, handle);
        }
    }

    /// <summary>
    /// What the raw wrapper methods share: they keep and read values on the engine object behind
    /// a wrapper, make and copy engine objects, and turn stored values back into wrapper types.
    /// </summary>
    internal static partial class EngineValues
    {
        private static object ToNative(object value)
        {
            // A wrapper becomes its handle. In a wrapper array each element becomes its handle,
            // and a null element becomes UInt32.MaxValue. Any other value passes through
            // unchanged.
            BaseClass b = value as BaseClass;
            if (b != null)
                return b.Handle;
            BaseClass[] array = value as BaseClass[];
            if (array != null)
                return array.Select(x => x == null ? UInt32.MaxValue : x.Handle).ToArray();
            return value;
        }

        private static object[] ToNative(object[] values)
        {
            // A null argument list becomes an empty array, so the callers' Take, Skip and Length
            // calls still work.
            return values == null ? new object[0] : values.Select(ToNative).ToArray();
        }

        public static EResult Check(BaseClass i_object)
        {
            // The status is the engine's handle-type query on the wrapper's handle, cast to
            // EResult. Operations that change nothing in the engine use it as their result.
            return (EResult)Native.BS_GetHandleType(i_object.Handle, out int _);
        }

        /// <summary>The engine object behind a wrapper; the engine-wide settings for null.</summary>
        private static uint HandleOf(BaseClass i_object)
        {
            // ReferenceEquals tests the reference itself, so no overloaded == operator can change
            // the null test.
            return Object.ReferenceEquals(i_object, null) ? Native.GlobalHandle : i_object.Handle;
        }

        /// <summary>Keeps values on the object; the first i_keys of them select the part they belong to.</summary>
        public static EResult Set(BaseClass i_object, string i_name, int i_keys, params object[] i_args)
        {
            object[] args = ToNative(i_args);
            // For example, Set(o, "Pos", 1, a, b, c) sends [a] as keys and [b, c] as values.
            // Splitting happens after conversion, so wrappers in either part arrive as handles.
            return (EResult)Native.BS_SetValues(HandleOf(i_object), i_name, args.Take(i_keys).ToArray(), args.Skip(i_keys).ToArray());
        }

        public static EResult Get(BaseClass i_object, string i_name, object[] i_keys, out object[] o_values)
        {
            // The keys are converted, but o_values keeps the engine's raw objects; callers decode
            // them with As.
            return (EResult)Native.BS_GetValues(HandleOf(i_object), i_name, ToNative(i_keys), out o_values);
        }

        /// <summary>Value i of a stored set as T: handles become wrappers, integers booleans or enums.</summary>
        public static T As<T>(object[] i_values, int i)
        {
            // A null array, an index past the end or a null value gives default(T). For example,
            // As<double>(v, 1) with a one-element v gives 0.0.
            if (i_values == null || i >= i_values.Length || i_values[i] == null)
                return default(T);
            object x = i_values[i];
            if (x is T)
                return (T)x;
            return (T)Convert(x, typeof(T));
        }

        private static object Convert(object x, Type t)
        {
            // A handle becomes a wrapper through GetObject. If that wrapper is not of the
            // requested type, the result is null.
            if (typeof(BaseClass).IsAssignableFrom(t))
            {
                BaseClass o;
                BaseClass.GetObject(out o, System.Convert.ToUInt32(x));
                return t.IsInstanceOfType(o) ? o : null;
            }
            // Any nonzero integer reads as true.
            if (t == typeof(bool))
                return System.Convert.ToInt64(x) != 0;
            if (t.IsEnum)
                return Enum.ToObject(t, System.Convert.ToInt64(x));
            // Arrays are converted element by element with the same rules, and null elements stay
            // null.
            if (t.IsArray && x is Array)
            {
                Array from = (Array)x;
                Array to = Array.CreateInstance(t.GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++)
                    to.SetValue(from.GetValue(i) == null ? null : Convert(from.GetValue(i), t.GetElementType()), i);
                return to;
            }
            if (x is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
                return System.Convert.ChangeType(x, t);
            // When nothing else fits, a value type gets its default instance and a reference type
            // gets null.
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        /// <summary>Makes an engine object for T and keeps the creation inputs on it.</summary>
        public static EResult Create<T>(out T o_object, params object[] i_inputs)
            where T : BaseClass
        {
            EResult result = BaseClass.CreateNative(out o_object);
            // The inputs are kept under "Create" only after a successful creation. ObjectBox reads
            // them back from there.
            if (result == EResult.SUCCESS && i_inputs.Length > 0)
                result = (EResult)Native.BS_SetValues(o_object.Handle, "Create", null, ToNative(i_inputs));
            return result;
        }

        /// <summary>Copies the engine object (its values and its subtree) behind a wrapper.</summary>
        public static EResult Clone<T>(BaseClass i_object, out T o_copy)
            where T : BaseClass
        {
            o_copy = null;
            UInt32 copy;
            EResult result = (EResult)Native.BS_CloneObject(i_object.Handle, out copy);
            // On failure the engine's result is returned and o_copy stays null.
            if (result != EResult.SUCCESS)
                return result;
            return BaseClass.GetObject(out o_copy, copy);
        }
            #region Keyed collections

        private static object[][] Entries(BaseClass i_object, string i_name)
        {
            object[] values;
            // An entry is an object[] of keys followed by values, and the entries are stored as
            // one value list. The read status is not checked, so a missing list gives no entries.
            Native.BS_GetValues(HandleOf(i_object), "Map:" + i_name, null, out values);
            return values == null ? new object[0][] : values.Cast<object[]>().ToArray();
        }

        private static EResult SetEntries(BaseClass i_object, string i_name, System.Collections.Generic.IEnumerable<object[]> i_entries)
        {
            // Every write replaces the whole list.
            return (EResult)Native.BS_SetValues(HandleOf(i_object), "Map:" + i_name, null, i_entries.Cast<object>().ToArray());
        }

        private static bool KeysMatch(object[] i_entry, object[] i_keys)
        {
            // This is a prefix match: an entry matches when its first keys.Length elements equal
            // the keys under Object.Equals, so boxed numbers compare by value. Empty keys match
            // every entry, and keys longer than the entry never match.
            return i_keys.Length <= i_entry.Length && i_keys.Select((k, i) => Object.Equals(k, i_entry[i])).All(b => b);
        }

        /// <summary>Adds an entry (keys first, then values), replacing the one with the same i_keys keys.</summary>
        public static EResult MapAdd(BaseClass i_object, string i_name, int i_keys, params object[] i_entry)
        {
            object[] entry = ToNative(i_entry);
            object[] keys = entry.Take(i_keys).ToArray();
            // For example, with entries [[1,"a"],[2,"b"]], MapAdd(o, n, 1, 2, "c") replaces the
            // second entry, giving [[1,"a"],[2,"c"]]. MapAdd(o, n, 1, 3, "d") appends a new entry
            // instead.
            var entries = Entries(i_object, i_name).ToList();
            int index = entries.FindIndex(e => KeysMatch(e, keys));
            if (index >= 0) entries[index] = entry; else entries.Add(entry);
            return SetEntries(i_object, i_name, entries);
        }

        public static EResult MapRemove(BaseClass i_object, string i_name, params object[] i_keys)
        {
            object[] keys = ToNative(i_keys);
            var entries = Entries(i_object, i_name).ToList();
            // Every matching entry is removed. If none matches, the stored list is not written.
            if (entries.RemoveAll(e => KeysMatch(e, keys)) == 0)
                return EResult.WARNING_NO_SUCH_ELEMENT;
            return SetEntries(i_object, i_name, entries);
        }

        public static EResult MapExist(BaseClass i_object, string i_name, out bool o_exists, params object[] i_keys)
        {
            object[] keys = ToNative(i_keys);
            o_exists = Entries(i_object, i_name).Any(e => KeysMatch(e, keys));
            return Check(i_object);
        }

        public static EResult MapCount(BaseClass i_object, string i_name, out uint o_count)
        {
            o_count = (uint)Entries(i_object, i_name).Length;
            return Check(i_object);
        }

        /// <summary>Appends an element (its inputs) to a container and gives its index.</summary>
        public static EResult ListAdd(BaseClass i_object, string i_name, out uint o_index, params object[] i_element)
        {
            object[] values;
            Native.BS_GetValues(HandleOf(i_object), "List:" + i_name, null, out values);
            values = values ?? new object[0];
            // The new element's index is the old count, so an element added to a list of three
            // gets index 3. The element's converted inputs are stored as one array.
            o_index = (uint)values.Length;
            return (EResult)Native.BS_SetValues(HandleOf(i_object), "List:" + i_name, null, values.Concat(new object[] { ToNative(i_element) }).ToArray());
        }

        /// <summary>The entry after the one with the given keys; the first entry when i_current is null.</summary>
        public static EResult MapNext(BaseClass i_object, string i_name, object[] i_current, out object[] o_entry)
        {
            var entries = Entries(i_object, i_name);
            int index = 0;
            if (i_current != null)
            {
                object[] keys = ToNative(i_current);
                // FindIndex gives -1 when no entry matches, so index 0 here means the current
                // entry was not found.
                index = Array.FindIndex(entries, e => KeysMatch(e, keys)) + 1;
                if (index == 0) { o_entry = null; return EResult.WARNING_NO_SUCH_ELEMENT; }
            }
            // For example, with two entries and i_current matching the second, index is 2, so
            // there is no next entry and the result is a warning.
            o_entry = index < entries.Length ? entries[index] : null;
            return o_entry == null ? EResult.WARNING_NO_SUCH_ELEMENT : Check(i_object);
        }

        /// <summary>The values of the entry with the given keys.</summary>
        public static EResult MapGet(BaseClass i_object, string i_name, object[] i_keys, out object[] o_values)
        {
            object[] keys = ToNative(i_keys);
            object[] entry = Entries(i_object, i_name).FirstOrDefault(e => KeysMatch(e, keys));
            // The values are whatever follows the key count in the entry.
            o_values = entry == null ? null : entry.Skip(keys.Length).ToArray();
            return entry == null ? EResult.WARNING_NO_SUCH_ELEMENT : Check(i_object);
        }

        public static EResult MapAt(BaseClass i_object, string i_name, uint i_index, out object[] o_entry)
        {
            var entries = Entries(i_object, i_name);
            o_entry = i_index < entries.Length ? entries[i_index] : null;
            // Unlike the other lookups, an index out of range returns an error rather than a
            // warning.
            return o_entry == null ? EResult.ERROR_INVALID_INDEX_USED : Check(i_object);
        }

        public static EResult MapIndexOf(BaseClass i_object, string i_name, out uint o_index, params object[] i_keys)
        {
            object[] keys = ToNative(i_keys);
            int index = Array.FindIndex(Entries(i_object, i_name), e => KeysMatch(e, keys));
            // A missing entry gives Global.INVALID_INDEX together with a warning.
            o_index = index < 0 ? Global.INVALID_INDEX : (uint)index;
            return index < 0 ? EResult.WARNING_NO_SUCH_ELEMENT : Check(i_object);
        }

        #endregion

        #region Geometry

        public static BS_Vector3 ToNative(SVector3 v) { return new BS_Vector3(v.X, v.Y, v.Z); }

        public static BS_Point3 ToNativePoint(SPoint3 p) { return new BS_Point3(p.X, p.Y, p.Z); }

        public static BS_Transformation3 ToNative(STransformation3 t)
        {
            // Fields are copied one by one, and FromNative below is the reverse mapping.
            return new BS_Transformation3
            {
                translation = ToNative(t.Translation),
                rotationAxisPoint = ToNativePoint(t.RotationAxisPoint),
                rotationAxisDirection = ToNative(t.RotationAxisDirection),
                rotationAngle = t.RotationAngle,
            };
        }

        public static STransformation3 FromNative(BS_Transformation3 t)
        {
            return new STransformation3(new SVector3(t.translation.x, t.translation.y, t.translation.z),
                new SPoint3(t.rotationAxisPoint.x, t.rotationAxisPoint.y, t.rotationAxisPoint.z),
                new SVector3(t.rotationAxisDirection.x, t.rotationAxisDirection.y, t.rotationAxisDirection.z), t.rotationAngle);
        }

        /// <summary>Widens io_min/io_max by the eight corners of a box moved by a transformation.</summary>
        public static void AddBox(STransformation3 i_transformation, SPoint3 i_min, SPoint3 i_max, ref SPoint3 io_min, ref SPoint3 io_max)
        {
            for (int corner = 0; corner < 8; corner++)
            {
                // Bits 0, 1 and 2 of the corner number pick max over min for X, Y and Z. For
                // example, corner 5 (binary 101) is (max X, min Y, max Z).
                SPoint3 p = new SPoint3((corner & 1) == 0 ? i_min.X : i_max.X, (corner & 2) == 0 ? i_min.Y : i_max.Y, (corner & 4) == 0 ? i_min.Z : i_max.Z);
                SPoint3 q;
                SVector3 a0, a1;
                // Only the moved point q is used; the two transformed axes are ignored.
                Global.XApplyTransformation(i_transformation, p, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, out q, out a0, out a1);
                // Widening by all eight moved corners makes the result an axis-aligned box that
                // encloses a rotated box.
                io_min = new SPoint3(Math.Min(io_min.X, q.X), Math.Min(io_min.Y, q.Y), Math.Min(io_min.Z, q.Z));
                io_max = new SPoint3(Math.Max(io_max.X, q.X), Math.Max(io_max.Y, q.Y), Math.Max(io_max.Z, q.Z));
            }
        }

        /// <summary>
        /// Box of the shape a solid or workpiece description was last given (box, cylinder and
        /// cone along +Z from the origin, sphere about the origin). False for shapes given by
        /// profiles, meshes or files.
        /// </summary>
        public static bool DescriptionBox(BaseClass i_description, out SPoint3 o_min, out SPoint3 o_max)
        {
            // When the result is false, both outputs are zero.
            o_min = o_max = new SPoint3(0.0, 0.0, 0.0);
            if (Object.ReferenceEquals(i_description, null))
                return false;
            string shape = Native.BS_LatestOf(i_description.Handle, "Box", "Cylinder", "Cone", "Sphere", "FaceMesh", "FaceMeshFile", "StlFile",
                "ProfileRevolve", "ProfileSweep", "ProfileTaperSweep", "ProfileCylindricalSweep");
            object[] v;
            // If none of the shape values was set, shape is null and the read uses the empty name.
            // The switch then falls to its default case.
            Native.BS_GetValues(i_description.Handle, shape ?? "", null, out v);
            double r;
            switch (shape)
            {
                case "Box":
                    o_min = As<SPoint3>(v, 0);
                    o_max = As<SPoint3>(v, 1);
                    return true;
                case "Cylinder":
                    // Cylinder values are height then radius. For example, height 10 and radius 2
                    // give the box from (-2,-2,0) to (2,2,10).
                    r = As<double>(v, 1);
                    o_min = new SPoint3(-r, -r, 0.0);
                    o_max = new SPoint3(r, r, As<double>(v, 0));
                    return true;
                case "Cone":
                    // A cone is bounded by the larger of its two radii.
                    r = Math.Max(As<double>(v, 1), As<double>(v, 2));
                    o_min = new SPoint3(-r, -r, 0.0);
                    o_max = new SPoint3(r, r, As<double>(v, 0));
                    return true;
                case "Sphere":
                    r = As<double>(v, 0);
                    o_min = new SPoint3(-r, -r, -r);
                    o_max = new SPoint3(r, r, r);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Box of a solid or workpiece: the box of the description it was made from for the
        /// model (a solid keeps one for collision and one for rendering), placed at its position.
        /// </summary>
        public static bool ObjectBox(BaseClass i_object, BrateTor.SimNCCoreApi.EModel i_model, out SPoint3 o_min, out SPoint3 o_max)
        {
            object[] created;
            Native.BS_GetValues(i_object.Handle, "Create", null, out created);
            // Only a Solid in the render model reads the second creation input; every other case
            // reads the first.
            int index = i_object is BrateTor.SimNCCoreApi.Solid && i_model == BrateTor.SimNCCoreApi.EModel.RENDER ? 1 : 0;
            BaseClass description = As<BaseClass>(created, index);
            SPoint3 min, max;
            // The bounds start inverted, so the first corner added sets both. If the description
            // gives no box, they are returned still inverted.
            o_min = new SPoint3(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            o_max = new SPoint3(Double.MinValue, Double.MinValue, Double.MinValue);
            if (!DescriptionBox(description, out min, out max))
                return false;
            object[] pos;
            Native.BS_GetValues(i_object.Handle, "Pos", null, out pos);
            // Without a stored position the box stays in place. Otherwise it is moved from the
            // origin frame to the stored point and axes.
            STransformation3 place = pos == null ? STransformation3.IDENTITY
                : Global.XCalcTransformation(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, SVector3.X_AXIS_POS, As<SPoint3>(pos, 0), As<SVector3>(pos, 1), As<SVector3>(pos, 2));
            AddBox(place, min, max, ref o_min, ref o_max);
            return true;
        }

        #endregion
    }
}
