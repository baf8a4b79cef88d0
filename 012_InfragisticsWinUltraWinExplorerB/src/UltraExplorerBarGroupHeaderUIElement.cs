/*
 * Builds, lays out and handles input for the clickable header of an explorer bar group. The group
 * comes from PrimaryContext or the parent GroupUIElement, and the control is reached through that
 * group. On each layout pass, PositionChildElements resolves the header appearance once, then
 * rebuilds the children (a text or embeddable editor element, an image, an expansion button or
 * indicator, and a navigation pane expansion button), reusing old children of the same type. Mouse
 * handlers set the button state, activate the group, pass clicks to the group and show the context
 * menu. Hot tracking can change the header height and force the visible groups to be recomputed.
 */
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System;
using System.Drawing;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// This object represents the portion of a <see cref="UltraExplorerBarGroup"/>'s header 
    /// that contains the image, text and expansion button or indicator.
    /// </summary>
    public class UltraExplorerBarGroupHeaderUIElement : ButtonUIElement, IToolTipItem
    {
        #region Constructor

        /// <summary>
        /// Constructor for the UltraExplorerBarGroupHeaderUIElement object.
        /// </summary>
        /// <param name="parent">The parent UIElement. It should be a GroupUIElement</param>
        public UltraExplorerBarGroupHeaderUIElement(UIElement parent)
            : base(parent)
        {
            // Group resolves from PrimaryContext when it already holds a group; otherwise it falls
            // back to the parent GroupUIElement, so the tooltip choice here follows whichever
            // group that yields.
            this.InitializeElement();
        }

        #endregion // Constructor

        #region Methods

            #region Public/Internal

        /// <summary>
        /// Reads ShowToolTips from the group's resolved settings. The element registers itself as
        /// its own IToolTipItem when tooltips are on, and clears the registration when they are
        /// off, so GetToolTipInfo is consulted only while tooltips are on. Call it again whenever
        /// the group or that setting changes.
        /// </summary>
        internal void InitializeElement()
        {
            if (this.Group.SettingsResolved.ShowToolTips)
                this.ToolTipItem = this;
            else
                this.ToolTipItem = null;
        }

        /// <summary>
        /// PrimaryContext must be set before the parameterless overload runs, because Group checks
        /// PrimaryContext first; in the other order the tooltip choice would read the previous
        /// group.
        /// </summary>
        internal void InitializeElement(UltraExplorerBarGroup group)
        {
            this.PrimaryContext = group;
            this.InitializeElement();
        }

            #endregion // Public/Internal

            #region Protected/Overrides

        /// <summary>
        /// The border sides depend on the view style. Office2003, and Office2007 in Outlook
        /// navigation pane style, draw only a bottom border, except that the last header in the
        /// navigation group header area draws no border when no overflow button area is visible.
        /// Office2007 in other styles draws all sides. VS2005 draws all sides for the active group.
        /// Every other case uses the base button's sides.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;

                // With no control resolved, all sides are returned as a default, and the
                // view-style checks are skipped.
                if (explorerBar == null)
                    return Border3DSide.All;

                UltraExplorerBarGroup group = this.Group;
                UltraExplorerBarViewStyle viewStyleResolved = explorerBar.ViewStyleResolved;
                bool isOutlookNavigationPaneStyle = explorerBar.IsOutlookNavigationPaneStyle;

                switch (viewStyleResolved)
                {
                    case UltraExplorerBarViewStyle.Office2003:
                        if (explorerBar.NavigationOverflowButtonAreaVisible
                            || this.IsLastHeaderInNavigationGroupHeaderArea == false)
                        {
                            return Border3DSide.Bottom;
                        }
                        else
                        {
                            // Casting zero to the flags enum gives a value with no sides set, so
                            // no border is drawn for this header.
                            return (Border3DSide)0;
                        }
                    case UltraExplorerBarViewStyle.Office2007:
                        if (isOutlookNavigationPaneStyle == false)
                            return Border3DSide.All;

                        if (explorerBar.NavigationOverflowButtonAreaVisible
                            || this.IsLastHeaderInNavigationGroupHeaderArea == false)
                        {
                            return Border3DSide.Bottom;
                        }
                        else
                        {
                            return (Border3DSide)0;
                        }
                    case UltraExplorerBarViewStyle.VisualStudio2005:
                        // In VS2005 style, a null or inactive group breaks out of the switch and
                        // falls through to the base button's sides.
                        if (group != null && group.Active)
                            return Border3DSide.All;
                        break;
                }

                return base.BorderSides;
            }
        }

        /// <summary>
        /// Appearances used to draw the UltraExplorerBarGroupHeaderUIElement.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // We need to check for a null group too
            if (this.Group == null || this.ExplorerBar == null)
                return;

            // The group resolves the appearance from its live state: hot tracking, active,
            // selected, large header images, and whether this is a navigation pane header. The
            // third argument is passed as false.
            this.Group.ResolveHeaderAppearance(
                ref appearance,
                ref requestedProps,
                false,
                this.Group.IsHeaderHotTracking,
                this.Group.Active,
                this.Group.Selected,
                this.Group.IsDisplayingLargeHeaderImages,
                this.IsNavigationPaneHeader);

            // In XP view style outside explorer bar style, the pressed look comes from swapping
            // the two gradient colors while the mouse is down over the header. For example,
            // BackColor blue with BackColor2 white becomes white with blue. When no gradient is
            // set, the swap is skipped.
            if (!this.Group.ExplorerBar.IsExplorerBarStyle && this.Group.ExplorerBar.IsViewStyleXP)
            {
                // Swap the gradient colors to show the pressed state.
                if (this.IsMouseDownAndOver == true)
                {
                    if (appearance.BackGradientStyle != GradientStyle.None)
                    {
                        Color backColor = appearance.BackColor2;
                        appearance.BackColor2 = appearance.BackColor;
                        appearance.BackColor = backColor;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the focus rectangle around the header.
        /// </summary>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // The focus rectangle is inset from the area inside the borders by the header metrics'
            // FocusRectPadding, so it is drawn within the header rather than on its border.
            drawParams.DrawFocusRectangle(
                UltraExplorerBarUtility.RectMinusPadding(this.RectInsideBorders, this.ExplorerBar.Metrics.Header.FocusRectPadding));
        }

        /// <summary>
        /// Returns true if the element should display a focus rect when the associated control receives input focus.
        /// </summary>
        /// <remarks>
        /// In Outlook navigation pane style, focus is not drawn on the selected navigation pane header.  
        /// In VS2005 style, focus is not drawn since this control is usually used as a docked toolbox tab.
        /// </remarks>
        protected override bool DrawsFocusRect
        {
            get
            {
                // Without a control, focus is never drawn.
                UltraExplorerBar explorerBar = this.ExplorerBar;
                if (explorerBar == null)
                    return false;

                // In Outlook navigation pane style, focus is drawn only on the active group's
                // header outside the navigation pane header role, and only while the control has
                // input focus.
                if (explorerBar.IsOutlookNavigationPaneStyle)
                {
                    return
                        explorerBar.Focused &&
                        explorerBar.ActiveGroup == this.Group &&
                        this.IsNavigationPaneHeader == false;
                }

                if (explorerBar.IsVisualStudio2005ToolboxStyle)
                    return false;

                // In the remaining styles, focus follows the active group while the control is
                // focused.
                return explorerBar.Focused && explorerBar.ActiveGroup == this.Group;
            }
        }

        /// <summary>
        /// Uses XP theme to draw the header if themes are active, the XPThemedElement for the header is
        /// themed then themes are allowed for the control.
        /// </summary>
        /// <param name="drawParams">Parameters used to draw the UltraExplorerBarGroupHeaderUIElement.</param>
        /// <returns>True if the element was themed successfully, false otherwise.</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // A false result reports that the element was not themed.
            if (this.ExplorerBar == null)
                return false;

            // Use the ExplorerBar.ThemesActive instead of XPThemes.ThemesActive property since the
            // control can choose to override themes even when applications have themes enabled.
            if (!this.ExplorerBar.ThemesActive)
                return false;


            // Office2000 and XP view styles never use the theme, even when themes are active.
            if (this.ExplorerBar.IsViewStyleOffice2000)
                return false;

            if (this.ExplorerBar.IsViewStyleXP)
                return false;

            if (this.ExplorerBar.IsViewStyleExplorerBar)
            {
                // Only explorer bar view style draws a themed background: the normal group header
                // part, filling the area inside the borders and clipped to the invalid rect. All
                // other styles return false.
                return XPThemes.Explorer.DrawBackground(
                    ThemedExplorer.BackgroundType.NormalGroupHeader,
                    ref drawParams,
                    this.RectInsideBorders,
                    drawParams.InvalidRect
                );
            }

            return false;
        }

        // Call DoHeaderClick() so the ExplorerBar object gets the click notification.
        protected internal override void OnClick()
        {
            // The finally block makes sure the base click runs even if the group's DoHeaderClick
            // throws; the exception still propagates afterwards.
            try
            {
                this.Group.DoHeaderClick();
            }
            finally
            {
                base.OnClick();
            }
        }

        /// <summary>
        /// Called when a double click is performed on the element.
        /// </summary>
        /// <param name="adjustableArea">If true then the mouse position is over an adjustable area such as a CellBorderElement.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // Treat a double click like a single click as we do this on other elements
            // e.g. the TabHeaderUIElement.
            this.OnClick();
        }

        /// <summary>
        /// Activates the group for this UltraExplorerBarGroupHeaderUIElement when the left mouse button is pressed.
        /// </summary>
        /// <param name="e">Mouse event arguments that contain information about which button was pressed.</param>
        /// <param name="adjustableArea">If true then the mouse position is over an adjustable area such as a CellBorderElement.</param>
        /// <param name="captureMouseForElement">Referenced UIElement which will be set to this object if the element wants to capture the mouse for subsequent mouse move messages.</param>
        /// <returns>True if further processing of the message is allowed.  False if the UltraExplorerBar should ignore the UIElement that is capturing the mouse.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // With no group, or a group not attached to a control, the press is allowed through
            // without activation or any base handling.
            if (Group == null || Group.ExplorerBar == null)
                return true;

            // Subclasses that override ShouldActivateGroupOnMouseDown to return false skip
            // activation and the recording of the pressed button entirely; the base handler
            // decides the result instead.
            if (!this.ShouldActivateGroupOnMouseDown)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // The flag test counts the left button even when other buttons are pressed with it.
            // Only groups reporting IsActivateable become the ActiveGroup.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (Group.IsActivateable && this.ExplorerBar != null)
                    this.ExplorerBar.ActiveGroup = Group;
            }

            // The button is recorded on the group for every press that reaches this point,
            // whatever the button, including the right button.
            this.Group.lastMouseButtonDownOnHeader = e.Button;

            // In Outlook navigation pane style, the method returns false without calling the base,
            // so the base press handling and its mouse capture do not happen. In other styles, the
            // base result is returned.
            return this.ExplorerBar.IsOutlookNavigationPaneStyle == false
                    && base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Returns true if the group should be activated when a mouse button is pressed over the header.
        /// </summary>
        protected virtual bool ShouldActivateGroupOnMouseDown
        {
            // The default is true; it is virtual so a derived header can opt out of activation on
            // press.
            get { return true; }
        }

        /// <summary>
        /// Redraws the Group's header when the mouse enters the header.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // The base runs first inside the try block, and the finally block refreshes the state
            // even if the base throws.
            try
            {
                base.OnMouseEnter();
            }
            finally
            {
                // True when hot tracking changes the header height. By then the visible groups
                // have been recomputed, so the whole group area must be redrawn rather than only
                // this header.
                bool invalidateGroupArea = this.VerifyHeaderHeightForHotTracking();

                // The button state is replaced with the one derived from mouse position and the
                // control's left-button flag. For example, the mouse over the header with the left
                // button held gives MouseDownAndOver.
                this.ButtonState = this.HeaderState;

                if (this.ExplorerBar != null)
                {
                    if (invalidateGroupArea)
                    {
                        // The nearest GroupAreaUIElement ancestor is dirtied so that its children
                        // are laid out again. The argument passed is the negation of
                        // IsAnimationActive.
                        GroupAreaUIElement groupArea = this.GetAncestor(typeof(GroupAreaUIElement)) as GroupAreaUIElement;
                        if (groupArea != null)
                            groupArea.DirtyChildElements(!this.ExplorerBar.IsAnimationActive);
                    }
                    else
                        this.DirtyChildElements(!this.ExplorerBar.IsAnimationActive);
                }
            }
        }

        /// <summary>
        /// Redraws the Group's header when the mouse leaves the header.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Unlike OnMouseEnter, leaving a header with no group or control returns before the
            // base handler runs, so no state change happens.
            UltraExplorerBarGroup group = this.Group;
            if (group == null || group.ExplorerBar == null)
                return;

            try
            {
                base.OnMouseLeave();
            }
            finally
            {
                bool invalidateGroupArea = this.VerifyHeaderHeightForHotTracking();

                this.ButtonState = this.HeaderState;

                if (this.ExplorerBar != null)
                {
                    if (invalidateGroupArea)
                    {
                        GroupAreaUIElement groupArea = this.GetAncestor(typeof(GroupAreaUIElement)) as GroupAreaUIElement;
                        if (groupArea != null)
                            groupArea.DirtyChildElements(!this.ExplorerBar.IsAnimationActive);
                    }
                    else
                        this.DirtyChildElements(!this.ExplorerBar.IsAnimationActive);
                }
            }
        }

        /// <summary>
        /// Called when the left mouse button is released.
        /// </summary>
        /// <param name="e">Mouse event arguments that contain information about which button was released.</param>
        /// <returns>True if further processing of the message is allowed.</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // A right-button release outside design mode shows the group header context menu,
            // passing whether this header is in the navigation pane header role. It then returns
            // true without running the base mouse-up handling.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right
                && this.ExplorerBar != null
                && this.ExplorerBar.IsDesignMode == false)
            {
                this.ExplorerBar.ShowGroupHeaderContextMenu(this.Group, this.IsNavigationPaneHeader);
                return true;
            }

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Returns the ButtonStyle of this buttonelement as defined by the Group
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            // The style is read from the group's resolved settings on every access, so a change in
            // settings takes effect on the next paint.
            get { return this.Group.SettingsResolved.HeaderButtonStyle; }
        }

        /// <summary>
        /// Role of the this group ui element
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The styling role depends on the header kind, and StyleUtils resolves it against
                // the control.
                StyleUtils.Role role = this.IsNavigationPaneHeader
                    ? StyleUtils.Role.NavigationPaneHeader
                    : StyleUtils.Role.GroupHeader;

                return StyleUtils.GetRole(this.ExplorerBar, role);
            }
        }

        #endregion // Protected/Overrides

            #region Private

        /// <summary>
        /// Returns the UltraExplorerBar control instance in which this UltraExplorerBarGroupHeaderUIElement is displayed.
        /// </summary>
        public virtual UltraExplorerBar ExplorerBar
        {
            get
            {
                // Null is returned when the group is missing or is not attached to a control, even
                // if Control is set. Most members here use this as their attachment test. The cast
                // also gives null when the hosting control is not an UltraExplorerBar.
                if (this.Group == null || this.Group.ExplorerBar == null)
                    return null;

                return this.Control as UltraExplorerBar;
            }
        }

        /// <summary>
        /// Returns the UltraExplorerBarGroup object that is being displayed by the UIElement.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get
            {
                // A group set explicitly through InitializeElement(group) takes precedence.
                // Otherwise the parent GroupUIElement's group is used, and null is returned when
                // neither exists.
                if (this.PrimaryContext is UltraExplorerBarGroup)
                    return this.PrimaryContext as UltraExplorerBarGroup;

                GroupUIElement parent = this.parentElement as GroupUIElement;
                if (parent != null)
                    return parent.Group;

                return null;
            }
        }

        // we need a way to specify the header state based on the argument (no button states)
        // so create a property that looks at the onlymouse states
        internal UIElementButtonState HeaderState
        {
            // The state is derived only from mouse position and the left-button flag, ignoring
            // toggle states. The order of the checks decides which state wins when several apply.
            get
            {
                if (this.ExplorerBar == null)
                    return UIElementButtonState.StateButtonUp;

                // A disabled group always reports StateButtonDown, whatever the mouse is doing.
                if (this.Group.Enabled == false)
                    return UIElementButtonState.StateButtonDown;

                bool isMouseOver = this.IsMouseOver;
                // The left-button flag comes from the control, not from this element. So holding
                // the left button with the mouse elsewhere still yields MouseDown, while the mouse
                // over the header without the button yields MouseOver.
                bool isLeftMouseButtonDown = this.ExplorerBar.IsLeftMouseButtonDown;

                if (isMouseOver && isLeftMouseButtonDown)
                    return UIElementButtonState.MouseDownAndOver;

                if (isMouseOver)
                    return UIElementButtonState.MouseOver;

                if (isLeftMouseButtonDown)
                    return UIElementButtonState.MouseDown;

                return UIElementButtonState.StateButtonUp;
            }
        }

        internal ImageList ImageList
        {
            get
            {
                // The list is chosen by the control's resolved large-image setting.
                // PositionChildElements passes it to the appearance to fetch the header image.
                if (this.ExplorerBar.UseLargeGroupHeaderImagesResolved == true)
                    return this.ExplorerBar.ImageListLarge;
                else
                    return this.ExplorerBar.ImageListSmall;
            }
        }

        /// <summary>
        /// Returns true if the object represent the header of a group displayed in the navigation pane of an UltraExplorerBar that is in
        /// Outlook navigation pane style.
        /// </summary>
        protected internal virtual bool IsNavigationPaneHeader
        {
            get
            {
                // Outside Outlook navigation pane style this is always false. Within that style, a
                // header with no NavigationAreaUIElement ancestor counts as a navigation pane
                // header, and one inside that area does not.
                NavigationAreaUIElement navigationAreaElement = this.GetAncestor(typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;

                return this.ExplorerBar.IsOutlookNavigationPaneStyle && navigationAreaElement == null;
            }
        }

        internal bool IsTextFullyVisible
        {
            get
            {
                // Null text counts as fully visible. Otherwise the first embeddable descendant
                // decides, and a header without one is also treated as fully visible.
                if (null == this.Group.Text)
                    return true;

                EmbeddableUIElementBase embElem = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                return null == embElem || embElem.IsDataFullyVisible;
            }
        }

        #region ToolTipLocation

        internal Point ToolTipLocation
        {
            get
            {
                // The position is the cursor's screen position moved 20 pixels down, so the
                // tooltip appears just below the pointer.
                Point mouse = Cursor.Position;
                mouse.Offset(0, 20);
                return mouse;
            }
        }

        #endregion // ToolTipLocation

        #region ToolTipMaxWidth

        internal int ToolTipMaxWidth
        {
            get
            {
                // The width is 120 when neither a text nor an embeddable descendant exists. A
                // TextUIElement takes precedence over an embeddable element, and the chosen
                // element's current width becomes the limit.
                int maxWidth = 120;
                TextUIElement textElem = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;
                if (null == textElem)
                {
                    EmbeddableUIElementBase embElem = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                    if (null != embElem)
                        maxWidth = embElem.Rect.Width;
                }
                else
                    maxWidth = textElem.Rect.Width;

                return maxWidth;
            }
        }

        #endregion // ToolTipMaxWidth

        #region IsToolTipTextExplicitlySet

        internal bool IsToolTipTextExplicitlySet
        {
            get
            {
                // An empty string counts as not set, the same as null.
                return
                    null != this.Group.ToolTipText &&
                    this.Group.ToolTipText.Length > 0;
            }
        }

        #endregion // IsToolTipTextExplicitlySet

        internal bool ShouldDrawPressed
        {
            get
            {
                // The pressed shift applies only in toolbox style with the Office2000 view style,
                // while the mouse is down over the header. PositionTextElement and
                // InitializeImageUIElement use it to move their elements one pixel right and down.
                if (!this.ExplorerBar.IsToolboxStyle)
                    return false;

                if (this.ExplorerBar.IsViewStyleOffice2000)
                    return this.IsMouseDownAndOver == true;

                return false;
            }
        }

        #region TextPaddingResolved

        private Padding TextPaddingResolved
        {
            get
            {
                // Navigation pane headers use their own text padding metric; all other headers
                // share the ordinary TextPadding.
                if (this.IsNavigationPaneHeader)
                    return this.ExplorerBar.Metrics.Header.TextPaddingNavigationPaneHeader;

                return this.ExplorerBar.Metrics.Header.TextPadding;
            }
        }
        #endregion //TextPaddingResolved

        private bool IsLastHeaderInNavigationGroupHeaderArea
        {
            get
            {
                // This applies only in Outlook navigation pane style, to headers outside the
                // navigation pane header role. For example, with NavigationGroupHeaderCount 4, the
                // group at VisibleIndex 3 is the last one and BorderSides gives it no border.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle == false || this.IsNavigationPaneHeader)
                    return false;

                return this.Group.VisibleIndex == this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
            }
        }
        #region GetEmbeddableUIElement

        private EmbeddableUIElementBase GetEmbeddableUIElement(UIElementsCollection oldElements)
        {
            // An existing element matching the editor's embeddable element type is looked up among
            // the previous children. The editor then receives it as the last argument, so it can
            // update that element instead of building another.
            EmbeddableUIElementBase elem = null;

            EmbeddableEditorBase embeddableEditor = this.Group.SettingsResolved.Editor;
            if (embeddableEditor != null)
            {
                Type type = this.Group.SettingsResolved.Editor.GetEmbeddableElementType();
                elem = UIElement.ExtractExistingElement((ArrayList)oldElements, type, true) as EmbeddableUIElementBase;
            }

            // The editor gets this header as parent, the control's EditorOwner, and the group as
            // the owner context, with the four flags fixed as shown.
            elem = this.Group.SettingsResolved.Editor.GetEmbeddableElement(this, this.Group.ExplorerBar.EditorOwner, this.Group,
                true, false, false, false, elem);

            return elem;
        }

        #endregion // GetEmbeddableUIElement	
    
        #region GetImageUIElement

        private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, Image image)
        {
            // Reusing the previous image element keeps a new one from being created on each
            // layout. A reused element receives the new image and has its ColorMaps cleared, so a
            // stale color mapping does not remain until InitializeImageUIElement applies the
            // transparent color again.
            ImageUIElement imageElem = UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(ImageUIElement), true) as ImageUIElement;

            if (imageElem == null)
                imageElem = new ImageUIElement(this, image);
            else
            {
                imageElem.Image = image;
                imageElem.ColorMaps = null;
            }

            // The image's enabled state follows the group's resolved enabled state.
            imageElem.Enabled = this.Group.EnabledResolved;
            return imageElem;
        }

        #endregion // GetImageUIElement

        #region GetExpansionButtonUIElement

        private ExpansionButtonUIElement GetExpansionButtonUIElement(UIElementsCollection oldElements)
        {
            // An existing expansion button is reused if one was among the old children; otherwise
            // a new one is created with this header as parent.
            ExpansionButtonUIElement expansionButtonElem = UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(ExpansionButtonUIElement), true) as ExpansionButtonUIElement;

            if (expansionButtonElem == null)
            {
                expansionButtonElem = new ExpansionButtonUIElement(this);
            }

            return expansionButtonElem;
        }

        #endregion // GetExpansionButtonUIElement

        #region GetGroupExpansionIndicatorUIElement

        private GroupExpansionIndicatorUIElement GetGroupExpansionIndicatorUIElement(UIElementsCollection oldElements)
        {
            // This follows the same reuse pattern as the expansion button: the old indicator is
            // reused when present, otherwise a new one is parented to this header.
            GroupExpansionIndicatorUIElement elem = UIElement.ExtractExistingElement((ArrayList)oldElements,
                typeof(GroupExpansionIndicatorUIElement), true) as GroupExpansionIndicatorUIElement;

            if (elem == null)
                elem = new GroupExpansionIndicatorUIElement(this);

            return elem;
        }

        #endregion // GetGroupExpansionIndicatorUIElement

        #region PositionTextElement

        private void PositionTextElement(UIElement textElement, ref AppearanceData appData)
        {
            // With themes active, the full Rect is used; otherwise the area inside the borders is
            // used, so the text clears the drawn border.
            Rectangle headerRect = this.ExplorerBar == null || this.ExplorerBar.ThemesActive
                ? this.Rect
                : this.RectInsideBorders;

            int expandButtonSize = this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width;
            int top = headerRect.Top + this.TextPaddingResolved.Top;
            // The height is the header height minus the top and bottom text padding. For example,
            // a 30-pixel header with padding 4 and 4 gives text 22 pixels tall, starting 4 pixels
            // below the header top.
            int height = headerRect.Height - (this.TextPaddingResolved.Top + this.TextPaddingResolved.Bottom);
            int heightIncreaseForTextImage = 0;
            // When an image is present and not centered, this holds the header image width;
            // otherwise it is 0. The VS2005 branch below uses it.
            if (appData.Image != null && appData.ImageHAlign != HAlign.Center)
                heightIncreaseForTextImage = this.Group.ExplorerBar.GroupHeaderImageSize.Width;

            // The available width comes from a shared utility, given the group, the header width,
            // the appearance and the header kind.
            int width = UltraExplorerBarUtility.GetWidthAvailableForHeaderText(this.Group, headerRect.Width, ref appData, this.IsNavigationPaneHeader);

            int left = this.GetTextElementLeft(ref appData);

            // VS2005 toolbox style replaces the default placement. In edit mode, or when no
            // indicator is shown, the text starts at the header's left edge plus an offset and
            // fills the rest of the width; the offset is 0 in edit mode, otherwise the image width
            // plus the indicator offset. With the indicator, the text moves right past it, by one
            // more offset when an image is present.
            if (this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
            {
                if (this.Group.IsInEditMode || !this.Group.SettingsResolved.ShowExpansionIndicator)
                {
                    int horizontalOffset = this.Group.IsInEditMode ? 0 : heightIncreaseForTextImage + HeaderMetrics.ExpansionIndicatorHorizontalOffset;

                    left = headerRect.Left + horizontalOffset;
                    width = headerRect.Width - horizontalOffset;
                }
                else
                {
                    int horizontalOffset = HeaderMetrics.ExpansionIndicatorHorizontalOffset + HeaderMetrics.ExpansionIndicatorWidthAndHeight;
                    if (appData.Image != null)
                        horizontalOffset += HeaderMetrics.ExpansionIndicatorHorizontalOffset;

                    left += horizontalOffset;
                    width -= horizontalOffset;
                }
            }

            textElement.Rect = new Rectangle(left, top, width, height);
            // The rect set above is provisional. AdjustHeightForMaxLines may shrink it vertically
            // and switch the text to wrapping.
            this.AdjustHeightForMaxLines(ref textElement);

            // The pressed look moves the text one pixel right and down without changing its size.
            if (this.ShouldDrawPressed)
            {
                textElement.Rect = new Rectangle(
                    textElement.Rect.Left + 1,
                    textElement.Rect.Top + 1,
                    textElement.Rect.Width,
                    textElement.Rect.Height);
            }
        }

        private int GetTextElementLeft(ref AppearanceData appData)
        {
            // This holds the image width only for an image that is present and not centered.
            int heightIncreaseForTextImage = 0;
            if (appData.Image != null && appData.ImageHAlign != HAlign.Center)
                heightIncreaseForTextImage = this.Group.ExplorerBar.GroupHeaderImageSize.Width;

            // The left edge is measured from inside the borders, even when PositionTextElement
            // used the full Rect for themes. Left-aligned image example: inside-left 2, image
            // padding 3, image width 16 and gap 4 give a text left of 25. Without a left image,
            // the text padding is added instead.
            int left = this.RectInsideBorders.Left;
            if (appData.Image != null && appData.ImageHAlign == HAlign.Left)
                left += this.ExplorerBar.Metrics.Header.ImagePadding.Left + heightIncreaseForTextImage + this.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Left;
            else
                left += this.TextPaddingResolved.Left;

            return left;
        }

        #endregion

        #region AdjustHeightForMaxLines

        private void AdjustHeightForMaxLines(ref UIElement textElement)
        {
            // A MaxLines of 1 keeps the text on one line and skips all measuring.
            int maxLines = this.Group.SettingsResolved.MaxLines;
            if (maxLines == 1)
                return;

            // Get the appData used to draw the header
            AppearanceData headerAppearanceData = new AppearanceData();
            AppearancePropFlags flags = UltraExplorerBarUtility.HeaderRequestedAppearanceProps;
            // A fresh appearance is resolved here only to learn the font and TextVAlign that
            // drawing will use.
            this.InitAppearance(ref headerAppearanceData, ref flags);

            // Get the font used to measure the header text
            Font excpectedHeaderFont = this.ExplorerBar.Font;

            // If a font is set, use it instead
            Font headerFont = null;
            if (headerAppearanceData.HasFontData)
            {
                // A font created from the appearance is owned here and disposed after measuring.
                // The control's own Font is never disposed, because headerFont stays null in that
                // case.
                headerFont = headerAppearanceData.CreateFont(excpectedHeaderFont);
                if (headerFont != null)
                    excpectedHeaderFont = headerFont;
            }

            // Get the size we expect the text element will be
            Graphics graphics = DrawUtility.GetCachedGraphics(this.ExplorerBar);
            Size expectedTextSize = DrawUtility.MeasureString(
                graphics,
                this.Group.Text,
                excpectedHeaderFont,
                this.Rect.Width,
                DrawUtility.GetGdiDrawStringFlags(this)).ToSize();
            DrawUtility.ReleaseCachedGraphics(graphics);

            if (headerFont != null)
                headerFont.Dispose();

            // Text narrower than the text rect fits on a single line, so the rect and the wrapping
            // flags are left as they are.
            if (expectedTextSize.Width < textElement.Rect.Width)
                return;

            // The required height is the measured height times MaxLines. For example, measured 15
            // with MaxLines 2 gives 30; a 40-pixel rect becomes 30 tall, with its top moved down 5
            // for Middle or 10 for Bottom.
            int requiredTextHeight = expectedTextSize.Height;
            requiredTextHeight *= maxLines;

            // If the width is too small and we need extra text lines, ajdust the height
            if (textElement.Rect.Height > requiredTextHeight)
            {
                int offset = 0;
                if (headerAppearanceData.TextVAlign == VAlign.Middle)
                    offset = (textElement.Rect.Height - requiredTextHeight) / 2;
                else if (headerAppearanceData.TextVAlign == VAlign.Bottom)
                    offset = textElement.Rect.Height - requiredTextHeight;

                textElement.Rect = new Rectangle(
                    textElement.Rect.Left,
                    textElement.Rect.Top + offset,
                    textElement.Rect.Width,
                    requiredTextHeight);
            }

            // Only a TextUIElement is switched to multiline wrapping; an embeddable editor element
            // keeps its own settings.
            if (textElement is TextUIElement)
            {
                (textElement as TextUIElementBase).MultiLine = true;
                (textElement as TextUIElementBase).WrapText = true;
            }
        }

        #endregion // AdjustHeightForMaxLines

        #region InitializeImageUIElement

        private void InitializeImageUIElement(ImageUIElement imageElement,
            ref AppearanceData appData)
        {
            // The image rect is always the group header image size; only its position varies.
            Padding imagePadding = this.ExplorerBar.Metrics.Header.ImagePadding;
            Rectangle headerRect = this.RectInsideBorders;
            int imageWidth = this.Group.ExplorerBar.GroupHeaderImageSize.Width;
            int imageHeight = this.Group.ExplorerBar.GroupHeaderImageSize.Height;

            int left = headerRect.Left + imagePadding.Left;
            // A right-aligned image is placed left of the expansion button's padded area, its own
            // padding and the text gap. A centered image is centered horizontally. A left image in
            // VS2005 toolbox style with the indicator shown is pushed past the indicator, with the
            // indicator offset on both sides.
            if (appData.ImageHAlign == HAlign.Right)
                left = headerRect.Right - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right - this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Left - imagePadding.Right - imagePadding.Left - this.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Right - imageWidth;
            else if (appData.ImageHAlign == HAlign.Center)
                left = headerRect.Left + headerRect.Width / 2 - imageWidth / 2;
            else if (this.ExplorerBar.IsVisualStudio2005ToolboxStyle && this.Group.SettingsResolved.ShowExpansionIndicator)
                left += HeaderMetrics.ExpansionIndicatorHorizontalOffset * 2 + HeaderMetrics.ExpansionIndicatorWidthAndHeight;

            int top = headerRect.Top + imagePadding.Top;
            // Vertical placement: Middle centers the image, Bottom keeps the bottom padding, and
            // anything else keeps the top padding. For example, header top 0, height 30 and image
            // height 16 give a top of 7 for Middle.
            if (appData.ImageVAlign == VAlign.Middle)
                top = headerRect.Top + headerRect.Height / 2 - imageHeight / 2;
            else if (appData.ImageVAlign == VAlign.Bottom)
                top = headerRect.Bottom - imagePadding.Bottom - imageHeight;

            Color colorToTransparent = this.ExplorerBar.ImageTransparentColor;

            // The control's ImageTransparentColor is applied each time, after GetImageUIElement
            // has cleared any earlier color maps.
            UltraExplorerBarUtility.ApplyTransparentColor(imageElement, colorToTransparent);

            // The image is scaled into the rect, so images of other sizes are drawn at the header
            // image size.
            imageElement.Scaled = true;
            imageElement.Enabled = this.Group.EnabledResolved;
            imageElement.Shadowed = false;
            imageElement.Rect = new Rectangle(left, top, imageWidth, imageHeight);

            if (this.ShouldDrawPressed)
            {
                imageElement.Rect = new Rectangle(
                    imageElement.Rect.Left + 1,
                    imageElement.Rect.Top + 1,
                    imageElement.Rect.Width,
                    imageElement.Rect.Height);
            }
        }
        #endregion // InitializeImageUIElement

        #region PositionExpansionButtonUIElement

        private void PositionExpansionButtonUIElement(ExpansionButtonUIElement expansionButtonElement, ref AppearanceData appData)
        {
            Rectangle headerRect = this.RectInsideBorders;
            // The button is right-aligned inside the borders, less the header border thickness and
            // the button's right padding.
            int left = headerRect.Right - this.ExplorerBar.Metrics.Header.BorderThickness.Right - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right - this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width;

            int attemptedExplorerBarTopOffset = 0;
            // Only explorer bar view style adds the top border thickness into the centering, which
            // moves the button down by half of it. For example, height 24, button 16 and top
            // border 2 give (2 + 24 - 16) / 2 = 5 below the top.
            if (this.ExplorerBar.IsViewStyleExplorerBar)
            {
                attemptedExplorerBarTopOffset = this.ExplorerBar.Metrics.Header.BorderThickness.Top;
            }
            int top = headerRect.Top + (attemptedExplorerBarTopOffset + headerRect.Height - this.ExplorerBar.Metrics.Header.ExpandButtonSize.Height) / 2;

            expansionButtonElement.Rect = new Rectangle(left, top, this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width, this.ExplorerBar.Metrics.Header.ExpandButtonSize.Height);
        }

        #endregion // PositionExpansionButtonUIElement

        #region PositionGroupExpansionIndicatorUIElement

        private void PositionGroupExpansionIndicatorUIElement(ExpansionIndicatorUIElement expansionIndicatorElement,
            ref AppearanceData appData)
        {
            Rectangle rect = this.RectInsideBorders;

            // The indicator is a square of fixed size, placed at a fixed offset from the left and
            // centered vertically.
            int left = rect.Left + HeaderMetrics.ExpansionIndicatorHorizontalOffset;
            int top = rect.Top + (rect.Height - HeaderMetrics.ExpansionIndicatorWidthAndHeight) / 2;
            expansionIndicatorElement.Rect = new Rectangle(left, top,
                HeaderMetrics.ExpansionIndicatorWidthAndHeight, HeaderMetrics.ExpansionIndicatorWidthAndHeight);
        }

        #endregion // PositionGroupExpansionIndicatorUIElement

        #region VerifyHeaderHeightForHotTracking

        // Called on mouse enter and leave to invalidate the cached header height when the 
        // hot trackedness of a header changes.
        // When this returns true, it means that the group area for the hot tracked header overlapped
        // the next group header. Since some appearance properties affected drawing of the group area,
        // the group area needs to be invalidated.
        //
        private bool VerifyHeaderHeightForHotTracking()
        {
            // If the header height differs while hot tracked, the cached height is dirtied and the
            // visible groups are recomputed immediately, so the redraw that follows uses the new
            // layout.
            if (this.Group.DoesHeaderHeightChangeWithState(GroupHeaderState.HotTracking))
            {
                this.Group.DirtyCachedHeaderHeight();
                VisibleGroupsManager mgr = this.ExplorerBar.VisibleGroupsManager;
                mgr.VisibleGroupsDirty = true;
                mgr.VerifyVisibleGroups();

                return true;
            }

            return false;
        }

        #endregion // VerifyHeaderHeightForHotTracking

        #region IToolTipItem Members

        ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element,
            UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
        {
            // The appearance or content of the tooltip depends on three checks; when the passed
            // ToolTipInfo is returned unchanged, the default tooltip logic applies.
            UltraExplorerBar explorerBar = this.ExplorerBar;
            // When collapsed we always want to show tooltip for the headers with images
            // since they will be collapsed and the tooltip will help the user identify
            // which group the header represents.
            //
            if (false == explorerBar.IsNavigationPaneCollapsed)
            {
                if (!this.Group.EnabledResolved || !this.Group.SettingsResolved.ShowToolTips)
                {
                    // Call default tooltip logic
                    return toolTipInfo;
                }

                // Without explicit tooltip text, the header text alone is shown as a tooltip only
                // when it is cut off.
                if ( !this.IsToolTipTextExplicitlySet && this.IsTextFullyVisible )
                    return toolTipInfo;
            }

            toolTipInfo.ToolTipText = this.Group.ToolTipTextResolved;

            toolTipInfo.Location = this.ToolTipLocation;

            // Limit the tooltip width to the text element width, in its available width.
            //
            if ( this.Group.SettingsResolved.MaxLines > 1 )
                toolTipInfo.MaxWidth = this.ToolTipMaxWidth;

            return toolTipInfo;
        }
        #endregion //IToolTipItem Members

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // The previous children are held in oldElements for reuse before the backing field is
            // cleared. Whatever is added to ChildElements below forms this pass's set.
            UIElementsCollection oldElements = this.ChildElements;

            this.childElementsCollection = null;

            UltraExplorerBar tempExplorerBar = this.ExplorerBar;
            Rectangle rect = this.RectInsideButtonBorders;

            bool isOutlookNavigationPaneStyle = tempExplorerBar.IsOutlookNavigationPaneStyle;
            // The navigation pane flags can be true only in Outlook navigation pane style.
            bool isNavigationPaneHeader = isOutlookNavigationPaneStyle && this.IsNavigationPaneHeader;
            bool isNavigationPaneCollapsed = isOutlookNavigationPaneStyle && tempExplorerBar.IsNavigationPaneCollapsed;
            bool isCollapsedNavigationPaneHeader = isNavigationPaneHeader &&
                                                   isNavigationPaneCollapsed;

            AppearancePropFlags flags = UltraExplorerBarUtility.HeaderRequestedAppearanceProps;

            AppearanceData appData = new AppearanceData();

            // The appearance is resolved once and shared by all the positioning helpers below.
            this.InitAppearance(ref appData, ref flags);

            UIElement textElement = null;

            // In Outlook style, headers outside the navigation pane header role use a plain
            // TextUIElement. A reused one is reset to a single unwrapped line, and
            // AdjustHeightForMaxLines may re-enable wrapping. All other headers use the editor's
            // embeddable element.
            if (isOutlookNavigationPaneStyle && !isNavigationPaneHeader)
            {
                TextUIElement textUIElement = (TextUIElement)UIElement.ExtractExistingElement(
                    (ArrayList)oldElements, typeof(TextUIElement), true);

                if (textUIElement == null)
                    textUIElement = new TextUIElement(this, this.Group.Text);
                else
                {
                    textUIElement.Text = this.Group.Text;
                    textUIElement.MultiLine = false;
                    textUIElement.WrapText = false;
                }

                // With mnemonics, an ampersand prefix is shown as an underline; otherwise
                // ampersands are not treated as prefixes.
                if (this.Group.SettingsResolved.UseMnemonics)
                {
                    textUIElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                }
                else
                {
                    textUIElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                }

                textElement = textUIElement;
            }
            else
            {
                textElement = this.GetEmbeddableUIElement(oldElements);
            }

            // No text is shown while the navigation pane is collapsed.
            if (!isNavigationPaneCollapsed)
            {
                this.PositionTextElement(textElement, ref appData);
                base.ChildElements.Add(textElement);
            }

            // An image is added only when the appearance supplies one, the header is not being
            // edited in VS2005 toolbox style, and it is not a collapsed navigation pane header.
            bool addImage = appData.Image != null;
            if (tempExplorerBar.IsVisualStudio2005ToolboxStyle && this.Group.IsInEditMode)
                addImage = false;

            // We don't need images in collapsed navigation pane headers.
            if (isCollapsedNavigationPaneHeader)
                addImage = false;

            // The image is fetched from the large or small list even when it will not be added.
            Image image = appData.GetImage(this.ImageList);
            if (addImage)
            {
                ImageUIElement imageElement = this.GetImageUIElement(oldElements, image);

                this.InitializeImageUIElement(imageElement, ref appData);
                base.ChildElements.Add(imageElement);
            }

            // We don't need expansion indicators in collapsed navigation pane headers.
            if (isCollapsedNavigationPaneHeader == false && this.Group.SettingsResolved.ShowExpansionIndicator)
            {
                // Explorer bar style gets a right-side expansion button, and VS2005 toolbox style
                // gets a left-side indicator unless the header is being edited. Other styles get
                // neither, even when ShowExpansionIndicator is set.
                if (tempExplorerBar.IsExplorerBarStyle)
                {
                    ExpansionButtonUIElement expansionButtonElement = this.GetExpansionButtonUIElement(oldElements);

                    this.PositionExpansionButtonUIElement(expansionButtonElement, ref appData);
                    base.ChildElements.Add(expansionButtonElement);
                }
                // Added ExpansionIndicator for the VS 2005 toolbox style.
                //
                else if (tempExplorerBar.IsVisualStudio2005ToolboxStyle
                    && false == this.Group.IsInEditMode)
                {
                    GroupExpansionIndicatorUIElement expansionIndicatorElement = this.GetGroupExpansionIndicatorUIElement(oldElements);

                    this.PositionGroupExpansionIndicatorUIElement(expansionIndicatorElement, ref appData);

                    base.ChildElements.Add(expansionIndicatorElement);
                }
            }

            if (isNavigationPaneHeader && tempExplorerBar.NavigationPaneExpansionButtonVisibleResolved)
            {
                // Initialize the element, reusing an existing one if possible            
                NavigationPaneExpansionButtonUIElement expansionButtonElement;
                // The arrow points up while the pane is expanded. A reused button is
                // re-initialized so its direction tracks the current collapse state.
                bool shouldPointUpward = isNavigationPaneCollapsed == false;

                expansionButtonElement = UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(NavigationPaneExpansionButtonUIElement), true) as NavigationPaneExpansionButtonUIElement;

                if (expansionButtonElement == null)
                {
                    expansionButtonElement = new NavigationPaneExpansionButtonUIElement(this, shouldPointUpward);
                }
                else
                {
                    // Ensure it draws in the correct direction.
                    expansionButtonElement.Initialize(shouldPointUpward);
                }

                this.PositionNavigationPaneExpansionButtonUIElement(expansionButtonElement);
                base.ChildElements.Add(expansionButtonElement);
            }
        }

        #endregion // PositionChildElements

        #region AccessibilityInstance

        /// <summary>
        /// Returns the AccessibileObject for the element 
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        { 
            get
            {
                // Headers outside the navigation pane header role expose the group's accessibility
                // object. Navigation pane headers expose the group's separate header object, or
                // null when the group has none.
                if (this.IsNavigationPaneHeader == false)
                    return this.Group.AccessibilityObject;

                if (this.Group.NavigationPaneHeaderAccesibleObject != null)
                    return this.Group.NavigationPaneHeaderAccesibleObject;

                return null;
            }
        }
        #endregion //AccessibilityInstance

            #endregion // Private
        #endregion // Methods

        #region Navigation Pane Support

        #region Constants

        /// <summary>
        /// Two pixels of gap between the expansion button and the header's right border.
        /// </summary>
        private static readonly int navigationPaneExpansionButtonPadding = 2;

        #endregion // Constants

        #region PositionNavigationPaneExpansionButtonUIElement

        private void PositionNavigationPaneExpansionButtonUIElement(NavigationPaneExpansionButtonUIElement expansionButtonElement)
        {
            UltraExplorerBar explorerBar = this.ExplorerBar;
            Metrics metrics = explorerBar.Metrics;
            Rectangle headerRect = this.RectInsideBorders;
            Rectangle headerButtonRect = this.RectInsideButtonBorders;

            Padding headerBorderThickness = metrics.Header.BorderThickness;

            Size buttonSize = explorerBar.NavigationPaneExpansionButtonUIElementSize;
            // Each side is clamped to the header's button area height minus 2. For example, a
            // 20x20 button in an 18-pixel area becomes 16x16.
            buttonSize.Width = Math.Min(buttonSize.Width, headerButtonRect.Height - 2);
            buttonSize.Height = Math.Min(buttonSize.Height, headerButtonRect.Height - 2);

            Rectangle buttonRect = headerRect;
            // The button's right edge sits inside the border thickness plus the padding. For
            // example, header right 200, border 1, padding 2 and width 16 give X = 181.
            buttonRect.X = buttonRect.Right - (headerBorderThickness.Right + navigationPaneExpansionButtonPadding + buttonSize.Width);

            // Center the button vertically
            buttonRect.Y += headerRect.Height / 2;
            buttonRect.Y -= buttonSize.Height / 2;

            buttonRect.Size = buttonSize;

            expansionButtonElement.Rect = buttonRect;
        }

        #endregion // PositionNavigationPaneExpansionButtonUIElement

        #endregion // Navigation Pane Support

        #region Navigation Pane HeaderAccessibilityObject Support

        /// <summary>
        /// Gets whether this element supports accessibility
        /// </summary>
        public override bool IsAccessibleElement
        {
            // Always true, so every header participates in accessibility; AccessibilityInstance
            // decides which object it exposes.
            get { return true; }
        }

        #endregion Navigation Pane HeaderAccessibilityObject Support

        #region INotificationBadge Members

        /// <summary>
        /// Specifies the Group to use for notifications
        /// </summary>
        protected override INotificationBadgeProvider NotificationBadgeProvider
        {
            // The group provides the notification badges drawn on its header.
            get { return this.Group; }
        }

        #endregion // INotificationBadge Members

        #region UIA

        #region UIAutomationProvider

        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The provider comes from the group's selected group header stub. UIAutomationProvider
            // calls this method on each read, so nothing is cached on this element.
            return this.Group.GetSelectedGroupHeaderUiaProviderStub().Provider;
        }


        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                return this.CreateUIAutomationProvider();
            }
        }

        #endregion //UIAutomationProvider

        #region IsUiaElement

        /// <summary>
        /// A header is exposed to UI Automation only in Outlook navigation pane style, only outside
        /// a NavigationGroupHeaderAreaUIElement, and only while its group is selected.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                // By default, only show header elements in Outlook style.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle == false)
                    return false;

                bool result = false;
                UIElement navigationGroupHeaderAreaElement = this.GetAncestor(typeof(NavigationGroupHeaderAreaUIElement));

                if (navigationGroupHeaderAreaElement == null)
                    result = true;

                // Only return header element when the from the selected group.
                return result && this.Group.Selected;
            }
        }

        #endregion //IsUiaElement

        #endregion // UIA
    }
}
