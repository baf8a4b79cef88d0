using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    #region PageSectionPrintEventArgs
    /// <summary>
    /// Base class that provides data for the HeaderFooter/PageBody Painting/Formatting events.
    /// </summary>
    public abstract class PageSectionPrintEventArgs : System.EventArgs
    {
        /// <summary>
        /// Document, graphics and page settings are stored as passed, without copying or
        /// validation.
        /// </summary>
        private UltraPrintDocument document;
        private Graphics graphics;
        private PageSettings pageSettings;

        // Allows us to get to a set of rects (overall, w/in borders, etc) for the section of 
        // the page being printed
        private PageSection section;

        // This is the overall space available to print this section. The section itself may only 
        // use a portion of this
        private Rectangle availableRect;

        #region Constructors
        /// <summary>
        /// Initializes a new <see cref="PageSectionPrintEventArgs"/>.
        /// </summary>
        protected PageSectionPrintEventArgs( UltraPrintDocument document, Graphics graphics, PageSettings pageSettings, Rectangle availableRect, PageSection section )
        {
            // The constructor does not check section for null. The Rect properties below call into
            // it, so a null section makes them throw.
            this.document = document;
            this.graphics = graphics;
            this.pageSettings = pageSettings;

            this.availableRect = availableRect;

            this.section = section;
        }
        #endregion Constructors

        #region Properties

        #region PUBLIC_PageSectionPrintEventArgs
        /// <summary>
        /// Returns the document that raised this event.
        /// </summary>
        public UltraPrintDocument Document
        {
            get { return this.document; }
        }

        /// <summary>
        /// Gets the <see cref="System.Drawing.Graphics"/> that represents the graphics surface on which this page is being printed.
        /// </summary>
        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        /// <summary>
        /// Gets the <see cref="PageSettings"/> associated with the printing operation.
        /// </summary>
        public PageSettings PageSettings
        {
            get { return this.pageSettings; }
        }

        /// <summary>
        /// Returns the Overall Rectangle (identical to the area used to print)
        /// </summary>
        public Rectangle RectOverall
        {
            // Every Rect property derives its area from SectionRect rather than availableRect.
            // That lets subclasses narrow the base area without touching these getters.
            get
            {
                // GetSectionArea is called on each read, with no caching. A subclass whose
                // SectionRect does work repeats that work for every property access.
                return this.section.GetSectionArea ( this.SectionRect, PageSectionArea.Overall );
            }
        }

        /// <summary>
        /// Returns the Rectangle within the Borders of the HeaderFooterPageSection
        /// </summary>
        public Rectangle RectInsideBorders
        {
            get
            {
                return this.section.GetSectionArea( this.SectionRect, PageSectionArea.WithinBorders );
            }
        }

        /// <summary>
        /// Returns the Rectangle within the Margins of the HeaderFooterPageSection
        /// </summary>
        public Rectangle RectInsideMargins
        {
            get
            {
                return this.section.GetSectionArea( this.SectionRect, PageSectionArea.WithinMargins );
            }
        }

        /// <summary>
        /// Return the Rectangle within the Padding of the HeaderFooterPageSection
        /// </summary>
        public Rectangle RectInsidePadding
        {
            get
            {
                return this.section.GetSectionArea( this.SectionRect, PageSectionArea.WithinPadding );
            }
        } 
        #endregion PUBLIC_PageSectionPrintEventArgs

        #region Protected

        /// <summary>
        /// This is the area used to print the section. It may only be a portion of the area sent to us in the constructor.
        /// This is what we use to calculate the RectOverall, RectInsideBorders, RectInsideMargins etc. of section.
        /// </summary>
        protected virtual Rectangle SectionRect
        {
            // By default the whole available area is used. Header and footer subclasses override
            // this to return only the area the section occupies.
            get { return this.availableRect; }
        }

        /// <summary>
        /// Gets the rectangle of the page containing the header or footer.
        /// </summary>
        protected Rectangle AvailableRect
        {
            get { return this.availableRect; }
        }

        #endregion Protected

        #endregion Properties
    } 
    #endregion PageSectionPrintEventArgs
}
