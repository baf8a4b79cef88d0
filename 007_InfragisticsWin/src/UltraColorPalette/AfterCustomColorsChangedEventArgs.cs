using System;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Event arguments for the AfterCustomColorsChanged event of the ColorPicker <see cref="UltraColorPalette"/> control.
	/// </summary>
	/// <seealso cref="UltraColorPalette.AfterCustomColorsChanged"/>
	/// <seealso cref="UltraColorPalette.BeforeCustomColorsChanged"/>
	/// <seealso cref="BeforeCustomColorsChangedEventArgs"/>
	/// <seealso cref="BeforeCustomColorsChangedEventHandler"/>
	/// <seealso cref="AfterCustomColorsChangedEventHandler"/>
	/// <seealso cref="CustomColorsChangeType"/>
	public class AfterCustomColorsChangedEventArgs : System.EventArgs
	{
		#region Fields
		/// <summary>
		/// Values are set once in the constructor and are read-only afterwards.
		/// </summary>
		private Color color;
		private CustomColorsChangeType changeType;
		private int index;
		#endregion // Fields

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="AfterCustomColorsChangedEventArgs"/> class.
		/// </summary>
		/// <param name="changeType"></param>
		/// <param name="color"></param>
		/// <param name="index"></param>
		public AfterCustomColorsChangedEventArgs( CustomColorsChangeType changeType, Color color, int index )
		{
			// The values are stored as given; the index is not checked against the collection.
			this.changeType = changeType;
			this.color = color;
			this.index = index;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the newly added/removed color of the <see cref="CustomPaletteUIElement"/>
		/// </summary>
		/// <seealso cref="ChangeType"/>
		/// <seealso cref="Index"/>
		public Color Color
		{
			get { return this.color; }
		}

		/// <summary>
		/// Returns the type of change that occurred in the <see cref="CustomPaletteUIElement"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="Index"/>
		public CustomColorsChangeType ChangeType
		{
			get { return this.changeType; }
		}
	
		/// <summary>
		/// Returns the index of the newly added/removed color in the <see cref="CustomPaletteUIElement"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="ChangeType"/>
		public int Index
		{
			get { return this.index; }
		}

		#endregion // Properties
	}
}
