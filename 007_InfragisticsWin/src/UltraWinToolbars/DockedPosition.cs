namespace Infragistics.Win.UltraWinToolbars
{
	#region DockedPosition Enum

	/// <summary>
	/// Specifies the location of the toolbar within the dockable area or whether the toolbar is floating.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.Toolbars"/>
	public enum DockedPosition
	{
		/// <summary>
		/// The toolbar is docked along the top of the containing control
		/// </summary>
		Top,

		/// <summary>
		/// The toolbar is docked along the bottom of the containing control
		/// </summary>
		Bottom,

		/// <summary>
		/// The toolbar is docked close to the left edge of the containing control.
		/// </summary>
		Left,

		/// <summary>
		/// The toolbar is docked close to the right edge of the containing control.
		/// </summary>
		Right,

		/// <summary>
		/// The toolbar is floating.
		/// </summary>
		Floating
	}
	#endregion // DockedPosition Enum
}
