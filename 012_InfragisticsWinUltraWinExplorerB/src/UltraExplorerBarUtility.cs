/*
 * Static helpers for the explorer bar control. They pick default item and group styles from the
 * bar's Style, choose XP theme colors or system colors, and fill AppearanceData structs. They also
 * measure the room and height that item and header text needs, shift and clamp colors and
 * rectangles, and make window queries under an asserted UIPermission. The appearance helpers share
 * one convention: a bit in requestedProps means "still unresolved". A helper writes a value only
 * if that bit is set and the property is not already set, then clears the bit, so the first value
 * applied wins. Item measurement is a chain: GetItemTextHeight calls GetWidthAvailableForItemText
 * and GetSingleLineItemTextSize. The class keeps no state of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    internal class UltraExplorerBarUtility
    {
        /// <summary>
        /// The appearance properties a group header resolves to lay out its text and image:
        /// the font, the text alignment and the image with its alignment.
        /// </summary>
        internal static AppearancePropFlags HeaderRequestedAppearanceProps
        {
            get
            {
                return AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign |
                    AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
            }
        }

        /// <summary>
        /// The color comes from the current system highlight color, scaling its hue, brightness and
        /// saturation separately before rebuilding it with XPItemColor.ColorFromHLS. Dividing
        /// brightness by a fraction below one raises it while the saturation is cut down, so the
        /// result tracks the user's highlight color rather than a fixed value.
        /// </summary>
        internal static System.Drawing.Color XPHighlightLightColor
        {
            get
            {
                return XPItemColor.ColorFromHLS(
                    SystemColors.Highlight.GetHue() * 0.87f,
                    SystemColors.Highlight.GetBrightness() / 0.67f,
                    SystemColors.Highlight.GetSaturation() * 0.167f);
            }
        }

        /// <summary>
        /// Reads the keyboard state at the moment of the call through Control.ModifierKeys, not the
        /// state carried by any event, so it can be used from code that has no KeyEventArgs at
        /// hand.
        /// </summary>
        internal static bool IsControlKeyDown
        {
            get
            {
                return (Control.ModifierKeys & Keys.Control) == Keys.Control;
            }
        }

        /// <summary>
        /// Each listed menu item type maps to its enum value offset by
        /// UltraExplorerBar.MENUITEM_ID_BASE, so merge orders of the control's own items sit in a
        /// range above that base. MergeOrderToContextMenuItemType subtracts the same base and maps
        /// back: AddGroup becomes AddGroup + base, and base is removed again to give AddGroup. A
        /// type not listed returns the base itself.
        /// </summary>
        internal static int ContextMenuItemTypeToMergeOrder(ContextMenuItemType contextMenuItemType)
        {
            switch (contextMenuItemType)
            {
                case ContextMenuItemType.AddGroup:
                    return (int)ContextMenuItemType.AddGroup + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.RemoveGroup:
                    return (int)ContextMenuItemType.RemoveGroup + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.RenameGroup:
                    return (int)ContextMenuItemType.RenameGroup + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.AddItem:
                    return (int)ContextMenuItemType.AddItem + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.RemoveItem:
                    return (int)ContextMenuItemType.RemoveItem + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.RenameItem:
                    return (int)ContextMenuItemType.RenameItem + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.SmallImages:
                    return (int)ContextMenuItemType.SmallImages + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.SmallImagesWithText:
                    return (int)ContextMenuItemType.SmallImagesWithText + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.LargeImages:
                    return (int)ContextMenuItemType.LargeImages + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.LargeImagesWithText:
                    return (int)ContextMenuItemType.LargeImagesWithText + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.LargeImagesWithTextBelow:
                    return (int)ContextMenuItemType.LargeImagesWithTextBelow + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.NavigationPaneOptions:
                    return (int)ContextMenuItemType.NavigationPaneOptions + UltraExplorerBar.MENUITEM_ID_BASE;
                case ContextMenuItemType.OpenInNewWindow:
                    return (int)ContextMenuItemType.OpenInNewWindow + UltraExplorerBar.MENUITEM_ID_BASE;
                default:
                    return UltraExplorerBar.MENUITEM_ID_BASE;
            }
        }

        /// <summary>
        /// Subtracts amount from each of R, G and B and clamps at 0 while keeping alpha; with R =
        /// 10 and amount = 30 the red channel becomes 0. The amount should not be negative, since
        /// only the lower bound is clamped and Color.FromArgb throws for a channel above 255.
        /// </summary>
        internal static Color DarkenColor(Color color, int amount)
        {
            return Color.FromArgb(
                color.A,
                Math.Max(color.R - amount, 0),
                Math.Max(color.G - amount, 0),
                Math.Max(color.B - amount, 0));
        }

        /// <summary>
        /// Asserts UIPermission for all windows when Utilities.CanAssert allows it, then delegates
        /// to GetContainedActiveControlUnsafe. A SecurityException from the assert or the walk
        /// yields null, the same value as "no active control inside the bar".
        /// </summary>
        internal static Control GetContainedActiveControl(UltraExplorerBar explorerBar)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return GetContainedActiveControlUnsafe(explorerBar);
            }
            catch (SecurityException) 
            {
                return null;
            }
        }

        /// <summary>
        /// Follows ActiveControl from the bar's container control down through each nested
        /// IContainerControl to reach the deepest active control. It then climbs that control's
        /// parents to check that the explorer bar is one of its ancestors. The climb starts at
        /// result.Parent, so when the bar itself is the deepest active control, or the active
        /// control lies outside the bar, the method returns null.
        /// </summary>
        private static Control GetContainedActiveControlUnsafe(UltraExplorerBar explorerBar)
        {
            Control result = null;
            IContainerControl containerControl = explorerBar.GetContainerControl();

            while (null != containerControl && null != containerControl.ActiveControl)
            {
                result = containerControl.ActiveControl;

                // A non-container active control ends the loop on the next test, leaving result as
                // the innermost focused control.
                containerControl = result as IContainerControl;
            }

            Control controlToCheck = result == null ? null : result.Parent;

            while (null != controlToCheck && controlToCheck != explorerBar)
            {
                controlToCheck = controlToCheck.Parent;
            }

            // controlToCheck is non-null here only if the parent walk stopped on the explorer bar.
            return controlToCheck == null ? null : result;
        }

        /// <summary>
        /// Returns the target's bounds in the explorer bar's client coordinates, or Rectangle.Empty
        /// if the permission assert or the conversion throws a SecurityException.
        /// </summary>
        internal static Rectangle GetControlBounds(UltraExplorerBar explorerBar, Control targetControl)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return GetControlBoundsUnsafe(explorerBar, targetControl);
            }
            catch (SecurityException)
            {
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Bounds are relative to the target's parent, so they go to screen coordinates through the
        /// parent and then back into the bar's client coordinates. The target must have a parent;
        /// other exceptions are not caught by the caller.
        /// </summary>
        private static Rectangle GetControlBoundsUnsafe(UltraExplorerBar explorerBar, Control targetControl)
        {
            Rectangle retRect = targetControl.Bounds;
            retRect = targetControl.Parent.RectangleToScreen(retRect);

            retRect = explorerBar.RectangleToClient(retRect);
            return retRect;
        }

        /// <summary>
        /// Maps the bar's Style to a default hot-track look: ExplorerBar highlights text; Listbar
        /// and OutlookNavigationPane highlight the image; both toolbox styles highlight the whole
        /// item. An item not yet attached to a bar, or any other style, gets NoHighlight.
        /// </summary>
        internal static ItemHotTrackStyle GetDefaultItemHotTrackStyle(UltraExplorerBarItem item)
        {
            if (item.ExplorerBar == null)
                return ItemHotTrackStyle.NoHighlight;

            switch (item.ExplorerBar.Style)
            {
                case UltraExplorerBarStyle.ExplorerBar:
                    return ItemHotTrackStyle.HighlightText;
                case UltraExplorerBarStyle.Listbar:
                    return ItemHotTrackStyle.HighlightImage;
                case UltraExplorerBarStyle.Toolbox:
                case UltraExplorerBarStyle.VisualStudio2005Toolbox:
                    return ItemHotTrackStyle.HighlightEntireItem;
                case UltraExplorerBarStyle.OutlookNavigationPane:
                    return ItemHotTrackStyle.HighlightImage;
                default:
                    return ItemHotTrackStyle.NoHighlight;
            }
        }

        /// <summary>
        /// Only the two toolbox styles default items to StateButton; every other style, and an item
        /// with no bar, uses Button. The overload below applies the same mapping when only the bar
        /// is at hand.
        /// </summary>
        internal static ItemStyle GetDefaultItemStyle(UltraExplorerBarItem item)
        {
            if (item.ExplorerBar == null)
                return ItemStyle.Button;

            switch (item.ExplorerBar.Style)
            {
                case UltraExplorerBarStyle.ExplorerBar:
                case UltraExplorerBarStyle.Listbar:
                case UltraExplorerBarStyle.OutlookNavigationPane:
                    return ItemStyle.Button;
                case UltraExplorerBarStyle.Toolbox:
                case UltraExplorerBarStyle.VisualStudio2005Toolbox:
                    return ItemStyle.StateButton;
                default:
                    return ItemStyle.Button;
            }
        }

        /// <summary>
        /// Same mapping as the item overload, so the two must be changed together to stay in step;
        /// a null bar gives Button.
        /// </summary>
        internal static ItemStyle GetDefaultItemStyle(UltraExplorerBar explorerBar)
        {
            if (null == explorerBar)
                return ItemStyle.Button;

            switch (explorerBar.Style)
            {
                case UltraExplorerBarStyle.ExplorerBar:
                case UltraExplorerBarStyle.Listbar:
                case UltraExplorerBarStyle.OutlookNavigationPane:
                    return ItemStyle.Button;
                case UltraExplorerBarStyle.Toolbox:
                case UltraExplorerBarStyle.VisualStudio2005Toolbox:
                    return ItemStyle.StateButton;
                default:
                    return ItemStyle.Button;
            }
        }

        /// <summary>
        /// Only the Listbar style defaults groups to large images with text below; every other
        /// style, and a group with no bar, uses SmallImagesWithText.
        /// </summary>
        internal static GroupStyle GetDefaultGroupStyle(UltraExplorerBarGroup group)
        {
            if (group.ExplorerBar == null)
                return GroupStyle.SmallImagesWithText;

            switch (group.ExplorerBar.Style)
            {
                case UltraExplorerBarStyle.Listbar:
                    return GroupStyle.LargeImagesWithTextBelow;
                case UltraExplorerBarStyle.ExplorerBar:
                case UltraExplorerBarStyle.Toolbox:
                    return GroupStyle.SmallImagesWithText;
                case UltraExplorerBarStyle.OutlookNavigationPane:
                    return GroupStyle.SmallImagesWithText;
                case UltraExplorerBarStyle.VisualStudio2005Toolbox:
                    return GroupStyle.SmallImagesWithText;
                default:
                    return GroupStyle.SmallImagesWithText;
            }
        }

        /// <summary>
        /// In Outlook navigation pane style the selected group's contents are drawn in the bar's
        /// current-group area, so that element is returned instead of the group's own UIElement. A
        /// null group or a group without a bar gives null.
        /// </summary>
        internal static GroupUIElement GetGroupUIElement(UltraExplorerBarGroup group)
        {
            if (null == group || null == group.ExplorerBar)
                return null;

            if (group.ExplorerBar.IsOutlookNavigationPaneStyle && group.Selected)
                return group.ExplorerBar.NavigationCurrentGroupAreaUIElement;
            else
                return group.UIElement;
        }

        /// <summary>
        /// This and the following themed getters share one rule: with themes active they return the
        /// XP Explorer theme value. Otherwise they fall back to a system color, ControlText for
        /// header and item text, Window for backgrounds and group fill, Control for the group
        /// border.
        /// </summary>
        internal static Color GetThemedActiveGroupHeaderColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive 
                ? XPThemes.Explorer.ActiveGroupHeaderColor
                : SystemColors.ControlText;
        }

        internal static Color GetThemedActiveGroupItemColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.ActiveGroupItemColor
                : SystemColors.ControlText;
        }

        internal static Color GetThemedActiveSpecialGroupHeaderColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.ActiveSpecialGroupHeaderColor
                : SystemColors.ControlText;
        }

        internal static Color GetThemedBackgroundGradient(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.BackgroundGradient
                : SystemColors.Window;
        }

        internal static Color GetThemedBackgroundGradient2(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.BackgroundGradient2
                : SystemColors.Window;
        }

        /// <summary>
        /// Without themes the background gradient style falls back to Vertical, paired with the
        /// Window colors returned by the two gradient getters above.
        /// </summary>
        internal static GradientStyle GetThemedBackgroundGradientStyle(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.BackgroundGradientStyle
                : GradientStyle.Vertical;
        }

        internal static Color GetThemedGroupBorderColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.GroupBorderColor
                : SystemColors.Control;
        }

        internal static Color GetThemedGroupFillColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.GroupFillColor
                : SystemColors.Window;
        }

        internal static Color GetThemedGroupHeaderColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.GroupHeaderColor
                : SystemColors.ControlText;
        }

        internal static Color GetThemedGroupItemColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.GroupItemColor
                : SystemColors.ControlText;
        }

        internal static Color GetThemedSpecialGroupHeaderColor(UltraExplorerBar explorerBar)
        {
            return explorerBar.ThemesActive
                ? XPThemes.Explorer.SpecialGroupHeaderColor
                : SystemColors.ControlText;
        }

        /// <summary>
        /// Adds amount to each of R, G and B and clamps at 255 while keeping alpha; with G = 250
        /// and amount = 10 the green channel becomes 255. As with DarkenColor, only the clamp in
        /// this direction is applied, so amount should not be negative.
        /// </summary>
        internal static Color LightenColor(Color color, int amount)
        {
            return Color.FromArgb(
                color.A,
                Math.Min(color.R + amount, 255),
                Math.Min(color.G + amount, 255),
                Math.Min(color.B + amount, 255));
        }

        /// <summary>
        /// Inverse of ContextMenuItemTypeToMergeOrder: the base is subtracted and the difference is
        /// cast to the enum. Only the listed members map back to themselves; any other merge order,
        /// such as one from a user-added menu item, becomes UnknownOrUserDefined.
        /// </summary>
        internal static ContextMenuItemType MergeOrderToContextMenuItemType(int mergeOrder)
        {
            switch ((ContextMenuItemType)(mergeOrder - UltraExplorerBar.MENUITEM_ID_BASE))
            {
                case ContextMenuItemType.AddGroup:
                    return ContextMenuItemType.AddGroup;
                case ContextMenuItemType.RemoveGroup:
                    return ContextMenuItemType.RemoveGroup;
                case ContextMenuItemType.RenameGroup:
                    return ContextMenuItemType.RenameGroup;
                case ContextMenuItemType.AddItem:
                    return ContextMenuItemType.AddItem;
                case ContextMenuItemType.RemoveItem:
                    return ContextMenuItemType.RemoveItem;
                case ContextMenuItemType.RenameItem:
                    return ContextMenuItemType.RenameItem;
                case ContextMenuItemType.SmallImages:
                    return ContextMenuItemType.SmallImages;
                case ContextMenuItemType.SmallImagesWithText:
                    return ContextMenuItemType.SmallImagesWithText;
                case ContextMenuItemType.LargeImages:
                    return ContextMenuItemType.LargeImages;
                case ContextMenuItemType.LargeImagesWithText:
                    return ContextMenuItemType.LargeImagesWithText;
                case ContextMenuItemType.LargeImagesWithTextBelow:
                    return ContextMenuItemType.LargeImagesWithTextBelow;
                case ContextMenuItemType.NavigationPaneOptions:
                    return ContextMenuItemType.NavigationPaneOptions;
                case ContextMenuItemType.OpenInNewWindow:
                    return ContextMenuItemType.OpenInNewWindow;
                default:
                    return ContextMenuItemType.UnknownOrUserDefined;
            }
        }

        /// <summary>
        /// Lets an appearance contribute every requested property except those in
        /// propertiesToStrip, without losing the fact that the stripped ones are still wanted. A
        /// null appearance leaves both ref arguments untouched.
        /// </summary>
        internal static void MergeAppearance(
            AppearanceBase appearance,
            ref AppearanceData appearanceData,
            ref AppearancePropFlags requestedProps,
            AppearancePropFlags propertiesToStrip)
        {
            if (null == appearance)
                return;

            // Example: with ForeColor and BackColor requested and BackColor stripped,
            // excludedProps is BackColor and MergeData sees only ForeColor.
            AppearancePropFlags excludedProps = requestedProps & propertiesToStrip;
            requestedProps = requestedProps & ~propertiesToStrip;

            appearance.MergeData(ref appearanceData, ref requestedProps);

            // Requested bits that were stripped are put back after the merge, so later sources in
            // the resolution chain can still supply them.
            requestedProps = requestedProps | excludedProps;
        }

        /// <summary>
        /// Moves the origin in by the left and top margins and shrinks the size by both margins on
        /// each axis, clamping width and height at 0. Example: (10, 10, 100, 50) with left and
        /// right 5 and top and bottom 2 gives (15, 12, 90, 46).
        /// </summary>
        internal static Rectangle RectMinusMargins(Rectangle rect, Margins margins)
        {
            return new Rectangle(
                rect.Left + margins.Left,
                rect.Top + margins.Top,
                Math.Max(0, rect.Width - (margins.Left + margins.Right)),
                Math.Max(0, rect.Height - (margins.Top + margins.Bottom)));
        }

        /// <summary>
        /// Same arithmetic as RectMinusMargins for a WinForms Padding. A padding larger than the
        /// rectangle still shifts the origin but leaves a zero size, never a negative one.
        /// </summary>
        internal static Rectangle RectMinusPadding(Rectangle rect, Padding padding)
        {
            return new Rectangle(
                rect.Left + padding.Left,
                rect.Top + padding.Top,
                Math.Max(0, rect.Width - (padding.Left + padding.Right)),
                Math.Max(0, rect.Height - (padding.Top + padding.Bottom)));
        }

        /// <summary>
        /// Resolves a two-level setting: primary True gives true and primary False gives false.
        /// Only primary Default defers to secondary, and only when both are Default is defaultBool
        /// used. Any value other than True or Default counts as false at either level.
        /// </summary>
        internal static bool ResolveDefaultableBoolean(DefaultableBoolean primaryBool, DefaultableBoolean secondaryBool, bool defaultBool)
        {
            switch (primaryBool)
            {
                case DefaultableBoolean.True:
                    return true;
                case DefaultableBoolean.Default:
                    switch (secondaryBool)
                    {
                        case DefaultableBoolean.True:
                            return true;
                        case DefaultableBoolean.Default:
                            return defaultBool;
                        default:
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes hAlign only when the flag is still requested and appData has no value for it yet,
        /// so a value set earlier in the chain is kept. The flag is then cleared to mark it
        /// resolved. A flag other than TextHAlign or ImageHAlign writes nothing but is still
        /// cleared.
        /// </summary>
        internal static void SetAppearanceHAlign(
            ref AppearanceData appData,
            ref AppearancePropFlags requestedProps,
            AppearancePropFlags propertyToSet,
            HAlign hAlign)
        {
            if ((requestedProps & propertyToSet) != 0 &&
                !appData.HasPropertyBeenSet(propertyToSet))
            {
                switch (propertyToSet)
                {
                    case AppearancePropFlags.TextHAlign:
                        appData.TextHAlign = hAlign;
                        break;
                    case AppearancePropFlags.ImageHAlign:
                        appData.ImageHAlign = hAlign;
                        break;
                }

                requestedProps = requestedProps & ~propertyToSet;
            }
        }

        /// <summary>
        /// Vertical counterpart of SetAppearanceHAlign with the same rule: the value is written
        /// only if requested and not yet set, and the flag is cleared afterwards.
        /// </summary>
        internal static void SetAppearanceVAlign(
            ref AppearanceData appData,
            ref AppearancePropFlags requestedProps,
            AppearancePropFlags propertyToSet,
            VAlign vAlign)
        {
            if ((requestedProps & propertyToSet) != AppearancePropFlags.None &&
                !appData.HasPropertyBeenSet(propertyToSet))
            {
                switch (propertyToSet)
                {
                    case AppearancePropFlags.TextVAlign:
                        appData.TextVAlign = vAlign;
                        break;
                    case AppearancePropFlags.ImageVAlign:
                        appData.ImageVAlign = vAlign;
                        break;
                }

                requestedProps = requestedProps & ~propertyToSet;
            }
        }

        /// <summary>
        /// Applies alpha to one of the six listed alpha properties under the same
        /// requested-and-unset rule, then clears that flag from requestedProps.
        /// </summary>
        internal static void SetAppearanceAlpha(
            ref AppearanceData appData,
            ref AppearancePropFlags requestedProps,
            AppearancePropFlags propertyToSet,
            Alpha alpha)
        {
            if ((requestedProps & propertyToSet) != AppearancePropFlags.None &&
                !appData.HasPropertyBeenSet(propertyToSet))
            {
                switch (propertyToSet)
                {
                    case AppearancePropFlags.BackColorAlpha:
                        appData.BackColorAlpha = alpha;
                        break;
                    case AppearancePropFlags.ForegroundAlpha:
                        appData.ForegroundAlpha = alpha;
                        break;
                    case AppearancePropFlags.BorderAlpha:
                        appData.BorderAlpha = alpha;
                        break;
                    case AppearancePropFlags.ImageAlpha:
                        appData.ImageAlpha = alpha;
                        break;
                    case AppearancePropFlags.ImageBackgroundAlpha:
                        appData.ImageBackgroundAlpha = alpha;
                        break;
                    case AppearancePropFlags.ThemedElementAlpha:
                        appData.ThemedElementAlpha = alpha;
                        break;
                }

                requestedProps = requestedProps & ~propertyToSet;
            }
        }

        /// <summary>
        /// Supplies a fallback color for one of the listed color properties if it is still
        /// requested and not already set, then clears the flag so later steps do not overwrite it.
        /// </summary>
        internal static void SetAppearanceColor(
            ref AppearanceData appData,
            ref AppearancePropFlags requestedProps,
            AppearancePropFlags propertyToSet,
            Color color)
        {
            if ((requestedProps & propertyToSet) != AppearancePropFlags.None &&
                !appData.HasPropertyBeenSet(propertyToSet))
            {
                switch (propertyToSet)
                {
                    case AppearancePropFlags.BackColor:
                        appData.BackColor = color;
                        break;
                    case AppearancePropFlags.BackColor2:
                        appData.BackColor2 = color;
                        break;
                    case AppearancePropFlags.BackColorDisabled:
                        appData.BackColorDisabled = color;
                        break;
                    case AppearancePropFlags.BackColorDisabled2:
                        appData.BackColorDisabled2 = color;
                        break;
                    case AppearancePropFlags.BorderColor:
                        appData.BorderColor = color;
                        break;
                    case AppearancePropFlags.BorderColor3DBase:
                        appData.BorderColor3DBase = color;
                        break;
                    case AppearancePropFlags.ForeColor:
                        appData.ForeColor = color;
                        break;
                    case AppearancePropFlags.ForeColorDisabled:
                        appData.ForeColorDisabled = color;
                        break;
                }

                requestedProps = requestedProps & ~propertyToSet;
            }
        }

        /// <summary>
        /// Text height for an item. A single line is used unless MaxLines is above 1 and the
        /// one-line width does not fit, meaning it is at least the available width. In that case
        /// the text is measured wrapped to the available width and capped at MaxLines lines.
        /// Example: line height 15, MaxLines 3 and a wrapped height of 60 give min(45, 60) = 45.
        /// Items without a bar return 0.
        /// </summary>
        internal static int GetItemTextHeight(UltraExplorerBarItem item, int itemAreaWidth, ref AppearanceData appData)
        {
            if (null == item || null == item.ExplorerBar)
                return 0;

            int textAreaWidth = GetWidthAvailableForItemText(item, ref appData);
            Font controlFont = item.ExplorerBar.Font;
            Font fontToRelease = null;

            if (appData.HasFontData)
            {
                // A font built from appData is owned here and disposed at the end; the control's
                // own font is only borrowed.
                fontToRelease = appData.CreateFont(controlFont);

                if (null != fontToRelease)
                    controlFont = fontToRelease;
            }

            Graphics graphics = DrawUtility.GetCachedGraphics(item.ExplorerBar);
            Size singleLineItemSize = GetSingleLineItemTextSize(item, ref appData);
            int textHeight = 0;

            // Because the test is "not less than", text exactly as wide as the area also takes the
            // word-wrap path.
            bool useWordWrap = item.SettingsResolved.MaxLines > 1 && 
                !(singleLineItemSize.Width < textAreaWidth);

            if (useWordWrap && item.Text != null && item.Text.Length > 0)
            {
                Size textSize = DrawUtility.MeasureString(
                    graphics,
                    item.Text,
                    controlFont,
                    textAreaWidth,
                    DrawUtility.GetGdiDrawStringFlags(item.ExplorerBar)).ToSize();

                textHeight = Math.Min(singleLineItemSize.Height * item.SettingsResolved.MaxLines, textSize.Height);
            }
            else
            {
                textHeight = singleLineItemSize.Height;
            }

            // The cached graphics and any font created above are released before returning, on
            // both paths.
            DrawUtility.ReleaseCachedGraphics(graphics);

            if (null != fontToRelease)
                fontToRelease.Dispose();

            return textHeight;
        }

        /// <summary>
        /// Measures the item's text on one line with the resolved font and adds 4 pixels to the
        /// width. Empty or null text is measured as a short sample string, so an item without text
        /// still gets one line's height instead of zero. Items without a bar return Size.Empty.
        /// </summary>
        internal static Size GetSingleLineItemTextSize(UltraExplorerBarItem item, ref AppearanceData appData)
        {
            if (null == item || null == item.ExplorerBar)
                return Size.Empty;

            Font controlFont = item.ExplorerBar.Font;
            Font fontToRelease = null;

            if (appData.HasFontData)
            {
                fontToRelease = appData.CreateFont(controlFont);

                if (null != fontToRelease)
                    controlFont = fontToRelease;
            }

            Graphics graphics = DrawUtility.GetCachedGraphics(item.ExplorerBar);

            string textToMeasure = item.Text == null || item.Text.Length == 0
                ? "Wj"
                : item.Text;

            Size textSize = DrawUtility.MeasureString(
                graphics,
                textToMeasure,
                controlFont,
                DrawUtility.GetGdiDrawStringFlags(item.ExplorerBar)).ToSize();

            DrawUtility.ReleaseCachedGraphics(graphics);

            if (null != fontToRelease)
                fontToRelease.Dispose();

            return new Size(textSize.Width + 4, textSize.Height);
        }

        /// <summary>
        /// Width left for item text: the group's item area width minus the item's horizontal text
        /// padding and its resolved indent. When the image sits beside the text, the image width,
        /// its left and right padding and the gap on the image's side are also removed. Example:
        /// 200 - 8 padding - 16 indent - 16 image - 4 image padding - 4 gap = 152. The result can
        /// be negative for narrow groups.
        /// </summary>
        internal static int GetWidthAvailableForItemText(UltraExplorerBarItem item, ref AppearanceData appData)
        {
            if (null == item || null == item.ExplorerBar)
                return 0;

            int itemAreaWidth = item.Group.ItemAreaWidth;
            bool textIsBelowImage = true;

            // The image takes no horizontal room when the group style puts text below large
            // images, when there is no image and no default image, or when the image is centered.
            if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow ||
                (!item.SettingsResolved.UseDefaultImage && null == appData.Image) ||
                appData.ImageHAlign == HAlign.Center)
            {
                textIsBelowImage = false;
            }

            int textAreaWidth = itemAreaWidth;
            textAreaWidth -= item.ExplorerBar.Metrics.Item.TextPaddingHorzTotal;

            // We need to account for the Indent on the UltraExplorerBarItem.
            // 
            textAreaWidth -= item.SettingsResolved.Indent;

            if (textIsBelowImage)
            {
                textAreaWidth -= item.ImageSize.Width;
                textAreaWidth -= item.ImagePadding.Left + item.ImagePadding.Right;

                // The gap is taken from the left side when the image is left-aligned and from the
                // right side in every other case.
                int widthBetweenItemTextAndImage = appData.ImageHAlign == HAlign.Left
                    ? item.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Left
                    : item.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Right;

                textAreaWidth -= widthBetweenItemTextAndImage;
            }

            return textAreaWidth;
        }

        /// <summary>
        /// Width left for a header's text, starting from startWidth. A side-aligned image removes
        /// the header image width plus its padding, and in ExplorerBar style a shown expansion
        /// indicator removes the button and its padding. For a navigation pane header, a visible
        /// expansion button is also removed. Example: 180 - (16 + 4) - (16 + 6) - 4 = 134. Returns
        /// 0 for a group with no bar.
        /// </summary>
        internal static int GetWidthAvailableForHeaderText(
            UltraExplorerBarGroup group,
            int startWidth,
            ref AppearanceData appData,
            bool isNavigationPaneHeader)
        {
            if (null == group || null == group.ExplorerBar)
                return 0;

            UltraExplorerBar explorerBar = group.ExplorerBar;
            int textAreaWidth = startWidth;

            if (null != appData.Image &&
                (appData.ImageHAlign == HAlign.Left || appData.ImageHAlign == HAlign.Right))
            {
                textAreaWidth -= explorerBar.GroupHeaderImageSize.Width + explorerBar.Metrics.Header.ImagePaddingHorzTotal;
            }

            if (explorerBar.IsExplorerBarStyle && group.SettingsResolved.ShowExpansionIndicator)
            {
                textAreaWidth -= explorerBar.Metrics.Header.ExpandButtonSize.Width + explorerBar.Metrics.Header.ExpandButtonPaddingHorzTotal;
            }

            int textPadding = isNavigationPaneHeader
                ? explorerBar.Metrics.Header.TextPaddingHorzTotalNavigationPaneHeader
                : explorerBar.Metrics.Header.TextPaddingHorzTotal;

            // With an image on the left or right, the padding between text and image replaces the
            // normal text padding rather than adding to it.
            if (null != appData.Image && appData.ImageHAlign == HAlign.Left)
                textPadding = explorerBar.Metrics.Header.PaddingBetweenTextAndImage.Left;
            else if (null != appData.Image && appData.ImageHAlign == HAlign.Right)
                textPadding = explorerBar.Metrics.Header.PaddingBetweenTextAndImage.Right;

            textAreaWidth -= textPadding;

            if (isNavigationPaneHeader && explorerBar.NavigationPaneExpansionButtonVisibleResolved)
                textAreaWidth -= explorerBar.NavigationPaneExpansionButtonUIElementSize.Width;

            return textAreaWidth;
        }

        /// <summary>
        /// Color.Transparent is taken to mean "no transparent color", and the element is then left
        /// untouched. Otherwise the element's ColorMaps are replaced by one map that turns the
        /// given color transparent.
        /// </summary>
        internal static void ApplyTransparentColor(ImageUIElement imageElement, Color transparentColor)
        {
            if (Color.Transparent != transparentColor)
            {
                ColorMap[] colorMaps = new ColorMap[1];

                colorMaps[0] = new ColorMap();
                colorMaps[0].NewColor = Color.Transparent;
                colorMaps[0].OldColor = transparentColor;

                imageElement.ColorMaps = colorMaps;
            }
        }

        /// <summary>
        /// Unlike ApplyTransparentColor this always installs the map, replacing any ColorMaps
        /// already on the element.
        /// </summary>
        internal static void MapColor(ImageUIElement imageElement, Color oldColor, Color newColor)
        {
            ColorMap[] colorMaps = new ColorMap[1];

            colorMaps[0] = new ColorMap();
            colorMaps[0].NewColor = newColor;
            colorMaps[0].OldColor = oldColor;

            imageElement.ColorMaps = colorMaps;
        }

        /// <summary>
        /// Returns the containing form, or null for a null or parentless control or when the lookup
        /// throws anything. FindForm runs under an asserted SafeTopLevelWindows permission, and the
        /// assert is reverted in the finally block on every path.
        /// </summary>
        internal static Form GetParentForm(Control control)
        {
            if (null == control || null == control.Parent)
                return null;

            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return control.FindForm();
            }
            catch
            {
                return null;
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        /// <summary>
        /// Tries Control.Focus first. If that throws a SecurityException, it falls back to the
        /// native SetFocus on the control's handle when the control can take focus. The result
        /// always comes from Focused, so it reports the real outcome of either route.
        /// </summary>
        internal static bool FocusControl(Control control)
        {
            try
            {
                return control.Focus();
            }
            catch (SecurityException)
            {
                try
                {
                    if (control.CanFocus)
                        NativeWindowMethods.SetFocusApi(control.Handle);
                }
                catch (SecurityException)
                {
                }
            }

            return control.Focused;
        }

        /// <summary>
        /// Returns the weak reference's target or null. The target can still be collected between
        /// the IsAlive check and the Target read, so callers must handle null even after a live
        /// check. An InvalidOperationException from the reference is also turned into null.
        /// </summary>
        internal static object GetWeakReferenceTarget(WeakReference weakRef)
        {
            try
            {
                if (null == weakRef || false == weakRef.IsAlive)
                    return null;

                return weakRef.Target;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        #region GetDpi

        /// <summary>
        /// Reads the horizontal and vertical DPI from a Graphics created for the control and
        /// disposed by the using block. A null control gives SizeF.Empty, so callers must handle
        /// zero values before dividing by them.
        /// </summary>
        public static SizeF GetDpi(Control control)
        {
            SizeF toRet = System.Drawing.SizeF.Empty;
            if (control != null)
            {
                using (Graphics g = control.CreateGraphics())
                {
                    if (g != null)
                    {
                        toRet = new SizeF(g.DpiX, g.DpiY);
                    }
                }
            }
            return toRet;
        }

        #endregion // GetDpi

        /// <summary>
        /// A fixed AppearancePropFlags set written as a numeric literal, so it does not follow
        /// changes to the enum's members and must be checked by hand when they change.
        /// </summary>
        internal const AppearancePropFlags ImageProperties = (AppearancePropFlags)34359742720L;
    }
}
