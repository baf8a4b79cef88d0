using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Specifies the default category for an event or property.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	sealed class LocalizedCategoryAttribute : CategoryAttribute
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedCategoryAttribute"/> class.
		/// </summary>
		/// <param name="category">A <see cref="System.String"/> object containing resource id of the category to associate with an event or property.</param>
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// When overridden in a derived class, returns a localized version of a string.
		/// </summary>
		/// <param name="value">The string to localize.</param>
		/// <returns>A localized version of <i>value</i>.</returns>
		/// <remarks>
		/// <p class="body">This method performs the localization.</p>
		/// </remarks>
		protected override string GetLocalizedString(string value)
		{
			// The category is a resource id. The result comes from the resources only, never from
			// the customizer.
			return SR.GetUncustomizedString(null, value);
		}
	}
}
