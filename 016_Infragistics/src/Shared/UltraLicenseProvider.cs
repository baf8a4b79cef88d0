using System;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Shared
{
	/// <summary>
	/// Licence provider of the Infragistics components.
	/// </summary>
	/// <remarks>
	/// <p class="body">Licences are validated by a licensing assembly that is not part of this program.
	/// Every validation therefore ends with a <see cref="FileNotFoundException"/>, which the components
	/// catch to go on without a licence. No licence is ever handed out.</p>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Looks for the licence of the specified component.
		/// </summary>
		/// <param name="context">The licensing context.</param>
		/// <param name="type">The type of the component.</param>
		/// <param name="instance">The component, or null.</param>
		/// <param name="allowExceptions">True if an exception should be thrown when no licence is found.</param>
		/// <returns>Null, when <paramref name="allowExceptions"/> is false.</returns>
		/// <exception cref="LicenseException">The type carries no <see cref="UltraLicenseBaseAttribute"/>.</exception>
		/// <exception cref="FileNotFoundException">The licensing assembly could not be located.</exception>
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			if ( !allowExceptions )
				return null;

			UltraLicenseBaseAttribute attribute = (UltraLicenseBaseAttribute)Attribute.GetCustomAttribute( type, typeof( UltraLicenseBaseAttribute ), true );

			if ( attribute == null )
				throw new LicenseException( type, instance, SR.GetString( "LE_LicenseException_NoLicenseAttribute", type.FullName ) );

			// LicenseStatus.UnableToLocateLicenseAssembly
			throw new FileNotFoundException( SR.GetString( "LE_FileNotFoundException_LicenseAssembly", attribute.ComponentName ) );
		}
	}
}
