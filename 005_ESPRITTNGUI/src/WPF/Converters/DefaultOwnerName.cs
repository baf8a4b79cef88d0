/*
 * Produces a display name for an Owner: its Name, or the NotSet resource string when the name is
 * null or empty. Input that is not an Owner, or a non-string target, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using EspritTNGCustomDataIO.Classes;
using ESPRIT_TNG.Properties;

namespace ESPRIT_TNG.UI.WPF.Converters
{
    internal class DefaultOwnerName : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var owner = value as Owner;
            if (owner == null || targetType != typeof(string))
                return value;
            if (!string.IsNullOrEmpty(owner.Name))
                return owner.Name;
            return Resources.NotSet;
        }

        /// <summary>
        /// Throws, so only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
