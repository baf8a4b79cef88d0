// Stand-in for the licence library's exceptions (outside code that no registry serves).
using System;

namespace DPTechnology.SecSystem.SecClasses
{
  public class DptSecException : Exception
  {
    public DptSecException(string message) : base(message)
    {
    }
  }

  public class DptSecNoLicenseException : DptSecException
  {
    public DptSecNoLicenseException(string message) : base(message)
    {
    }
  }
}
