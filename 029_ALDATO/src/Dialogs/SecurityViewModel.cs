/*
 * View model for a license information dialog. CheckLicense has the DpSec singleton check the
 * license, then copies the active license's type, expiry dates, serial number, activation id,
 * customer code and company address into properties, each of which is set through SetField from
 * ViewModelBase. OpenDPSecurityGUICommand opens the client license manager in the current UI
 * culture and then closes DpSec, and Dispose also closes DpSec. Nothing fills the properties until
 * CheckLicense is called, so until then the strings are empty and the dates and activation id hold
 * their default values.
 */
using System;
using System.Globalization;
using BrideFen.Common;
using DPTechnology.SecSystem.SecInterfaces;
using DPTechnology.SecurityGUI;

// ReSharper disable ExplicitCallerInfoArgument

namespace ALDATO.Dialogs
{
    public class SecurityViewModel : ViewModelBase
    {
        #region DataMembers

        /// <summary>
        /// String fields start as empty strings rather than null, so bound text shows blank until
        /// CheckLicense assigns values.
        /// </summary>
        private string companyName = string.Empty;
        private string street = string.Empty;
        private string city = string.Empty;
        private string postalCode = string.Empty;
        private string country = string.Empty;
        private string state = string.Empty;
        private string licenseDescription = string.Empty;
        private string licenseType = string.Empty;
        private string serialNumber = string.Empty;
        private int activationId;
        private string customerCode = string.Empty;
        /// <summary>
        /// Both dates stay at DateTime's default value until CheckLicense copies them from the
        /// license info.
        /// </summary>
        private DateTime licenseExpDate;
        private DateTime smcExpDate;

        #endregion


        #region Constructor

        public SecurityViewModel()
        {
            // The command ignores its parameter and always runs the same static method.
            this.OpenDPSecurityGUICommand = new DelegateCommand(x => { OpenDPSecurityGUI(); });
        }

        #endregion

        #region Public Methods

        #region Public Properties

        public string CompanyName
        {
            get { return this.companyName; }
            set { bool changed = this.SetField(ref this.companyName, value, "CompanyName"); }
        }

        public string Street
        {
            get { return this.street; }
            set { bool changed = this.SetField(ref this.street, value, "Street"); }
        }

        public string City
        {
            get { return this.city; }
            set { bool changed = this.SetField(ref this.city, value, "City"); }
        }

        public string PostalCode
        {
            get { return this.postalCode; }
            set { bool changed = this.SetField(ref this.postalCode, value, "PostalCode"); }
        }

        public string Country
        {
            get { return this.country; }
            set { bool changed = this.SetField(ref this.country, value, "Country"); }
        }

        public string State
        {
            get { return this.state; }
            set { bool changed = this.SetField(ref this.state, value, "State"); }
        }

        public string LicenseDescription
        {
            get { return this.licenseDescription; }
            set { bool changed = this.SetField(ref this.licenseDescription, value, "LicenseDescription"); }
        }

        public string LicenseType
        {
            get { return this.licenseType; }
            set { this.SetField(ref this.licenseType, value, "LicenseType"); }
        }

        public string SerialNumber
        {
            get { return this.serialNumber; }
            set { this.SetField(ref this.serialNumber, value, "SerialNumber"); }
        }

        public int ActivationID
        {
            get { return this.activationId; }
            set { bool changed = this.SetField(ref this.activationId, value, "ActivationID"); }
        }

        public string CustomerCode
        {
            get { return this.customerCode; }
            set { bool changed = this.SetField(ref this.customerCode, value, "CustomerCode"); }
        }

        public DateTime LicenseExpDate
        {
            get { return this.licenseExpDate; }
            set { this.SetField(ref this.licenseExpDate, value, "LicenseExpDate"); }
        }

        public DateTime SmcExpDate
        {
            get { return this.smcExpDate; }
            set { this.SetField(ref this.smcExpDate, value, "SmcExpDate"); }
        }

        /// <summary>
        /// Getter-only and assigned once in the constructor, so the same command instance is kept
        /// for the life of the view model.
        /// </summary>
        public DelegateCommand OpenDPSecurityGUICommand { get; }

        #endregion Public Properties

        #region Public Events

        /// <summary> Checks the license and fills the properties from the active license information. </summary>
        public void CheckLicense()
        {
            // The check runs before ActiveLicenseInfo is read, so the info that follows comes
            // after this check.
            DpSec.Instance.CheckLicense();
            IDptSecLicenseInfo licenseInfo = DpSec.Instance.ActiveLicenseInfo;
            // When there is no active license info, every property keeps whatever value it had
            // before, which is empty or default on a first call.
            if (licenseInfo != null)
            {
                // Only the three restricted types set LicenseDescription. For NoLicense and
                // NormalLicense it keeps its earlier value, so after a demo license and then a
                // normal license, the restricted description still shows. Any enum value not
                // listed here leaves LicenseType unchanged too.
                switch (licenseInfo.LicenseType)
                {
                    case ELicenseType.AcademicLicense:
                        this.LicenseType = SecurityViewModelResources.IC_ForAcademicUseOnly;
                        this.LicenseDescription = SecurityViewModelResources.IC_DPRestrictedLicenseDescription;
                        break;

                    case ELicenseType.EvaluationLicense:
                        this.LicenseType = SecurityViewModelResources.IC_ForEvaluationUseOnly;
                        this.LicenseDescription = SecurityViewModelResources.IC_DPRestrictedLicenseDescription;
                        break;

                    case ELicenseType.NoLicense:
                        this.LicenseType = SecurityViewModelResources.IC_NoLicense;
                        break;

                    case ELicenseType.NormalLicense:
                        this.LicenseType = SecurityViewModelResources.IC_NormalLicenseType;
                        break;

                    case ELicenseType.DemoLicense:
                        this.LicenseType = SecurityViewModelResources.IC_ForDemonstrationUseOnly;
                        this.LicenseDescription = SecurityViewModelResources.IC_DPRestrictedLicenseDescription;
                        break;
                }

                // These assignments run for every license type, including NoLicense, once the info
                // is not null.
                this.LicenseExpDate = licenseInfo.ExpiryDate;
                this.SmcExpDate = licenseInfo.SmcExpiryDate;
                this.SerialNumber = licenseInfo.SerialNumber;
                this.ActivationID = licenseInfo.ActivationId;
                this.CompanyName = licenseInfo.CompanyName;
                // Only the first address line is mapped, and it goes to Street.
                this.Street = licenseInfo.CompanyAddressLine1;
                this.City = licenseInfo.CompanyCity;
                this.PostalCode = licenseInfo.CompanyPostalCode;
                this.Country = licenseInfo.CompanyCountry;
                this.State = licenseInfo.CompanyState;
                this.CustomerCode = licenseInfo.CustomerCode;
            }
        }

        #endregion Public Events

        #endregion

        #region Private Methods

        #region Events

        /// <summary>
        /// Static and touches no instance state, so the properties are not refreshed after the
        /// license manager is used; CheckLicense has to be called again to show changed license
        /// data.
        /// </summary>
        private static void OpenDPSecurityGUI()
        {
            var dpSecurityGui = new GUI();
            // The current UI culture's LCID is passed so the license manager is opened with the
            // user's interface culture.
            dpSecurityGui.OpenClientLicenseManagerModal(CultureInfo.CurrentUICulture.LCID);
            // DpSec is closed right after the license manager call returns.
            DpSec.Close();
        }

        /// <summary> This method closes the security library. </summary>
        /// <param name="disposing">
        /// If this value is true, then the method is called from the own Dispose() method and the security library is closed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, DpSec is not closed here. The base Dispose runs in both
            // cases.
            if (disposing)
            {
                // Free the resources of the DpSec library.
                DpSec.Close();
            }

            base.Dispose(disposing);
        }

        #endregion


        #endregion
    }
}
