using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the <see cref="UltraPrintDocument"/>.PageBodyPrinted event.
    /// </summary>
    public class PageBodyPrintedEventArgs : PageSectionPrintEventArgs
    {
        /// <summary>
        /// SectionRect is not overridden here, so the Rect properties are measured against the
        /// whole available rect.
        /// </summary>
        private PageSection section;

        /// <summary>
        /// Initializes a new <see cref="PageBodyPrintedEventArgs"/>.
        /// </summary>
        public PageBodyPrintedEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle availableRect, PageSection section )
            : base( document, graphics, pageSettings, availableRect, section )
        {
            this.section = section;
        }

        /// <summary>
        /// Gets the <see cref="PageSection"/> that was just printed.
        /// </summary>
        public PageSection Section
        {
            get { return this.section; }
        }
    }
}
