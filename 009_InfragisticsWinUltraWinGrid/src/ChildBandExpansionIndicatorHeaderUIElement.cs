using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A header element that can contain an ChildBandExpansionIndicatorUIElement.
    /// </summary>
    /// <seealso cref="UltraGridColumn.ExpansionIndicator"/>
    /// <seealso cref="UltraGridBase.UIElement"/>	
    public class ChildBandExpansionIndicatorHeaderUIElement
        : HeaderUIElementBase
    {
        #region CTor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public ChildBandExpansionIndicatorHeaderUIElement(UIElement parent)
            : base(parent, false, false)
        {
        }

		#endregion // CTor

        #region Initialize
        /// <summary>
        /// Initializes the element with the child band it represents.
        /// </summary>
        /// <param name="ultraGridChildBand">The child band associated with this element.</param>
        internal void Initialize(UltraGridChildBand ultraGridChildBand)
        {
            this.ultraGridChildBand = ultraGridChildBand;
            // Initialize must run before Band or appearance is used, because they read
            // ultraGridChildBand without a null check.
            this.PrimaryContext = ultraGridChildBand;
        }
		#endregion // Initialize

        #region Band
        internal Infragistics.Win.UltraWinGrid.UltraGridBand Band
        {
            get { return this.ultraGridChildBand.Band; }
        }
		#endregion // Band

        #region BorderStyle
        /// <summary>
        /// Returns the element's current border style depending on its association with either a row or column or neither.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.Band.BorderStyleHeaderResolved;
            }
        }
		#endregion // BorderStyle

        #region BorderSides
        /// <summary>
        /// Returns the element's current border sides if it has a 3D border style, otherwise returns Border3DSide.All.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }
		#endregion // BorderSides

        #region ChildBandExpansionIndicatorUIElement
        private ChildBandExpansionIndicatorUIElement ChildBandExpansionIndicatorUIElement
        {
            get
            {
                if (null == this.childBandExpansionIndicatorUIElement)
                    this.childBandExpansionIndicatorUIElement = new ChildBandExpansionIndicatorUIElement(this);

                return this.childBandExpansionIndicatorUIElement;
            }
        }
		#endregion // ChildBandExpansionIndicatorUIElement

        #region RequiresSeparator

        /// <summary>
        /// Returns whether the header element requires separator elements between itself and its siblings.
        /// </summary>
        protected override bool RequiresSeparator
        {
            get
            {
                return true;
            }
        }
		#endregion // RequiresSeparator

        #region RowsCollection
        /// <summary>
        /// The RowsCollection that contains the band associated with this header. This may be a child rows collection.
        /// </summary>
        public RowsCollection RowsCollection
        {
            get
            {
                return (RowsCollection)this.GetContext(typeof(RowsCollection), true);
            }
        }
		#endregion // RowsCollection

        #region HeaderStyle
        /// <summary>
        /// Returns the style for the border.
        /// </summary>
        protected override Infragistics.Win.HeaderStyle HeaderStyle
        {
            get
            {
                return this.Band.HeaderStyleResolved;
            }
        }
		#endregion // HeaderStyle

        #region UIRole

        /// <summary>
        /// Gets the role that corresponds to the element. If null is returned then the element does not have a corresponding UIRole.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Band, StyleUtils.Role.ChildBandExpansionIndicatorHeader); }
        }

        #endregion //UIRole

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance for the column or row header element.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to be initialized.</param>
        /// <param name="requestedProps">Define which of the AppearanceData structure's properties need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraGridBand band = this.Band;

            // The band appearance is resolved in two passes around the base appearance; the last
            // argument picks which pass is running.
            band.ResolveChildBandExpansionIndicatorHeaderAppearance(ref appearance, ref requestedProps, true, false);

            base.InitAppearance(ref appearance, ref requestedProps);

            band.ResolveChildBandExpansionIndicatorHeaderAppearance(ref appearance, ref requestedProps, true, true);
        }
        #endregion //InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Overriden. Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are rebuilt on every layout, reusing the one cached indicator element.
            this.ChildElements.Clear();

            ChildBandExpansionIndicatorUIElement childBandExpansionIndicatorUIElement = this.ChildBandExpansionIndicatorUIElement;

            UltraGridBand band = this.Band;

            int width = band.ExpansionIndicatorWidth;

            // get the rect for the indicator. It should be the size of the expansion indicator and
            // centered within the inside border rect
            //
            Rectangle chunk = this.RectInsideBorders;

            // center the indicator in the chunk
            //
            Rectangle indicatorRect = new Rectangle(0, 0, width, width);
            DrawUtility.AdjustHAlign(HAlign.Center, ref indicatorRect, chunk);
            DrawUtility.AdjustVAlign(VAlign.Middle, ref indicatorRect, chunk);

            childBandExpansionIndicatorUIElement.Rect = indicatorRect;

            base.ChildElements.Add(childBandExpansionIndicatorUIElement);
        }
        #endregion //PositionChildElements

        #region Private Vars

        private UltraGridChildBand ultraGridChildBand;
        private ChildBandExpansionIndicatorUIElement childBandExpansionIndicatorUIElement;

        #endregion //Private Vars
    }
}
