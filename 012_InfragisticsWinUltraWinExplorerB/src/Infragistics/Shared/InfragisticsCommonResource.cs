/*
 * Attribute classes that take a resource key in place of display text and turn it into localized
 * text through SR when the text is read. Category localization rides on CategoryAttribute's
 * GetLocalizedString hook. Description and DisplayName look up once and cache behind a loaded
 * flag, while TabCaption looks up on every read. DisplayName is the only one that uses
 * SR.GetString rather than SR.GetUncustomizedString.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	using Infragistics.Shared;

	#region LocalizedCategoryAttribute

	[AttributeUsage(AttributeTargets.All, Inherited=true, AllowMultiple=false)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
			// base(category) handle storing the value in a
			// hidden property, leave it alone
		}

		/// <summary>
		/// CategoryAttribute calls this hook the first time Category is read and caches the result.
		/// A null return keeps the key text as the category.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			// call the SR depacakge passing nulll as the culture 
			// to have the culture info of uic culture used


			return SR.GetUncustomizedString( null, value );
		}
	}

	#endregion // LocalizedCategoryAttribute

	#region LocalizedDescriptionAttribute

	[AttributeUsage(AttributeTargets.All, Inherited=true, AllowMultiple=false)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
			// base(resourceName) handle storing the value in a
			// hidden property, leave it alone
		}

		public override string Description
		{
			get
			{
				// The flag is set before the lookup. If SR throws, the exception propagates and
				// later reads return the unlocalized key without retrying.
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString( null, base.Description );
				}

				return base.Description;
			}
		}
	}

	#endregion // LocalizedDescriptionAttribute

	#region LocalizedUltraPropertyPageAttribute

	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		public override string TabCaption
		{
			get
			{
				// Nothing is cached, so every read of TabCaption repeats the SR lookup on the base
				// caption.
				return SR.GetUncustomizedString( null, base.TabCaption );
			}
		}
	}

	#endregion // LocalizedUltraPropertyPageAttribute

	#region LocalizedDisplayNameAttribute
	// To enable localized properties.
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private bool loaded = false;
		private string resourceName;
		private string displayName;

		public LocalizedDisplayNameAttribute(string resourceName)
		{
			this.resourceName = resourceName;
		}

		public override string DisplayName
		{
			get 
			{
				if (!loaded)
				{
					loaded = true;
					// The result is held in a private field, and the base DisplayName set by the
					// parameterless constructor is never updated. Only this override ever yields
					// the localized text.
					this.displayName = SR.GetString(null, resourceName);
				}

				return this.displayName;
			}
		}
	}
	#endregion //LocalizedDisplayNameAttribute
}
