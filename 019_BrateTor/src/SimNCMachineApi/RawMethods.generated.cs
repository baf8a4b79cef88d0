// The raw halves of the wrapper methods: each returns the engine's result code, and the
// throwing X... methods are built on them. Made from the call sites by a script: getters
// read what the matching setters stored on the engine object, Create/Clone make engine
// objects, Add... calls append and answer the index, other calls check the handle, and
// those whose outputs the stand-in engine does not compute answer ERROR_NOT_IMPLEMENTED.
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    partial class BaseClassWithAnnotations
    {
        /// <summary>
        /// Stores i_annotationValue under i_annotationKey in the map named "Annotation".
        /// GetAnnotationValue, ExistAnnotationKey, RemoveAnnotation, GetNumberOfAnnotations and the
        /// first/next key walk all address that same name, so the string must stay identical in
        /// every one of them. If it changes in one place, that method works on a separate map.
        /// </summary>
        public EResult AddAnnotation(string i_annotationKey, string i_annotationValue)
        {
            return EngineValues.MapAdd(this, "Annotation", 1, i_annotationKey, i_annotationValue);
        }

        /// <summary>
        /// Presence comes back in o_annotationExists, not in the returned code. Callers therefore
        /// test the flag as well as the code. The key is the only argument passed after the out
        /// flag.
        /// </summary>
        public EResult ExistAnnotationKey(string i_annotationKey, out bool o_annotationExists)
        {
            return EngineValues.MapExist(this, "Annotation", out o_annotationExists, i_annotationKey);
        }

        /// <summary>
        /// Reads the value stored under "AllAnnotations". That name is separate from the
        /// "Annotation" map filled by AddAnnotation. The whole key/value array is taken from index
        /// 0 of the returned values.
        /// </summary>
        public EResult GetAllAnnotations(out SKeyValuePair[] o_allAnnotationsArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AllAnnotations", null, out lo_values);
            o_allAnnotationsArray = EngineValues.As<SKeyValuePair[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The key is wrapped in a one-element argument array for MapGet, and the value is read
        /// from index 0 of what comes back. The returned code is MapGet's own, passed on unchanged.
        /// </summary>
        public EResult GetAnnotationValue(string i_annotationKey, out string o_annotationValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.MapGet(this, "Annotation", new object[] { i_annotationKey }, out lo_values);
            o_annotationValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Passing null where GetNextAnnotationKey passes the current key is the only difference
        /// between the two calls. The key is taken from index 0 of the returned entry.
        /// </summary>
        public EResult GetFirstAnnotationKey(out string o_firstAnnotationKey)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "Annotation", null, out lo_entry);
            o_firstAnnotationKey = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Walks the map one key at a time. Start with the key from GetFirstAnnotationKey, then
        /// pass each returned key back in as i_currentAnnotationKey. The following key is read from
        /// index 0 of the entry MapNext returns.
        /// </summary>
        public EResult GetNextAnnotationKey(string i_currentAnnotationKey, out string o_nextAnnotationKey)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "Annotation", new object[] { i_currentAnnotationKey }, out lo_entry);
            o_nextAnnotationKey = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Counts entries in the same "Annotation" map that the add, remove and key-walk methods
        /// use. The count can therefore bound a walk started with GetFirstAnnotationKey.
        /// </summary>
        public EResult GetNumberOfAnnotations(out uint o_annotationsCount)
        {
            return EngineValues.MapCount(this, "Annotation", out o_annotationsCount);
        }

        /// <summary>
        /// Removes by key from the "Annotation" map, using the same single-part key that
        /// AddAnnotation stored.
        /// </summary>
        public EResult RemoveAnnotation(string i_annotationKey)
        {
            return EngineValues.MapRemove(this, "Annotation", i_annotationKey);
        }
    }

    partial class MachineNodeWorkpieceAdapter
    {
        /// <summary>
        /// The new adapter arrives only through the out parameter. The returned code is what tells
        /// the caller whether that parameter holds a usable object.
        /// </summary>
        public static EResult Create(out MachineNodeWorkpieceAdapter o_machineNodeWorkpieceAdapter)
        {
            return EngineValues.Create(out o_machineNodeWorkpieceAdapter);
        }
    }

    partial class MachineNodeBase
    {
        /// <summary>
        /// Only the node handle reaches the engine call. i_model, i_faceMesh and the stop-type list
        /// are never passed on, so the face mesh is left exactly as the caller handed it in.
        /// </summary>
        public EResult WriteToFaceMesh(BrateTor.SimNCCoreApi.EModel i_model, BrateTor.SimNCCoreApi.FaceMesh i_faceMesh, EMachineNodeType[] i_stopNodeTypesArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Behaves like the overload above, with an explicit node list in place of stop types.
        /// Again only the handle is checked, and the node list is not read.
        /// </summary>
        public EResult WriteToFaceMesh(BrateTor.SimNCCoreApi.EModel i_model, BrateTor.SimNCCoreApi.FaceMesh i_faceMesh, MachineNodeBase[] i_machineNodeBaseArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Mountings form a key/value map named "Mounting" on the node. It is handled the same way
        /// as annotations: add, test, read, walk, count and remove all address that one name. The 1
        /// passed here is the same number every single-key map add in this file uses.
        /// </summary>
        public EResult AddMounting(string i_mountingKey, string i_mountingValue)
        {
            return EngineValues.MapAdd(this, "Mounting", 1, i_mountingKey, i_mountingValue);
        }

        /// <summary>
        /// Presence is reported in o_value1, not in the code, so callers test both.
        /// </summary>
        public EResult ExistMountingKey(string i_mountingKey, out bool o_value1)
        {
            return EngineValues.MapExist(this, "Mounting", out o_value1, i_mountingKey);
        }

        /// <summary>
        /// The key goes to MapGet in a one-element argument array, and the mounting value is read
        /// from index 0 of the result.
        /// </summary>
        public EResult GetMountingValue(string i_mountingKey, out string o_value1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.MapGet(this, "Mounting", new object[] { i_mountingKey }, out lo_values);
            o_value1 = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Null in place of a current key starts the walk. The first key is index 0 of the returned
        /// entry.
        /// </summary>
        public EResult GetFirstMountingKey(out string o_value0)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "Mounting", null, out lo_entry);
            o_value0 = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Feed the key from GetFirstMountingKey, and then each returned key, back in as
        /// i_currentMountingKey to step through the "Mounting" map.
        /// </summary>
        public EResult GetNextMountingKey(string i_currentMountingKey, out string o_value1)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "Mounting", new object[] { i_currentMountingKey }, out lo_entry);
            o_value1 = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Counts the same "Mounting" map that the add, remove and key-walk methods use.
        /// </summary>
        public EResult GetNumberOfMountings(out uint o_value0)
        {
            return EngineValues.MapCount(this, "Mounting", out o_value0);
        }

        /// <summary>
        /// Removes the entry stored by AddMounting for this key.
        /// </summary>
        public EResult RemoveMounting(string i_mountingKey)
        {
            return EngineValues.MapRemove(this, "Mounting", i_mountingKey);
        }

        /// <summary>
        /// The copy is made by EngineValues.Clone from this handle alone and arrives through the
        /// out parameter named lo_machineNodeBase. Nothing in this class copies fields itself.
        /// </summary>
        public EResult Clone(out MachineNodeBase lo_machineNodeBase)
        {
            return EngineValues.Clone(this, out lo_machineNodeBase);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, without reading i_gdml or i_componentId.
        /// The out node is null, so a caller that skips the code check gets a null node.
        /// </summary>
        public static EResult CreateComponentFromGdml(Gdml i_gdml, string i_componentId, out MachineNodeBase o_value2)
        {
            o_value2 = default(MachineNodeBase);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Only the handle is checked. i_fileName is never passed on, so this call creates or
        /// writes no file.
        /// </summary>
        public EResult ExportAsGdml(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call. lo_writtenBytes is 0 and i_buffer is not
        /// touched.
        /// </summary>
        public EResult ExportAsGdmlIntoMemoryBuffer(SInputMemoryBuffer i_buffer, out ulong lo_writtenBytes)
        {
            lo_writtenBytes = default(ulong);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Like ExportAsGdml: only the handle is checked, and the file name never reaches the
        /// engine call.
        /// </summary>
        public EResult ExportAsJson(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// i_detailLevel is sent as the read's only argument together with the name
        /// "BiggerDetailLevel". The answer is index 0 of the returned values, converted to int.
        /// </summary>
        public EResult GetBiggerDetailLevel(int i_detailLevel, out int lo_detailLevel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BiggerDetailLevel", new object[] { i_detailLevel }, out lo_values);
            lo_detailLevel = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both barriers come from a single read. Index 0 is the error barrier and index 1 the
        /// warning barrier, so stored values {0.5, 2.0} give o_errorBarrier 0.5 and
        /// o_warningBarrier 2.0. i_recursive is sent as the read's only argument.
        /// </summary>
        public EResult GetCollisionBarriers(bool i_recursive, out double o_errorBarrier, out double o_warningBarrier)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionBarriers", new object[] { i_recursive }, out lo_values);
            o_errorBarrier = EngineValues.As<double>(lo_values, 0);
            o_warningBarrier = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Reads the current level from index 0 of the "DetailLevel" values. The minimum and
        /// maximum below are stored under separate names, and nothing in this method keeps the
        /// level between them.
        /// </summary>
        public EResult GetDetailLevel(out int lo_detailLevel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DetailLevel", null, out lo_values);
            lo_detailLevel = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Upper end of the level range, read as an int from index 0 under its own name.
        /// </summary>
        public EResult GetMaximumDetailLevel(out int lo_detailLevel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaximumDetailLevel", null, out lo_values);
            lo_detailLevel = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Lower end of the level range, read the same way as the maximum.
        /// </summary>
        public EResult GetMinimumDetailLevel(out int lo_detailLevel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MinimumDetailLevel", null, out lo_values);
            lo_detailLevel = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Counterpart of GetBiggerDetailLevel. The given level is sent as the read's argument, and
        /// the answer comes from index 0 of "SmallerDetailLevel".
        /// </summary>
        public EResult GetSmallerDetailLevel(int i_detailLevel, out int lo_detailLevel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SmallerDetailLevel", new object[] { i_detailLevel }, out lo_values);
            lo_detailLevel = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call. lo_matches is null, not an empty array, so
        /// a caller that iterates it without checking the code would dereference null.
        /// </summary>
        public static EResult SearchAdapterForContentType(EMachineNodeType i_type, MachineNodeBase i_scopeNode, ESearchScope i_scopeType, out MachineNodeBase[] lo_matches)
        {
            lo_matches = default(MachineNodeBase[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class MachineNodeWorkpiece
    {
        /// <summary>
        /// The workpiece arrives only through the out parameter, and the returned code says whether
        /// it was made.
        /// </summary>
        public static EResult Create(out MachineNodeWorkpiece o_machineNodeWorkpiece)
        {
            return EngineValues.Create(out o_machineNodeWorkpiece);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, with a null array rather than an empty one.
        /// </summary>
        public EResult Split(out MachineNodeWorkpiece[] o_workpieces)
        {
            o_workpieces = default(MachineNodeWorkpiece[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Like Split: i_keepAllParts is never read, and o_workpieces is null on every call.
        /// </summary>
        public EResult SplitAutomatic(bool i_keepAllParts, out MachineNodeWorkpiece[] o_workpieces)
        {
            o_workpieces = default(MachineNodeWorkpiece[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class MachineNodeMacroReference
    {
        /// <summary>
        /// Parameters go into the "MacroParameter" map keyed by name. They are read back by
        /// position through GetMacroParameter, not by name, and counted with
        /// GetNumberOfMacroParameters.
        /// </summary>
        public EResult AddMacroParameter(string i_parameterName, string i_parameterValue)
        {
            return EngineValues.MapAdd(this, "MacroParameter", 1, i_parameterName, i_parameterValue);
        }

        /// <summary>
        /// The new reference arrives through newHandle, and the code reports whether it was made.
        /// </summary>
        public static EResult Create(out MachineNodeMacroReference newHandle)
        {
            return EngineValues.Create(out newHandle);
        }

        /// <summary>
        /// Reads back what SetMacroName stores under "MacroName". No arguments are sent, and the
        /// name is index 0 of the values.
        /// </summary>
        public EResult GetMacroName(out string macroName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MacroName", null, out lo_values);
            macroName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads the entry at position i_index through MapAt. The name is at index 1 of the entry
        /// and the value at index 2, so index 0 of the entry is not used here.
        /// </summary>
        public EResult GetMacroParameter(uint i_index, out string o_parameterName, out string o_parameterValue)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapAt(this, "MacroParameter", i_index, out lo_entry);
            o_parameterName = EngineValues.As<string>(lo_entry, 1);
            o_parameterValue = EngineValues.As<string>(lo_entry, 2);
            return lo_result;
        }

        /// <summary>
        /// Read from index 0 of "MacroVersion" as a double.
        /// </summary>
        public EResult GetMacroVersion(out double o_macroVersion)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MacroVersion", null, out lo_values);
            o_macroVersion = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Counts the same "MacroParameter" map that AddMacroParameter fills. Positions for
        /// GetMacroParameter are picked with this count in mind.
        /// </summary>
        public EResult GetNumberOfMacroParameters(out uint o_numberOfParameters)
        {
            return EngineValues.MapCount(this, "MacroParameter", out o_numberOfParameters);
        }

        /// <summary>
        /// Stored with no leading arguments. GetMacroName reads the same name without arguments and
        /// takes the name from index 0.
        /// </summary>
        public EResult SetMacroName(string i_macroName)
        {
            return EngineValues.Set(this, "MacroName", 0, i_macroName);
        }
    }

    partial class MachineNodeShape
    {
        /// <summary>
        /// The shape node arrives only through newHandle.
        /// </summary>
        public static EResult Create(out MachineNodeShape newHandle)
        {
            return EngineValues.Create(out newHandle);
        }
    }

    partial class RayIntersectionResult
    {
        /// <summary>
        /// The result object arrives through the out parameter, and the code says whether it was
        /// made.
        /// </summary>
        public static EResult Create(out RayIntersectionResult o_rayIntersectionResult)
        {
            return EngineValues.Create(out o_rayIntersectionResult);
        }

        /// <summary>
        /// i_index and i_faceMesh are both sent as read arguments, boxed into one array. Index 0 of
        /// the values is the hit node and index 1 its distance.
        /// </summary>
        public EResult GetIntersection(uint i_index, BrateTor.SimNCCoreApi.FaceMesh i_faceMesh, out MachineNodeBase o_machineNodeBase, out double o_distance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Intersection", new object[] { i_index, i_faceMesh }, out lo_values);
            o_machineNodeBase = EngineValues.As<MachineNodeBase>(lo_values, 0);
            o_distance = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfRayIntersections", not counted from the entries
        /// GetIntersection reads.
        /// </summary>
        public EResult GetNumberOfRayIntersections(out uint o_numberOfRayIntersections)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfRayIntersections", null, out lo_values);
            o_numberOfRayIntersections = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }
    }

    partial class RenderTree
    {
        /// <summary>
        /// The machine is passed as the argument of the engine Create that builds the tree.
        /// </summary>
        public static EResult Create(Machine i_machine, out RenderTree o_renderTree)
        {
            return EngineValues.Create(out o_renderTree, i_machine);
        }

        /// <summary>
        /// Same as the overload above, with a machine description in place of the machine.
        /// </summary>
        public static EResult Create(MachineDescription i_machineDescription, out RenderTree o_renderTree)
        {
            return EngineValues.Create(out o_renderTree, i_machineDescription);
        }

        /// <summary>
        /// Appends the node data and the description as one entry of the "SubsetRenderDescription"
        /// list. The position returned in o_index is the kind of value that
        /// SetSubsetRenderDescription and RemoveSubsetRenderDescription take as i_index.
        /// </summary>
        public EResult AddSubsetRenderDescription(SMachineNodeData i_machineNodeData, BaseRenderDescription i_baseRenderDescription, out uint o_index)
        {
            return EngineValues.ListAdd(this, "SubsetRenderDescription", out o_index, i_machineNodeData, i_baseRenderDescription);
        }

        /// <summary>
        /// The copy is made by EngineValues.Clone from this handle and returned through o_clone.
        /// </summary>
        public EResult Clone(out RenderTree o_clone)
        {
            return EngineValues.Clone(this, out o_clone);
        }

        /// <summary>
        /// Per-node state: i_machineNodeData is the read's argument, the same first argument
        /// SetClippingMode passes. The mode is read from index 0 of the values.
        /// </summary>
        public EResult GetClippingMode(SMachineNodeData i_machineNodeData, out EClippingMode o_clippingMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingMode", new object[] { i_machineNodeData }, out lo_values);
            o_clippingMode = EngineValues.As<EClippingMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Index 0 of the values holds the whole color array. SetClippingPlaneColors passes that
        /// array right after i_machineNodeData.
        /// </summary>
        public EResult GetClippingPlaneColors(SMachineNodeData i_machineNodeData, out SColor[] o_colorsArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlaneColors", new object[] { i_machineNodeData }, out lo_values);
            o_colorsArray = EngineValues.As<SColor[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Normals come from index 0 and distances from index 1, in the order SetClippingPlanes
        /// passes them after i_machineNodeData.
        /// </summary>
        public EResult GetClippingPlanes(SMachineNodeData i_machineNodeData, out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlanes", new object[] { i_machineNodeData }, out lo_values);
            o_normalsArray = EngineValues.As<SVector3[]>(lo_values, 0);
            o_distancesArray = EngineValues.As<double[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfSubsetRenderDescriptions". That is a different name
        /// from the list AddSubsetRenderDescription appends to.
        /// </summary>
        public EResult GetNumberOfSubsetRenderDescriptions(SMachineNodeData i_machineNodeData, out uint o_number)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfSubsetRenderDescriptions", new object[] { i_machineNodeData }, out lo_values);
            o_number = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The outline mode for the node is index 0 of the "Outline" values, matching the position
        /// of i_outlineMode in SetOutline.
        /// </summary>
        public EResult GetOutline(SMachineNodeData i_machineNodeData, out EOutlineMode o_outlineMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Outline", new object[] { i_machineNodeData }, out lo_values);
            o_outlineMode = EngineValues.As<EOutlineMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four values are read in the order SetOutlineProperties passes them after
        /// i_machineNodeData: edge angle at 0, line width at 1, color at 2 and transparency at 3.
        /// The i_force the setter passes last is not read back.
        /// </summary>
        public EResult GetOutlineProperties(SMachineNodeData i_machineNodeData, out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OutlineProperties", new object[] { i_machineNodeData }, out lo_values);
            o_edgeAngle = EngineValues.As<double>(lo_values, 0);
            o_lineWidth = EngineValues.As<double>(lo_values, 1);
            o_lineColor = EngineValues.As<SColor>(lo_values, 2);
            o_transparency = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Material at index 0 and override factor at index 1, as SetOverrideMaterial passes them.
        /// The setter's trailing i_force is not returned.
        /// </summary>
        public EResult GetOverrideMaterial(SMachineNodeData i_machineNodeData, out SMaterial o_material, out double o_overrideFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OverrideMaterial", new object[] { i_machineNodeData }, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            o_overrideFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Reads the root node from index 0 of the "RootNode" values. No arguments are sent.
        /// </summary>
        public EResult GetRootNode(out MachineNodeBase o_rootNode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RootNode", null, out lo_values);
            o_rootNode = EngineValues.As<MachineNodeBase>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Despite the getter name, only the handle is checked. i_baseRenderDescription is an
        /// ordinary input, nothing is copied into it here, and i_index is not read.
        /// </summary>
        public EResult GetSubsetRenderDescription(SMachineNodeData i_machineNodeData, uint i_index, BaseRenderDescription i_baseRenderDescription)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The transparency for the node is index 0 of the values, matching i_trans in
        /// SetTransparency.
        /// </summary>
        public EResult GetTransparency(SMachineNodeData i_machineNodeData, out double o_trans)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Transparency", new object[] { i_machineNodeData }, out lo_values);
            o_trans = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The visibility flag for the node is index 0 of the values, matching i_visible in
        /// SetVisible.
        /// </summary>
        public EResult GetVisible(SMachineNodeData i_machineNodeData, out bool o_visible)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Visible", new object[] { i_machineNodeData }, out lo_values);
            o_visible = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Only the handle is checked. i_machineNodeData is not passed on, so entries appended by
        /// AddSubsetRenderDescription are not removed by this code.
        /// </summary>
        public EResult RemoveAllSubsetRenderDescriptions(SMachineNodeData i_machineNodeData)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Like RemoveAllSubsetRenderDescriptions: only the handle is checked, and neither
        /// i_machineNodeData nor i_index reaches the engine call.
        /// </summary>
        public EResult RemoveSubsetRenderDescription(SMachineNodeData i_machineNodeData, uint i_index)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// i_force is stored together with the mode. GetClippingMode returns only index 0, so the
        /// force flag is never read back through this class.
        /// </summary>
        public EResult SetClippingMode(SMachineNodeData i_machineNodeData, EClippingMode i_clippingMode, bool i_force)
        {
            return EngineValues.Set(this, "ClippingMode", 1, i_machineNodeData, i_clippingMode, i_force);
        }

        /// <summary>
        /// All nine arguments are stored together under the name "ClippingPlaneByAxis". That name
        /// is separate from "ClippingPlanes", which GetClippingPlanes reads.
        /// </summary>
        public EResult SetClippingPlaneByAxis(SMachineNodeData i_machineNodeData, SPoint3 i_startPoint, SVector3 i_axis, SVector3 i_startVector, double i_sweepAngle, bool i_fixedPoint, bool i_fixedOrientation, bool i_eyeOrientation, bool i_force)
        {
            return EngineValues.Set(this, "ClippingPlaneByAxis", 0, i_machineNodeData, i_startPoint, i_axis, i_startVector, i_sweepAngle, i_fixedPoint, i_fixedOrientation, i_eyeOrientation, i_force);
        }

        /// <summary>
        /// The color array follows i_machineNodeData, which places it at index 0 when
        /// GetClippingPlaneColors reads the values back.
        /// </summary>
        public EResult SetClippingPlaneColors(SMachineNodeData i_machineNodeData, SColor[] i_colorsArray, bool i_force)
        {
            return EngineValues.Set(this, "ClippingPlaneColors", 1, i_machineNodeData, i_colorsArray, i_force);
        }

        /// <summary>
        /// Normals and distances are stored in that order, which is the order GetClippingPlanes
        /// reads them back: normals at 0, distances at 1.
        /// </summary>
        public EResult SetClippingPlanes(SMachineNodeData i_machineNodeData, SVector3[] i_normalsArray, double[] i_distancesArray, bool i_force)
        {
            return EngineValues.Set(this, "ClippingPlanes", 1, i_machineNodeData, i_normalsArray, i_distancesArray, i_force);
        }

        /// <summary>
        /// The byte array and i_force are stored under "ClipRegionAttributes", a name no getter in
        /// this class reads.
        /// </summary>
        public EResult SetClipRegionAttributes(SMachineNodeData i_machineNodeData, byte[] i_clipRegionAttributesArray, bool i_force)
        {
            return EngineValues.Set(this, "ClipRegionAttributes", 0, i_machineNodeData, i_clipRegionAttributesArray, i_force);
        }

        /// <summary>
        /// The mode follows i_machineNodeData, which places it where GetOutline reads it at index
        /// 0.
        /// </summary>
        public EResult SetOutline(SMachineNodeData i_machineNodeData, EOutlineMode i_outlineMode, bool i_force)
        {
            return EngineValues.Set(this, "Outline", 1, i_machineNodeData, i_outlineMode, i_force);
        }

        /// <summary>
        /// The order edge angle, line width, color, transparency is the order GetOutlineProperties
        /// reads them back. Swapping two arguments here would swap them on read.
        /// </summary>
        public EResult SetOutlineProperties(SMachineNodeData i_machineNodeData, double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency, bool i_force)
        {
            return EngineValues.Set(this, "OutlineProperties", 1, i_machineNodeData, i_edgeAngle, i_lineWidth, i_lineColor, i_transparency, i_force);
        }

        /// <summary>
        /// Material and factor are stored in the order GetOverrideMaterial reads them back,
        /// followed by i_force.
        /// </summary>
        public EResult SetOverrideMaterial(SMachineNodeData i_machineNodeData, SMaterial i_material, double i_overrideFactor, bool i_force)
        {
            return EngineValues.Set(this, "OverrideMaterial", 1, i_machineNodeData, i_material, i_overrideFactor, i_force);
        }

        /// <summary>
        /// Passes 3 where the other per-node setters pass 1, and i_index travels among the stored
        /// arguments. It uses the same name AddSubsetRenderDescription appends under.
        /// </summary>
        public EResult SetSubsetRenderDescription(SMachineNodeData i_machineNodeData, uint i_index, BaseRenderDescription i_baseRenderDescription)
        {
            return EngineValues.Set(this, "SubsetRenderDescription", 3, i_machineNodeData, i_index, i_baseRenderDescription);
        }

        /// <summary>
        /// The value follows i_machineNodeData, so GetTransparency finds it at index 0.
        /// </summary>
        public EResult SetTransparency(SMachineNodeData i_machineNodeData, double i_trans, bool i_force)
        {
            return EngineValues.Set(this, "Transparency", 1, i_machineNodeData, i_trans, i_force);
        }

        /// <summary>
        /// The flag follows i_machineNodeData, so GetVisible finds it at index 0.
        /// </summary>
        public EResult SetVisible(SMachineNodeData i_machineNodeData, bool i_visible, bool i_force)
        {
            return EngineValues.Set(this, "Visible", 1, i_machineNodeData, i_visible, i_force);
        }
    }

    partial class Gdml
    {
        /// <summary>
        /// The file must exist before an engine Gdml is made from it. The path itself is passed as
        /// Create's argument.
        /// </summary>
        public static EResult OpenFromFile(string tempFileName, out Gdml o_gdml)
        {
            // This assignment is what satisfies the out rule on the ERROR_IO branch, where Create
            // is never called.
            o_gdml = default(Gdml);
            // File.Exists is false for a missing file, a null or empty path, or a path the process
            // may not read. Any of these returns ERROR_IO and leaves o_gdml null.
            return System.IO.File.Exists(tempFileName) ? EngineValues.Create(out o_gdml, tempFileName) : EResult.ERROR_IO;
        }

        /// <summary>
        /// Component IDs are read by position. i_index is sent as the read's argument, and the ID
        /// is index 0 of the values.
        /// </summary>
        public EResult GetComponentId(uint i_index, out string o_componentId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentId", new object[] { i_index }, out lo_values);
            o_componentId = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Configuration IDs are read by position. The returned ID is what GetDefaultViewId,
        /// GetNumberOfViews, GetViewId and GetViewData take as i_configurationId.
        /// </summary>
        public EResult GetConfigurationId(uint i_index, out string o_configurationId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConfigurationId", new object[] { i_index }, out lo_values);
            o_configurationId = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The content type is index 0 of the "ContentType" values. No arguments are sent.
        /// </summary>
        public EResult GetContentType(out EGdmlContentType o_contentType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ContentType", null, out lo_values);
            o_contentType = EngineValues.As<EGdmlContentType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The view is looked up per configuration. The returned ID can be passed to GetViewData as
        /// i_viewId together with the same configuration ID.
        /// </summary>
        public EResult GetDefaultViewId(string i_configurationId, out string o_viewId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DefaultViewId", new object[] { i_configurationId }, out lo_values);
            o_viewId = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value, not counted from the IDs that GetComponentId returns.
        /// </summary>
        public EResult GetNumberOfComponents(out uint o_numberOfComponents)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfComponents", null, out lo_values);
            o_numberOfComponents = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfConfigurations".
        /// </summary>
        public EResult GetNumberOfConfigurations(out uint o_numberOfConfigurations)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfConfigurations", null, out lo_values);
            o_numberOfConfigurations = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfSetups".
        /// </summary>
        public EResult GetNumberOfSetups(out uint o_numberOfSetups)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfSetups", null, out lo_values);
            o_numberOfSetups = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Views are counted per configuration, so the configuration ID is sent as the read's
        /// argument.
        /// </summary>
        public EResult GetNumberOfViews(string i_configurationId, out uint o_numberOfViews)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfViews", new object[] { i_configurationId }, out lo_values);
            o_numberOfViews = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both parts come from one read: the major number at index 0 and the minor number at index
        /// 1.
        /// </summary>
        public EResult GetSchemaVersion(out uint o_majorVersion, out uint o_minorVersion)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SchemaVersion", null, out lo_values);
            o_majorVersion = EngineValues.As<uint>(lo_values, 0);
            o_minorVersion = EngineValues.As<uint>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Setup IDs are read by position, with i_index as the read's argument.
        /// </summary>
        public EResult GetSetupId(uint i_index, out string o_setupId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SetupId", new object[] { i_index }, out lo_values);
            o_setupId = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The view is picked by configuration ID and view ID together. Position is at 0,
        /// orientation at 1, angle at 2 and field of view at 3 of the values.
        /// </summary>
        public EResult GetViewData(string i_configurationId, string i_viewId, out SPoint3 o_position, out SVector3 o_orientation, out double o_angle, out double o_fieldOfView)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ViewData", new object[] { i_configurationId, i_viewId }, out lo_values);
            o_position = EngineValues.As<SPoint3>(lo_values, 0);
            o_orientation = EngineValues.As<SVector3>(lo_values, 1);
            o_angle = EngineValues.As<double>(lo_values, 2);
            o_fieldOfView = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// The configuration ID and the position are both sent as read arguments, in that order.
        /// The view ID is index 0.
        /// </summary>
        public EResult GetViewId(string i_configurationId, uint i_index, out string o_viewId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ViewId", new object[] { i_configurationId, i_index }, out lo_values);
            o_viewId = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_hasMachine is false.
        /// </summary>
        public EResult HasMachine(out bool o_hasMachine)
        {
            o_hasMachine = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_isEncrypted is false.
        /// </summary>
        public EResult IsEncrypted(out bool o_isEncrypted)
        {
            o_isEncrypted = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call without reading i_buffer. o_gdml is null.
        /// </summary>
        public static EResult LoadFromMemoryBuffer(SInputMemoryBuffer i_buffer, out Gdml o_gdml)
        {
            o_gdml = default(Gdml);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call. Of the four static ways to obtain a Gdml in
        /// this class, OpenFromFile is the only one that can succeed.
        /// </summary>
        public static EResult OpenFromArchive(ArchiveFile i_archiveFile, string i_fileName, out Gdml o_gdml)
        {
            o_gdml = default(Gdml);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class MachineNodeRotationAxis
    {
        /// <summary>
        /// The axis node arrives only through newHandle.
        /// </summary>
        public static EResult Create(out MachineNodeRotationAxis newHandle)
        {
            return EngineValues.Create(out newHandle);
        }

        /// <summary>
        /// The maximum speed is read as an int from index 0 of "MaxRpm".
        /// </summary>
        public EResult GetMaxRpm(out int o_maxRpm)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaxRpm", null, out lo_values);
            o_maxRpm = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as a double from index 0 of "RatioRpm".
        /// </summary>
        public EResult GetRatioRpm(out double o_ratioRpm)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RatioRpm", null, out lo_values);
            o_ratioRpm = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back the point SetRotationCenter stores, from index 0.
        /// </summary>
        public EResult GetRotationCenter(out SPoint3 o_rotationCenter)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RotationCenter", null, out lo_values);
            o_rotationCenter = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two reads: the use flag comes from "UseSpindleAccelerations", while acceleration and
        /// deceleration come from indexes 0 and 1 of "SpindleAccelerations". Only the second read's
        /// code is returned, so a success says nothing about the use-flag read.
        /// </summary>
        public EResult GetSpindleAccelerations(out bool o_useAccelerations, out double o_acceleration, out double o_deceleration)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAccelerations", null, out lo_values);
            object[] lo_use;
            EngineValues.Get(this, "UseSpindleAccelerations", null, out lo_use);
            o_useAccelerations = EngineValues.As<bool>(lo_use, 0);
            o_acceleration = EngineValues.As<double>(lo_values, 0);
            o_deceleration = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The spindle-use flag is index 0 of "UseSpindle".
        /// </summary>
        public EResult GetUseSpindle(out bool o_useSpindle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UseSpindle", null, out lo_values);
            o_useSpindle = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Stored with no leading arguments, which is how GetRotationCenter reads it back.
        /// </summary>
        public EResult SetRotationCenter(SPoint3 i_rotationCenter)
        {
            return EngineValues.Set(this, "RotationCenter", 0, i_rotationCenter);
        }
    }

    partial class MachineNodeTool
    {
        /// <summary>
        /// The tool node arrives only through newHandle.
        /// </summary>
        public static EResult Create(out MachineNodeTool newHandle)
        {
            return EngineValues.Create(out newHandle);
        }

        /// <summary>
        /// The flag is index 0 of the "Driven" values.
        /// </summary>
        public EResult GetDriven(out bool o_driven)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Driven", null, out lo_values);
            o_driven = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The activation flag is index 0 of the "ToolActivationState" values.
        /// </summary>
        public EResult GetToolActivationState(out bool o_isActive)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolActivationState", null, out lo_values);
            o_isActive = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The tool type is index 0 of the "ToolType" values, read as EToolType, the same enum
        /// MachineNodeCutter.GetCutterType returns.
        /// </summary>
        public EResult GetToolType(out EToolType o_toolType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolType", null, out lo_values);
            o_toolType = EngineValues.As<EToolType>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeAxisBase
    {
        /// <summary>
        /// Two reads: the use flag comes from "UseAccelerations", and the two rates come from
        /// indexes 0 and 1 of "Accelerations". The returned code belongs to the "Accelerations"
        /// read alone, so the use-flag read's code is discarded.
        /// </summary>
        public EResult GetAccelerations(out bool o_useAccelerations, out double o_acceleration, out double o_deceleration)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accelerations", null, out lo_values);
            object[] lo_use;
            EngineValues.Get(this, "UseAccelerations", null, out lo_use);
            o_useAccelerations = EngineValues.As<bool>(lo_use, 0);
            o_acceleration = EngineValues.As<double>(lo_values, 0);
            o_deceleration = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Reads back the vector SetAxisDirection stores, from index 0.
        /// </summary>
        public EResult GetAxisDirection(out SVector3 axisDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisDirection", null, out lo_values);
            axisDirection = EngineValues.As<SVector3>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back the string SetAxisType stores, from index 0.
        /// </summary>
        public EResult GetAxisType(out string axisType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisType", null, out lo_values);
            axisType = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The current axis value is index 0 of the "AxisValue" values.
        /// </summary>
        public EResult GetAxisValue(out double axisValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisValue", null, out lo_values);
            axisValue = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read under its own name, "DesignValue", which is separate from the current "AxisValue".
        /// </summary>
        public EResult GetDesignValue(out double designValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DesignValue", null, out lo_values);
            designValue = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both rates come from one read: rapid at index 0 and maximum at index 1. Stored values
        /// {5000.0, 3000.0} give o_rapidFeedRate 5000.0 and o_maxFeedRate 3000.0.
        /// </summary>
        public EResult GetFeedRates(out double o_rapidFeedRate, out double o_maxFeedRate)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FeedRates", null, out lo_values);
            o_rapidFeedRate = EngineValues.As<double>(lo_values, 0);
            o_maxFeedRate = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The use flag comes from a second read of "UseAxisLimits", whose code is discarded. The
        /// lower limit is index 0 and the upper limit index 1 of "Limits", and only the "Limits"
        /// code is returned.
        /// </summary>
        public EResult GetLimits(out bool o_useLimits, out double o_lowerLimit, out double o_upperLimit)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Limits", null, out lo_values);
            object[] lo_use;
            EngineValues.Get(this, "UseAxisLimits", null, out lo_use);
            o_useLimits = EngineValues.As<bool>(lo_use, 0);
            o_lowerLimit = EngineValues.As<double>(lo_values, 0);
            o_upperLimit = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Same two-read pattern as GetLimits. The flag comes from "UseLockTimes", and the lock and
        /// unlock times come from indexes 0 and 1 of "LockTimes".
        /// </summary>
        public EResult GetLockTimes(out bool o_useLockTimes, out double o_lockTime, out double o_unlockTime)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LockTimes", null, out lo_values);
            object[] lo_use;
            EngineValues.Get(this, "UseLockTimes", null, out lo_use);
            o_useLockTimes = EngineValues.As<bool>(lo_use, 0);
            o_lockTime = EngineValues.As<double>(lo_values, 0);
            o_unlockTime = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The manual flag is index 0 of "ManualAxis".
        /// </summary>
        public EResult GetManualAxis(out bool b_manualAxis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ManualAxis", null, out lo_values);
            b_manualAxis = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfPositions", not taken from the length of the array
        /// GetPositionsAsSet returns.
        /// </summary>
        public EResult GetNumberOfPositions(out uint numberOfPositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfPositions", null, out lo_values);
            numberOfPositions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back the array SetPositionsAsSet stores, from index 0 as a whole.
        /// </summary>
        public EResult GetPositionsAsSet(out double[] axisPositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PositionsAsSet", null, out lo_values);
            axisPositions = EngineValues.As<double[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The position type is index 0 of the "PositionType" values.
        /// </summary>
        public EResult GetPositionType(out EPositionType type)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PositionType", null, out lo_values);
            type = EngineValues.As<EPositionType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The use flag is index 0 of "UseAxis".
        /// </summary>
        public EResult GetUseAxis(out bool useAxis)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UseAxis", null, out lo_values);
            useAxis = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The flag is index 0 of "UsePositions", stored under a name separate from
        /// "PositionsAsSet".
        /// </summary>
        public EResult GetUsePositions(out bool b_usePositions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UsePositions", null, out lo_values);
            b_usePositions = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Stored without leading arguments, so GetAxisDirection reads it back from index 0.
        /// </summary>
        public EResult SetAxisDirection(SVector3 i_axisDirection)
        {
            return EngineValues.Set(this, "AxisDirection", 0, i_axisDirection);
        }

        /// <summary>
        /// Stored without leading arguments, so GetAxisType reads the string back from index 0.
        /// </summary>
        public EResult SetAxisType(string i_axisType)
        {
            return EngineValues.Set(this, "AxisType", 0, i_axisType);
        }

        /// <summary>
        /// The whole array is stored as one value, and GetPositionsAsSet returns it from index 0.
        /// </summary>
        public EResult SetPositionsAsSet(double[] i_positionArray)
        {
            return EngineValues.Set(this, "PositionsAsSet", 0, i_positionArray);
        }
    }

    partial class MachineDescription
    {
        /// <summary>
        /// The alias is the key and i_nodeName the value. GetAliasName with the same alias then
        /// returns i_nodeName from index 0.
        /// </summary>
        public EResult AddAliasName(string i_aliasName, string i_nodeName)
        {
            return EngineValues.MapAdd(this, "AliasName", 1, i_aliasName, i_nodeName);
        }

        /// <summary>
        /// The copy is made by EngineValues.Clone from this handle alone.
        /// </summary>
        public EResult Clone(out MachineDescription o_machineClone)
        {
            return EngineValues.Clone(this, out o_machineClone);
        }

        /// <summary>
        /// The description arrives through the out parameter, and the code says whether it was
        /// made.
        /// </summary>
        public static EResult Create(out MachineDescription o_machineDescription)
        {
            return EngineValues.Create(out o_machineDescription);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call without reading i_machine. In this class a
        /// description can only come from Create, Clone or LoadFromGdml.
        /// </summary>
        public static EResult CreateFromMachine(Machine i_machine, out MachineDescription o_machineDescription)
        {
            o_machineDescription = default(MachineDescription);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Looks the alias up in the "AliasName" map and returns the node name from index 0.
        /// </summary>
        public EResult GetAliasName(string i_aliasName, out string o_nodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.MapGet(this, "AliasName", new object[] { i_aliasName }, out lo_values);
            o_nodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The flag is index 0 of "CalcPermanentCollisions".
        /// </summary>
        public EResult GetCalcPermanentCollisions(out bool o_calcPermanentCollisions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CalcPermanentCollisions", null, out lo_values);
            o_calcPermanentCollisions = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads the three values in the order SetCollisionData passes them: the check-all flag at
        /// 0 and the two node arrays at 1 and 2.
        /// </summary>
        public EResult GetCollisionData(out bool o_defaultCheckAll, out MachineNodeBase[] o_machineNodeBaseArray0, out MachineNodeBase[] o_machineNodeBaseArray1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionData", null, out lo_values);
            o_defaultCheckAll = EngineValues.As<bool>(lo_values, 0);
            o_machineNodeBaseArray0 = EngineValues.As<MachineNodeBase[]>(lo_values, 1);
            o_machineNodeBaseArray1 = EngineValues.As<MachineNodeBase[]>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Null in place of a current alias starts the walk over the "AliasName" map. The alias is
        /// index 0 of the entry.
        /// </summary>
        public EResult GetFirstAliasName(out string o_aliasName)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "AliasName", null, out lo_entry);
            o_aliasName = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// The accuracy is index 0 of "MotionAccuracy".
        /// </summary>
        public EResult GetMotionAccuracy(out double o_motionAccuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MotionAccuracy", null, out lo_values);
            o_motionAccuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Pass the alias from GetFirstAliasName, and then each returned alias, back in to step
        /// through the map.
        /// </summary>
        public EResult GetNextAliasName(string i_currentAliasName, out string o_nextAliasName)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "AliasName", new object[] { i_currentAliasName }, out lo_entry);
            o_nextAliasName = EngineValues.As<string>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Counts the same "AliasName" map that AddAliasName and RemoveAliasName change.
        /// </summary>
        public EResult GetNumberOfAliasNames(out uint o_numberOfNames)
        {
            return EngineValues.MapCount(this, "AliasName", out o_numberOfNames);
        }

        /// <summary>
        /// Both settings come from one read: the step width at index 0 as a double and the maximum
        /// number of tests at index 1 as a uint.
        /// </summary>
        public EResult GetPermanentCollisionsCalculationResolution(out double o_stepWidth, out uint o_maxNumOfTests)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PermanentCollisionsCalculationResolution", null, out lo_values);
            o_stepWidth = EngineValues.As<double>(lo_values, 0);
            o_maxNumOfTests = EngineValues.As<uint>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The Gdml and the configuration name both go to Create as its arguments. Unlike
        /// OpenFromFile, nothing is checked first, so a null i_gdml is passed on as it is.
        /// </summary>
        public static EResult LoadFromGdml(Gdml i_gdml, string i_configurationName, out MachineDescription o_machineDescription)
        {
            o_machineDescription = default(MachineDescription);
            return EngineValues.Create(out o_machineDescription, i_gdml, i_configurationName);
        }

        /// <summary>
        /// Removes the alias that AddAliasName stored, by its alias key.
        /// </summary>
        public EResult RemoveAliasName(string i_aliasName)
        {
            return EngineValues.MapRemove(this, "AliasName", i_aliasName);
        }

        /// <summary>
        /// The stored order, flag then first array then second array, is the order GetCollisionData
        /// reads them back at indexes 0, 1 and 2.
        /// </summary>
        public EResult SetCollisionData(bool i_defaultCheckAll, MachineNodeBase[] i_machineNodeBaseArray0, MachineNodeBase[] i_machineNodeBaseArray1)
        {
            return EngineValues.Set(this, "CollisionData", 0, i_defaultCheckAll, i_machineNodeBaseArray0, i_machineNodeBaseArray1);
        }
    }

    partial class Machine
    {
        /// <summary>
        /// The part and the fixture are sent as read arguments. Three arrays come back: parts at 0,
        /// fixtures at 1 and clamp types at 2.
        /// </summary>
        public EResult GetFixturePartConnectionMap(MachineNodeBase i_part, MachineNodeFixture i_machineNodeFixture, out MachineNodeBase[] o_partArray, out MachineNodeFixture[] o_fixtureArray, out EClampType[] o_clampTypeArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FixturePartConnectionMap", new object[] { i_part, i_machineNodeFixture }, out lo_values);
            o_partArray = EngineValues.As<MachineNodeBase[]>(lo_values, 0);
            o_fixtureArray = EngineValues.As<MachineNodeFixture[]>(lo_values, 1);
            o_clampTypeArray = EngineValues.As<EClampType[]>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Only the handle is checked. Neither the setup nor the object array is passed on.
        /// </summary>
        public EResult ApplySetup(MachineSetup i_machineSetup, BaseClass[] i_baseClassArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked. i_motionResult is not passed on, so no event is added to it
        /// by this code.
        /// </summary>
        public EResult Clamp(MachineNodeBase[] i_partArray, MachineNodeFixture i_machineNodeFixture, MachineNodeAdapterBase i_machineNodeAdapterBase, MotionResult i_motionResult)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Like Clamp: only the handle is checked, and i_motionResult is not written here.
        /// </summary>
        public EResult ClampTest(MachineNodeBase[] i_partArray, MachineNodeFixture i_machineNodeFixture, MotionResult i_motionResult)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Neither flag is passed to EngineValues.Clone, so the same call is made whatever values
        /// they have.
        /// </summary>
        public EResult Clone(bool i_cloneSpindleAndFixtureState, bool i_cloneGeometries, out Machine o_clonedMachine)
        {
            return EngineValues.Clone(this, out o_clonedMachine);
        }

        /// <summary>
        /// Only the handle is checked. The camera and the file name never reach the engine call.
        /// </summary>
        public EResult ExportAsGdml(BrateTor.SimNCApiGfx.Camera i_camera, string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Like ExportAsGdml with a camera: only the handle is checked, and no file name is passed
        /// on.
        /// </summary>
        public EResult ExportAsJson(BrateTor.SimNCApiGfx.Camera i_camera, string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_position is 0. A caller that skips
        /// the code check would take 0 for a found layer.
        /// </summary>
        public EResult FindCollisionDataLayerByTag(int i_tag, uint i_startPosition, out uint o_position)
        {
            o_position = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_machineNodeBase is null.
        /// </summary>
        public EResult FindSetupComponentNode(MachineSetup i_machineSetup, uint i_index, out MachineNodeBase o_machineNodeBase)
        {
            o_machineNodeBase = default(MachineNodeBase);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Only the handle is checked, and i_fileName is not passed on.
        /// </summary>
        public EResult GenerateSetup(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Looks the alias up in this machine's own "AliasName" map and returns the real node name
        /// from index 0.
        /// </summary>
        public EResult GetAliasName(string i_aliasName, out string o_realName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.MapGet(this, "AliasName", new object[] { i_aliasName }, out lo_values);
            o_realName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The layer at i_position is read with the position as the argument. The tag is at 0, the
        /// remove flag at 1 and the two node arrays at 2 and 3.
        /// </summary>
        public EResult GetCollisionDataLayer(uint i_position, out int o_tag, out bool o_removeCollisions, out MachineNodeBase[] o_machineNodeBaseArray0, out MachineNodeBase[] o_machineNodeBaseArray1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionDataLayer", new object[] { i_position }, out lo_values);
            o_tag = EngineValues.As<int>(lo_values, 0);
            o_removeCollisions = EngineValues.As<bool>(lo_values, 1);
            o_machineNodeBaseArray0 = EngineValues.As<MachineNodeBase[]>(lo_values, 2);
            o_machineNodeBaseArray1 = EngineValues.As<MachineNodeBase[]>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// All three inputs are sent as read arguments, in the order number of axes, step width,
        /// maximum tests. The estimate is read from index 0 as a ulong.
        /// </summary>
        public EResult GetEstimateForNumOfStaticCollisionTestInPermanentCollisionsCalculation(uint i_numAxes, double i_stepWidth, uint i_maxNumOfTests, out ulong o_estimateForNumOfCollisionTests)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "EstimateForNumOfStaticCollisionTestInPermanentCollisionsCalculation", new object[] { i_numAxes, i_stepWidth, i_maxNumOfTests }, out lo_values);
            o_estimateForNumOfCollisionTests = EngineValues.As<ulong>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The tool is sent as the read's argument, so the laser state is kept per tool node.
        /// </summary>
        public EResult GetLaserState(MachineNodeTool i_machineNodeTool, out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LaserState", new object[] { i_machineNodeTool }, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The accuracy is index 0 of this machine's "MotionAccuracy" value, stored separately from
        /// MachineDescription's value of the same name.
        /// </summary>
        public EResult GetMotionAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MotionAccuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The axis array is index 0 of "MovableAxes".
        /// </summary>
        public EResult GetMovableAxes(out MachineNodeAxisBase[] o_machineAxisNodeArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MovableAxes", null, out lo_values);
            o_machineAxisNodeArray = EngineValues.As<MachineNodeAxisBase[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value, not counted from the layers GetCollisionDataLayer returns.
        /// </summary>
        public EResult GetNumberOfCollisionDataLayers(out uint o_numberOfLayers)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfCollisionDataLayers", null, out lo_values);
            o_numberOfLayers = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The layer number is index 0 of "PermanentCollisionLayer".
        /// </summary>
        public EResult GetPermanentCollisionLayer(out uint o_permanentCollisionLayer)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PermanentCollisionLayer", null, out lo_values);
            o_permanentCollisionLayer = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The progress is a double at index 0. It is read, not computed, so it changes only when
        /// the stored value changes.
        /// </summary>
        public EResult GetPermanentCollisionsCalculationProgress(out double o_progress)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PermanentCollisionsCalculationProgress", null, out lo_values);
            o_progress = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The volume is a double at index 0 of "RemovalVolumeConnectedComponents".
        /// </summary>
        public EResult GetRemovalVolumeConnectedComponents(out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RemovalVolumeConnectedComponents", null, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The enabled flag is index 0 of "SimulationCollisionDetectionEnabled".
        /// </summary>
        public EResult GetSimulationCollisionDetectionEnabled(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SimulationCollisionDetectionEnabled", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back the structure SetSimulationConfiguration stores, from index 0.
        /// </summary>
        public EResult GetSimulationConfiguration(out SSimulationConfiguration o_simulationConfiguration)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SimulationConfiguration", null, out lo_values);
            o_simulationConfiguration = EngineValues.As<SSimulationConfiguration>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The mode is index 0 of "SimulationMode".
        /// </summary>
        public EResult GetSimulationMode(out ESimulationMode o_simulationMode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SimulationMode", null, out lo_values);
            o_simulationMode = EngineValues.As<ESimulationMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The rotation axis is sent as the read's argument, so the speed is kept per axis.
        /// </summary>
        public EResult GetSpindleRpmValue(MachineNodeRotationAxis i_machineNodeRotationAxis, out int o_value)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleRpmValue", new object[] { i_machineNodeRotationAxis }, out lo_values);
            o_value = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The flag is index 0 of "WorkpieceToolCollisionBarrierDisabled".
        /// </summary>
        public EResult GetWorkpieceToolCollisionBarrierDisabled(out bool o_disable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "WorkpieceToolCollisionBarrierDisabled", null, out lo_values);
            o_disable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Only the handle is checked. The parts, fixture, adapter and motion result are not passed
        /// on.
        /// </summary>
        public EResult Hold(MachineNodeBase[] i_partArray, MachineNodeFixture i_machineNodeFixture, MachineNodeAdapterBase i_machineNodeAdapterBase, MotionResult i_motionResult)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Like Hold: only the handle is checked, and i_motionResult is not written here.
        /// </summary>
        public EResult HoldTest(MachineNodeBase[] i_partArray, MachineNodeFixture i_machineNodeFixture, MotionResult i_motionResult)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked. No layer data is passed on, so this call does not change
        /// what GetCollisionDataLayer reads.
        /// </summary>
        public EResult InsertCollisionDataLayer(uint i_insertBeforePosition, int i_tag, bool i_removeCollisions, MachineNodeBase[] i_machineNodeBaseArray0, MachineNodeBase[] i_machineNodeBaseArray1)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_enable is false.
        /// </summary>
        public EResult IsAtModificationMode(out bool o_enable)
        {
            o_enable = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// All four arguments are stored together. i_motionResult is stored as one of the values
        /// rather than filled in by this call.
        /// </summary>
        public EResult SetMultipleSpindles(MachineNodeBase[] i_spindleRootArray, int[] i_rpmArray, bool i_performUpdates, MotionResult i_motionResult)
        {
            return EngineValues.Set(this, "MultipleSpindles", 0, i_spindleRootArray, i_rpmArray, i_performUpdates, i_motionResult);
        }

        /// <summary>
        /// Stored without leading arguments, so GetSimulationConfiguration reads it back from index
        /// 0.
        /// </summary>
        public EResult SetSimulationConfiguration(SSimulationConfiguration i_simulationConfiguration)
        {
            return EngineValues.Set(this, "SimulationConfiguration", 0, i_simulationConfiguration);
        }
    }

    partial class MachineNodeToolAdapter
    {
        /// <summary>
        /// The adapter arrives only through newHandle.
        /// </summary>
        public static EResult Create(out MachineNodeToolAdapter newHandle)
        {
            return EngineValues.Create(out newHandle);
        }
    }

    partial class MachineNodeAdapter
    {
        /// <summary>
        /// The adapter arrives through the out parameter, and the code says whether it was made.
        /// </summary>
        public static EResult Create(out MachineNodeAdapter machineNodeAdapter)
        {
            return EngineValues.Create(out machineNodeAdapter);
        }

        /// <summary>
        /// Reads back the array SetChildNodeTypesSet stores, from index 0.
        /// </summary>
        public EResult GetChildNodeTypesSet(out EMachineNodeType[] childNodeTypes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ChildNodeTypesSet", null, out lo_values);
            childNodeTypes = EngineValues.As<EMachineNodeType[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call. It does not consult the set from
        /// GetChildNodeTypesSet, and isValid is false.
        /// </summary>
        public EResult IsValidChildNodeType(EMachineNodeType i_childNodeType, out bool isValid)
        {
            isValid = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The whole array is stored as one value, which GetChildNodeTypesSet returns from index 0.
        /// </summary>
        public EResult SetChildNodeTypesSet(EMachineNodeType[] i_childNodeTypesArray)
        {
            return EngineValues.Set(this, "ChildNodeTypesSet", 0, i_childNodeTypesArray);
        }
    }

    partial class MachineNodeFixture
    {
        /// <summary>
        /// The fixture node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeFixture o_machineNode)
        {
            return EngineValues.Create(out o_machineNode);
        }

        /// <summary>
        /// The flag is index 0 of "AutomaticMode".
        /// </summary>
        public EResult GetAutomaticMode(out bool o_automatic)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AutomaticMode", null, out lo_values);
            o_automatic = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The check type is index 0 of "ClampCheckType".
        /// </summary>
        public EResult GetClampCheckType(out EClampCheckType o_clampCheckType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClampCheckType", null, out lo_values);
            o_clampCheckType = EngineValues.As<EClampCheckType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The fixture's clamp distance, read under the same name the jaw node uses but from this
        /// fixture object.
        /// </summary>
        public EResult GetClampDistance(out double o_clampDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClampDistance", null, out lo_values);
            o_clampDistance = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The clamp type is index 0 of "ClampType".
        /// </summary>
        public EResult GetClampType(out EClampType o_clampType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClampType", null, out lo_values);
            o_clampType = EngineValues.As<EClampType>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeFixtureAdapter
    {
        /// <summary>
        /// The adapter arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeFixtureAdapter o_machineNodeFixtureAdapter)
        {
            return EngineValues.Create(out o_machineNodeFixtureAdapter);
        }
    }

    partial class MachineNodeGroup
    {
        /// <summary>
        /// The group node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeGroup o_machineNode)
        {
            return EngineValues.Create(out o_machineNode);
        }
    }

    partial class MachineNodeHolder
    {
        /// <summary>
        /// The holder node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeHolder o_machineNode)
        {
            return EngineValues.Create(out o_machineNode);
        }
    }

    partial class MachineNodeHolderAdapter
    {
        /// <summary>
        /// The adapter arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeHolderAdapter o_machineNodeHolderAdapter)
        {
            return EngineValues.Create(out o_machineNodeHolderAdapter);
        }
    }

    partial class MachineNodeJaw
    {
        /// <summary>
        /// The jaw node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeJaw o_machineNode)
        {
            return EngineValues.Create(out o_machineNode);
        }

        /// <summary>
        /// The jaw's clamp distance is read from index 0 as a double.
        /// </summary>
        public EResult GetClampDistance(out double o_clampDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClampDistance", null, out lo_values);
            o_clampDistance = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both ends come from one read: open at index 0 and closed at index 1. Stored values
        /// {10.0, 2.0} give o_clampOpen 10.0 and o_clampClosed 2.0.
        /// </summary>
        public EResult GetClampRange(out double o_clampOpen, out double o_clampClosed)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClampRange", null, out lo_values);
            o_clampOpen = EngineValues.As<double>(lo_values, 0);
            o_clampClosed = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }
    }

    partial class MachineNodeJawAdapter
    {
        /// <summary>
        /// The adapter arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeJawAdapter o_machineNodeJawAdapter)
        {
            return EngineValues.Create(out o_machineNodeJawAdapter);
        }
    }

    partial class MachineNodeLinearAxis
    {
        /// <summary>
        /// The linear axis node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeLinearAxis o_machineNode)
        {
            return EngineValues.Create(out o_machineNode);
        }
    }

    partial class MachineSetup
    {
        /// <summary>
        /// Only the handle is checked. Neither the axis name nor the modification data is passed
        /// on, so the entries GetAxisModification reads are not added by this call.
        /// </summary>
        public EResult AddAxisModification(string i_axisNodeName, SAxisModificationData i_axisModificationData)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the two node names and the obstacle type are not passed
        /// on.
        /// </summary>
        public EResult AddCollisionData(string i_firstNodeName, string i_secondNodeName, EObstacleType i_obstacleType)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked. The target, new name, component file and clear flag never
        /// reach the engine call.
        /// </summary>
        public EResult AddComponent(string i_targetNodeName, string i_newNodeName, string i_componentFile, bool i_clearTargetNode)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the fixture name and state are not passed on.
        /// </summary>
        public EResult AddFixtureData(string i_fixtureNodeName, EFixtureState i_fixtureState)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the jaw name and distance are not passed on.
        /// </summary>
        public EResult AddJawDataClampDistance(string i_jawNodeName, double i_clampDistance)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the jaw name and both range ends are not passed on.
        /// </summary>
        public EResult AddJawDataClampRange(string i_jawNodeName, double i_clampOpen, double i_clampClosed)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The copy is made by EngineValues.Clone from this handle.
        /// </summary>
        public EResult Clone(out MachineSetup o_machineSetup)
        {
            return EngineValues.Clone(this, out o_machineSetup);
        }

        /// <summary>
        /// The setup arrives through the out parameter, and the code says whether it was made.
        /// </summary>
        public static EResult Create(out MachineSetup o_machineSetup)
        {
            return EngineValues.Create(out o_machineSetup);
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_machineSetup is null.
        /// </summary>
        public static EResult CreateFromGdml(Gdml i_gdml, string i_setupId, out MachineSetup o_machineSetup)
        {
            o_machineSetup = default(MachineSetup);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Read by position, with the axis node name at index 0 and the modification data at index
        /// 1.
        /// </summary>
        public EResult GetAxisModification(uint i_index, out string o_axisNodeName, out SAxisModificationData o_axisModificationData)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisModification", new object[] { i_index }, out lo_values);
            o_axisNodeName = EngineValues.As<string>(lo_values, 0);
            o_axisModificationData = EngineValues.As<SAxisModificationData>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Collision entries are read by position through three separate names. The same i_index
        /// selects the first name here, the obstacle type and the second name.
        /// </summary>
        public EResult GetCollisionDataFirstNodeName(uint i_index, out string o_firstNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionDataFirstNodeName", new object[] { i_index }, out lo_values);
            o_firstNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The obstacle type for the collision entry at i_index.
        /// </summary>
        public EResult GetCollisionDataObstacleType(uint i_index, out EObstacleType o_obstacleType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionDataObstacleType", new object[] { i_index }, out lo_values);
            o_obstacleType = EngineValues.As<EObstacleType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The second node name for the collision entry at i_index.
        /// </summary>
        public EResult GetCollisionDataSecondNodeName(uint i_index, out string o_secondNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionDataSecondNodeName", new object[] { i_index }, out lo_values);
            o_secondNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Component fields are read by position through one name each. The same i_index must be
        /// used across the ComponentFile, ComponentName, NewNodeName, TargetNodeName and
        /// Transformation reads for one component.
        /// </summary>
        public EResult GetComponentClearTargetNode(uint i_index, out bool o_clearTargetNode)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentClearTargetNode", new object[] { i_index }, out lo_values);
            o_clearTargetNode = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The component file for the entry at i_index.
        /// </summary>
        public EResult GetComponentFile(uint i_index, out string o_componentFile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentFile", new object[] { i_index }, out lo_values);
            o_componentFile = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The component name for the entry at i_index.
        /// </summary>
        public EResult GetComponentName(uint i_index, out string o_componentName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentName", new object[] { i_index }, out lo_values);
            o_componentName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The new node name for the entry at i_index.
        /// </summary>
        public EResult GetComponentNewNodeName(uint i_index, out string o_newNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentNewNodeName", new object[] { i_index }, out lo_values);
            o_newNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The target node name for the entry at i_index.
        /// </summary>
        public EResult GetComponentTargetNodeName(uint i_index, out string o_targetNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentTargetNodeName", new object[] { i_index }, out lo_values);
            o_targetNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four values are read in the order SetComponentTransformation passes them after the
        /// index: translation at 0, axis point at 1, axis direction at 2 and angle in degrees at 3.
        /// </summary>
        public EResult GetComponentTransformation(uint i_index, out SVector3 o_translation, out SPoint3 o_rotationAxisPoint, out SVector3 o_rotationAxisDirection, out double o_rotationDegree)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ComponentTransformation", new object[] { i_index }, out lo_values);
            o_translation = EngineValues.As<SVector3>(lo_values, 0);
            o_rotationAxisPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_rotationAxisDirection = EngineValues.As<SVector3>(lo_values, 2);
            o_rotationDegree = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Fixture entries are read by position. This method and GetFixtureDataFixtureState share
        /// i_index.
        /// </summary>
        public EResult GetFixtureDataFixtureNodeName(uint i_index, out string o_fixtureNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FixtureDataFixtureNodeName", new object[] { i_index }, out lo_values);
            o_fixtureNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The fixture state for the entry at i_index.
        /// </summary>
        public EResult GetFixtureDataFixtureState(uint i_index, out EFixtureState o_fixtureState)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FixtureDataFixtureState", new object[] { i_index }, out lo_values);
            o_fixtureState = EngineValues.As<EFixtureState>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The distance is read under its own name. This method does not consult the flag from
        /// GetJawDataClampDistanceIsSet.
        /// </summary>
        public EResult GetJawDataClampDistance(uint i_index, out double o_clampDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "JawDataClampDistance", new object[] { i_index }, out lo_values);
            o_clampDistance = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A separate flag under "JawDataClampDistanceIsSet", read by the same position as the
        /// distance.
        /// </summary>
        public EResult GetJawDataClampDistanceIsSet(uint i_index, out bool o_isSet)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "JawDataClampDistanceIsSet", new object[] { i_index }, out lo_values);
            o_isSet = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Open end at index 0 and closed end at index 1 for the jaw entry at i_index.
        /// </summary>
        public EResult GetJawDataClampRange(uint i_index, out double o_clampOpen, out double o_clampClosed)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "JawDataClampRange", new object[] { i_index }, out lo_values);
            o_clampOpen = EngineValues.As<double>(lo_values, 0);
            o_clampClosed = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// A separate flag, read by position, under its own name. GetJawDataClampRange does not
        /// consult it.
        /// </summary>
        public EResult GetJawDataClampRangeIsSet(uint i_index, out bool o_isSet)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "JawDataClampRangeIsSet", new object[] { i_index }, out lo_values);
            o_isSet = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The jaw node name for the entry at i_index.
        /// </summary>
        public EResult GetJawDataJawNodeName(uint i_index, out string o_jawNodeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "JawDataJawNodeName", new object[] { i_index }, out lo_values);
            o_jawNodeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value, not counted from entries that AddAxisModification passes in.
        /// </summary>
        public EResult GetNumberOfAxisModifications(out uint o_numberOfAxisModifications)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfAxisModifications", null, out lo_values);
            o_numberOfAxisModifications = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfCollisionData".
        /// </summary>
        public EResult GetNumberOfCollisionData(out uint o_numberOfCollisionData)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfCollisionData", null, out lo_values);
            o_numberOfCollisionData = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfComponents", on the setup rather than on a Gdml.
        /// </summary>
        public EResult GetNumberOfComponents(out uint o_numberOfComponents)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfComponents", null, out lo_values);
            o_numberOfComponents = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfFixtureData".
        /// </summary>
        public EResult GetNumberOfFixtureData(out uint o_numberOfFixtureData)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFixtureData", null, out lo_values);
            o_numberOfFixtureData = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfJawData".
        /// </summary>
        public EResult GetNumberOfJawData(out uint o_numberOfJawData)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfJawData", null, out lo_values);
            o_numberOfJawData = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Only the handle is checked. i_fileName never reaches the engine call.
        /// </summary>
        public EResult SaveToGdml(string i_fileName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The index leads the stored arguments, followed by the four transformation values in the
        /// order GetComponentTransformation reads them back at indexes 0 to 3.
        /// </summary>
        public EResult SetComponentTransformation(uint i_index, SVector3 i_translation, SPoint3 i_rotationAxisPoint, SVector3 i_rotationAxisDirection, double i_rotationDegree)
        {
            return EngineValues.Set(this, "ComponentTransformation", 1, i_index, i_translation, i_rotationAxisPoint, i_rotationAxisDirection, i_rotationDegree);
        }
    }

    partial class GdmlInfoIterator
    {
        /// <summary>
        /// Attributes are addressed by position. The name here and the value from GetAttributeValue
        /// share i_attributeIndex.
        /// </summary>
        public EResult GetAttributeName(uint i_attributeIndex, out string o_attributeName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AttributeName", new object[] { i_attributeIndex }, out lo_values);
            o_attributeName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The value of the attribute at i_attributeIndex, read from index 0.
        /// </summary>
        public EResult GetAttributeValue(uint i_attributeIndex, out string o_attributeValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AttributeValue", new object[] { i_attributeIndex }, out lo_values);
            o_attributeValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The property name is index 0 of "PropertyName". No arguments are sent.
        /// </summary>
        public EResult GetPropertyName(out string o_propertyName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PropertyName", null, out lo_values);
            o_propertyName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The property value is index 0 of "PropertyValue". No arguments are sent.
        /// </summary>
        public EResult GetPropertyValue(out string o_propertyValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "PropertyValue", null, out lo_values);
            o_propertyValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The section name is index 0 of "SectionName".
        /// </summary>
        public EResult GetSectionName(out string o_sectionName)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SectionName", null, out lo_values);
            o_sectionName = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Looks an attribute up by name instead of position. The name is sent as the read's
        /// argument.
        /// </summary>
        public EResult GetAttributeValueByName(string i_attributeName, out string o_attributeValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AttributeValueByName", new object[] { i_attributeName }, out lo_values);
            o_attributeValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The Gdml is passed as the argument of the engine Create, and the iterator arrives
        /// through the out parameter.
        /// </summary>
        public static EResult Create(Gdml i_gdml, out GdmlInfoIterator o_gdmlIterator)
        {
            return EngineValues.Create(out o_gdmlIterator, i_gdml);
        }

        /// <summary>
        /// Only the handle is checked. i_propertyName is not passed on.
        /// </summary>
        public EResult FindProperty(string i_propertyName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked. i_sectionName is not passed on.
        /// </summary>
        public EResult FindSection(string i_sectionName)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Turns an attribute name into the position that GetAttributeName and GetAttributeValue
        /// take. The name is sent as the read's argument.
        /// </summary>
        public EResult GetAttributeIndex(string i_attributeName, out uint o_attributeIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AttributeIndex", new object[] { i_attributeName }, out lo_values);
            o_attributeIndex = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The attribute count is read as its own value, not counted from the positions above.
        /// </summary>
        public EResult GetNumberOfAttributes(out uint o_numberOfAttributes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfAttributes", null, out lo_values);
            o_numberOfAttributes = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeComponentReference
    {
        /// <summary>
        /// The reference node arrives only through newObject.
        /// </summary>
        public static EResult Create(out MachineNodeComponentReference newObject)
        {
            return EngineValues.Create(out newObject);
        }

        /// <summary>
        /// Reads back what SetId stores under "Id", from index 0.
        /// </summary>
        public EResult GetId(out string id)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Id", null, out lo_values);
            id = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back what SetReference stores, from index 0.
        /// </summary>
        public EResult GetReference(out string reference)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Reference", null, out lo_values);
            reference = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads back what SetReferenceFile stores, from index 0.
        /// </summary>
        public EResult GetReferenceFile(out string referenceFile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ReferenceFile", null, out lo_values);
            referenceFile = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Stored without leading arguments, as GetId reads it.
        /// </summary>
        public EResult SetId(string i_id)
        {
            return EngineValues.Set(this, "Id", 0, i_id);
        }

        /// <summary>
        /// Stored without leading arguments, as GetReference reads it.
        /// </summary>
        public EResult SetReference(string i_reference)
        {
            return EngineValues.Set(this, "Reference", 0, i_reference);
        }

        /// <summary>
        /// Stored without leading arguments, as GetReferenceFile reads it.
        /// </summary>
        public EResult SetReferenceFile(string i_file)
        {
            return EngineValues.Set(this, "ReferenceFile", 0, i_file);
        }
    }

    partial class MachineNodeParentBase
    {
        /// <summary>
        /// The limit is index 0 of "MaxNumberOfChildren".
        /// </summary>
        public EResult GetMaxNumberOfChildren(out uint maxNumberOfChildren)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaxNumberOfChildren", null, out lo_values);
            maxNumberOfChildren = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call without reading i_child, and isValid is
        /// false.
        /// </summary>
        public EResult IsValidChild(MachineNodeBase i_child, out bool isValid)
        {
            isValid = default(bool);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class MachineNodeWorkpieceShape
    {
        /// <summary>
        /// The shape node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeWorkpieceShape o_machineNodeWorkpieceShape)
        {
            return EngineValues.Create(out o_machineNodeWorkpieceShape);
        }
    }

    partial class MachineNodeMagazine
    {
        /// <summary>
        /// The magazine node arrives only through newHandle.
        /// </summary>
        public static EResult Create(out MachineNodeMagazine newHandle)
        {
            return EngineValues.Create(out newHandle);
        }

        /// <summary>
        /// The capacity is index 0 of "Capacity".
        /// </summary>
        public EResult GetCapacity(out uint o_capacity)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Capacity", null, out lo_values);
            o_capacity = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The magazine type is index 0 of "MagazineType".
        /// </summary>
        public EResult GetMagazineType(out EMagazineType o_magazineType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MagazineType", null, out lo_values);
            o_magazineType = EngineValues.As<EMagazineType>(lo_values, 0);
            return lo_result;
        }
    }

    partial class AxesMotionContainer
    {
        /// <summary>
        /// The motion is appended as one entry of the "Motion" list. The stored order is axes,
        /// positions, motion types, then id, which is the order GetMotion reads at indexes 0 to 3.
        /// o_containerMotionIndex is the kind of value GetMotion takes as i_index.
        /// </summary>
        public EResult AddMotion(MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray, BrateTor.SimNCMachineApi.EAxisMotionType[] i_motionTypeArray, uint i_id, out uint o_containerMotionIndex)
        {
            return EngineValues.ListAdd(this, "Motion", out o_containerMotionIndex, i_machineNodeAxisBaseArray, i_positionArray, i_motionTypeArray, i_id);
        }

        /// <summary>
        /// Appends to a separate list, "RtcpMotion". GetMotion reads "Motion", not this list.
        /// </summary>
        public EResult AddRtcpMotion(MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray, BrateTor.SimNCMachineApi.EAxisMotionType[] i_motionTypeArray, EMotionInterpolationType i_motionInterpolationType, MachineNodeAxisBase i_toolTipReference, SPoint3 i_toolTipOffset, MachineNodeAxisBase[] i_compoundAxesArray, uint i_id, out uint o_containerMotionIndex)
        {
            return EngineValues.ListAdd(this, "RtcpMotion", out o_containerMotionIndex, i_machineNodeAxisBaseArray, i_positionArray, i_motionTypeArray, i_motionInterpolationType, i_toolTipReference, i_toolTipOffset, i_compoundAxesArray, i_id);
        }

        /// <summary>
        /// The copy is made by EngineValues.Clone from this handle.
        /// </summary>
        public EResult Clone(out AxesMotionContainer o_axesMotionContainerClone)
        {
            return EngineValues.Clone(this, out o_axesMotionContainerClone);
        }

        /// <summary>
        /// The machine is passed as the argument of the engine Create.
        /// </summary>
        public static EResult Create(Machine i_machine, out AxesMotionContainer o_axesMotionContainer)
        {
            return EngineValues.Create(out o_axesMotionContainer, i_machine);
        }

        /// <summary>
        /// The axis array is index 0 of "Axes".
        /// </summary>
        public EResult GetAxes(out MachineNodeAxisBase[] o_machineNodeAxisBaseArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Axes", null, out lo_values);
            o_machineNodeAxisBaseArray = EngineValues.As<MachineNodeAxisBase[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The motion position, the fraction and the axis array are all sent as read arguments, in
        /// that order. The position array comes back whole at index 0.
        /// </summary>
        public EResult GetAxisPositions(uint i_index, double i_fraction, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, out double[] o_positionArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AxisPositions", new object[] { i_index, i_fraction, i_machineNodeAxisBaseArray }, out lo_values);
            o_positionArray = EngineValues.As<double[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The flag is index 0 of "IgnoreAllCollisionPairs".
        /// </summary>
        public EResult GetIgnoreAllCollisionPairs(out bool o_ignoreCollisionPairs)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "IgnoreAllCollisionPairs", null, out lo_values);
            o_ignoreCollisionPairs = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads the motion at i_index with axes at 0, positions at 1, motion types at 2 and id at
        /// 3. This is the order AddMotion stores them in.
        /// </summary>
        public EResult GetMotion(uint i_index, out MachineNodeAxisBase[] o_axisArray, out double[] o_positionArray, out BrateTor.SimNCMachineApi.EAxisMotionType[] o_motionTypeArray, out uint o_id)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Motion", new object[] { i_index }, out lo_values);
            o_axisArray = EngineValues.As<MachineNodeAxisBase[]>(lo_values, 0);
            o_positionArray = EngineValues.As<double[]>(lo_values, 1);
            o_motionTypeArray = EngineValues.As<BrateTor.SimNCMachineApi.EAxisMotionType[]>(lo_values, 2);
            o_id = EngineValues.As<uint>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// The axis count for the motion at i_index is read as its own value.
        /// </summary>
        public EResult GetNumberOfAxes(uint i_index, out uint o_numberOfAxes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfAxes", new object[] { i_index }, out lo_values);
            o_numberOfAxes = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value under "NumberOfMotions".
        /// </summary>
        public EResult GetNumberOfMotions(out uint o_numberOfMotions)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfMotions", null, out lo_values);
            o_numberOfMotions = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Only the handle is checked. Neither the axes nor the positions are passed on.
        /// </summary>
        public EResult ModifyStartPositions(MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the arrays are not passed on.
        /// </summary>
        public EResult Reset(MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Only the handle is checked, and the arrays are not passed on.
        /// </summary>
        public EResult ResetMotions(MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray)
        {
            return EngineValues.Check(this);
        }
    }

    partial class MachineNodeToolCarrier
    {
        /// <summary>
        /// The reference is the only argument after the 1, so no separate value is stored.
        /// GetMagazineReference reads the reference back by position from index 1 of the entry.
        /// </summary>
        public EResult AddMagazineReference(string i_magazineReference)
        {
            return EngineValues.MapAdd(this, "MagazineReference", 1, i_magazineReference);
        }

        /// <summary>
        /// The carrier node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeToolCarrier o_machineNodeToolCarrier)
        {
            return EngineValues.Create(out o_machineNodeToolCarrier);
        }

        /// <summary>
        /// The direct-drive type is index 0 of "DirectDrive".
        /// </summary>
        public EResult GetDirectDrive(out EDirectDriveType o_directDrive)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DirectDrive", null, out lo_values);
            o_directDrive = EngineValues.As<EDirectDriveType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Turns a reference string into its position in the "MagazineReference" map, which is the
        /// kind of value GetMagazineReference takes as i_index.
        /// </summary>
        public EResult GetIndexOfMagazineReference(string i_magazineReference, out uint o_index)
        {
            return EngineValues.MapIndexOf(this, "MagazineReference", out o_index, i_magazineReference);
        }

        /// <summary>
        /// Reads the entry at position i_index through MapAt and takes the reference from index 1
        /// of the entry.
        /// </summary>
        public EResult GetMagazineReference(uint i_index, out string o_magazineReference)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapAt(this, "MagazineReference", i_index, out lo_entry);
            o_magazineReference = EngineValues.As<string>(lo_entry, 1);
            return lo_result;
        }

        /// <summary>
        /// Counts the same "MagazineReference" map that AddMagazineReference fills.
        /// </summary>
        public EResult GetNumberOfMagazineReferences(out uint o_numberOfMagazineReferences)
        {
            return EngineValues.MapCount(this, "MagazineReference", out o_numberOfMagazineReferences);
        }
    }

    partial class MotionResult
    {
        /// <summary>
        /// The result object arrives through the out parameter. Methods such as Clamp and Hold take
        /// it as an input.
        /// </summary>
        public static EResult Create(out MotionResult o_motionResult)
        {
            return EngineValues.Create(out o_motionResult);
        }

        /// <summary>
        /// The event array is index 0 of "Events".
        /// </summary>
        public EResult GetEvents(out SMotionResultElement[] o_motionResultElements)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Events", null, out lo_values);
            o_motionResultElements = EngineValues.As<SMotionResultElement[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Read as its own value, not counted from the array GetEvents returns.
        /// </summary>
        public EResult GetNumberOfEvents(out uint o_numberOfEvents)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfEvents", null, out lo_values);
            o_numberOfEvents = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The stop reason is one element, read from index 0 of "ReasonToStop".
        /// </summary>
        public EResult GetReasonToStop(out SMotionResultElement o_motionResultElement)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ReasonToStop", null, out lo_values);
            o_motionResultElement = EngineValues.As<SMotionResultElement>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeCutterToolBase
    {
        /// <summary>
        /// Correction data are keyed by i_correctionIndex, with the data stored as the value.
        /// </summary>
        public EResult AddCorrectionData(uint i_correctionIndex, SCorrectionData i_correctionData)
        {
            return EngineValues.MapAdd(this, "CorrectionData", 1, i_correctionIndex, i_correctionData);
        }

        /// <summary>
        /// Passes 2 where every single-key map add in this file passes 1, and the key has two
        /// parts, technology and item key. ExistTechnologyDataKey and RemoveTechnologyData pass the
        /// same two parts.
        /// </summary>
        public EResult AddTechnologyData(ETech i_technology, string i_itemKey, string i_itemValue)
        {
            return EngineValues.MapAdd(this, "TechnologyData", 2, i_technology, i_itemKey, i_itemValue);
        }

        /// <summary>
        /// Presence comes back in o_exists, keyed by the correction index.
        /// </summary>
        public EResult ExistCorrectionDataKey(uint i_correctionIndex, out bool o_exists)
        {
            return EngineValues.MapExist(this, "CorrectionData", out o_exists, i_correctionIndex);
        }

        /// <summary>
        /// Both key parts are passed in the same order as AddTechnologyData, and presence comes
        /// back in o_exists.
        /// </summary>
        public EResult ExistTechnologyDataKey(ETech i_technology, string i_itemKey, out bool o_exists)
        {
            return EngineValues.MapExist(this, "TechnologyData", out o_exists, i_technology, i_itemKey);
        }

        /// <summary>
        /// Reads through MapAt with i_correctionIndex and takes the data from index 1 of the
        /// returned entry.
        /// </summary>
        public EResult GetCorrectionDataValue(uint i_correctionIndex, out SCorrectionData o_correctionData)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapAt(this, "CorrectionData", i_correctionIndex, out lo_entry);
            o_correctionData = EngineValues.As<SCorrectionData>(lo_entry, 1);
            return lo_result;
        }

        /// <summary>
        /// Null starts the walk over "CorrectionData", and the first correction index is index 0 of
        /// the entry.
        /// </summary>
        public EResult GetFirstCorrectionDataKey(out uint o_firstCorrectionIndex)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "CorrectionData", null, out lo_entry);
            o_firstCorrectionIndex = EngineValues.As<uint>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Null starts the walk. The entry holds the two key parts, technology at index 0 and item
        /// key at index 1.
        /// </summary>
        public EResult GetFirstTechnologyDataKey(out ETech o_technology, out string o_itemKey)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "TechnologyData", null, out lo_entry);
            o_technology = EngineValues.As<ETech>(lo_entry, 0);
            o_itemKey = EngineValues.As<string>(lo_entry, 1);
            return lo_result;
        }

        /// <summary>
        /// Pass each returned correction index back in to step through the map.
        /// </summary>
        public EResult GetNextCorrectionDataKey(uint i_currentCorrectionIndex, out uint o_nextCorrectionIndex)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "CorrectionData", new object[] { i_currentCorrectionIndex }, out lo_entry);
            o_nextCorrectionIndex = EngineValues.As<uint>(lo_entry, 0);
            return lo_result;
        }

        /// <summary>
        /// Both parts of the current key are passed back in to step forward, and both parts of the
        /// next key come back at indexes 0 and 1.
        /// </summary>
        public EResult GetNextTechnologyDataKey(ETech i_currentTechnology, string i_currentItemKey, out ETech o_nextTechnology, out string o_nextItemKey)
        {
            object[] lo_entry;
            EResult lo_result = EngineValues.MapNext(this, "TechnologyData", new object[] { i_currentTechnology, i_currentItemKey }, out lo_entry);
            o_nextTechnology = EngineValues.As<ETech>(lo_entry, 0);
            o_nextItemKey = EngineValues.As<string>(lo_entry, 1);
            return lo_result;
        }

        /// <summary>
        /// Counts the "CorrectionData" map.
        /// </summary>
        public EResult GetNumberOfCorrectionData(out uint o_numberOfCorrectionData)
        {
            return EngineValues.MapCount(this, "CorrectionData", out o_numberOfCorrectionData);
        }

        /// <summary>
        /// Counts entries of the "TechnologyData" map, where each two-part key counts once.
        /// </summary>
        public EResult GetNumberOfTechnologyData(out uint o_numberOfTechnologyData)
        {
            return EngineValues.MapCount(this, "TechnologyData", out o_numberOfTechnologyData);
        }

        /// <summary>
        /// The two key parts go to MapGet in one argument array, and the item value is index 0 of
        /// the result.
        /// </summary>
        public EResult GetTechnologyDataValue(ETech i_technology, string i_itemKey, out string o_itemValue)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.MapGet(this, "TechnologyData", new object[] { i_technology, i_itemKey }, out lo_values);
            o_itemValue = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// A single ETech read from index 0, under a name separate from the "TechnologyData" map.
        /// </summary>
        public EResult GetTechnologyTypes(out ETech o_technologyTypes)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TechnologyTypes", null, out lo_values);
            o_technologyTypes = EngineValues.As<ETech>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both key parts must match the ones AddTechnologyData was given for the entry to be
        /// addressed.
        /// </summary>
        public EResult RemoveTechnologyData(ETech i_technology, string i_itemKey)
        {
            return EngineValues.MapRemove(this, "TechnologyData", i_technology, i_itemKey);
        }
    }

    partial class MachineNodeCutter
    {
        /// <summary>
        /// The cutter node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeCutter o_machineNodeCutter)
        {
            return EngineValues.Create(out o_machineNodeCutter);
        }

        /// <summary>
        /// The cutter type is read as EToolType from index 0 of "CutterType".
        /// </summary>
        public EResult GetCutterType(out EToolType o_cutterType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CutterType", null, out lo_values);
            o_cutterType = EngineValues.As<EToolType>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeCutterAdapter
    {
        /// <summary>
        /// The adapter arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeCutterAdapter o_machineNodeAdapterCutter)
        {
            return EngineValues.Create(out o_machineNodeAdapterCutter);
        }
    }

    partial class MachineNodeShapeBase
    {
        /// <summary>
        /// The solid is index 0 of "Solid".
        /// </summary>
        public EResult GetSolid(out BaseObject o_baseObject)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Solid", null, out lo_values);
            o_baseObject = EngineValues.As<BaseObject>(lo_values, 0);
            return lo_result;
        }
    }

    partial class MachineNodeCutterShape
    {
        /// <summary>
        /// The cutter shape node arrives only through the out parameter.
        /// </summary>
        public static EResult Create(out MachineNodeCutterShape o_machineNodeShapeCutter)
        {
            return EngineValues.Create(out o_machineNodeShapeCutter);
        }

        /// <summary>
        /// Reads back the material SetCutterShapeCutMaterial stores, from index 0.
        /// </summary>
        public EResult GetCutterShapeCutMaterial(out SMaterial o_cutMaterial)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CutterShapeCutMaterial", null, out lo_values);
            o_cutMaterial = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Stored without leading arguments, as GetCutterShapeCutMaterial reads it.
        /// </summary>
        public EResult SetCutterShapeCutMaterial(SMaterial i_material)
        {
            return EngineValues.Set(this, "CutterShapeCutMaterial", 0, i_material);
        }
    }

    partial class Global
    {
        /// <summary>
        /// Returns SUCCESS on every call without reading any argument. Nothing is added to
        /// i_motionResult here.
        /// </summary>
        public static EResult CollisionTestAlongDirection(BaseClass i_baseClass, SVector3 i_direction, double i_distance, MachineNodeBase i_movingPart, MachineNodeBase i_staticPart, double i_collisionBarrier, MotionResult i_motionResult)
        {
            return EResult.SUCCESS;
        }

        /// <summary>
        /// Returns SUCCESS on every call. None of the axes, values or positions is read, and
        /// i_motionResult is not written.
        /// </summary>
        public static EResult OneAxisCollisionTestForHolding(BaseClass i_baseClass, MachineNodeAxisBase i_machineNodeAxisBase, double i_startValue, double i_endValue, MachineNodeBase i_staticPart, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray, MotionResult i_motionResult)
        {
            return EResult.SUCCESS;
        }

        /// <summary>
        /// The method is static, so null stands in the target position, and the machine travels as
        /// the first stored argument instead of being the object the value is stored on.
        /// </summary>
        public static EResult SetAxesWithoutMotionByAxisArray(Machine i_machine, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_positionArray, MotionResult i_motionResult)
        {
            return EngineValues.Set(null, "AxesWithoutMotionByAxisArray", 0, i_machine, i_machineNodeAxisBaseArray, i_positionArray, i_motionResult);
        }
    }

    partial class ArchiveFile
    {
        /// <summary>
        /// Embedded file names are read by position, with i_index as the read's argument.
        /// </summary>
        public EResult GetEmbeddedFileName(uint i_index, out string ret)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "EmbeddedFileName", new object[] { i_index }, out lo_values);
            ret = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The count is read as its own value under "NumberOfEmbeddedFiles".
        /// </summary>
        public EResult GetNumberOfEmbeddedFiles(out uint o_numberOfFiles)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfEmbeddedFiles", null, out lo_values);
            o_numberOfFiles = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Returns ERROR_NOT_IMPLEMENTED on every call, and o_archiveFile is null.
        /// </summary>
        public static EResult Open(string i_fileName, out ArchiveFile o_archiveFile)
        {
            o_archiveFile = default(ArchiveFile);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class BsMachine
    {
        /// <summary>
        /// Each BsMachine method passes its arguments unchanged to the bsMachine_ function of the
        /// same name and returns that function's BS_Result as it is. These methods report
        /// BS_Result, not EResult like the rest of this file.
        /// </summary>
        public static BS_Result MachineDescriptionRemoveAllAliasNames(uint p0)
        {
            return bsMachine_MachineDescriptionRemoveAllAliasNames(p0);
        }

        /// <summary>
        /// p1 is passed on as an int, exactly as received.
        /// </summary>
        public static BS_Result MachineDescriptionSetCalcPermanentCollisions(uint p0, int p1)
        {
            return bsMachine_MachineDescriptionSetCalcPermanentCollisions(p0, p1);
        }

        public static BS_Result MachineDescriptionSetMotionAccuracy(uint p0, double p1)
        {
            return bsMachine_MachineDescriptionSetMotionAccuracy(p0, p1);
        }

        /// <summary>
        /// All three arguments are forwarded in their given order.
        /// </summary>
        public static BS_Result MachineDescriptionSetPermanentCollisionsCalculationResolution(uint p0, double p1, uint p2)
        {
            return bsMachine_MachineDescriptionSetPermanentCollisionsCalculationResolution(p0, p1, p2);
        }

        /// <summary>
        /// Both handles are forwarded in their given order.
        /// </summary>
        public static BS_Result MachineDescriptionSetRootNode(uint p0, uint p1)
        {
            return bsMachine_MachineDescriptionSetRootNode(p0, p1);
        }

        public static BS_Result MachineDescriptionValidate(uint p0)
        {
            return bsMachine_MachineDescriptionValidate(p0);
        }
    }
}
