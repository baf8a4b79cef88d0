using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    #region PlaceholderRowUIElement

    /// <summary>
    /// An element containing the PlaceholderRow object.
    /// </summary>
    /// <remarks>
    /// <para class="body">The primary context of the PlaceholderRowUIElement is the <see cref="UltraGridPlaceholderRow"/>.</para>
    /// <para class="body">The element itself is not drawn.</para>
    /// </remarks>
    /// <seealso cref="UltraGridPlaceholderRow"/>
    public class PlaceholderRowUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="placeholderRow">The placeholder row associated with this element.</param>
        public PlaceholderRowUIElement(UIElement parent, UltraGridPlaceholderRow placeholderRow)
            : base(parent)
        {
            // The row becomes the primary context, so GetContext lookups from child elements can
            // find it.
            this.Initialize(placeholderRow);
        }
        #endregion //Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returns a flag indicating whether or not the element has any visual representation. If IsElementDrawn returns
        /// false then Draw will not be called. If you need an element that is not to be rendered but that
        /// supports hit testing then you can override and have the IsElementDrawn return false.
        /// </summary>
        public override bool IsElementDrawn
        {
            get
            {
                // The element only groups children and supports hit testing; Draw is never called
                // on it.
                return false;
            }
        }

        #endregion Base Class Overrides

        #region Other
        internal void Initialize(UltraGridPlaceholderRow placeholderRow)
        {
            this.placeholderRow = placeholderRow;
            this.PrimaryContext = placeholderRow;
        }
        #endregion Other

        #region PlaceholderRow
        /// <summary>
        /// Returns the PlaceholderRow associated with this PlaceholderRowUIElement. [Read Only]
        /// </summary>
        /// <value>
        /// <para class="body">Returns the Placeholder row object <see cref="UltraGridPlaceholderRow"/>.</para>
        /// <para class="nonbody">An <see cref="UltraGridPlaceholderRow"/> object.</para>
        /// </value>
        public UltraGridPlaceholderRow PlaceholderRow
        {
            get
            {
                return this.placeholderRow;
            }
        }
        #endregion PlaceholderRow

        #region Private Members

        private UltraGridPlaceholderRow placeholderRow;
        #endregion //Private Members
    }

    #endregion //PlaceholderRowUIElement
}
