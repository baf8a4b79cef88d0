using System;
using System.Drawing;
namespace Infragistics.Win
{
	/// <summary>
	/// Specifics a color table based on Microsoft Office 2010.
	/// </summary>
	/// <seealso cref="Office2010ColorScheme"/>
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{
		#region Fields

		// High Contrast rendering

		/// <summary>
		/// The high contrast mode has its own fixed index, 3, alongside the regular scheme indexes.
		/// Because this is a const, the value is compiled into every use within the class. If it
		/// moves, every place that compares against it moves with it, but the Color arrays must
		/// still hold an entry at the new position.
		/// </summary>
		private const int Office2010HighContrastIndex = 3;

		// Custom rendering

		/// <summary>
		/// The custom blend mode has its own fixed index, 4, one above the high contrast index. Any
		/// Color array read at this index must have at least five entries, or the read throws
		/// IndexOutOfRangeException.
		/// </summary>
		private const int Office2010CustomIndex = 4;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// The constructor is private and the class is sealed, so instances can only be created
		/// from inside this class. Code elsewhere cannot create its own table or subclass it to
		/// replace the palette.
		/// </summary>
		private Office2010ColorTable() : base()
		{ }

		#endregion //Constructor
	}
}
