using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedDisplayNameAttribute subclasses DisplayNameAttribute so that the display name can be localized.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute 
	{
		private bool loaded = false;

			private string resourceName;
			private string displayName;

			/// <summary>
			/// Initializes a new instance of the LocalizedDisplayNameAttribute class.
			/// </summary>
			/// <param name="resourceName">The resource name to use.</param>
			public LocalizedDisplayNameAttribute( string resourceName )
		{
			this.resourceName = resourceName;
		}

		/// <summary>
		/// Retrieves the display name for a property, event or special type.
		/// </summary>
		public override string DisplayName 
		{
			get 
			{
				// Cached after the first read. Unlike the other localized attributes, this one
				// goes through customized strings. Only the cached value is returned, because the
				// base display name is never set from resourceName.
				if (!loaded) 
				{
					loaded = true;

					displayName = SR.GetString( null, resourceName );
				}

				return displayName;
			}
		}
	}
}
