/*
 * A dock tab item element whose themed rendering state never includes Selected; everything else
 * comes from the base TabItemUIElement.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	internal class VS2008TabItemUIElement : Infragistics.Win.UltraWinTabs.TabItemUIElement
	{
		#region Constructor
		public VS2008TabItemUIElement( Infragistics.Win.UIElement parent, Infragistics.Win.UltraWinTabs.ITabItem tab, Infragistics.Win.UltraWinTabs.TabManager tabManager )
			: base( parent, tab, tabManager )
		{
		}
		#endregion //Constructor

		#region ThemedTabItemState
		protected override Infragistics.Win.UltraWinTabs.TabState ThemedTabItemState
		{
			get 
			{
				// Clears only the Selected bit; other flags pass through.
				return base.ThemedTabItemState & ~Infragistics.Win.UltraWinTabs.TabState.Selected;
			}
		}
		#endregion //ThemedTabItemState
	}
}
