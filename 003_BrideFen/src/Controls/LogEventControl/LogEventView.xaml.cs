/*
 * Keeps DisplayItemCollection, which the list view shows, equal to the items of ItemsSource that
 * pass the Category filter. It rebuilds the collection when ItemsSource is replaced, when Category
 * changes, or when an observable ItemsSource raises CollectionChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Controls.LogEventControl
{
    /// <summary>
    /// Lists the log events of ItemsSource whose category is Category; a null or empty Category
    /// lists them all. The list follows changes of an observable ItemsSource.
    /// </summary>
    public partial class LogEventView : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable<LogEventItem>), typeof(LogEventView), new PropertyMetadata(OnItemsSourceChanged));

        public static readonly DependencyProperty CategoryProperty = DependencyProperty.Register(
            "Category", typeof(string), typeof(LogEventView), new PropertyMetadata(OnCategoryChanged));

        public IEnumerable<LogEventItem> ItemsSource
        {
            get { return (IEnumerable<LogEventItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string Category
        {
            get { return (string)GetValue(CategoryProperty); }
            set { SetValue(CategoryProperty, value); }
        }

        /// <summary>
        /// The events shown.
        /// </summary>
        public ObservableCollection<LogEventItem> DisplayItemCollection { get; } = new ObservableCollection<LogEventItem>();

        public LogEventView()
        {
            InitializeComponent();
            // The list view binds to the filtered copy, not to ItemsSource, so the category filter
            // applies without a collection view.
            itemsListView.ItemsSource = DisplayItemCollection;
        }

        private static void OnItemsSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var view = (LogEventView)sender;

            // Detaching from the replaced collection stops its changes from rebuilding this view
            // and from keeping the view reachable through the handler.
            if (e.OldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= view.OnItemsCollectionChanged;

            // A source that does not raise CollectionChanged is read only here, so later changes
            // to it do not show up.
            if (e.NewValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += view.OnItemsCollectionChanged;

            view.UpdateDisplayItems();
        }

        private static void OnCategoryChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((LogEventView)sender).UpdateDisplayItems();
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateDisplayItems();
        }

        private void UpdateDisplayItems()
        {
            // The collection is cleared and filled again instead of being compared item by item,
            // so each change raises a Reset followed by one Add per matching item.
            DisplayItemCollection.Clear();

            if (ItemsSource == null)
                return;

            // The category test is an exact, case-sensitive comparison: with Category "Axis", an
            // item in "axis" is left out.
            foreach (var item in ItemsSource.Where(x => string.IsNullOrEmpty(Category) || x.Category == Category))
                DisplayItemCollection.Add(item);
        }
    }
}
