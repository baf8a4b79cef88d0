using System;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	///  Contains the event parameters for events that occur on the <see cref="UltraColorPalette.ColorPreviewBox"/>.
	/// </summary>
	/// <seealso cref="UltraColorPalette.ColorPreviewBox"/>
	/// <seealso cref="ColorPreviewBoxClickEventArgs"/>
	/// <seealso cref="UltraColorPalette.ColorPreviewBoxClick"/>
	/// <seealso cref="UltraColorPalette.PrimaryColor"/>
	/// <seealso cref="UltraColorPalette.SecondaryColor"/>
	/// <seealso cref="UltraColorPalette.Color"/>
	/// <seealso cref="ColorPreviewBoxEventHandler"/>
	public class ColorPreviewBoxEventArgs : System.EventArgs
	{
		#region Fields
		/// <summary>
		/// Set once at construction; the derived click args add the only mutable state.
		/// </summary>
		private Color color;
		private bool isPrimary;
		#endregion // Fields
		
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="ColorPreviewBoxEventArgs"/> class.
		/// </summary>
		/// <param name="color"></param>
		/// <param name="isPrimary"></param>
		public ColorPreviewBoxEventArgs( Color color, bool isPrimary )
		{
			// The color and side are fixed for the lifetime of these args.
			this.color = color;
			this.isPrimary = isPrimary;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the color value associated with the <see cref="UltraColorPalette.ColorPreviewBox"/> 
		/// </summary>
		/// <seealso cref="IsPrimary"/>
		/// <seealso cref="UltraColorPalette.ColorPreviewBox"/>
		/// <seealso cref="UltraColorPalette.PrimaryColor"/>
		/// <seealso cref="UltraColorPalette.SecondaryColor"/>
		public Color Color
		{
			get { return this.color; }
		}

		/// <summary>
		/// Returns whether the color is defined for the primary (left side) or secondary (right side) of the <see cref="UltraColorPalette.ColorPreviewBox"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="UltraColorPalette.ColorPreviewBox"/>
		/// <seealso cref="UltraColorPalette.PrimaryColor"/>
		/// <seealso cref="UltraColorPalette.SecondaryColor"/>		
		public bool IsPrimary
		{
			get { return this.isPrimary; }
		}

		#endregion // Properties
	}
}
