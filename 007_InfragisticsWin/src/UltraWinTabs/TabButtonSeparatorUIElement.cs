using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// UIElement for separators for scroll buttons.
	/// </summary>
	public class TabButtonSeparatorUIElement : TabSeparatorUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="TabButtonSeparatorUIElement"/>.
		/// </summary>
		public TabButtonSeparatorUIElement( UIElement parent ) : base( parent ) { }
    }
}
