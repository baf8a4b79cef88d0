using System.Drawing.Printing;
using System.Drawing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the HeaderFooter<see cref="UltraPrintDocument.PrintingHeader"/>/<see cref="UltraPrintDocument.PrintingFooter"/> events.
    /// </summary>
    public class HeaderFooterPrintingEventArgs : PageSectionPrintEventArgs
    {
        /// <summary>
        /// The section is kept here as its specific type as well as in the base class, so Section
        /// can expose HeaderFooterPageSection members.
        /// </summary>
        private HeaderFooterPageSection section;
        private bool handled;

        /// <summary>
        /// Initializes a new <see cref="HeaderFooterPrintingEventArgs"/>.
        /// </summary>
        public HeaderFooterPrintingEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle availableRect, HeaderFooterPageSection section ) 
            : base( document, graphics, pageSettings, availableRect, section )
        {
            this.section = section;
        }

        /// <summary>
        /// Gets or sets whether the Header (or Footer) has been handled. If true, the standard header printing behavior 
        /// will not take place and drawing will have to be handled in the <see cref="UltraPrintDocument.PrintingHeader"/> (or Footer) event.
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }

        /// <summary>
        /// Gets the <see cref="HeaderFooterPageSection"/> being printed.
        /// </summary>
        public HeaderFooterPageSection Section
        {
            get { return this.section; }
        }

        /// <summary>
        /// Returns the rectangle of the <see cref="Section"/>
        /// </summary>
        protected override Rectangle SectionRect
        {
            // The section rect is recomputed from the available rect and the graphics on every
            // read. Each Rect property in the base class therefore triggers a recalculation.
            get { return this.section.CalculateSectionRect(this.AvailableRect, this.Graphics); }
        }
    }
}
