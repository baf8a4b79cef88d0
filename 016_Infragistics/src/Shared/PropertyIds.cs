using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Property ids shared by the parts, for changes that are not tied to one object's own property.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// The contents of a collection have changed.
		/// </summary>
		Collection = 0,
	}
}
