/*
 * Provides the navigation bar's color palette for one base color, grouped by element: location
 * button, location list item, the control itself and the previous-locations drop-down button. The
 * scheme and these four groups subclass ColorSchemeBase, so each group derives its colors from the
 * same base color by scaling hue, saturation and brightness. Group objects are created on first
 * access, and each instance color is computed on first read and then cached. The static Get*
 * helpers, including those of the locations drop-down list, take the color as a parameter and
 * compute a fresh result on each call.
 */
using System.Drawing;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class VistaColorScheme : ColorSchemeBase
    {
        #region Vars

        /// <summary>
        /// Each group is null until its property first runs; the property then builds it from
        /// this.BaseColor and reuses it afterwards.
        /// </summary>
        _LocationButton locationButton;
        _LocationListItem locationListItem;
        _Control control;
        _PreviousLocations previousLocations;

        #endregion // Vars

        #region Constructors

        public VistaColorScheme(Color baseColor)
            : base(baseColor)
        { }

        /// <summary>
        /// The colorization choice is resolved once here: with UseOsSetting, the OS color is read
        /// during construction. Because the base color cannot change afterwards, later OS changes
        /// do not reach this instance.
        /// </summary>
        public VistaColorScheme(VistaColorization colorScheme)
            : this(GetBaseColor(colorScheme))
        { }

        internal _LocationButton LocationButton
        {
            get
            {
                if (locationButton == null)
                    locationButton = new _LocationButton(this.BaseColor);

                return locationButton;
            }
        }

        internal _LocationListItem LocationListItem
        {
            get
            {
                if (locationListItem == null)
                    locationListItem = new _LocationListItem(this.BaseColor);

                return locationListItem;
            }
        }

        internal _Control Control
        {
            get
            {
                if (control == null)
                    control = new _Control(this.BaseColor);

                return control;
            }
        }

        internal _PreviousLocations PreviousLocations
        {
            get
            {
                if (previousLocations == null)
                    previousLocations = new _PreviousLocations(this.BaseColor);

                return previousLocations;
            }
        }

        #endregion Constructors

        #region LocationsDropDownList

        /// <summary>
        /// Holds only static members and does not derive from ColorSchemeBase; as a type nested in
        /// a subclass, it can still call the protected AdjustHSL.
        /// </summary>
        internal class _LocationsDropDownList
        {
            public static Color LocationsListDropDownBackColor = Color.FromArgb(240, 240, 240);

            public static Color GetBorderColor(Color baseColor)
            {
                return AdjustHSL(baseColor, 1f, 1f, .414f);
            }

            public static void GetSeparatorColors(Color baseColor, out Color lightColor, out Color darkColor)
            {
                lightColor = Color.White;
                // A saturation factor of 0 makes the dark separator a gray, so the .75 hue factor
                // has no visible effect in HLS; its brightness is .9383 of the base.
                darkColor = AdjustHSL(baseColor, .75f, 0, .9383f);
            }
        }

        #endregion // LocationsDropDownList

        #region LocationButton

        /// <summary>
        /// Instance colors are cached in fields that start as Empty, and Empty means not yet
        /// computed.
        /// </summary>
        internal class _LocationButton : ColorSchemeBase
        {
            private Color hotTrackBorderColorOuter = Color.Empty;
            private Color hotTrackBorderColorInner = Color.Empty;
            private Color hotTrackBackGradientLight = Color.Empty;
            private Color hotTrackBackGradientDark = Color.Empty;
            private Color pressedBorderColorOuter = Color.Empty;
            private Color pressedBorderColorMiddle = Color.Empty;
            private Color pressedBorderColorInner = Color.Empty;
            private Color pressedBackGradientLight = Color.Empty;
            private Color pressedBackGradientDark = Color.Empty;

            internal _LocationButton(Color baseColor)
                : base(baseColor)
            { }

            public Color HotTrackBorderColorOuter
            {
                get
                {
                    // For DefaultBaseColor, hue moves from 209.3° to about 204.8°, saturation from
                    // .380 to .492 and brightness from .424 to .465: more saturated and slightly
                    // lighter.
                    if (this.hotTrackBorderColorOuter.IsEmpty)
                        this.hotTrackBorderColorOuter = ColorFromBaseColor(.9785f, 1.2967f, 1.0980f);

                    return this.hotTrackBorderColorOuter;
                }
            }

            /// <summary>
            /// Color.FromArgb(alpha, color) replaces the alpha and keeps the RGB, so the result is
            /// baseColor at alpha 240 whatever its own alpha was.
            /// </summary>
            public static Color GetHotTrackBorderColorInner(Color baseColor)
            {
                return Color.FromArgb(240, baseColor);
            }

            /// <summary>
            /// The zero saturation factor makes this a gray whose brightness is 1.1964 times the
            /// base brightness.
            /// </summary>
            public static Color GetMonochromeHotTrackBorderColor(Color baseColor)
            {
                return AdjustHSL(baseColor, .8759f, 0, 1.1964f);
            }

            public Color HotTrackBackGradientLight
            {
                get
                {
                    // For DefaultBaseColor, brightness .424 × 2.0392 is about .864, above the .801
                    // of the dark stop (factor 1.8921), so the light stop really is lighter.
                    // Saturation .380 × 2.4835 gives about .943.
                    if (this.hotTrackBackGradientLight.IsEmpty)
                        this.hotTrackBackGradientLight = ColorFromBaseColor(.9571f, 2.4835f, 2.0392f);

                    return this.hotTrackBackGradientLight;
                }
            }

            public Color HotTrackBackGradientDark
            {
                get
                {
                    if (this.hotTrackBackGradientDark.IsEmpty)
                        this.hotTrackBackGradientDark = ColorFromBaseColor(.9571f, 2.0549f, 1.8921f);

                    return this.hotTrackBackGradientDark;
                }
            }

            public static Color GetMonochromeHotTrackBackgroundColor(Color baseColor)
            {
                return AdjustHSL(baseColor, 1.194f, 0, .9951f);
            }

            public Color PressedBorderColorOuter
            {
                get
                {
                    if (this.pressedBorderColorOuter.IsEmpty)
                        this.pressedBorderColorOuter = ColorFromBaseColor(.9785f, 1.3736f, .8431f);

                    return this.pressedBorderColorOuter;
                }
            }

            /// <summary>
            /// Both pressed helpers keep baseColor's RGB and only set alpha: 192 here, and 64 for
            /// the inner color.
            /// </summary>
            public static Color GetPressedBorderColorMiddle(Color baseColor)
            {
                return Color.FromArgb(192, baseColor);
            }

            public static Color GetPressedBorderColorInner(Color baseColor)
            {
                return Color.FromArgb(64, baseColor);
            }

            public Color PressedBackGradientLight
            {
                get
                {
                    if (this.pressedBackGradientLight.IsEmpty)
                        this.pressedBackGradientLight = ColorFromBaseColor(.9571f, 1.945f, 1.8921f);

                    return this.pressedBackGradientLight;
                }
            }

            public Color PressedBackGradientDark
            {
                get
                {
                    if (this.pressedBackGradientDark.IsEmpty)
                        this.pressedBackGradientDark = ColorFromBaseColor(.9571f, 1.8351f, 1.7450f);

                    return this.pressedBackGradientDark;
                }
            }
        }

        #endregion // LocationButton

        #region LocationListItem

        /// <summary>
        /// Uses the same lazy caching as _LocationButton, except that the light gradient stop is
        /// derived from the dark one rather than from the base color.
        /// </summary>
        internal class _LocationListItem : ColorSchemeBase
        {
            private Color hotTrackBorderColorOuter = Color.Empty;
            private Color hotTrackBackGradientLight = Color.Empty;
            private Color hotTrackBackGradientDark = Color.Empty;

            internal _LocationListItem(Color baseColor)
                : base(baseColor)
            { }

            public Color HotTrackBorderColorOuter
            {
                get
                {
                    if (this.hotTrackBorderColorOuter.IsEmpty)
                        this.hotTrackBorderColorOuter = ColorFromBaseColor(.9428f, 2.5824f, 1.3725f);

                    return this.hotTrackBorderColorOuter;
                }
            }

            public static Color GetHotTrackBorderColorInner(Color baseColor)
            {
                // Unlike the other static helpers, this keeps hue and saturation and only raises
                // brightness, by about 19%.
                return AdjustHSL(baseColor, 1f, 1f, 1.1927f);
            }

            public Color HotTrackBackGradientLight
            {
                get
                {
                    // Reading HotTrackBackGradientDark computes and caches it if needed. The light
                    // stop is that color with 30% of its alpha, so an opaque dark stop gives alpha
                    // 76 (255 × .3 = 76.5, truncated).
                    if (this.hotTrackBackGradientLight.IsEmpty)
                        this.hotTrackBackGradientLight = NavigationBarUtilities.Draw.AdjustOpacity(this.HotTrackBackGradientDark, .3f);

                    return this.hotTrackBackGradientLight;
                }
            }

            public Color HotTrackBackGradientDark
            {
                get
                {
                    if (this.hotTrackBackGradientDark.IsEmpty)
                        this.hotTrackBackGradientDark = ColorFromBaseColor(.95f, 2.0219f, 2.1176f);

                    return this.hotTrackBackGradientDark;
                }
            }
        }

        #endregion // LocationListItem

        #region Control

        /// <summary>
        /// The back colors are translucent white and do not depend on the base color; the
        /// middle-border helpers apply fixed alphas of 40 and 144 to baseColor's RGB.
        /// </summary>
        internal class _Control : ColorSchemeBase
        {
            internal const int MIDDLE_BORDER_OPACITY_LIGHT = 40;
            internal const int MIDDLE_BORDER_OPACITY_DARK = 144;

            private Color backColor = Color.Empty;
            private Color hotTrackBackColor = Color.Empty;

            internal _Control(Color baseColor)
                : base(baseColor)
            { }

            public Color BackColor
            {
                get
                {
                    if (this.backColor.IsEmpty)
                    {
                        this.backColor = Color.FromArgb(196, Color.White);
                    }

                    return this.backColor;
                }
            }

            public Color HotTrackBackColor
            {
                get
                {
                    if (this.hotTrackBackColor.IsEmpty)
                    {
                        this.hotTrackBackColor = Color.FromArgb(225, Color.White);
                    }

                    return this.hotTrackBackColor;
                }
            }

            public static Color GetMiddleBorderColorDark(Color baseColor)
            {
                return Color.FromArgb(MIDDLE_BORDER_OPACITY_DARK, baseColor);
            }

            public static Color GetMiddleBorderColorLight(Color baseColor)
            {
                return Color.FromArgb(MIDDLE_BORDER_OPACITY_LIGHT, baseColor);
            }
        }

        #endregion // Control

        #region PreviousLocations

        /// <summary>
        /// Colors for the previous-locations drop-down button, cached per property like the other
        /// groups.
        /// </summary>
        internal class _PreviousLocations : ColorSchemeBase
        {
            private Color dropDownButtonForeColor = Color.Empty;
            private Color dropDownButtonHotTrackBackColorLight = Color.Empty;
            private Color dropDownButtonHotTrackBackColorDark = Color.Empty;
            private Color dropDownButtonPressedBackColorLight = Color.Empty;
            private Color dropDownButtonPressedBackColorDark = Color.Empty;
            private Color dropDownButtonBorderColorOuterPressed = Color.Empty;
            private Color dropDownButtonBorderColorOuterHotTracked = Color.Empty;

            internal _PreviousLocations(Color baseColor)
                : base(baseColor)
            { }

            public Color DropDownButtonForeColor
            {
                get
                {
                    // For DefaultBaseColor, hue moves to about 239° and brightness drops to about
                    // .179, giving a dark fore color. Saturation .380 × 2.6373 is about 1.001,
                    // slightly past 1, which is left to ColorFromHLS.
                    if (this.dropDownButtonForeColor.IsEmpty)
                        this.dropDownButtonForeColor = ColorFromBaseColor(1.1428f, 2.6373f, .4215f);

                    return this.dropDownButtonForeColor;
                }
            }

            public Color DropDownButtonHotTrackBackColorLight
            {
                get
                {
                    if (this.dropDownButtonHotTrackBackColorLight.IsEmpty)
                        this.dropDownButtonHotTrackBackColorLight = ColorFromBaseColor(.9571f, 2.2197f, 1.8823f);

                    return this.dropDownButtonHotTrackBackColorLight;
                }
            }

            public Color DropDownButtonHotTrackBackColorDark
            {
                get
                {
                    if (this.dropDownButtonHotTrackBackColorDark.IsEmpty)
                        this.dropDownButtonHotTrackBackColorDark = ColorFromBaseColor(.9571f, 2.2307f, 1.7647f);

                    return this.dropDownButtonHotTrackBackColorDark;
                }
            }

            public Color DropDownButtonPressedBackColorLight
            {
                get
                {
                    if (this.dropDownButtonPressedBackColorLight.IsEmpty)
                        this.dropDownButtonPressedBackColorLight = ColorFromBaseColor(.9571f, 1.9670f, 1.8039f);

                    return this.dropDownButtonPressedBackColorLight;
                }
            }

            public Color DropDownButtonPressedBackColorDark
            {
                get
                {
                    if (this.dropDownButtonPressedBackColorDark.IsEmpty)
                        this.dropDownButtonPressedBackColorDark = ColorFromBaseColor(.9571f, 1.9670f, 1.8039f);

                    return this.dropDownButtonPressedBackColorDark;
                }
            }

            public Color DropDownButtonBorderColorOuterPressed
            {
                get
                {
                    // The pressed outer border is darker than the hot-tracked one because its
                    // brightness factor is .5588 versus .7450. For DefaultBaseColor that is about
                    // .237 versus .316.
                    if (this.dropDownButtonBorderColorOuterPressed.IsEmpty)
                        this.dropDownButtonBorderColorOuterPressed = ColorFromBaseColor(.9785f, 1.3736f, .5588f);

                    return this.dropDownButtonBorderColorOuterPressed;
                }
            }

            public Color DropDownButtonBorderColorOuterHotTracked
            {
                get
                {
                    if (this.dropDownButtonBorderColorOuterHotTracked.IsEmpty)
                        this.dropDownButtonBorderColorOuterHotTracked = ColorFromBaseColor(.9785f, 1.9120f, .7450f);

                    return this.dropDownButtonBorderColorOuterHotTracked;
                }
            }
        }

        #endregion // PreviousLocations
    }
}
