using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides the themed colors of list view parts.
	/// </summary>
	public class ThemedListView : ThemeItemBase
	{
		internal ThemedListView()
			: base( @"LISTVIEW" )
		{
		}

		/// <summary>
		/// The color of the line beside a group header; the highlight color without a theme.
		/// </summary>
		public Color GroupHeaderLineColor
		{
			get
			{
				Color color = this.GetThemeColor( (int)Win32.LISTVIEWPARTS.LVP_GROUPHEADERLINE, (int)Win32.GROUPHEADERLINESTATES.LVGHL_OPEN, ThemeColorProperty.FILLCOLOR );
				return color.IsEmpty ? SystemColors.Highlight : color;
			}
		}
	}
}
