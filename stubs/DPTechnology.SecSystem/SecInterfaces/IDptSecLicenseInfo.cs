// Stand-in for the licence library's licence description (outside code that no registry serves).
using System;
using System.Collections.Generic;

namespace DPTechnology.SecSystem.SecInterfaces
{
  public enum ELicenseStatus
  {
    eLicenseStatus_Invalid,
    eLicenseStatus_NodelockValid,
    eLicenseStatus_FloatingValid
  }

  public enum ELicenseType
  {
    NoLicense,
    NormalLicense,
    EvaluationLicense,
    AcademicLicense,
    DemoLicense
  }

  public interface IDptSecLicenseInfo
  {
    ELicenseStatus Status { get; }
    ELicenseType LicenseType { get; }
    string ClientId { get; }
    string UserName { get; }
    int ActivationId { get; }
    IList<int> Features { get; }
    DateTime ExpiryDate { get; }
    DateTime SmcExpiryDate { get; }
    string SerialNumber { get; }
    string CustomerCode { get; }
    string CompanyName { get; }
    string CompanyAddressLine1 { get; }
    string CompanyCity { get; }
    string CompanyPostalCode { get; }
    string CompanyCountry { get; }
    string CompanyState { get; }
  }
}
