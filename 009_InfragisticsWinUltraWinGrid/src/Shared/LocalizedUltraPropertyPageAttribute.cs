using System;


namespace Infragistics.Shared
{
	/// <summary>
	/// Defines a ultrapropertypage designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{

		/// <summary>
		/// Initializes a new instance of <see cref="LocalizedUltraPropertyPageAttribute"/>.
		/// </summary>
		/// <param name="tabCaption">A resource id for the string to be displayed as the caption in the tabpage.</param>
		/// <param name="ultraPropControlType">The Type of the UltraPropPage.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LocalizedUltraPropertyPageAttribute"/>.
		/// </summary>
		/// <param name="tabCaption">A resource id for the string to be displayed as the caption in the tabpage.</param>
		/// <param name="ultraPropControlType">The full Type name of the UltraPropPage.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Gets the caption displayed on the property page.
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Looked up on every read, without caching, and from the resources only.
				return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
	}
}
