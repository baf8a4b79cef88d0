namespace ESPRIT_TNG.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Xml;

    using EspritTNGCustomDataIO.Classes;

    using ALDATO.PluginDefs;

    using IWin32Window = System.Windows.Forms.IWin32Window;

    /// <summary>
    /// The WPF content of <see cref="CustomDataView"/>: one tab per editor page. Its DataContext
    /// is the data that every page edits.
    /// </summary>
    public partial class CDW_Main : UserControl
    {
        private IMprjDocument _document;
        private IWin32Window _view;

        public CDW_Main()
        {
            InitializeComponent();
        }

        private IEnumerable<ICDW> Pages => tabControl.Items.OfType<TabItem>().Select(t => t.Content).OfType<ICDW>();

        /// <summary>
        /// Hands the data to every page and enters the selected one.
        /// </summary>
        public void Init(IMprjDocument document, IWin32Window view, XmlElement xmlElement, XmlNamespaceManager nsmgr)
        {
            _document = document;
            _view = view;
            foreach (var page in Pages)
                page.Data = (Data)DataContext;
            ((tabControl.SelectedItem as TabItem)?.Content as ICDW)?.PageSelected(document, view);
        }

        public void OnIdle(object sender, EventArgs e)
        {
            foreach (var page in Pages)
                page.OnIdle();
        }

        private void TabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes of the lists inside the pages bubble up to here as well.
            if (e.Source != tabControl)
                return;
            foreach (var item in e.RemovedItems.OfType<TabItem>())
                (item.Content as ICDW)?.PageDeselected();
            foreach (var item in e.AddedItems.OfType<TabItem>())
                (item.Content as ICDW)?.PageSelected(_document, _view);
        }
    }
}
