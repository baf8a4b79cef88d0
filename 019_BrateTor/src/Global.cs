using Wrapper32;
using Wrapper64;
using System.Runtime.InteropServices;

namespace BrateTor
{
  namespace SimNCApiBasics
  {
    /// <summary>
    /// This class defines static methods and constants of the SimNC API
    /// </summary>
    public partial class Global
    {
      /// <summary>
      /// protected constructor to prevent instantiation
      /// </summary>
      protected Global() { }

      /// <summary>
      /// Query message from message stack. Call this method 'i_numberOfMessages' times to get
      /// all messages in the order they were generated using index values 0 thru (i_numberOfMessages-1).
      /// </summary>
      /// <param name="i_index">index of message starts at 0 and must be less than the message count</param>
      /// <param name="o_line">the requested message</param>
      /// <returns>notification, warning or error code</returns>
      internal static EResult GetMessage(uint i_index, out BSInfoLine o_line)
      {
        EResult res;
        string messageText = null;
        EMessageId messageId = EMessageId.DEFAULT;
        BaseClass baseClass0 = null;
        BaseClass baseClass1 = null;
        // The out arguments are pre-set above so they hold defined values when the native overload
        // leaves them unset on failure.
        res = GetMessage(i_index, out messageText, out messageId, out baseClass0, out baseClass1);
        // Succeeded() applies the same test, so o_line is built only when bits 30 and 28 of the
        // result are both clear. Otherwise o_line is null even though messageText may hold
        // something. For example, 0x20000000 (bit 29 only) still yields a line.
        if ((res & (EResult)0x50000000) == 0)
          o_line = new BSInfoLine(messageText, messageId, baseClass0, baseClass1);
        else
          o_line = null;
        return res;
      }

      /// <summary>
      /// The messages in the message buffer are categorized in notification, warning or correctable
      /// and fatal errors. Use this function to find out, whether neither a warning nor an error
      /// occurred during SimNC API execution.
      /// </summary>
      /// <param name="res">the result value returned by any regular SimNC API method is supposed to be passed to this method</param>
      /// <returns>true if, and only if, 'res' represents no warning or error result</returns>
      /// <seealso cref="MessageCatId"/>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool SucceededStrictly(EResult res)
      {
        // Mask 0x70000000 covers bits 30, 29 and 28. Any of them set means the result is not
        // strictly successful. For example, 0x20000000 gives false here but true in Succeeded().
        return (res & (EResult)0x70000000) == 0;
      }

      /// <summary>
      /// The messages in the message buffer are categorized in notification, warning or correctable
      /// and fatal errors. Use this function to find out, whether no correctable or fatal error
      /// occurred during SimNC API execution.
      /// </summary>
      /// <param name="res">the result value returned by any regular SimNC API method is supposed to be passed to this method</param>
      /// <returns>true if 'res' represents no correctable or fatal error (but maybe a warning)</returns>
      /// <seealso cref="MessageCatId"/>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool Succeeded(EResult res)
      {
        // Mask 0x50000000 covers bits 30 and 28 only. Bit 29 is left out, so a result carrying
        // only bit 29 still counts as success. For example, 0x20000000 & 0x50000000 == 0 gives
        // true.
        return (res & (EResult)0x50000000) == 0;
      }

      /// <summary>
      /// The messages in the message buffer are categorized in notification, warning or correctable
      /// and fatal errors. Use this function to find out, whether an error (i.e. an EMessageId equal or higher
      /// than FATAL_ERROR) occured during SimNC API execution.
      /// </summary>
      /// <param name="res">the result value returned by any regular SimNC API method is supposed to be passed to this method</param>
      /// <returns>true if, and only if, 'res' represents an error</returns>
      /// <seealso cref="MessageCatId"/>
      /// <seealso cref="EResult"/>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool Failed(EResult res)
      {
        // Tests bit 30 alone. A value with only bit 28 set is not Failed, yet Succeeded() reports
        // false for it, so Failed() and !Succeeded() can disagree.
        return ((int)res >> 30 & 0x01) != 0;
      }

      /// <summary>
      /// The messages in the message buffer are categorized in notification, warning or correctable
      /// and fatal errors. Use this function to find out, whether a warning (i.e. an EMessageId equal or higher
      /// than WARNING) occured during SimNC API execution.
      /// </summary>
      /// <param name="res">the result value returned by any regular SimNC API method is supposed to be passed to this method</param>
      /// <returns>true if, and only if, 'res' represents a warning or an error result</returns>
      /// <seealso cref="MessageCatId"/>
      /// <seealso cref="EResult"/>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool WithWarning(EResult res)
      {
        // Tests bit 29 alone. For example, 0x20000000 gives true and 0x40000000 gives false. Bits
        // 30 and 28 are ignored, so an error without bit 29 is not reported here.
        return ((int)res >> 29 & 0x01) != 0;
      }

      /// <summary>
      /// Retrieve all wrapper handles and their corresponding object types.
      /// </summary>
      /// <param name="o_baseObjectArray">array of all baseClass handles</param>
      /// <returns>result code</returns>
      public static EResult GetAllApiHandles(out BaseClass[] o_baseObjectArray)
      {
        // The type array is required by the two-out overload but discarded here. Callers that need
        // the types use XGetAllApiHandles.
        EHandleType[] objectTypeArray = null;
        return GetAllApiHandles(out o_baseObjectArray, out objectTypeArray);
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <exception cref="SimNCException"></exception>
      public static void XAcquireLock(BaseClass i_baseClass)
      {
        // Every X-prefixed wrapper throws on any result other than exactly SUCCESS. That includes
        // results Succeeded() would accept, such as those carrying only bit 29, so warnings also
        // become exceptions.
        EResult res = AcquireLock(i_baseClass);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <returns>result code</returns>
      public static EResult AcquireLock(BaseClass i_baseClass)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // i_baseClass is dereferenced before the native call, so a null argument throws
          // NullReferenceException rather than returning a result code. Only the 64-bit native
          // module is called, regardless of the imported Wrapper32.
          res = (EResult)Wrapper64.Module1.BS_AcquireLock(i_baseClass.Handle);
          // HasFlag is true only if every bit of ERROR_TBB_NOT_UP_TO_DATE is set in res. Both
          // paths return the same res value.
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        // The native result is passed through unchanged. Callers decide with Succeeded(),
        // SucceededStrictly(), Failed() or WithWarning().
        return res;
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClassArray">all referenced BaseClass objects</param>
      /// <exception cref="SimNCException"></exception>
      public static void XAcquireLocksForDpGraphics(BaseClass[] i_baseClassArray)
      {
        // The whole array goes to one call, so the caller gets a single result code for all
        // objects rather than one per object.
        EResult res = AcquireLocksForDpGraphics(i_baseClassArray);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Apply provided transformation to all 4 elements of the provided plane element
      /// </summary>
      /// <param name="i_transformation">affine transformation</param>
      /// <param name="i_point0">the first element is a point in 3d space</param>
      /// <param name="i_axis0">the second element is the first axis vector of the matrix</param>
      /// <param name="i_axis1">the third element is the second axis vector of the matrix</param>
      /// <param name="o_point1">the first element is a point in 3d space</param>
      /// <param name="o_axis2">the second element is the first axis vector of the matrix</param>
      /// <param name="o_axis3">the third element is the second axis vector of the matrix</param>
      /// <exception cref="SimNCException"></exception>
      public static void XApplyTransformation(STransformation3 i_transformation, SPoint3 i_point0, SVector3 i_axis0, SVector3 i_axis1, out SPoint3 o_point1, out SVector3 o_axis2, out SVector3 o_axis3)
      {
        // o_point1, o_axis2 and o_axis3 are assigned by the callee even when the exception is
        // thrown, but callers catching the exception never see them.
        EResult res = ApplyTransformation(i_transformation, i_point0, i_axis0, i_axis1, out o_point1, out o_axis2, out o_axis3);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Calculate the transformation that maps the first plane element onto the second plane element:
      /// i_firstAxis0 <--> i_secondAxis0, i_firstAxis1 <--> i_secondAxis1, i_firstPoint --> i_secondPoint
      /// </summary>
      /// <param name="i_firstPoint">the first element is a point in 3d space</param>
      /// <param name="i_firstAxis0">the second element is the first axis vector of the matrix</param>
      /// <param name="i_firstAxis1">the third element is the second axis vector of the matrix</param>
      /// <param name="i_secondPoint">the first element is a point in 3d space</param>
      /// <param name="i_secondAxis0">the second element is the first axis vector of the matrix</param>
      /// <param name="i_secondAxis1">the third element is the second axis vector of the matrix</param>
      /// <returns>affine transformation</returns>
      /// <exception cref="SimNCException"></exception>
      public static STransformation3 XCalcTransformation(SPoint3 i_firstPoint, SVector3 i_firstAxis0, SVector3 i_firstAxis1, SPoint3 i_secondPoint, SVector3 i_secondAxis0, SVector3 i_secondAxis1)
      {
        EResult res;
        // The value created here is only a default. The out call overwrites it, and it is returned
        // only when the result is exactly SUCCESS.
        STransformation3 o_transformation = new STransformation3();
        // The first plane element is the source and the second is the target. Swapping the groups
        // yields the mapping in the opposite direction.
        res = CalcTransformation(i_firstPoint, i_firstAxis0, i_firstAxis1, i_secondPoint, i_secondAxis0, i_secondAxis1, out o_transformation);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_transformation;
      }

      /// <summary>
      /// Catch any Signal that leads to the destruction of the SimNCController DLL, to trace all currently acquired
      /// locks and write the log file.
      /// In case you deliberately initialize another signal handler, this method evidently doesn't catch anything and
      /// also you can't use this trace functionality. Use this method only initially after InitSimNCApis() and avoid
      /// singal handler overwriting afterwards.
      /// </summary>
      /// <param name="i_enable">enable or disable emergency logging through the signal handler</param>
      /// <exception cref="SimNCException"></exception>
      public static void XCatchFatalErrors([MarshalAs(UnmanagedType.U1)] bool i_enable)
      {
        // A result other than SUCCESS throws even when only enabling or disabling was asked.
        // Enabling is meant to happen right after InitSimNCApis().
        EResult res = CatchFatalErrors(i_enable);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Catch any Signal that leads to the destruction of the SimNCController DLL, to trace all currently acquired
      /// locks and write the log file.
      /// In case you deliberately initialize another signal handler, this method evidently doesn't catch anything and
      /// also you can't use this trace functionality. Use this method only initially after InitSimNCApis() and avoid
      /// singal handler overwriting afterwards.
      /// </summary>
      /// <param name="i_enable">enable or disable emergency logging through the signal handler</param>
      /// <returns>result code</returns>
      public static EResult CatchFatalErrors([MarshalAs(UnmanagedType.U1)] bool i_enable)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // The native side takes the flag as an int, so the bool is converted by hand instead of
          // relying on marshalling.
          int tmp_i_enable;
          {
            // true is passed as -1 (all bits set) and false as ~(-1) = 0. Keep this encoding when
            // adding more bool parameters, because the native call receives the int as given.
            int tmp_0 = -1;
            if (!i_enable)
            {
              tmp_0 = ~tmp_0;
            }

            tmp_i_enable = tmp_0;
          }

          // Only the 64-bit native module is called here as well.
          res = (EResult)Wrapper64.Module1.BS_CatchFatalErrors(tmp_i_enable);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Cleanup SimNC's memory mapped buffer area after the SimNCApi was killed by force or crashed. Call this
      /// procedure only right after said event occured in order to clean the corrupted buffer areas.
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XCleanupAfterCrash()
      {
        // This is meant only right after a forced termination or crash of the API, to clean the
        // memory mapped buffer areas.
        EResult res = CleanupAfterCrash();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Cleanup SimNC's memory mapped buffer area after the SimNCApi was killed by force or crashed. Call this
      /// procedure only right after said event occured in order to clean the corrupted buffer areas.
      /// </summary>
      /// <returns>result code</returns>
      public static EResult CleanupAfterCrash()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          res = (EResult)Wrapper64.Module1.BS_CleanupAfterCrash();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Destroy object.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass object</param>
      /// <exception cref="SimNCException"></exception>
      public static void XDestroy(BaseClass i_baseClass)
      {
        // A null i_baseClass raises NullReferenceException from Destroy before any result code
        // exists.
        EResult res = Destroy(i_baseClass);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Destroy object.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass object</param>
      /// <returns>result code</returns>
      public static EResult Destroy(BaseClass i_baseClass)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // Native destruction uses the handle stored in i_baseClass. The managed object still
          // exists afterwards, so the caller must stop using it.
          res = (EResult)Wrapper64.Module1.BS_Destroy(i_baseClass.Handle);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// This method destroys all API objects and frees all reserved memory. The API is immediately in a state as if
      /// just loaded. Any data that is not saved before this call is lost.
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XExitSimNCApis()
      {
        // After this the API is in its just-loaded state and all objects are gone. Handles
        // obtained earlier must not be used again.
        EResult res = ExitSimNCApis();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// This method destroys all API objects and frees all reserved memory. The API is immediately in a state as if
      /// just loaded. Any data is lost.
      /// </summary>
      /// <returns>result code</returns>
      public static EResult ExitSimNCApis()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // Unsaved data is lost once this returns, whatever the result code.
          res = (EResult)Wrapper64.Module1.BS_ExitSimNCApis();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Get maximum number of threads that the SimNCApi is currently running
      /// </summary>
      /// <returns>maximum number of threads that the SimNCApi is currently running</returns>
      /// <exception cref="SimNCException"></exception>
      public static uint XGetActualMaximumNumberOfThreads()
      {
        EResult res;
        uint o_numberOfThreads;
        // o_numberOfThreads is an out parameter, so it is definitely assigned by the callee even
        // though it is not initialized here.
        res = GetActualMaximumNumberOfThreads(out o_numberOfThreads);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_numberOfThreads;
      }

      /// <summary>
      /// Retrieve all wrapper handles and their corresponding object types.
      /// </summary>
      /// <param name="o_baseClassArray">array of all baseClass handles</param>
      /// <param name="o_objectTypeArray">array of all object types</param>
      /// <exception cref="SimNCException"></exception>
      public static void XGetAllApiHandles(out BaseClass[] o_baseClassArray, out EHandleType[] o_objectTypeArray)
      {
        // Both arrays are produced by one call. They are meant to be read pairwise by index, one
        // type per handle.
        EResult res = GetAllApiHandles(out o_baseClassArray, out o_objectTypeArray);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Retrieve the object type of a wrapper handle
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <returns>type of the provided handle</returns>
      /// <exception cref="SimNCException"></exception>
      public static EHandleType XGetHandleType(BaseClass i_baseClass)
      {
        EResult res;
        // This initial value only satisfies definite assignment. It is overwritten by the out call
        // and never returned on failure because a throw happens first.
        EHandleType o_objectType = EHandleType.RAY_INTERSECTION_DESCRIPTION;
        res = GetHandleType(i_baseClass, out o_objectType);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_objectType;
      }

      /// <summary>
      /// Get the current point resolution.
      /// </summary>
      /// <returns>current point resolution</returns>
      /// <exception cref="SimNCException"></exception>
      public static double XGetInputTolerance()
      {
        EResult res;
        double o_tolerance;
        // The value returned is the one set by SetInputTolerance, the input point resolution.
        res = GetInputTolerance(out o_tolerance);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_tolerance;
      }

      /// <summary>
      /// With this function you can determine the licensed derivate of SimNCApi, the time stamp of
      /// SimNCController DLL compile date and the version of the SimNCController DLL.
      /// </summary>
      /// <returns>license info text</returns>
      /// <exception cref="SimNCException"></exception>
      public static string XGetLicenseInfo()
      {
        EResult res;
        // The returned text is the one InitSimNCApis expects as its i_licenseInfo argument.
        string o_licenseInfo = null;
        res = GetLicenseInfo(out o_licenseInfo);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_licenseInfo;
      }

      /// <summary>
      /// Query message from message stack. Call this method 'i_numberOfMessages' times to get
      /// all messages in the order they were generated using index values 0 thru (i_numberOfMessages-1).
      /// </summary>
      /// <param name="i_index">index of message starts at 0 and must be less than the message count</param>
      /// <param name="o_messageText">text of the message</param>
      /// <param name="o_messageId">id of the message</param>
      /// <param name="o_baseClass0">first baseClass of the message</param>
      /// <param name="o_baseClass1">second baseClass of the message</param>
      /// <exception cref="SimNCException"></exception>
      public static void XGetMessage(uint i_index, out string o_messageText, out EMessageId o_messageId, out BaseClass o_baseClass0, out BaseClass o_baseClass1)
      {
        // i_index must be below the count from XGetNumberOfMessages. An out-of-range index
        // produces a non-SUCCESS result and therefore an exception.
        EResult res = GetMessage(i_index, out o_messageText, out o_messageId, out o_baseClass0, out o_baseClass1);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Get name associated to a wrapper handle.
      /// See function BSSetName().
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <returns>name associated to handle</returns>
      /// <exception cref="SimNCException"></exception>
      public static string XGetName(BaseClass i_baseClass)
      {
        EResult res;
        string o_name = null;
        // The name is the one stored with XSetName for the same handle.
        res = GetName(i_baseClass, out o_name);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_name;
      }

      /// <summary>
      /// Query the number of all new error, warning and note messages in the message buffer.
      /// </summary>
      /// <returns>number of error, warning and note messages in the message buffer</returns>
      /// <exception cref="SimNCException"></exception>
      public static uint XGetNumberOfMessages()
      {
        EResult res;
        uint o_numberOfMessages;
        // Use this count as the exclusive upper bound for the indices passed to GetMessage and
        // XGetMessage.
        res = GetNumberOfMessages(out o_numberOfMessages);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_numberOfMessages;
      }

      /// <summary>
      /// gets SimNCApi version info
      /// </summary>
      /// <param name="o_majorVersion">the most significant part of the SimNCApi version number</param>
      /// <param name="o_minorVersion">the next version number</param>
      /// <param name="o_patchVersion">the next version number</param>
      /// <param name="o_buildNumber">the least significant part of the SimNCApi version number</param>
      /// <param name="o_moduleName">name of the module</param>
      /// <exception cref="SimNCException"></exception>
      public static void XGetVersionInfo(out uint o_majorVersion, out uint o_minorVersion, out uint o_patchVersion, out uint o_buildNumber, out string o_moduleName)
      {
        // Only the 64-bit module is queried by this wrapper, so the module name reflects that
        // module.
        EResult res = GetVersionInfo(out o_majorVersion, out o_minorVersion, out o_patchVersion, out o_buildNumber, out o_moduleName);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Check handle validity.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <param name="i_handleType">type to check handle for, e.g. HT_BaseData, HT_DpGraphics3d</param>
      /// <exception cref="SimNCException"></exception>
      public static void XHandleIsValid(BaseClass i_baseClass, EHandleType i_handleType)
      {
        // An invalid handle is reported as a result code and becomes an exception here. Use
        // HandleIsValid to test without throwing.
        EResult res = HandleIsValid(i_baseClass, i_handleType);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Check handle validity.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <param name="i_handleType">type to check handle for, e.g. HT_BaseData, HT_DpGraphics3d</param>
      /// <returns>result code</returns>
      public static EResult HandleIsValid(BaseClass i_baseClass, EHandleType i_handleType)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // The handle is read once into a local before the call. A null i_baseClass throws here.
          uint mLocal_i_baseClass = i_baseClass.Handle;
          // The managed handle type is cast straight to the native enum, so both enums must keep
          // identical underlying values.
          res = (EResult)Wrapper64.Module1.BS_HandleIsValid(mLocal_i_baseClass, (BS_HandleType)i_handleType);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Ignite the SimNCApi.
      /// </summary>
      /// <param name="i_licenseInfo">the argument passed to this method is obtained from function GetLicenseInfo()</param>
      /// <param name="i_authenticationKey">the key of the API's license</param>
      /// <param name="i_logFolder">the logging path as UTF-8 encoded NTCS</param>
      /// <exception cref="SimNCException"></exception>
      public static void XInitSimNCApis(string i_licenseInfo, string i_authenticationKey, string i_logFolder)
      {
        // i_licenseInfo is the text obtained from GetLicenseInfo. XCatchFatalErrors should follow
        // this call.
        EResult res = InitSimNCApis(i_licenseInfo, i_authenticationKey, i_logFolder);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Calculate inverse matrix of the provided matrix.
      /// </summary>
      /// <param name="i_transformation0">affine transformation</param>
      /// <returns>affine transformation that reverses the provided one</returns>
      /// <exception cref="SimNCException"></exception>
      public static STransformation3 XInvertTransformation(STransformation3 i_transformation0)
      {
        EResult res;
        STransformation3 o_transformation1 = new STransformation3();
        // The inverse undoes i_transformation0, so multiplying the two gives the identity within
        // the input tolerance.
        res = InvertTransformation(i_transformation0, out o_transformation1);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_transformation1;
      }

      /// <summary>
      /// Calculate matrix multiplication of two matrices.
      /// This method acquires a lock because that is basically correct and that is a bit safer - but (since we only do
      /// matrix multiplications) without any need for a transformation that's about 3 times as fast calling the c++
      /// operator* directly, because acquiring/releasing the lock costs about as much as 2 matrix mult..
      /// </summary>
      /// <param name="i_transformation0">transformation</param>
      /// <param name="i_transformation1">transformation</param>
      /// <returns>matrix multiplication of two matrices</returns>
      /// <exception cref="SimNCException"></exception>
      public static STransformation3 XMultTransformation(STransformation3 i_transformation0, STransformation3 i_transformation1)
      {
        EResult res;
        STransformation3 o_transformation = new STransformation3();
        // Matrix multiplication is not commutative, so the order of i_transformation0 and
        // i_transformation1 matters. The native side also takes a lock for this.
        res = MultTransformation(i_transformation0, i_transformation1, out o_transformation);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_transformation;
      }

      /// <summary>
      /// Pop messages from message stack (eventually restore previously pushed messages).
      /// See function BSPushMessages().
      /// </summary>
      /// <returns>result code</returns>
      public static EResult PopMessages()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // This restores messages saved by PushMessages. Pushes and pops must be balanced.
          res = (EResult)Wrapper64.Module1.BS_PopMessages();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Pop messages from message stack (eventually restore previously pushed messages).
      /// See function BSPushMessages().
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XPopMessages()
      {
        // Throws on any result other than exactly SUCCESS, including a pop with nothing pushed if
        // the native side reports that as a warning or error.
        EResult res = PopMessages();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Push all messages to message stack and clear active messages.
      /// This is useful when runtime expesive functions in SimNCApi log progression messages, because you hide these
      /// messages, so you can call this method even within lock. See function BSPopMessages().
      /// </summary>
      /// <returns>result code</returns>
      public static EResult PushMessages()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // The active messages are saved and cleared. Each push needs a matching PopMessages.
          res = (EResult)Wrapper64.Module1.BS_PushMessages();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Push all messages to message stack and clear active messages.
      /// This is useful when runtime expesive functions in SimNCApi log progression messages, because you hide these
      /// messages, so you can call this method even within lock. See function BSPopMessages().
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XPushMessages()
      {
        EResult res = PushMessages();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Free as much memory as possible without thwarting.
      /// </summary>
      /// <param name="i_cleanupGlobal">reduce allocated space, that is reserved for each thread and that is freed with termination</param>
      /// <param name="i_cleanupTbbThreads">reduce stack space of existing TBB threads</param>
      /// <param name="i_cleanupOtherThreads">reduce stack space of existing not-TBB threads</param>
      /// <param name="i_freeEverythingPossible">free thread-cache and terminate TBB threads - those will be recreated upon demand</param>
      /// <exception cref="SimNCException"></exception>
      public static void XReduceMemoryOverhead([MarshalAs(UnmanagedType.U1)] bool i_cleanupGlobal, [MarshalAs(UnmanagedType.U1)] bool i_cleanupTbbThreads, [MarshalAs(UnmanagedType.U1)] bool i_cleanupOtherThreads, [MarshalAs(UnmanagedType.U1)] bool i_freeEverythingPossible)
      {
        EResult res = ReduceMemoryOverhead(i_cleanupGlobal, i_cleanupTbbThreads, i_cleanupOtherThreads, i_freeEverythingPossible);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Free as much memory as possible without thwarting.
      /// </summary>
      /// <param name="i_cleanupGlobal">reduce allocated space, that is reserved for each thread and that is freed with termination</param>
      /// <param name="i_cleanupTbbThreads">reduce stack space of existing TBB threads</param>
      /// <param name="i_cleanupOtherThreads">reduce stack space of existing not-TBB threads</param>
      /// <param name="i_freeEverythingPossible">free thread-cache and terminate TBB threads - those will be recreated upon demand</param>
      /// <returns>result code</returns>
      public static EResult ReduceMemoryOverhead([MarshalAs(UnmanagedType.U1)] bool i_cleanupGlobal, [MarshalAs(UnmanagedType.U1)] bool i_cleanupTbbThreads, [MarshalAs(UnmanagedType.U1)] bool i_cleanupOtherThreads, [MarshalAs(UnmanagedType.U1)] bool i_freeEverythingPossible)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // Each of the four flags is converted with the same -1 (true) or 0 (false) encoding as
          // in CatchFatalErrors.
          int tmp_i_cleanupGlobal;
          {
            int tmp_1 = -1;
            if (!i_cleanupGlobal)
            {
              tmp_1 = ~tmp_1;
            }

            tmp_i_cleanupGlobal = tmp_1;
          }

          int tmp_i_cleanupTbbThreads;
          {
            int tmp_2 = -1;
            if (!i_cleanupTbbThreads)
            {
              tmp_2 = ~tmp_2;
            }

            tmp_i_cleanupTbbThreads = tmp_2;
          }

          int tmp_i_cleanupOtherThreads;
          {
            int tmp_3 = -1;
            if (!i_cleanupOtherThreads)
            {
              tmp_3 = ~tmp_3;
            }

            tmp_i_cleanupOtherThreads = tmp_3;
          }

          int tmp_i_freeEverythingPossible;
          {
            int tmp_4 = -1;
            if (!i_freeEverythingPossible)
            {
              tmp_4 = ~tmp_4;
            }

            tmp_i_freeEverythingPossible = tmp_4;
          }

          // Argument order matches the native signature exactly: global, TBB threads, other
          // threads, free everything. Reordering would silently swap meanings because all four are
          // ints.
          res = (EResult)Wrapper64.Module1.BS_ReduceMemoryOverhead(tmp_i_cleanupGlobal, tmp_i_cleanupTbbThreads, tmp_i_cleanupOtherThreads, tmp_i_freeEverythingPossible);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <exception cref="SimNCException"></exception>
      public static void XReleaseLock(BaseClass i_baseClass)
      {
        // Each AcquireLock must be paired with a ReleaseLock on the same object. An exception here
        // leaves the lock state as the native side reports it.
        EResult res = ReleaseLock(i_baseClass);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <returns>result code</returns>
      public static EResult ReleaseLock(BaseClass i_baseClass)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // A null i_baseClass throws before the native release, so no lock is released in that
          // case.
          res = (EResult)Wrapper64.Module1.BS_ReleaseLock(i_baseClass.Handle);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// The SimNCController DLL is thread-safe by itself, but in SimNC's GUI, for example, we use an improved
      /// concurrency protection. Since multiple threads may access the same data resource, we need a mechanism to
      /// prevent concurrent access. The use of function BSAcquireLock() is a mechanism to enforce a true lock all
      /// over the SimNC wrapper & the SimNC Controller, i.a. SIGsim. The consequence is that all methods are stalled
      /// until all data resources, including SIGsim, are successfully locked. This applies for all threads that
      /// access SIGsim. Buggy or unknown threads, e.g. third party DLLs, which also access SIGsim, would share the
      /// lock and mess up data. That is probably not a serious issue, as long as all access to SIGsim is consistently
      /// protected via (Acquire|Release)Lock(). This function is not always necessary, since all SimNC methods protect
      /// their execution by their own lock. However, you are advised to acquire locks manually around SimNC method
      /// blocks, since other unprotected threads may access another BaseData or PdmData object interdependently,
      /// potentially causing a deadlock situation.
      /// </summary>
      /// <param name="i_baseClassArray">all referenced BaseClass objects</param>
      /// <exception cref="SimNCException"></exception>
      public static void XReleaseLocksForDpGraphics(BaseClass[] i_baseClassArray)
      {
        // Pass the same objects that were given to XAcquireLocksForDpGraphics so that every
        // acquired lock is released.
        EResult res = ReleaseLocksForDpGraphics(i_baseClassArray);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// All tasks in the API are always assigned to a certain number of cores based on the topology information
      /// of the system. This function allows you to reset the process affinity to all cores of the system.
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XResetProcessAffinity()
      {
        EResult res = ResetProcessAffinity();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// All tasks in the API are always assigned to a certain number of cores based on the topology information
      /// of the system. This function allows you to reset the process affinity to all cores of the system.
      /// </summary>
      /// <returns>result code</returns>
      public static EResult ResetProcessAffinity()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // This undoes SetOptimizedProcessAffinity by allowing all cores of the system.
          res = (EResult)Wrapper64.Module1.BS_ResetProcessAffinity();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Set the point resolution. The input point resolution is used to check whether two points are equal and
      /// induces the precision of all floating point calculations of all API methods. In version 7 this basically
      /// means all endpoints of all edges of the topology. If the distance between two endpoints is below the naive
      /// point resolution, they are assumed to be identiacal, but that is only applied, if each original incoming
      /// point was assigned to a master endpoint in a point association action. For global variable i_tolerance see
      /// global DEFAULT_TOLERANCE.
      /// </summary>
      /// <param name="i_tolerance">input point resolution</param>
      /// <exception cref="SimNCException"></exception>
      /// <seealso cref="DEFAULT_TOLERANCE"/>
      public static void XSetInputTolerance(double i_tolerance)
      {
        EResult res = SetInputTolerance(i_tolerance);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Set the point resolution. The input point resolution is used to check whether two points are equal and
      /// induces the precision of all floating point calculations of all API methods. In version 7 this basically
      /// means all endpoints of all edges of the topology. If the distance between two endpoints is below the naive
      /// point resolution, they are assumed to be identiacal, but that is only applied, if each original incoming
      /// point was assigned to a master endpoint in a point association action. For global variable i_tolerance see
      /// global DEFAULT_TOLERANCE.
      /// </summary>
      /// <param name="i_tolerance">input point resolution</param>
      /// <returns>result code</returns>
      /// <seealso cref="DEFAULT_TOLERANCE"/>
      public static EResult SetInputTolerance(double i_tolerance)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // The tolerance affects point equality and the precision of every later calculation. Set
          // it before creating geometry that depends on it.
          res = (EResult)Wrapper64.Module1.BS_SetInputTolerance(i_tolerance);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Set the comment for the log file.
      /// </summary>
      /// <param name="i_comment">comment of the log file</param>
      /// <exception cref="SimNCException"></exception>
      public static void XSetLogFileComment(string i_comment)
      {
        EResult res = SetLogFileComment(i_comment);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Set maximum number of threads that the SimNCApi may exploit.
      /// </summary>
      /// <param name="i_numberOfThreads">maximum number of threads that the SimNCApi may exploit</param>
      /// <exception cref="SimNCException"></exception>
      public static void XSetMaximumNumberOfThreads(uint i_numberOfThreads)
      {
        // The actual count in use is read back with XGetActualMaximumNumberOfThreads and can
        // differ from the value set here.
        EResult res = SetMaximumNumberOfThreads(i_numberOfThreads);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Set maximum number of threads that the SimNCApi may exploit.
      /// </summary>
      /// <param name="i_numberOfThreads">maximum number of threads that the SimNCApi may exploit</param>
      /// <returns>result code</returns>
      public static EResult SetMaximumNumberOfThreads(uint i_numberOfThreads)
      {
        EResult res = EResult.SUCCESS;
        try
        {
          res = (EResult)Wrapper64.Module1.BS_SetMaximumNumberOfThreads(i_numberOfThreads);
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// Set name associated to a wrapper handle.
      /// See function BSGetName().
      /// </summary>
      /// <param name="i_baseClass">any BaseClass</param>
      /// <param name="i_name">wanted name for handle</param>
      /// <exception cref="SimNCException"></exception>
      public static void XSetName(BaseClass i_baseClass, string i_name)
      {
        // The name is stored against the handle and read back with XGetName.
        EResult res = SetName(i_baseClass, i_name);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// All tasks in the API are always assigned to a certain number of cores based on the topology information
      /// of the system. This function allows you to optimize the user environment by optimizing the process
      /// affinity to the number and position of cores.
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public static void XSetOptimizedProcessAffinity()
      {
        EResult res = SetOptimizedProcessAffinity();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// All tasks in the API are always assigned to a certain number of cores based on the topology information
      /// of the system. This function allows you to optimize the user environment by optimizing the process
      /// affinity to the number and position of cores.
      /// </summary>
      /// <returns>result code</returns>
      public static EResult SetOptimizedProcessAffinity()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // Core assignment follows the system topology. ResetProcessAffinity reverts it.
          res = (EResult)Wrapper64.Module1.BS_SetOptimizedProcessAffinity();
          if (res.HasFlag(EResult.ERROR_TBB_NOT_UP_TO_DATE))
          {
            return res;
          }
        }
        finally
        {
        }

        return res;
      }

      /// <summary>
      /// potentially invalid index
      /// </summary>
      public static uint INVALID_INDEX = 0xFFFFFFFFu;
      /// <summary>
      /// invalid handle value
      /// </summary>
      public static uint INVALID_HANDLE = 0xFFFFFFFFu;
    }
  }
}
