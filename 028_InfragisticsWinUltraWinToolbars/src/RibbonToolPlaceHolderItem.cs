/*
 * Placeholder that holds a row of small-tool height with no width. Minimum equals preferred, and
 * the height is read from the ribbon metrics on each access, so there is no cache to reset. Create
 * sets the origin and both weights from its arguments.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonToolPlaceHolderItem : RibbonLayoutItemBase
    {
        private Ribbon ribbon;

        internal RibbonToolPlaceHolderItem(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        protected override Size MinimumSize
        {
            get { return this.PreferredSize; }
        }

        protected override Size PreferredSize
        {
            // The height follows the current metrics, for example 22 if SmallGroupToolHeight is
            // 22.
            get { return new Size(0, this.ribbon.Metrics.SmallGroupToolHeight); }
        }

        protected internal override void ResetCachedSizes()
        {
        }

        internal static RibbonLayoutItemBase Create(Ribbon ribbon, int originX, int originY, float weightX, float weightY)
        {
            RibbonToolPlaceHolderItem ph = new RibbonToolPlaceHolderItem(ribbon);

            ph.Constraint.OriginX = originX;
            ph.Constraint.OriginY = originY;
            ph.Constraint.WeightX = weightX;
            ph.Constraint.WeightY = weightY;

            return ph;
        }
    }
}
