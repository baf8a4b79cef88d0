/*
 * Supplies the popup control for ribbon menus, the UI element that draws it, and a pager area that
 * scrolls ribbon content along one axis. Create checks for all-windows UI permission and builds
 * the subclass that handles dialog keys. If either step throws, it falls back to the base control.
 * The base control reshapes its containing drop-down form to a rounded region when its handle is
 * created or its parent changes. The pager area lays out optional scroll buttons and a pin button
 * around a content area. It keeps a clamped scroll position, reports changes through a callback,
 * and exposes a UI Automation pane that reports the selected ribbon tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Win.Misc;
using System.Security;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinToolbars
{
    #region RibbonMenuControl (Untrusted)

    /// <summary>
    /// Popup control tied to a ribbon menu agent. Instances are built through Create so that the
    /// fallback between the two control types applies.
    /// </summary>
    [ToolboxItem(false)]
    internal class RibbonMenuControl : PopupControlBase
    {
        /// <summary>
        /// Created on the first call to GetControlUIElement and reused after that.
        /// </summary>
        private RibbonMenuControlUIElement controlElement;

        internal RibbonMenuControl(RibbonMenuAgentBase agent)
            : base(agent)
        {
        }

        /// <summary>
        /// Always returns a new control. If the permission check throws, the plain control is
        /// returned without the key handling of the subclass. If the check passes,
        /// CreateRibbonMenuControlFull may still fall back.
        /// </summary>
        internal static RibbonMenuControl Create(RibbonMenuAgentBase menuAgent)
        {
            try
            {
                // Use AllWindows permission instead of safe subwindows to ensure that popup controls don't cause an exception.
                //
                UIPermission uIPermission = new UIPermission(UIPermissionWindow.AllWindows);
                // Runs before the subclass is constructed, so a failed check never reaches
                // CreateRibbonMenuControlFull.
                ToolbarsManagerUtilities.VerifyPermission(uIPermission);

                return CreateRibbonMenuControlFull(menuAgent);
            }
            catch (Exception)
            {
                return new RibbonMenuControl(menuAgent);
            }
        }

        /// <summary>
        /// Any exception thrown while constructing the subclass is caught here, and the plain
        /// control is returned instead.
        /// </summary>
        private static RibbonMenuControl CreateRibbonMenuControlFull(RibbonMenuAgentBase menuAgent)
        {
            try
            {
                return new RibbonMenuControlTrusted(menuAgent);
            }
            catch (Exception)
            {
                return new RibbonMenuControl(menuAgent);
            }
        }

        /// <summary>
        /// Acts only when the agent is a RibbonMenuAgentBase that is opening or open and has a
        /// rounded region border style. In that case it replaces the containing form's Region with
        /// a border region built from the form's client rectangle. A SecurityException is
        /// swallowed, which leaves the form's current region in place.
        /// </summary>
        private void SynchronizeFormRegion()
        {
            try
            {
                RibbonMenuAgentBase ribbonMenuAgent = base.MenuAgent as RibbonMenuAgentBase;

                if (ribbonMenuAgent != null)
                {
                    if (ribbonMenuAgent.IsOpening || ribbonMenuAgent.IsOpen)
                    {
                        // For square border styles the form's region is left untouched.
                        if (DrawUtility.IsRoundedBorderStyle(ribbonMenuAgent.BorderStyleRegion))
                        {
                            Form containingForm = UltraToolbarsManager.FindFormHelper(this);

                            // The region is set only on a drop-down form that is not disposed or
                            // disposing and already has a window handle.
                            if (containingForm is Infragistics.Win.DropDownManager.DropDownFormBase
                                    && false == containingForm.IsDisposed
                                    && false == containingForm.Disposing
                                    && containingForm.IsHandleCreated)
                            {
                                containingForm.Region = DrawUtility.CreateBorderRegion(containingForm.ClientRectangle, ribbonMenuAgent.BorderStyleRegion);
                            }
                        }
                    }
                }
            }
            catch (SecurityException) { }					 // we shouldn't get this, but just in case
        }

        protected internal override Infragistics.Win.ControlUIElementBase GetControlUIElement()
        {
            if (this.controlElement == null)
                this.controlElement = new RibbonMenuControlUIElement(this);
            return this.controlElement;
        }

        /// <summary>
        /// The base handler runs first, then the form region is synchronized now that a handle
        /// exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            this.SynchronizeFormRegion();
        }

        /// <summary>
        /// A new parent can place the control in a different form, so the region is applied again.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            this.SynchronizeFormRegion();
        }
    }

    #endregion RibbonMenuControl (Untrusted)

    #region RibbonMenuControlTrusted

    /// <summary>
    /// Subclass that routes Escape, Enter and the arrow keys to the toolbars manager.
    /// </summary>
    [ToolboxItem(false)]
    internal class RibbonMenuControlTrusted : RibbonMenuControl
    {
        internal RibbonMenuControlTrusted(RibbonMenuAgentBase agent)
            : base(agent)
        {
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            // Strips the Shift, Control and Alt bits, so Shift+Down is handled as Down. The
            // stripped key is also what ProcessNavigationKey receives.
            Keys key = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);

            switch (key)
            {
                case Keys.Escape:
                    // Escape is routed only while the menu is open. Otherwise the break hands it
                    // to the base handler.
                    if (base.MenuAgent.IsOpen)
                        return base.MenuAgent.ToolbarsManager.ProcessEscapeKey(false);
                    break;

                case Keys.Enter:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Enter and the arrow keys are routed whether or not the menu is open. The
                    // manager's result is returned without calling the base handler.
                    return base.MenuAgent.ToolbarsManager.ProcessNavigationKey(key, false);
            }

            // All other keys, and Escape on a closed menu, get default dialog-key processing.
            return base.ProcessDialogKey(keyData);
        }
    }

    #endregion RibbonMenuControlTrusted

    #region RibbonMenuControlUIElement

    /// <summary>
    /// UI element for the ribbon menu control. It supplies default appearance values for ribbon
    /// group drop-downs in the ScenicRibbon style.
    /// </summary>
    public class RibbonMenuControlUIElement : PopupMenuControlUIElement
    {
        internal RibbonMenuControlUIElement(RibbonMenuControl popupControl)
            : base(popupControl)
        {
        }

        /// <summary>
        /// Applies only to a RibbonGroupMenuAgent when the resolved style is ScenicRibbon. Each
        /// property that is requested and not already set gets a color-table value, and its flag is
        /// cleared so the base does not resolve it again. Values already set on the appearance win.
        /// All other agents and styles go straight to the base.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (base.MenuAgent is RibbonGroupMenuAgent && base.MenuAgent.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonGroupDropDownGradientLight;
                    // Clearing the flag marks BackColor as resolved for the base call below.
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonGroupDropDownGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                // need to set the GradientStyle to Vertical since setting the BackColor2 explicitly
                // will not set GradientStyle to linear automatically
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonGroupDropDownBorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                // The base resolves whatever flags are still requested.
                base.InitAppearance(ref appearance, ref requestedProps);
            }
            else
            {
                base.InitAppearance(ref appearance, ref requestedProps);
            }
        }
    }

    #endregion RibbonMenuControlUIElement

    #region RibbonPagerAreaUIElement

    /// <summary>
    /// Hosts one content element and scrolls it along Orientation. Position is a pixel offset,
    /// clamped to the range 0 through MaxScrollPosition whenever content exists.
    /// </summary>
    public class RibbonPagerAreaUIElement : UIElement
    {
        /// <summary>
        /// Receives the stored position after each SetPosition call that was not skipped.
        /// </summary>
        internal delegate void ScrollPositionCallback(int newScrollPosition);

        private UIElement contentElement;
        private RibbonPagerButtonUIElement leftTopScrollElement;
        private RibbonPagerButtonUIElement rightBottomScrollElement;
        private RibbonPagerContentAreaUIElement contentAreaElement;
        private UIElementBorderStyle borderStyleRegion;

        /// <summary>
        /// Passed to each scroll button's Initialize, with the repeat delay first and the initial
        /// delay second.
        /// </summary>
        internal const int InitialScrollDelay = 500;
        internal const int RepeatScrollDelay = 150;
        /// <summary>
        /// Gap left between the pin button and the bottom-right corner of the remaining layout
        /// area.
        /// </summary>
        private const int PinPad = 1;
        private RibbonPagerAreaUIElement.ScrollPositionCallback scrollHandler;
        private int position;
        private Orientation orientation;
        private Ribbon ribbon;
        private RibbonContentAreaPinButtonUIElement pinElement;

        /// <summary>
        /// The ribbon supplies the pager button metrics and pin visibility rules. Initialize can
        /// replace it later.
        /// </summary>
        internal RibbonPagerAreaUIElement(UIElement parent, Ribbon ribbon)
            : base(parent)
        {
            this.ribbon = ribbon;
        }

        internal UIElementBorderStyle BorderStyleRegion
        {
            get { return this.borderStyleRegion; }
            set { this.borderStyleRegion = value; }
        }

        internal RibbonPagerContentAreaUIElement ContentAreaElement
        {
            get
            {
                if (this.contentAreaElement == null)
                {
                    this.contentAreaElement = new RibbonPagerContentAreaUIElement(this);
                }

                return this.contentAreaElement;
            }
        }

        internal UIElement ContentElement
        {
            get { return this.contentElement; }
            set
            {
                this.contentElement = value;

                // Re-clamps the current position against the new content. For example, a position
                // of 300 with a new maximum of 120 becomes 120.
                this.SetPosition(Math.Max(0, Math.Min(this.position, this.MaxScrollPosition)));
            }
        }

        /// <summary>
        /// Size of the content along the scrolling axis: height when vertical, width otherwise, and
        /// 0 without content.
        /// </summary>
        internal int ContentExtent
        {
            get
            {
                if (this.contentElement != null)
                    return this.Orientation == Orientation.Vertical ? this.contentElement.Rect.Height : this.contentElement.Rect.Width;

                return 0;
            }
        }

          internal void Initialize(Ribbon ribbon)
          {
              this.ribbon = ribbon;
          }

        /// <summary>
        /// The pin is shown only when all of these hold: a ribbon with a manager, the Office2013
        /// style, a display mode other than AutoHide, a visible tab item area, and content that is
        /// a RibbonGroupAreaUIElement. The pager must also not sit inside a RibbonGroup context.
        /// </summary>
        private bool IsPinButtonVisible
        {
            get
            {
                if (this.ribbon != null)
                {
                    UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
                    if (manager == null)
                        return false;

                    if (manager.StyleResolved != ToolbarStyle.Office2013)
                        return false;

                    if (this.ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide)
                        return false;

                    if (this.ribbon.TabItemAreaDisplayStyleResolved != TabItemAreaDisplayStyle.Visible)
                        return false;

                    if ((this.ContentElement is RibbonGroupAreaUIElement) == false)
                        return false;

                    if (this.GetContext(typeof(RibbonGroup)) != null)
                        return false;

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Created on first use and then initialized with a direction that matches the orientation.
        /// </summary>
        internal RibbonPagerButtonUIElement LeftTopScrollElement
        {
            get
            {
                if (this.leftTopScrollElement == null)
                {
                    this.leftTopScrollElement = new RibbonPagerButtonUIElement(this);
                    this.InitializeScrollButtonElements();
                }

                return this.leftTopScrollElement;
            }
        }

        /// <summary>
        /// Adds the pin's default size to the content extent when the pin shows. If that total
        /// exceeds this element's extent, the result is total minus (extent minus one pager
        /// button). For example, extent 400, content 500 and button 15 give 500 − 385 = 115.
        /// Otherwise the result is 0.
        /// </summary>
        private int MaxScrollPosition
        {
            get
            {
                if (this.contentElement == null)
                    return 0;

                int available = this.Orientation == Orientation.Vertical ? this.Rect.Height : this.Rect.Width;
                int actual = this.ContentExtent;

                if (this.IsPinButtonVisible)
                    actual += this.Orientation == Orientation.Vertical ? PinElement.DefaultSize.Height : PinElement.DefaultSize.Width;

                if (available < actual)
                {
                    available -= this.ribbon.Metrics.PagerButtonExtentResolved;
                    return actual - available;
                }

                return 0;
            }
        }

        internal Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
            // Re-initializes any existing scroll buttons so their directions match the new axis.
            // The setter does not reposition or re-clamp.
            set
            {
                this.orientation = value;

                this.InitializeScrollButtonElements();
            }
        }

        internal int Position
        {
            get { return this.position; }
            // Goes through SetPosition, so the value is clamped and the callback fires.
            set { this.SetPosition(value); }
        }

        internal RibbonPagerButtonUIElement RightBottomScrollElement
        {
            get
            {
                if (this.rightBottomScrollElement == null)
                {
                    this.rightBottomScrollElement = new RibbonPagerButtonUIElement(this);
                    this.InitializeScrollButtonElements();
                }

                return this.rightBottomScrollElement;
            }
        }

        internal RibbonContentAreaPinButtonUIElement PinElement
        {
            get
            {
                if (this.pinElement == null)
                    this.pinElement = new RibbonContentAreaPinButtonUIElement(this);

                return this.pinElement;
            }
        }

        internal RibbonPagerAreaUIElement.ScrollPositionCallback ScrollHandler
        {
            get { return this.scrollHandler; }
            set { this.scrollHandler = value; }
        }

        /// <summary>
        /// Square when the region border style is not rounded. The leading button rounds its
        /// leading-edge corners. Any other button is treated as the trailing one and rounds the
        /// trailing-edge corners.
        /// </summary>
        internal Corners GetButtonCorners(RibbonPagerButtonUIElement button)
        {
            if (DrawUtility.IsRoundedBorderStyle(this.borderStyleRegion) == false)
                return Corners.None;

            if (button == this.leftTopScrollElement)
            {
                if (this.Orientation != Orientation.Vertical)
                    return Corners.TopLeft | Corners.BottomLeft;

                return Corners.TopLeft | Corners.TopRight;
            }

            if (this.Orientation != Orientation.Vertical)
                return Corners.TopRight | Corners.BottomRight;

            return Corners.BottomLeft | Corners.BottomRight;
        }

        /// <summary>
        /// The leading button points up or left, and any other button points down or right,
        /// depending on the orientation.
        /// </summary>
        internal ArrowUIElement.ArrowOrientation GetArrowOrientation(RibbonPagerButtonUIElement button)
        {
            if (button == this.leftTopScrollElement)
                return this.Orientation == Orientation.Vertical ? ArrowUIElement.ArrowOrientation.Up : ArrowUIElement.ArrowOrientation.Left;

            return this.Orientation == Orientation.Vertical ? ArrowUIElement.ArrowOrientation.Down : ArrowUIElement.ArrowOrientation.Right;
        }

        /// <summary>
        /// Only buttons that already exist are initialized. Each lazy getter calls this right after
        /// it creates its button.
        /// </summary>
        private void InitializeScrollButtonElements()
        {
            if (this.leftTopScrollElement != null)
                this.leftTopScrollElement.Initialize(this.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left, RibbonPagerAreaUIElement.RepeatScrollDelay, RibbonPagerAreaUIElement.InitialScrollDelay);

            if (null != this.rightBottomScrollElement)
                this.rightBottomScrollElement.Initialize(this.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right, RibbonPagerAreaUIElement.RepeatScrollDelay, RibbonPagerAreaUIElement.InitialScrollDelay);
        }


        /// <summary>
        /// The leading button shows whenever Position &gt; 0. For the trailing button, the leading
        /// button's extent is first subtracted from the available size if that button shows. The
        /// trailing button then shows only if content remains beyond the view, by more than one
        /// button extent once scrolled. With content 500, size 400, button 15 and position 0, it
        /// shows. At position 115, the view is 385 and 500 − 115 = 385, so it hides.
        /// </summary>
        internal bool IsScrollButtonVisible(bool leftTop, Size sizeAvailable, bool isFlatMode)
        {
            if (this.ContentElement == null)
                return false;

            // Use a local variable instead of the property because we may 
            // modify the value and don't want to change the property.
            int contentExtent = this.ContentExtent;

            if (leftTop)
                return this.Position > 0;

            if (this.IsScrollButtonVisible(true, sizeAvailable, isFlatMode))
            {
                if (this.Orientation == Orientation.Vertical)
                    sizeAvailable.Height -= ribbon.Metrics.PagerButtonExtentResolved;
                else
                    sizeAvailable.Width -= ribbon.Metrics.PagerButtonExtentResolved;
            }
            int extent;
            if (this.Orientation == Orientation.Vertical)
                extent = sizeAvailable.Height;
            else
                extent = sizeAvailable.Width;

            if (extent >= contentExtent - Position)
                return false;

            // For example, at position 100 with a 385 view, only 15 pixels remain hidden, which
            // does not exceed the button extent, so the button hides.
            if (Position > 0 && contentExtent - (extent + Position) <= ribbon.Metrics.PagerButtonExtentResolved)
                return false;

            return true;
        }

        /// <summary>
        /// Pages by the visible extent minus two button extents. With width 400 and button 15, a
        /// page is 370. A null button is ignored. The result is clamped by SetPosition. Child
        /// elements are dirtied only when the position actually moved.
        /// </summary>
        internal void ProcessScrollButtonClick(RibbonPagerButtonUIElement scrollButton)
        {
            if (scrollButton == null)
                return;

            int oldPosition = this.Position;
            int newPosition = oldPosition;
            bool increasing = false;
            bool leftTop = scrollButton == this.leftTopScrollElement;

            int buttonSize = this.ribbon.Metrics.PagerButtonExtentResolved;

            int sizeVisible = this.Orientation == Orientation.Vertical ? this.Rect.Height : this.Rect.Width;
            sizeVisible -= buttonSize * 2;

            if (leftTop)
                newPosition -= sizeVisible;
            else
            {
                increasing = true;

                // At the start no leading button was shown, so the first page also skips one
                // button extent. From 0 this gives 15 + 370 = 385 before clamping.
                if (this.Position < buttonSize)
                    newPosition = buttonSize + sizeVisible;
                else
                    newPosition += sizeVisible;
            }

            // A backward page that ends within one button extent of the start snaps to 0.
            if (!increasing && newPosition <= buttonSize)
                newPosition = 0;

            this.SetPosition(newPosition);

            if (this.Position != oldPosition)
            {
                // Forces the children to lay out again at the new offset.
                this.DirtyChildElements(true);

                Ribbon ribbon = (Ribbon)this.GetContext(typeof(Ribbon));

                // The caption element is dirtied only when the ribbon reports contextual tab
                // groups to serialize.
                if (ribbon != null && ribbon.ShouldSerializeContextualTabGroups() == true)
                    ribbon.DirtyRibbonCaptionElement();
            }
        }

        /// <summary>
        /// Returns early when the requested value equals the stored one. Without content the raw
        /// value is stored unclamped, and the ContentElement setter clamps it later. The callback
        /// fires whenever the request differs, even if clamping leaves the stored value unchanged.
        /// For example, with a maximum of 115, a request of 200 at 115 reports 115 again.
        /// </summary>
        private void SetPosition(int newPosition)
        {
            // There is no reason to attempt to set an identical value
            if (this.position == newPosition)
                return;

            if (this.ContentElement == null)
                this.position = newPosition;
            else
            {
                newPosition = Math.Min(this.MaxScrollPosition, newPosition);
                newPosition = Math.Max(0, newPosition);
                this.position = newPosition;
            }

            if (this.scrollHandler != null)
                this.scrollHandler(this.position);
        }

        /// <summary>
        /// Draws no background, so nothing is painted behind the children.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Rebuilds the child list on every layout. The leading button takes space from the start,
        /// and the pin sits in the bottom-right corner of what remains and gives up its size along
        /// the axis. The trailing button takes space from the end, and the content area gets the
        /// rest. A button that hides while holding mouse capture has its capture ended.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            Rectangle remainingArea = this.RectInsideBorders;

            ControlUIElementBase controlElement = this.ControlElement;

            // ControlUIElement can be null while position child elements
            if (controlElement == null)
            {
                // Without a control element the content area is emptied and this element is left
                // with no children.
                this.ContentAreaElement.ChildElements.Clear();
                return;
            }

            bool vertical = this.Orientation == Orientation.Vertical;

            int buttonExtent = this.ribbon.Metrics.PagerButtonExtentResolved;

            bool isFlatMode = controlElement.UltraControl.IsFlatMode;

            if (this.IsScrollButtonVisible(true, remainingArea.Size, isFlatMode))
            {
                if (vertical)
                {
                    this.LeftTopScrollElement.Rect = new Rectangle(remainingArea.X, remainingArea.Y, remainingArea.Width, buttonExtent);

                    remainingArea.Height -= buttonExtent;
                    remainingArea.Y += buttonExtent;
                }
                else
                {
                    this.LeftTopScrollElement.Rect = new Rectangle(remainingArea.X, remainingArea.Y, buttonExtent, remainingArea.Height);

                    remainingArea.Width -= buttonExtent;
                    remainingArea.X += buttonExtent;
                }

                this.ChildElements.Add(this.LeftTopScrollElement);
            }
            else if (controlElement.ElementWithMouseCapture == this.LeftTopScrollElement)
            {
                // Ends the capture so a hidden button does not keep receiving mouse input.
                controlElement.TerminateCapture();
            }

            if (this.IsPinButtonVisible)
            {
                RibbonContentAreaPinButtonUIElement pin = this.PinElement;

                // Take the touch metrics into account
                Size pinSize = TouchUtilities.AdjustForTouchMode(this.ribbon.ToolbarsManager.TouchMetricsEnabledResolved, pin.DefaultSize);

                // For example, an area with right edge 400 and bottom 100 and a 20×20 pin places
                // the pin at (379, 79).
                this.PinElement.Rect = new Rectangle(remainingArea.Right - pinSize.Width - PinPad, remainingArea.Bottom - pinSize.Height - PinPad, pinSize.Width, pinSize.Height);

                if (vertical)
                    remainingArea.Height -= pinSize.Height;
                else
                    remainingArea.Width -= pinSize.Width;

                this.ChildElements.Add(pin);
            }

            if (this.IsScrollButtonVisible(false, remainingArea.Size, isFlatMode))
            {
                if (vertical)
                {
                    this.RightBottomScrollElement.Rect = new Rectangle(remainingArea.X, remainingArea.Bottom - buttonExtent, remainingArea.Width, buttonExtent);

                    remainingArea.Height -= buttonExtent;
                }
                else
                {
                    this.RightBottomScrollElement.Rect = new Rectangle(remainingArea.Right - buttonExtent, remainingArea.Y, buttonExtent, remainingArea.Height);

                    remainingArea.Width -= buttonExtent;
                }

                this.ChildElements.Add(this.RightBottomScrollElement);
            }
            else if (controlElement.ElementWithMouseCapture == this.RightBottomScrollElement)
            {
                controlElement.TerminateCapture();

            }

            this.ContentAreaElement.Rect = remainingArea;

            // Inserted at index 0 so the content area comes before the buttons and pin in the
            // child list.
            this.ChildElements.Insert(0, this.ContentAreaElement);
        }

           /// <summary>
           /// Returns the provider created by the nested stub below for this element.
           /// </summary>
           protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
               return new RibbonPagerAreaUIElementUiaProviderStub(this).Provider;
           }

           public override bool IsUiaElement { get { return true; } }
        
        /// <summary>
        /// Presents the pager as a non-focusable pane that supports single-item selection of ribbon
        /// tabs.
        /// </summary>
        public class RibbonPagerAreaUIElementUiaProviderStub
            : Infragistics.Win.UIElement.UIElementUIAProviderStub,
            System.Windows.Automation.Provider.ISelectionProvider
        {
            bool isContentArea;

            internal RibbonPagerAreaUIElementUiaProviderStub(Infragistics.Win.UIElement ribbonPagerAreaUIElement)
                : base(ribbonPagerAreaUIElement)
            {
                // Decided once at construction by whether the element has a RibbonTabPageUIElement
                // ancestor. It picks the name and automation id below.
                isContentArea = ribbonPagerAreaUIElement.GetAncestor(typeof(RibbonTabPageUIElement)) != null;
            }

            protected internal override System.Windows.Automation.OrientationType GetOrientation()
            {
                // Maps the pager's orientation to the automation orientation.
                return this.RibbonPagerAreaUIElement.Orientation == Orientation.Vertical ? System.Windows.Automation.OrientationType.Vertical : System.Windows.Automation.OrientationType.Horizontal;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Pane;
            }

            protected internal override string GetDefaultName()
            {
                return isContentArea ? "Lower Ribbon" : "Ribbon Tabs";
            }
            protected override string CreateAutomationId()
            {
                return isContentArea ? "Lower Ribbon" : "Ribbon Tabs";
            }

            private RibbonPagerAreaUIElement RibbonPagerAreaUIElement { get { return base.UIElement as RibbonPagerAreaUIElement; } }

            /// <summary>
            /// Resolved from the element's context each time. It is null when the element is gone.
            /// </summary>
            private Ribbon Ribbon
            {
                get
                {
                    Infragistics.Win.UIElement element = base.UIElement;
                    return element != null ? element.GetContext(typeof(Ribbon)) as Ribbon : null;
                }
            }

            bool System.Windows.Automation.Provider.ISelectionProvider.CanSelectMultiple
            {
                get { return false; }
            }

            /// <summary>
            /// Together with CanSelectMultiple returning false, this reports that exactly one tab
            /// is selected at a time.
            /// </summary>
            bool System.Windows.Automation.Provider.ISelectionProvider.IsSelectionRequired
            {
                get { return true; }
            }

            /// <summary>
            /// Returns a one-element array holding the selected tab's provider. The entry is null
            /// when no tab is selected.
            /// </summary>
            System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ISelectionProvider.GetSelection()
            {
                var selectedTab = this.Ribbon.SelectedTab;
                return new System.Windows.Automation.Provider.IRawElementProviderSimple[] { selectedTab != null ? selectedTab.AutomationProviderStub.Provider : null };
            }
        }
    }
    #endregion
}
