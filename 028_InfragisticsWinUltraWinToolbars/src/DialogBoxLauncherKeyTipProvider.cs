/*
 * Adapts a ribbon group's dialog box launcher button to the key tip interface, so keyboard key
 * tips can show and activate it. Each provider holds the launcher tool and its group. Caption,
 * enabled state, key tip text and mnemonic come from the tool, while visibility and screen
 * location come from the launcher element under the group's UI element. Activation moves the
 * ribbon's nested focus to the launcher item before the tool's own key tip activation runs, and
 * providers match only by reference.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class DialogBoxLauncherKeyTipProvider : IKeyTipProvider
    {
        #region Private Members

        private ButtonTool dialogBoxLauncherTool;
        private RibbonGroup group;

        #endregion //Private Members

        #region Constructor

        public DialogBoxLauncherKeyTipProvider( ButtonTool dialogBoxLauncherTool, RibbonGroup group )
        {
            this.dialogBoxLauncherTool = dialogBoxLauncherTool;
            this.group = group;
        }

        #endregion //Constructor

        #region Implementation of IKeyTipProvider

        bool IKeyTipProvider.Activate()
        {
            // Focus is moved to the launcher item first, then the tool's OnKeyTipActivate result
            // is returned as the activation result.
            this.group.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.group), false);
            return dialogBoxLauncherTool.OnKeyTipActivate();
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.MiddleCenter; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return this.dialogBoxLauncherTool.CaptionResolved; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        // We need to use the instance because we're not maintaining a list of these
        // objects.
        //
        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            // Two providers built for the same tool and group still compare unequal, so a caller
            // must keep the same instance to match it.
            return this == (object)provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            // The launcher opens no nested key tip container.
            return null;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return this.dialogBoxLauncherTool.EnabledResolved; }
        }

        bool IKeyTipProvider.IsVisible
        {
            // The caption area creates its launcher element on demand, so this is false only when
            // the group has no RibbonGroupUIElement.
            get { return this.DialogLauncherUIElement != null; }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get { return this.dialogBoxLauncherTool.KeyTipResolvedInternal; }
        }

        Point IKeyTipProvider.Location
        {
            get 
            {
                RibbonGroupDialogBoxLauncherUIElement element = this.DialogLauncherUIElement;

                if (element == null)
                    return Point.Empty;

                // The element's Rect is relative to its control, so it is converted to screen
                // coordinates before a point is derived.
                Rectangle rect = element.Control.RectangleToScreen(element.Rect);

                // X is the launcher's horizontal center, for example Left 100 and Right 116 give
                // 108, while Y comes from the group's key tip center line.
                return new Point(
                    (rect.Left + rect.Right) / 2,
                    this.group.GetKeyTipCenterLine(3));
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get
            {
                return Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption);
            }
        }

        Control IKeyTipProvider.OwningControl
        {
            get 
            {
                Ribbon ribbon = this.group.Ribbon;

                if (ribbon == null)
                    return null;

                // While the ribbon is auto-hidden and its popup is open, the launcher is owned by
                // the auto-hide dock area rather than the ribbon container.
                if (ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide && ribbon.IsAutoHidePopupOpen)
                    return ribbon.AutoHideMenuAgent.DockArea;

                return ribbon.RibbonContainer;
            }
        }

        #endregion //Implementation of IKeyTipProvider

        #region Private Properties

        private RibbonGroupDialogBoxLauncherUIElement DialogLauncherUIElement
        {
            get
            {
                RibbonGroupUIElement groupElement = this.group.UIElement as RibbonGroupUIElement;

                if (groupElement == null)
                    return null;

                // Child elements are verified first so the caption area and its launcher element
                // are laid out before they are read.
                groupElement.VerifyChildElements();

                return groupElement.CaptionAreaElement.DialogBoxLauncherElement;
            }
        }
        #endregion //Private Properties
    }
}
