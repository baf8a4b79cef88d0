/*
 * Exposes cutter tool nodes, cutter adapters and shape nodes of a machine model, each identified
 * by a native Handle, as managed classes. Every operation exists as a method returning an EResult
 * code and as an X-prefixed twin that calls it and throws SimNCException for any result other than
 * SUCCESS. Properties wrap the X getters and setters, so reading or assigning one throws rather
 * than returning a code. A code-returning method either forwards to the base class unchanged or
 * passes Handle and plain arguments to a Module1 native function and casts the integer result back
 * to EResult. No state is kept on the managed side: every read makes a fresh call.
 */
using BrateTor.SimNCApiBasics;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCMachineApi;

public partial class MachineNodeCutterToolBase : MachineNodeTransformationBase
{
    /// <summary>
    /// Every class here overrides HandleType to MACHINE_NODE, so cutter, adapter and shape objects
    /// all report the same handle kind whatever their managed type.
    /// </summary>
    public override EHandleType HandleType => EHandleType.MACHINE_NODE;

    /// <summary>
    /// The X pattern used throughout: run the code-returning method, then wrap any result other
    /// than SUCCESS in a BSInfo and throw it as SimNCException. A combined or warning-like code
    /// also throws, because the test is strict inequality.
    /// </summary>
    public void XAddCorrectionData(uint i_correctionIndex, SCorrectionData i_correctionData)
    {
        EResult tempEResult = AddCorrectionData(i_correctionIndex, i_correctionData);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public void XAddMounting(string i_mountingKey, string i_mountingValue)
    {
        EResult tempEResult = AddMounting(i_mountingKey, i_mountingValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// Hides the inherited AddMounting and forwards to it unchanged. A call through this type or
    /// through the base type gives the same result. The other `new` members in this file follow the
    /// same pattern.
    /// </summary>
    public new EResult AddMounting(string i_mountingKey, string i_mountingValue)
    {
        return base.AddMounting(i_mountingKey, i_mountingValue);
    }

    public void XAddTechnologyData(ETech i_technology, string i_itemKey, string i_itemValue)
    {
        EResult tempEResult = AddTechnologyData(i_technology, i_itemKey, i_itemValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// MarshalAs(U1) makes the bool cross interop boundaries as a single byte. It has no effect on
    /// managed callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool XExistCorrectionDataKey(uint i_correctionIndex)
    {
        bool o_exists;
        // A missing key is not an error here. The native call can report SUCCESS with o_exists
        // false, and the method then returns false without throwing. Only a failing call throws.
        EResult tempEResult = ExistCorrectionDataKey(i_correctionIndex, out o_exists);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_exists;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool XExistMountingKey(string i_mountingKey)
    {
        bool o_exists;
        EResult tempEResult = ExistMountingKey(i_mountingKey, out o_exists);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_exists;
    }

    public new EResult ExistMountingKey(string i_mountingKey, out bool o_exists)
    {
        return base.ExistMountingKey(i_mountingKey, out o_exists);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool XExistTechnologyDataKey(ETech i_technology, string i_itemKey)
    {
        bool o_exists;
        EResult tempEResult = ExistTechnologyDataKey(i_technology, i_itemKey, out o_exists);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_exists;
    }

    public SCorrectionData XGetCorrectionDataValue(uint i_correctionIndex)
    {
        // The default value only satisfies definite assignment. On failure it is never returned,
        // because the throw comes first.
        SCorrectionData o_correctionData = default;
        EResult tempEResult = GetCorrectionDataValue(i_correctionIndex, out o_correctionData);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_correctionData;
    }

    /// <summary>
    /// Each read of this property makes a native call. Reading it twice costs two calls, and it
    /// throws rather than returning a code.
    /// </summary>
    public uint FirstCorrectionDataKey => XGetFirstCorrectionDataKey();

    /// <summary>
    /// This serves as the start of a key walk. Feed the returned index to XGetNextCorrectionDataKey
    /// to get the following one. NumberOfCorrectionData gives the count, which can bound such a
    /// loop.
    /// </summary>
    public uint XGetFirstCorrectionDataKey()
    {
        uint o_firstCorrectionIndex;
        EResult tempEResult = GetFirstCorrectionDataKey(out o_firstCorrectionIndex);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_firstCorrectionIndex;
    }

    /// <summary>
    /// The mountings are keyed by string. A walk starts here and continues with
    /// XGetNextMountingKey, taking each returned key as the next input.
    /// </summary>
    public string FirstMountingKey => XGetFirstMountingKey();

    public string XGetFirstMountingKey()
    {
        string o_mountingKey;
        EResult tempEResult = GetFirstMountingKey(out o_mountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_mountingKey;
    }

    public new EResult GetFirstMountingKey(out string o_mountingKey)
    {
        return base.GetFirstMountingKey(out o_mountingKey);
    }

    /// <summary>
    /// Technology data is keyed by a pair, a technology and an item key, so the first key comes
    /// back as two out values instead of a return value.
    /// </summary>
    public void XGetFirstTechnologyDataKey(out ETech o_technology, out string o_itemKey)
    {
        EResult tempEResult = GetFirstTechnologyDataKey(out o_technology, out o_itemKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public string XGetMountingValue(string i_mountingKey)
    {
        string o_mountingValue;
        EResult tempEResult = GetMountingValue(i_mountingKey, out o_mountingValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_mountingValue;
    }

    public new EResult GetMountingValue(string i_mountingKey, out string o_mountingValue)
    {
        return base.GetMountingValue(i_mountingKey, out o_mountingValue);
    }

    /// <summary>
    /// The next key is found from the current one. The caller carries the walk's position, and no
    /// cursor is kept on this object.
    /// </summary>
    public uint XGetNextCorrectionDataKey(uint i_currentCorrectionIndex)
    {
        uint o_nextCorrectionIndex;
        EResult tempEResult = GetNextCorrectionDataKey(i_currentCorrectionIndex, out o_nextCorrectionIndex);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_nextCorrectionIndex;
    }

    public string XGetNextMountingKey(string i_currentMountingKey)
    {
        string o_nextMountingKey;
        EResult tempEResult = GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_nextMountingKey;
    }

    public new EResult GetNextMountingKey(string i_currentMountingKey, out string o_nextMountingKey)
    {
        return base.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
    }

    /// <summary>
    /// This advances the two-part technology key. Both halves of the current key go in and both
    /// halves of the next key come out.
    /// </summary>
    public void XGetNextTechnologyDataKey(ETech i_currentTechnology, string i_currentItemKey, out ETech o_nextTechnology, out string o_nextItemKey)
    {
        EResult tempEResult = GetNextTechnologyDataKey(i_currentTechnology, i_currentItemKey, out o_nextTechnology, out o_nextItemKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// The count is fetched from the node on every access. Adding or removing correction data
    /// between reads changes it, so a loop that caches it must not mutate the collection.
    /// </summary>
    public uint NumberOfCorrectionData => XGetNumberOfCorrectionData();

    public uint XGetNumberOfCorrectionData()
    {
        uint o_numberOfCorrectionData;
        EResult tempEResult = GetNumberOfCorrectionData(out o_numberOfCorrectionData);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_numberOfCorrectionData;
    }

    /// <summary>
    /// Counts the string-keyed mountings through the forwarded GetNumberOfMountings.
    /// </summary>
    public uint NumberOfMountings => XGetNumberOfMountings();

    public uint XGetNumberOfMountings()
    {
        uint o_numberOfMountings;
        EResult tempEResult = GetNumberOfMountings(out o_numberOfMountings);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_numberOfMountings;
    }

    public new EResult GetNumberOfMountings(out uint o_numberOfMountings)
    {
        return base.GetNumberOfMountings(out o_numberOfMountings);
    }

    /// <summary>
    /// Counts the technology entries, meaning the technology and item-key pairs walked by the first
    /// and next methods above.
    /// </summary>
    public uint NumberOfTechnologyData => XGetNumberOfTechnologyData();

    public uint XGetNumberOfTechnologyData()
    {
        uint o_numberOfTechnologyData;
        EResult tempEResult = GetNumberOfTechnologyData(out o_numberOfTechnologyData);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_numberOfTechnologyData;
    }

    public string XGetTechnologyDataValue(ETech i_technology, string i_itemKey)
    {
        string o_itemValue;
        EResult tempEResult = GetTechnologyDataValue(i_technology, i_itemKey, out o_itemValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_itemValue;
    }

    /// <summary>
    /// The getter and setter both go through the X methods, so an invalid value passed to the
    /// setter surfaces as SimNCException.
    /// </summary>
    public ETech TechnologyTypes
    {
        get
        {
            return XGetTechnologyTypes();
        }

        set
        {
            XSetTechnologyTypes(value);
        }
    }

    public ETech XGetTechnologyTypes()
    {
        ETech o_technologyTypes;
        EResult tempEResult = GetTechnologyTypes(out o_technologyTypes);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_technologyTypes;
    }

    public void XRemoveAllCorrectionData()
    {
        EResult tempEResult = RemoveAllCorrectionData();
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// This clears every correction entry with a single native call on Handle, instead of removing
    /// index by index.
    /// </summary>
    public EResult RemoveAllCorrectionData()
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            tempEResult = (EResult)Module1.bsMachine_MachineNodeCutterToolBaseRemoveAllCorrectionData(Handle);
            // A result with the ERROR_TBB_NOT_UP_TO_DATE bit returns at once. Any other result
            // reaches the same return below, so the caller gets the native code unchanged either
            // way. The same shape repeats in every native wrapper in this file.
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;

    }

    public void XRemoveAllMountings()
    {
        EResult tempEResult = RemoveAllMountings();
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// Clearing mountings is left to the base class implementation. Correction and technology data
    /// are cleared through this class's own native calls.
    /// </summary>
    public new EResult RemoveAllMountings()
    {
        return base.RemoveAllMountings();
    }

    public void XRemoveAllTechnologyData()
    {
        EResult tempEResult = RemoveAllTechnologyData();
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public EResult RemoveAllTechnologyData()
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            // Clears the technology entries on this node's Handle. This covers every technology
            // and item-key pair counted by NumberOfTechnologyData.
            tempEResult = (EResult)Module1.bsMachine_MachineNodeCutterToolBaseRemoveAllTechnologyData(Handle);
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;

    }

    public void XRemoveCorrectionData(uint i_correctionIndex)
    {
        EResult tempEResult = RemoveCorrectionData(i_correctionIndex);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public EResult RemoveCorrectionData(uint i_correctionIndex)
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            // The index goes to the native side as given, with no check against
            // NumberOfCorrectionData. An unknown index produces whatever code the native call
            // returns, and XRemoveCorrectionData turns that code into an exception.
            tempEResult = (EResult)Module1.bsMachine_MachineNodeCutterToolBaseRemoveCorrectionData(Handle, i_correctionIndex);
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;

    }

    public void XRemoveMounting(string i_mountingKey)
    {
        EResult tempEResult = RemoveMounting(i_mountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult RemoveMounting(string i_mountingKey)
    {
        return base.RemoveMounting(i_mountingKey);
    }

    /// <summary>
    /// A single technology entry is removed by its full two-part key, the technology plus the item
    /// key.
    /// </summary>
    public void XRemoveTechnologyData(ETech i_technology, string i_itemKey)
    {
        EResult tempEResult = RemoveTechnologyData(i_technology, i_itemKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public void XSetTechnologyTypes(ETech i_technologyTypes)
    {
        EResult tempEResult = SetTechnologyTypes(i_technologyTypes);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public EResult SetTechnologyTypes(ETech i_technologyTypes)
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            // The enum is cast to BS_Tech by its underlying value. Both enums must therefore keep
            // matching numeric values for the setting to mean the same thing on each side.
            tempEResult = (EResult)Module1.bsMachine_MachineNodeCutterToolBaseSetTechnologyTypes(Handle, (BS_Tech)i_technologyTypes);
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;

    }
}

public partial class MachineNodeCutter : MachineNodeCutterToolBase
{
    public override EHandleType HandleType => EHandleType.MACHINE_NODE;

    /// <summary>
    /// The factory throws instead of returning null. After XCreate returns, the object comes from a
    /// Create call that reported SUCCESS.
    /// </summary>
    public static MachineNodeCutter XCreate()
    {
        MachineNodeCutter o_machineNodeCutter = null;
        EResult tempEResult = Create(out o_machineNodeCutter);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_machineNodeCutter;
    }

    /// <summary>
    /// Reading or writing the cutter type makes a native round trip through the X methods, and a
    /// failure throws.
    /// </summary>
    public EToolType CutterType
    {
        get
        {
            return XGetCutterType();
        }

        set
        {
            XSetCutterType(value);
        }
    }

    public EToolType XGetCutterType()
    {
        // The default initialization only satisfies the compiler. On failure the exception fires
        // before this value could be returned.
        EToolType o_cutterType = default;
        EResult tempEResult = GetCutterType(out o_cutterType);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_cutterType;
    }

    public void XSetCutterType(EToolType i_cutterType)
    {
        EResult tempEResult = SetCutterType(i_cutterType);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public EResult SetCutterType(EToolType i_cutterType)
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            // EToolType is cast to BS_ToolType by its numeric value. Adding an enum member on one
            // side without the other changes what the native code receives.
            tempEResult = (EResult)Module1.bsMachine_MachineNodeCutterSetCutterType(Handle, (BS_ToolType)i_cutterType);
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;

    }
}

public partial class MachineNodeCutterAdapter : MachineNodeAdapterBase
{
    /// <summary>
    /// This adapter supports only mounting operations, each forwarded to MachineNodeAdapterBase.
    /// Unlike MachineNodeCutterToolBase, it has no correction or technology data.
    /// </summary>
    public override EHandleType HandleType => EHandleType.MACHINE_NODE;

    public void XAddMounting(string i_mountingKey, string i_mountingValue)
    {
        EResult tempEResult = AddMounting(i_mountingKey, i_mountingValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult AddMounting(string i_mountingKey, string i_mountingValue)
    {
        return base.AddMounting(i_mountingKey, i_mountingValue);
    }

    /// <summary>
    /// This mirrors MachineNodeCutter.XCreate: it returns a created adapter or throws
    /// SimNCException, and never returns null for a failed Create.
    /// </summary>
    public static MachineNodeCutterAdapter XCreate()
    {
        MachineNodeCutterAdapter o_machineNodeAdapterCutter = null;
        EResult tempEResult = Create(out o_machineNodeAdapterCutter);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_machineNodeAdapterCutter;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool XExistMountingKey(string i_mountingKey)
    {
        bool o_exists;
        EResult tempEResult = ExistMountingKey(i_mountingKey, out o_exists);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_exists;
    }

    public new EResult ExistMountingKey(string i_mountingKey, out bool o_exists)
    {
        return base.ExistMountingKey(i_mountingKey, out o_exists);
    }

    public string FirstMountingKey => XGetFirstMountingKey();

    public string XGetFirstMountingKey()
    {
        string o_mountingKey;
        EResult tempEResult = GetFirstMountingKey(out o_mountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_mountingKey;
    }

    public new EResult GetFirstMountingKey(out string o_mountingKey)
    {
        return base.GetFirstMountingKey(out o_mountingKey);
    }

    public string XGetMountingValue(string i_mountingKey)
    {
        string o_mountingValue;
        EResult tempEResult = GetMountingValue(i_mountingKey, out o_mountingValue);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_mountingValue;
    }

    public new EResult GetMountingValue(string i_mountingKey, out string o_mountingValue)
    {
        return base.GetMountingValue(i_mountingKey, out o_mountingValue);
    }

    public string XGetNextMountingKey(string i_currentMountingKey)
    {
        string o_nextMountingKey;
        EResult tempEResult = GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_nextMountingKey;
    }

    public new EResult GetNextMountingKey(string i_currentMountingKey, out string o_nextMountingKey)
    {
        return base.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
    }

    /// <summary>
    /// The mounting count is fetched anew on each read, like the other count properties in this
    /// file.
    /// </summary>
    public uint NumberOfMountings => XGetNumberOfMountings();

    public uint XGetNumberOfMountings()
    {
        uint o_numberOfMountings;
        EResult tempEResult = GetNumberOfMountings(out o_numberOfMountings);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_numberOfMountings;
    }

    public new EResult GetNumberOfMountings(out uint o_numberOfMountings)
    {
        return base.GetNumberOfMountings(out o_numberOfMountings);
    }

    public void XRemoveAllMountings()
    {
        EResult tempEResult = RemoveAllMountings();
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult RemoveAllMountings()
    {
        return base.RemoveAllMountings();
    }

    public void XRemoveMounting(string i_mountingKey)
    {
        EResult tempEResult = RemoveMounting(i_mountingKey);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult RemoveMounting(string i_mountingKey)
    {
        return base.RemoveMounting(i_mountingKey);
    }
}

public partial class MachineNodeShapeBase : MachineNodeBase
{
    public override EHandleType HandleType => EHandleType.MACHINE_NODE;

    /// <summary>
    /// Rotation is read as three separate out values: center, axis and angle. Any failing result
    /// throws before the caller uses them.
    /// </summary>
    public void XGetRotation(out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle)
    {
        EResult tempEResult = GetRotation(out o_rotationCenter, out o_rotationAxis, out o_rotationAngle);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult GetRotation(out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle)
    {
        return base.GetRotation(out o_rotationCenter, out o_rotationAxis, out o_rotationAngle);
    }

    /// <summary>
    /// Solid is exposed as a plain BaseObject. The getter and setter each make a native call, and
    /// failure surfaces as SimNCException.
    /// </summary>
    public BaseObject Solid
    {
        get
        {
            return XGetSolid();
        }

        set
        {
            XSetSolid(value);
        }
    }

    public BaseObject XGetSolid()
    {
        BaseObject o_baseObject = null;
        EResult tempEResult = GetSolid(out o_baseObject);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_baseObject;
    }

    /// <summary>
    /// Transformation and Translation are separate properties, each backed by its own get and set
    /// calls on the base class.
    /// </summary>
    public STransformation3 Transformation
    {
        get
        {
            return XGetTransformation();
        }

        set
        {
            XSetTransformation(value);
        }
    }

    public STransformation3 XGetTransformation()
    {
        STransformation3 o_transformation = default;
        EResult tempEResult = GetTransformation(out o_transformation);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_transformation;
    }

    public new EResult GetTransformation(out STransformation3 o_transformation)
    {
        return base.GetTransformation(out o_transformation);
    }

    public SVector3 Translation
    {
        get
        {
            return XGetTranslation();
        }

        set
        {
            XSetTranslation(value);
        }
    }

    public SVector3 XGetTranslation()
    {
        SVector3 o_translation = default;
        EResult tempEResult = GetTranslation(out o_translation);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_translation;
    }

    public new EResult GetTranslation(out SVector3 o_translation)
    {
        return base.GetTranslation(out o_translation);
    }

    /// <summary>
    /// Rotation is set in one call from center, axis and angle. The three values travel together,
    /// so none can be changed on its own here.
    /// </summary>
    public void XSetRotation(SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle)
    {
        EResult tempEResult = SetRotation(i_rotationCenter, i_rotationAxis, i_rotationAngle);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult SetRotation(SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle)
    {
        return base.SetRotation(i_rotationCenter, i_rotationAxis, i_rotationAngle);
    }

    public void XSetSolid(BaseObject i_baseObject)
    {
        EResult tempEResult = SetSolid(i_baseObject);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    /// <summary>
    /// A solid is attached by passing only its uint Handle to the native call, not the managed
    /// object.
    /// </summary>
    public EResult SetSolid(BaseObject i_baseObject)
    {
        EResult tempEResult = EResult.SUCCESS;
        try
        {
            // A null i_baseObject throws NullReferenceException here, before the native call.
            // Because the try block has no catch, that exception reaches the caller instead of an
            // EResult.
            uint tempVariable = i_baseObject.Handle;
            tempEResult = (EResult)Module1.bsMachine_MachineNodeShapeBaseSetSolid(Handle, tempVariable);
            if ((tempEResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                return tempEResult;
        }
        finally
        {
        }
        return tempEResult;
    }

    public void XSetTransformation(STransformation3 i_transformation)
    {
        EResult tempEResult = SetTransformation(i_transformation);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult SetTransformation(STransformation3 i_transformation)
    {
        return base.SetTransformation(i_transformation);
    }

    public void XSetTranslation(SVector3 i_translation)
    {
        EResult tempEResult = SetTranslation(i_translation);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }

    public new EResult SetTranslation(SVector3 i_translation)
    {
        return base.SetTranslation(i_translation);
    }
}

public partial class MachineNodeCutterShape : MachineNodeShapeBase
{
    public override EHandleType HandleType => EHandleType.MACHINE_NODE;

    /// <summary>
    /// Returns a new cutter shape node, or throws if Create does not report SUCCESS.
    /// </summary>
    public static MachineNodeCutterShape XCreate()
    {
        MachineNodeCutterShape o_machineNodeShapeCutter = null;
        EResult tempEResult = Create(out o_machineNodeShapeCutter);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_machineNodeShapeCutter;
    }

    /// <summary>
    /// The cut material is read and written through the X methods, so each access is a native call
    /// that throws on failure.
    /// </summary>
    public SMaterial CutterShapeCutMaterial
    {
        get
        {
            return XGetCutterShapeCutMaterial();
        }

        set
        {
            XSetCutterShapeCutMaterial(value);
        }
    }

    public SMaterial XGetCutterShapeCutMaterial()
    {
        SMaterial o_cutMaterial = default;
        EResult tempEResult = GetCutterShapeCutMaterial(out o_cutMaterial);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
        return o_cutMaterial;
    }

    /// <summary>
    /// The material passes straight to SetCutterShapeCutMaterial. Any result other than SUCCESS
    /// becomes a SimNCException.
    /// </summary>
    public void XSetCutterShapeCutMaterial(SMaterial i_material)
    {
        EResult tempEResult = SetCutterShapeCutMaterial(i_material);
        if (tempEResult != EResult.SUCCESS)
            throw new SimNCException(new BSInfo(tempEResult));
    }
}
