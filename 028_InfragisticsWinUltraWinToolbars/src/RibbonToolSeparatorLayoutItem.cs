/*
 * Separator item with a fixed 8x4 size, where minimum equals preferred. Its constraint fills
 * horizontally, and it reports itself visible because the constructor sets that flag and nothing
 * here clears it.
 */
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonToolSeparatorLayoutItem : RibbonLayoutItemBase
    {
        private const int SeparatorWidth = 8;

        private bool visible;

        internal RibbonToolSeparatorLayoutItem()
        {
            this.visible = true;
			// Horizontal fill stretches the separator across its cell, beyond its 8 pixel width.
			this.Constraint.Fill = FillType.Horizontal;
        }

        protected override bool IsVisible
        {
            get { return this.visible; }
        }

        protected override Size MinimumSize
        {
            get { return new Size(SeparatorWidth, 4); }
        }

        protected override Size PreferredSize
        {
            get { return this.MinimumSize; }
        }

        protected internal override void ResetCachedSizes()
        {
        }
    }
}
