using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ESPRIT_TNG.UI.WPF
{
    /// <summary>
    /// One language of the culture list, with the share of texts translated into it in percent
    /// (the texts of the "" culture count as 100).
    /// </summary>
    public class CultureItem : INotifyPropertyChanged, IComparable<CultureItem>
    {
        private double _percentValue;

        public CultureItem(Cultures cultures, string name, IDictionary<string, double> percentages)
        {
            Cultures = cultures;
            CultureInfo = new CultureInfo(name);
            double share;
            _percentValue = percentages.TryGetValue(name, out share) ? share * 100.0 : 0.0;
        }

        public Cultures Cultures { get; }

        public CultureInfo CultureInfo { get; }

        public double PercentValue
        {
            get { return _percentValue; }
            private set
            {
                _percentValue = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PercentValue)));
            }
        }

        public void UpdateFrom(CultureItem other)
        {
            PercentValue = other.PercentValue;
        }

        public int CompareTo(CultureItem other) => string.CompareOrdinal(CultureInfo.Name, other?.CultureInfo.Name);

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Items are the same culture when their names are equal.</summary>
        public static IEqualityComparer<CultureItem> Comp { get; } = new NameComparer();

        private class NameComparer : IEqualityComparer<CultureItem>
        {
            public bool Equals(CultureItem x, CultureItem y) => x?.CultureInfo.Name == y?.CultureInfo.Name;

            public int GetHashCode(CultureItem obj) => obj.CultureInfo.Name.GetHashCode();
        }
    }
}
