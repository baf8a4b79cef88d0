/*
 * Zero-sized layout item that exists only for its constraint. The factory methods build fillers
 * that take spare space either horizontally (WeightX 1) or vertically (WeightY 1) at a given
 * column origin.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonPlaceholderLayoutItem : RibbonLayoutItemBase
    {
		public RibbonPlaceholderLayoutItem()
		{
		}

        protected override Size MinimumSize
        {
            // Zero minimum and preferred sizes mean the item takes space only through its weights.
            get { return new Size(0, 0); }
        }

        protected override Size PreferredSize
        {
            get { return new Size(0, 0); }
        }

        protected internal override void ResetCachedSizes()
        {
        }

        internal static RibbonLayoutItemBase CreateHorizontalFillPlaceholder(int originX)
        {
            RibbonLayoutItemBase item = new RibbonPlaceholderLayoutItem();

			item.Constraint.WeightX = 1;
            item.Constraint.OriginX = originX;

            return item;
        }

        internal static RibbonLayoutItemBase CreateHorizontalFillPlaceholder()
        {
            // The parameterless overload forwards -1 as OriginX.
            return CreateHorizontalFillPlaceholder(-1);
        }

        internal static RibbonLayoutItemBase CreateVerticalFillPlaceholder(int originX)
        {
            RibbonLayoutItemBase item = new RibbonPlaceholderLayoutItem();

            // The vertical filler also sets OriginX, not OriginY, so it is placed by column like
            // the horizontal one.
            item.Constraint.OriginX = originX;
            item.Constraint.WeightY = 1;

            return item;
        }
    }
}
