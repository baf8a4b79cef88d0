/*
 * Builds one shared table of product entries that the license attribute reports to its base class.
 * A static constructor parses a fixed version literal and derives two two-digit suffixes from its
 * major and minor parts. It pairs each suffix with fixed two-digit prefixes to form every entry's
 * code string. GetLicensedWithProducts hands that same array to every caller. The second namespace
 * adds an empty assembly-level marker attribute with no state.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
namespace Infragistics.Shared
{
	/// <summary>
	/// Used as an attribute for classes from Infragistics assemblies.
	/// It will allow the licensing system in the Infragistics assembly to
	/// cache the values retrieved from an Infragistics specific assembly.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
        #region products

        /// <summary>
        /// Filled once in the static constructor and shared by every UltraLicenseAttribute
        /// instance.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        static UltraLicenseAttribute()
        {
            // Only Major and Minor are read later; the build and revision parts of the literal
            // have no effect.
            Version version = new Version("18.1.20181.177");
            // The byte casts are unchecked by default, so a part above 255 would wrap silently.
            // Here 18 and 1 fit.
            byte major = (byte)version.Major;
            byte minor = (byte)version.Minor;
            // For 18.1 this gives 18 * 2 + 1 - 23 + 14 = 28. Each major step adds 2 and each minor
            // step adds 1.
            int currentCode = major * 2 + minor - 23 + 14;
            // "00" pads to at least two digits: 28 gives "28", and 5 would give "05". Values of
            // 100 or more give three digits and so change the code length.
            string currentSuffix = currentCode.ToString("00");
            // With currentCode 28 this gives 25, or "25". A currentCode below 3 would format as a
            // negative such as "-01".
            string previousSuffix = (currentCode - 3).ToString("00");

            // Thirty entries in ten runs of three. Within a run, only the last path segment
            // (CLR2x, CLR3x, CLR4x) and the Guid change. Each product appears twice, and both runs
            // reuse the same three paths and Guids. They differ only in code: a previous-suffix
            // run and a current-suffix run, for example "52" + "25" = "5225" and "91" + "28" =
            // "9128". Every entry passes the same true, default(ProductType), major and minor.
            products = new UltraProductInfoBase[] {
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "52" + previousSuffix, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "52" + previousSuffix, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "52" + previousSuffix, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, default(ProductType), major, minor),

                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "91" + currentSuffix, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "91" + currentSuffix, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "91" + currentSuffix, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, default(ProductType), major, minor),

                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + previousSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + previousSuffix, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "53" + previousSuffix, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, default(ProductType), major, minor),

                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + currentSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + currentSuffix, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "92" + currentSuffix, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, default(ProductType), major, minor),

                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + previousSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + previousSuffix, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + previousSuffix, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, default(ProductType), major, minor),

                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + currentSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + currentSuffix, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + currentSuffix, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, default(ProductType), major, minor),

                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "28" + previousSuffix, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "28" + previousSuffix, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "28" + previousSuffix, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, default(ProductType), major, minor),

                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "48" + currentSuffix, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "48" + currentSuffix, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, default(ProductType), major, minor),
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "48" + currentSuffix, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, default(ProductType), major, minor),

                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + previousSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + previousSuffix, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "57" + previousSuffix, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, default(ProductType), major, minor),

                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + currentSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + currentSuffix, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, default(ProductType), major, minor),
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "95" + currentSuffix, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, default(ProductType), major, minor),
            };
        }
        #endregion //products

		#region Constructor
		/// <summary>
		/// Passes the component name straight to the base attribute and adds no state of its own.
		/// </summary>
		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}
		#endregion

		#region GetLicensedWithProducts
		/// <summary>
		/// Returns the static array itself, not a copy. Any change a caller makes to its elements
		/// is seen by every later caller.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return products;
		}
		#endregion
	}
}

namespace System.Drawing
{
    /// <summary>
    /// An Attribute used on assemblies to indicate that the assembly
    /// contains local satellite resource bitmaps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal class BitmapSuffixInSameAssemblyAttribute : Attribute
    {
        /// <summary>
        /// Constructor for the Assembly Level Attribute
        /// </summary>
        public BitmapSuffixInSameAssemblyAttribute() { }
    }
}
