using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Encapsulates information about an element to which gestures will be applied.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GestureInfo
    {
        internal const int MAX_ITEMS_PER_SCROLL = 16;

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureInfo"/> class
        /// </summary>
        /// <param name="horizontalScrollBar">A <see cref="ScrollBarInfo"/> that provides scrolling information regarding the horizontal direction</param>
        /// <param name="verticalScrollBar">A <see cref="ScrollBarInfo"/> that provides scrolling information regarding the vertical direction</param>
        /// <param name="supportedModes">The gestures that are supported by the UI element</param>
        /// <param name="containerElement">The UI element to which gestures will be applied</param>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public GestureInfo(ScrollBarInfo horizontalScrollBar, ScrollBarInfo verticalScrollBar, GestureModes supportedModes, UIElement containerElement)
        {
            this.HorizontalScrollBar = horizontalScrollBar;
            this.VerticalScrollBar = verticalScrollBar;
            this.SupportedModes = supportedModes;
            this.ContainerElement = containerElement;
        }

        internal ScrollBarInfo HorizontalScrollBar { get; private set; }

        internal ScrollBarInfo VerticalScrollBar { get; private set; }

        internal GestureModes SupportedModes { get; private set; }

        internal UIElement ContainerElement { get; private set; }
        /// <summary>
        /// Represents a pan item result
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public class PanDelta
        {
            internal PanDelta(int delta)
            {
                Initialize(delta);
            }

            /// <summary>
            /// Initializes the pan item
            /// </summary>
            /// <param name="delta">The result of the pan item</param>
            internal void Initialize(int delta)
            {
                Delta = delta;
            }

            /// <summary>
            /// Gets the value of the pan item
            /// </summary>
            public int Delta { get; private set; }
        }

        #region Static Methods

        #region GetTaper (internal)

        /// <summary>
        /// Maps a value in (0, max] onto a logarithmic curve between max and min. Zero for value or
        /// max short-circuits to 0 before any division.
        /// </summary>
        internal static int GetTaper(int value, int min, int max)
        {
            return GestureInfo.GetTaper(value, min, max, false);
        }

        internal static int GetTaper(int value, int min, int max, bool invert)
        {
            if (value == 0 || max == 0)
                return 0;

            // The ratio is clamped to [0.01, 1], so a value above max tapers like max and a tiny
            // value still gives a nonzero exponent.
            double ratio = (double)value / (double)max;
            ratio = Math.Min(ratio, 1);
            ratio = Math.Max(ratio, .01f);

            if (invert)
                ratio = 1 - ratio;

            min = Math.Abs(min);
            max = Math.Abs(max);

            // max / min is integer division, so the log uses the truncated quotient; min must be
            // nonzero after Abs, or the division throws. For example, min 1 and max 16 give
            // log(16), about 2.77.
            double log = Math.Log(max / min);

            ratio = Math.Abs(ratio * log);

            // This decays exponentially from max toward min. With min 1 and max 16, a ratio of 0.5
            // gives 16 / e^1.386, which is 4.
            int retValue = (int)(max / Math.Pow(Math.E, ratio));
            // The result is clamped back into [min, max] to absorb rounding from the int cast.
            retValue = Math.Min(retValue, max);
            retValue = Math.Max(retValue, min);

            return retValue;
        }
        #endregion //GetTaper

        #region CanStartGesture

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public static bool CanStartGesture(UIElement element)
        {
            if (element == null)
                return false;

            // Headers, buttons, scroll parts and splitters keep their own mouse behaviour, so a
            // touch on them never starts a gesture.
            if (element is HeaderUIElementBase
                || element is ButtonUIElementBase
                || element is ScrollButtonUIElement
                || element is ScrollThumbUIElement
                || element is SplitterUIElement)
                return false;

            return true;
        }
        #endregion //CanStartGesture

        #region GetDragScrollTaper

        internal static readonly Size DragSize = new Size(8, 16);

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public static int GetDragScrollTaper(int distance, int screenSize, int max)
        {
            if (distance == 0)
                return 0;

            // Full speed is reached once the distance covers about a sixth of the screen size. A
            // zero screen size is treated as already at full distance.
            double ratio = screenSize == 0
                ? 1
                : (double)distance / (double)(screenSize * .167f);

            ratio = Math.Min(ratio, 1);

            int tempValue = (int)(max * ratio);
            // The taper is subtracted from max, so speed grows with distance and
            // never drops below 1. For example, max 16 at full distance gives 16 - 1, which is 15.
            int value = GestureInfo.GetTaper(tempValue, 1, max, false);
            value = Math.Max(max - value, 1);

            return value;
        }
        #endregion //GetDragScrollTaper

        #region CreateGestureManager

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public static IDisposable CreateGestureManager(System.Windows.Forms.Control control)
        {
            // This always returns an object, even where touch is unsupported, because the manager
            // still supplies styles.
            return GestureManager.Create(control);
        }
        #endregion //CreateGestureManager
        #endregion //Static Methods
    }
}
