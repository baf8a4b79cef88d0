using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed header control.
    /// </summary>
	public class ThemedHeader : ThemeItemBase
	{
		/// <summary>
		/// Initializes a new ThemedHeader.
		/// </summary>
		internal ThemedHeader()
            : base(@"HEADER")
        {
		}

		/// <summary>
		/// Draws a header item.
		/// </summary>
		/// <param name="type"><see cref="HeaderItemType"/></param>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="state"><see cref="UIElementButtonState"/> of the header item.</param>
		public bool DrawHeaderItem( HeaderItemType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState state)
		{
			int themePart;
			
			if ( type == HeaderItemType.HeaderItem )
				themePart = (int)Win32.HEADERPARTS.HP_HEADERITEM;
			else if ( type == HeaderItemType.HeaderItemLeft )
				themePart = (int)Win32.HEADERPARTS.HP_HEADERITEMLEFT;
			else
				themePart = (int)Win32.HEADERPARTS.HP_HEADERITEMRIGHT;

			int themeState = 0;

			// Header items have no disabled state, so the Inactive flag is ignored here.
			if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				themeState = (int)Win32.HEADERSTATES.HIS_PRESSED;
			else if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				themeState = (int)Win32.HEADERSTATES.HIS_HOT;
			else
				themeState = (int)Win32.HEADERSTATES.HIS_NORMAL;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// DrawSortArrow
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="up">Draws the sort arrow up or down.</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawSortArrow(bool up, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart = (int)Win32.HEADERPARTS.HP_HEADERSORTARROW;
			int themeState = up ? (int)Win32.HEADERSORTARROWSTATES.HSAS_SORTEDUP : (int)Win32.HEADERSORTARROWSTATES.HSAS_SORTEDDOWN;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// Specifies the header item type.
        /// </summary>
		public enum HeaderItemType
		{ 
			/// <summary>
            /// HeaderItem
            /// </summary>
			HeaderItem,
 
			/// <summary>
            /// HeaderItem for the first column
            /// </summary>
			HeaderItemLeft,

			/// <summary>
            /// HeaderItem for the last column
            /// </summary>
            HeaderItemRight,

			/// <summary>
            /// Same as HeaderItem
            /// </summary>
			Normal = HeaderItem,

			/// <summary>
            /// Same as HeaderItem
            /// </summary>
			DontSmoothEdges = HeaderItem
        }

	}
}
