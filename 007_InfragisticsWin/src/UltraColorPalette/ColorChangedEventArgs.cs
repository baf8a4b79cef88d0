using System;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Provides event arguments for the ColorChanged event of the <see cref="UltraColorPalette"/> component.
	/// </summary>
	/// <seealso cref="UltraColorPalette.ColorChanged"/>
	/// <seealso cref="ColorChangedEventHandler"/>
	/// <seealso cref="ColorWellEventArgs"/>
	/// <seealso cref="UltraColorPalette.ColorWellClicked"/>
	/// <seealso cref="UltraColorPalette.ColorWellSelected"/>
	/// <seealso cref="UltraColorPalette.Color"/>
	/// <seealso cref="UltraColorPalette.ColorIsEmpty"/>
	/// <seealso cref="UltraColorPalette.SelectedCell"/>
	public class ColorChangedEventArgs : EventArgs
	{
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="ColorChangedEventArgs"/> class.
		/// </summary>
		public ColorChangedEventArgs()
		{
		}
		#endregion // Constructor
	}
}
