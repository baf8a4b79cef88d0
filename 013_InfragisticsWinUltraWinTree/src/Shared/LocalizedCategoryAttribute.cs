using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedCategoryAttribute is a subclass of CategoryAttribute that allows the category to 
	/// be localized.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
	{
		/// <summary>
		/// Initialize a new instance of the LocalizedCategoryAttribute class.
		/// </summary>
		/// <param name="category">The category name</param>
		public LocalizedCategoryAttribute(string category) : base(category) 
		{}

		/// <summary>
		/// Retrieve the localized category name.
		/// </summary>
		/// <param name="value">The unlocalized category name</param>
		/// <returns>The localized category name or the unlocalized category if a localized name is not available.</returns>
		protected override string GetLocalizedString(string value) 
		{
			// An empty result is how a missing resource comes back, so in that case the key itself
			// is kept as the category.
			string category = SR.GetUncustomizedString( value );
			return category != null && category.Length > 0 ? category : value;
		}
	}
}
