using System.Drawing.Printing;
using System.Drawing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the HeaderFooter<see cref="UltraPrintDocument.HeaderPrinted"/>/<see cref="UltraPrintDocument.FooterPrinted"/> events.
    /// </summary>
    public class HeaderFooterPrintedEventArgs : PageSectionPrintEventArgs
    {
        private HeaderFooterPageSection section;
        /// <summary>
        /// Once the section has printed, its rect is already known, so the stored value is returned
        /// and nothing is recalculated.
        /// </summary>
        private Rectangle sectionRect;

        /// <summary>
        /// Initializes a new <see cref="HeaderFooterPrintedEventArgs"/>.
        /// </summary>
        public HeaderFooterPrintedEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle availableRect, HeaderFooterPageSection section, Rectangle sectionRect )
            : base( document, graphics, pageSettings, availableRect, section )
        {
            this.section = section;
            this.sectionRect = sectionRect;
        }

        /// <summary>
        /// Gets the <see cref="HeaderFooterPageSection"/> that was printed.
        /// </summary>
        public HeaderFooterPageSection Section
        {
            get { return this.section; }
        }

        /// <summary>
        /// Returns the rectangle in which the <see cref="Section"/> was printed.
        /// </summary>
        protected override Rectangle SectionRect
        {
            get { return this.sectionRect; }
        }
    }
}
