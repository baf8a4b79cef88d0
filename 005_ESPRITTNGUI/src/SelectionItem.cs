#region


#endregion

namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// Pairs the ICDW control that recognized an item with that item, so selection requests reach
    /// that control.
    /// </summary>
    public class SelectionItem
    {
        public SelectionItem(ICDW selectItem, object item)
        {
            SelectItem = selectItem;
            Item = item;
        }

        public ICDW SelectItem { get; private set; }

        public object Item { get; private set; }
    }
}
