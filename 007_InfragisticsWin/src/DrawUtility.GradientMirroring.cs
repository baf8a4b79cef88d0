/*
 * Swaps the two gradient colors in place when the style is Horizontal or HorizontalBump; every
 * other style leaves both colors unchanged.
 */
using System.Drawing;

namespace Infragistics.Win
{
    public partial class DrawUtility
    {
        private static void MirrorGradient(ref GradientStyle gradientStyle, ref Color color1, ref Color color2)
        {
            switch (gradientStyle)
            {
                case GradientStyle.Horizontal:
                case GradientStyle.HorizontalBump:
                    SwapValues(ref color1, ref color2);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Generic in-place swap through a temporary, usable for any type passed by ref.
        /// </summary>
        private static void SwapValues<T>(ref T value1, ref T value2)
        {
            T tempValue = value1;
            value1 = value2;
            value2 = tempValue;
        }
    }
}
