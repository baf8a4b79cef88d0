using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Event arguments for the BeforeCustomColorsChanged event of the ColorPicker <see cref="UltraColorPalette"/> control.
	/// </summary>
	/// <seealso cref="UltraColorPalette.BeforeCustomColorsChanged"/>
	/// <seealso cref="UltraColorPalette.AfterCustomColorsChanged"/>
	/// <seealso cref="BeforeCustomColorsChangedEventHandler"/>
	/// <seealso cref="AfterCustomColorsChangedEventHandler"/>
	/// <seealso cref="AfterCustomColorsChangedEventArgs"/>
	/// <seealso cref="CustomColorsChangeType"/>
	public class BeforeCustomColorsChangedEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Fields
		/// <summary>
		/// Immutable except for Cancel, which comes from CancelEventArgs.
		/// </summary>
		private Color color;
		private CustomColorsChangeType changeType;
		private int index;
		#endregion // Fields

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="BeforeCustomColorsChangedEventArgs"/> class.
		/// </summary>
		/// <param name="changeType"></param>
		/// <param name="color"></param>
		/// <param name="index"></param>
		public BeforeCustomColorsChangedEventArgs( CustomColorsChangeType changeType, Color color, int index ) : base()
		{
			// Handlers can set Cancel; the other values describe the change and can't be edited.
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
		/// Returns the type of change that about to occur in the <see cref="CustomPaletteUIElement"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="Index"/>
		public CustomColorsChangeType ChangeType
		{
			get { return this.changeType; }
		}

		/// <summary>
		/// Returns the index of the newly added/removed color of the <see cref="CustomPaletteUIElement"/>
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
