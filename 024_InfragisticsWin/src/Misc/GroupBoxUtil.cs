/*
 * Holds shared static helpers for the group box elements: appearance-holder creation and
 * comparison, enum validation, fixed layout constants, and border pens for the Office2003,
 * VisualStudio2005 and Office2007 styles. Each pen helper starts from its style's default color.
 * It switches to the appearance's BorderColor when that color is set and not Transparent, then
 * fetches the pen from the draw parameters' cache.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Provides various utility method for Group Box.
    /// </summary>
    internal class GroupBoxUtil
    {
        #region Constructor

        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private GroupBoxUtil()
        { }

        #endregion //Constructor

        #region Methods

        #region CreateAppearanceHolder

        /// <summary>
        /// Creates a new AppearanceHolder.
        /// </summary>
        internal static AppearanceHolder CreateAppearanceHolder(SubObjectPropChangeEventHandler handler)
        {
            // Wires the handler into the new holder so the caller is notified when the holder's
            // sub-object properties change.
            AppearanceHolder ah = new AppearanceHolder();
            ah.SubObjectPropChanged += handler;

            return ah;
        }
        #endregion //CreateAppearanceHolder

        #region GetOffice2003DarkPen

        internal static System.Drawing.Pen GetOffice2003DarkPen(ref UIElementDrawParams drawParams)
        {
            Color borderColor = Office2003ColorTable.Colors.OutlookNavPaneBorder;

            // Only an explicit, non-transparent border color overrides the style default. An empty
            // color or Transparent keeps the default.
            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetOffice2003DarkPen

        #region GetOffice2003LightPen

        internal static System.Drawing.Pen GetOffice2003LightPen(ref UIElementDrawParams drawParams)
        {
            Color borderColor = Office2003ColorTable.Colors.MainMenuBarGradientDark;

            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetOffice2003LightPen

        #region GetVisualStudio2005DarkPen

        internal static System.Drawing.Pen GetVisualStudio2005DarkPen(ref UIElementDrawParams drawParams)
        {
            // The VisualStudio2005 dark pen defaults to gray, and the light pen defaults to light
            // gray.
            Color borderColor = Color.Gray;

            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetVisualStudio2005DarkPen

        #region GetVisualStudio2005LightPen

        internal static System.Drawing.Pen GetVisualStudio2005LightPen(ref UIElementDrawParams drawParams)
        {
            Color borderColor = Color.LightGray;

            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetVisualStudio2005LightPen

        #region GetOffice2007DarkPen

        internal static System.Drawing.Pen GetOffice2007DarkPen(ref UIElementDrawParams drawParams)
        {
            // The Office2007 dark and light pens read their defaults from the Office2007 color
            // table.
            Color borderColor = Office2007ColorTable.Colors.GroupBoxBorderColorDark;

            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetOffice2007DarkPen

        #region GetOffice2007LightPen

        internal static System.Drawing.Pen GetOffice2007LightPen(ref UIElementDrawParams drawParams)
        {
            Color borderColor = Office2007ColorTable.Colors.GroupBoxBorderColorLight;

            if (!drawParams.AppearanceData.BorderColor.IsEmpty && drawParams.AppearanceData.BorderColor != Color.Transparent)
                borderColor = drawParams.AppearanceData.BorderColor;

            return drawParams.GetPen(DrawCache.PenType.Normal, borderColor);
        }
        #endregion //GetOffice2007LightPen

        #region ShouldUseNewAppearance

        internal static bool ShouldUseNewAppearance(AppearanceHolder currentAppHolder, AppearanceBase newApp)
        {
            // Returns true when there is no holder, the holder has no appearance, or the new
            // appearance is a different instance from the current one. Passing the same instance
            // returns false.
            return currentAppHolder == null ||
                   !currentAppHolder.HasAppearance ||
                   newApp != currentAppHolder.Appearance;
        }
        #endregion //ShouldUseNewAppearance

        #region ValidateEnumValue

        internal static void ValidateEnumValue(Type enumType, object enumValue)
        {
            // Enum.IsDefined checks named values only, so a combination of flags that matches no
            // single member is rejected.
            if (!Enum.IsDefined(enumType, enumValue))
                throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)enumValue, enumType);
        }
        #endregion //ValidateEnumValue

        #endregion //Methods

        #region Properties

        #region CaptionOffset

        /// <summary>
        /// Returns the number of pixels used by the caption in its offset from the left edge.
        /// </summary>
        internal static int CaptionOffset
        {
            // A fixed 5-pixel offset.
            get { return 5; }
        }
        #endregion //CaptionOffset 

        #region GapBetweenBorderAndExpansionIndicator

        internal static int GapBetweenBorderAndExpansionIndicator
        {
            // A fixed 2-pixel gap.
            get { return 2; }
        }
        #endregion //GapBetweenBorderAndExpansionIndicator

        #endregion //Properties
    }
}
