// Stand-in for the licence library's licence-file interface (outside code that no registry serves).
using System.Collections;

namespace DPTechnology.SecSystem.SecInterfaces
{
  public interface IDptSecLicenseMgr
  {
    /// <summary>The licences (IDptSecLicenseInfo) that match the request.</summary>
    IList GetLicenseInfoCollection(IDptSecLicenseRequest request);
  }
}
