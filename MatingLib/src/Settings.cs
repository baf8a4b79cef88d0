namespace MatingLib
{
    /// <summary>
    /// Settings shared by every caller of the library.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Snap tolerance of feature picking in screen pixels. PickFeature multiplies it by the
        /// size of one pixel at the picked point.
        /// </summary>
        public static double SnapPixels { get; set; } = 5.0;
    }
}
