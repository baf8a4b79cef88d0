using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the <see cref="UltraPrintDocument"/>.PrintingPageBody event.
    /// </summary>
    public class PageBodyPrintingEventArgs : PageSectionPrintEventArgs
    {
        /// <summary>
        /// The section is stored again here, even though the base class keeps the same reference
        /// privately, so that it can be exposed publicly.
        /// </summary>
        private PageSection section;
        /// <summary>
        /// This starts false, so the standard page-body drawing runs unless a handler sets it.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Initializes a new <see cref="PageBodyPrintingEventArgs"/>.
        /// </summary>
        public PageBodyPrintingEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle availableRect, PageSection section )
            : base( document, graphics, pageSettings, availableRect, section )
        {
            this.section = section;
        }

        /// <summary>
        /// Gets the <see cref="PageSection"/> that is being printed.
        /// </summary>
        public PageSection Section
        {
            get { return this.section; }
        }

        /// <summary>
        /// Gets or sets a value representing whether or not drawing on the page body has been handled. If true
        /// normal printing operation will not take place, leaving the drawing to the <see cref="UltraPrintDocument"/>.PagePrinting event.
        /// </summary> 
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }
    }
}
