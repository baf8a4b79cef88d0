// Stand-in for the licence library's configuration interface (outside code that no registry serves).
namespace DPTechnology.SecSystem.SecInterfaces
{
  public interface IDptSecConfigMgr
  {
    /// <summary>The licence servers the client is configured for.</summary>
    SServerConfigData[] GetServersConfig();
  }

  public struct SServerConfigData
  {
    public string Address;
    public int Port;
    public bool Inactive;
  }
}
