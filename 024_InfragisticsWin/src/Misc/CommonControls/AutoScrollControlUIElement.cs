/*
 * Lays out an auto-scroll panel's scroll bars as child elements of a control element and carves
 * the space they take out of a shared work rectangle passed by reference. PositionScrollBars is
 * the entry point: it places the corner piece, then the vertical bar, then the horizontal bar, and
 * each step shrinks the rectangle the next one uses. Elements are pulled from the previous child
 * collection and reinitialized when present, so a re-layout reuses them instead of creating new
 * ones.
 */
#region Using directives

using System.Windows.Forms;

using System.Drawing;

using Infragistics.Win.Misc;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.UltraWinScrollBar;

#endregion // Using directives

namespace Infragistics.Win.Misc.CommonControls
{
    /// <summary>
    /// A UI Element that allows wiring of autoscroll
    /// </summary>
    public abstract class AutoScrollControlUIElement : ControlUIElementBase
    {
        #region Constructor

        internal AutoScrollControlUIElement(Control control, IUltraControl ultraControl)
            : base(control, ultraControl)
        {
        }

        #endregion Constructor

        #region Methods


        #region PositionHorizontalScrollBar

        /// <summary>
        /// Docks the horizontal bar along the bottom of workRect across its current width and then
        /// removes that strip from workRect's height.
        /// </summary>
        internal void PositionHorizontalScrollBar(AutoScrollContainerPanel container, ref Rectangle workRect, UIElementsCollection oldElements)
        {
            ScrollBarInfo info = container.GetHorizontalScrollbarInfo();
            // With no scroll bar info nothing is added and workRect stays unchanged, so callers'
            // remaining layout keeps the full area.
            if (null == info)
                return;

            Infragistics.Win.AppStyling.ComponentRole role = container.Owner.ControlElement != null ? container.Owner.ControlElement.ComponentRole : null;

            // Use device pixels for the scroll bar size.
            ScrollBarLook look = info.GetScrollBarLookIfAllocated();
            int hsbHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved(look, role) ;

            // Get the existing horizontal scroll bar element, if one exists.
            HorizontalScrollBarUIElement hScrollBar = (HorizontalScrollBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(HorizontalScrollBarUIElement), true);
            // Reusing the extracted element keeps its state across layouts; Initialize rebinds it
            // to the current info.
            if (hScrollBar == null)
                hScrollBar = new HorizontalScrollBarUIElement(this, info);
            else
                hScrollBar.Initialize(info);

            hScrollBar.Rect = new Rectangle(workRect.X, workRect.Bottom - hsbHeight,
                                            workRect.Width, hsbHeight);
            this.ChildElements.Add(hScrollBar);

            // After this, workRect is the area left for content, e.g. 200x100 with a 17-pixel bar
            // becomes 200x83.
            workRect.Height -= hsbHeight;
        }

        #endregion // PositionHorizontalScrollBar

        #region PositionScrollBars

        /// <summary>
        /// Order matters: the vertical bar runs first and narrows workRect, so the horizontal bar
        /// placed afterwards spans only the remaining width and the two never overlap.
        /// </summary>
        internal void PositionScrollBars(AutoScrollContainerPanel container, ref Rectangle workRect, bool verticalScrollbarVisible, bool horizontalScrollbarVisible, UIElementsCollection oldElements)
        {
            // The corner piece fills the square where both bars meet; it is only needed when both
            // are shown.
            if (horizontalScrollbarVisible && verticalScrollbarVisible)
            {
                ScrollbarIntersectionUIElement scUIElement =
                     (ScrollbarIntersectionUIElement)UIElement.ExtractExistingElement(oldElements,
                        typeof(ScrollbarIntersectionUIElement), true);

                if (scUIElement == null)
                    scUIElement = new ScrollbarIntersectionUIElement(this);

                // Element rects are specified in device pixels.
                int horizontalScrollBarHeight;
                int verticalScrollbarWidth;
                // Without a container the sizes fall back to the system scroll bar metrics instead
                // of the styled look.
                if (container != null)
                {
                    ScrollBarInfo vScrollBarInfo = container.GetVerticalScrollbarInfo();
                    ScrollBarLook sbLook = vScrollBarInfo != null ? vScrollBarInfo.GetScrollBarLookIfAllocated() : null;
                    Infragistics.Win.AppStyling.ComponentRole role = container.Owner.ControlElement != null ? container.Owner.ControlElement.ComponentRole : null;

                    horizontalScrollBarHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved(sbLook, role);
                    verticalScrollbarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(sbLook, role);
                }
                else
                {
                    horizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
                    verticalScrollbarWidth = SystemInformation.VerticalScrollBarWidth;
                }

                // Computed from the unshrunk workRect; for 0,0,200x100 with 17-pixel bars the
                // corner is at (183,83) sized 17x17.
                Rectangle scRect = new Rectangle(
                    workRect.Right - verticalScrollbarWidth, workRect.Bottom - horizontalScrollBarHeight,
                    verticalScrollbarWidth, horizontalScrollBarHeight);

                scUIElement.Rect = scRect;
                this.ChildElements.Add(scUIElement);
            }

            if (verticalScrollbarVisible)
                this.PositionVerticalScrollBar(container, ref workRect, horizontalScrollbarVisible, oldElements);

            if (horizontalScrollbarVisible)
                this.PositionHorizontalScrollBar(container, ref workRect, oldElements);
        }

        #endregion // PositionScrollBars

        #region PositionVerticalScrollBar

        /// <summary>
        /// Docks the vertical bar on the right edge, or the left edge for right-to-left controls,
        /// and removes its width from workRect.
        /// </summary>
        internal void PositionVerticalScrollBar(AutoScrollContainerPanel container, ref Rectangle workRect, bool horizontalScrollbarVisible, UIElementsCollection oldElements)
        {
            ScrollBarInfo info = container.GetVerticalScrollbarInfo();
            if (null == info)
                return;

            ScrollBarLook look = info.GetScrollBarLookIfAllocated();
            // As in the horizontal case, the role is null when there is no control element.
            Infragistics.Win.AppStyling.ComponentRole role = container.Owner.ControlElement != null ? container.Owner.ControlElement.ComponentRole : null;

            // Use device pixels for the scroll bar sizes.
            int hsbHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved(look, role);
            int vsbWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(look, role);

            // Get the existing vertical scroll bar element, if one exists.
            VeritcalScrollBarUIElement vScrollBar = (VeritcalScrollBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(VeritcalScrollBarUIElement), true);
            if (vScrollBar == null)
                vScrollBar = new VeritcalScrollBarUIElement(this, info);
            else
                vScrollBar.Initialize(info);

            Control control = this.Control;
            // For 0,0,200x100 with 17-pixel bars and a horizontal bar shown, the bar is at (183,0)
            // sized 17x83, or at (0,0) in right-to-left.
            vScrollBar.Rect = new Rectangle(
                control.RightToLeft == RightToLeft.Yes ? workRect.Left : workRect.Right - vsbWidth,
                workRect.Y, 
                vsbWidth,
                workRect.Height - (horizontalScrollbarVisible ? hsbHeight : 0));
            this.ChildElements.Add(vScrollBar);

            // In right-to-left the bar occupies the left strip, so the content area starts after
            // it; for the example workRect becomes 17,0,183x100.
            if (control.RightToLeft == RightToLeft.Yes)
                workRect.X += vsbWidth;
            workRect.Width -= vsbWidth;
        }

        #endregion // PositionVerticalScrollBar


        #endregion // Methods
    }
}
