/*
 * Sorts tab items by the Index of their dockable panes through the non-generic IComparer
 * interface. Inputs that are not tab items, tabs that are not DockablePaneBase, and panes without
 * a Manager sort ahead of panes that have one.
 */
namespace Infragistics.Win.UltraWinDock
{
    internal class TabPaneComparer : System.Collections.IComparer
    {
        internal TabPaneComparer()
        {
        }

        #region IComparer Members

        int System.Collections.IComparer.Compare(
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "x", Justification = "Common C# syntax")] 
			object x, 
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "y", Justification = "Common C# syntax")] 
			object y)
        {
            Win.UltraWinTabs.ITabItem tab1 = x as Win.UltraWinTabs.ITabItem;
            Win.UltraWinTabs.ITabItem tab2 = y as Win.UltraWinTabs.ITabItem;

            // Inputs that are null or not ITabItem sort first, and two such inputs compare equal.
            if (tab1 == null && tab1 == tab2)
                return 0;
            else if (tab1 == null)
                return -1;
            else if (tab2 == null)
                return 1;

            DockablePaneBase pane1 = tab1 as DockablePaneBase;
            DockablePaneBase pane2 = tab2 as DockablePaneBase;

            // A tab that is not a DockablePaneBase sorts before a pane that has a Manager, as does
            // a pane whose Manager is null.
            if (pane1 == null && pane1 == pane2)
                return 0;

            if (pane1 != null && pane2 != null && pane1.Manager == null && pane1.Manager == pane2.Manager)
                return 0;
            else if (pane1 == null || pane1.Manager == null)
                return -1;
            else if (pane2 == null || pane2.Manager == null)
                return 1;

            // Two managed panes compare by Index, so Index 2 against Index 5 gives a negative
            // result.
            return pane1.Index.CompareTo(pane2.Index);
        }

        #endregion IComparer Members
    }
}
