using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Specifies the description for a property or event.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{

		/// <summary>
		/// Set on first read, so the lookup runs once and replaces the id with the localized text.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">A <see cref="System.String"/> object containing the resource id for description text.</param>
		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}


		/// <summary>
		///  Retrieves the description text.
		/// </summary>
		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					// After this, base.Description returns the localized text. An unknown id
					// results in an empty string.
					this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}

	}
}
