/*
 * Maps a boolean to Visibility. It uses Collapsed rather than Hidden, so a false value also frees
 * the element's layout space.
 */
using System.Windows;

namespace BrideFen.Converters
{
    public static class ConversionHelpers
    {
        public static Visibility ConvertBoolToCollapsedVisibility(bool isVisible)
        {
            return isVisible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
