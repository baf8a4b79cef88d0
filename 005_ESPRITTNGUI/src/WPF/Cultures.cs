/*
 * Builds a list of cultures from the lang attributes in a CustomSettings XML tree, with each
 * culture's usage given relative to attributes whose lang is empty. RecalculatePercentages runs
 * whenever CustomSettings or ShowOnlyInUse is set. It merges the fixed standard names with any
 * extra names found in the data. It then updates AllCultures in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;
using EspritTNGCustomDataIO.Classes;
using ESPRIT_TNG.Properties;

namespace ESPRIT_TNG.UI.WPF
{
    public class Cultures : DependencyObject, INotifyPropertyChanged
    {
        public ObservableCollection<CultureItem> AllCultures { get; } = new ObservableCollection<CultureItem>();
        public ObservableCollection<string> additionalCultureNames { get; } = new ObservableCollection<string>();

        public Cultures() { }

        /// <summary>
        /// The empty entry is always listed, since it is part of every union built below.
        /// </summary>
        public static List<string> standardCultureNames { get; } = new List<string>
        { "", "cs-CZ", "da-DK", "de-DE", "en-US", "es-ES", "fi-FI", "fr-FR", "hu-HU", "it-IT", "nl-NL", "no-NO", "pl-PL", "pt-BR", "ro-RO", "ru-RU", "sv-SE", "tr-TR" };

        private bool _showOnlyInUse;
        public bool ShowOnlyInUse
        {
            get { return _showOnlyInUse; }
            // The change is announced before the recalculation, so listeners see the new flag
            // first.
            set { _showOnlyInUse = value; OnPropertyChanged(); RecalculatePercentages(); }
        }

        /// <summary>
        /// Static, so all instances share it, and every recalculation clears it; each CultureItem
        /// receives this same dictionary.
        /// </summary>
        private static readonly Dictionary<string, double> _percentages = new Dictionary<string, double>();

        private CustomSettings _customSettings;
        public CustomSettings CustomSettings
        {
            get { return _customSettings; }
            set { _customSettings = value; RecalculatePercentages(); }
        }

        #region propertychange

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // null the handler.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            PropertyChangedEventHandler eh = propertyChanged;
            eh?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public void RecalculatePercentages()
        {
            if (CustomSettings == null) { return; }

            // Collects the lang attribute of every descendant element, including duplicates,
            // because the counts below need them.
            var allAttribs = ((_CustomDataItem)CustomSettings).GetElement().DescendantNodes().OfType<XElement>().Attributes(XName.Get("lang")).ToArray();
            var distinctLanguages = allAttribs.Select(a => a.Value).Distinct().ToArray();

            // Names are only ever added here, so a culture that stops appearing stays in the list.
            foreach (var n in distinctLanguages.Except(standardCultureNames).Except(additionalCultureNames)) { additionalCultureNames.Add(n); }

            _percentages.Clear();
            // With 10 empty and 4 "de-DE" attributes, de-DE gets 0.4 and the empty name 1.0; with
            // no empty ones the dictionary stays empty.
            var defaultSum = (double)allAttribs.Count(a => a.Value == "");
            if (defaultSum > 0)
            {
                foreach (var distinctLanguage in distinctLanguages)
                {
                    var totalAttribs = allAttribs.Count(a => a.Value == distinctLanguage);
                    _percentages[distinctLanguage] = totalAttribs / defaultSum;
                }
            }

            // Setting ShowOnlyInUse keeps only names that got a percentage.
            var cultureItems = new List<CultureItem>(standardCultureNames.Union(additionalCultureNames).Where(n => !ShowOnlyInUse || _percentages.ContainsKey(n)).OrderBy(n => n).Select(n => new CultureItem(this, n, _percentages)));

            // AllCultures is changed item by item rather than replaced, with CultureItem.Comp
            // deciding which items match, so kept items stay the same objects.
            foreach (var item in AllCultures.Except(cultureItems, CultureItem.Comp).ToArray())
                AllCultures.Remove(item);

            foreach (var item in cultureItems.Except(AllCultures, CultureItem.Comp).ToArray())
                AllCultures.Add(item);

            // Matches are found by culture name and refreshed from the newly built item.
            foreach (var cultureItem in cultureItems.Intersect(AllCultures, CultureItem.Comp).ToArray())
                AllCultures.FirstOrDefault(c => c.CultureInfo.Name == cultureItem.CultureInfo.Name)?.UpdateFrom(cultureItem);

            AllCultures.Sort();
        }
    }
}
