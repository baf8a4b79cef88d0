using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
    #region ValueListDropDownUIElement class

    /// <summary>
    /// UI element for the ValueListDropDown. Contains the element holding the value list items and, when needed, the vertical scrollbar.
    /// </summary>
    public class ValueListDropDownUIElement : ControlUIElementBase
    {
        /// <summary>
        /// owning control
        /// </summary>
        private ValueListDropDown owningControl;

        // The ultraControl paramater is used to pass in the 
        // owning ultracontrol, if any
        internal ValueListDropDownUIElement(ValueListDropDown owningControl,
                                            IUltraControl ultraControl)
            :
            base(owningControl, ultraControl)
        {
            this.owningControl = owningControl;
        }

        /// <summary>
        /// overwrite virtual property from ControlUIElementBase
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Office style owners get a rounded border; otherwise the border is solid.
                //
                // ------------------------------------------------------------
                IValueListOwner vlOwner = this.owningControl.ValueListOwner;
                // With no owner, the border is solid.
                if (null != vlOwner)
                {
                    if (vlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007 
                        || vlOwner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
                        || vlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010
                        || vlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013
                        )
                        return UIElementBorderStyle.Rounded1;
                }
                // ------------------------------------------------------------

                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// This is true only for a solid border on a control that supports themes, while a theme is
        /// active, and when the themed element is not transparent.
        /// </summary>
        private bool IsBorderThemed
        {
            get
            {
                // The border style of solid supports border themes. So we need to return 
                // false if we are drawing rounded border style.
                //
                if (UIElementBorderStyle.Rounded1 == this.BorderStyle)
                    return false;
                

                IUltraControl ultraControl = this.UltraControl;

                if (null == ultraControl || !ultraControl.SupportThemes || !XPThemes.IsThemeActive)
                    return false;

                // if the border is transparent then we'll return false
                AppearanceData appData = new AppearanceData();
                // This resolves through InitAppearance, so it matches how the border will actually
                // be drawn.
                AppearancePropFlags requestedProps = ValueListDropDownAppearanceManager.BorderPropFlags;

                // Add support for drawing borders transparently.
                //
                requestedProps |= AppearancePropFlags.ThemedElementAlpha;

                this.InitAppearance(ref appData, ref requestedProps);

                if (appData.ThemedElementAlpha == Alpha.Transparent)
                    return false;

                return true;
            }
        }

        // Added ability to draw borders using themes.
        // Added support for DrawTheme which is called first.
        //
        /// <summary>
        /// Called when draw element is called if the element theme is visible. If this method if overriden then it is necessary to override DrawBorders as well.
        /// </summary>
        /// <param name="drawParams">Structure that contains information that is useful during draw operations.</param>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            if (!this.IsBorderThemed)
                return false;

            // The back color and image background are drawn before the themed border so the border
            // is painted over them.
            this.DrawBackColor(ref drawParams);
            this.DrawImageBackground(ref drawParams);
            return XPThemes.TreeView.DrawBackground(true, ref drawParams, this.Rect, drawParams.InvalidRect);
        }

        /// <summary>
        /// overwrite virtual property from UIElement
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// overrideable used to initialize an AppearanceData structure. We get the owning control's appearance to merge with.
        /// </summary>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            IValueListOwner owner = owningControl.ValueListOwner;

            // Make sure that the Back Color and border appearance is still resolved
            // if the style is Office 2007.
            //
            // ----------------------------------------------------------------------
            if (owner != null
                && (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007
                    || owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
                    || owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010
                    || owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013))
            {
                // For Office-style owners, both the border and the background are resolved. Other
                // owners resolve only the border, and their background is forced transparent.
                requestedProps = requestedProps & (
                    ValueListDropDownAppearanceManager.BorderPropFlags
                    | ValueListDropDownAppearanceManager.BackgroundPropFlags
                    );
            }
            else
            // ----------------------------------------------------------------------
            {
                // Setting this before resolution marks the back color as set. Later steps,
                // including the Window fallback, then leave it transparent.
                appearance.BackColor = Color.Transparent;

                AppearancePropFlags propsToResolve = ValueListDropDownAppearanceManager.BorderPropFlags;

                requestedProps = requestedProps & propsToResolve;
            }

            this.owningControl.AppearanceManager.ResolveValueListAppearance(ref appearance, requestedProps);


            // Resolve appearance values to system values if not resolved yet.
            // This is to make it so user can set a system color which is not 3d
            // or do other such things with system appearance.
            //
            ValueListDropDownAppearanceManager.ResolveAppearanceUltimateDefaults(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Positions the item container element and, when needed, the vertical scrollbar.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection childElements = this.ChildElements;

            // This drops the cached child list before the children are rebuilt below, so later
            // reads see the new set.
            this.childElementsCollection = null;

            Rectangle availableRect = this.RectInsideBorders;

            // now see if we need a scroll bar
            bool needsVerticalScrollbar = this.owningControl.ScrollManager.NeedsVerticalScrollbar(availableRect.Height);

            // use the full available rect as the current region
            Rectangle dropDownRect = availableRect;

            // now if we need a scroll bar adjust the scroll area and then get a 
            // scrollbar element if we don't already have one
            int vertScrollbarWidth;
            if (null != this.owningControl)
            {
                ValueListDropDownScrollManager scrollMgr = this.owningControl.ScrollManager;
                if (null != scrollMgr)
                {
                    Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollLook = scrollMgr.HasVScrollBarInfo
                        ? scrollMgr.VScrollBarInfo.GetScrollBarLookIfAllocated()
                        : null;

                    // The width comes from the scrollbar look when one has been allocated.
                    // Otherwise it resolves through the component role.
                    vertScrollbarWidth = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollLook, this.owningControl.ComponentRole);
                }
                else
                    vertScrollbarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            else
                vertScrollbarWidth = SystemInformation.VerticalScrollBarWidth;

            // The item container is narrowed by the scrollbar width so the two do not overlap.
            if (needsVerticalScrollbar)
                dropDownRect.Width -= vertScrollbarWidth;

            // Existing child elements are reused when present, so the elements are not recreated
            // on every layout.
            ValueListItemContainerUIElement valueListItemContainer =
                UIElement.ExtractExistingElement(childElements, typeof(ValueListItemContainerUIElement), true) as ValueListItemContainerUIElement;

            // make sure we have a container and position it
            if (null == valueListItemContainer)
                valueListItemContainer = new ValueListItemContainerUIElement(this);

            valueListItemContainer.Rect = dropDownRect;
            this.ChildElements.Add(valueListItemContainer);


            // if we need a scroll bar then create one and position it
            if (needsVerticalScrollbar)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo vScrollBarInfo = this.owningControl.ScrollManager.VScrollBarInfo;
                Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement verticalScrollbar =
                    UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true)
                    as Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement;

                if (null == verticalScrollbar)
                    verticalScrollbar = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, vScrollBarInfo);

                Rectangle scrollbarRect = availableRect;

                scrollbarRect.Width = vertScrollbarWidth;
                // The scrollbar sits immediately to the right of the narrowed container and spans
                // the full available height.
                scrollbarRect.X = dropDownRect.Right; 
                                     
                verticalScrollbar.Rect = scrollbarRect;

                this.ChildElements.Add(verticalScrollbar);
            }
        }

        /// <summary>
        /// 	<para>Draws the backcolor of this UIElement.</para>
        /// </summary>
        /// <param name="drawParams">Contains info for the UIElement/parent-UIElement needed for drawing.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Make sure that the Back Color and border appearance is still resolved
            // if the style is Office 2007.
            //
            IValueListOwner dvlOwner = this.owningControl.ValueListOwner;            
            // Only Office-style owners draw a back color here. Other owners leave the area
            // unpainted, which matches the transparent back color set in InitAppearance.
            if (dvlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007
                || dvlOwner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
                || dvlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010
                || dvlOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013)
            {
                base.DrawBackColor( ref drawParams );
            }
        }

        /// <summary>
        /// 	<para>Draws the image background of this UIElement.</para>
        /// </summary>
        /// <param name="drawParams">Contains info for the UIElement/parent-UIElement needed for drawing.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Specifies whether the element supports automatic panning when in drag scrolling (mouse click/unclick and
        /// mouse doesn't have to be kept pressed down while dragging).
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                // Panning is offered only while the list needs a scrollbar for the current height.
                return this.owningControl.ScrollManager.NeedsVerticalScrollbar
                    (this.RectInsideBorders.Height);
            }
        }

        /// <summary>
        /// Derived classes that return true for the SupportVerticalMousePanning property should override this
        /// method. Called when the mouse is panned vertically in the element when in drag scrolling.
        /// </summary>
        /// <param name="delta">+1 when the mouse position is before the element, -1 when the mouse is after the
        /// element.</param>
        protected override void OnMousePanVertical(int delta)
        {
            if (0 != delta)
            {
                // The sign is inverted: a positive delta, with the mouse before the element,
                // scrolls by -1.
                int direction = delta > 0 ? -1 : 1;

                this.owningControl.ScrollManager.DoDragScroll(direction);
            }
        }

        /// <summary>
        /// Called when the element is no longer the active capture element.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // Any panning in progress is stopped so it does not continue after capture is lost.
            UIElement.StopPanning();
        }





        /// <summary>
        /// Returns the associated ComponentRole. This is used by the developer to customize the appearance of the component in a read-only way.
        /// Note: May return null if there is no associated ComponentRole for this class.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole { get { return base.GetUIRole("ValueList"); } }

        internal override TextRenderingMode TextRenderingMode
        {
            get
            {
                IValueListOwner owner = this.owningControl.ValueListOwner;

                
                
                // Text is rendered in the same mode as the owner control's main element, so the
                // list matches the editor. It falls back to the default when the owner has no such
                // element.
                IUltraControlElement elem = owner.Control as IUltraControlElement;
                if (null == elem)
                 return base.TextRenderingMode;

                ControlUIElementBase mainElem = elem.MainUIElement;
                if ( null != mainElem )
                    return mainElem.TextRenderingMode;

                return base.TextRenderingMode;
            }
        }

        /// <summary>
        /// 	<para>Indicates the reading order of textual content on the element.</para>
        /// </summary>
        /// <remarks>
        /// <p class="body">During draw events associated with the UIElement, this
        /// RightToLeft as returned by the UIElement may change based
        /// on context and any user interactivity that is occurring in the
        /// form or control. it is therefore NOT recommended that the
        /// constructors of UltraWinTree, UltraWintListView or
        /// Appearance Objects be used to derive the current RightToLeft
        /// values to be used by the application.</p>
        /// </remarks>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            get
            {
                return this.Control.RightToLeft;

            }
        }

        /// <summary>
        /// This exposes the protected RectangleIsScaledDown to other code in the assembly.
        /// </summary>
        internal bool ControlRectangeIsScaledDown    
        {
            get { return this.RectangleIsScaledDown; }
        }
    }
    #endregion  // ValueListDropDownUIElement class

    #region ValueListDropDownUltraControl
    /// <summary>
    /// This combines the drop-down and its owner. Mouse events go to both, while the look comes
    /// from the owner and selection and cursor come from the drop-down.
    /// </summary>
    internal class ValueListDropDownUltraControl : IUltraControl
    {
        private IUltraControl dropDownUltraControl;
        private IUltraControl ownerUltraControl;

        internal ValueListDropDownUltraControl(ValueListDropDown dropDown, IUltraControl ownerUltraControl)
        {
            this.dropDownUltraControl = dropDown;
            // With no owner, the drop-down stands in as its own owner, so every member can be
            // called without null checks.
            this.ownerUltraControl = null != ownerUltraControl ? ownerUltraControl : this.dropDownUltraControl;
        }

        #region IUltraControl Interface

        public void FireMouseEnterElement( UIElementEventArgs e )
        {
            this.dropDownUltraControl.FireMouseEnterElement( e );
            // The drop-down receives the event first, and the owner receives it second.
            this.ownerUltraControl.FireMouseEnterElement( e );
        }

        public void FireMouseLeaveElement( UIElementEventArgs e )
        {
            this.dropDownUltraControl.FireMouseLeaveElement( e );
            this.ownerUltraControl.FireMouseLeaveElement( e );
        }

        public bool IsFlatMode { get { return this.ownerUltraControl.IsFlatMode; } }
        public bool SupportThemes { get { return this.ownerUltraControl.SupportThemes; } }
        public IUIElementDrawFilter DrawFilter { get { return this.ownerUltraControl.DrawFilter; } }
        public IUIElementCreationFilter CreationFilter { get { return this.ownerUltraControl.CreationFilter; } }
        public IUIElementCursorFilter CursorFilter { get { return this.ownerUltraControl.CursorFilter; } }
        public Infragistics.Win.ISelectionManager SelectionManager { get { return this.dropDownUltraControl.SelectionManager; } }        
        public System.Windows.Forms.Cursor DefaultCursor { get { return this.dropDownUltraControl.DefaultCursor; } }

        public Infragistics.Win.AppStyling.ComponentRole ComponentRole 
        { 
            get 
            { 
                // If the owner is the same, then return null just so we don't
                // get the same component role a second time.
                if ( this.ownerUltraControl == this.dropDownUltraControl )
                    return null;

                return this.ownerUltraControl.ComponentRole; 
            } 
        }

        internal IUltraControl OwnerUltraControl
        {
            get { return this.ownerUltraControl; }
        }

        #endregion // IUltraControl Interface
    }
    #endregion // ValueListDropDownUltraControl
}
