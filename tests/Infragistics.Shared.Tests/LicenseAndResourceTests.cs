/*
 * Checks licensing and resource lookup. A class with the license provider and a test attribute
 * naming one product is built with a null License, is reported not valid, and makes a validation
 * without an instance throw FileNotFoundException. A class naming no products makes validation
 * throw LicenseException. The resource test reads a calc error text and a stored Size, then
 * overrides one string through the customizer and restores it afterward.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Infragistics.Win.CalcEngine;
using Xunit;

namespace Infragistics.Shared.Tests
{
	internal sealed class TestLicenseAttribute : UltraLicenseBaseAttribute
	{
		public TestLicenseAttribute( string componentName ) : base( componentName ) { }

		/// <summary>
		/// The single UnlicensedProductInfo entry means this component names a product, unlike
		/// ComponentWithoutProducts, which carries no such attribute.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return new UltraProductInfoBase[] { new UnlicensedProductInfo( "Test suite" ) };
		}
	}

	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[TestLicense( "LicensedComponent" )]
	public class LicensedComponent
	{
		public UltraLicense License;

		public LicensedComponent()
		{
			// As the suite's components do: a missing licensing assembly leaves them unlicensed.
			try
			{
				// The `as` cast leaves License null if the returned license is not an
				// UltraLicense.
				this.License = LicenseManager.Validate( typeof( LicensedComponent ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}
		}
	}

	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	public class ComponentWithoutProducts
	{
	}

	public class LicenseAndResourceTests
	{
		[Fact]
		public void ComponentsAreCreatedWithoutALicence()
		{
			Assert.Null( new LicensedComponent().License );
			Assert.False( LicenseManager.IsValid( typeof( LicensedComponent ) ) );
			// Only the constructor catches the exception, so a direct Validate call lets
			// FileNotFoundException reach the caller.
			Assert.Throws<FileNotFoundException>( () => LicenseManager.Validate( typeof( LicensedComponent ) ) );
		}

		[Fact]
		public void AComponentThatNamesNoProductsIsRefused()
		{
			Assert.Throws<LicenseException>( () => LicenseManager.Validate( typeof( ComponentWithoutProducts ) ) );
		}

		[Fact]
		public void ResourcesLoadAndCanBeCustomized()
		{
			Assert.Equal( "#REF!", new UltraCalcErrorValue( UltraCalcErrorCode.Reference ).ToString() );
			Assert.IsType<Size>( Resources.GetObject( "CustomPropertiesDialogButtonSize" ) );

			Resources.Customizer.SetCustomizedString( "Value_UCErrorCode_NA", "n/a" );
			try
			{
				Assert.Equal( "n/a", new UltraCalcErrorValue( UltraCalcErrorCode.NA ).ToString() );
			}
			finally
			{
				// Resetting inside finally keeps a failed assertion from leaving "n/a" in place
				// for later tests, and the next assertion confirms that the default "#N/A" is
				// back.
				Resources.Customizer.ResetCustomizedString( "Value_UCErrorCode_NA" );
			}
			Assert.Equal( "#N/A", new UltraCalcErrorValue( UltraCalcErrorCode.NA ).ToString() );
		}
	}
}
