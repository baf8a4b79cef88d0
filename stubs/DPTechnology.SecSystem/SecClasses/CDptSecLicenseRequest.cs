// Stand-in for the licence library's request class (outside code that no registry serves).
using DPTechnology.SecSystem.SecInterfaces;

namespace DPTechnology.SecSystem.SecClasses
{
  public class CDptSecLicenseRequest : IDptSecLicenseRequest
  {
    public int OemId { get; set; }
    public int ProductType { get; set; }
    public int ActivationId { get; set; }
    public string Address { get; set; }
    public int Port { get; set; }
    public int HeartbeatInterval { get; set; }
  }
}
