/*
 * A popup menu item that switches the ribbon to one display mode, AutoHide, TabsOnly or Full,
 * which is fixed at construction and supplies the item's title and description from resource
 * strings. A click closes the item's drop-down and, where allowed, assigns the mode to the ribbon.
 * The item is shown checked and pressed while its mode equals the ribbon's resolved display mode.
 * Its image is the manager's bitmap for the mode with magenta replaced by the resolved fore color,
 * cached until that color changes. The nested UI element draws the item and resolves its check
 * mark through the toolbars manager.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonDisplayOptionMenuItem : SpecialCommandMenuItemBase
    {
        private RibbonDisplayMode mode;
        /// <summary>
        /// Built on the first read of FormattedDescriptionOnMenu and kept afterwards.
        /// </summary>
        private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue description;
        /// <summary>
        /// Tinted bitmap owned by this item and released in Dispose; cachedForeColor is the color
        /// it was tinted with.
        /// </summary>
        private Image cachedImage;
        private Color cachedForeColor = Color.Empty;

        internal RibbonDisplayOptionMenuItem(RibbonDisplayMode mode)
        {
            this.mode = mode;
        }

        protected internal override bool DisplayImage
        {
            get
            {
                return true;
            }
        }

        public override void  Dispose()
        {
            if (cachedImage != null)
            {
                cachedImage.Dispose();
                cachedImage = null;
            }

            base.Dispose();
        }

        internal override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
        {
            get 
            {
                // The description is built only once; a mode outside the three cases gives a value
                // over an empty string.
                if (description == null)
                {
                    string text = string.Empty;
                    switch (mode)
                    {
                        case RibbonDisplayMode.AutoHide:
                            text = SR.GetString("RibbonDisplayOptions_AutoHide_Description");
                            break;
                        case RibbonDisplayMode.TabsOnly:
                            text = SR.GetString("RibbonDisplayOptions_TabsOnly_Description");
                            break;
                        case RibbonDisplayMode.Full:
                            text = SR.GetString("RibbonDisplayOptions_Full_Description");
                            break;
                    }
                    
                    description = new Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue(text);
                }

                return description;
            }
        }

        protected override Infragistics.Win.UIElement GetMenuUIElement(Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement)
        {
            // A previous element is reused only if it is this element type and has the same
            // parent; InitializeElement runs in both cases so a reused element is bound to this
            // item.
            RibbonDisplayOptionMenuItemUIElement uie = previousElement as RibbonDisplayOptionMenuItemUIElement;

                //do not reuse a previous element if it's the wrong type
            if (uie == null || uie.Parent != parentElement)
                uie = new RibbonDisplayOptionMenuItemUIElement(parentElement, this);

            uie.InitializeElement(this, parentElement);

            return uie;
        }

        protected internal override Type GetMenuUIElementType()
        {
            return typeof(RibbonDisplayOptionMenuItemUIElement);
        }

        protected internal override bool IsCheckedAsVisible
        {
            get
            {
                // Compares against the resolved display mode, so exactly one of the three option
                // items reads as checked at a time.
                return mode == this.ToolbarsManager.Ribbon.DisplayModeResolved;
            }
        }

        protected internal override bool IsFirstInGroup
        {
            get
            {
                return false;
            }
        }

        internal override bool IsSameMenuItem(MenuItemBase menuItem)
        {
            RibbonDisplayOptionMenuItem otherItem = menuItem as RibbonDisplayOptionMenuItem;
            // Identity is by mode alone, so two instances for the same mode count as the same menu
            // item.
            return otherItem != null && otherItem.DisplayMode == this.DisplayMode;
        }

        protected internal override void OnClick()
        {
            // The drop-down is closed first, even when AutoHide is refused below and the mode is
            // left unchanged.
            this.MenuAgent.CloseDropDown(false);

            Ribbon ribbon = ToolbarsManager.Ribbon;

            switch (mode)
            {
                case RibbonDisplayMode.AutoHide:
                    // AutoHide is ignored when the ribbon does not allow it.
                    if (!ribbon.AllowAutoHideResolved)
                        return;
                    break;
                default:
                    // Close the auto hide drop down if it is open. Two ribbons can never be visible at the same time
                    if (ribbon.HasAutoHideMenuAgent)
                        ribbon.AutoHideMenuAgent.CloseDropDown(false);

                    break;
            }

            // The mode is assigned only after any auto-hide drop-down has been closed.
            ToolbarsManager.Ribbon.DisplayMode = mode;
        }

        protected internal override void ResolveAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool drawAsActive)
        {
            // The tinted image depends on the fore color, so an Image request also asks the base
            // to resolve ForeColor; requesting Image alone resolves both.
            if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                requestedProps |= AppearancePropFlags.ForeColor;

            base.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive);

            if ((AppearancePropFlags.Image & requestedProps) != 0)
            {
                if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    // Rebuilds the tint on the first resolve or when the fore color differs from
                    // the cached one; the same color reuses the bitmap.
                    if (cachedImage == null || cachedForeColor.Equals(appearance.ForeColor) == false)
                    {
                        cachedForeColor = appearance.ForeColor;
                        Bitmap image = ToolbarsManager.GetRibbonDisplayOptionsItemImage(mode) as Bitmap;
                        // Every magenta pixel of the mode's bitmap is replaced by the resolved
                        // fore color.
                        Win.DrawUtility.ReplaceColor(ref image, Color.Magenta, cachedForeColor);
                        cachedImage = image;
                    }
                }

                // When no fore color was set and nothing is cached, the Image flag stays requested
                // for the caller.
                if (cachedImage != null)
                {
                    appearance.Image = cachedImage;
                    // XOR clears the Image bit, which is known to be set inside this branch.
                    requestedProps ^= AppearancePropFlags.Image;
                }
            }

            if ((AppearancePropFlags.FontBold & requestedProps) != 0)
            {
                // Bold is forced whenever it is still requested after the base resolution.
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps ^= AppearancePropFlags.FontBold;
            }
        }

        protected internal override string Text
        {
            get 
            {
                // A mode outside the three cases gives an empty title.
                switch (mode)
                {
                    case RibbonDisplayMode.AutoHide:
                        return SR.GetString("RibbonDisplayOptions_AutoHide_Title");
                    case RibbonDisplayMode.TabsOnly:
                        return SR.GetString("RibbonDisplayOptions_TabsOnly_Title");
                    case RibbonDisplayMode.Full:
                        return SR.GetString("RibbonDisplayOptions_Full_Title");
                }

                return string.Empty; 
            }
        }

        /// <summary>
        /// Gets the Role used to style the element.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is only set by the functionality behind the Style Library. 
        /// </para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Without a toolbars manager no role is returned and the element is not styled
                // through a role.
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonDisplayOptionsMenuItem);

                return null;
            }
        }

        protected internal override bool DrawAsPressed
        {
            get
            {
                // Pressed mirrors the checked state, so the current mode's item also draws as
                // pressed.
                return mode == this.ToolbarsManager.Ribbon.DisplayModeResolved;
            }
        }

        internal RibbonDisplayMode DisplayMode
        {
            get
            {
                return mode;
            }
        }

        #region RibbonDisplayOptionMenuItemUIElement

        public class RibbonDisplayOptionMenuItemUIElement : PopupMenuItemUIElement
        {
            internal RibbonDisplayOptionMenuItemUIElement(Infragistics.Win.UIElement parent, RibbonDisplayOptionMenuItem menuItem)
                : base(parent, menuItem)
            {
            }

            internal RibbonDisplayMode DisplayMode
            {
                get
                {
                    return ((RibbonDisplayOptionMenuItem)this.MenuItem).DisplayMode;
                }
            }

            protected override void ResolveMenuItemCheckMarkAppearance(ToolBase tool, ref Infragistics.Win.AppearanceData appearance, ref Win.AppearancePropFlags requestedProps, bool drawAsActive)
            {
                // The tool argument is ignored and null is passed, so the check mark is resolved
                // without any specific popup menu tool.
                this.ToolbarsManager.ResolveMenuItemCheckMarkAppearance((PopupMenuTool)null, ref appearance, ref requestedProps, drawAsActive);
            }
        }
        #endregion //RibbonDisplayOptionMenuItemUIElement
    }
}
