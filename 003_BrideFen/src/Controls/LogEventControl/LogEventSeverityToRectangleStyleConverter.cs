/*
 * Maps a log message's severity to the Style used for its rectangle in a WPF binding. The
 * constructor loads four styles once from a XAML resource dictionary in the BrideFen assembly.
 * Convert then only picks among those cached instances, so each binding update does no resource
 * lookup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BrideFen.Converters;
namespace BrideFen.Controls.LogEventControl
{
    [ValueConversion(typeof(MessageType), typeof(Style))]
    public class LogEventSeverityToRectangleStyleConverter : OneWayValueConverterBase
    {
        /// <summary>
        /// Filled once in the constructor and shared by every Convert call on this converter
        /// instance.
        /// </summary>
        private readonly Style infoStyle;
        private readonly Style warningStyle;
        private readonly Style errorStyle;
        private readonly Style criticalStyle;

        public LogEventSeverityToRectangleStyleConverter()
        {
            // A pack URI relative to the BrideFen assembly, so the style file resolves from
            // whichever application hosts this converter.
            var uri = new Uri("/BrideFen;component/Styles/RectangleStyle.xaml", UriKind.Relative);
            // A throwaway TextBlock hosts the dictionary so FindResource can be used; FindResource
            // throws when a key is missing, so a renamed style fails when the converter is
            // constructed.
            var tempResource = new TextBlock() { Resources = new ResourceDictionary() { Source = uri } };
            infoStyle = (Style)tempResource.FindResource("InfoDrawingRectangleStyle");
            infoStyle = (Style)tempResource.FindResource("InfoDrawingRectangleStyle");
            warningStyle = (Style)tempResource.FindResource("WarningDrawingRectangleStyle");
            errorStyle = (Style)tempResource.FindResource("ErrorDrawingRectangleStyle");
            criticalStyle = (Style)tempResource.FindResource("CriticalDrawingRectangleStyle");
        }
        public override object Convert(object value,
                                       Type targetType,
                                       object parameter,
                                       System.Globalization.CultureInfo culture)
        {
            // A null severity returns a null style rather than failing in the cast below.
            if (value == null)
            {
                return null;
            }

            switch ((MessageType)value)
            {
                case MessageType.Information:
                    {
                        return infoStyle;
                    }

                case MessageType.Warning:
                    {
                        return warningStyle;
                    }

                case MessageType.Error:
                    {
                        return errorStyle;
                    }

                case MessageType.Critical:
                    {
                        return criticalStyle;
                    }

                // Verbose messages get no style, the same result as a null value.
                case MessageType.Verbose:
                    {
                        return null;
                    }

                default:
                    // Any other value, such as an integer cast to MessageType that matches no
                    // named member, throws.
                    throw new NotSupportedException();
            }
        }
    }
}
