using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Event arguments for the ColorWellClicked and ColorWellSelected events of the <see cref="UltraColorPalette"/> control.
	/// </summary>
	/// <seealso cref="UltraColorPalette.ColorWellClicked"/>
	/// <seealso cref="UltraColorPalette.ColorWellSelected"/>
	public class ColorWellEventArgs : System.EventArgs
	{
		#region Fields
		private Color color;
		private int columnIndex;
		private int rowIndex;
		#endregion // Fields

		#region Constructor
		/// <summary>
		/// Initializes an instance of <see cref="ColorWellEventArgs"/> class.
		/// </summary>
		/// <param name="color"></param>
		/// <param name="columnIndex"></param>
		/// <param name="rowIndex"></param>
		public ColorWellEventArgs( Color color, int columnIndex, int rowIndex )
		{
			// The indices are stored exactly as passed, without checks.
			this.color = color;
			this.columnIndex = columnIndex;
			this.rowIndex = rowIndex;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the color of the <see cref="ColorWellUIElement"/>
		/// </summary>
		/// <seealso cref="ColumnIndex"/>
		/// <seealso cref="RowIndex"/>
		public Color Color
		{
			get { return this.color; }
		}
	
		/// <summary>
		/// Returns the column index of the <see cref="ColorWellUIElement"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="RowIndex"/>
		public int ColumnIndex
		{
			get { return this.columnIndex; }
		}

		/// <summary>
		/// Returns the row index of the <see cref="ColorWellUIElement"/>
		/// </summary>
		/// <seealso cref="Color"/>
		/// <seealso cref="ColumnIndex"/>
		public int RowIndex
		{
			get { return this.rowIndex; }
		}
		#endregion // Properties
	}
}
