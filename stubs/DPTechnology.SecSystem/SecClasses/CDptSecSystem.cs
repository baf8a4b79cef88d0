// Stand-in for the licence library's entry point. It stands in for a licence server that can't
// be had here, so it always refuses: no licence file is found, no server is configured and no
// licence can be checked out.
using System;
using System.Collections;
using DPTechnology.SecSystem.SecInterfaces;

namespace DPTechnology.SecSystem.SecClasses
{
  public class CDptSecSystem : IDisposable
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

    public IDptSecLicenseMgr GetLicenseManager()
    {
      return new LicenseMgr();
    }

    public IDptSecConfigMgr GetConfigManager()
    {
      return new ConfigMgr();
    }

    public void Dispose()
    {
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

      public bool ForceCheckHasValidLicense()
      {
        return false;
      }
    }

    private class LicenseMgr : IDptSecLicenseMgr
    {
      public IList GetLicenseInfoCollection(IDptSecLicenseRequest request)
      {
        return new ArrayList();
      }
    }

    private class ConfigMgr : IDptSecConfigMgr
    {
      public SServerConfigData[] GetServersConfig()
      {
        return new SServerConfigData[0];
      }
    }
  }
}
