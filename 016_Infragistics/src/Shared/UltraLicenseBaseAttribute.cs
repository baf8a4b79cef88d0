using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the attribute each Infragistics assembly puts on its licensed components to name the
	/// component and the products it is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible( false )]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private string componentName;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraLicenseBaseAttribute"/> class.
		/// </summary>
		/// <param name="componentName">The name of the licensed component.</param>
		protected UltraLicenseBaseAttribute( string componentName )
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// Returns the name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// Returns the products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}
}
