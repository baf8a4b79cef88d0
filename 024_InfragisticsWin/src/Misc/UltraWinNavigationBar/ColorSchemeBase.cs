/*
 * Holds one base color and derives related colors from it by scaling its hue, saturation and
 * brightness, which subclasses do through ColorFromBaseColor. The base color is fixed at
 * construction, and IsDefault records once whether it equals DefaultBaseColor. The static
 * GetBaseColor turns a VistaColorization choice into a base color. It falls back to
 * DefaultBaseColor when the choice is not listed or the OS colorization color cannot be read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class ColorSchemeBase
    {
        #region Private Vars

        private bool isDefault;
        public static readonly Color DefaultBaseColor = Color.FromArgb(67, 109, 149);
        private Color baseColor = Color.Empty;

        #endregion // Private Vars

        internal ColorSchemeBase(Color baseColor)
        {
            this.baseColor = baseColor;
            // Color.Equals compares the stored value together with the color's known or named
            // state, so a named color with the same ARGB would not count as the default.
            this.isDefault = Color.Equals(baseColor, DefaultBaseColor);
        }

        #region BaseColor

        public Color BaseColor
        {
            get { return this.baseColor; }
        }

        #endregion // BaseColor

        #region IsDefault

        public bool IsDefault
        {
            get { return this.isDefault; }
        }

        #endregion // IsDefault

        #region ColorFromBaseColor

        /// <summary>
        /// Keeps hue and saturation unchanged and scales only brightness by luminosityFactor.
        /// </summary>
        protected Color ColorFromBaseColor(float luminosityFactor)
        {
            return ColorFromBaseColor(1f, 1f, luminosityFactor);
        }

        protected Color ColorFromBaseColor(float hueFactor, float saturationFactor, float luminosityFactor)
        {
            return ColorSchemeBase.AdjustHSL(this.BaseColor, hueFactor, saturationFactor, luminosityFactor);
        }

        /// <summary>
        /// Each factor multiplies the matching component of color: hue in degrees 0–360, saturation
        /// and brightness 0–1. For DefaultBaseColor (67,109,149) those are about 209.3°, 0.380 and
        /// 0.424, and factors .9785, 1.2967 and 1.098 give about 204.8°, 0.492 and 0.465. Factors
        /// above 1 can push a value past its range, and that case is left to ColorFromHLS. A
        /// saturation factor of 0 yields zero saturation, which is a gray in HLS.
        /// </summary>
        protected static Color AdjustHSL(Color color, float hueFactor, float saturationFactor, float luminosityFactor)
        {
            float hue = color.GetHue();
            float sat = color.GetSaturation();
            float bri = color.GetBrightness();

            hue *= hueFactor;
            sat *= saturationFactor;
            bri *= luminosityFactor;

            // ColorFromHLS takes hue, luminosity and saturation in that order, so brightness is
            // passed second.
            Color result = XPItemColor.ColorFromHLS((float)hue, (float)bri, (float)sat);

            return result;
        }

        #endregion // ColorFromBaseColor

        #region GetBaseColor

        internal static Color GetBaseColor(VistaColorization colorScheme)
        {
            Color baseColor = DefaultBaseColor;

            switch (colorScheme)
            {
                case VistaColorization.UseOsSetting:
                    {
                        Color c = Color.Empty;
                        bool b = NavigationBarUtilities.GetColorizationColor(out c);
                        if (b) baseColor = c;
                        break;
                    }

                case VistaColorization.Graphite:
                    baseColor = Color.FromArgb(25, 32, 40);
                    break;

                case VistaColorization.Blue:
                    baseColor = Color.FromArgb(24, 80, 184);
                    break;

                case VistaColorization.Teal:
                    baseColor = Color.FromArgb(34, 115, 138);
                    break;

                case VistaColorization.Red:
                    baseColor = Color.FromArgb(153, 42, 52);
                    break;

                case VistaColorization.Orange:
                    baseColor = Color.FromArgb(190, 108, 38);
                    break;

                case VistaColorization.Pink:
                    baseColor = Color.FromArgb(120, 82, 145);
                    break;

                case VistaColorization.Frost:
                    baseColor = Color.FromArgb(205, 216, 220);
                    break;
            }

            return baseColor;
        }

        #endregion // GetBaseColor
    }
}
