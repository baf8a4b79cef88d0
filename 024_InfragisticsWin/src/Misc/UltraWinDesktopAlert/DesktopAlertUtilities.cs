using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Desktop alert utilities
    /// </summary>
    internal class DesktopAlertUtilities
    {
        #region Private Variables
        private static readonly string anchorSubString = "<a";
        #endregion //Private Variables
        
        #region Methods

        #region DeflateRect
        internal static void DeflateRect(ref Rectangle rect, Margins margins)
        {
            DeflateRect(ref rect, margins, Border3DSide.All);
        }

        internal static void DeflateRect(ref Rectangle rect, Margins margins, Border3DSide sides)
        {
            // Null margins leave the rectangle unchanged.
            if (null != margins)
            {
                // Only the margins of the requested sides are applied. The
                // location is offset by the top/left margins and the width &
                // height are reduced by the margins of the included sides.
                //
                bool includeTop = 0 != (sides & Border3DSide.Top);
                bool includeLeft = 0 != (sides & Border3DSide.Left);
                bool includeRight = 0 != (sides & Border3DSide.Right);
                bool includeBottom = 0 != (sides & Border3DSide.Bottom);

                int totalHorz = 0;
                int totalVert = 0;

                if (includeTop)
                    totalVert += margins.Top;

                if (includeBottom)
                    totalVert += margins.Bottom;

                if (includeLeft)
                    totalHorz += margins.Left;

                if (includeRight)
                    totalHorz += margins.Right;

                // Only the left and top margins move the origin; the right and bottom margins only
                // shrink the size. The width or height can become negative when the margins exceed
                // it.
                rect.X = rect.X + (includeLeft ? margins.Left : 0);
                rect.Y = rect.Y + (includeTop ? margins.Top : 0);
                rect.Width -= totalHorz;
                rect.Height -= totalVert;
             }
        }
        #endregion //DeflateRect

        #region AdjustRect
        /// <summary>
        /// AdjustRect will move input rect to alignment specified within the containing rect.  This function 
        /// is limited to alignments that leave one of the input rect dimensions unchanged (i.e. Top, TopRight,
        /// TopLeft, Bottom, BottomRight or BottomLeft, Right, RightTop, RightBottom,
        /// Left, LeftTop, LeftBottom, and the non-directional: Center).
        /// It also clips the resulting rect to the containing rect.
        /// </summary>
        /// <param name="rectToAdjust">The rect to be moved.</param>
        /// <param name="containingRect">The bounds of the alignment.</param>
        /// <param name="hAlign">The horizontal alignment to move the rect to.</param>
        /// <param name="vAlign">The vertical alignment to move the rect to.</param>
        internal static void AdjustRect(ref Rectangle rectToAdjust, Rectangle containingRect, HAlign hAlign, VAlign vAlign)
        {
            // The rectangle starts at the container's top-left corner, so Left and Top alignment
            // need no case of their own.
            rectToAdjust.Location = containingRect.Location;
            switch( hAlign )
            {
                case HAlign.Center:
                    // Example: a 20-wide rectangle centered in a 100-wide container is offset by
                    // 50 - 10 = 40.
                    rectToAdjust.X = rectToAdjust.X + (containingRect.Width / 2) - (rectToAdjust.Width / 2);
                    break;
                case HAlign.Right:
                    rectToAdjust.X = containingRect.Right - rectToAdjust.Width;
                    break;
            }
            switch ( vAlign )
            {
                case VAlign.Middle:
                    rectToAdjust.Y = rectToAdjust.Y + (containingRect.Height / 2) - (rectToAdjust.Height / 2);
                    break;
                case VAlign.Bottom:
                    rectToAdjust.Y = containingRect.Bottom - rectToAdjust.Height;
                    break;
            }

            // Clipping only pulls the origin back into the container and caps the size; a
            // rectangle can still extend past the right or bottom edge.
            rectToAdjust.X = Math.Max( rectToAdjust.X, containingRect.X );
            rectToAdjust.Width = Math.Min( rectToAdjust.Width, containingRect.Width );
            rectToAdjust.Y = Math.Max( rectToAdjust.Y, containingRect.Y );
            rectToAdjust.Height = Math.Min (rectToAdjust.Height, containingRect.Height );
        }
        #endregion //AdjustRect

        #region RemoveAppearancePropFlags

        /// <summary>
        /// Removes the specified appearance properties from the sourcePropFlags and returns the ones removed matching the propsToRemove parameter.
        /// </summary>
        /// <param name="sourcePropFlags"></param>
        /// <param name="propsToRemove"></param>
        /// <returns></returns>
        internal static AppearancePropFlags RemoveAppearancePropFlags(ref AppearancePropFlags sourcePropFlags, AppearancePropFlags propsToRemove)
        {
            // Only flags that are actually present are removed and returned, so restoring the
            // returned value puts back exactly what was taken out.
            propsToRemove &= sourcePropFlags;
            sourcePropFlags = sourcePropFlags & (~propsToRemove);
            return propsToRemove;
        }

        /// <summary>
        /// Adds the specified appearance properties to the appearance props of the source 
        /// </summary>
        /// <param name="sourcePropFlags"></param>
        /// <param name="propsToRestore"></param>
        internal static void RestoreAppearancePropFlags(ref AppearancePropFlags sourcePropFlags, AppearancePropFlags propsToRestore)
        {
            sourcePropFlags = sourcePropFlags | propsToRestore;
        }
        #endregion //RemoveAppearancePropFlags

        /// <summary>
        /// A util to extract a string representation of the time part of a datetime.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        internal static string FormatTime(DateTime time)
        {
            // Only minutes, seconds and tenths of a second are shown; hours and the date are
            // dropped. Example: 12:05:07.380 becomes "5:7.3".
            return string.Format("{0}:{1}.{2}", time.Minute, time.Second, time.Millisecond / 100);
        }
        
        #region GetResolvedSize

        internal static Size GetResolvedSize(Size actualValue, Size minSize)
        {
            int updatedWidth;
            int updatedHeight;

            // An empty size is returned unchanged, meaning "not set", rather than being raised to
            // the minimum size.
            if (actualValue == Size.Empty)
                return actualValue;

            updatedWidth = Math.Max(actualValue.Width, minSize.Width);
            updatedHeight = Math.Max(actualValue.Height, minSize.Height);

            return new Size(updatedWidth, updatedHeight);
        }
        #endregion //GetResolvedSize

        #region TextToLink
        internal static string TextToLink(string text)
        {
            if (null == text || 0 == text.Length)
                return text;

            // The check is a case-sensitive substring match, so any text containing "<a" anywhere
            // is passed through unwrapped.
            bool containsLink = text.Contains(anchorSubString);
            // the string contained the sub string - that most likely means that the string is representing a link
            if (containsLink)
                return text;

            // otherwise wrap the string in an <a></a> anchor tag
            return string.Format("<a>{0}</a>", text);
        }
        #endregion //TextToLink

        #endregion //Methods
    }
}
