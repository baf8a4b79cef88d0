using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Handles appearance resolution for a ValueListDropDown control.
    /// </summary>
    /// <remarks>
    /// <para>The AppearanceManager class returns the appearance settings
    /// for the ValueListDropDown and its elements.</para>
    /// </remarks>
    internal class ValueListDropDownAppearanceManager
    {
        private ValueListDropDown control;

        internal ValueListDropDownAppearanceManager(ValueListDropDown control)
        {
            this.control = control;
        }

        /// <summary>
        /// Returns the appearance properties used to resolve back color.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        /// <seealso cref="Appearance.ResolveColor(System.Drawing.Color,System.Drawing.Color,bool)"/>
        /// <seealso cref="ForegroundPropFlags"/>
        public static AppearancePropFlags BackgroundPropFlags
        {
            get
            {
                // These are the back color flags, which are resolved together with the border
                // flags for Office-style owners.
                return AppearancePropFlags.BackColor | AppearancePropFlags.BackColorAlpha |
                    AppearancePropFlags.BackColorDisabled |
                    AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 |
                    AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle |
                    AppearancePropFlags.BackGradientAlignment;
            }
        }

        /// <summary>
        /// Returns the appearance properties used to resolve foreground appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        /// <seealso cref="BackgroundPropFlags"/>
        public static AppearancePropFlags ForegroundPropFlags
        {
            get
            {
                return AppearancePropFlags.ForeColor | AppearancePropFlags.ForegroundAlpha
                    | AppearancePropFlags.ForeColorDisabled;
            }
        }

        /// <summary>
        /// Returns the appearance properties used to resolve the image background.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        /// <seealso cref="AppearancePropFlags.AllImageBackgroundProps"/>
        /// <seealso cref="Image"/>
        /// <seealso cref="ImagePropFlags"/>
        public static AppearancePropFlags ImageBackgroundPropFlags
        {
            get
            {
                return AppearancePropFlags.AllImageBackgroundProps;
            }
        }

        /// <summary>
        /// Returns the appearance properties used to resolve images.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        /// <seealso cref="Image"/>
        /// <seealso cref="ImageBackgroundPropFlags"/>
        public static AppearancePropFlags ImagePropFlags
        {
            get
            {
                return AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign
                    | AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha;
            }
        }

        /// <summary>
        /// Returns the appearance properties used to resolve text.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        /// <seealso cref="TextPropFlags"/>
        /// <seealso cref="TextVAlign"/>
        /// <seealso cref="HAlign"/>
        /// <seealso cref="VAlign"/>
        public static AppearancePropFlags TextPropFlags
        {
            get
            {
                return AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
            }
        }

        /// <summary>
        /// Returns the appearance properties used to resolve border appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ResolveAppearance properties can be used to determine what properties are used to resolve specific appearance settings.</p>
        /// </remarks>
        /// <seealso cref="Appearance"/>
        /// <seealso cref="IAppearanceProvider"/>
        public static AppearancePropFlags BorderPropFlags
        {
            get
            {
                return AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha | AppearancePropFlags.BorderColor3DBase;
            }
        }

        /// <summary>
        /// Resolves the appearance of a value list item, using the selected colors when the item is the highlighted one.
        /// </summary>
        /// <param name="valueListItemElement">The item element to which to get appearance data</param>
        /// <param name="appData">The AppearanceData structure to receive the resolved appearance.</param>
        /// <param name="requestedProps">The properties that are to be resolved.</param>
        public void ResolveValueListItemAppearance(ValueListItemUIElement valueListItemElement, ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
            // A null element still reaches the item resolution at the end, with a null item.
            ValueListItem valueListItem = valueListItemElement != null ? valueListItemElement.ValueListItem : null;

            // Selected colors are applied only to the row at the highlight index. Other rows
            // resolve through the item alone.
            if (valueListItemElement != null &&
                this.control.HighlightItemIndex == valueListItemElement.ListIndex)
            {
                ValueList valueList = valueListItem != null ? valueListItem.ValueList : null;
                IValueListOwner owner = valueList != null ? valueList.Owner : null;

                AppStyling.ResolutionOrderInfo resolutionOrder;
                // The app-style role in the Selected state is consulted first, so the styling wins
                // over the defaults below.
                AppStyling.UIRole role = AppStyling.StyleUtilities.GetRole(owner, "ValueListItem", out resolutionOrder);

                if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                {
                    if (role != null)
                        role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Selected);
                }

                AppearancePropFlags flag = AppearancePropFlags.None;

                // Office and ribbon styles fill the selected look from the ribbon-button resolvers
                // before the system highlight fallback is applied.
                if (owner != null)
                {
                    if (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007)
                        ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appData, ref requestedProps, true, false, false, false, true);
                    else if (owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
                        ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(ref appData, ref requestedProps, true, false, false, false, true);
                    else if (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010)
                        ButtonUIElementBase.ResolveOffice2010ButtonAppearance(ref appData, ref requestedProps, true, false, false, false, true);
                    else if (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013)
                        ButtonUIElementBase.ResolveOffice2013ButtonAppearance(ref appData, ref requestedProps, true, false, false, false, true);
                }

                // if the back color hasn't been set then use the highlight color
                flag = AppearancePropFlags.BackColor;
                // Each fallback applies only to properties that were requested and are still
                // unset. The flag is then removed from requestedProps so that the merge below does
                // not overwrite it.
                if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
                {
                    appData.BackColor = SystemColors.Highlight;
                    requestedProps &= ~flag;
                }

                // if the fore color hasn't been set then use the highlight text color
                flag = AppearancePropFlags.ForeColor;
                if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
                {
                    appData.ForeColor = SystemColors.HighlightText;
                    requestedProps &= ~flag;
                }

                flag = AppearancePropFlags.BorderColor;
                if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
                {
                    // A transparent border keeps the highlighted row from showing a border when
                    // nothing else has set one.
                    appData.BorderColor = Color.Transparent;
                    requestedProps &= ~flag;
                }
            }

            // now use the resolution logic of the item
            AppearanceData itemAppData = ValueList.GetResolvedAppearance(valueListItem, valueListItem != null ? valueListItem.ValueList : this.control.ValueList, requestedProps);
            // The item's own appearance fills only the properties still requested. The highlight
            // values set above are already removed from that set.
            AppearanceData.Merge(ref appData, ref itemAppData, ref requestedProps);
        }

        /// <summary>
        /// Used to call ValueList.GetResolvedAppearance and passing in the proper values for itemPipe and element pipe
        /// </summary>
        /// <param name="appData">The AppearanceData structure to receive the resolved appearance.</param>
        /// <param name="requestedProps">The properties that are to be resolved.</param>
        public void ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
            // A null item resolves the value list's own appearance rather than any item's.
            AppearanceData valueListAppData = ValueList.GetResolvedAppearance(null, this.control.ValueList, requestedProps);
            AppearanceData.Merge(ref appData, ref valueListAppData, ref requestedProps);
        }

        /// <summary>
        /// This must run after all other resolution, because it fills only what is still unset.
        /// Each value it sets is removed from requestedProps so that later steps leave it alone.
        /// </summary>
        internal static void ResolveAppearanceUltimateDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // This method resolves appearance values after the normal resolution process is over
            // using system colors. At the moment only resolves the appearance values of
            // background, foreground, border and text alignment.
            //

            AppearancePropFlags flag = AppearancePropFlags.None;

            // remove the back color flag since we've already
            // resolved it
            //
            flag = AppearancePropFlags.BackColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.BackColor = SystemColors.Window;
                requestedProps &= ~flag;
            }

            // remove the fore color flag since we've already
            // resolved it
            //
            flag = AppearancePropFlags.ForeColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps &= ~flag;
            }

            // remove the border color flag since we've already
            // resolved it
            //
            flag = AppearancePropFlags.BorderColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.BorderColor = SystemColors.WindowText;
                requestedProps &= ~flag;
            }

            // remove the appearance flags for the text align properties, since we've already resolved them
            //
            flag = AppearancePropFlags.TextHAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.TextHAlign = HAlign.Left;
                requestedProps &= ~flag;
            }

            flag = AppearancePropFlags.TextVAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~flag;
            }
        }




        internal static void AdjustRectHorizontal(Rectangle outerRect, ref Rectangle innerRect, HAlign hAlign)
        {
            int width = innerRect.Width;

            // An inner rectangle as wide as or wider than the outer one keeps its position.
            // Unknown alignments also leave it unchanged.
            if (width >= outerRect.Width)
                return;

            switch (hAlign)
            {
                case HAlign.Left:
                    innerRect.X = outerRect.X;
                    break;
                case HAlign.Center:
                    {
                        // With odd widths, integer division shifts the result left by up to a
                        // pixel. For example, an outer rectangle at X 0 with width 11 and an inner
                        // width of 4 gives X 5 - 2 = 3.
                        int midX = outerRect.Left + outerRect.Width / 2;
                        innerRect.X = midX - width / 2;
                        break;
                    }
                case HAlign.Right:
                    innerRect.X = outerRect.Right - width;
                    break;
                default:
                    break;
            }
        }

        internal static void AdjustRectVertical(Rectangle outerRect, ref Rectangle innerRect, VAlign vAlign)
        {
            int height = innerRect.Height;

            // An inner rectangle as tall as or taller than the outer one keeps its position.
            if (height >= outerRect.Height)
                return;

            switch (vAlign)
            {
                case VAlign.Top:
                    innerRect.Y = outerRect.Y;
                    break;
                case VAlign.Middle:
                    {
                        // For example, an outer rectangle at Y 10 with height 20 and an inner
                        // height of 6 gives Y 20 - 3 = 17.
                        int midY = outerRect.Top + outerRect.Height / 2;
                        innerRect.Y = midY - height / 2;
                        break;
                    }
                case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - height;
                    break;
                default:
                    break;
            }
        }

    }
}
