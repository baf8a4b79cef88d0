using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A UIElement used to display the page footer; it lays out its sections as the page header does.
	/// </summary>
	public class PageFooterUIElement : PageHeaderUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public PageFooterUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The <see cref="Infragistics.Win.AppStyling.UIRole"/> that drives the styling properties of this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraGrid grid = this.Grid;
				if ( grid == null || null == grid.PrintLayout )
					return null;

				return StyleUtils.GetRole( grid.PrintLayout, StyleUtils.Role.PageFooter );
			}
		}

		/// <summary>
		/// Returns the border style associated with the page footer.  This is controlled
		/// by the <see cref="LogicalPageLayoutInfo.PageFooterBorderStyle"/>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooterBorderStyle; }
		}

		/// <summary>
		/// Initialize the appearance from the print manager's page footer appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGrid grid = this.Grid;

			if ( grid != null && grid.PrintManager != null )
				grid.PrintManager.InternalResolveFooterAppearance( ref appearance, ref requestedProps );
		}

		internal override string PageText
		{
			get { return this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooter; }
		}
	}
}
