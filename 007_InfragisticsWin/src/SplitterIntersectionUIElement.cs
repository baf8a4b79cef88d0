/*
 * Places a small square element where a vertical and a horizontal splitter cross, so that dragging
 * it moves both splitters at once. Initialize binds the element to the two splitters and
 * subscribes to their ElementAdjusted events, and each such event recomputes this element's
 * rectangle from theirs. A drag is split into a horizontal part for the left-right splitter and a
 * vertical part for the up-down splitter. Range, hit-test and cursor queries are answered by the
 * splitter that owns each direction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    public class SplitterIntersectionUIElement : AdjustableUIElement
    {
        public SplitterIntersectionUIElement(UIElement parent, SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter)
            : base(parent, true, true)
        {
            if (parent is null)
                throw new ArgumentNullException();

            Initialize(leftRightAdjustmentSplitter, upDownAdjustmentSplitter);
        }

        /// <summary>
        /// Can be called again to rebind: handlers on the previous pair are removed before the new
        /// pair is stored, so the old splitters stop moving this element. The splitters must share
        /// an ancestor element, otherwise InvalidOperationException is thrown before any state
        /// changes. The position is synchronized before subscribing, so the rectangle is valid at
        /// once.
        /// </summary>
        public void Initialize(SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter)
        {
            UIElement commonAncestor = UIElement.GetCommonAncestor(leftRightAdjustmentSplitter, upDownAdjustmentSplitter);

            if (commonAncestor is null)
                throw new InvalidOperationException();

            if (this.leftRightAdjustmentSplitter != null)
                this.leftRightAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler(OnElementAdjusted);

            if (this.upDownAdjustmentSplitter != null)
                this.upDownAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler(OnElementAdjusted);

            this.leftRightAdjustmentSplitter = leftRightAdjustmentSplitter;
            this.upDownAdjustmentSplitter = upDownAdjustmentSplitter;
            this.SynchronizePositionWithSplitters();

            this.leftRightAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler(this.OnElementAdjusted);
            this.upDownAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler(OnElementAdjusted);
        }

        /// <summary>
        /// The sender is ignored, so a notification from either splitter triggers the same resync.
        /// </summary>
        private void OnElementAdjusted(object sender, UIElementAdjustedEventArgs e)
        {
            this.OnElementAdjusted(e);
        }
        
        public void OnElementAdjusted(UIElementAdjustedEventArgs e)
        {
            this.SynchronizePositionWithSplitters();
        }

        /// <summary>
        /// Takes the column from the left-right splitter and the row from the up-down splitter,
        /// giving the square where they overlap; for example, (100, 0, 7, 300) and (0, 150, 400, 7)
        /// give (100, 150, 7, 7).
        /// </summary>
        private void SynchronizePositionWithSplitters()
        {
            Rectangle leftRightSplitterRect = this.leftRightAdjustmentSplitter.Rect;
            Rectangle upDownSplitterRect = this.upDownAdjustmentSplitter.Rect;
            this.Rect = new Rectangle(leftRightSplitterRect.Left, upDownSplitterRect.Top, leftRightSplitterRect.Width, upDownSplitterRect.Height);
        }

        /// <summary>
        /// A delta of (5, -3) moves the left-right splitter by (5, 0) and the up-down splitter by
        /// (0, -3). SplitterUIElement.ApplyAdjustment only offsets its stored rectangle without
        /// notifying, so the OnElementAdjusted calls after both adjustments are what report each
        /// move.
        /// </summary>
        public override void ApplyAdjustment(Point delta)
        {
            Point movement = new Point(delta.X, 0);
            Point movement2 = new Point(0, delta.Y);

            this.leftRightAdjustmentSplitter.ApplyAdjustment(movement);
            this.upDownAdjustmentSplitter.ApplyAdjustment(movement2);

            this.leftRightAdjustmentSplitter.OnElementAdjusted(movement);
            this.upDownAdjustmentSplitter.OnElementAdjusted(movement2);
        }

        /// <summary>
        /// Supplies the back color only when it was requested, clearing the flag so that property
        /// counts as resolved.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            return this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point);
        }

        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            return this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint(point);
        }

        /// <summary>
        /// Starts from the left-right splitter's range, then overwrites only the up/down limits and
        /// bar with the up-down splitter's values.
        /// </summary>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            this.leftRightAdjustmentSplitter.GetAdjustmentRange(point, out range);

            UIElementAdjustmentRangeParams upDownRange;
            this.upDownAdjustmentSplitter.GetAdjustmentRange(point, out upDownRange);

            range.maxDeltaUp = upDownRange.maxDeltaUp;
            range.maxDeltaDown = upDownRange.maxDeltaDown;
            range.upDownAdjustmentBar = upDownRange.upDownAdjustmentBar;
        }

        public override bool PointInAdjustableArea(Point point)
        {
            return this.PointInElement(point);
        }

        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Rectangle rect = this.Rect;

            // Thickness is 1 in flat mode and 2 otherwise; each corner gets a box twice that size
            // centered on it, with only its two inward-facing sides drawn. With thickness 2 and
            // rect (100, 150, 7, 7), the top-left box is (98, 148, 4, 4).
            int borderThickness = drawParams.ControlElement.UltraControl.IsFlatMode ? 1 : 2;
            int boxSize = 2 * borderThickness;

            drawParams.DrawBorders(
                UIElementBorderStyle.Inset,
                Border3DSide.Right | Border3DSide.Bottom,
                drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Left - borderThickness, rect.Top - borderThickness, boxSize, boxSize),
                rect);

            drawParams.DrawBorders(
                UIElementBorderStyle.Inset,
                Border3DSide.Left | Border3DSide.Bottom,
                drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Right - borderThickness, rect.Top - borderThickness, boxSize, boxSize),
                rect);

            drawParams.DrawBorders(
                UIElementBorderStyle.Inset,
                Border3DSide.Left | Border3DSide.Top,
                drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Right - borderThickness, rect.Bottom - borderThickness, boxSize, boxSize),
                rect);

            drawParams.DrawBorders(
                UIElementBorderStyle.Inset,
                Border3DSide.Top | Border3DSide.Right,
                drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Left - borderThickness, rect.Bottom - borderThickness, boxSize, boxSize),
                rect);
        }

        /// <summary>
        /// SizeAll when both splitters accept the point, VSplit for left-right only, HSplit for
        /// up-down only, and null when neither does.
        /// </summary>
        public override System.Windows.Forms.Cursor GetAdjustableCursor(Point point)
        {
            if (this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint(point))
            {
                if (this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point))
                    return StyleUtilities.GetCursor(this, RoleState.Normal, Cursors.SizeAll);
                else
                    return StyleUtilities.GetCursor(this, RoleState.Normal, Cursors.VSplit);
            }
            else if (this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point))
                return StyleUtilities.GetCursor(this, RoleState.Normal, Cursors.HSplit);

            return null;
        }

        #region UIRole

        /// <summary>
        /// Returns the UI role set to this element (read-only)
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>The control's UIRole property can also be used to specify an overall role for all the elements of a control. For more information see the UIRole Topic.</para>
        /// </remarks>
        /// <seealso cref="UIRole"/>
        /// <seealso cref="UltraControlBase.UIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Created on first access and reused afterwards.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "SplitterBarIntersection");

                return this.roleCache.Role;
            }
        }
        private UIRoleCache roleCache;
        #endregion //UIRole

        /// <summary>
        /// Assigned only in Initialize; this one supplies the element's left and width, the other
        /// its top and height.
        /// </summary>
        private SplitterUIElement leftRightAdjustmentSplitter;
        private SplitterUIElement upDownAdjustmentSplitter;
    }
}
