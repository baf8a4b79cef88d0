/*
 * Presents error messages to the GUI: each IMessage passed in through the presenter interface is
 * wrapped in a LogEventItem and appended to an observable list the view binds to. Filter and
 * ClearFilter only change SelectedCategory and leave the item list as is, while Clear(category)
 * removes the matching items.
 */
using System.Collections.ObjectModel;
using System.Linq;
using BrideFen.Common;
using BrideFen.Components.ErrorWindowControl.Model;
using BrideFen.Controls.LogEventControl;

namespace BrideFen.Components.ErrorWindowControl.ViewModel
{
    public class ErrorWindowViewModel : ViewModelBase, IErrorWindowPresenter
    {
        public ObservableCollection<LogEventItem> MessageItems
        {
            get
            {
                return messageItems;
            }
        }


        public ObservableCollection<string> Categories
        {
            get { return categories; }
            set { SetField(ref categories, value, "Categories"); }
        }


        public string SelectedCategory
        {
            get { return selectedCategory; }
            set { SetField(ref selectedCategory, value, "SelectedCategory"); }
        }


        private readonly ObservableCollection<LogEventItem> messageItems = new ObservableCollection<LogEventItem>();
        private string selectedCategory;
        // The first entry, the empty category, lists every message; ClearFilter returns to it.
        private ObservableCollection<string> categories = new ObservableCollection<string> { string.Empty };

        public void AddMessage(IMessage message)
        {
            MessageItems.Add(new LogEventItem(message));
        }


        public void Clear()
        {
            MessageItems.Clear();
        }


        public void Clear(string category)
        {

            // ToList takes a snapshot, so items can be removed from MessageItems without changing
            // the sequence being enumerated; matching uses string equality, so a null category
            // removes only items whose Category is null.
            foreach (var messageItem in MessageItems.Where(x => x.Category == category).ToList())
            {
                MessageItems.Remove(messageItem);
            }
        }


        public void Filter(string category)
        {
            SelectedCategory = category;
        }

        /// <summary>
        /// Clears the filter.
        /// </summary>
        public void ClearFilter()
        {
            if (!string.IsNullOrEmpty(SelectedCategory))
            {
                // This resets to the first category, which is the empty entry by default; First
                // throws if Categories was replaced by an empty collection.
                SelectedCategory = Categories.First();
            }
        }


        public int GetNumberMessages()
        {
            return MessageItems.Count;
        }
    }
}
