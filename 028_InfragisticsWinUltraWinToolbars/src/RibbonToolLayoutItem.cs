/*
 * Layout item that wraps a ribbon tool and caches the tool's preferred and minimum sizes. The
 * caches are rebuilt after ResetCachedSizes, or when the tool's shared metrics version or the
 * manager's tool metrics version differs from the values recorded at the last preferred-size
 * calculation. Preferred size starts from the tool's logical size, then applies any resolved width
 * and the ribbon's height rules. The minimum size is derived from the preferred size, and both
 * include SizeAdjustment.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonToolLayoutItem : RibbonLayoutItemBase
    {
        private ToolBase tool;
        private int toolMetricsVersion;
        private int toolbarsMetricsVersion;
        
        /// <summary>
        /// (-1, -1) marks a size as not yet computed; ResetCachedSizes writes it back into both
        /// caches.
        /// </summary>
        private static Size UncachedSize = new Size(-1, -1);
        
        private Size cachedPreferredSize = UncachedSize;
        private Size cachedMinimumSize = UncachedSize;

        /// <summary>
        /// Added to both sizes. The setter does not clear the caches, so a new value shows only
        /// after ResetCachedSizes or a metrics version change.
        /// </summary>
        private Size sizeAdjustment = Size.Empty;

        internal RibbonToolLayoutItem(ToolBase tool)
        {
            this.tool = tool;
        }

        internal Size SizeAdjustment
        {
            get { return this.sizeAdjustment; }
            set { this.sizeAdjustment = value; }
        }

        public ToolBase Tool 
        { 
            get { return this.tool; } 
        }

        private bool HasMetricsChanged
        {
            get
            {
                // The recorded versions are updated only in PreferredSize.
                if (this.tool.SharedProps.MetricsVersion != this.toolMetricsVersion)
                    return true;

                UltraToolbarsManager toolbarsManager = this.tool.ToolbarsManager;
                // With no toolbars manager this is always true, so sizes are recomputed on every
                // access.
                return null == toolbarsManager || toolbarsManager.ToolMetricsVersion != this.toolbarsMetricsVersion;
            }
        }

        protected internal override void ResetCachedSizes()
        {
            this.cachedPreferredSize = this.cachedMinimumSize = UncachedSize;
        }

        protected override bool IsVisible
        {
            get { return this.tool.VisibleResolved; }
        }

        protected override Size MinimumSize
        {
            get
            {
                // The minimum starts from PreferredSize without sizeAdjustment, since PreferredSize
                // already includes it, and then sizeAdjustment is added once.
                if (this.cachedMinimumSize == UncachedSize || this.HasMetricsChanged)
                {
                    // For example, preferred 60x22 with an adjustment of 4x0 gives a base of
                    // 56x22. If width properties are serialized and MinWidthResolved is 40, the
                    // width becomes 40, and after adding the adjustment back the result is 44x22.
                    this.cachedMinimumSize = this.PreferredSize - this.sizeAdjustment;

                    // Account for the tool's min width if the width is specified including the min in which
                    // case the preferred size doesn't necessarily mean the min width is accounted for.
                    if (this.tool.ShouldSerializeWidthProperties)
                        this.cachedMinimumSize.Width = this.tool.MinWidthResolved;

                    this.cachedMinimumSize += this.sizeAdjustment;
                }

                return this.cachedMinimumSize;
            }
        }

        protected override Size PreferredSize
        {
            get 
            {
                if (this.cachedPreferredSize == UncachedSize || this.HasMetricsChanged)
                {
                    // Calculate the tool size as it may change if the size info changes
                    Size size = this.tool.CalculateLogicalSizeOfToolInstance();
                    // A resolved width above zero replaces the logical width; zero or less keeps
                    // the logical width.
                    int width = this.tool.CalculateWidthResolved(false);

                    if (width > 0)
                        size.Width = width;

                    UltraToolbarsManager mgr = this.tool.ToolbarsManagerInControl;
                    if (null != mgr)
                    {
                        Ribbon ribbon = mgr.Ribbon;

                        // Large tools take the full group tool area height. Other tools are capped
                        // at the small tool height, and shorter ones keep their own height.
                        if (ToolBase.RibbonToolSizeInfo.Large.Equals(this.tool.CurrentToolSizeInfo))
                            size.Height = ribbon.Metrics.GroupToolAreaHeight;
                        else if (size.Height > ribbon.Metrics.SmallGroupToolHeight)
                            size.Height = ribbon.Metrics.SmallGroupToolHeight;

                        // The manager version is recorded only when the tool has a manager in
                        // control.
                        this.toolbarsMetricsVersion = mgr.ToolMetricsVersion;
                    }

                    this.toolMetricsVersion = this.tool.SharedProps.MetricsVersion;
                    this.cachedPreferredSize = size;

                    // The adjustment is added after the height clamp, so the result can exceed the
                    // ribbon heights.
                    this.cachedPreferredSize += this.sizeAdjustment;
                }

                return this.cachedPreferredSize;
            }
        }

        public override string ToString()
        {
            return "Tool:" + this.tool.ToString();
        }
    }
}
