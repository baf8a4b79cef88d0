/*
 * Builds, once per type, the ordered list of product entries that a component carrying this
 * attribute is licensed with, and returns that list to the licensing base class when asked. The
 * static constructor turns a fixed version string into two two-digit suffixes and joins each one
 * to a two-digit product-code prefix. Each product group therefore gets three entries with the
 * earlier suffix, then three with the current suffix, one per CLR path. Each entry combines a
 * display name, a path, a code and a GUID with the parsed major and minor version. Instances hold
 * only a component name and all share one static array.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// License attribute listing the products that include this control.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{		

		// The products array will contain the list of products in the
		// order in which the product license verification will start.
		//
		private readonly static UltraProductInfoBase[] products;
		/// <summary>
		/// Runs once, before the first instance is created or the static field is accessed, so the
		/// array is built a single time per application domain.
		/// </summary>
		static UltraLicenseAttribute( )
		{
			// Parses to Major 18 and Minor 1; the build and revision parts are not read anywhere
			// below.
			Version version = new Version( "18.1.20181.177" );
			// The major and minor parts are narrowed to bytes for the entry constructors; 18 and 1
			// fit without loss.
			byte majorVersion = (byte)version.Major;
			byte minorVersion = (byte)version.Minor;
			// Worked through for this version: 18 * 2 + 1 - 23 + 14 = 28. Each major step moves
			// the result by two and each minor step by one, and every product code below changes
			// with it.
			int productNumber = majorVersion * 2 + minorVersion - 23 + 14;
			// The "00" format pads to at least two digits, so 28 yields "28" and 7 would yield
			// "07". After a two-digit prefix, it gives a four-character code such as "4828".
			string currentSuffix = productNumber.ToString( "00" );
			// Three below the current number: 28 - 3 = 25, giving "25", so entries built from it
			// read like "2825".
			string previousSuffix = ( productNumber - 3 ).ToString( "00" );

			// There are thirty entries, six for each of five product groups. In each group, the
			// three previous-suffix entries for the CLR2x, CLR3x and CLR4x paths precede the three
			// current-suffix entries, and a path carries the same GUID in both halves. Every entry
			// passes true, the default ProductType and the parsed version bytes. Reordering
			// entries changes the order in which products are verified.
			products = new UltraProductInfoBase[] {
				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR2x",
				"52" + previousSuffix,
				new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR3x",
				"52" + previousSuffix,
				new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR4x",
				"52" + previousSuffix,
				new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR2x",
				"91" + currentSuffix,
				new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR3x",
				"91" + currentSuffix,
				new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Ultimate",
				"Infragistics\\NetAdvantage\\CLR4x",
				"91" + currentSuffix,
				new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR2x",
				"53" + previousSuffix,
				new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR3x",
				"53" + previousSuffix,
				new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR4x",
				"53" + previousSuffix,
				new Guid( "{1A49E383-3A27-4f13-BCEB-7D07AA077E01}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR2x",
				"92" + currentSuffix,
				new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR3x",
				"92" + currentSuffix,
				new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Professional",
				"Infragistics\\NetAdvantage\\Net\\CLR4x",
				"92" + currentSuffix,
				new Guid( "{1A49E383-3A27-4f13-BCEB-7D07AA077E01}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR2x",
				"54" + previousSuffix,
				new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR3x",
				"54" + previousSuffix,
				new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR4x",
				"54" + previousSuffix,
				new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR2x",
				"93" + currentSuffix,
				new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR3x",
				"93" + currentSuffix,
				new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Select",
				"Infragistics\\NetAdvantage\\Net\\Full\\CLR4x",
				"93" + currentSuffix,
				new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x",
				"28" + previousSuffix,
				new Guid( "{39AE5830-084D-4b09-9C1F-57D29568324A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x",
				"28" + previousSuffix,
				new Guid( "{58C891AB-DD19-447f-A216-ACCC66E89C5D}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x",
				"28" + previousSuffix,
				new Guid( "{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x",
				"48" + currentSuffix,
				new Guid( "{39AE5830-084D-4b09-9C1F-57D29568324A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x",
				"48" + currentSuffix,
				new Guid( "{58C891AB-DD19-447f-A216-ACCC66E89C5D}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "Infragistics Windows Forms",
				"Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x",
				"48" + currentSuffix,
				new Guid( "{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x",
				"57" + previousSuffix,
				new Guid( "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x",
				"57" + previousSuffix,
				new Guid( "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x",
				"57" + previousSuffix,
				new Guid( "{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x",
				"95" + currentSuffix,
				new Guid( "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x",
				"95" + currentSuffix,
				new Guid( "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}" ),
				true, default( ProductType ), majorVersion, minorVersion ),

				new UltraProductInfo( "NetAdvantage Win Client",
				"Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x",
				"95" + currentSuffix,
				new Guid( "{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}" ),
				true, default( ProductType ), majorVersion, minorVersion ),
			};
		}

		/// <summary>
		/// Hands the component name to the base attribute and keeps nothing else, because the
		/// product list is static.
		/// </summary>
		internal UltraLicenseAttribute( string componentName ) : base ( componentName ) {}

        /// <summary>
        /// Method that returns an array of UltraProductInfo objects.
        /// </summary>
        /// <returns>UltraProductInfo[] containing info on the object.</returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts( )
		{
			// Returns the single array built by the static constructor, so every instance and call
			// yield the same thirty entries whatever the component name.
			return products;
		}
	}
}
