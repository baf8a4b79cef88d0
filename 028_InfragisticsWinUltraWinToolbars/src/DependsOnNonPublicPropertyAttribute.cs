using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Marks a resolved property whose value also depends on settings that are not public.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	internal sealed class DependsOnNonPublicPropertyAttribute : Attribute
	{
	}
}
