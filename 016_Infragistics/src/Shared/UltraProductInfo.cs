using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Describes a product that an Infragistics component can be licensed with.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public abstract class UltraProductInfoBase
	{
		private string productName;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraProductInfoBase"/> class.
		/// </summary>
		/// <param name="productName">The public name of the product.</param>
		protected UltraProductInfoBase( string productName )
		{
			this.productName = productName;
		}

		/// <summary>
		/// Returns the public name of the product.
		/// </summary>
		public string ProductName
		{
			get { return this.productName; }
		}
	}

	/// <summary>
	/// Describes a product whose licence key would be looked up in the registry.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string registryKey;
		private string licenseCode;
		private Guid productGuid;
		private bool ultimate;
		private ProductType productType;
		private byte majorVersion;
		private byte minorVersion;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraProductInfo"/> class.
		/// </summary>
		/// <param name="productName">The public name of the product.</param>
		/// <param name="registryKey">The registry key, below the machine's software key, that holds the product's licence.</param>
		/// <param name="licenseCode">The code that starts the serial numbers of the product.</param>
		/// <param name="productGuid">Identifies the product.</param>
		/// <param name="ultimate">True if the product is a suite.</param>
		/// <param name="productType">The type of the product.</param>
		/// <param name="majorVersion">The major version of the product.</param>
		/// <param name="minorVersion">The minor version of the product.</param>
		public UltraProductInfo( string productName, string registryKey, string licenseCode, Guid productGuid, bool ultimate, ProductType productType, byte majorVersion, byte minorVersion )
			: base( productName )
		{
			this.registryKey = registryKey;
			this.licenseCode = licenseCode;
			this.productGuid = productGuid;
			this.ultimate = ultimate;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}
	}

	/// <summary>
	/// Describes a product that no licence is needed for.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public class UnlicensedProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnlicensedProductInfo"/> class.
		/// </summary>
		/// <param name="productName">The public name of the product.</param>
		public UnlicensedProductInfo( string productName ) : base( productName )
		{
		}
	}
}
