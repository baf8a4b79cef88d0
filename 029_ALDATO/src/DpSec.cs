using DPTechnology.SecSystem.SecClasses;
using DPTechnology.SecSystem.SecInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALDATO
{
    /// <summary>
    /// Provides license management of this OEM solution.
    /// </summary>
    internal class DpSec : IDisposable
    {
        /// <summary>
        /// Holds security related information about a license.
        /// </summary>
        private class LicenseData
        {
            /// <summary>
            /// Setup a new LicenseData.
            /// </summary>
            /// <param name="oemId">The OEM id.</param>
            /// <param name="productId">The product id.</param>
            /// <param name="requiredFeature">The id of the required feature.</param>
            public LicenseData(int oemId, int productId, int requiredFeature)
            {
                OemId = oemId;
                ProductId = productId;
                RequiredFeature = requiredFeature;
            }

            /// <summary>
            /// The OEM id.
            /// </summary>
            public int OemId { get; }

            /// <summary>
            /// The product id.
            /// </summary>
            public int ProductId { get; }

            /// <summary>
            /// The id of the required feature.
            /// </summary>
            public int RequiredFeature { get; }
        }

        /// <summary>
        /// The dptSecSystem object.
        /// </summary>
        private CDptSecSystem dptSecSystem;

        /// <summary>
        /// The enforcement manager object.
        /// </summary>
        private IDptSecEnforcementMgr dptSecEnforcementMgr;

        /// <summary>
        /// The license manager object.
        /// </summary>
        private IDptSecLicenseMgr dptSecLicenseMgr;

        /// <summary>
        /// The config manager object.
        /// </summary>
        private IDptSecConfigMgr dptSecConfigMgr;

        /// <summary>
        /// The last security related error.
        /// </summary>
        private string lastError;

        /// <summary>
        /// The last security related error.
        /// </summary>
        public string LastError => lastError;

        /// <summary>
        /// The info of the active license.
        /// </summary>
        internal IDptSecLicenseInfo ActiveLicenseInfo { get; private set; }

        /// <summary>
        /// A list of possible licenses.
        /// </summary>
        private static readonly LicenseData[] acceptedLicenses = new LicenseData[]
        {
            new LicenseData(1, 4, 1),
            new LicenseData(1, 1, 71),
            new LicenseData(1, 55, 71)
        };

        /// <summary>
        /// The DpSec instance.
        /// </summary>
        private static DpSec instance;

        /// <summary>
        /// The DpSec instance.
        /// </summary>
        internal static DpSec Instance
        {
            get
            {
                // The instance is created lazily on first access and recreated after Close.
                if (instance == null)
                    instance = new DpSec();
                return instance;
            }
            set { instance = value; }
        }

        internal static void Close()
        {
            if(instance != null)
            {
                instance.Dispose();
                // Clearing the field makes the next Instance access build a fresh DpSec.
                instance = null;
            }
        }

        /// <summary>
        /// Setting up the security objects.
        /// </summary>
        private DpSec()
        {
            dptSecSystem = new CDptSecSystem();
            // Init runs before the managers are fetched because they come from the initialized
            // system. Messages follow the current UI culture.
            dptSecSystem.Init(System.Globalization.CultureInfo.CurrentUICulture.LCID, false);
            dptSecEnforcementMgr = dptSecSystem.GetEnforcementMgr();
            dptSecLicenseMgr = dptSecSystem.GetLicenseManager();
            dptSecConfigMgr = dptSecSystem.GetConfigManager();
        }

        /// <summary>
        /// Searches the available license files with the provided license request.
        /// </summary>
        /// <param name="request">The license request.</param>
        /// <returns>true,if a matching license file has been found.</returns>
        private bool FindLicense(IDptSecLicenseRequest request, LicenseData licenseData)
        {
            string userName = Environment.UserName + "@" + Environment.MachineName;
            IList licenseInfos;
            try
            {
                licenseInfos = dptSecLicenseMgr.GetLicenseInfoCollection(request);
            }
            catch(DptSecException exp)
            {
                // A failed query counts as no match, so the caller continues with the next server
                // or product.
                lastError = exp.Message;
                return false;
            }
            // A null collection is treated as empty.
            if (licenseInfos == null)
                licenseInfos = new object[0];
            foreach (IDptSecLicenseInfo licenseInfo in licenseInfos)
            {
                // Floating licenses are accepted for any client, but node-locked ones only when
                // their ClientId matches the user@machine string built above.
                if (licenseInfo.Status != ELicenseStatus.eLicenseStatus_FloatingValid)
                {
                    if (licenseInfo.Status != ELicenseStatus.eLicenseStatus_NodelockValid)
                        continue;
                    if(licenseInfo.ClientId != userName)
                        continue;
                }
                // A RequiredFeature of -1 accepts any license regardless of its features.
                if (licenseData.RequiredFeature == -1 || licenseInfo.Features.Contains(licenseData.RequiredFeature))
                {
                    try
                    {
                        request.ActivationId = licenseInfo.ActivationId;
                        dptSecEnforcementMgr.CheckOutLicense(request, Properties.Build.buildDate.ToOADate());
                        // Organization and Editor are filled only when empty, so values set
                        // earlier are kept.
                        if (string.IsNullOrEmpty(gdml.GdmlLibrary.Organization))
                            gdml.GdmlLibrary.Organization = licenseInfo.UserName;
                        if (string.IsNullOrEmpty(gdml.GdmlLibrary.Editor))
                            gdml.GdmlLibrary.Editor = userName;
                        ActiveLicenseInfo = licenseInfo;
                        return true;
                    }
                    catch(Exception exp)
                    {
                        // A failed check-out keeps only its message and moves on to the next
                        // license info, so lastError holds the most recent failure.
                        lastError = exp.Message;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check-out a license or throws a DptSecException if the check-out fails.
        /// </summary>
        internal void CheckLicense()
        {
            // check out license
            if (!dptSecEnforcementMgr.ForceCheckHasValidLicense())
            {
                // The order of acceptedLicenses sets priority. For each product, local license
                // files are searched before any license server.
                foreach (LicenseData licenseData in acceptedLicenses)
                {
                    // check in dpSec install directory
                    CDptSecLicenseRequest request = new CDptSecLicenseRequest() { OemId = licenseData.OemId, ProductType = licenseData.ProductId };
                    if(FindLicense(request, licenseData))
                        return;
                    // A null server configuration is treated as an empty list, leaving only the
                    // local search.
                    IEnumerable serversConfigData = dptSecConfigMgr.GetServersConfig() ?? new SServerConfigData[0];
                    // check at given license servers
                    foreach(SServerConfigData serverConfigData in serversConfigData)
                    {
                        // Inactive servers are skipped. The same request is reused, with only
                        // Address and Port replaced.
                        if(!serverConfigData.Inactive)
                        {
                            request.Address = serverConfigData.Address;
                            request.Port = serverConfigData.Port;
                            if(FindLicense(request, licenseData))
                                return;
                        }
                    }
                }
                // no license found
                string message = Properties.Resources.MSG_NoLicense;
                // The reason is appended only when some lookup or check-out failed. lastError is
                // never cleared here, so it may come from an earlier call.
                if (!string.IsNullOrWhiteSpace(lastError))
                    message += ":" + Environment.NewLine + lastError;
                throw new DptSecException(message);
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Implementation of IDisposable.Dispose().
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        ~DpSec()
        {
            Dispose(false);
        }

        /// <summary>
        /// The managers are released in both the explicit and the finalizer path. Once dptSecSystem
        /// is null, later calls do nothing, so repeated disposal is harmless.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            dptSecConfigMgr = null;
            dptSecLicenseMgr = null;
            dptSecEnforcementMgr = null;
            if (dptSecSystem != null)
            {
                try
                {
                    dptSecSystem.Dispose();
                }
                catch (ObjectDisposedException) { }
                dptSecSystem = null;
            }
        }

        #endregion
    }
}
