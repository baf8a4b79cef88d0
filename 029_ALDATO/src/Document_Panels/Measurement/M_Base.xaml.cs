/*
 * Drives the measurement panel's list, which shows the view's selected features followed by the
 * feature pairs through one merged collection. Selecting in the list keeps at most two features
 * chosen, newest first, and when exactly two are chosen a FeaturePair for them is found or created
 * and selected as well. Each selection change rewrites the view's ActiveFeatures and
 * ActiveFeaturePairs and redraws the view. Removing a feature from the view's selection also drops
 * every pair that uses it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrateTor.SimNCApiBasics;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    public partial class M_Base : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private STransformation3 _local;

        public ObservableCollection<FeaturePair> FeaturePairs { get; } =
            new ObservableCollection<FeaturePair>();

        /// <summary>
        /// Selected features with the newest at index 0; after each selection pass it holds no more
        /// than two.
        /// </summary>
        private readonly List<Feature> selectedFeatures = new List<Feature>();

        public M_Base(GdmlView gdmlView)
        {
            GdmlView = gdmlView;
            // The merged collection lists GdmlView.Selected first and FeaturePairs after it, and
            // resets the list whenever either one changes.
            AllFeatures = new MergedObservableCollections<Feature, FeaturePair>(GdmlView.Selected, FeaturePairs);
            GdmlView.Selected.CollectionChanged += GdmlViewSelectedOnCollectionChanged;
            InitializeComponent();
            ListView.ItemTemplateSelector = new FeatureTemplateSelector(this);
            ListView.ItemsSource = AllFeatures;
        }

        public GdmlView GdmlView { get; }

        private void GdmlViewSelectedOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A feature newly added to the view's selection is also selected in the list, and that
            // runs ListView_OnSelectionChanged.
            if (e.Action == NotifyCollectionChangedAction.Add)
                ListView.SelectedItems.Add(e.NewItems![0]);
            if (e.Action != NotifyCollectionChangedAction.Remove)
                return;
            Feature? feature = e.OldItems!.OfType<Feature>().FirstOrDefault();
            if (feature is null)
                return;
            Program.ForEach(FeaturePairs.Where(fp => feature.Equals(fp.F1) || feature.Equals(fp.F2)), fp => FeaturePairs.Remove(fp));
        }

        public MergedObservableCollections<Feature, FeaturePair> AllFeatures { get; }

        public STransformation3 Local
        {
            get => _local;
            set
            {
                _local = value;
                OnPropertyChanged(nameof(Local));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void Feature_Unselect(object sender, RoutedEventArgs e)
        {
            if (sender is M_Feature feature)
                GdmlView.UnselectFeature(feature.Feature);
            if (sender is M_FeaturePair pair)
            {
                FeaturePairs.Remove(pair.FeaturePair);
                GdmlView.UnselectFeaturePair(pair.FeaturePair);
            }
        }

        private void CmdUnselectAll_Executed(object sender, RoutedEventArgs e)
        {
            GdmlView.UnselectAllFeatures();
            FeaturePairs.Clear();
        }

        private void ContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            cmdUnselectAll.IsEnabled = ListView.Items.Count > 0;
        }

        private void ListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler detaches itself while it edits SelectedItems, so those edits do not call
            // it again. The finally block reattaches it even if a step throws.
            ListView.SelectionChanged -= ListView_OnSelectionChanged;
            GdmlView.ActiveFeaturePairs.Clear();
            GdmlView.ActiveFeatures.Clear();
            try
            {
                // All pairs are deselected first; a pair is selected again below only when exactly
                // two features remain.
                foreach (FeaturePair fp in ListView.SelectedItems.OfType<FeaturePair>().ToArray())
                    ListView.SelectedItems.Remove(fp);

                foreach (Feature f in e.RemovedItems.OfType<Feature>())
                    selectedFeatures.Remove(f);
                // Newly added features go to the front: after selecting A, then B, then C the list
                // is C, B, A, and the loop below deselects A.
                foreach (Feature f in e.AddedItems.OfType<Feature>())
                    selectedFeatures.Insert(0, f);
                while (selectedFeatures.Count > 2)
                {
                    ListView.SelectedItems.Remove(selectedFeatures[2]);
                    selectedFeatures.RemoveAt(2);
                }
                
                // Deselecting a pair clears the whole selection, including its features.
                if (e.RemovedItems.OfType<FeaturePair>().Any())
                {
                    ListView.SelectedItems.Clear();
                    selectedFeatures.Clear();
                }

                // Selecting a pair replaces the selection with that pair and its two features.
                // selectedFeatures is rebuilt by hand because the handler is detached while these
                // items are added.
                foreach (FeaturePair fpAdded in e.AddedItems.OfType<FeaturePair>())
                {
                    ListView.SelectedItems.Clear();
                    ListView.SelectedItems.Add(fpAdded);
                    selectedFeatures.Clear();
                    ListView.SelectedItems.Add(fpAdded.F1);
                    if (!selectedFeatures.Contains(fpAdded.F1))
                        selectedFeatures.Insert(0, fpAdded.F1);
                    ListView.SelectedItems.Add(fpAdded.F2);
                    if (!selectedFeatures.Contains(fpAdded.F2))
                        selectedFeatures.Insert(0, fpAdded.F2);
                    for (int i = 2; i < selectedFeatures.Count; i++)
                    {
                        ListView.SelectedItems.Remove(selectedFeatures[2]);
                        selectedFeatures.RemoveAt(2);
                    }
                }
            }
            finally
            {
                ListView.SelectionChanged += ListView_OnSelectionChanged;
            }

            // Features are read from the list after the handler is reattached, so this counts what
            // is actually selected rather than what selectedFeatures holds.
            Feature[] features = ListView.SelectedItems.OfType<Feature>().ToArray();
            if (features.Length == 2)
            {
                // Checking Contains on both sides makes the lookup independent of order, so an
                // existing pair is reused and no duplicate is added. A new pair takes the features
                // in the list's selection order.
                FeaturePair? featurePair = FeaturePairs.FirstOrDefault(fp => features.Contains(fp.F1) && features.Contains(fp.F2));
                if (featurePair is null)
                {
                    featurePair = new FeaturePair(features[0], features[1]);
                    FeaturePairs.Add(featurePair);
                }
                ListView.SelectedItems.Add(featurePair);
                GdmlView.ActiveFeaturePairs.Add(featurePair);
            }
            // ActiveFeatures gets every selected feature, from zero to two, even when a pair is
            // also active.
            GdmlView.ActiveFeatures.AddRange(features);
            GdmlView.Redraw();
        }

        private void ListView_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking right-clicks as handled keeps them from changing the list selection before
            // the context menu opens.
            e.Handled = true;
        }

        public class FeatureTemplateSelector : DataTemplateSelector
        {
            private readonly FrameworkElement _resourcElement;

            internal FeatureTemplateSelector(FrameworkElement resourcElement)
            {
                _resourcElement = resourcElement;
            }

            /// <summary>
            /// Templates are looked up by type key: FeaturePair itself for pairs, the feature's
            /// runtime type for features, and null for anything else.
            /// </summary>
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                if (item is FeaturePair)
                    return _resourcElement.TryFindResource(typeof(FeaturePair)) as DataTemplate;
                return item is Feature feature ? _resourcElement.TryFindResource(feature.GetType()) as DataTemplate : null;
            }
        }
    }
}
