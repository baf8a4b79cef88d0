using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed treeview.
    /// </summary>
	public class ThemedTreeView : ThemeItemBase
	{

		/// <summary>
		/// Initializes a ThemedTreeView.
		/// </summary>
		internal ThemedTreeView()
            : base(@"TREEVIEW")
        {
		}

		/// <summary>
		/// DrawExpansionIndicator
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="open">Specifies if the indicator is open or closed</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawExpansionIndicator(bool open, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart = (int)Win32.TREEVIEWPARTS.TVP_GLYPH;
			int themeState = open ? (int)Win32.GLYPHSTATES.GLPS_OPENED : (int)Win32.GLYPHSTATES.GLPS_CLOSED;
			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// DrawBackground
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure to use for drawing attributes.</param>
		/// <param name="borderOnly">Specifies if only the border should be drawn</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawBackground(bool borderOnly, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart = (int)Win32.TREEVIEWPARTS.TVP_TREEITEM;
			// State 0 is passed with borderOnly, so the caller can draw just the item border
			// without filling it.
			return this.DrawThemeBackground(ref drawParams, themePart, 0, rect, clipRect, borderOnly);
		}

		/// <summary>
		/// Gets the border color for an unfocused popup box
		/// </summary>
		public Color BorderColor
		{
			get
			{
				// Without an active theme, the system colors are returned instead of asking the
				// theme for a color.
				if (XPThemes.IsThemeActive == false)
					return SystemColors.WindowFrame;
				else
					return this.GetThemeColor((int)Win32.TREEVIEWPARTS.TVP_TREEITEM, 0, ThemeColorProperty.BORDERCOLOR);
			}
		}

		/// <summary>
		/// Gets the background color
		/// </summary>
		public Color BackColor
		{
			get
			{
				if (XPThemes.IsThemeActive == false)
					return SystemColors.Window;
				else
					return this.GetThemeColor((int)Win32.TREEVIEWPARTS.TVP_TREEITEM, 0, ThemeColorProperty.FILLCOLOR);
			}
		}

	}
}
