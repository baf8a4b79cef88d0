using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The menu settings of the recent history menu of a <see cref="NavigationToolbar"/>.
	/// </summary>
	[Serializable]
	public class NavigationToolbarMenuSettings : MenuSettings
	{
		internal NavigationToolbarMenuSettings( NavigationToolbar owner ) : base( owner )
		{
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		protected NavigationToolbarMenuSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
