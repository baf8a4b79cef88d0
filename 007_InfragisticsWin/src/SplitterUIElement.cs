/*
 * Models a single splitter bar whose drag range is bounded by its parent element's rectangle.
 * Dragging offsets the stored rectangle directly and invalidates the parent, while assigning Rect
 * reports the location change through OnElementAdjusted. SplitterIntersectionUIElement relies on
 * both paths: it drives drags through ApplyAdjustment and listens for the adjustment
 * notifications.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    public class SplitterUIElement : AdjustableUIElement
    {
        /// <summary>
        /// The two flags passed to the base are always opposite, so a splitter built here adjusts
        /// in exactly one direction.
        /// </summary>
        public SplitterUIElement(UIElement parent, bool vertical)
            : base(parent, vertical, vertical == false)
        { }

        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            return SupportsUpDownAdjustments && this.PointInElement(point, false);
        }

        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            return SupportsLeftRightAdjustments && this.PointInElement(point, false);
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Raised;
            }
        }

        public override Border3DSide BorderSides
        {
            get
            {
                if (this.SupportsLeftRightAdjustments)
                {
                    if (this.SupportsUpDownAdjustments)
                        return Border3DSide.All;

                    return Border3DSide.Left | Border3DSide.Right;
                }

                return Border3DSide.Top | Border3DSide.Bottom;
            }
        }

        /// <summary>
        /// A new range leaves the limits of an unsupported direction at zero. For a parent (0, 0,
        /// 400, 300) and splitter (0, 150, 400, 7), up is -150 and down is 300 - 157 = 143; the bar
        /// is 400 wide, 4 high, placed at (0, 151).
        /// </summary>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            range = new UIElementAdjustmentRangeParams();
            Rectangle splitterRect = this.Rect;
            Rectangle barRect = this.Parent.Rect;

            if (this.SupportsUpDownAdjustmentsFromPoint(point))
            {
                // The movable range is based on the parent's rectangle instead of the splitter.
                range.maxDeltaUp = barRect.Top - splitterRect.Top;
                range.maxDeltaDown = barRect.Bottom - splitterRect.Bottom;

                range.upDownAdjustmentBar.Width = barRect.Width;
                range.upDownAdjustmentBar.Height = splitterRect.Height - 3;
                range.upDownAdjustmentBar.Offset(barRect.Left, splitterRect.Top + 1);
            }

            if (this.SupportsLeftRightAdjustmentsFromPoint(point))
            {
                // The movable range is based on the parent's rectangle instead of the splitter.
                range.maxDeltaLeft = barRect.Left - splitterRect.Left;
                range.maxDeltaRight = barRect.Right - splitterRect.Right;

                range.leftRightAdjustmentBar.Height = barRect.Height;
                range.leftRightAdjustmentBar.Width = splitterRect.Width - 3;
                range.leftRightAdjustmentBar.Offset(splitterRect.Left + 1, barRect.Top + 1);
            }
        }

        public override bool PointInAdjustableArea(Point point)
        {
            return this.PointInElement(point, false);
        }

        /// <summary>
        /// The setter computes the location change before assigning, so moving from (100, 0) to
        /// (110, 0) reports (10, 0); size changes are not part of the delta.
        /// </summary>
        public override Rectangle Rect
        {
            get
            {
                return this.rectValue;
            }
            set
            {
                Rectangle previousRect = this.Rect;

                Point delta = new Point(value.Left - previousRect.Left, value.Top - previousRect.Top);
                base.Rect = value;

                this.OnElementAdjusted(delta);
            }
        }

        public override System.Windows.Forms.Cursor GetAdjustableCursor(Point point)
        {
            if (this.SupportsLeftRightAdjustmentsFromPoint(point))
                return StyleUtilities.GetCursor(this, RoleState.Normal, Cursors.VSplit);
            else if (this.SupportsUpDownAdjustmentsFromPoint(point))
                return StyleUtilities.GetCursor(this, RoleState.Normal, Cursors.HSplit);

            return null;
        }

        /// <summary>
        /// Writes rectValue rather than Rect, so no OnElementAdjusted notification is raised here;
        /// callers must report the move themselves.
        /// </summary>
        public override void ApplyAdjustment(Point delta)
        {
            Rectangle rect = this.Rect;
            rect.Offset(delta);
            this.rectValue = rect;

            this.Parent.Invalidate(false);
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        public virtual int DefaultThickness
        {
            get
            {
                return 7;
            }
        }
        
        public override UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "SplitterBar");

                return this.roleCache.Role;
            }
        }

        private UIRoleCache roleCache;
    }
}
