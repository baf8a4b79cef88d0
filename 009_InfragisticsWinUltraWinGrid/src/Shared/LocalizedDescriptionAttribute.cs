using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedDescriptionAttribute subclasses DescriptionAttribute so that the description can be localized.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
	{
		private bool loaded = false;

			/// <summary>
			/// Initializes a new instance of the LocalizedDescriptionAttribute class.
			/// </summary>
			/// <param name="description">The description string to use.</param>
			public LocalizedDescriptionAttribute( string description ) : base( description )
		{}

		/// <summary>
		/// Retrieves the localized description text.
		/// </summary>
		public override string Description
		{
			get 
			{
				// Resolved once, on first read. After that, DescriptionValue holds the resource
				// text in place of the key passed to the constructor.
				if (!loaded) 
				{
					loaded = true;

					DescriptionValue = SR.GetUncustomizedString( base.Description );
				}

                return base.Description;
			}
		}
	}
}
