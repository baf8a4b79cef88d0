// The raw halves of the wrapper methods: each returns the engine's result code, and the
// throwing X... methods are built on them. Made from the call sites by a script: getters
// read what the matching setters stored on the engine object, Create/Clone make engine
// objects, Add... calls append and answer the index, other calls check the handle, and
// those whose outputs the stand-in engine does not compute answer ERROR_NOT_IMPLEMENTED.
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCApiBasics
{
    partial class Global
    {
        public static EResult GetMessage(uint i_index, out string messageText, out EMessageId messageId, out BaseClass baseClass0, out BaseClass baseClass1)
        {
            object[] lo_values;
            // A null owner addresses engine-wide values; the message index is the one lookup
            // argument, and the text, id and two related objects are read from positions 0 to 3 of
            // the returned array.
            EResult lo_result = EngineValues.Get(null, "Message", new object[] { i_index }, out lo_values);
            messageText = EngineValues.As<string>(lo_values, 0);
            messageId = EngineValues.As<EMessageId>(lo_values, 1);
            baseClass0 = EngineValues.As<BaseClass>(lo_values, 2);
            baseClass1 = EngineValues.As<BaseClass>(lo_values, 3);
            return lo_result;
        }

        public static EResult AcquireLocksForDpGraphics(BaseClass[] i_baseClassArray)
        {
            return EResult.SUCCESS;
        }

        public static EResult GetActualMaximumNumberOfThreads(out uint o_numberOfThreads)
        {
            object[] lo_values;
            // Read with no lookup arguments and a null owner, so there is one thread count for the
            // whole engine, not one per object.
            EResult lo_result = EngineValues.Get(null, "ActualMaximumNumberOfThreads", null, out lo_values);
            o_numberOfThreads = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetInputTolerance(out double o_tolerance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(null, "InputTolerance", null, out lo_values);
            o_tolerance = EngineValues.As<double>(lo_values, 0);
            // The engine always holds an input tolerance: one never set reads as 0 with success.
            return lo_values == null ? EResult.SUCCESS : lo_result;
        }

        public static EResult GetName(BaseClass i_baseClass, out string o_name)
        {
            object[] lo_values;
            // Names are kept engine-wide with the object itself as the lookup argument, the same
            // key SetName writes, rather than on the object's own record.
            EResult lo_result = EngineValues.Get(null, "Name", new object[] { i_baseClass }, out lo_values);
            o_name = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        public static EResult GetNumberOfMessages(out uint o_numberOfMessages)
        {
            object[] lo_values;
            // Like the thread count, this is a single engine-wide value read from position 0.
            EResult lo_result = EngineValues.Get(null, "NumberOfMessages", null, out lo_values);
            o_numberOfMessages = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public static EResult ReleaseLocksForDpGraphics(BaseClass[] i_baseClassArray)
        {
            return EResult.SUCCESS;
        }

        public static EResult SetLogFileComment(string i_comment)
        {
            // No lookup arguments are given, so the comment is one engine-wide value under its
            // key.
            return EngineValues.Set(null, "LogFileComment", 0, i_comment);
        }

        public static EResult SetName(BaseClass i_baseClass, string i_name)
        {
            // The count of 1 matches the one lookup argument GetName passes, so i_baseClass picks
            // the entry and i_name is what GetName later reads back at position 0.
            return EngineValues.Set(null, "Name", 1, i_baseClass, i_name);
        }
    }

    partial class RayIntersectionDescription
    {
        public static EResult Create(out RayIntersectionDescription outObj)
        {
            // Makes a new engine object for the description and hands back its wrapper through
            // outObj; the result code tells whether it was made.
            return EngineValues.Create(out outObj);
        }

        public EResult GetCalcAll(out bool retVal)
        {
            object[] lo_values;
            // Getters in this class pass this as owner, so each description keeps its own values,
            // unlike the engine-wide values above that pass null.
            EResult lo_result = EngineValues.Get(this, "CalcAll", null, out lo_values);
            retVal = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult GetClippingPlanesDataObject(out BaseClass retVal)
        {
            object[] lo_values;
            // The clipping planes come back typed only as BaseClass; callers cast to the kind they
            // expect.
            EResult lo_result = EngineValues.Get(this, "ClippingPlanesDataObject", null, out lo_values);
            retVal = EngineValues.As<BaseClass>(lo_values, 0);
            return lo_result;
        }

        public EResult SetDirection(SVector3 value)
        {
            // Stored with no lookup arguments, so GetDirection reads the same vector back from
            // position 0; a later call with another vector is what GetDirection then sees.
            return EngineValues.Set(this, "Direction", 0, value);
        }

        public EResult GetDirection(out SVector3 retVal)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Direction", null, out lo_values);
            retVal = EngineValues.As<SVector3>(lo_values, 0);
            return lo_result;
        }

        public EResult GetFrontFacesOnly(out bool retVal)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FrontFacesOnly", null, out lo_values);
            retVal = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        public EResult SetPoint(SPoint3 value)
        {
            // Point pairs with GetPoint the same way Direction pairs with GetDirection; together
            // they give the ray's start and heading.
            return EngineValues.Set(this, "Point", 0, value);
        }

        public EResult GetPoint(out SPoint3 retVal)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Point", null, out lo_values);
            retVal = EngineValues.As<SPoint3>(lo_values, 0);
            return lo_result;
        }
    }
}
