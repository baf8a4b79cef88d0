using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The expansion indicator of a group-by row: it shows and toggles whether the rows of the
	/// group are shown, whatever the band's own Expandable setting.
	/// </summary>
	public class GroupByRowExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element, the group-by row element</param>
		public GroupByRowExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// A group-by row can always be expanded.
		/// </summary>
		protected override bool CanExpand
		{
			get { return true; }
		}

		/// <summary>
		/// Toggles the expansion state of the group-by row, after ending any cell editing.
		/// </summary>
		protected override void Toggle( )
		{
			UltraGridRow row = this.Row;

			if ( !this.Enabled || null == row )
				return;

			if ( !row.Layout.ExitEditModeHelper( true, true ) )
				return;

			row.Expanded = !row.ShowAsExpanded;
		}
	}
}
