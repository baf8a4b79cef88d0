// Stand-in for the licence library's enforcement interface (outside code that no registry serves).
namespace DPTechnology.SecSystem.SecInterfaces
{
  public interface IDptSecEnforcementMgr
  {
    void CheckOutLicense(IDptSecLicenseRequest request, double smcDate);
    void CheckInLicense();
    bool ForceCheckHasValidLicense();
  }
}
