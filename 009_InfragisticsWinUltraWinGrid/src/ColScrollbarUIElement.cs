using Infragistics.Win.UltraWinScrollBar;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Sub-object of the column scroll region's element which 
    /// hosts the column scroll bar. ColScrollBarUIElement 
    /// is the horizontal scrollbar displayed between grid 
    /// rows and the summaries collection when split into multiple 
    /// column regions or when CellMultiline.ScrollBar is enabled
    /// </summary>
    public class ColScrollbarUIElement : ScrollBarUIElement
    {
        private ColScrollRegion colScrollRegion = null;

        internal ColScrollbarUIElement(UIElement parent, ScrollBarInfo scrollInfo)
            : base(parent, scrollInfo)
        { }

        internal void initialize(ColScrollRegion colScrollRegion, ScrollBarInfo scrollInfo)
        {
            this.colScrollRegion = colScrollRegion;
            // The primary context is set to the region so context lookups from child elements find
            // this column scroll region.
            this.PrimaryContext = colScrollRegion;

            this.Reset(scrollInfo);
        }

        /// <summary>
        /// Returns the Column Scroll Region object with which this scroll bar element is associated.
        /// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get { return this.colScrollRegion; }
        }
    }
}
