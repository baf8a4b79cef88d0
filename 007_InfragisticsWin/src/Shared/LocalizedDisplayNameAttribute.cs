using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Specifies the display name for a property or event.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// Caches the first lookup. Unlike the other attributes, this one goes through GetString,
		/// so customized strings apply.
		/// </summary>
		private bool loaded;
		private string resourceName;
		private string displayName;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDisplayNameAttribute"/> class.
		/// </summary>
		/// <param name="resourceName">A <see cref="System.String"/> object containing the resource id for the display name.</param>
		public LocalizedDisplayNameAttribute(string resourceName)
		{
			this.resourceName = resourceName;
		}

		/// <summary>
		///  Retrieves the display name for the property or event.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				if (!loaded)
				{
					this.loaded = true;
					// A missing resource gives an empty string, and that empty string is then
					// cached.
					this.displayName = SR.GetString(null, this.resourceName);
				}
				return this.displayName;

			}
		}
	}
}
