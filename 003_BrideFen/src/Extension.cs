using System.Windows;

using BrideFen.Converters;

namespace BrideFen
{
    public static class Extension
    {
        /// <summary>
        /// True gives Visible, false gives Collapsed.
        /// </summary>
        public static Visibility ToVisability(this bool isVisible)
        {
            return ConversionHelpers.ConvertBoolToCollapsedVisibility(isVisible);
        }

        public static System.Windows.Media.Color ToMediaColor(this System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Only X positions can be shown as a diameter instead of a radius.
        /// </summary>
        public static bool GetIsDiameterPossible(this StatusItemType statusItemType)
        {
            return statusItemType == StatusItemType.PositionX;
        }
    }
}
