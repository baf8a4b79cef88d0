/*
 * Produces a display name for a Category. It falls back to the owner's name, then to the NotSet
 * resource string, when names are null or empty.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using EspritTNGCustomDataIO.Classes;
using ESPRIT_TNG.Properties;

namespace ESPRIT_TNG.UI.WPF.Converters
{
    internal class DefaultCategoryName : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var category = value as Category;
            // Input that is not a Category, a non-string target, or a category with no owner is
            // returned unchanged.
            if (category == null || targetType != typeof(string))
                return value;
            var owner = category.Owner;
            if (owner == null) return value;
            if (!string.IsNullOrEmpty(category.Name))
                return category.Name;
            if (!string.IsNullOrEmpty(owner.Name))
                return owner.Name;
            // For example, a category with no name whose owner also has no name shows NotSet.
            return Resources.NotSet;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
