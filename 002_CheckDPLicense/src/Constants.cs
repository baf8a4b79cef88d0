/*
 * Fixed names for the pipe and mutexes that running copies and their clients share.
 */
namespace CheckDPLicense
{
  internal class Constants
  {
    public const string PipeName = "{CheckDPLicense pipe}";
    public const string RequestMutexName = "{CheckDPLicense request}";
    public const string StartMutexName = "{Start CheckDPLicense.exe}";
  }
}
