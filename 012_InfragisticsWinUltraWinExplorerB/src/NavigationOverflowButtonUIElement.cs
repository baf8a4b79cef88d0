using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Element for the overflow buttons in an <see cref="UltraExplorerBarGroup"/>'s <see cref="NavigationPane"/>.
    /// </summary>
    public class NavigationOverflowButtonUIElement : UIElement, IToolTipItem
    {
        #region Member Variables

        /// <summary>
        /// Set on enter and leave and recomputed while dragging with the left button; the image
        /// child reads it for its hover look.
        /// </summary>
        private bool isMouseOver = false;

        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="NavigationOverflowButtonUIElement"/> instance.
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="group">The group to which the button is related.</param>
        public NavigationOverflowButtonUIElement(UIElement parent, UltraExplorerBarGroup group) : base( parent )
        {
            this.Initialize(group);
        }
        #endregion //Constructor

        #region BaseClass Overrides

        #region ClipSelf

        /// <summary>
        /// Indicates whether the element should clip its own contents.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }

        #endregion // ClipSelf

        #region Cursor


        /// <summary>
        /// Returns the mouse cursor that should be displayed when the mouse is over the item.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                // A disabled bar keeps the default cursor at run time, but at design time the hand
                // cursor is always shown.
                if ( !this.ExplorerBar.Enabled && this.ExplorerBar.IsDesignMode == false )
                    return base.Cursor;

                return System.Windows.Forms.Cursors.Hand;
            }
        }
        #endregion // Cursor			

        #region DrawFocus
        /// <summary>
        /// Responsible for drawing the focus rect.
        /// </summary>
        /// <param name="drawParams">Params for drawing</param>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawFocusRectangle(this.RectInsideBorders);
        }
        #endregion //DrawFocus

        #region DrawsFocusRect

        /// <summary>
        /// Indicates whether this element or one of its descendants should 
        /// draw the focus rectangle.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                if (this.ExplorerBar == null)
                    return false;

                // Only the button for the active group shows focus, and only while the bar itself
                // has focus.
                if (this.ExplorerBar.Focused &&
                    this.ExplorerBar.ActiveGroup == this.Group)
                    return true;

                return false;
            }
        }

        #endregion // DrawsFocusRect

        #region InitAppearance
        /// <summary>
        /// Called to initialize an appearance object.
        /// </summary>
        /// <param name="appearance">The appearance object that is getting initialized.</param>
        /// <param name="requestedProps">The requested appearance properties that need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.Group != null)
                this.Group.ResolveNavigationOverflowButtonAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region OnClick
        /// <summary>
        /// Does default click processing which corresponds to collapsing/expanding the group.
        /// </summary>
        protected internal override void OnClick()
        {
            if (this.Group != null)
                Group.DoHeaderClick(); 
        }
        #endregion //OnClick 

        #region OnMouseDown
        /// <summary>
        /// Called when a mouse down occurs on this element.
        /// </summary>
        /// <param name="e">Mouse event args</param>
        /// <param name="adjustableArea">Adjustable area.</param>
        /// <param name="captureMouseForElement">An UIElement</param>
        /// <returns>True if down was processed, false otherwise.</returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The customize button passes a null group, so it skips all of this block and falls to
            // the base handler.
            if (this.Group != null)
            {
                // The mouse down on the quick custom button was activating the lower group
                // because that button is a child of the bottom group and we were activating
                // the group on the mouse down.
                //
                if (!(this is NavigationOverflowQuickCustomizeButtonUIElement) && 
                    (e.Button & MouseButtons.Left) == MouseButtons.Left && 
                    this.Group.EnabledResolved)
                    this.ExplorerBar.ActiveGroup = this.Group;

                // One of the reasons the menus didn't show up all the time was
                // because we didn't capture the mouse so the mouse down didn't
                // get processed if this was not the active group since we are 
                // childs of the navigation pane and we don't capture the mouse.
                //
                this.Group.lastMouseButtonDownOnHeader = e.Button;

                // Capturing the mouse makes the mouse up and click come back to this element even
                // if the pointer has moved off it.
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    captureMouseForElement = this;
                    // Dirtying the siblings repaints the pressed look right away.
                    this.Parent.DirtyChildElements(true);
                    return true;
                }

                // otherwise, invoke the base implementation which does default dragging and such
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }
            else
                return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }
        #endregion //OnMouseDown

        #region OnMouseEnter
        /// <summary>
        /// Called when the mouse moves over the element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            this.isMouseOver = true;

            base.OnMouseEnter();
            this.Parent.DirtyChildElements(true);
        }
        #endregion // OnMouseEnter

        #region OnMouseLeave
        /// <summary>
        /// Called when the mouse moves away from the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            this.isMouseOver = false;

            // For a button tied to a group, leave is ignored once the group or its bar is gone,
            // which avoids repainting a detached element.
            if (this.HasAssociatedGroup)
            {
                UltraExplorerBarGroup group = this.Group;

                if (group == null || group.ExplorerBar == null)
                    return;
            }

            base.OnMouseLeave();
            this.Parent.DirtyChildElements(true);
        }
        #endregion // OnMouseLeave

        #region OnMouseMove
        /// <summary>
        /// Called when a mouse movement occurs on this element and no other element has managed to grab it
        /// </summary>
        /// <param name="e">The mouse event data</param>
        protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // The action appears to have been performed before the mouse up
            // is processed (so in the immediate drop mode) when you are still
            // over the element. 
            //
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                Point pt = new Point(e.X, e.Y);
                this.isMouseOver = this.Rect.Contains(pt);
                this.Parent.DirtyChildElements(true);
            }

            base.OnMouseMove(e);
        }
        #endregion //OnMouseMove

        #region OnMouseUp
        /// <summary>
        /// Called when a mouse up occurs on this element.
        /// </summary>
        /// <param name="e">Mouse event args</param>
        /// <returns>True if up was processed, false otherwise.</returns>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e) 
        {
            // This automatically comes in when the user presses the context key on the keyboard
            // He probably would not expect to see another context menu appear after this so 
            // let's not show if we have an explorer bar that is not in design mode.
            //
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right &&
                this.ExplorerBar.IsDesignMode == false)
            {
                // A right click opens the navigation context menu for this group and is marked
                // handled, so the base handler does not also run.
                this.ExplorerBar.ShowNavigationContextMenu(this.Group, NavigationPaneClickArea.OverflowButton);
                return true;
            }

            if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
                this.Parent.DirtyChildElements( true );

            return base.OnMouseUp(e); 
        }
        #endregion //OnMouseUp

        #region UIRole

        /// <summary>
        /// Returns the assigned UIRole for the element (read-only)
        /// </summary>
        /// <value>
        /// <p class="body"><b>UltraExplorerBar's</b> UI Element's UIRole property return values' purpose is to just enforce validation within the UIRole collection editor.</p>
        /// </value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.ExplorerBar, StyleUtils.Role.NavigationOverflowButton); }
        }
        #endregion //UIRole

        #endregion // BaseClass Overrides

        #region Methods

        #region Initialize
        internal void Initialize(UltraExplorerBarGroup group)
        {
            // The group is stored as the primary context and the Group property reads it back from
            // there, so a reused element fully switches groups here.
            this.PrimaryContext = group;

            // Tooltips are wired only for groups that allow them, plus the customize button, which
            // has no group. A null group on a plain button gets no tooltip.
            if (group != null && group.SettingsResolved.ShowToolTips ||
                group == null && this is NavigationOverflowQuickCustomizeButtonUIElement  )
                this.ToolTipItem = this;
            else
                this.ToolTipItem = null;
        }
        #endregion // Initialize

        #region ShouldScaleImage
        /// <summary>
        /// Returns true only to shrink a larger image to the small size or to enlarge an image no
        /// bigger than small to the large size. Any other size pair is drawn unscaled.
        /// </summary>
        internal bool ShouldScaleImage(Size imageSize, Size requiredSize)
        {
            if (imageSize == requiredSize)
                return false;

            // For example, with small 16x16 a 32x32 image is scaled down, but 32x8 is not because
            // both sides must exceed the small size.
            if (requiredSize == this.ExplorerBar.ImageSizeSmall)
                if (imageSize.Width > this.ExplorerBar.ImageSizeSmall.Width)
                    if (imageSize.Height > this.ExplorerBar.ImageSizeSmall.Height)
                        return true;

            if (requiredSize == this.ExplorerBar.ImageSizeLarge)
                if (imageSize.Width <= this.ExplorerBar.ImageSizeSmall.Width)
                    if (imageSize.Height <= this.ExplorerBar.ImageSizeSmall.Height)
                        return true;

            return false;
        }
        #endregion // ShouldScaleImage
        #endregion // Methods

        #region Base Class Overrides
        #region PositionChildElements

        /// <summary>
        /// Positions child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection childElements = this.ChildElements;

            // The old children are kept for reuse, as in the button area layout.
            this.childElementsCollection = null;

            // get the content area
            Rectangle rectContentArea = this.RectInsideBorders;

            // get the button area
            Rectangle rectButtonArea = Rectangle.Empty;

            // determine the image to display
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image |
                AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign;			

            Image image = null;

            if (this is NavigationOverflowQuickCustomizeButtonUIElement)
                image = this.ExplorerBar.NavigationOverflowQuickCustomizeImageResolved;
            else
            {
                // Only the image and alignment properties are requested, so other appearance
                // values are not resolved here.
                this.Group.ResolveNavigationOverflowButtonAppearance(ref appearance, ref requestedProps);

                if (appearance.Image != null)
                    image = appearance.GetImage(this.Group.NavigationOverflowButtonImageList);

                // If the group appearance gives no image, the bar's default overflow image is
                // used.
                if (image == null)
                    image = this.ExplorerBar.DefaultNavigationOverflowButtonImage;
            }

            // With no image at all, the button keeps no children, since the collection was already
            // cleared.
            if (image == null)
                return;

            // create the image element
            NavigationOverflowButtonImageUIElement navOverflowImage = UIElement.ExtractExistingElement(childElements, typeof(NavigationOverflowButtonImageUIElement), true) as NavigationOverflowButtonImageUIElement;

            if (navOverflowImage == null)
                navOverflowImage = new NavigationOverflowButtonImageUIElement(this, image);
            else
                navOverflowImage.Image = image;

            navOverflowImage.Scaled = this.ShouldScaleImage(image.Size, this.ExplorerBar.NavigationOverflowButtonImageSize);
            navOverflowImage.CenterImage = true;
            UltraExplorerBarUtility.ApplyTransparentColor(navOverflowImage, this.ExplorerBar.ImageTransparentColor);

            // calculate the image size
            rectButtonArea = rectContentArea;

            if (this is NavigationOverflowQuickCustomizeButtonUIElement)
            {
                // The image box is the image plus its padding, capped by the content minus the
                // button padding. For example, a 16 wide image with padding 4 in a 30 wide area
                // with padding 6 gives min(24, 20), so the box is 20 wide.
                rectButtonArea.Width = Math.Min(rectContentArea.Width - ExplorerBar.Metrics.NavigationPane.NavigationOverflowQuickCustomizeButtonPaddingHorzTotal,
                    image.Width + ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonImagePaddingHorzTotal); 
                rectButtonArea.Height = Math.Min(rectContentArea.Height - ExplorerBar.Metrics.NavigationPane.NavigationOverflowQuickCustomizeButtonPaddingVertTotal,
                    image.Height + ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonImagePaddingVertTotal);
            }
            else
            {
                rectButtonArea.Width = Math.Min(rectContentArea.Width - ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonPaddingHorzTotal,
                    image.Width + ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonImagePaddingHorzTotal); 
                rectButtonArea.Height = Math.Min(rectContentArea.Height - ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonPaddingVertTotal,
                    image.Height + ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonImagePaddingVertTotal);
            }

            // This centers the box in the content area. A 20 wide box in a 30 wide area starts 5
            // pixels in; odd leftovers round toward the left or top.
            rectButtonArea.X += (rectContentArea.Width - rectButtonArea.Width) / 2;
            rectButtonArea.Y += (rectContentArea.Height - rectButtonArea.Height) / 2;
            navOverflowImage.Rect = rectButtonArea;


            this.ChildElements.Add(navOverflowImage);
        }
        #endregion // PositionChildElements
        #endregion // Base Class Overrides

        #region Properties

        #region ExplorerBar
        /// <summary>
        /// Returns the containing <see cref="UltraExplorerBar"/>
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get
            {
                return this.Control as UltraExplorerBar;
            }
        }
        #endregion // ExplorerBar

        #region Group
        /// <summary>
        /// Returns the associated <see cref="UltraExplorerBarGroup"/> if there is one.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get { return this.PrimaryContext as UltraExplorerBarGroup; }
        }
        #endregion // Group

        #region IsMouseOver
        /// <summary>
        /// Indicates whether the mouse is currently over this element at the mouse move. (read-only)
        /// </summary>
        public bool IsMouseOver
        {
            get { return this.isMouseOver; }
        }
        #endregion // IsMouseOver

        #region ToolTipLocation
        internal Point ToolTipLocation
        {
            get
            {
                // The tooltip is placed 20 pixels below the current cursor position, so it does
                // not sit under the pointer.
                Point point = System.Windows.Forms.Cursor.Position;
                point.Offset(0, 20);
                return point;
            }
        }
        #endregion // ToolTipLocation

        /// <summary>
        /// Determines of the button is associated with an <see cref="UltraExplorerBarGroup"/>
        /// </summary>
        internal virtual bool HasAssociatedGroup
        {
            get { return true; }
        }
        #endregion // Properties

        #region IToolTipItem Members
        /// <summary>
        /// A tooltip request for a disabled group, or one whose settings hide tooltips, returns the
        /// info unchanged with no text and no location.
        /// </summary>
        ToolTipInfo IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
        {
            if (this is NavigationOverflowQuickCustomizeButtonUIElement)
                toolTipInfo.ToolTipText = SR.GetString("NavigationQuickCustomizeButton_Tooltip");
            else
            {
                if (this.Group == null || !this.Group.EnabledResolved ||
                    !this.Group.SettingsResolved.ShowToolTips)
                    return toolTipInfo;
                toolTipInfo.ToolTipText = this.Group.ToolTipTextResolved;
            }
            toolTipInfo.Location = ToolTipLocation;
            return toolTipInfo;
        }
        #endregion // IToolTipItem Members

        #region IsAccessibleElement
        /// <summary>
        /// Returns a boolean indicating if this <see cref="UIElement"/> has a corresponding accessible object (read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns <b>true</b> since this element represents an accessible object which will be exposed to the system</p></remarks>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion //IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// Retrieves the associated AccessibleObject.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            // This reads Group without a null check, so it expects a button that has a group; the
            // customize subclass overrides it.
            get { return this.Group.OverflowButtonAccesibleObject; }
        }
        #endregion //AccessibilityInstance

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The button's provider is parented under the overflow area's stub, which is taken
            // from the bar's root automation stub.
            UltraExplorerBar.NavigationOverflowButtonAreaUiaProviderStub parent =
                ((UltraExplorerBar.UltraExplorerBarUIAProviderStub)UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider)).GetNavigationOverflowButtonAreaUiaProviderStub();

            return this.Group.GetNavigationOverflowButtonUiaProviderStub(parent).Provider;
        }

        #endregion //CreateUIAutomationProvider

        #region UIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            // Each read goes back through CreateUIAutomationProvider, which looks the provider up
            // on the group's stub.
            get { return this.CreateUIAutomationProvider(); }
        }

        #endregion //UIAutomationProvider

        #region IsUiaElement

        /// <summary>
        /// Returns true since this element represents an element defined within the Element Provider Model.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        #endregion //IsUiaElement
    }
}
