/*
 * Defines a Global class that only subclasses can create, and plain records that each pair
 * callback delegates with an arbitrary user object.
 */
namespace BrateTor
{
  namespace SimNCApiGfx
  {
    public class Global
    {
      /// <summary>
      /// Because this constructor is protected, only a derived class can construct a Global.
      /// </summary>
      protected Global()
      {
      }
    }
    internal class CustomDrawCallbackInfo
    {
      public CustomDrawCB customDrawCb;
      public CustomDrawGetBoundingBoxCB getBoundingBoxCb;
      public object user;

      public CustomDrawCallbackInfo()
      {
      }
    }
    internal class WMTouchCallbackInfo
    {
      public WMTouchForwardCallback touchForwardCallback;
      public object callbackUserData;

      public WMTouchCallbackInfo()
      {
      }
    }
  }
}
