using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Provides data for the <see cref="UltraPrintDocument"/>.PagePrinted event.
    /// </summary>
    public class PagePrintedEventArgs : EventArgs
    {
        /// <summary>
        /// All six values are fixed when the object is built. Only the three flags below can be
        /// changed by a handler.
        /// </summary>
        private UltraPrintDocument document;
        private Graphics graphics;
        private PageSettings pageSettings;
        private Rectangle headerRect;
        private Rectangle footerRect;
        private Rectangle pageBodyRect;

        /// <summary>
        /// These flags start false. So unless a handler sets them, there are no more pages, no
        /// reprint, and no cancel.
        /// </summary>
        private bool hasMorePages;
        private bool reprintPage;
        private bool cancel;

        /// <summary>
        /// Initializes a new <see cref="PagePrintedEventArgs"/>.
        /// </summary>
        public PagePrintedEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle headerRect, Rectangle footerRect, Rectangle pageBodyRect )
        {
            this.document = document;
            this.graphics = graphics;
            this.pageSettings = pageSettings;
            this.headerRect = headerRect;
            this.footerRect = footerRect;
            this.pageBodyRect = pageBodyRect;
        }

        /// <summary>
        /// Gets the <see cref="UltraPrintDocument"/> that is printing this page.
        /// </summary>
        public UltraPrintDocument Document
        {
            get { return this.document; }
        }

        /// <summary>
        /// Gets the <see cref="System.Drawing.Graphics"/> surface on which this page is being printed.
        /// </summary>
        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        /// <summary>
        /// Gets the <see cref="PageSettings"/> for printing.
        /// </summary>
        public PageSettings PageSettings
        {
            get { return this.pageSettings; }
        }        

        /// <summary>
        /// Gets the rectangle where the header was printed.
        /// </summary>
        public Rectangle HeaderRect
        {
            get { return this.headerRect; }
        }

        /// <summary>
        /// Gets the rectangle where the footer was printed.
        /// </summary>
        public Rectangle FooterRect
        {
            get { return this.footerRect; }
        }

        /// <summary>
        /// Gets the rectangle where the PageBodyPanel was printed.
        /// </summary>
        public Rectangle PageBodyRect
        {
            get { return this.pageBodyRect; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether an additional page will be printed.
        /// </summary>
        public bool HasMorePages
        {
            get { return this.hasMorePages; }
            set { this.hasMorePages = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page should be reprinted.
        /// </summary>
        public bool ReprintPage
        {
            get { return this.reprintPage; }
            set { this.reprintPage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the print operation should be cancelled.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }
    }
}
