using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the <strong>PagePrinting</strong> of an <see cref="UltraPrintDocument"/>.
    /// </summary>
    public class PagePrintingEventArgs : PageSectionPrintEventArgs
    {
        /// <summary>
        /// Both flags start false. The document reads them after the handler returns.
        /// </summary>
        private bool cancel;
        private bool handled;

        /// <summary>
        /// Initializes a new <strong>PagePrintingEventArgs</strong>.
        /// </summary>
		public PagePrintingEventArgs( UltraPrintDocument document, System.Drawing.Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, System.Drawing.Rectangle availableRect, PageSection section )
		: base( document, graphics, pageSettings, availableRect, section )
        {
        }

        /// <summary>
        /// Gets or sets a value indicating if the page print operation should be canceled.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the page has been handled. The standard page printing behavior won't happen if this is set to true.
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }        
    }
}
