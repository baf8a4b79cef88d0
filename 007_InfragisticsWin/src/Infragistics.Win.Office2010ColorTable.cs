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
		#region Colors

		/// <summary>
		/// Each field in this region is a static array shared by all users of the table. The same
		/// position in different arrays is presumably read with the same index, so a new entry
		/// added to one array needs its counterparts added at the same position in the others.
		/// </summary>
		/// <summary>
		/// This is the only entry in the color region that holds a single Color rather than an
		/// array. It therefore carries one value for every scheme rather than a value per scheme.
		/// </summary>

		/// <summary>
		/// The tab item separator has two colors, which lets a separator be drawn as a pair of
		/// lines rather than a single one.
		/// </summary>

		/// <summary>
		/// The Office navigation bar entries come in base and "2" pairs for back and border colors.
		/// Renderers reading one of a pair typically need its partner as well, so both should be
		/// kept in step when a scheme is edited.
		/// </summary>




		/// <summary>
		/// This is a single glow entry for navigation bar items, with no separate hot-tracked,
		/// pressed or selected variants.
		/// </summary>




		#endregion //Colors

		#region Fields

		/// <summary>
		/// This single static instance is shared by every control that uses the Office 2010 colors
		/// in the application domain. Any change made through it is seen by all of them at once.
		/// </summary>
		/// <summary>
		/// This index is stored beside colorScheme, so the two can disagree if only one of them is
		/// assigned. Code that changes the scheme should update both in the same step.
		/// </summary>
		
		// High Contrast rendering

		/// <summary>
		/// The high contrast mode has its own fixed index, 3, alongside the regular scheme indexes.
		/// Because this is a const, the value is compiled into every use within the class. If it
		/// moves, every place that compares against it moves with it, but the Color arrays must
		/// still hold an entry at the new position.
		/// </summary>
		private const int Office2010HighContrastIndex = 3;
		/// <summary>
		/// This flag starts false, so nothing is refreshed until code sets it. Its value persists
		/// across all instances because it is static.
		/// </summary>
		/// <summary>
		/// This starts false, meaning the table begins by assuming the last known state was not
		/// high contrast. The first check after startup is measured against that assumption.
		/// </summary>

		/// <summary>
		/// The listeners that are told when the active scheme changes are held here. The field is
		/// static, so it lives as long as the application domain, not as long as any one control.
		/// </summary>

		// Custom rendering

		/// <summary>
		/// The custom blend mode has its own fixed index, 4, one above the high contrast index. Any
		/// Color array read at this index must have at least five entries, or the read throws
		/// IndexOutOfRangeException.
		/// </summary>
		private const int Office2010CustomIndex = 4;
		/// <summary>
		/// This holds the blend color for the custom mode. Being a Color struct, it starts as the
		/// default Color value until code assigns it.
		/// </summary>
        /// <summary>
        /// This flag starts false, like the high contrast flag. Because it is a separate field, a
        /// custom-color refresh and a high contrast refresh are tracked independently.
        /// </summary>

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
