/*
 * Exposes the cut events and collision events of a cut result as arrays and counts. Every public
 * member follows one pattern. An X-prefixed method calls its EResult-returning counterpart. If the
 * code is not SUCCESS, it throws a SimNCException wrapping that code in a BSInfo; otherwise it
 * returns the out value. Each property only forwards to its X method, so reading a property can
 * throw too.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
  public partial class CutResult
    : BaseClass
  {
    /// <summary>
    /// Protected, so outside code gets instances through XCreate rather than new.
    /// </summary>
    protected CutResult()
    {
    }
    public override EHandleType HandleType
    {
      get { return EHandleType.CUT_RESULT; }
    }
    public static CutResult XCreate()
    {
      EResult r;
      CutResult result = null;
      r = Create(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    /// <summary>
    /// Each read calls XGetCollisionEvents again, so every read repeats the query; the same holds
    /// for Events and both counts.
    /// </summary>
    public SCollisionElement[] CollisionEvents
    {
		  get { return XGetCollisionEvents(); }
    }
    public SCollisionElement[] XGetCollisionEvents()
    {
      EResult r;
      SCollisionElement[] result = null;
      r = GetCollisionEvents(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public SCutElement[] Events
    {
		  get { return XGetEvents(); }
    }
    public SCutElement[] XGetEvents()
    {
      EResult r;
      SCutElement[] result = null;
      r = GetEvents(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public uint NumberOfCollisionEvents
    {
		  get { return XGetNumberOfCollisionEvents(); }
    }
    public uint XGetNumberOfCollisionEvents()
    {
      EResult r;
      uint result;
      r = GetNumberOfCollisionEvents(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
    public uint NumberOfEvents
    {
		  get { return XGetNumberOfEvents(); }
    }
    public uint XGetNumberOfEvents()
    {
      EResult r;
      uint result;
      r = GetNumberOfEvents(out result);
      if (r != EResult.SUCCESS)
        throw new SimNCException(new BSInfo(r));
      return result;
    }
  }
}
