using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedUltraPropertyPageAttribute is a subclass of UltraPropertyPageAttribute that allows the tab caption to 
	/// be localized.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute 
	{
		/// <summary>
		/// Initialize a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The tab caption</param>
		/// <param name="ultraPropControlType">The control type</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType) 
		{
		}

		/// <summary>
		/// Initialize a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The tab caption</param>
		/// <param name="ultraPropControlType">The control type</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType) 
		{
		}

		/// <summary>
		/// Retrieve the localized tab caption.
		/// </summary>
		public override string TabCaption 
		{
			get 
			{
				// Looked up on every read with no caching, and never through customized strings.
				// base.TabCaption keeps the key, so each read repeats the same lookup.
				return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
	}
}
