using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Shared
{

	/// <summary>
	/// Used to identify the product type of licensed Infragistics components.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ProductType
	{
		/// <summary>
		/// Windows-Forms component
		/// </summary>
		WinFormsComponent = 0,

		/// <summary>
		/// Web-Forms component
		/// </summary>
		WebFormsComponent = 1,

		/// <summary>
		/// WPF component
		/// </summary>
		WpfComponent = 2,

		/// <summary>
		/// Product sold under a license (the editors' product table names it)
		/// </summary>
		Licensed = 3,

		/// <summary>
		/// A product whose type the product table does not give.
		/// </summary>
		Unknown = 4,
	}

	/// <summary>
	/// Identifies a license validation result.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public enum LicenseStatus
	{
		/// <summary>
		/// Unchecked
		/// </summary>
		Unchecked,
		/// <summary>
		/// The licensing assembly could not be found
		/// </summary>
		UnableToLocateLicenseAssembly,
		/// <summary>
		/// Not enough security permission to check the license
		/// </summary>
		InsufficientSecurityPermissions,
		/// <summary>
		/// No license registry entry found
		/// </summary>
		RegKeyNotFound,
		/// <summary>
		/// CD Key is invalid
		/// </summary>
		CDKeyInvalid,
		/// <summary>
		/// License has expired
		/// </summary>
		BetaExpired,
		/// <summary>
		/// Valid beta license
		/// </summary>
		BetaValid,
		/// <summary>
		/// License has expired
		/// </summary>
		TrialExpired,
		/// <summary>
		/// Component cannot function until activated
		/// </summary>
		ActivationGracePeriodExpired,
		/// <summary>
		/// Valid CD Key
		/// </summary>
		CDKeyValid,
		/// <summary>
		/// Valid trial license
		/// </summary>
		TrialValid,
		/// <summary>
		/// License has expired, but will continue to function for a fixed grace period
		/// </summary>
		ActivationGracePeriodValid,
		/// <summary>
		/// Component is properly licensed
		/// </summary>
		Licensed,
	
	}

	/// <summary>
	/// Identifies optional features licensed for component use. 
	/// </summary>
	[Flags]
	public enum LicenseOptions
	{
		/// <summary>
		/// No optional licensing features.
		/// </summary>
		None = 0,

		/// <summary>
		/// License includes provisioning to support development of Office2007 user interface applications.
		/// </summary>
		[Obsolete("This constant has been deprecated; Office2007 user interface features are no longer bound by licensing.")]
		Office2007UI = 1 << 0,
		
		/// <summary>
		/// License includes provisioning to support the full features and application of the product.
		/// </summary>
		All = 0x7FFFFFFF,
	}

	/// <summary>
	/// Interface implemented by components with Infragistics licensing such that those with internal components may determine the status of 
    /// the component in which they reside for enabling or disabling the user interface and other feature.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// Returns a <b>UltraLicense</b> object.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// Licence of an Infragistics component, as handed out by the <see cref="UltraLicenseProvider"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public abstract class UltraLicense : License
	{
		/// <summary>
		/// Returns the result of the licence validation.
		/// </summary>
		public abstract LicenseStatus Status { get; }

		/// <summary>
		/// Returns the optional features the licence covers.
		/// </summary>
		public abstract LicenseOptions LicenseOptions { get; }
	}
}
