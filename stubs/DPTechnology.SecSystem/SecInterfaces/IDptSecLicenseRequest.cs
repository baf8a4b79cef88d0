// Stand-in for the licence library's request interface (outside code that no registry serves).
namespace DPTechnology.SecSystem.SecInterfaces
{
  public interface IDptSecLicenseRequest
  {
    int OemId { get; set; }
    int ProductType { get; set; }
    int ActivationId { get; set; }
    string Address { get; set; }
    int Port { get; set; }
    int HeartbeatInterval { get; set; }
  }
}
