// Stand-in for the licence library's entry point. It stands in for a licence server that can't
// be had here, so it always refuses: no licence can be checked out.
using DPTechnology.SecSystem.SecInterfaces;

namespace DPTechnology.SecSystem.SecClasses
{
  public class CDptSecSystem
  {
    private int lcid;

    public void Init(int lcid, bool silent)
    {
      this.lcid = lcid;
    }

    public IDptSecEnforcementMgr GetEnforcementMgr()
    {
      return new EnforcementMgr();
    }

    private class EnforcementMgr : IDptSecEnforcementMgr
    {
      public void CheckOutLicense(IDptSecLicenseRequest request, double smcDate)
      {
        throw new DptSecNoLicenseException(
          $"No licence for product {request.ProductType} of OEM {request.OemId}: no licence server is reachable.");
      }

      public void CheckInLicense()
      {
      }
    }
  }
}
