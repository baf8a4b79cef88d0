/*
 * Holds the explorer bar's header, item and navigation-pane metric objects, creating each on first
 * access with the same explorer bar, and works out the control's total border thickness from its
 * resolved border style.
 */
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Maintains the header, item and navigation pane metrics of the explorer bar.  
	/// </summary>
	internal class Metrics
	{
		private UltraExplorerBar explorerBar;
		private HeaderMetrics headerMetrics;
		private ItemMetrics itemMetrics;
		private NavigationPaneMetrics navigationPaneMetrics;

		internal Metrics(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;

		}

        /// <summary>
        /// Each accessor builds its object on first read and hands back the cached one afterwards.
        /// </summary>
        internal HeaderMetrics Header
        {
            get
            {
                if (this.headerMetrics == null)
                    this.headerMetrics = new HeaderMetrics(this.explorerBar);

                return this.headerMetrics;
            }
        }

        internal ItemMetrics Item
        {
            get
            {
                if (this.itemMetrics == null)
                    this.itemMetrics = new ItemMetrics(this.explorerBar);

                return this.itemMetrics;
            }
        }

        internal NavigationPaneMetrics NavigationPane
        {
            get
            {
                if (this.navigationPaneMetrics == null)
                    this.navigationPaneMetrics = new NavigationPaneMetrics(this.explorerBar);

                return this.navigationPaneMetrics;
            }
        }


		public int BorderWidth
		{
			get
			{
				// Adds the left and right border sizes; a style with 1 pixel on each side gives 2.
				UIElementBorderWidths w = DrawUtility.CalculateBorderWidths( this.explorerBar.BorderStyleResolved );

				return w.Left + w.Right;
			}
		}

		public int BorderHeight
		{
			get
			{
				UIElementBorderWidths w = DrawUtility.CalculateBorderWidths( this.explorerBar.BorderStyleResolved );

				return w.Top + w.Bottom;
			}
		}

        internal void ResetCachedMetrics()
        {
            // Reading through the properties builds any sub-metrics not yet created before
            // resetting them, so all three exist afterwards.
            this.Header.ResetCachedMetrics();
            this.Item.ResetCachedMetrics();
            this.NavigationPane.ResetCachedMetrics();
        }
	}
}
