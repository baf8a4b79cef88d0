using BrateTor.SimNCApiBasics;
using System.Runtime.InteropServices;

namespace BrateTor
{
  namespace SimNCMachineApi
  {
    /// <summary>
    /// An object of this type enables you to annotate the associated data object with user defined string key-value pairs.
    /// </summary>
    public partial class BaseClassWithAnnotations : BaseDescription
    {
      /// <summary>
      /// object type
      /// </summary>
      public override SimNCApiBasics.EHandleType HandleType { get { return SimNCApiBasics.EHandleType.BASE_CLASS_WITH_ANNOTATIONS; } }

      /// <summary>
      /// Add annotation to the data object server side.
      /// Note: key-value pairs are unique, so you are unable to insert multiple values for one key
      /// </summary>
      /// <param name="i_annotationKey">key</param>
      /// <param name="i_annotationValue">value</param>
      /// <exception cref="SimNCException"></exception>
      public void XAddAnnotation(string i_annotationKey, string i_annotationValue)
      {
        // Keys are unique, so adding an existing key fails and, through the SUCCESS check, throws.
        EResult res = AddAnnotation(i_annotationKey, i_annotationValue);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Check whether the associated key exists in the internal list server side.
      /// </summary>
      /// <param name="i_annotationKey">key</param>
      /// <returns>exists or doesnt exist</returns>
      /// <exception cref="SimNCException"></exception>
      [return: MarshalAs(UnmanagedType.U1)]
      public bool XExistAnnotationKey(string i_annotationKey)
      {
        EResult res;
        bool o_annotationExists;
        // A missing key is reported through o_annotationExists, not through the result code.
        // Checking here avoids the exception XGetAnnotationValue raises for an unknown key.
        res = ExistAnnotationKey(i_annotationKey, out o_annotationExists);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_annotationExists;
      }

      /// <summary>
      /// Get all annotations of the associated data object in a list of key-value pairs.
      /// </summary>
      /// <value>the array of all string key-value pairs</value>
      public SimNCApiBasics.SKeyValuePair[] AllAnnotations
      {
        get
        {
          // This property getter throws SimNCException on failure because it goes through the X
          // method.
          return XGetAllAnnotations();
        }
      }
      /// <summary>
      /// Get all annotations of the associated data object in a list of key-value pairs.
      /// </summary>
      /// <returns>the array of all string key-value pairs</returns>
      /// <exception cref="SimNCException"></exception>
      public SimNCApiBasics.SKeyValuePair[] XGetAllAnnotations()
      {
        EResult res;
        SimNCApiBasics.SKeyValuePair[] o_allAnnotationsArray = null;
        // The array is filled by the callee. It is null only if the call does not assign it, in
        // which case the result is not SUCCESS and an exception is thrown first.
        res = GetAllAnnotations(out o_allAnnotationsArray);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_allAnnotationsArray;
      }

      /// <summary>
      /// Get the annotation value associated to a certain key.
      /// </summary>
      /// <param name="i_annotationKey">key</param>
      /// <returns>the associated value if the key exists</returns>
      /// <exception cref="SimNCException"></exception>
      public string XGetAnnotationValue(string i_annotationKey)
      {
        EResult res;
        string o_annotationValue = null;
        // A key that does not exist gives a non-SUCCESS result and therefore an exception. Check
        // XExistAnnotationKey first when absence is expected.
        res = GetAnnotationValue(i_annotationKey, out o_annotationValue);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_annotationValue;
      }

      /// <summary>
      /// /Get the first key that is present in the internal list server side.
      /// Note: keys are iterated in an unsorted manner.
      /// </summary>
      /// <value>the first key</value>
      public string FirstAnnotationKey
      {
        get
        {
          // Iteration order is unsorted. Continue with XGetNextAnnotationKey, passing the key just
          // obtained.
          return XGetFirstAnnotationKey();
        }
      }
      /// <summary>
      /// /Get the first key that is present in the internal list server side.
      /// Note: keys are iterated in an unsorted manner.
      /// </summary>
      /// <returns>the first key</returns>
      /// <exception cref="SimNCException"></exception>
      public string XGetFirstAnnotationKey()
      {
        EResult res;
        string o_firstAnnotationKey = null;
        res = GetFirstAnnotationKey(out o_firstAnnotationKey);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_firstAnnotationKey;
      }

      /// <summary>
      /// Get the key following the given key that is present in the internal list server side.
      /// Note: keys are iterated in an unsorted manner.
      /// </summary>
      /// <param name="i_currentAnnotationKey">the last key (to get the next one)</param>
      /// <returns>the next key after i_currentAnnotationKey</returns>
      /// <exception cref="SimNCException"></exception>
      public string XGetNextAnnotationKey(string i_currentAnnotationKey)
      {
        EResult res;
        string o_nextAnnotationKey = null;
        // i_currentAnnotationKey must be a key returned by the previous step of the iteration. The
        // end of the list shows up as a non-SUCCESS result, which throws here.
        res = GetNextAnnotationKey(i_currentAnnotationKey, out o_nextAnnotationKey);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_nextAnnotationKey;
      }

      /// <summary>
      /// Get the number of annotations the object has server side.
      /// </summary>
      /// <value>the number of annotations server side</value>
      public uint NumberOfAnnotations
      {
        get
        {
          // This property getter throws SimNCException on failure because it goes through the X
          // method.
          return XGetNumberOfAnnotations();
        }
      }
      /// <summary>
      /// Get the number of annotations the object has server side.
      /// </summary>
      /// <returns>the number of annotations server side</returns>
      /// <exception cref="SimNCException"></exception>
      public uint XGetNumberOfAnnotations()
      {
        EResult res;
        uint o_annotationsCount;
        res = GetNumberOfAnnotations(out o_annotationsCount);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
        return o_annotationsCount;
      }

      /// <summary>
      /// Remove all annotations from the associated data object.
      /// </summary>
      /// <exception cref="SimNCException"></exception>
      public void XRemoveAllAnnotations()
      {
        EResult res = RemoveAllAnnotations();
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }

      /// <summary>
      /// Remove all annotations from the associated data object.
      /// </summary>
      /// <returns>result code</returns>
      public EResult RemoveAllAnnotations()
      {
        EResult res = EResult.SUCCESS;
        try
        {
          // Applies to this object's handle only. Annotations of other objects are untouched.
          res = (EResult)Wrapper64.Module1.bsMachine_BaseClassWithAnnotationsRemoveAllAnnotations(this.Handle);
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
      /// Remove associated key-value pair from the internal list server side.
      /// </summary>
      /// <param name="i_annotationKey">key to remove</param>
      /// <exception cref="SimNCException"></exception>
      public void XRemoveAnnotation(string i_annotationKey)
      {
        // Removing is by key. The value is removed together with it because each key holds one
        // value.
        EResult res = RemoveAnnotation(i_annotationKey);
        if (res != EResult.SUCCESS)
          throw new SimNCException(new BSInfo(res));
      }
    }
  }
}
